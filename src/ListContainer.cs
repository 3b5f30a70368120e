/*
 * Groups public sprite arrays on one component, serialized and editable in Unity's Inspector.
 */
using UnityEngine;

public class ListContainer : MonoBehaviour {
	public Sprite[] effectiveSprite;
	public Sprite[] assetSprite;
	public Sprite[] editSprite;
	public Sprite[] shopSprite;
	public Sprite[] currency;
	public Sprite[] selectList;
}
