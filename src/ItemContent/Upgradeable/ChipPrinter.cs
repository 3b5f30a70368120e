/*
 * Formats chip text: accrual as the base prefix followed by a percent sign and the number (a rate
 * of 5 gives "%5"), and the subtitle with a red "%rate" placed into the localized chip template.
 */
using System.Text;

namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class ChipPrinter : BasePrinter
    {
        public override string GetAccrual(double accrual)
        {
            var sb = new StringBuilder();
            sb.Append(base.GetAccrual(accrual));
            sb.Append("%");
            sb.Append(GameManager.Instance.NumStr(accrual));
            return sb.ToString();
        }

        public override string GetSubtitle(ushort level, double rate)
        {
            var sb = new StringBuilder();
            sb.Append(base.GetSubtitle(level, rate));

            var ds = string.Format("<color=\"red\">%{0}</color>", GameManager.Instance.NumStr(rate));
            // The red percentage fills the template's {0} placeholder.
            sb.Append(string.Format(TextReader.GetString("ItemContent/Effective/Subtitle/Chip"), ds));
            return sb.ToString();
        }
    }
}
