using UnityEngine;
using System.Collections.Generic;

namespace OBRETIX.ItemContent.Editable {
	/// <summary>
	/// Drives the coin shop list of header fonts, mirroring BackgroundController but applying font
	/// and style.
	/// </summary>
	internal sealed class HeaderController : MonoBehaviour {
		public List<Font> font;
		private List<ItemMaster> item; // list for each item's properties
		private EditMaster edit; // for save
		private List<GameObject> element;
		private List<bool> upgradeLock; // to check if an item in the list is locked
		private HeaderCollection hc;
		private HeaderPrinter hp;
		private EditAction ea;
		private HeaderList l;

		/// <summary>
		/// Walks items in cost order and stops at the first hidden row the player's capacity cannot
		/// reach yet.
		/// </summary>
		private void Update(){
			for(byte i = 0; i < item.Count; i++){ // manage the panel each frame
				if(element[i].activeInHierarchy){
					if(ea.Purchasable(hc.Cost[i]) || item[i].IsUnlocked){
						// Only touches the button when the tracked lock state changes.
						if(upgradeLock[i]){
							l.SetActionButtonLock(element[i].transform, false);
							upgradeLock[i] = false;
						}
					}else if(!upgradeLock[i]){
						l.SetActionButtonLock(element[i].transform, true);
						upgradeLock[i] = true;
					}
				}else if(GameManager.Instance.Capacity >= hc.Cost[i]){ // if it's in the range of player
					element[i].SetActive(true);
				}else
					break; // if not in the range, then there's no need to continue (since there's no other that should be activeInHierarchy)
			}
		}
			
		private void ActionButtonEvent(Transform tr, byte index){
			// Action is chosen from live state so a purchase, selection or edit can never
			// mismatch.
			switch(ea.GetType(item[index].IsUnlocked, edit.SelectedItem == index)){
			case Type.UNLOCK:
				if(ea.Purchasable(hc.Cost[index])){
					ea.Unlock(item[index], hc.Cost[index]);
					// Removes the price once bought, matching rows that load already unlocked.
					Destroy(tr.GetChild(3).GetChild(1).gameObject);
					l.SetActionButtonType(tr, Type.USE);
				}
				break;
			case Type.USE:
				l.SetFont(GetFont(index));
				l.SetFontStyle(hc.FStyle(index));
				// Resets the old selection's label while SelectedItem still points at it.
				l.SetActionButtonType(element[edit.SelectedItem].transform, Type.USE);
				l.SetActionButtonType(tr, Type.EDIT);
				edit.SelectedItem = index;
				break;
			case Type.EDIT:
				l.ActivePanel(l.SelectedColor);
				break;
			}
		}

		/// <summary>
		/// Odd indices share the font slot of the even index below; 0 and 1 use the built-in Arial,
		/// e.g. 7 uses font[6].
		/// </summary>
		private Font GetFont(byte index){ // for safety's sake we check if it returns null
			if(index == 0 || index == 1) // if it's either default or default's 3d element
				return Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
			else if(index % 2 == 0){ // if it's an even number (first font which is the default one)
				// The font list must have at least as many entries as the highest even index used.
				Font fnt = font[index];
				if(fnt == null) // if this template does not have headerFont assigned
					return Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
				else // if this template has headerFont assigned
					return fnt;
			}else{ // see this as the 3d version (subtract 1 to get its default)
				Font fnt = font[index - 1];
				if(fnt == null) // if this template does not have headerFont assigned
					return Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
				else // if this template has headerFont assigned
					return fnt;
			}
		}

		private void PopulateList(){
			for(byte i = 0; i < item.Count; i++){
				// Per-iteration copy so each delegate keeps its own index.
				byte index = i;
				bool isUnlocked = item[index].IsUnlocked;

				GameObject element = l.AddElement(); // add an element to BaseList
				Transform tr = element.transform;

				Destroy(tr.GetChild(3).GetChild(2).gameObject); // destroy the gameobject that is for "currency" types of list (DiamondList)
				Destroy(tr.GetComponent<UnityEngine.UI.Button>());

				l.SetActionButtonEvent(tr, delegate{this.ActionButtonEvent(tr, index);}); // assign action events
				l.SetSubtitle(tr, hp.GetSubtitle()); // assign explanation text

				Type tp = ea.GetType(isUnlocked, edit.SelectedItem == index);

				l.SetActionButtonType(tr, tp); // sets the Unlock/Use/Edit text according to the condition
				if(tp == Type.UNLOCK) // if the item is not unlocked
					l.SetActionButtonText(tr, hp.GetCost(hc.Cost[index])); // prints the cost
				else // otherwise
					Destroy(tr.GetChild(3).GetChild(1).gameObject); // destroy the cost

				// Begins unlocked; the first Update corrects it.
				upgradeLock.Add(false); // initialize upgradeLock list
				this.element.Add(element); // do this for every element in list so it can be utilized by the controller
			}
		}

		private void OnApplicationPause(bool pauseStatus){
			if(pauseStatus) // if application pause / If it's not in the foreground anymore
				Save(); // save
		}
			
		private void OnApplicationQuit(){
			Save();
		}

		private void Save(){
			// Palette choice is held by the list, so it is copied in before saving.
			edit.Color = l.SelectedColor;
			PlayerData.Instance.Save("HeaderContent", item);
			PlayerData.Instance.Save("HeaderEdit", edit);
		}

		private void Load(){
			if(PlayerData.Instance.Load("HeaderEdit") != null){
				edit = PlayerData.Instance.Load("HeaderEdit") as EditMaster;
			}else{
				edit = new EditMaster();
				edit.Color = 0;
				edit.SelectedItem = 0;
			}

			if(PlayerData.Instance.Load("HeaderContent") != null){
				item = PlayerData.Instance.Load("HeaderContent") as List<ItemMaster>;
				// Tops a shorter saved list up to 16 locked entries.
				while(item.Count != HeaderConstants.Max) // load the list with wanted capacity according to this Capacity count
					item.Add(new ItemMaster());
			}else{
				item = new List<ItemMaster>();
				for(byte i = 0; i < HeaderConstants.Max; i++) // create project for the first run
					item.Add(new ItemMaster());

				// Item 0 must be unlocked because SelectedItem defaults to 0.
				item[0].IsUnlocked = true; // unlock the first template by default
			}
		}
			
		public void Init(){
			l = GetComponent<HeaderList>();
			hc = new HeaderCollection();
			hp = new HeaderPrinter();
			ea = new EditAction();
			element  = new List<GameObject>();
			upgradeLock = new List<bool>();
			Load();
			// Set before l.Init, which colours the header text from it.
			l.SelectedColor = edit.Color;
			l.Init(Currencies.COIN); // initialize the list
			// Font and style are applied from the saved selection before the rows exist.
			l.SetFont(GetFont(edit.SelectedItem));
			l.SetFontStyle(hc.FStyle(edit.SelectedItem));
			PopulateList();
		}
	}
}
