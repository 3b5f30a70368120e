/*
 * Checks which scene a start opens from one save folder: the builder when no site is saved, and
 * the game header once one is.
 */
using Xunit;

namespace Tests
{
    public class LaunchTests
    {
        [Fact]
        public void FirstRunOpensTheBuilderAndASavedSiteTheGame()
        {
            Play play = new Play();
            string first = play.Run("type Canvas/1/1 shop", "show Canvas");
            Assert.Contains("1 DomainInput input:\"shop\"", first);
            Assert.Contains("0 Label text:\"Next\"", first);
            Assert.DoesNotContain("TopBar", first);

            // A second run from the same folder shows the builder again, because nothing is saved
            // before the site is built.
            string again = play.Run("show Canvas/4");
            Assert.Contains("0 Label text:\"Next\"", again);

            // Build runs through to the game, and the next start opens the game after one frame.
            play.Build();
            string second = play.Run("wait 0.05", "show Canvas");
            Assert.Contains("0 Coins text:", second);
            Assert.Contains("1 Name text:\" Acme\"", second);
            Assert.Contains("2 Domain text:\"https://shop.com\"", second);
            Assert.DoesNotContain("DomainInput", second);
        }
    }
}
