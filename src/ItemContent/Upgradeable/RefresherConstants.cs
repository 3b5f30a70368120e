/*
 * Holds refresher constants: float multipliers just above one for cost and HPR.
 */
using UnityEngine;

namespace OBRETIX.ItemContent.Upgradeable
{
    internal struct RefresherConstants
    {
        public const float CostMultiplier = 1.1f;
        public const float HPRMultiplier = 1.09f;
    }
}
