/*
 * Capacity row text: the accrual is a plus sign and the gain. The subtitle fills a localized
 * template with the current capacity in red.
 */
using System.Text;


namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class CapacityPrinter : BasePrinter
    {
        #region Override
        public override string GetAccrual(double accrual)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.GetAccrual(accrual));
            sb.Append(GameManager.Instance.NumStr(accrual));

            return sb.ToString();
        }
        /// <summary>
        /// The rate argument carries the capacity itself, since CapacityController passes
        /// GetCapacity(level).
        /// </summary>
        public override string GetSubtitle(ushort level, double rate)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.GetSubtitle(level, rate));            
            string ds = string.Format("<color=\"red\">{0}</color>", GameManager.Instance.NumStr(rate));
            sb.Append(string.Format(TextReader.GetString("ItemContent/Effective/Subtitle/Capacity"), ds));

            return sb.ToString();
        }
        #endregion
    }
}
