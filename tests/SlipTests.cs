/*
 * Drives Game1 through scripted runs: each test hands Play.run a local iterator that yields menu
 * moves, pad taps, frame counts or a condition, and asserts between yields. Game state is read and
 * replaced through private fields looked up by name, such as gameState, level and thePlayer. Each
 * test sets up the state first, so the assertions cover one situation only.
 */
using System;
using System.Collections;
using BlockVengeanceAlpha;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The five slips mended in Game1: each test fails with its mend taken out.
    /// </summary>
    public class SlipTests
    {
        /// <summary>
        /// Job 13 as well: after stage 10-3 the congratulations show, and A resets to a new game.
        /// </summary>
        [Fact]
        public void gameCompletedReturnsToTitleWithANewGame()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                GameState state = play.get<GameState>("gameState");
                // Level 10, stage 3 is the final stage, so clearing it finishes the whole game.
                state.level = 10;
                state.stage = 3;
                yield return play.toPlay();
                // A count of zero needed lets the stage end without play.
                play.get<Level>("level").numNeeded = 0;
                yield return play.reach(5);
                // Level 11 is one past the last level, which marks the game as completed.
                Assert.Equal(11, state.level);
                yield return play.pads[0].tap(Pad.A);
                // Section 7 is the title, and the score has already been reset there.
                Assert.Equal(7, play.section);
                Assert.Equal(0, play.get<Bat>("thePlayer").score);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                // Start and then A begin a fresh game in section 11, with level and stage back at
                // 1.
                yield return play.pads[0].tap(Pad.START);
                yield return play.pads[0].tap(Pad.A);
                Assert.Equal(11, play.section);
                Assert.Equal(1, state.level);
                Assert.Equal(1, state.stage);
            }
        }

        [Fact]
        public void timedStageCountsWholeSeconds()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                GameState state = play.get<GameState>("gameState");
                state.level = 3;
                state.stage = 2;
                yield return play.toPlay();
                Level level = play.get<Level>("level");
                Assert.True(level.com_timer);
                int seconds = level.numNeeded;
                // Wait until the countdown first changes, so counting begins on a whole-second
                // boundary rather than partway through a second.
                yield return (Func<bool>)(() => level.numNeeded != seconds);
                seconds = level.numNeeded;
                int frames = 0;
                // Each yield of 1 advances one frame, and the loop stops when the countdown drops
                // again; at 60 frames per second this gives exactly 60.
                while (level.numNeeded == seconds)
                {
                    frames++;
                    yield return 1;
                }
                Assert.Equal(60, frames);
            }
        }

        [Fact]
        public void titleDrawsNoStrayMiniBrick()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.reach(7);
                // The pixel at (3,3) must match one further down the same column, so nothing extra
                // is drawn in that corner.
                Assert.Equal(play.pixel(3, 60), play.pixel(3, 3));
            }
        }

        [Fact]
        public void versusStartsWithoutTheLastMatchsPowerUp()
        {
            Play.run(steps, trial: false);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                Bat other = play.get<Bat>("otherPlayer");
                // These values act as leftovers from an earlier match and must all be cleared when
                // versus starts.
                other.powerUp = PowerUp.POW_MAGNET;
                other.pCount = 500;
                other.beenHit = 10;
                // Three presses of Up move the menu cursor to versus, and A starts it as game type
                // 3.
                yield return play.pads[0].tap(Pad.UP);
                yield return play.pads[0].tap(Pad.UP);
                yield return play.pads[0].tap(Pad.UP);
                yield return play.pads[0].tap(Pad.A);
                Assert.Equal(11, play.section);
                Assert.Equal(3, play.get<GameState>("gameState").gameType);
                Assert.Equal(0, other.powerUp);
                Assert.Equal(0, other.pCount);
                Assert.Equal(0, other.beenHit);
            }
        }

        /// <summary>
        /// Every roll comes out 0, so each frame's dive roll picks slot 0, the legend's standard brick.
        /// </summary>
        class ZeroRandom : Random
        {
            public override int Next(int maxValue)
            {
                return 0;
            }
        }

        [Fact]
        public void preLevelLegendBricksNeitherDiveNorShoot()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                // The generator is replaced before the level starts, so every roll during the
                // pre-level legend returns 0.
                play.set("random", new ZeroRandom());
                yield return play.pads[0].tap(Pad.A);
                // Ten frames give a dive or a shot time to show before the checks run.
                yield return 10;
                Brick standard = play.get<Brick[]>("bricks")[0];
                Assert.Equal(11, play.section);
                // The standard brick stays at its laid-out spot with no velocity.
                Assert.Equal(new Vector2(128, 280), standard.position);
                Assert.Equal(Vector2.Zero, standard.velocity);
                Assert.All(play.get<BadBullet[]>("eBullets"), bullet => Assert.False(bullet.alive));
            }
        }
    }
}
