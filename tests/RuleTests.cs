/*
 * Tests the game rules directly in this process rather than through the host. GameManagerRules
 * builds a GameManager on a new GameObject with a given capacity and checks number text, the
 * adding setters and purchases. ListRules checks each upgrade list's cost, gain, unlock and cap
 * series, the edit action states and the countdown text. SaveRules round-trips GameData through
 * PlayerData in a temporary save folder.
 */
using System;
using System.IO;

using OBRETIX;
using OBRETIX.ItemContent.Editable;
using OBRETIX.ItemContent.Market;
using OBRETIX.ItemContent.Upgradeable;
using Xunit;

using EType = OBRETIX.ItemContent.Editable.Type;
using UType = OBRETIX.ItemContent.Upgradeable.Type;

namespace Tests
{
    /// <summary>Rules that rest on GameManager.Instance: number text, the Coin and Diamond setters, purchases.</summary>
    public class GameManagerRules
    {
        private static GameManager Make(double capacity)
        {
            // Each test makes its own GameManager and sets Capacity before touching Coin, since
            // the Coin setter stops at it.
            GameManager gm = new UnityEngine.GameObject("GameManager").AddComponent<GameManager>();
            gm.Capacity = capacity;
            return gm;
        }

        [Theory]
        [InlineData(1.234, "1.23")]
        [InlineData(1000d, "1K")]
        [InlineData(625e6, "625M")]
        [InlineData(2.5e9, "2.5B")]
        [InlineData(1e12, "1T")]
        [InlineData(1e15, "1E+15")]
        [InlineData(1.5e18, "1.5E+18")]
        public void NumStrKeepsTwoDecimalsThenUnitsThenENotation(double number, string text)
        {
            // Below 1000, two decimals are kept. From 1000, the number is divided by its unit and
            // given K, M, B or T, with 1e12 shown as 1T. By 1e15, E notation is used.
            Assert.Equal(text, Make(0).NumStr(number));
        }

        [Fact]
        public void CoinAndDiamondSettersAddAndCoinStopsAtCapacity()
        {
            GameManager gm = Make(100);
            // Assigning to Coin adds to it: 30 twice makes 60, -20 makes 40, and adding the whole
            // capacity to 40 stops at 100 instead of 140. Diamond adds the same way, 5 - 2 = 3,
            // with no cap tested.
            gm.Coin = 30;
            gm.Coin = 30;
            Assert.Equal(60, gm.Coin);
            gm.Coin = -20;
            Assert.Equal(40, gm.Coin);
            gm.Coin = gm.Capacity;
            Assert.Equal(100, gm.Coin);
            gm.Diamond = 5;
            gm.Diamond = -2;
            Assert.Equal(3, gm.Diamond);
        }

        [Fact]
        public void UnlockAndLevelUpWithdrawTheCostAndPurchasableTakesAnExactBalance()
        {
            GameManager gm = Make(1000);
            gm.Coin = 500;
            EditAction ea = new EditAction();
            // Purchasable compares the cost with the balance inclusively: 500 is affordable with
            // 500 coins, but 500.01 is not.
            Assert.True(ea.Purchasable(500));
            Assert.False(ea.Purchasable(500.01));

            ItemMaster item = new ItemMaster();
            // Unlock marks the item unlocked and takes 200, leaving 300. LevelUp raises the level
            // from 0 to 1 and takes 250, leaving exactly 50, which is again affordable.
            ea.Unlock(item, 200);
            Assert.True(item.IsUnlocked);
            Assert.Equal(300, gm.Coin);

            Master master = new Master();
            HitsUpgrade hits = new HitsUpgrade();
            hits.LevelUp(master, 250);
            Assert.Equal(1, master.Level);
            Assert.Equal(50, gm.Coin);
            Assert.True(hits.Purchasable(50));
            Assert.False(hits.Purchasable(50.01));
        }
    }

    /// <summary>Rules of the upgrade calculators and caps, the edit action types and the shop's countdown text.</summary>
    public class ListRules
    {
        [Theory]
        [InlineData("Hits", 1, 2, 19.2499995231628 * 1.1 * 1.1)]
        [InlineData("Refresher", 0, 1, 5d)]
        [InlineData("Refresher", 0, 3, 5 * 1.1 * 1.1 * 1.1)]
        [InlineData("Capacity", 0, 2, 1e7)]
        [InlineData("Ads", 1, 2, 5e11 * 2500 * 2500)]
        [InlineData("Bandwidth", 1, 2, 1e12 * 500 * 500)]
        [InlineData("Chip", 1, 2, 1e11 * 500 * 500)]
        public void CostGrowsByTheListsFactorEachLevel(string list, int index, int level, double cost)
        {
            // Picks the calculator by name; any other name, here only "Chip", gets ChipCalculator.
            BaseCalculator c = list switch
            {
                "Hits" => new HitsCalculator(),
                "Refresher" => new RefresherCalculator(),
                "Capacity" => new CapacityCalculator(),
                "Ads" => new AdsCalculator(),
                "Bandwidth" => new BandwidthCalculator(),
                _ => new ChipCalculator(),
            };
            // Level and index go in as ushort and byte, and the cost is checked within one
            // millionth of itself. Capacity level 2 costs 1e7, the 10M the growth tests show. Ads,
            // Bandwidth and Chip at level 2 expect their base times 2500², 500² and 500².
            Assert.Equal(cost, c.GetCost((ushort)level, (byte)index), cost * 1e-6);
        }

