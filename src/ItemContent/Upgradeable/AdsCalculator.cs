/*
 * Prices and yields for the ads items, read from AdsCollection by item index.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class AdsCalculator : BaseCalculator
    {
        public AdsCalculator()
        {
            c = new AdsCollection();
        }

        #region Override
        /// <summary>
        /// base.GetCost returns lvl, so the base cost is multiplied by AdsConstants.CostMultiplier
        /// lvl times. For index 0 at level 2 the result is 100 × multiplier².
        /// </summary>
        public override double GetCost(ushort lvl, byte index)
        {
            double cost = c.Cost[index];

            for (ushort i = 0; i < base.GetCost(lvl, index); i++)
            {
                cost *= AdsConstants.CostMultiplier;
            }

            return cost;
        }
        #endregion

        #region Method
        /// <summary>
        /// Adds the per-level figure lvl times, so the result is lvl × RPH[index]. Level 0 gives 0,
        /// and index 1 at level 3 gives about 0.06.
        /// </summary>
        public float GetRPH(ushort lvl, byte index)
        {
            float RPH = 0f;

            for (ushort i = 0; i < lvl; i++)
            {
                RPH += c.RPH[index];
            }

            return RPH;
        }
        #endregion

        #region Variable
        AdsCollection c;
        #endregion
    }
}
