/*
 * Holds hits constants: cost and hits multipliers just above one, and a byte limit of 30.
 */
using UnityEngine;

namespace OBRETIX.ItemContent.Upgradeable
{
    internal struct HitsConstants
    {
        public const float CostMultiplier = 1.1f;
        public const float HitsMultiplier = 1.04f;
        public const byte Max = 30;
    }
}
