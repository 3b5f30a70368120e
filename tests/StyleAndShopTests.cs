/*
 * Tests the game by scripting a Play session with text commands (click, show, wait) on a UI tree
 * addressed by slash-separated paths, and checking the text transcript it returns. Each command is
 * echoed after "> " and its output follows, so an assertion can pin a command together with its
 * reply. Each test uses a fresh Play, except the store test, which runs a second batch on the same
 * session so its state carries over.
 */
using System.Linq;

using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs 13 to 18: chips, backgrounds, header fonts, the diamond shop, the store and the tabs.
    /// </summary>
    public class StyleAndShopTests
    {
        [Fact]
        public void ChipSlotUnlocksForItsCoinsAndRaisesTheClickBonus()
        {
            // Play.Commands accepts single commands mixed with command arrays such as
            // Play.Clicks(20) and flattens them into one script, in order.
            string output = new Play().Build(Play.Commands(
                "click Canvas/4/0/0/12/3", "show Canvas/4/0/0/12/3", Play.Clicks(20), "show Canvas/4/0/0/12/3",
                "click Canvas/4/0/0/12/3", "show Canvas/4/0/0/12", "show Canvas/0/0", "click Canvas/1", "show Canvas/0/0"));

            // The first click comes before any coins are earned, so it is refused, and the slot
            // shows the locked grey colour with an Unlock label.
            Assert.Contains("> click Canvas/4/0/0/12/3\nthe button is hidden or locked: Canvas/4/0/0/12/3\n"
                + "> show Canvas/4/0/0/12/3\nAction image:- color:70,77,67,255 button:locked\n  0 Label text:\"Unlock\"", output);
            Assert.Contains("Amount text:\"25\"", output);
            // After the twenty clicks the same slot turns red and loses its locked flag, so the
            // next click can unlock it.
            Assert.Contains("> show Canvas/4/0/0/12/3\nAction image:- color:239,65,54,255 button\n  0 Label text:\"Unlock\"", output);
            // The doubled backslash means the subtitle holds a literal backslash-n, not a line
            // break; the colour tags are plain text in the label.
            Assert.Contains("Subtitle text:\"LVL:<color=\"red\">1</color>\\nClick bonus: <color=\"red\">%1</color>\"", output);
            Assert.Contains("0 Label text:\"Upgrade\"", output);
            Assert.Contains("Amount text:\"12.5K\"", output);
            // Two "show Canvas/0/0" lines surround "click Canvas/1", so 1.02 and 2.13 are the
            // balances before and after that click.
            Assert.Contains("> show Canvas/0/0\nCoins text:\"1.02\"", output);
            Assert.Contains("> show Canvas/0/0\nCoins text:\"2.13\"", output);
        }

        [Fact]
        public void BackgroundUnlocksIsUsedAndTintedFromTheColourPanel()
        {
            string output = new Play().Rich(
                "click Canvas/5/2", "show Canvas/4/2/0/0/3/0", "show Canvas/4/2/0/1/3",
                "click Canvas/4/2/0/1/3", "show Canvas/0/0", "show Canvas/4/2/0/1/3/0",
                "click Canvas/4/2/0/1/3", "show Canvas/1", "show Canvas/4/2/0/0/3/0",
                "click Canvas/4/2/0/1/3", "show Canvas/7/0/1/0/0/20",
                "click Canvas/7/0/1/0/0/8", "show Canvas/1", "show Canvas/7/0/1/0/0");

            Assert.Contains("> show Canvas/4/2/0/0/3/0\nLabel text:\"Edit\"", output);
            Assert.Contains("> show Canvas/4/2/0/1/3\nAction image:- color:254,218,0,255 button\n  0 Label text:\"Unlock\"", output);
            Assert.Contains("Amount text:\"1K\"", output);
            Assert.Contains("> show Canvas/0/0\nCoins text:\"10.83K\"", output);
            Assert.Contains("> show Canvas/4/2/0/1/3/0\nLabel text:\"Use\"", output);
            Assert.Contains("> show Canvas/1\nWeb image:edit1 color:65,65,65,255", output);
            Assert.Contains("> show Canvas/4/2/0/0/3/0\nLabel text:\"Use\"", output);
            Assert.Contains("> show Canvas/7/0/1/0/0/20\nGridElement(Clone) image:- color:68,133,38,255 button\n  0 Swatch image:- color:65,65,65,255", output);
            Assert.Contains("> show Canvas/1\nWeb image:edit1 color:0,174,239,255", output);
            // LastIndexOf keeps only the final command's output, the grid listing, so the swatch
            // count cannot pick up earlier shows.
            string grid = output.Substring(output.LastIndexOf("> show"));
            // Splitting on a marker that occurs n times gives n + 1 pieces, so 25 pieces means
            // exactly 24 swatches.
            Assert.Equal(24, grid.Split("Swatch").Length - 1);
            // Element 8 was the clicked swatch, and its colour 0,174,239 matches the background
            // tint shown by the Web image above.
            Assert.Contains("8 GridElement(Clone) image:- color:68,133,38,255 button\n    0 Swatch image:- color:0,174,239,255", grid);
            // The green frame 68,133,38 that marked element 20 before the click has moved to
            // element 8, so element 20 drops back to 70,77,67.
            Assert.Contains("20 GridElement(Clone) image:- color:70,77,67,255 button", grid);
        }

        [Fact]
        public void HeaderFontSetsTheNameFontAndStyleAndItsColour()
        {
            string output = new Play().Rich(
                "click Canvas/5/2", "show Canvas/4/2/0/16/3/0", "show Canvas/4/2/0/17/3", "show Canvas/1/0/1",
                "click Canvas/4/2/0/17/3", "click Canvas/4/2/0/17/3", "show Canvas/1/0/1",
                "show Canvas/4/2/0/16/3/0", "click Canvas/4/2/0/17/3", "click Canvas/7/0/1/0/0/6",
                "show Canvas/1", "click Canvas/3/2/0/16/3", "show Canvas/1/0/1");

            Assert.Contains("> show Canvas/4/2/0/16/3/0\nLabel text:\"Edit\"", output);
            Assert.Contains("> show Canvas/4/2/0/17/3\nAction image:- color:254,218,0,255 button\n  0 Label text:\"Unlock\"", output);
            // The first Name line has no style part, and the same line with style Italic appears
            // only after the two clicks on entry 17.
            Assert.Contains("> show Canvas/1/0/1\nName text:\" Acme\" textcolor:255,255,255,255 font:Arial\n", output);
            Assert.Contains("> show Canvas/1/0/1\nName text:\" Acme\" textcolor:255,255,255,255 font:Arial style:Italic\n", output);
            Assert.Contains("> show Canvas/4/2/0/16/3/0\nLabel text:\"Use\"", output);
            Assert.Contains("> show Canvas/1\nWeb image:edit0 color:65,65,65,255", output);
            // Picking swatch 6 recolours the name text to 237,28,36 while it keeps the italic
            // style.
            Assert.Contains("1 Name text:\" Acme\" textcolor:237,28,36,255 font:Arial style:Italic\n", output);
            // EndsWith pins the last show: after "click Canvas/3/2/0/16/3" the style part is gone,
            // but the red colour stays.
            Assert.EndsWith("> show Canvas/1/0/1\nName text:\" Acme\" textcolor:237,28,36,255 font:Arial\n", output);
        }

        [Fact]
        public void DiamondShopBonusesRunThirtySecondsAndTheFillIsLocked()
        {
            string output = new Play().Build(
                "click Canvas/5/3", "show Canvas/4/3/0/2/3", "click Canvas/4/3/0/0/3",
                "show Canvas/4/3/0/0/3/0", "click Canvas/1", "show Canvas/0",
                "click Canvas/5/1", "click Canvas/4/1/0/0/3", "click Canvas/5/3", "click Canvas/4/3/0/3/3",
                "click Canvas/4/3/0/0/3", "click Canvas/4/3/0/1/3", "show Canvas/4/3/0/1/3/0", "show Canvas/0/2", "wait 30",
                "show Canvas/4/3/0/0/3/0", "show Canvas/4/3/0/1/3/0", "show Canvas/0/2");

            Assert.Contains("> show Canvas/4/3/0/2/3\nAction image:- color:70,77,67,255 button:locked", output);
            Assert.Contains("Amount text:\"250\"", output);
            // Straight after buying, the bonus button shows its countdown of 00:29, not a button
            // label.
            Assert.Contains("> show Canvas/4/3/0/0/3/0\nLabel text:\"00:29\"", output);
            Assert.Contains("> show Canvas/0\nTopBar\n  0 Coins text:\"61.25\" textcolor:0,0,0,255\n  1 Diamonds text:\"0\"", output);
            Assert.Contains("> show Canvas/4/3/0/1/3/0\nLabel text:\"00:29\"", output);
            // HitsPerSecond reads 54.08 while both bonuses run; after "wait 30" both buttons read
            // Use again and the rate falls to 1.04.
            Assert.Contains("> show Canvas/0/2\nHitsPerSecond text:\"54.08\"", output);
            Assert.Contains("> show Canvas/4/3/0/0/3/0\nLabel text:\"Use\"", output);
            Assert.Contains("> show Canvas/4/3/0/1/3/0\nLabel text:\"Use\"", output);
            Assert.Contains("> show Canvas/0/2\nHitsPerSecond text:\"1.04\"", output);
        }

        [Fact]
        public void StoreRewardsGiveDiamondsOnceAndThePacksAreUnpaid()
        {
            Play play = new Play();
            // Enumerable.Range(3, 8) gives rows 3 to 10; row 3 has already been clicked once just
            // before, so this run clicks it a second time.
            string first = play.Build(Play.Commands("click Canvas/5/3", "click Canvas/4/3/0/3/3",
                Enumerable.Range(3, 8).Select(row => "click Canvas/4/3/0/" + row + "/3").ToArray(),
                "show Canvas/0/1", "show Canvas/4/3/0/2/3", "show Canvas/4/3/0"));
            // Run continues the same session, so balances and claimed rewards from the first batch
            // still apply.
            string second = play.Run("wait 0.05", "click Canvas/5/3", "show Canvas/4/3/0", "show Canvas/0/1");

            Assert.Contains("OpenURL: itms-apps://itunes.apple.com/app/idYOUR_APP_ID", first);
            Assert.Contains("OpenURL: https://www.twitter.com/", first);
            Assert.Contains("OpenURL: https://www.facebook.com/", first);
            // One declined message is expected for each of packs 0 to 4, and no diamonds are
            // granted for any of them.
            for (int pack = 0; pack < 5; pack++)
            {
                Assert.Contains("Store: diamond pack " + pack + " declined, nothing granted (unpaid)", first);
            }
            // The repeated click on row 3 is refused, so that reward is paid only once.
            Assert.Contains("> click Canvas/4/3/0/3/3\nthe button is hidden or locked: Canvas/4/3/0/3/3\n", first);
            Assert.Contains("> show Canvas/0/1\nDiamonds text:\"200\"", first);
            Assert.Contains("> show Canvas/4/3/0/2/3\nAction image:- color:70,77,67,255 button:locked", first);
            // Neither transcript may list the three reward titles, while the second one still
            // lists a pack and the same 200 diamonds, so reopening the shop grants nothing new.
            foreach (string title in new[] { "Rate the Game", "Follow on Twitter", "Like on Facebook" })
            {
                Assert.DoesNotContain(title, first);
                Assert.DoesNotContain(title, second);
            }
            Assert.Contains("Vault of Diamonds", second);
            Assert.Contains("Diamonds text:\"200\"", second);
        }

        [Fact]
        public void TabsShowOneListAndCloseTheColourPanel()
        {
            string[] lists = { "Effective", "Asset", "Edit", "Market" };
            string output = new Play().Build(Play.Commands(
                Enumerable.Range(0, 4).SelectMany(tab => new[] { "click Canvas/5/" + tab, "show Canvas/4" }).ToArray(),
                "click Canvas/5/2", "click Canvas/4/2/0/0/3", "show Canvas/7",
                "click Canvas/4/1", "show Canvas/7", "show Canvas/3"));

            for (int tab = 0; tab < 4; tab++)
            {
                // The pattern allows only four-space lines under the single two-space child, so
                // each tab must show exactly one list, the one named in lists.
                Assert.Matches("> click Canvas/5/" + tab + "\nSound: click\n> show Canvas/4\nLists\n  " + tab + " " + lists[tab] + "\n(    .*\n)*> ", output);
            }
            Assert.Contains("> show Canvas/7\nEditPanel\n", output);
            // "show Canvas/7" is followed at once by the next prompt, so the colour panel prints
            // nothing after the tab switch, and the $ anchor makes the Asset list the transcript's
            // final output.
            Assert.Matches("> show Canvas/7\n> show Canvas/3\nLists\n  1 Asset\n(    .*\n)*$", output);
        }
    }
}
