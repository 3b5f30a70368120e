
/*
 * Holds chip constants: a float cost multiplier of 500 and a byte limit of 5.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    internal struct ChipConstants
    {
        public const float CostMultiplier = 500f;
        public const byte Max = 5;
    }
}
