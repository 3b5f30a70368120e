/*
 * Maps a hits level to its button type: level 0 is UNLOCK, level 1000 is the cap (CANT), and any
 * other level defers to BaseUpgrade.
 */
using System;

namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class HitsUpgrade : BaseUpgrade
    {
        public override Type GetType(ushort lvl)
        {
            if (lvl == 0)
            {
                return Type.UNLOCK;
            }
            else if (lvl == 1000)
            {
                return Type.CANT;
            }
            else return base.GetType(lvl);
        }
    }
}
