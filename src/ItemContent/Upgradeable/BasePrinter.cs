/*
 * Shared row text: costs go through NumStr, accrual starts with a plus sign, and subtitles begin
 * with a LVL line. That line wraps the level in a red rich-text color tag and ends with a newline.
 */
using System.Text;


namespace OBRETIX.ItemContent.Upgradeable
{
    abstract class BasePrinter
    {
        #region Method
        public string GetCost(double cost)
        {
            return GameManager.Instance.NumStr(cost);
        }

        public virtual string GetAccrual(double accrual)
        {
            return "+";
        }

        /// <summary>
        /// amount is unused here; each subclass appends its own line for it.
        /// </summary>
        public virtual string GetSubtitle(ushort lvl, double amount)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("LVL:");
            sb.Append(string.Format("<color=\"red\">{0}</color>", lvl));
            sb.Append("\n");
                        
            return sb.ToString();
        }
        #endregion
    }
}
