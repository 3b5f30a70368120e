/*
 * Holds a single compile-time byte limit, 3, for diamonds.
 */
using UnityEngine;

namespace OBRETIX.ItemContent.Market
{
    internal struct DiamondConstants
    {
        public const byte Max = 3;
    }
}
