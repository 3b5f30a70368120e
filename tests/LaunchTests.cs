using Xunit;

namespace Tests
{
    public class LaunchTests
    {
        [Fact]
        public void FirstRunOpensTheBuilderAndASavedSiteTheGame()
        {
            Play play = new Play();
            string first = play.Run("show Canvas/4");
            Assert.Contains("0 Label text:\"Next\"", first);

            play.Build();
            string second = play.Run("wait 0.05", "show Canvas/1/0");
            Assert.Contains("1 Name text:\" Acme\"", second);
            Assert.Contains("2 Domain text:\"https://shop.com\"", second);
        }
    }
}