        [Theory]
        [InlineData("Hits", 2, 1.04 + 1.04 * 1.04)]
        [InlineData("HitsGain", 2, 1.04 * 1.04 * 1.04)]
        [InlineData("Refresher", 2, 1.09 + 1.09 * 1.09)]
        [InlineData("RefresherGain", 2, 1.09 * 1.09 * 1.09)]
        [InlineData("CapacityGain", 2, 1e11 - 1e8)]
        [InlineData("Ads", 3, 0.06)]
        [InlineData("Bandwidth", 4, 10d)]
        [InlineData("Chip", 3, 15d)]
        public void GainsFollowEachListsSeries(string rule, int level, double gain)
        {
            // Hits and Refresher totals are series of their base: level 2 sums 1.04 + 1.04² =
            // 2.1216, and the gain of the next level is the next power, 1.04³. Capacity gain is
            // the difference between two levels, 1e11 - 1e8 from level 2 to 3.
            ushort lvl = (ushort)level;
            CapacityCalculator cap = new CapacityCalculator();
            double actual = rule switch
            {
                "Hits" => new HitsCalculator().GetHits(lvl, 0),
                "HitsGain" => new HitsCalculator().GetAccrual(lvl, 0),
                "Refresher" => new RefresherCalculator().GetHPR(lvl),
                "RefresherGain" => new RefresherCalculator().GetAccrual(lvl),
                "CapacityGain" => cap.GetCapacity((ushort)(lvl + 1)) - cap.GetCapacity(lvl),
                "Ads" => new AdsCalculator().GetRPH(lvl, 1),
                "Bandwidth" => new BandwidthCalculator().GetRate(lvl, 1),
                _ => new ChipCalculator().GetRate(lvl, 2),
            };
            Assert.Equal(gain, actual, gain * 1e-6);
        }

        [Theory]
        [InlineData("Capacity", 30)]
        [InlineData("Ads", 10)]
        [InlineData("Bandwidth", 25)]
        [InlineData("Chip", 25)]
        [InlineData("Hits", 1000)]
        public void UpgradesUnlockAtZeroUpgradeBetweenAndStopAtTheirCap(string list, int cap)
        {
            // Every upgrade is UNLOCK at level 0, UPGRADE from level 1 to one below its cap, and
            // CANT at the cap. The caps are 30 for capacity, 10 for ads, 25 for bandwidth and
            // chips, and 1000 for hits.
            BaseUpgrade u = list switch
            {
                "Capacity" => new CapacityUpgrade(),
                "Ads" => new AdsUpgrade(),
                "Bandwidth" => new BandwidthUpgrade(),
                "Chip" => new ChipUpgrade(),
                _ => new HitsUpgrade(),
            };
            Assert.Equal(UType.UNLOCK, u.GetType(0));
            Assert.Equal(UType.UPGRADE, u.GetType(1));
            Assert.Equal(UType.UPGRADE, u.GetType((ushort)(cap - 1)));
            Assert.Equal(UType.CANT, u.GetType((ushort)cap));
        }

        [Theory]
        [InlineData(false, false, EType.UNLOCK)]
        [InlineData(false, true, EType.UNLOCK)]
        [InlineData(true, false, EType.USE)]
        [InlineData(true, true, EType.EDIT)]
        public void EditActionIsUnlockThenUseThenEdit(bool unlocked, bool selected, EType type)
        {
            // A locked item offers UNLOCK whether or not it is selected; an unlocked one offers
            // USE until selected, then EDIT.
            Assert.Equal(type, new EditAction().GetType(unlocked, selected));
        }

        [Theory]
        [InlineData(5f, "00:05")]
        [InlineData(29f, "00:29")]
        public void DiamondCountdownPadsSeconds(float seconds, string text)
        {
            // Seconds under a minute print as minutes and seconds, each padded to two digits.
            Assert.Equal(text, new DiamondPrinter().GetTime(seconds));
        }
    }

    /// <summary>PlayerData keeps each saved object under its key in the save folder.</summary>
    [Collection("Saves")]
    public class SaveRules
    {
        [Fact]
        public void LoadGivesNullForAnUnsavedKeyAndTheSavedObjectBack()
        {
            // PERSISTENT_DATA_PATH is process-wide, so the old value is kept and restored in
            // finally. The Saves collection keeps this test from running in parallel with
            // OfflineIncomeTests, which also changes it.
            string old = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
            string folder = Directory.CreateTempSubdirectory("rules").FullName;
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
            try
            {
                // A key with no file loads as null. After Save, the file in the folder is named
                // after the key with ".dat" added.
                Assert.Null(PlayerData.Instance.Load("GameData"));
                DateTime login = new DateTime(2026, 1, 2, 3, 4, 5);
                // IsGameRated is left unset and must come back false; the other fields, LastLogin
                // included, must come back equal.
                PlayerData.Instance.Save("GameData", new GameData { Coin = 1234.5, Diamond = 7, IsAdsRemoved = true, IsFacebookLiked = true, LastLogin = login });
                GameData back = Assert.IsType<GameData>(PlayerData.Instance.Load("GameData"));
                Assert.Equal(1234.5, back.Coin);
                Assert.Equal(7, back.Diamond);
                Assert.True(back.IsAdsRemoved);
                Assert.False(back.IsGameRated);
                Assert.True(back.IsFacebookLiked);
                Assert.Equal(login, back.LastLogin);
                Assert.True(File.Exists(Path.Combine(folder, "GameData.dat")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", old);
                Directory.Delete(folder, true);
            }
        }
    }
}
