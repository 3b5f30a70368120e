/*
 * Holds bandwidth constants: a float cost multiplier of 500 and a byte limit of 5.
 */
using UnityEngine;

namespace OBRETIX.ItemContent.Upgradeable
{
    internal struct BandwidthConstants
    {
        public const float CostMultiplier = 500f;
        public const byte Max = 5;
    }
}
