/*
 * Cost and size of the single capacity item, from CapacityCollection; both grow geometrically with
 * level.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class CapacityCalculator : BaseCalculator
    {
        public CapacityCalculator()
        {
            c = new CapacityCollection();
        }

        #region Override
        /// <summary>
        /// The index argument is unused. base.GetCost(lvl, 1) returns lvl, so cost = 10 ×
        /// CostMultiplier^lvl.
        /// </summary>
        public override double GetCost(ushort lvl, byte b)
        {
            double cost = c.Cost;

            for (ushort i = 0; i < base.GetCost(lvl, 1); i++)
            {
                cost *= CapacityConstants.CostMultiplier;
            }

            return cost;
        }
        #endregion

        #region Method
        /// <summary>
        /// Capacity = 100 × CapacityMultiplier^lvl; level 0 gives 100.
        /// </summary>
        public double GetCapacity(ushort lvl)
        {
            double capacity = c.Capacity;

            for (ushort i = 0; i < lvl; i++)
            {
                capacity *= CapacityConstants.CapacityMultiplier;
            }

            return capacity;
        }
        #endregion

        #region Variable
        CapacityCollection c;
        #endregion
    }
}
