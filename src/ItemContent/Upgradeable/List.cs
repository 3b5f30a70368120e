using UnityEngine;
using UnityEngine.UI;

namespace OBRETIX.ItemContent.Upgradeable
{
    /// <summary>
    /// Writes the action button of a row, which is child 3 of the row transform: child 0 holds the
    /// label, child 1/1 the cost and child 2 the accrual.
    /// </summary>
    abstract class List : BaseList
    {
        public void SetActionButtonType(Transform tr, Type type)
        {
            switch (type)
            {
                case Type.CANT:
                    // At the cap the whole button is destroyed rather than hidden, so later
                    // lookups of child 3 on this row no longer find it.
                    Destroy(tr.GetChild(3).gameObject);
                    break;
                case Type.UNLOCK:
                    tr.GetChild(3).GetChild(0).GetComponent<Text>().text = TextReader.GetString("ItemContent/General/Unlock");
                    break;
                case Type.UPGRADE:
                    tr.GetChild(3).GetChild(0).GetComponent<Text>().text = TextReader.GetString("ItemContent/General/Upgrade");
                    break;
            }
        }

        /// <summary>
        /// The cost and accrual strings arrive already formatted by a printer.
        /// </summary>
        public void SetActionButtonText(Transform tr, string cost, string accrual)
        {
            tr.GetChild(3).GetChild(1).GetChild(1).GetComponent<Text>().text = cost;
            tr.GetChild(3).GetChild(2).GetComponent<Text>().text = accrual;
        }
    }
}
