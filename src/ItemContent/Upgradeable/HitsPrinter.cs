/*
 * Formats hits text: accrual as the base prefix, the number and " Hits", and the subtitle as
 * "HPS:" followed by the hits value in red.
 */
using System.Text;

namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class HitsPrinter : BasePrinter
    {
        public override string GetAccrual(double accrual)
        {
            var sb = new StringBuilder();
            sb.Append(base.GetAccrual(accrual));
            sb.Append(GameManager.Instance.NumStr(accrual));
            sb.Append(" Hits");
            return sb.ToString();
        }

        public override string GetSubtitle(ushort lvl, double hits)
        {
            var sb = new StringBuilder();
            sb.Append(base.GetSubtitle(lvl, hits));

            sb.Append("HPS:");
            // The value goes through NumStr and is wrapped in a red rich-text color tag.
            sb.Append(string.Format("<color=\"red\">{0}</color>", GameManager.Instance.NumStr(hits)));
            return sb.ToString();
        }
    }
}
