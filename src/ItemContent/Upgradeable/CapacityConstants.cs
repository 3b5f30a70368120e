
/*
 * Holds capacity constants: float multipliers of 1000 for both cost and capacity.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    internal struct CapacityConstants
    {
        public const float CostMultiplier = 1000f;
        public const float CapacityMultiplier = 1000f;
    }
}
