using System.Collections.ObjectModel;

namespace OBRETIX.ItemContent.Editable {
	/// <summary>
	/// Backgrounds are priced as the header fonts are.
	/// </summary>
	internal sealed class BackgroundCollection { // Holds every element that is static
		public readonly ReadOnlyCollection<double> Cost = new HeaderCollection().Cost;
	}
}
