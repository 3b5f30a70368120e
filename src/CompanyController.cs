using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace OBRETIX
{
    /// <summary>
    /// Builds the figure, shape and two colour pickers. In each picker one button at a time shows
    /// the selected colour.
    /// </summary>
    public class CompanyController : MonoBehaviour
    {
        /// <summary>
        /// Inits options.
        /// </summary>
        public void Init()
        {
            // Get ref of buttons
            Transform infoPanel = BuildManager.Instance.CT.GetChild(2);
            Transform figurePanel = infoPanel.GetChild(2);
            Transform shapePanel = infoPanel.GetChild(3);
            Transform color1Panel = infoPanel.GetChild(4);
            Transform color2Panel = infoPanel.GetChild(5);

            // Custom name input
            companyInput = infoPanel.GetChild(1).GetComponent<InputField>();

            // Get logo container
            LogoContainer lc = GetComponent<LogoContainer>();

            // Init company parameters
            figureImage = new List<Image>();
            shapeImage = new List<Image>();
            color1Image = new List<Image>();
            color2Image = new List<Image>();

            // The typed name is sent to BuildManager on every change, and the lock is updated at
            // the same time.
            companyInput.onValueChanged.AddListener(delegate(string str) { OnValueChanged(); });

            // Requires at least 24 sprites in LogoContainer.figure.
            for (byte i = 0; i < 24; i++)
            {
                // A per-iteration copy, so each listener captures its own index and not the loop
                // variable.
                byte index = i;

                // Instantiate a new button element
                GameObject go = Instantiate(element);

                // Setup icon
                Image icon = go.transform.GetChild(0).GetComponent<Image>();
                icon.sprite = lc.figure[index];
                icon.SetNativeSize();

                // Setup button image
                Image bi = go.GetComponent<Image>();

                // Default color should be grayed out
                bi.color = lockedColor;

                // Add to list
                figureImage.Add(bi);

                // Set parent
                go.transform.SetParent(figurePanel.GetChild(1).GetChild(0), false);

                // On button event. Update selected Figure
                go.GetComponent<Button>().onClick.AddListener(delegate
                {
                    // Greys out the previous selection before highlighting the new one; this
                    // relies on the lists being filled before any click.
                    figureImage[selectedFigure].color = lockedColor;
                    figureImage[index].color = unlockedColor;

                    selectedFigure = index;

                    // Set figure
                    BuildManager.Instance.SetFigure(index);
                });

                // Play sound each click
                go.GetComponent<Button>().onClick.AddListener(SoundController.Instance.PlayClick);
            }

            // For Shapes
            for (byte i = 0; i < 9; i++)
            {
                byte index = i;

                // Instantiate a new button element
                GameObject go = Instantiate(element);

                // Setup icon
                Image icon = go.transform.GetChild(0).GetComponent<Image>();
                icon.sprite = lc.shape[index];

                // Setup button image
                Image bi = go.GetComponent<Image>();

                // Default color should be grayed out
                bi.color = lockedColor;

                // Add to list
                shapeImage.Add(bi);

                // Set parent
                go.transform.SetParent(shapePanel.GetChild(1).GetChild(0), false);

                // On button event. Update selected Shape
                go.GetComponent<Button>().onClick.AddListener(delegate
                {
                    shapeImage[selectedShape].color = lockedColor;
                    shapeImage[index].color = unlockedColor;

                    selectedShape = index;

                    // Set shape
                    BuildManager.Instance.SetShape(index);
                });

                // Play sound each click
                go.GetComponent<Button>().onClick.AddListener(SoundController.Instance.PlayClick);
            }

            // For 1st colors
            for (byte i = 0; i < 21; i++)
            {
                byte index = i;

                // Instantiate a new button element
                GameObject go = Instantiate(element);

                // Setup icon
                Image icon = go.transform.GetChild(0).GetComponent<Image>();
                icon.color = BuildManager.Instance.GetColor(index);

                // Setup button image
                Image bi = go.GetComponent<Image>();

                // Default color should be grayed out
                bi.color = lockedColor;

                // Add to list
                color1Image.Add(bi);

                // Set parent
                go.transform.SetParent(color1Panel.GetChild(1).GetChild(0), false);

                // On button event. Update selected Color
                go.GetComponent<Button>().onClick.AddListener(delegate
                {
                    color1Image[selectedColor1].color = lockedColor;
                    color1Image[index].color = unlockedColor;

                    selectedColor1 = index;

                    // Set figure color
                    BuildManager.Instance.SetFigureColor(index);
                });

                // Play sound each click
                go.GetComponent<Button>().onClick.AddListener(SoundController.Instance.PlayClick);
            }

            // For 2nd colors
            for (byte i = 0; i < 21; i++)
            {
                byte index = i;

                // Instantiate a new button element
                GameObject go = Instantiate(element);

                // Setup icon
                Image icon = go.transform.GetChild(0).GetComponent<Image>();
                icon.color = BuildManager.Instance.GetColor(index);

                // Setup button image
                Image bi = go.GetComponent<Image>();

                // Default color should be grayed out
                bi.color = lockedColor;

                // Add to list
                color2Image.Add(bi);

                // Set parent
                go.transform.SetParent(color2Panel.GetChild(1).GetChild(0), false);

                // On button event. Update selected Color
                go.GetComponent<Button>().onClick.AddListener(delegate
                {
                    color2Image[selectedColor2].color = lockedColor;
                    color2Image[index].color = unlockedColor;

                    selectedColor2 = index;

                    // Set shape color
                    BuildManager.Instance.SetShapeColor(index);
                });

                // Play sound each click
                go.GetComponent<Button>().onClick.AddListener(SoundController.Instance.PlayClick);
            }

            // Set 1st panel to default
            figureImage[0].color = unlockedColor;
            selectedFigure = 0;
            BuildManager.Instance.SetFigure(0);

            // Set 2nd panel to default
            shapeImage[0].color = unlockedColor;
            selectedShape = 0;
            BuildManager.Instance.SetShape(0);

            color1Image[1].color = unlockedColor;
            selectedColor1 = 1;
            BuildManager.Instance.SetFigureColor(1);

            // Set 3rd panel to default
            color2Image[0].color = unlockedColor;
            selectedColor2 = 0;
            BuildManager.Instance.SetShapeColor(0);
        }

        /// <summary>
        /// A name shorter than 3 characters locks the action button, but it is still passed to
        /// SetName so the preview updates.
        /// </summary>
        private void OnValueChanged()
        {
            // Must be or more than 3 chars
            if (companyInput.text.Length < 3)
            {
                BuildManager.Instance.SetActionLock(false);
            }
            else
            {
                BuildManager.Instance.SetActionLock(true);
            }

            BuildManager.Instance.SetName(companyInput.text);
        }

        // Components
        public GameObject element;
        private InputField companyInput;
        private List<Image> figureImage;
        private List<Image> shapeImage;
        private List<Image> color1Image;
        private List<Image> color2Image;

        // Variables
        private byte selectedFigure;
        private byte selectedShape;
        private byte selectedColor1;
        private byte selectedColor2;

        // Colors
        private Color32 unlockedColor = new Color32(68, 133, 38, 255);
        private Color32 lockedColor = new Color32(70, 77, 67, 255);
    }
}
