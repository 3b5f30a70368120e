/*
 * Base cost and base capacity for the single capacity item.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class CapacityCollection
    {
        public readonly float Cost = 10;
        public readonly float Capacity = 100;
    }
}
