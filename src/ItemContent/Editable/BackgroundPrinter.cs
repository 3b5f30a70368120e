/*
 * Supplies the explanation text shown under each background list item.
 */
namespace OBRETIX.ItemContent.Editable {
	internal sealed class BackgroundPrinter : Printer {
		public string GetSubtitle(){
			return TextReader.GetString("ItemContent/Edit/Subtitle/Background");
		}
	}
}
