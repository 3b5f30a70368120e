using System.Collections;
using UnityEngine;
using System.Collections.Generic;

namespace OBRETIX.ItemContent.Market {
	/// <summary>
	/// Drives the diamond shop rows: two 30 second bonuses and an instant coin refill.
	/// </summary>
	internal sealed class DiamondController : MonoBehaviour {
		private List<GameObject> element;
		private List<bool> upgradeLock;

		private float tapHitsBonusTimer, visitorBonusTimer;
		private UnityEngine.UI.Text tapHitsBonusText;
		private UnityEngine.UI.Text visitorBonusText;

		private DiamondCollection dc;
		private DiamondPrinter dp;
		private DiamondList l;

		private void Update(){
			// All three rows are shown from the start, so only the lock state is refreshed.
			for(byte i = 0; i < DiamondConstants.Max; i++){ // manage the panel each frame
				if(Purchasable(dc.Cost[i])){
					if(upgradeLock[i]){
						l.SetActionButtonLock(element[i].transform, false);
						upgradeLock[i] = false;
					}
				}else if(!upgradeLock[i]){
					l.SetActionButtonLock(element[i].transform, true);
					upgradeLock[i] = true;
				}
			}
		}

		private bool Purchasable(double cost){ // if the item cost is less or equal to player currency
			if(GameManager.Instance.Diamond >= cost) // if the player has enough diamond
				return true;
			return false;
		}
			
		private IEnumerator visitorBonusEvent(){
			// Counts down once per second; on reaching 0 the +51 bonus is removed and the title
			// restored.
			while(visitorBonusTimer != 0){
				visitorBonusTimer--;
				visitorBonusText.text = dp.GetTime(visitorBonusTimer);
				if(visitorBonusTimer == 0){
					GameManager.Instance.BonusHits -= 51;
					l.SetActionButtonTitle(element[1].transform);
				}
				yield return new WaitForSeconds(1);
			}
		}
			
		private IEnumerator tapHitsBonusEvent(){
			while(tapHitsBonusTimer != 0){
				tapHitsBonusTimer--;
				tapHitsBonusText.text = dp.GetTime(tapHitsBonusTimer);
				if(tapHitsBonusTimer == 0){
					GameManager.Instance.BonusRefresh -= 51;
					l.SetActionButtonTitle(element[0].transform);
				}
				yield return new WaitForSeconds(1);
			}
		}

		private void ActionButtonEvent(Transform tr, byte index){
			switch(index){
			case 0: // tap hits bonus
				// Timer must be 0 so the bonus cannot be bought twice and stack its +51.
				if(tapHitsBonusTimer == 0 && Purchasable(dc.Cost[0])){
					// Negative assignment; GameManager's Diamond setter is relied on to withdraw
					// it.
					GameManager.Instance.Diamond = -dc.Cost[0];
					tapHitsBonusTimer = 30; // 30 seconds
					GameManager.Instance.BonusRefresh += 51;
					StartCoroutine(tapHitsBonusEvent());
				}
				break;
			case 1: // visitor bonus
				if(visitorBonusTimer == 0 && Purchasable(dc.Cost[1])){
					GameManager.Instance.Diamond = -dc.Cost[1];
					visitorBonusTimer = 30; // 30 seconds
					GameManager.Instance.BonusHits += 51;
					StartCoroutine(visitorBonusEvent());
				}
				break;
			case 2: // coin capacity full
				if(Purchasable(dc.Cost[2])){
					// Coins are set to capacity before the diamonds are charged.
					GameManager.Instance.Coin = GameManager.Instance.Capacity;
					GameManager.Instance.Diamond = -dc.Cost[2];
				}
				break;
			}
		}

		private void PopulateList(){
			for(byte i = 0; i < DiamondConstants.Max; i++){
				byte index = i;

				GameObject element = l.AddElement(); // add an element to BaseList
				Transform tr = element.transform;

				Destroy(tr.GetChild(3).GetChild(2).gameObject); // destroy the gameobject that is for "currency" types of list (DiamondList)
				Destroy(tr.GetComponent<UnityEngine.UI.Button>());
				l.SetActionButtonTitle(tr);
				
				l.SetActionButtonEvent(tr, delegate{this.ActionButtonEvent(tr, index);}); // assign action events
				l.SetSubtitle(tr, dp.GetSubtitle(index)); // assign bonus explanation text
				l.SetActionButtonCost(tr, dp.GetCost(dc.Cost[index])); // set bonus cost

				upgradeLock.Add(false); // initialize upgradeLock list
				// Diamond rows are always visible, unlike the coin rows revealed by capacity.
				element.SetActive(true);
				this.element.Add(element); // do this for every element in list so it can be utilized by the controller
			}
		}

		public void Init(){
			l = GetComponent<DiamondList>();
			dc = new DiamondCollection();
			dp = new DiamondPrinter();
			element  = new List<GameObject>();
			upgradeLock = new List<bool>();
			l.Init(Currencies.DIAMOND); // initialize the list
			PopulateList();
			// The title text doubles as the countdown display while a bonus runs.
			tapHitsBonusText = element[0].transform.GetChild(3).GetChild(0).GetComponent<UnityEngine.UI.Text>();
			visitorBonusText = element[1].transform.GetChild(3).GetChild(0).GetComponent<UnityEngine.UI.Text>();
		}
	}
}
