/*
 * Maps a refresher level to its button type: only level 0 is special (UNLOCK), and every other
 * level, 9999 included, defers to BaseUpgrade.
 */
using System;

namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class RefresherUpgrade : BaseUpgrade
    {
        public override Type GetType(ushort lvl)
        {
            if (lvl == 0)
            {
                return Type.UNLOCK;
            }
            else return base.GetType(lvl);
        }
    }
}
