using UnityEngine;
using System.Collections.ObjectModel;

namespace OBRETIX.ItemContent.Editable {
	/// <summary>
	/// Cost rises by a factor of 1000 per item, e.g. item 2 costs 1E6 and item 15 costs 1E45.
	/// </summary>
	internal sealed class HeaderCollection { // Holds every element that is static
		public readonly ReadOnlyCollection<double> Cost = new ReadOnlyCollection<double>(new double[]{1d, 1000, 1E6, 1E9, 1E12, 1E15, 1E18, 1E21, 1E24, 1E27, 1E30, 1E33, 1E36, 1E39, 1E42, 1E45});

		/// <summary>
		/// Even indices are a plain style and odd ones its italic variant, e.g. 4 Normal, 5 Italic.
		/// </summary>
		public FontStyle FStyle(byte index){
			if(index % 2 == 0) // if the font is for the default
				return FontStyle.Normal;
			else // if it's for the 3d one
				return FontStyle.Italic;
		}
	}
}
