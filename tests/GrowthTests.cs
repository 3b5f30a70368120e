/*
 * Checks the game scene's earning rules end to end. Each test starts from Play.Build (a new site
 * with 4 coins) or Play.Rich (about 11.8K coins and 70.67 hits/s), opens tabs at Canvas/5, presses
 * row buttons under Canvas/4, waits simulated seconds and reads the printed numbers back. Income
 * is hits times (1 + CPH): at CPH 0.01, a click adds hits per click times 1.01, and each second
 * adds hits per second times 1.01. Coins turns K, M, B and T text back into a number, so waits can
 * be checked within a range.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs 6 to 12: growing the site in the game (scene 2), played through the host.
    /// </summary>
    public class GrowthTests
    {
        /// <summary>
        /// The coins of a shown top bar: "1.83K" is 1830.
        /// </summary>
        static double Coins(string shown)
        {
            // Captures the number and its optional unit letter. The letter's place in " KMBT" is
            // the power of 1000, so "1.83K" gives 1.83 * 1000 = 1830, and a bare number gets
            // factor 1.
            Match m = Regex.Match(shown, "Coins text:\"([0-9.]+)([KMBT]?)\"");
            Assert.True(m.Success, shown);
            return double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * Math.Pow(1000, " KMBT".IndexOf(m.Groups[2].Value));
        }

        [Fact]
        public void AClickOnTheWebPageEarnsHitsPerClickTimesCph()
        {
            // 4 + 1.09 * 1.01 a click; the click bonus is the chips' job.
            string[] s = Play.Shows(new Play().Build(Play.Commands("show Canvas/0/0", "click Canvas/1", "show Canvas/0/0", Play.Clicks(19), "show Canvas/0/0")));
            // The balance is 4 coins at the start, 4 + 1.1009 = 5.1009 after one click, and 4 + 20
            // * 1.1009 = 26.018 after twenty, shown as 26.02.
            Assert.Contains("Coins text:\"4\"", s[0]);
            Assert.Contains("Coins text:\"5.1\"", s[1]);
            Assert.Contains("Coins text:\"26.02\"", s[2]);
        }

        [Fact]
        public void CoinsRiseEverySecondUpToCapacity()
        {
            // The first click pays for the first asset at Canvas/4/1/0/0, which brings 1.04
            // hits/s.
            string[] s = Play.Shows(new Play().Build("click Canvas/1", "click Canvas/5/1", "click Canvas/4/1/0/0/3",
                "show Canvas/0", "wait 100", "show Canvas/0"));
            Assert.Contains("0 Coins text:\"0.12\"", s[0]);
            Assert.Contains("1 Diamonds text:\"50\"", s[0]);
            // Over 100 s this adds 100 * 1.04 * 1.01 = 105.04 coins, which the next range
            // brackets.
            Assert.Contains("2 HitsPerSecond text:\"1.04\"", s[0]);
            // 100 s of 1.04 hits/s at CPH 0.01.
            Assert.InRange(Coins(s[1]) - Coins(s[0]), 105.03, 105.06);

            // 2000 s at 70.67 hits/s would add about 142.8K coins to the rich start, but coins
            // stop at the 100K capacity, and another 100 s leaves them there. The capacity row
            // prints the same 100K.
            s = Play.Shows(new Play().Rich("show Canvas/0", "wait 2000", "show Canvas/0", "wait 100", "show Canvas/0/0", "click Canvas/5/0", "show Canvas/4/0/0/0/2"));
            Assert.Contains("2 HitsPerSecond text:\"70.67\"", s[0]);
            Assert.Contains("0 Coins text:\"100K\"", s[1]);
            Assert.Contains("Coins text:\"100K\"", s[2]);
            Assert.Contains("Coin capacity: <color=\"red\">100K<", s[3]);
        }

        [Fact]
        public void AssetRowsShowUpToCapacityAndBuyHits()
        {
            // At first only rows 0 to 6 of the asset list are listed. Blog Post can be unlocked
            // for 5 coins, and Photo Gallery is locked at 19.25.
            string[] s = Play.Shows(new Play().Build("click Canvas/1", "click Canvas/5/1", "show Canvas/4/1/0",
                "click Canvas/4/1/0/0/3", "show Canvas/4/1/0/0", "show Canvas/0/2",
                "wait 6", "click Canvas/4/1/0/0/3", "show Canvas/4/1/0/0", "show Canvas/0/2"));

            for (int i = 0; i < 7; i++)
                Assert.Contains("\n  " + i + " Element(Clone)", s[0]);
            Assert.DoesNotContain("\n  7 Element(Clone)", s[0]);
            Assert.Contains("1 Title text:\"Blog Post\"", s[0]);
            Assert.Contains("6 Element(Clone) image:- color:255,255,255,255 button\n    0 Icon image:asset6", s[0]);
            Assert.Matches("Blog Post.*\n.*HPS:<color=\"red\">0<.*\n.*Action image:- color:39,170,225,255 button\n.*\"Unlock\".*\n.*\n.*\n.*Amount text:\"5\"", s[0]);
            Assert.Matches("Photo Gallery.*\n.*\n.*button:locked\n.*\"Unlock\".*\n.*\n.*\n.*Amount text:\"19.25\"", s[0]);

            // Level 1 gives 1.04 hits/s, and the next level costs 5.5, ten percent above the
            // unlock price.
            Assert.Contains("LVL:<color=\"red\">1</color>\\nHPS:<color=\"red\">1.04<", s[1]);
            Assert.Contains("0 Label text:\"Upgrade\"", s[1]);
            Assert.Contains("1 Amount text:\"5.5\"", s[1]);
            Assert.Contains("HitsPerSecond text:\"1.04\"", s[2]);

            // Six seconds bring about 6.3 coins, enough for the 5.5 upgrade. Level 2 sums 1.04 +
            // 1.04² = 2.1216, shown as 2.12 in both the row and the top bar.
            Assert.Contains("LVL:<color=\"red\">2</color>\\nHPS:<color=\"red\">2.12<", s[3]);
            Assert.Contains("HitsPerSecond text:\"2.12\"", s[4]);
        }

        [Fact]
        public void CapacityUpgradeRaisesTheCapAndShowsMoreRows()
        {
            // Opens the upgrades tab, where row 0 is coin capacity.
            string[] s = Play.Shows(new Play().Rich("click Canvas/5/0", "show Canvas/4/0/0/0", "click Canvas/4/0/0/0/3",
                "show Canvas/4/0/0/0", "show Canvas/0/0", "click Canvas/5/1", "show Canvas/4/1/0", "wait 2000", "show Canvas/0/0"));

            // Level 1 holds 100K. The next level costs 10K and adds 100M - 100K = 99.9M, and the
            // rich balance can pay for it.
            Assert.Contains("LVL:<color=\"red\">1</color>\\nCoin capacity: <color=\"red\">100K<", s[0]);
            Assert.Contains("Action image:- color:239,65,54,255 button\n", s[0]);
            Assert.Contains("1 Amount text:\"10K\"", s[0]);
            Assert.Contains("2 Accrual text:\"+99.9M\"", s[0]);

            // After buying, the cap is 100M, and the next level costs 10M and adds 99.9B, so the
            // button is locked. The rich balance minus 10K leaves 1.83K coins.
            Assert.Contains("LVL:<color=\"red\">2</color>\\nCoin capacity: <color=\"red\">100M<", s[1]);
            Assert.Contains("button:locked", s[1]);
            Assert.Contains("1 Amount text:\"10M\"", s[1]);
            Assert.Contains("2 Accrual text:\"+99.9B\"", s[1]);
            Assert.Contains("Coins text:\"1.83K\"", s[2]);

            // The higher cap extends the asset list to row 10, with Online Shop at row 7.
            Assert.Contains("\n  7 Element(Clone)", s[3]);
            Assert.Contains("1 Title text:\"Online Shop\"", s[3]);
            Assert.Contains("\n  10 Element(Clone)", s[3]);
            Assert.DoesNotContain("\n  11 Element(Clone)", s[3]);
            // 2000 s now add about 142.8K to the 1.83K without reaching the 100M cap.
            Assert.InRange(Coins(s[4]), 140000, 150000);
        }

        [Fact]
        public void RefresherUpgradeRaisesHitsPerClick()
        {
            // With 4 coins, the Refresher row (upgrade row 1) is locked at cost 5. One click lifts
            // the balance to 5.1009 and enables it.
            string[] s = Play.Shows(new Play().Build("show Canvas/4/0/0/1", "click Canvas/1", "show Canvas/4/0/0/1/3",
                "click Canvas/4/0/0/1/3", "show Canvas/4/0/0/1", "show Canvas/0/0", "click Canvas/1", "show Canvas/0/0"));

            Assert.Contains("1 Title text:\"Refresher\"", s[0]);
            Assert.Contains("LVL:<color=\"red\">1</color>\\nHPR:<color=\"red\">1.09<", s[0]);
            Assert.Contains("button:locked", s[0]);
            Assert.Contains("1 Amount text:\"5\"", s[0]);
            Assert.Contains("Action image:- color:239,65,54,255 button\n", s[1]);

            // Level 2 makes hits per click 1.09 + 1.09² = 2.2781, shown as 2.28, and leaves 5.1009
            // - 5 = 0.1009 coins.
            Assert.Contains("LVL:<color=\"red\">2</color>\\nHPR:<color=\"red\">2.28<", s[2]);
            Assert.Contains("Coins text:\"0.1\"", s[3]);
            // 0.1009 + 2.28 * 1.01
            Assert.Contains("Coins text:\"2.4\"", s[4]);
        }

        [Fact]
        public void AdUpgradeRaisesCph()
        {
            // Canvas/1/1 holds a single ad image, both before and after the ad upgrade.
            string[] s = Play.Shows(new Play().Rich("show Canvas/1/1", "click Canvas/5/0", "show Canvas/4/0/0", "click Canvas/4/0/0/0/3",
                "wait 3600", "show Canvas/0/0", "click Canvas/4/0/0/2/3", "show Canvas/0/0", "show Canvas/4/0/0/2",
                "wait 100", "show Canvas/0/0", "show Canvas/1/1"));

            Assert.Contains("0 Ad0 image:", s[0]);
            Assert.DoesNotContain("1 Ad", s[0]);
            // Row 2 is Banner Ad at CPH 0.01; rows 3 to 6 are not listed at this point.
            Assert.Contains("1 Title text:\"Banner Ad\"", s[1]);
            Assert.Contains("LVL:<color=\"red\">1</color>\\nCPH:<color=\"red\">0.01<", s[1]);
            for (int i = 3; i < 7; i++)
                Assert.DoesNotContain("\n  " + i + " Element(Clone)", s[1]);

            // After 3600 s under the raised cap, the balance can pay for level 2. The drop between
            // the two shows is that price, 250K; the next price, 625M, is 2500 times it.
            Assert.InRange(Coins(s[2]) - Coins(s[3]), 249990, 250010);
            // Level 2 raises CPH to 0.02, so each second now pays hits times 1.02.
            Assert.Contains("LVL:<color=\"red\">2</color>\\nCPH:<color=\"red\">0.02<", s[4]);
            Assert.Contains("1 Amount text:\"625M\"", s[4]);
            // 100 s * 70.67 * 1.02 = 7208 (7138 at CPH 0.01).
            Assert.InRange(Coins(s[5]) - Coins(s[3]), 7190, 7230);
            Assert.Contains("0 Ad0 image:", s[6]);
        }

        [Fact]
        public void BandwidthUnlockRaisesTheHitsBonus()
        {
            // Row 7, Shared Hosting, unlocks for 250 coins at a 0% visitor bonus. The later
            // capacity upgrade and 1800 s of income pay for its level 2.
            string[] s = Play.Shows(new Play().Rich("click Canvas/5/0", "show Canvas/4/0/0/7", "show Canvas/0",
                "click Canvas/4/0/0/7/3", "show Canvas/4/0/0/7", "show Canvas/0", "wait 100", "show Canvas/0/0",
                "click Canvas/4/0/0/0/3", "wait 1800", "click Canvas/4/0/0/7/3", "show Canvas/4/0/0/7/2", "show Canvas/0/2"));

            Assert.Contains("1 Title text:\"Shared Hosting\"", s[0]);
            Assert.Contains("LVL:<color=\"red\">0</color>\\nVisitor bonus: <color=\"red\">%0<", s[0]);
            Assert.Contains("0 Label text:\"Unlock\"", s[0]);
            Assert.Contains("1 Amount text:\"250\"", s[0]);
            Assert.Contains("HitsPerSecond text:\"70.67\"", s[1]);

            // Level 1 gives 1% more hits per second: 70.67 * 1.01 = 71.38. The balance drops by
            // the 250 price.
            Assert.Contains("LVL:<color=\"red\">1</color>\\nVisitor bonus: <color=\"red\">%1<", s[2]);
            Assert.Contains("0 Label text:\"Upgrade\"", s[2]);
            Assert.Contains("HitsPerSecond text:\"71.38\"", s[3]);
            Assert.InRange(Coins(s[1]) - Coins(s[3]), 240, 260);
            // 100 s of 71.38 hits/s at CPH 0.01.
            Assert.InRange(Coins(s[4]) - Coins(s[3]), 7190, 7230);

            // Level 2 (after a capacity upgrade) holds 2%, not 1% + 2%.
            Assert.Contains("LVL:<color=\"red\">2</color>\\nVisitor bonus: <color=\"red\">%2<", s[5]);
            Assert.Contains("HitsPerSecond text:\"72.09\"", s[6]);
        }
    }
}
