/*
 * Supplies the explanation text shown under each header list item.
 */
namespace OBRETIX.ItemContent.Editable {
	internal sealed class HeaderPrinter : Printer {
		public string GetSubtitle(){
			return TextReader.GetString("ItemContent/Edit/Subtitle/Text");
		}
	}
}
