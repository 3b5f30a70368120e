/*
 * Computes hits items' cost and output from per-index bases in HitsCollection.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class HitsCalculator : BaseCalculator
    {
        HitsCollection c;

        public HitsCalculator()
        {
            c = new HitsCollection();
        }

        public override double GetCost(ushort lvl, byte index)
        {
            var cost = c.Cost[index];
            // The base cost is multiplied by CostMultiplier as many times as base.GetCost returns
            // for this level.
            for (ushort i = 0; i < base.GetCost(lvl, index); i++)
                cost *= HitsConstants.CostMultiplier;
            return cost;
        }

        public double GetAccrual(ushort lvl, byte index)
        {
            // The gain of the next level, which reduces to base × multiplier^(lvl+1).
            return GetHits((ushort)(lvl + 1), index) - GetHits(lvl, index);
        }

        public double GetHits(ushort lvl, byte index)
        {
            var hits = c.Hits[index];
            var result = 0d;
            // Sums base × multiplier^k for k = 1..lvl. With a base of 1 and a multiplier of 2,
            // level 2 gives 2 + 4 = 6, and level 0 gives 0.
            for (ushort i = 0; i < lvl; i++)
            {
                hits *= HitsConstants.HitsMultiplier;
                result += hits;
            }
            return result;
        }
    }
}
