/*
 * Base cost and per-level yield of each ads item, one entry per index. The read-only wrappers stop
 * callers from replacing entries.
 */
using System.Collections.ObjectModel;


namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class AdsCollection
    {
        public readonly ReadOnlyCollection<double> Cost = new ReadOnlyCollection<double>(new[] { 100d, 5e+11d, 2.5e+18d, 1.25e+22d, 7.5e+25d });
        public readonly ReadOnlyCollection<float> RPH = new ReadOnlyCollection<float>(new[] { 0.01f, 0.02f, 0.04f, 0.08f, 0.15f });
    }
}
