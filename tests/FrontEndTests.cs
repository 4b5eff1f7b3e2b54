/*
 * Drives the game from its first frame through the title screens and menus. Each test hands
 * Play.run a local iterator that yields frame counts, wait conditions from play.reach, and pad
 * attaches and taps, and it asserts on the game's private fields read by name through play.get.
 * The section numbers follow Play's helpers: 8 is the marquee, 7 the title, 10 the main menu, 11
 * the pre-level screen and 1 play. Play.run sets trial mode before each game and resets it and the
 * signed-in gamer afterwards, so no test sees another's settings.
 */
using System.Collections;
using BlockVengeanceAlpha;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs 1 to 7: from the start through the title and the menus to the pre-level screen.
    /// </summary>
    public class FrontEndTests
    {
        [Fact]
        public void startShowsLogoThenMarqueeThenWaitsOnTitle()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                // The first step runs at the first drawn frame and each yield of 1 resumes a frame
                // later, so frames counts the drawn frames spent in section 6.
                int frames = 0;
                while (play.section == 6)
                {
                    frames++;
                    yield return 1;
                }
                Assert.InRange(frames, 298, 300);
                Assert.Equal(8, play.section);
                // Music must already be playing once the marquee is reached.
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                // No pad is attached here, so the title has to stay put for 200 frames with no
                // input.
                yield return play.reach(7);
                yield return 200;
                Assert.Equal(7, play.section);
            }
        }

        [Fact]
        public void marqueeStartBlowsBricksApartThenTitle()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.attach();
                yield return play.reach(8);
                yield return 100;
                // START is held rather than tapped and released only once section 9 is reached, so
                // the press lasts as long as the switch takes.
                play.pads[0].hold(Pad.START, true);
                yield return play.reach(9);
                play.pads[0].hold(Pad.START, false);
                foreach (Brick brick in play.get<Brick[]>("bricks"))
                {
                    // A live brick must move with |x| + |y| equal to 20, as with a velocity of
                    // (12, -8). Dead bricks map to 20 so they pass whatever their velocity.
                    Assert.Equal(20, brick.alive ? System.Math.Abs(brick.velocity.X) + System.Math.Abs(brick.velocity.Y) : 20);
                }
                yield return play.reach(7);
            }
        }

        [Fact]
        public void titleStartOnSecondPadMakesItPlayerOne()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.attach();
                yield return play.attach();
                yield return play.reach(8);
                yield return play.pads[1].tap(Pad.A);
                yield return play.reach(7);
                yield return play.pads[1].tap(Pad.START);
                Assert.Equal(10, play.section);
                // The pad that pressed START on the title becomes playerPad.
                Assert.Equal(PlayerIndex.Two, play.get<PlayerIndex>("playerPad"));
                // Both pads still move the cursor: DOWN on the first takes it from 0 to 1, and
                // DOWN on the second takes it from 1 to 2.
                yield return play.pads[0].tap(Pad.DOWN);
                Assert.Equal(1, play.get<int>("selectedOption"));
                yield return play.pads[1].tap(Pad.DOWN);
                Assert.Equal(2, play.get<int>("selectedOption"));
            }
        }

        [Fact]
        public void mainMenuWrapsBacksOutAndExits()
        {
            Play.run(steps, exits: true);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                // UP from the first option wraps to the last, 5.
                yield return play.pads[0].tap(Pad.UP);
                Assert.Equal(5, play.get<int>("selectedOption"));
                // Per Pad.axis, -1 on LEFTY pushes the stick down. Two frames held and two
                // released must leave the cursor on 1.
                play.pads[0].axis(Pad.LEFTY, -1);
                yield return 2;
                play.pads[0].axis(Pad.LEFTY, 0);
                yield return 2;
                Assert.Equal(1, play.get<int>("selectedOption"));
                yield return play.pads[0].tap(Pad.B);
                Assert.Equal(7, play.section);
                yield return play.pads[0].tap(Pad.START);
                yield return play.pads[0].tap(Pad.UP);
                // A on option 5 exits the game, so this tap's remaining frames never run and
                // scripts stay on Play's stack, which is what exits: true requires.
                yield return play.pads[0].tap(Pad.A);
            }
        }

        [Fact]
        public void trialLocksModesAndOffersTheMarketplaceOnlyToABuyer()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                // In trial mode, A on each of options 2 to 4 leaves the game on the menu with the
                // cursor still on that option.
                for (int option = 2; option <= 4; option++)
                {
                    yield return play.pads[0].tap(Pad.DOWN);
                    yield return play.pads[0].tap(Pad.A);
                    Assert.Equal(10, play.section);
                    Assert.Equal(option, play.get<int>("selectedOption"));
                }
                SignedInGamer buyer = new SignedInGamer();
                // AllowPurchaseContent and the indexer's setter are internal and reached through
                // InternalsVisibleTo. Play.run clears this gamer again when the game ends.
                buyer.Privileges.AllowPurchaseContent = true;
                Gamer.SignedInGamers[PlayerIndex.One] = buyer;
                // With a purchasing player signed in, A still keeps the menu showing, but the
                // cursor must be back on 1. ShowMarketplace has an empty body.
                yield return play.pads[0].tap(Pad.A);
                Assert.Equal(10, play.section);
                Assert.Equal(1, play.get<int>("selectedOption"));
            }
        }

        [Fact]
        public void otherTitlesShowInFullVersionAndBReturns()
        {
            Play.run(steps, trial: false);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                // With trial: false, two UPs from 0 go to 5 and then 4, and A there opens section
                // 12.
                yield return play.pads[0].tap(Pad.UP);
                yield return play.pads[0].tap(Pad.UP);
                yield return play.pads[0].tap(Pad.A);
                Assert.Equal(12, play.section);
                yield return play.pads[0].tap(Pad.B);
                Assert.Equal(10, play.section);
            }
        }

        [Fact]
        public void preLevelShowsStageOneLegendThenAStartsPlay()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                yield return play.toMenu();
                yield return play.pads[0].tap(Pad.A);
                Assert.Equal(11, play.section);
                GameState state = play.get<GameState>("gameState");
                Assert.Equal(1, state.level);
                Assert.Equal(1, state.stage);
                Assert.Equal(70, play.get<Level>("level").numNeeded);
                Brick[] bricks = play.get<Brick[]>("bricks");
                int[] legend = { Brick.B_STANDARD, Brick.B_BLUE, Brick.B_FIRE, Brick.B_STRONG };
                // Only the first four slots are set for the pre-level legend, in the legend
                // array's order, while slots 4 to 7 stay dead.
                for (int a = 0; a < 8; a++)
                {
                    Assert.Equal(a < 4, bricks[a].alive);
                }
                for (int a = 0; a < 4; a++)
                {
                    Assert.Equal(legend[a], bricks[a].bType);
                }
                // A is held for a single frame and the section is read right after, so play must
                // start on the first update that sees A down, clearing every brick.
                play.pads[0].hold(Pad.A, true);
                yield return 1;
                play.pads[0].hold(Pad.A, false);
                Assert.Equal(1, play.section);
                Assert.All(bricks, brick => Assert.False(brick.alive));
            }
        }
    }
}
