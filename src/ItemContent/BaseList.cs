using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace OBRETIX.ItemContent
{
    /// <summary>
    /// Shared base of every item list: builds the rows from the Element prefab under the content
    /// of lists panel listID, and shows that panel only while its tab is selected.
    /// </summary>
    abstract class BaseList : MonoBehaviour
    {
        private const string elementPath = "Prefabs/ItemContent/Element";

        /// <summary>
        /// Set by the derived lists: 0 Effective, 1 Asset, 2 Edit, 3 Market.
        /// </summary>
        protected byte listID;
        protected string path;
        protected Color32 defaultColor;

        /// <summary>
        /// One colour panel shared by the edit lists.
        /// </summary>
        protected static GameObject editPanel;
        protected static bool isEditPanelActive;

        private Currencies currency;
        private Transform listsPanel;
        private ListContainer lc;
        private Color32 disabledColor = new Color32(70, 77, 67, 255);

        /// <summary>
        /// Reads no listID, path or defaultColor: the edit lists set them after this call.
        /// </summary>
        public virtual void Init(Currencies currency)
        {
            this.currency = currency;

            // Looked up before any panel of the canvas is moved to the last sibling.
            Transform canvas = GameObject.FindWithTag("Canvas").transform;
            listsPanel = canvas.GetChild(4);
            editPanel = canvas.GetChild(3).gameObject;
            lc = GameManager.Instance.GetComponent<ListContainer>();

            GameManager.Instance.OnListSelected += OnListSelected;
        }

        /// <summary>
        /// Makes a row, inactive; index picks its icon and title.
        /// </summary>
        protected GameObject AddElement(byte index)
        {
            GameObject go = Instantiate(Resources.Load<GameObject>(elementPath));
            Transform tr = go.transform;
            tr.SetParent(listsPanel.GetChild(listID).GetChild(0), false);

            tr.GetChild(0).GetComponent<Image>().sprite = GetSprites()[index];
            tr.GetChild(1).GetComponent<Text>().text = TextReader.GetString(string.Format("ItemContent/{0}/Title/Item[{1}]", path, index + 1));
            tr.GetChild(3).GetChild(1).GetChild(0).GetComponent<Image>().sprite = lc.currency[(int)currency];
            tr.GetChild(3).GetComponent<Image>().color = defaultColor;

            go.SetActive(false);
            return go;
        }

        public void SetSubtitle(Transform tr, string text)
        {
            tr.GetChild(2).GetComponent<Text>().text = text;
        }

        public void SetActionButtonEvent(Transform tr, UnityAction action)
        {
            Button button = tr.GetChild(3).GetComponent<Button>();
            button.onClick.AddListener(SoundController.Instance.PlayClick);
            button.onClick.AddListener(action);
        }

        /// <summary>
        /// Does nothing once the action button is destroyed, as on a maxed row.
        /// </summary>
        public void SetActionButtonLock(Transform tr, bool isLocked)
        {
            if (tr.childCount < 4)
            {
                return;
            }

            tr.GetChild(3).GetComponent<Button>().interactable = !isLocked;
            tr.GetChild(3).GetComponent<Image>().color = isLocked ? disabledColor : defaultColor;
        }

        private Sprite[] GetSprites()
        {
            switch (listID)
            {
                case 0:
                    return lc.effectiveSprite;
                case 1:
                    return lc.assetSprite;
                case 2:
                    return lc.editSprite;
                default:
                    return lc.shopSprite;
            }
        }

        private void OnListSelected(byte id)
        {
            listsPanel.GetChild(listID).gameObject.SetActive(id == listID);

            // Another tab closes the colour panel.
            if (isEditPanelActive)
            {
                editPanel.SetActive(false);
                isEditPanelActive = false;
            }
        }
    }
}
