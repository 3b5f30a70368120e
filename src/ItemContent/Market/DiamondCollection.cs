using System.Collections.ObjectModel;

namespace OBRETIX.ItemContent.Market {
	internal sealed class DiamondCollection { // Holds every element that is static
		/// <summary>
		/// Indices match the rows: tap bonus, visitor bonus, capacity fill.
		/// </summary>
		public readonly ReadOnlyCollection<int> Cost = new ReadOnlyCollection<int>(new int[]{50, 50, 250});
	}
}
