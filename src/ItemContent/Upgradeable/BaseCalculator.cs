/*
 * Returns the level unchanged; subclasses use it as the number of times their cost loops apply the
 * multiplier.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    abstract class BaseCalculator
    {
        #region Method
        public virtual double GetCost(ushort lvl, byte index)
        {
            return lvl;
        }
        #endregion
    }
}
