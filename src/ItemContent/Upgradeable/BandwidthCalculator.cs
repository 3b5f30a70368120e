/*
 * Bandwidth item prices and rates, read from BandwidthCollection by item index.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class BandwidthCalculator : BaseCalculator
    {
        public BandwidthCalculator()
        {
            c = new BandwidthCollection();
        }

        #region Override
        /// <summary>
        /// base.GetCost gives lvl, so cost = Cost[index] × BandwidthConstants.CostMultiplier^lvl.
        /// Level 0 returns the base cost, which the controller's Update compares with capacity.
        /// </summary>
        public override double GetCost(ushort lvl, byte index)
        {
            double cost = c.Cost[index];

            for (ushort i = 0; i < base.GetCost(lvl, index); i++)
            {
                cost *= BandwidthConstants.CostMultiplier;
            }

            return cost;
        }
        #endregion

        #region Method
        /// <summary>
        /// Repeated addition gives lvl × Rate[index]; index 2 at level 3 is 15.
        /// </summary>
        public float GetRate(ushort lvl, byte index)
        {
            float RPH = 0f;

            for (ushort i = 0; i < lvl; i++)
            {
                RPH += c.Rate[index];
            }

            return RPH;
        }
        #endregion

        #region Variable
        BandwidthCollection c;
        #endregion
    }
}
