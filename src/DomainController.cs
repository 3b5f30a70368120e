using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using UnityEngine;
using UnityEngine.UI;

namespace OBRETIX
{
    /// <summary>
    /// Builds the extension buttons and checks the typed domain name, keeping the composed domain
    /// in BuildManager current.
    /// </summary>
    public class DomainController : MonoBehaviour
    {
        /// <summary>
        /// Inits options.
        /// </summary>
        public void Init()
        {
            // Main panel for input & button
            Transform infoPanel = BuildManager.Instance.CT.GetChild(1);

            // Nested panel for buttons
            Transform buttonPanel = infoPanel.GetChild(2);

            // Custom name input
            domainInput = infoPanel.GetChild(1).GetComponent<InputField>();

            // Init domain parameters
            buttonImage = new List<Image>();

            // Listener on input string
            domainInput.onValueChanged.AddListener(delegate(string str) { ValueChangedEvent(); });

            // Create buttons
            for (byte i = 0; i < 15; i++)
            {
                // A per-iteration copy captured by the listener.
                byte index = i;

                // Instantiate a new button element
                GameObject go = Instantiate(element);

                // Setup button Image
                Image bi = go.GetComponent<Image>();
                
                // Default color should be grayed out
                bi.color = lockedColor;

                // Add to list
                buttonImage.Add(bi);

                // Set parent
                go.transform.SetParent(buttonPanel, false);

                // On button event. Update selected Domain
                go.GetComponent<Button>().onClick.AddListener(SoundController.Instance.PlayClick);
                go.GetComponent<Button>().onClick.AddListener(delegate
                {
                    // Each button needs an Outline component; the outline alpha marks the selected
                    // button.
                    buttonImage[selectedExtension].color = lockedColor;
                    buttonImage[selectedExtension].GetComponent<Outline>().effectColor = new Color32(255, 255, 255, 0);

                    buttonImage[index].color = unlockedColor;
                    buttonImage[index].GetComponent<Outline>().effectColor = new Color32(255, 255, 255, 255);

                    selectedExtension = index;

                    // Set domain
                    SetDomain();
                });

                // Set Text
                go.transform.GetChild(0).GetComponent<Text>().text = GetExtension(index);
                
                // First button is unlocked by default
                buttonImage[0].GetComponent<Outline>().effectColor = new Color32(255, 255, 255, 255);
                // Runs on every loop pass; it needs index 0 to exist already, which it does after
                // the first Add.
                buttonImage[0].color = unlockedColor;
                
                // Pass
                SetDomain();
            }
        }

        /// <summary>
        /// Sets the domain.
        /// </summary>
        private void SetDomain()
        {
            // Compose new domain with every change ...
            StringBuilder sb = new StringBuilder();
            // Typed name followed by the extension, e.g. "shop" and ".com" give "shop.com".
            sb.Append(domainInput.text);
            sb.Append(GetExtension(selectedExtension));

            BuildManager.Instance.SetDomain(sb.ToString());
        }

        /// <summary>
        /// Check character validity.
        /// </summary>
        private void ValueChangedEvent()
        {
            // Check the input character either letter or not
            if (!Regex.IsMatch(domainInput.text, "^[a-zA-Z]+$") && domainInput.text.Length > 0)
            {
                // Remove the non-letters, wherever the caret put them
                domainInput.text = Regex.Replace(domainInput.text, "[^a-zA-Z]", "");
            }

            // Check string length
            if (domainInput.text.Length < 3)
            {
                BuildManager.Instance.SetActionLock(false);
            }
            else
            {
                BuildManager.Instance.SetActionLock(true);
            }

            // Convert to lowercase
            domainInput.text = domainInput.text.ToLower();

            // Pass string
            SetDomain();
        }

        /// <summary>
        /// Index 0 to 14 maps to a label; anything else gives an empty string.
        /// </summary>
        private string GetExtension(byte index)
        {
            switch (index)
            {
                case 0:
                    return ".com";
                case 1:
                    return ".net";
                case 2:
                    return ".org";
                case 3:
                    return ".club";
                case 4:
                    return ".site";
                case 5:
                    return ".xyz";
                case 6:
                    return ".me";
                case 7:
                    return ".co.uk";
                case 8:
                    return ".ca";
                case 9:
                    return ".biz";
                case 10:
                    return ".info";
                case 11:
                    return ".tv";
                case 12:
                    return ".mobi";
                case 13:
                    return ".us";
                case 14:
                    return ".co";
                default:
                    return string.Empty;
            }
        }

        // Components
        public GameObject element;
        private InputField domainInput;
        private List<Image> buttonImage;
        
        // Colors
        private Color32 unlockedColor = new Color32(68, 133, 38, 255);
        private Color32 lockedColor = new Color32(70, 77, 67, 255);

        // Variables
        private byte selectedExtension;
    }
}
