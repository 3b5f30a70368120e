/*
 * Maps the capacity level to a button type: 0 is UNLOCK, 30 is CANT, and other levels are UPGRADE.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class CapacityUpgrade : BaseUpgrade
    {
        #region Override
        public override Type GetType(ushort lvl)
        {
            if (lvl == 0)
            {
                return Type.UNLOCK;
            }
            else if (lvl == 30)
            {
                return Type.CANT;
            }

            return base.GetType(lvl);
        }
        #endregion
    }
}
