/*
 * Bandwidth row text: the accrual reads as a plus sign, a percent sign and the number. The
 * subtitle fills a localized template with the rate in red, prefixed by %.
 */
using System.Text;


namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class BandwidthPrinter : BasePrinter
    {
        #region Override
        public override string GetAccrual(double accrual)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.GetAccrual(accrual));
            sb.Append("%");
            sb.Append(GameManager.Instance.NumStr(accrual));

            return sb.ToString();
        }
        /// <summary>
        /// The rate passed in is lvl × per-level rate, for example 15 for index 2 at level 3,
        /// printed as % and NumStr's form of 15.
        /// </summary>
        public override string GetSubtitle(ushort level, double rate)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.GetSubtitle(level, rate));
            string ds = string.Format("<color=\"red\">%{0}</color>", GameManager.Instance.NumStr(rate));
            sb.Append(string.Format(TextReader.GetString("ItemContent/Effective/Subtitle/Bandwidth"), ds));

            return sb.ToString();
        }
        #endregion
    }
}
