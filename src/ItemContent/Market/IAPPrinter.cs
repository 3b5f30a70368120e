/*
 * Supplies a fixed cost label and subtitle for each market row index; IAPController calls both
 * once per row while populating.
 */
using System.Text;


namespace OBRETIX.ItemContent.Market
{
    sealed class IAPPrinter
    {
        #region Method
        /// <summary>
        /// Indexes 0 to 2 are free actions and 3 to 7 carry price strings. Any other index returns
        /// an empty string, which leaves the cost label blank.
        /// </summary>
        public string GetCost(byte index)
        {
            switch (index)
            {
                case 0: return "Free";
                case 1: return "Free";
                case 2: return "Free";
                case 3: return "1.99$";
                case 4: return "2.99$";
                case 5: return "5.99$";
                case 6: return "9.99$";
                case 7: return "19.99$";

                default: return string.Empty;
            }
        }

        /// <summary>
        /// Indexes 0 to 2 share one localized text. Indexes 3 to 7 fill the {0} slot of a second
        /// localized template with a per-index figure. Other indexes return empty.
        /// </summary>
        public string GetSubtitle(byte index)
        {
            switch (index)
            {
                case 0: return TextReader.GetString("ItemContent/Market/Subtitle/Rate");
                case 1: return TextReader.GetString("ItemContent/Market/Subtitle/Rate");
                case 2: return TextReader.GetString("ItemContent/Market/Subtitle/Rate");
                case 3: return string.Format(TextReader.GetString("ItemContent/Market/Subtitle/IAP"), "0");
                case 4: return string.Format(TextReader.GetString("ItemContent/Market/Subtitle/IAP"), "30");
                case 5: return string.Format(TextReader.GetString("ItemContent/Market/Subtitle/IAP"), "70");
                case 6: return string.Format(TextReader.GetString("ItemContent/Market/Subtitle/IAP"), "100");
                case 7: return string.Format(TextReader.GetString("ItemContent/Market/Subtitle/IAP"), "230");

                default: return string.Empty;
            }
        }
        #endregion
    }
}
