/*
 * Sets the preview header text's font, style and color, working like the background list. Its grid
 * listeners act only while the header editor was the last to open the panel, because both lists
 * share the static grid and editType.
 */
using UnityEngine.UI;

namespace OBRETIX.ItemContent.Editable {
	internal sealed class HeaderList : List {
		private static Text webText; // No need for resetting at scene change

		public override void ActivePanel(byte index){
			base.ActivePanel(index);
			editType = EditTypes.Header;
		}

		public void SetFont(UnityEngine.Font font){
			webText.font = font;
		}

		public void SetFontStyle(UnityEngine.FontStyle fstyle){
			webText.fontStyle = fstyle;
		}

		public override void Init(Currencies currency){
			base.Init(currency);
			if(webText == null) // to decrease loading
				webText = webtr.GetChild(0).GetChild(1).GetComponent<Text>();
			webText.color = GetColor(SelectedColor);
			for(byte i = 0; i < maxButtons; i++){ // assign sound to the panel
				byte index = i;
				grid[index].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(SoundController.Instance.PlayClick);
				grid[index].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate{ // assign listener
					// Each list's Init adds its own listener to the shared grid buttons, so this
					// check keeps a click from recoloring the other list's preview.
					if(editType == EditTypes.Header){
						grid[SelectedColor].color = lockedColor;
						grid[index].color = unlockedColor;
						SelectedColor = index;
						webText.color = GetColor(index);
					}
				});
			}
		}
	}
}
