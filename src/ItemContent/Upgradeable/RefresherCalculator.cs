/*
 * Computes the refresher's cost and HPR from the single base pair in RefresherCollection.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class RefresherCalculator : BaseCalculator
    {
        RefresherCollection c;

        public RefresherCalculator()
        {
            c = new RefresherCollection();
        }

        public override double GetCost(ushort lvl, byte index)
        {
            var cost = c.Cost;
            // Level 1 returns the base cost unchanged; other levels multiply it by CostMultiplier
            // as many times as base.GetCost returns.
            if (lvl == 1) return cost;
            for (ushort i = 0; i < base.GetCost(lvl, index); i++)
                cost *= RefresherConstants.CostMultiplier;
            return cost;
        }

        public double GetAccrual(ushort lvl)
        {
            // The gain of the next level, equal to base × multiplier^(lvl+1).
            return GetHPR((ushort)(lvl + 1)) - GetHPR(lvl);
        }

        public double GetHPR(ushort lvl)
        {
            var rate = c.HPR;
            var result = 0d;
            // Sums base × multiplier^k for k = 1..lvl. With the base HPR of 1 and a multiplier of
            // 2, level 1 gives 2 and level 2 gives 2 + 4 = 6.
            for (ushort i = 0; i < lvl; i++)
            {
                rate *= RefresherConstants.HPRMultiplier;
                result += rate;
            }
            return result;
        }
    }
}
