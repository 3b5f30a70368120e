using System;

namespace OBRETIX.ItemContent.Upgradeable
{
    /// <summary>
    /// Holds one saved level. It is serializable so PlayerData can store it and lists of it; a new
    /// instance starts at level 0.
    /// </summary>
    [Serializable]
    sealed class Master
    {
        public Master()
        {
            Level = 0;
        }

        public ushort Level { set; get; }
    }
}
