/*
 * Holds a single compile-time byte limit, 8, for IAP.
 */
using UnityEngine;

namespace OBRETIX.ItemContent.Market
{
    internal struct IAPConstants
    {
        public const byte Max = 8;
    }
}
