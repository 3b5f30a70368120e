/*
 * Base cost and per-level rate for each chip item by index, in read-only wrappers that stop
 * callers from replacing entries.
 */
using System.Collections.ObjectModel;


namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class ChipCollection
    {
        public readonly ReadOnlyCollection<double> Cost = new ReadOnlyCollection<double>(new[] { 25d, 1e+11d, 5e+20d, 2.5e+30d, 1e+40d });
        public readonly ReadOnlyCollection<float> Rate = new ReadOnlyCollection<float>(new[] { 1f, 2.5f, 5f, 10f, 25f });
    }
}
