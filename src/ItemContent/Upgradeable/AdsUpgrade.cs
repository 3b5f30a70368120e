/*
 * Maps an ads item's level to a button type: 0 is UNLOCK, 10 is CANT, and any other level falls
 * back to UPGRADE.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class AdsUpgrade : BaseUpgrade
    {
        #region Override
        public override Type GetType(ushort lvl)
        {
            if (lvl == 0)
            {
                return Type.UNLOCK;
            }
            else if (lvl == 10)
            {
                return Type.CANT;
            }

            return base.GetType(lvl);
        }
        #endregion
    }
}
