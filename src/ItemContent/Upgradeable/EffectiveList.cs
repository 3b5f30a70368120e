/*
 * Sets up the red "Effective" list, and numbers the rows it adds from a counter held on the class.
 */
using UnityEngine;

namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class EffectiveList : List
    {
        /// <summary>
        /// Static, so every EffectiveList shares one running count; chip and refresher rows both
        /// draw from it.
        /// </summary>
        static byte countIndex;

        public GameObject AddElement()
        {
            return AddElement(countIndex++);
        }

        public override void Init(Currencies currency)
        {
            listID = 0;
            path = "Effective";
            defaultColor = new Color32(239, 65, 54, 255);
            base.Init(currency);
        }
    }
}
