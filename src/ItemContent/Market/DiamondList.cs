/*
 * Gives each diamond item a fixed "Use" title, and sets the list's default color before calling
 * the base Init.
 */
using UnityEngine;

namespace OBRETIX.ItemContent.Market {
	internal sealed class DiamondList : List {
		public void SetActionButtonTitle(Transform tr){
			tr.GetChild(3).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = TextReader.GetString("ItemContent/General/Use");
		}
			
		public override void Init(Currencies currency){
			defaultColor = new Color32(039, 170, 225, 255);
			base.Init(currency);
		}
	}
}
