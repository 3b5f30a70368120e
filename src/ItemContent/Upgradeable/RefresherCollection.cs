/*
 * Holds the refresher's base values, a cost of 5 and an HPR of 1, which RefresherCalculator reads.
 */
namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class RefresherCollection
    {
        public readonly double Cost = 5, HPR = 1;
    }
}
