/*
 * Drives the background preview image from the shared color grid: opening the panel marks it as
 * the background editor, and each grid button recolors the preview only while that mark is set.
 */
using UnityEngine.UI;

namespace OBRETIX.ItemContent.Editable {
	internal sealed class BackgroundList : List {
		private static Image webBG; // No need for resetting at scene change

		public override void ActivePanel(byte index){
			base.ActivePanel(index);
			editType = EditTypes.Background;
		}

		public void SetBGSprite(UnityEngine.Sprite bg){
			webBG.sprite = bg;
		}
			
		public override void Init(Currencies currency){
			base.Init(currency);
			// The image is static, so it is looked up only once and reused by later Init calls.
			if(webBG == null) // to decrease loading
				webBG = webtr.GetComponent<Image>();
			webBG.color = GetColor(SelectedColor);
			for(byte i = 0; i < maxButtons; i++){ // assign sound to the panel
				byte index = i;
				grid[index].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(SoundController.Instance.PlayClick);
				grid[index].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate{ // assign listener
					if(editType == EditTypes.Background){
						grid[SelectedColor].color = lockedColor;
						grid[index].color = unlockedColor;
						SelectedColor = index;
						webBG.color = GetColor(index);
					}
				});
			}
		}
	}
}
