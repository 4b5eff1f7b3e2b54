/*
 * Plays real rounds through the virtual pads. Each test reaches play with Play's toMenu and
 * toPlay, changes a few of the game's fields by reflection (health, goals, bullets, power-ups),
 * then waits frame by frame for the outcome. Held references such as bat, balls or level are the
 * objects the game keeps updating, so reading them after a yield shows that frame's values. The
 * shoot helper serves three tests that need a bat hurt without waiting for an enemy to fire.
 */
using System;
using System.Collections;
using System.Linq;
using BlockVengeanceAlpha;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs 8 to 16, played through the pads and the game's own loop. Job 13 is the completed-game
    /// slip's test.
    /// </summary>
    public class PlayTests
    {
        /// <summary>
        /// Sends a free bullet straight down at the bat from 40 px above it.
        /// </summary>
        static BadBullet shoot(Play play, Bat bat)
        {
            // Slot 199 is taken over whatever it held. Moving 4 px a frame, the bullet closes the
            // 40 px gap to the bat in ten frames.
            BadBullet bullet = play.get<BadBullet[]>("eBullets")[199];
            bullet.alive = true;
            bullet.damage = 10;
            bullet.position = bat.position + new Vector2(36, -40);
            bullet.velocity = new Vector2(0, 4);
            return bullet;
        }

        [Fact]
        public void batFollowsStickWithinFieldAndBallsBreakBricksForPoints()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                yield return play.toPlay();
                Bat bat = play.get<Bat>("thePlayer");
                Ball[] balls = play.get<Ball[]>("balls");
                // Waits for the first launched ball, which must be heading up with a negative Y
                // velocity.
                yield return (Func<bool>)(() => balls.Any(ball => ball.active));
                Assert.True(balls.First(ball => ball.active).velocity.Y < 0);
                // A broken brick's slot may be refilled on the top row (y = 104) in the same frame,
                // while the bricks that stay are pushed a row down.
                Brick[] bricks = play.get<Brick[]>("bricks");
                int[] points = new int[200];
                // Points are snapshotted every frame until the score changes, so the array holds
                // each brick's value from the frame before the break, when the broken brick was
                // still alive.
                while (bat.score == 0)
                {
                    for (int a = 0; a < 200; a++)
                    {
                        points[a] = bricks[a].alive ? bricks[a].points : 0;
                    }
                    yield return 1;
                }
                // Slots now dead or refilled on the top row are the broken ones, and their
                // snapshotted points are summed.
                int broken = Enumerable.Range(0, 200).Where(a => !bricks[a].alive || bricks[a].position.Y <= 104).Sum(a => points[a]);
                Assert.NotEqual(0, broken);
                // Each brick's points are multiplied by ballCount; for example, a brick worth 10
                // with ballCount 3 adds 30.
                Assert.Equal(broken * play.get<int>("ballCount"), bat.score);

                Pad pad = play.pads[0];
                float[] speeds = new float[3];
                // The -1 is never used, because pass 0 sets no trigger. The right trigger is not
                // released before pass 2, so the 5 px speed is measured with both triggers full.
                int[] triggers = { -1, Pad.RIGHTTRIGGER, Pad.LEFTTRIGGER };
                for (int a = 0; a < 3; a++)
                {
                    if (a > 0) pad.axis(triggers[a], 1);
                    pad.axis(Pad.LEFTX, 1);
                    // One frame lets the new input take effect before X is sampled, and the next
                    // frame's change is the speed.
                    yield return 1;
                    float x = bat.position.X;
                    yield return 1;
                    speeds[a] = bat.position.X - x;
                }
                Assert.Equal(new float[] { 10, 20, 5 }, speeds);
                pad.axis(Pad.LEFTTRIGGER, 0);
                pad.axis(Pad.RIGHTTRIGGER, 0);
                yield return 60;
                // At 10 px a frame, 60 frames give 600 px, enough to reach the right limit of 1152
                // - 90 = 1062. The 110 frames leftwards give 1100 px, more than the 934 px back to
                // 128.
                Assert.Equal(1152 - 90, bat.position.X);
                pad.axis(Pad.LEFTX, -1);
                yield return 110;
                Assert.Equal(128, bat.position.X);
            }
        }

        [Fact]
        public void bulletHurtsBatAndCaughtPowerUpsTakeEffect()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                yield return play.toPlay();
                Bat bat = play.get<Bat>("thePlayer");
                BadBullet bullet = shoot(play, bat);
                float health = bat.health;
                yield return (Func<bool>)(() => !bullet.alive);
                // The loss must equal the damage shoot sets, and beenHit shows that the hit
                // registered.
                Assert.Equal(health - 10, bat.health);
                Assert.True(bat.beenHit > 0);

                PowerUp powerUp = play.get<PowerUp>("powerUp");
                foreach (int type in new int[] { PowerUp.POW_HEALTH, PowerUp.POW_3WAY })
                {
                    powerUp.type = type;
                    powerUp.active = true;
                    // Each power-up is dropped at the same offset as shoot's bullet and counts as
                    // caught once it is inactive.
                    powerUp.position = bat.position + new Vector2(36, -40);
                    yield return (Func<bool>)(() => !powerUp.active);
                }
                // The health pickup must win back exactly the 10 points the bullet took.
                Assert.Equal(health, bat.health);
                Assert.Equal(PowerUp.POW_3WAY, bat.powerUp);
                Ball[] balls = play.get<Ball[]>("balls");
                int before = balls.Count(ball => ball.active);
                // before is refreshed each frame, so the loop ends on the first frame the active
                // count rises, and that rise must be three.
                while (balls.Count(ball => ball.active) <= before)
                {
                    before = balls.Count(ball => ball.active);
                    yield return 1;
                }
                Assert.Equal(before + 3, balls.Count(ball => ball.active));
            }
        }

        [Fact]
        public void stageEndsWhenGoalIsMetAndNextStageLoadsWithHealth()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                yield return play.toPlay();
                Bat bat = play.get<Bat>("thePlayer");
                bat.health = 50;
                // With bat health lowered to 50, a goal of 0 lets the stage end at once.
                play.get<Level>("level").numNeeded = 0;
                yield return 2;
                Assert.True(play.get<bool>("retreating"));
                // Within two frames, every live brick must be retreating upward at 3 px a frame.
                Assert.All(play.get<Brick[]>("bricks").Where(brick => brick.alive), brick => Assert.Equal(-3, brick.velocity.Y));
                float health = bat.health;
                // health keeps the bat's last value seen in section 1, so the 25 added for the
                // next stage is measured from it.
                while (play.section == 1)
                {
                    health = bat.health;
                    yield return 1;
                }
                yield return play.reach(11);
                GameState state = play.get<GameState>("gameState");
                Assert.Equal(1, state.level);
                Assert.Equal(2, state.stage);
                Assert.Equal(health + 25, bat.health);
            }
        }

        [Fact]
        public void startPausesAndResumesAndBackQuitsToTitle()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                yield return play.toPlay();
                GameState state = play.get<GameState>("gameState");
                yield return play.pads[0].tap(Pad.START);
                Assert.True(play.get<bool>("paused"));
                Vector2 tiles = state.tileOff;
                yield return 10;
                // tileOff must stand still during the 10 paused frames and move again once play
                // resumes.
                Assert.Equal(tiles, state.tileOff);
                yield return play.pads[0].tap(Pad.START);
                Assert.False(play.get<bool>("paused"));
                Assert.NotEqual(tiles, state.tileOff);

                Bat bat = play.get<Bat>("thePlayer");
                bat.score = 500;
                bat.health = 40;
                yield return play.pads[0].tap(Pad.START);
                // BACK while paused must quit to the title and reset this same bat object's score
                // and health.
                yield return play.pads[0].tap(Pad.BACK);
                Assert.Equal(7, play.section);
                Assert.Equal(0, bat.score);
                Assert.Equal(100, bat.health);
            }
        }

        [Fact]
        public void deathClosesCurtainsThenGameOverThenTitle()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                yield return play.toPlay();
                Bat bat = play.get<Bat>("thePlayer");
                bat.health = 10;
                // With 10 health left, the single 10-damage bullet is fatal.
                shoot(play, bat);
                yield return play.reach(13);
                int frames = 0;
                while (play.section == 13)
                {
                    frames++;
                    yield return 1;
                }
                Assert.Equal(4, play.section);
                // Section 13 must last 155 to 161 frames before section 4, where A returns to the
                // title with health restored.
                Assert.InRange(frames, 155, 161);
                yield return play.pads[0].tap(Pad.A);
                Assert.Equal(7, play.section);
                Assert.Equal(100, bat.health);
            }
        }

        [Fact]
        public void survivalRampsEvery500Frames()
        {
            Play.run(steps, trial: false);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                // DOWN picks option 1, which must play as gameType 2. trial: false keeps that
                // option open.
                yield return play.pads[0].tap(Pad.DOWN);
                yield return play.toPlay();
                Assert.Equal(2, play.get<GameState>("gameState").gameType);
                Level level = play.get<Level>("level");
                int frames = 0;
                // numBricks must hold at 64 for 495 to 500 frames and then rise to 66.
                while (level.numBricks == 64)
                {
                    frames++;
                    yield return 1;
                }
                Assert.InRange(frames, 495, 500);
                Assert.Equal(66, level.numBricks);
            }
        }

        [Fact]
        public void versusJoinsSecondPadAndShowsWinner()
        {
            Play.run(steps, trial: false);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                // The second pad is attached only at the menu, so pads[0] stays playerPad.
                yield return play.attach();
                // Three UPs from option 0 go 5, 4, 3. The first round backs out with B and returns
                // with START, so the second round relies on the cursor being back on 0.
                for (int round = 0; round < 2; round++)
                {
                    yield return play.pads[0].tap(Pad.UP);
                    yield return play.pads[0].tap(Pad.UP);
                    yield return play.pads[0].tap(Pad.UP);
                    yield return play.pads[0].tap(Pad.A);
                    Assert.Equal(11, play.section);
                    if (round == 0)
                    {
                        yield return play.pads[0].tap(Pad.B);
                        Assert.Equal(7, play.section);
                        yield return play.pads[0].tap(Pad.START);
                    }
                }
                // A on the second pad must join it as otherPad and start play.
                yield return play.pads[1].tap(Pad.A);
                Assert.Equal(1, play.section);
                Assert.Equal(PlayerIndex.Two, play.get<PlayerIndex>("otherPad"));
                Bat other = play.get<Bat>("otherPlayer");
                other.health = 10;
                shoot(play, other);
                // Killing the other bat must end the match in section 4 with the first bat still
                // alive.
                yield return play.reach(4);
                Assert.True(play.get<Bat>("thePlayer").health > 0);
            }
        }

        [Fact]
        public void levelSkipEndsTheGoalOnlyInFullVersion()
        {
            // The same script runs once per mode, and inside it Guide.IsTrialMode reads the value
            // Play.run has just set.
            foreach (bool trial in new bool[] { true, false })
            {
                Play.run(steps, trial);
            }

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                yield return play.toPlay();
                // Both triggers are held full while Y is tapped. In the full version this clears
                // the goal and starts the retreat; in trial nothing changes.
                play.pads[0].axis(Pad.LEFTTRIGGER, 1);
                play.pads[0].axis(Pad.RIGHTTRIGGER, 1);
                yield return play.pads[0].tap(Pad.Y);
                Level level = play.get<Level>("level");
                Assert.Equal(Guide.IsTrialMode, level.numNeeded > 0);
                Assert.Equal(Guide.IsTrialMode, !play.get<bool>("retreating"));
            }
        }
    }
}
