/*
 * Base for the upgrade rules. GetType returns UPGRADE unless overridden, Purchasable compares
 * coins with a cost, and LevelUp passes the negated cost to GameManager.Coin before raising the
 * item's level.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    abstract class BaseUpgrade
    {
        #region Method
        public virtual Type GetType(ushort lvl)
        {
            return Type.UPGRADE;
        }

        public void LevelUp(Master item,double cost)
        {
            GameManager.Instance.Coin = -cost;
            item.Level++;
        }  
        
        public bool Purchasable(double cost)
        {
            // A balance equal to the cost counts as enough.
            if (GameManager.Instance.Coin >= cost)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
