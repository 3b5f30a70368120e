/*
 * Asset list setup: it sets list id 1, the Asset path and a blue default color before base.Init,
 * and hands out element indexes from its own static counter.
 */
using UnityEngine;
using UnityEngine.UI;


namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class AssetList : List
    {
        public GameObject AddElement()
        {
            // Post-increment, so the first element gets 0.
            return AddElement(countIndex++);
        }


        #region Override
        public override void Init(Currencies currency)
        {
            listID = 1;
            path = "Asset";
            defaultColor=new Color32(39, 170, 225, 255);

            base.Init(currency);
        }
        #endregion

        #region Variable
        static byte countIndex;
        #endregion
    }
}
