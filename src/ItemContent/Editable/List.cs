using UnityEngine;
using System.Collections.Generic;

namespace OBRETIX.ItemContent.Editable {
	/// <summary>
	/// Shared base for the edit and market lists; grid, webtr and editType are static, so all lists
	/// share one colour panel.
	/// </summary>
	internal abstract class List : BaseList {
		private const string gridElementPath = "Prefabs/ItemContent/GridElement";
		protected const byte maxButtons = 24;
		[HideInInspector]
		public byte SelectedColor;
		/// <summary>
		/// Static and never reset, so element indices keep counting across all lists that share
		/// this base.
		/// </summary>
		private static byte countIndex = 0; // not to be reset, should be 0
		protected static Transform webtr;
		protected static List<UnityEngine.UI.Image> grid; // No need for resetting at scene change
		protected static EditTypes editType;
		protected static Color32 unlockedColor = new Color32(68, 133, 38, 255), lockedColor = new Color32(70, 77, 67, 255);

		// AddElement is an altered version of BaseList's AddElement, to make it more easier to handle
		public GameObject AddElement(){
			return AddElement(countIndex++);
		}

		public void SetActionButtonType(Transform tr, Type type){
			switch(type){
			case Type.UNLOCK:
				tr.GetChild(3).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = TextReader.GetString("ItemContent/General/Unlock");
				break;
			case Type.USE:
				tr.GetChild(3).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = TextReader.GetString("ItemContent/General/Use");
				break;
			case Type.EDIT:
				tr.GetChild(3).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = TextReader.GetString("ItemContent/General/Edit");
				break;
			}
		}
			
		public void SetActionButtonText(Transform tr, string cost){
			tr.GetChild(3).GetChild(1).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = cost;
		}

		/// <summary>
		/// selectedColor must be below maxButtons (24) or the grid lookup fails.
		/// </summary>
		public virtual void ActivePanel(byte selectedColor){
			for(byte i = 0; i < maxButtons; i++) // change grid's every image to disabled color
				grid[i].color = lockedColor;
			grid[selectedColor].color = unlockedColor; // make the selectedColor's indicator's color to enabled
			isEditPanelActive = true; // assign true so other lists could not remain opened
			editPanel.transform.SetAsLastSibling();
			editPanel.SetActive(true);
		}
			
		// Color that the network background will be
		internal static Color32 GetColor(byte index){
			switch(index){
			case 0:
				return new Color32(255, 255, 255, 255);
			case 1:
				return new Color32(000, 000, 000, 255);
			case 2:
				return new Color32(110, 110, 110, 255);
			case 3:
				return new Color32(251, 221, 000, 255);
			case 4:
				return new Color32(251, 176, 064, 255);
			case 5:
				return new Color32(241, 090, 041, 255);
			case 6:
				return new Color32(237, 028, 036, 255);
			case 7:
				return new Color32(123, 019, 021, 255);
			case 8:
				return new Color32(000, 174, 239, 255);
			case 9:
				return new Color32(000, 086, 145, 255);
			case 10:
				return new Color32(046, 049, 146, 255);
			case 11:
				return new Color32(168, 207, 056, 255);
			case 12:
				return new Color32(000, 166, 081, 255);
			case 13:
				return new Color32(000, 091, 013, 255);
			case 14:
				return new Color32(237, 140, 186, 255);
			case 15:
				return new Color32(221, 011, 132, 255);
			case 16:
				return new Color32(102, 045, 145, 255);
			case 17:
				return new Color32(194, 181, 155, 255);
			case 18:
				return new Color32(196, 154, 108, 255);
			case 19:
				return new Color32(060, 036, 021, 255);
			case 20:
				return new Color32(065, 065, 065, 255);
			case 21:
				return new Color32(111, 133, 056, 255);
			case 22:
				return new Color32(043, 188, 182, 255);
			case 23:
				return new Color32(127, 021, 066, 255);
			default:
				return new Color32(000, 000, 000, 000);
			}
		}
			
		public override void Init(Currencies currency){
			base.Init(currency); // subscribe to the GameManager events
			listID = 2;
			path = "Edit";
			defaultColor = new Color32(254, 218, 000, 255);
			// Start returns false only on the call that builds the grid; the second call then
			// returns true at once.
			if(!Start()) { // if it has just been initialized, call it again (Start() is the web-side initializer that builds the grid)
				Start();
			}
		}
		// for network background
		private static bool Start(){
			// The grid exists once per process, so later lists skip rebuilding it.
			if(grid != null) // if it has been already initialized
				return true;
			Transform tr = GameObject.FindWithTag("Canvas").transform;
			Transform grdtr = tr.GetChild(3).GetChild(0).GetChild(1).GetChild(0).GetChild(0);
			webtr = tr.GetChild(1);
			grid = new List<UnityEngine.UI.Image>();
			for(byte i = 0; i < maxButtons; i++){
				byte index = i;
				// Get grid element, and get its image for changing purposes
				GameObject webObject = Instantiate(Resources.Load(gridElementPath)) as GameObject;
				UnityEngine.UI.Image webImage = webObject.GetComponent<UnityEngine.UI.Image>();
				// Modify the object
				webObject.transform.SetParent(grdtr);
				webImage.color = lockedColor;
				webObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = GetColor(index);
				// Reparenting can alter the scale, so it is reset to 1.
				webObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1);
				// and lastly add to the list
				grid.Add(webImage);
			}
			return false;
		}
	}
}
