namespace OBRETIX.ItemContent.Editable {
	/// <summary>
	/// Maps an item's state to its button action and handles coin purchases shared by the edit
	/// lists.
	/// </summary>
	internal sealed class EditAction {
		/// <summary>
		/// Unlock takes precedence over selection: a locked item is always UNLOCK.
		/// </summary>
		public Type GetType(bool isUnlocked, bool isSelected){
			if(!isUnlocked) // if it's not unlocked
				return Type.UNLOCK; // return "Unlock"
			else if(!isSelected)
				return Type.USE; // return "Use" if the item is not in use
			else
				return Type.EDIT; // return Type.EDIT if the item is in use
		}

		public void Unlock(ItemMaster item, double cost){
			// Assigns a negative amount; GameManager's Coin setter is relied on to treat it as a
			// withdrawal.
			GameManager.Instance.Coin = -cost; // withdraw the coin from player
			item.IsUnlocked = true; // unlock the item
		}

		public bool Purchasable(double cost){ // if the item cost is less or equal to player currency
			if(GameManager.Instance.Coin >= cost)
				return true;
			return false;
		}
	}
}
