/*
 * Covers the session around the game: the timed mail, the options panel over its mask, the exit
 * notice on Escape, and what a later start restores. SessionTests play separate host runs on one
 * save folder, so the second run sees only what the first saved. OfflineIncomeTests edit that save
 * in this process between runs, moving LastLogin back and adding coins, then start the host again
 * to read the welcome notice.
 */
using System;

using OBRETIX;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs 19 to 22: the mail, the options, the exit notice, saving and loading.
    /// </summary>
    public class SessionTests
    {
        [Fact]
        public void MailShowsAfterItsWaitGrantsDiamondsOrHidesUnclicked()
        {
            Play play = new Play();
            // The mail is hidden at 59 s, shown from 60 s, still shown at 69.5 s and hidden at
            // 70.5 s. The click then reports the hidden button, and the diamonds stay at 50.
            string unclicked = play.Build("wait 59", "show Canvas/1/2", "wait 1", "show Canvas/1/2",
                "wait 9.5", "show Canvas/1/2", "wait 1", "show Canvas/1/2", "click Canvas/1/2/0", "show Canvas/0/1");
            // A second run on the same save shows the mail again after 60.5 s. Clicking it grants
            // 1 to 5 diamonds, so the count lands between 51 and 55.
            string clicked = play.Run("wait 60.5", "show Canvas/1/2", "click Canvas/1/2/0", "show Canvas/1/2", "show Canvas/0/1");

            Assert.Contains("> wait 59\n> show Canvas/1/2\n> wait 1\n> show Canvas/1/2\nMail\n  0 Open image:- color:255,255,255,255 button\n> wait 9.5\n> show Canvas/1/2\nMail\n", unclicked);
            Assert.EndsWith("> wait 1\n> show Canvas/1/2\n> click Canvas/1/2/0\nthe button is hidden or locked: Canvas/1/2/0\n"
                + "> show Canvas/0/1\nDiamonds text:\"50\" textcolor:0,0,0,255\n", unclicked);
            Assert.Contains("> show Canvas/1/2\nMail\n", clicked);
            Assert.Matches("> click Canvas/1/2/0\n> show Canvas/1/2\n> show Canvas/0/1\nDiamonds text:\"5[1-5]\"", clicked);
        }

        [Fact]
        public void OptionsOpenOverTheMaskAndAClickOnTheMaskClosesBoth()
        {
            // Canvas/0/3 opens the mask at Canvas/6 and the options at Canvas/7. A click on the
            // mask plays the click sound, and then both print only their echo.
            string output = new Play().Build("click Canvas/0/3", "show Canvas/6", "show Canvas/7", "click Canvas/6", "show Canvas/6", "show Canvas/7");

            Assert.EndsWith("> show Canvas/6\nMask image:- color:255,255,255,255 button\n> show Canvas/7\nOptions\n"
                + "> click Canvas/6\nSound: click\n> show Canvas/6\n> show Canvas/7\n", output);
        }

        [Fact]
        public void EscapeAsksToExitNoClosesYesQuitsSaving()
        {
            Play play = new Play();
            // Escape opens the exit notice with its mask, and No closes both. The second Escape
            // and Yes end the host: the output stops at the click sound, so the last show is never
            // echoed.
            string first = play.Build("click Canvas/1", "key escape", "show Canvas/7", "show Canvas/6", "click Canvas/7/2",
                "show Canvas/6", "show Canvas/7", "key escape", "click Canvas/7/3", "show Canvas/0/0");
            // The clicked coins (5.1) come back in the next run, so quitting through Yes saved the
            // game.
            string second = play.Run("wait 0.05", "show Canvas/0/0", "show Canvas/1/0/2");

            Assert.Contains("> show Canvas/7\nNotice\n  0 Title text:\"Exit\" textcolor:0,0,0,255\n"
                + "  1 Subtitle text:\"Do you want to leave the game?\" textcolor:0,0,0,255\n"
                + "  2 No image:- color:255,255,255,255 button\n    0 Label text:\"No\" textcolor:0,0,0,255\n"
                + "  3 Yes image:- color:255,255,255,255 button\n    0 Label text:\"Yes\" textcolor:0,0,0,255\n"
                + "> show Canvas/6\nMask image:", first);
            Assert.Contains("> click Canvas/7/2\nSound: click\n> show Canvas/6\n> show Canvas/7\n> key escape\n", first);
            Assert.EndsWith("> click Canvas/7/3\nSound: click\n", first);
            Assert.Contains("Coins text:\"5.1\"", second);
            Assert.Contains("Domain text:\"https://shop.com\"", second);
        }

        [Fact]
        public void NextStartRestoresCoinsDiamondsFlagsLevelsUnlocksSelectionAndColour()
        {
            Play play = new Play();
            // Spends and clicks across several tabs and sets colour, font and style picks, ending
            // the first run on 263.87 coins. Pause ends its commands, and the second run must
            // restore each of these from the save alone.
            string first = play.Build(Play.Commands(
                "click Canvas/5/3", "click Canvas/4/3/0/0/3", "click Canvas/4/3/0/4/3", Play.Clicks(40),
                "click Canvas/5/0", "click Canvas/4/0/0/12/3", "click Canvas/4/0/0/1/3",
                "click Canvas/5/2", "click Canvas/4/2/0/1/3", "click Canvas/4/2/0/1/3", "click Canvas/4/2/0/1/3",
                "click Canvas/7/0/1/0/0/8", "click Canvas/3/2/0/17/3", "click Canvas/3/2/0/17/3",
                "click Canvas/3/2/0/17/3", "click Canvas/7/0/1/0/0/6", "show Canvas/0/0", "pause"));
            string second = play.Run("wait 0.05", "show Canvas/0", "show Canvas/1", "show Canvas/4/0/0/1/2",
                "show Canvas/4/0/0/12/2", "click Canvas/5/2", "show Canvas/4/2/0/1/3/0", "show Canvas/4/2/0/17/3/0",
                "click Canvas/4/2/0/1/3", "show Canvas/7/0/1/0/0/8", "click Canvas/4/3", "show Canvas/3/3/0");

            // Each check of the second run mirrors a choice of the first: the balance and
            // diamonds, the web colour, the name's colour, font and style, and upgrade levels 2
            // and 1. The rest are two items unlocked and selected (Edit), the highlighted grid
            // entry, and one social link gone while the other is still offered.
            Assert.Contains("> show Canvas/0/0\nCoins text:\"263.87\"", first);
            Assert.Contains("> show Canvas/0\nTopBar\n  0 Coins text:\"263.87\" textcolor:0,0,0,255\n  1 Diamonds text:\"50\"", second);
            Assert.Contains("> show Canvas/1\nWeb image:edit1 color:0,174,239,255", second);
            Assert.Contains("1 Name text:\" Acme\" textcolor:237,28,36,255 font:Arial style:Italic\n", second);
            Assert.Contains("> show Canvas/4/0/0/1/2\nSubtitle text:\"LVL:<color=\"red\">2</color>", second);
            Assert.Contains("> show Canvas/4/0/0/12/2\nSubtitle text:\"LVL:<color=\"red\">1</color>", second);
            Assert.Contains("> show Canvas/4/2/0/1/3/0\nLabel text:\"Edit\"", second);
            Assert.Contains("> show Canvas/4/2/0/17/3/0\nLabel text:\"Edit\"", second);
            Assert.Contains("> show Canvas/7/0/1/0/0/8\nGridElement(Clone) image:- color:68,133,38,255 button", second);
            Assert.DoesNotContain("Follow on Twitter", second);
            Assert.Contains("Like on Facebook", second);
        }
    }

    /// <summary>
    /// Job 23. It rewrites the save in this process, through the process-wide save folder.
    /// </summary>
    [Collection("Saves")]
    public class OfflineIncomeTests
    {
        [Fact]
        public void StartAfterTimeAwayAddsMinutesTimesHitsUpToCapacity()
        {
            Play play = new Play();
            // The first asset gives 1.04 hits/s and leaves 0.12 coins before the first save.
            string before = play.Build("click Canvas/1", "click Canvas/5/1", "click Canvas/4/1/0/0/3", "show Canvas/0/0");
            // 1000 minutes, not 60: the seconds between the runs could turn 62.4 into 62.41.
            // The saved 500.12 coins stay and the income is added to them.
            StayAway(play, 1000, 500);
            // 1000 minutes at 1.04 give 1040 coins (1.04K), which are added to 500.12 for 1540.12,
            // shown as 1.54K. The welcome notice has no No button.
            string back = play.Run("wait 0.01", "show Canvas/0/0", "show Canvas/7");
            // 100000 minutes give 104K, which the notice reports in full while the balance stops
            // at the 100K capacity.
            StayAway(play, 100000, 0);
            string capped = play.Run("wait 0.01", "show Canvas/0/0", "show Canvas/7/1");

            Assert.Contains("> show Canvas/0/0\nCoins text:\"0.12\"", before);
            Assert.Contains("> show Canvas/0/0\nCoins text:\"1.54K\"", back);
            Assert.Contains("> show Canvas/7\nNotice\n  0 Title text:\"Welcome back\" textcolor:0,0,0,255\n"
                + "  1 Subtitle text:\"Your site earned 1.04K coins while you were away.\"", back);
            Assert.DoesNotContain(" No ", back);
            Assert.Contains("> show Canvas/0/0\nCoins text:\"100K\"", capped);
            Assert.Contains("Your site earned 104K coins while you were away.", capped);
        }

        static void StayAway(Play play, double minutes, double coins)
        {
            // Points this process's PlayerData at the run's folder. It then rewrites the saved
            // GameData with LastLogin moved back and the coins added, before the next host start
            // reads it.
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", play.Folder);
            GameData g = (GameData)PlayerData.Instance.Load("GameData");
            g.LastLogin = g.LastLogin.AddMinutes(-minutes);
            g.Coin += coins;
            PlayerData.Instance.Save("GameData", g);
        }
    }
}
