using UnityEngine;
using System.Collections.Generic;

namespace OBRETIX.ItemContent.Editable {
	[System.Serializable] // Has to be serialized because it is saved
	internal sealed class ItemMaster {
		public bool IsUnlocked {
			get;
			set;
		}
	}

	[System.Serializable] // Has to be serialized because it is saved
	internal sealed class EditMaster {
		public byte Color;
		public byte SelectedItem;
	}
		
	/// <summary>
	/// Drives the coin shop list of background styles: unlocks, selection, colour, and saving both
	/// to player data.
	/// </summary>
	internal sealed class BackgroundController : MonoBehaviour {
		private List<ItemMaster> item; // list for each item's properties
		private EditMaster edit; // for save
		private List<GameObject> element;
		private List<bool> upgradeLock; // to check if an item in the list is locked
		private BackgroundCollection bc;
		private BackgroundPrinter bp;
		private EditAction ea;
		private BackgroundList l;

		/// <summary>
		/// Walks items in cost order: shown rows refresh their button lock, the first hidden row is
		/// revealed once capacity reaches its cost, and the loop stops at the first row still out
		/// of reach.
		/// </summary>
		private void Update(){
			for(byte i = 0; i < item.Count; i++){ // manage the panel each frame
				if(element[i].activeInHierarchy){
					if(ea.Purchasable(bc.Cost[i]) || item[i].IsUnlocked){
						// upgradeLock mirrors the button's current lock state, so the lock is only
						// changed when the state flips rather than every frame.
						if(upgradeLock[i]){
							l.SetActionButtonLock(element[i].transform, false);
							upgradeLock[i] = false;
						}
					}else if(!upgradeLock[i]){
						l.SetActionButtonLock(element[i].transform, true);
						upgradeLock[i] = true;
					}
				}else if(GameManager.Instance.Capacity >= bc.Cost[i]){ // if it's in the range of player
					element[i].SetActive(true);
				}else
					break; // if not in the range, then there's no need to continue (since there's no other that should be activeInHierarchy)
			}
		}
			
		private void ActionButtonEvent(Transform tr, byte index){
			// The button's meaning comes from the live unlock and selection state, not the label,
			// so a stale label cannot trigger the wrong action.
			switch(ea.GetType(item[index].IsUnlocked, edit.SelectedItem == index)){
			case Type.UNLOCK:
				if(ea.Purchasable(bc.Cost[index])){
					ea.Unlock(item[index], bc.Cost[index]);
					l.SetActionButtonType(tr, Type.USE);
					// The cost child is removed once bought; PopulateList also removes it for
					// items already unlocked, so an unlocked row never shows a price.
					Destroy(tr.GetChild(3).GetChild(1).gameObject);
				}
				break;
			case Type.USE:
				l.SetBGSprite(GetSprite(tr));
				// The previously selected row goes back to "Use" before SelectedItem moves, since
				// it is looked up through the old index.
				l.SetActionButtonType(element[edit.SelectedItem].transform, Type.USE);
				l.SetActionButtonType(tr, Type.EDIT);
				edit.SelectedItem = index;
				break;
			case Type.EDIT:
				l.ActivePanel(l.SelectedColor);
				break;
			}
		}
			
		private Sprite GetSprite(Transform tr){
			return tr.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite;
		}
			
		private void PopulateList(){
			for(byte i = 0; i < item.Count; i++){
				// Copied per iteration so each button delegate captures its own index rather than
				// the shared loop variable.
				byte index = i;
				bool isUnlocked = item[index].IsUnlocked;

				GameObject element = l.AddElement(); // add an element to BaseList
				Transform tr = element.transform;

				Destroy(tr.GetChild(3).GetChild(2).gameObject); // destroy the gameobject that is for "currency" types of list (DiamondList)
				Destroy(tr.GetComponent<UnityEngine.UI.Button>());

				l.SetActionButtonEvent(tr, delegate{this.ActionButtonEvent(tr, index);}); // assign action events
				l.SetSubtitle(tr, bp.GetSubtitle()); // assign explanation text

				Type tp = ea.GetType(isUnlocked, edit.SelectedItem == index);

				l.SetActionButtonType(tr, tp); // sets the Unlock/Use/Edit text according to the condition
				if(tp == Type.UNLOCK) // if the item is not unlocked
					l.SetActionButtonText(tr, bp.GetCost(bc.Cost[index])); // prints the cost
				else // otherwise
					Destroy(tr.GetChild(3).GetChild(1).gameObject); // destroy the cost

				// Starts unlocked (false); Update locks it on the first frame if the player cannot
				// afford it.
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
			
		/// <summary>
		/// The palette choice lives on the list, so it is copied into edit just before writing.
		/// </summary>
		private void Save(){
			edit.Color = l.SelectedColor;
			PlayerData.Instance.Save("BackgroundContent", item);
			PlayerData.Instance.Save("BackgroundEdit", edit);
		}
			
		private void Load(){
			if(PlayerData.Instance.Load("BackgroundEdit") != null){
				edit = PlayerData.Instance.Load("BackgroundEdit") as EditMaster;
			}else{
				edit = new EditMaster();
				edit.Color = 20;
				edit.SelectedItem = 0;
			}

			if(PlayerData.Instance.Load("BackgroundContent") != null){
				item = PlayerData.Instance.Load("BackgroundContent") as List<ItemMaster>;
				// Pads an older, shorter save up to the 16 items this shop has; new entries start
				// locked.
				while(item.Count != BackgroundConstants.Max) // load the list with wanted capacity according to this Capacity count
					item.Add(new ItemMaster());
			}else{
				item = new List<ItemMaster>();
				for(byte i = 0; i < BackgroundConstants.Max; i++) // create project for the first run
					item.Add(new ItemMaster());

				// Guarantees SelectedItem 0, the default, is always usable on a first run.
				item[0].IsUnlocked = true; // unlock the first template by default
			}
		}
			
		public void Init(){
			l = GetComponent<BackgroundList>();
			bc = new BackgroundCollection();
			ea = new EditAction();
			bp = new BackgroundPrinter();
			element  = new List<GameObject>();
			upgradeLock = new List<bool>();
			Load();
			// Must be set before l.Init, which reads SelectedColor to tint the background.
			l.SelectedColor = edit.Color;
			l.Init(Currencies.COIN); // initialize the list
			PopulateList();
			// Runs after PopulateList because element must already hold the rows; SelectedItem has
			// to be below 16.
			l.SetBGSprite(GetSprite(element[edit.SelectedItem].transform));
		}
	}
}
