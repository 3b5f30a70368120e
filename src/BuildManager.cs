/*
 * Keeps a live preview of a logo, domain and company name, plus a WebData record holding the same
 * choices. The domain and company controllers call the setters, and each setter updates both the
 * bar preview and the web preview and copies the choice into the record. Awake finds every UI part
 * by fixed child positions under the canvas, wires the action button, and only then initialises
 * the level manager and both controllers, because they call back through Instance. The action
 * button works in two steps, each gated by a lock that the controllers open once their input has
 * at least three characters: first it swaps to the company panel, then it saves the record and
 * loads level 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

namespace OBRETIX
{
    public class BuildManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the first BuildManager to run Awake; any later instance leaves it alone and skips
        /// all setup.
        /// </summary>
        public static BuildManager Instance = null;

        /// <summary>
        /// Unity monobehaviour function.
        /// </summary>
        private void Awake()
        {
            // Singleton
            if (Instance == null)
            {
                Instance = this;

                // Transform details
                canvas = GameObject.Find("Canvas");
                // These lookups depend on the exact child order under the object named Canvas, so
                // reordering its children breaks every reference below.
                Transform webTransform = canvas.transform.GetChild(3).GetChild(2).GetChild(0);
                Transform barTransform = canvas.transform.GetChild(3).GetChild(1);
                Transform btnTransform = canvas.transform.GetChild(4);
                Transform welcomeTransform = canvas.transform.GetChild(0);
                Transform domainTransform = canvas.transform.GetChild(1);
                Transform companyTransform = canvas.transform.GetChild(2);

                // Store data of script
                btnImage = btnTransform.GetComponent<Image>();
                // Each preview has a shape image whose first child is the figure image, and every
                // setter updates the bar and web previews together.
                barShape = barTransform.GetChild(0).GetComponent<Image>();
                barFigure = barShape.transform.GetChild(0).GetComponent<Image>();
                webShape = webTransform.GetChild(0).GetComponent<Image>();
                webFigure = webShape.transform.GetChild(0).GetComponent<Image>();
                domain = barTransform.GetChild(1).GetComponent<Text>();
                companyName = webTransform.GetChild(1).GetComponent<Text>();
                lc = GetComponent<LogoContainer>();

                // Collects every choice made through the setters and is saved whole on the second
                // successful click.
                wd = new WebData();

                // Set default properties
                wd.Figure = 0;
                wd.ShapeColor = 0;
                wd.FigureColor = 1;
                wd.ShapeColor = 0;

                btnTransform.GetComponent<Button>().onClick.AddListener(SoundController.Instance.PlayClick);
                btnTransform.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        // The first unlocked click swaps panels and relocks the button. Only a
                        // later unlocked click, after the company name passes its length check,
                        // saves and moves on. Clicks while the button is locked do nothing.
                        if (onBuildScene)
                        {
                            if (isActionUnlocked)
                            {
                                PlayerData.Instance.Save("WebData", wd);
                                GameObject.Find("LevelManager").GetComponent<LevelManager>().LoadLevel(2);
                            }
                        }
                        else
                        {
                            if (isActionUnlocked)
                            {
                                // Swap to build mode
                                welcomeTransform.gameObject.SetActive(false);
                                domainTransform.gameObject.SetActive(false);
                                companyTransform.gameObject.SetActive(true);
                                btnTransform.GetChild(0).GetComponent<Text>().text = "Build!";

                                // Set action lock to false, due to domain setters
                                SetActionLock(false);

                                // This is never reset, so every later click takes the save path.
                                onBuildScene = true;
                            }
                        }
                    });

                // The button starts locked, and the controllers unlock it only when their text
                // input reaches three characters. btnImage must already be assigned when this
                // runs.
                SetActionLock(false);

                // Init level controller
                GameObject.Find("LevelManager").GetComponent<LevelManager>().Init();

                // Init builders
                GetComponent<DomainController>().Init();
                // Both controllers read CT and call the setters during Init, so they must run
                // after Instance and every preview field are assigned. CompanyController's default
                // selections then overwrite the defaults set above.
                GetComponent<CompanyController>().Init();
            }
        }

        /// <summary>
        /// Locks or unlocks the Action Button.
        /// </summary>
        public void SetActionLock(bool isUnlocked)
        {
            isActionUnlocked = isUnlocked;

            // Lock
            if (isUnlocked)
            {
                btnImage.color = unlockedColor;
            }
            else
            {
                btnImage.color = lockedColor;
            }
        }

        /// <summary>
        /// Gets the canvas' transform.
        /// </summary>
        public Transform CT
        {
            // Valid only after Awake has found the canvas; the controllers use it to locate their
            // panels.
            get { return canvas.transform; }
        }

        #region Domain

        /// <summary>
        /// The index must lie within lc.shape; CompanyController offers 0 to 8.
        /// </summary>
        public void SetShape(byte index)
        {
            barShape.sprite = lc.shape[index];
            webShape.sprite = lc.shape[index];
            wd.Shape = index;
        }

        public void SetShapeColor(byte index)
        {
            barShape.color = GetColor(index);
            webShape.color = GetColor(index);
            wd.ShapeColor = index;
        }

        /// <summary>
        /// Receives the name plus its extension from DomainController and prefixes the https
        /// scheme, so both the shown text and wd.Domain include it.
        /// </summary>
        public void SetDomain(string name)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("https://");
            sb.Append(name);

            string domainS = sb.ToString();
            domain.text = domainS;
            wd.Domain = domainS;
        }
        #endregion

        #region Company
        public void SetFigure(byte index)
        {
            barFigure.sprite = lc.figure[index];
            webFigure.sprite = lc.figure[index];

            // Set size
            barFigure.SetNativeSize();
            webFigure.SetNativeSize();

            wd.Figure = index;
        }

        public void SetFigureColor(byte index)
        {
            barFigure.color = GetColor(index);
            webFigure.color = GetColor(index);
            wd.FigureColor = index;
        }

        /// <summary>
        /// A single space is prepended, so the input Acme is shown and stored as " Acme".
        /// </summary>
        public void SetName(string name)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" ");
            sb.Append(name);

            string n = sb.ToString();
            companyName.text = n;
            wd.Name = n;
        }
        #endregion

        /// <summary>
        /// Palette shared by both colour pickers, which offer indices 0 to 20. Any other index, for
        /// example 21, returns fully transparent black with alpha 0.
        /// </summary>
        public Color32 GetColor(byte index)
        {
            switch (index)
            {
                case 0:
                    return new Color32(255, 255, 255, 255);
                case 1:
                    return new Color32(0, 0, 0, 255);
                case 2:
                    return new Color32(110, 110, 110, 255);
                case 3:
                    return new Color32(251, 221, 0, 255);
                case 4:
                    return new Color32(251, 176, 64, 255);
                case 5:
                    return new Color32(241, 90, 41, 255);
                case 6:
                    return new Color32(237, 28, 36, 255);
                case 7:
                    return new Color32(123, 19, 21, 255);
                case 8:
                    return new Color32(0, 174, 239, 255);
                case 9:
                    return new Color32(0, 86, 145, 255);
                case 10:
                    return new Color32(46, 49, 146, 255);
                case 11:
                    return new Color32(168, 207, 56, 255);
                case 12:
                    return new Color32(0, 166, 81, 255);
                case 13:
                    return new Color32(0, 91, 13, 255);
                case 14:
                    return new Color32(237, 140, 186, 255);
                case 15:
                    return new Color32(221, 11, 132, 255);
                case 16:
                    return new Color32(102, 45, 145, 255);
                case 17:
                    return new Color32(194, 181, 155, 255);
                case 18:
                    return new Color32(196, 154, 108, 255);
                case 19:
                    return new Color32(60, 36, 21, 255);
                case 20:
                    return new Color32(65, 65, 65, 255);
                default:
                    return new Color32(0, 0, 0, 0);
            }
        }


        private GameObject canvas;
        private Image barShape;
        private Image barFigure;
        private Image webShape;
        private Image webFigure;
        private Image btnImage;
        private Text domain;
        private Text companyName;

        /// <summary>
        /// Same two colours as the controllers' selection highlights. The button shows
        /// unlockedColor only while isActionUnlocked is true.
        /// </summary>
        private Color32 unlockedColor = new Color32(68, 133, 38, 255);
        private Color32 lockedColor = new Color32(70, 77, 67, 255);

        private bool isActionUnlocked;
        private bool onBuildScene;

        private WebData wd;
        private LogoContainer lc;
    }
}
