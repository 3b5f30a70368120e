/*
 * Market list for the IAP screen: it gives the action button a localized Buy title and sets a
 * green default color before the base list initializes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


namespace OBRETIX.ItemContent.Market
{
    sealed class IAPList : List
    {
        #region Method
        public void SetActionButtonTitle(Transform tr)
        {
            tr.GetChild(3).GetChild(0).GetComponent<Text>().text = TextReader.GetString("ItemContent/General/Buy");
        }
        #endregion


        #region Override
        /// <summary>
        /// defaultColor is assigned before base.Init so the base setup sees it.
        /// </summary>
        public override void Init(Currencies currency)
        {
            defaultColor = new Color32(57, 181, 74, 255);

            base.Init(currency);
        }
        #endregion
    }
}
