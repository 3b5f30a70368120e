/*
 * Chip item prices and rates, read from ChipCollection by item index.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class ChipCalculator : BaseCalculator
    {
        public ChipCalculator()
        {
            c = new ChipCollection();
        }

        #region Override
        /// <summary>
        /// base.GetCost returns lvl, so cost = Cost[index] × ChipConstants.CostMultiplier^lvl;
        /// index 0 at level 0 is 25.
        /// </summary>
        public override double GetCost(ushort lvl, byte index)
        {            
            double cost = c.Cost[index];

            for (ushort i = 0; i < base.GetCost(lvl, index); i++)
            {
                cost *= ChipConstants.CostMultiplier;
            }

            return cost;

        }
        #endregion

        #region Method
        /// <summary>
        /// lvl × Rate[index] by repeated addition; index 4 at level 2 is 50, and level 0 gives 0.
        /// </summary>
        public float GetRate(ushort lvl, byte index)
        {
            float rate = 0f;

            for (int i = 0; i < lvl; i++)
            {
                rate += c.Rate[index];
            }

            return rate;
        }
        #endregion

        #region Variable
        ChipCollection c;
        #endregion
    }
}
