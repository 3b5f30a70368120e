/*
 * Ads row text: the accrual reads as a plus sign, the number and a CPH suffix. The subtitle adds a
 * CPH line, with the yield in red, after the base level line.
 */
using System.Text;


namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class AdsPrinter : BasePrinter
    {
        #region Override
        /// <summary>
        /// For 0.02 this gives the base plus sign, NumStr's form of 0.02, then " CPH".
        /// </summary>
        public override string GetAccrual(double accrual)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.GetAccrual(accrual));
            sb.Append(GameManager.Instance.NumStr(accrual));
            sb.Append(" CPH");

            return sb.ToString();
        }
        public override string GetSubtitle(ushort level, double rph)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.GetSubtitle(level, rph));
            sb.Append("CPH:");
            sb.Append(string.Format("<color=\"red\">{0}</color>", GameManager.Instance.NumStr(rph)));

            return sb.ToString();
        }
        #endregion
    }
}
