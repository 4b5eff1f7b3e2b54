/*
 * Checks single game rules without playing. Play.run starts a game, and on its first drawn frame
 * the check calls Game1's own update and collision methods directly on objects set up by hand. No
 * frame passes between a setup and its call, so each assertion sees exactly one step's effect. The
 * strike helper places ball 0 and runs the ball-to-brick step once, and brick, bullet and bat
 * slots are reused by overwriting them.
 */
using System;
using System.Collections;
using System.Linq;
using BlockVengeanceAlpha;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules the play jobs rest on, checked on the first frame of a running game by calling
    /// its own update steps on a set-up field.
    /// </summary>
    public class RuleTests
    {
        static void rules(Action<Play> check)
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                // diveSpeed 6 reappears below as the dropped bricks' (0, 6) velocity.
                Level level = play.get<Level>("level");
                level.shotSpeed = 4;
                level.diveSpeed = 6;
                // The check runs inside the script's first step, and the yield break then ends the
                // script, so Play exits the game in that same frame.
                check(play);
                yield break;
            }
        }

        /// <summary>
        /// Puts the first ball at the given place and speed and runs the ball-to-brick step.
        /// </summary>
        static Ball strike(Play play, Vector2 position, Vector2 velocity)
        {
            // Only active, position and velocity are set, so other ball fields such as speed carry
            // over from one strike to the next.
            Ball ball = play.get<Ball[]>("balls")[0];
            ball.active = true;
            ball.position = position;
            ball.velocity = velocity;
            play.game.colBallToBrick();
            return ball;
        }

        [Fact]
        public void ballBouncesOffTheEdgeItHitsOnlyWhenMovingIntoIt()
        {
            rules(play =>
            {
                Brick brick = play.get<Brick[]>("bricks")[0];
                // Brick at (400, 300), 64x32; the ball is 18x18.
                Vector2[,] cases =
                {
                    { new Vector2(420, 325), new Vector2(1, -4), new Vector2(1, 4) },
                    { new Vector2(420, 285), new Vector2(1, 4), new Vector2(1, -4) },
                    { new Vector2(385, 310), new Vector2(4, 1), new Vector2(-4, 1) },
                    { new Vector2(455, 310), new Vector2(-4, 1), new Vector2(4, 1) },
                    { new Vector2(420, 325), new Vector2(1, 4), new Vector2(1, 4) },
                    { new Vector2(385, 325), new Vector2(4, -4), new Vector2(-4, 4) },
                };
                // Each row holds start, velocity in and velocity out. The brick spans x 400 to 464
                // and y 300 to 332. A ball at (420, 325) overlaps its bottom, (420, 285) reaches y
                // 303 over its top, (385, 310) reaches x 403 over its left and (455, 310) its
                // right. Row 5 touches the bottom moving down and keeps its velocity; row 6 sits
                // on the bottom-left corner moving into both edges and flips both.
                for (int a = 0; a < cases.GetLength(0); a++)
                {
                    // The brick is set again before each case because every strike breaks it.
                    brick.setStandardBrick(0, 0, new Vector2(400, 300));
                    Assert.Equal(cases[a, 2], strike(play, cases[a, 0], cases[a, 1]).velocity);
                    Assert.False(brick.alive);
                }

                Bat bat = play.get<Bat>("thePlayer");
                bat.powerUp = PowerUp.POW_SUPERBALL;
                // While the superball power is counting, a strong brick must break in one strike
                // and the ball passes through without turning.
                bat.pCount = 10;
                brick.setStrongBrick(0, 0, new Vector2(400, 300));
                Assert.Equal(new Vector2(1, -4), strike(play, new Vector2(420, 325), new Vector2(1, -4)).velocity);
                Assert.False(brick.alive);
            });
        }

        [Fact]
        public void batReturnsBallAtAnAngleFromItsCentre()
        {
            rules(play =>
            {
                Bat bat = play.get<Bat>("thePlayer");
                bat.position = new Vector2(500, 618);
                Ball ball = play.get<Ball[]>("balls")[0];
                ball.active = true;
                ball.speed = 4;
                // The bat is at (500, 618) and the ball at y 610, so the 18 px ball overlaps it.
                // speed is not reset between rows, so each return adds 0.1 to the last: 4.1, 4.2,
                // then 4.3. A straight return takes the whole new speed, and an angled one takes
                // half on each axis, as 4.2 / 2 = 2.1. The last row is already moving up and stays
                // unchanged.
                float[,] cases =
                {
                    // ball x, velocity in, velocity out (x, y), speed after
                    { 536, 4, 0, -4.1f, 4.1f },
                    { 566, 4, 2.1f, -2.1f, 4.2f },
                    { 506, 4, -2.15f, -2.15f, 4.3f },
                    { 566, -4, 0, -4, 4.3f },
                };
                for (int a = 0; a < cases.GetLength(0); a++)
                {
                    ball.position = new Vector2(cases[a, 0], 610);
                    ball.velocity = new Vector2(0, cases[a, 1]);
                    play.game.colBallToBat();
                    Assert.Equal(cases[a, 2], ball.velocity.X, 3);
                    Assert.Equal(cases[a, 3], ball.velocity.Y, 3);
                    Assert.Equal(cases[a, 4], ball.speed, 3);
                }
            });
        }

        [Fact]
        public void eachBrickKindActsWhenBroken()
        {
            rules(play =>
            {
                Brick[] bricks = play.get<Brick[]>("bricks");
                BadBullet[] bullets = play.get<BadBullet[]>("eBullets");
                Level level = play.get<Level>("level");
                Bat bat = play.get<Bat>("thePlayer");
                Vector2 at = new Vector2(400, 300);
                Vector2 below = new Vector2(420, 325);
                // ballCount 3 triples the points, so the standard brick must give 30, and with
                // com_destroyNum set the break must lower numNeeded from 10 to 9.
                level.com_destroyNum = true;
                level.numNeeded = 10;
                play.set("ballCount", 3);

                bricks[0].setStandardBrick(0, 0, at);
                strike(play, below, new Vector2(0, -4));
                Assert.False(bricks[0].alive);
                Assert.Equal(30, bat.score);
                Assert.Equal(9, level.numNeeded);

                // Blue takes 5 hits and strong 20.
                bricks[0].setBlueBrick(0, 0, at);
                bricks[1].setStrongBrick(0, 0, new Vector2(600, 300));
                // Each pass strikes both bricks, the second strike 200 px right under the strong
                // brick. The score grows by their 50 and 300 points, each tripled.
                for (int hit = 1; hit <= 20; hit++)
                {
                    strike(play, below, new Vector2(0, -4));
                    strike(play, below + new Vector2(200, 0), new Vector2(0, -4));
                    Assert.Equal(hit < 5, bricks[0].alive);
                    Assert.Equal(hit < 20, bricks[1].alive);
                }
                Assert.Equal(30 + 50 * 3 + 300 * 3, bat.score);

                bricks[0].setFireBrick(0, 0, at);
                strike(play, below, new Vector2(0, -4));
                // The fire brick's single bullet takes slot 0, starting 23 px right and 16 px down
                // from the brick's corner and moving at (0, 5).
                Assert.True(bullets[0].alive);
                Assert.Equal(at + new Vector2(23, 16), bullets[0].position);
                Assert.Equal(new Vector2(0, 5), bullets[0].velocity);
                Assert.False(bullets[1].alive);

                bricks[0].set3FireBrick(0, 0, at);
                strike(play, below, new Vector2(0, -4));
                // Slot 0 still holds the first fire bullet, so the three-way shot must fill slots
                // 1 to 3 and leave slot 4 free.
                Assert.Equal(new Vector2[] { new Vector2(-2, 5), new Vector2(0, 5), new Vector2(2, 5) },
                    bullets.Skip(1).Take(3).Select(bullet => bullet.velocity));
                Assert.False(bullets[4].alive);

                bricks[0].setLightningBrick(0, 0, at);
                strike(play, below, new Vector2(0, -4));
                // Single requires exactly one active bolt.
                Lightning bolt = play.get<Lightning[]>("lightning").Single(light => light.active);
                Assert.Equal(at + new Vector2(16, 16), bolt.position);

                bricks[0].setDiverBrick(0, 0, at);
                bricks[1].setDiverBrick(0, 0, new Vector2(800, 200));
                bricks[2].setStandardBrick(0, 0, new Vector2(900, 200));
                // Breaking one diver must drop the other diver at diveSpeed but leave the standard
                // brick still.
                strike(play, below, new Vector2(0, -4));
                Assert.Equal(new Vector2(0, 6), bricks[1].velocity);
                Assert.Equal(Vector2.Zero, bricks[2].velocity);

                // The shaker drops the bricks around it, not those two columns away.
                bricks[0].setShakerBrick(0, 0, at);
                // With 64 by 32 px bricks, brick 1 sits one column right and a row up, and brick 2
                // sits two columns right.
                bricks[1].setStandardBrick(0, 0, at + new Vector2(64, -32));
                bricks[2].setStandardBrick(0, 0, at + new Vector2(128, 0));
                strike(play, below, new Vector2(0, -4));
                Assert.Equal(new Vector2(0, 6), bricks[1].velocity);
                Assert.Equal(Vector2.Zero, bricks[2].velocity);
            });
        }

        [Fact]
        public void eachPowerUpTakesEffectWhenCaught()
        {
            rules(play =>
            {
                Bat bat = play.get<Bat>("thePlayer");
                // counts is indexed by power type, and the loop never uses entries 0 and 1.
                int[] counts = { 0, 0, 600, 700, 500, 600, 120 };
                for (int type = 2; type <= 6; type++)
                {
                    play.game.updateGainPower(type);
                    Assert.Equal(type, bat.powerUp);
                    Assert.Equal(counts[type], bat.pCount);
                }
                bat.health = 95;
                // Health picked up at 95 must stop at 100.
                play.game.updateGainPower(PowerUp.POW_HEALTH);
                Assert.Equal(100, bat.health);
                Assert.Equal(PowerUp.POW_SUPERBALL, bat.powerUp);

                // Rapid counts the next ball down six times as fast, triple twice.
                int[,] release = { { 0, 1 }, { PowerUp.POW_3WAY, 2 }, { PowerUp.POW_RAPID, 6 } };
                for (int a = 0; a < 3; a++)
                {
                    bat.powerUp = release[a, 0];
                    // newBallCount is reset to 300 before each call, so the difference is one
                    // call's decrease.
                    play.set("newBallCount", 300);
                    play.game.updateCheckForNewBalls();
                    Assert.Equal(300 - release[a, 1], play.get<int>("newBallCount"));
                }

                // The magnet pulls a falling ball towards the bat.
                bat.position = new Vector2(800, 618);
                bat.powerUp = PowerUp.POW_MAGNET;
                Ball ball = play.get<Ball[]>("balls")[0];
                ball.active = true;
                ball.position = new Vector2(300, 300);
                ball.velocity = new Vector2(0, 4);
                // The bat at x 800 lies right of the ball at x 300, so one update's pull shows as
                // a positive x speed of 0.2.
                play.game.updateBalls();
                Assert.Equal(0.2f, ball.velocity.X, 3);

                // The shield clears bricks and bullets from the band above the bat.
                bat.powerUp = PowerUp.POW_SHIELD;
                bat.pCount = 10;
                Brick[] bricks = play.get<Brick[]>("bricks");
                // The bat is now at x 800 while the cleared brick and bullet lie at x 500 and 300,
                // so only their height is expected to decide. The brick at y 400 is above the
                // band.
                bricks[0].setStandardBrick(0, 0, new Vector2(500, 590));
                bricks[1].setStandardBrick(0, 0, new Vector2(500, 400));
                BadBullet bullet = play.get<BadBullet[]>("eBullets")[0];
                bullet.alive = true;
                bullet.position = new Vector2(300, 600);
                play.game.updateShieldCollisons();
                Assert.False(bricks[0].alive);
                Assert.True(bricks[1].alive);
                Assert.False(bullet.alive);
            });
        }

        [Fact]
        public void bossDiesAfterItsHitsAndTheStageEnds()
        {
            rules(play =>
            {
                Level level = play.get<Level>("level");
                Boss boss = play.get<Boss>("theBoss");
                level.bossLevel = true;
                level.numNeeded = 2;
                boss.sprite = play.game.Content.Load<Texture2D>("GFX//BOSS//bossBlock1");
                boss.alive = true;
                boss.health = 2;
                boss.position = new Vector2(128, 104);
                boss.velocity = new Vector2(3, 0);

                // Ball 0 at (180, 160), moving up, meets the boss placed at (128, 104). One hit
                // must cost a health point and a goal point, turn the boss's x speed from 3 to -3
                // and score 1000.
                strike(play, new Vector2(180, 160), new Vector2(0, -4));
                Assert.True(boss.alive);
                Assert.Equal(1, level.numNeeded);
                Assert.Equal(-3, boss.velocity.X);
                Assert.Equal(1000, play.get<Bat>("thePlayer").score);

                strike(play, new Vector2(180, 160), new Vector2(0, -4));
                Assert.False(boss.alive);
                // The second hit uses up the boss's last health point, and it must leave 32 live
                // debris pieces.
                Assert.Equal(32, play.get<Debris[]>("debris").Count(piece => piece.alive));

                // With the goal at 0, the level-end check must start the retreat and move to
                // section 3.
                play.game.updateCheckLevelEnd();
                Assert.True(play.get<bool>("retreating"));
                Assert.Equal(3, play.section);
            });
        }

        [Fact]
        public void versusWallsKeepEachBallInItsHalf()
        {
            rules(play =>
            {
                play.get<GameState>("gameState").gameType = 3;
                Ball[] balls = play.get<Ball[]>("balls");
                balls[0].vSide = 1;
                balls[0].position = new Vector2(610, 300);
                balls[0].velocity = new Vector2(10, 0);
                balls[1].vSide = 2;
                balls[1].position = new Vector2(650, 300);
                balls[1].velocity = new Vector2(-10, 0);
                balls[0].active = balls[1].active = true;
                play.game.colBallToArenaWalls();
                // Ball 0, on side 1, must stop with its right edge at 618 + 18 = 636, which is 8
                // px short of 644. Ball 1, on side 2, must stop with its left edge at 644. Both
                // reverse their x speed.
                Assert.Equal(new Vector2(644 - 8 - 18, 300), balls[0].position);
                Assert.Equal(-10, balls[0].velocity.X);
                Assert.Equal(new Vector2(644, 300), balls[1].position);
                Assert.Equal(10, balls[1].velocity.X);
            });
        }
    }
}
