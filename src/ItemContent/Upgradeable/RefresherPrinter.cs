using System.Text;

namespace OBRETIX.ItemContent.Upgradeable
{
    /// <summary>
    /// Formats refresher text: accrual as the base prefix, the number and " HPR", and the subtitle
    /// as "HPR:" followed by the value in red.
    /// </summary>
    sealed class RefresherPrinter : BasePrinter
    {
        public override string GetAccrual(double accrual)
        {
            var sb = new StringBuilder();
            sb.Append(base.GetAccrual(accrual));
            sb.Append(GameManager.Instance.NumStr(accrual));
            sb.Append(" HPR");
            return sb.ToString();
        }

        public override string GetSubtitle(ushort level, double hpr)
        {
            var sb = new StringBuilder();
            sb.Append(base.GetSubtitle(level, hpr));
            sb.Append("HPR:");
            // The value goes through NumStr and is wrapped in a red rich-text color tag.
            sb.Append(string.Format("<color=\"red\">{0}</color>", GameManager.Instance.NumStr(hpr)));
            return sb.ToString();
        }
    }
}
