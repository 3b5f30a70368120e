// Plain stand-in for the store's billing that always answers unpaid: nothing in the program can make it pay.
using UnityEngine;

namespace WT.StoreAudioContent
{
    public class Purchaser : MonoBehaviour
    {
        public void BuyDiamond(int index)
        {
            Debug.Log("Store: diamond pack " + index + " declined, nothing granted (unpaid)");
        }
    }
}
