/*
 * Base cost and per-level rate, a percentage, for each bandwidth item by index, in read-only
 * wrappers.
 */
using System.Collections.ObjectModel;


namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class BandwidthCollection
    {
        public readonly ReadOnlyCollection<double> Cost = new ReadOnlyCollection<double>(new[] { 250d, 1e+12d, 5e+21d, 2.5e+31d, 1e+41d });
        public readonly ReadOnlyCollection<float> Rate = new ReadOnlyCollection<float>(new[] { 1f, 2.5f, 5f, 10f, 25f });
    }
}
