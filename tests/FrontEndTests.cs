using System.Collections;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Tests
{
    public class FrontEndTests
    {
        [Fact]
        public void startShowsLogoThenMarqueeThenWaitsOnTitle()
        {
            Play.run(steps);

            IEnumerable steps(Play play)
            {
                int frames = 0;
                while (play.section == 6)
                {
                    frames++;
                    yield return 1;
                }
                Assert.InRange(frames, 299, 300);
                Assert.Equal(8, play.section);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                yield return play.reach(7);
                yield return 200;
                Assert.Equal(7, play.section);
            }
        }
    }
}
