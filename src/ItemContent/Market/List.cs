/*
 * Base for market lists: it numbers new elements from a static counter, writes a cost label into a
 * fixed child path, and sets the list id and resource path before the base list initializes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


namespace OBRETIX.ItemContent.Market
{
    abstract class List : BaseList
    {
        #region Method
        public GameObject AddElement()
        {
            // Post-increment, so the first call passes 0, the next passes 1, and so on.
            return AddElement(countIndex++);
        }

        public void SetActionButtonCost(Transform tr, string cost)
        {
            tr.GetChild(3).GetChild(1).GetChild(1).GetComponent<Text>().text = cost;
        }
        #endregion


        #region Override
        public override void Init(Currencies currency)
        {
            listID = 3;
            path = "Market";

            base.Init(currency);
        }
        #endregion

        #region Variable
        /// <summary>
        /// Static, so one count runs across every instance of this class; Init here does not reset
        /// it.
        /// </summary>
        static byte countIndex;
        #endregion
    }
}
