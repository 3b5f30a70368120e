
/*
 * Holds ads constants: a float cost multiplier of 2500 and a byte limit of 5.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    internal struct AdsConstants
    {
        public const float CostMultiplier = 2500f;
        public const byte Max = 5;
    }
}
