using System;
using System.Globalization;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using OBRETIX.ItemContent.Editable;
using OBRETIX.ItemContent.Market;
using OBRETIX.ItemContent.Upgradeable;

namespace OBRETIX
{
    /// <summary>
    /// The game scene's state: coins, diamonds and what the lists publish, the income, the top bar,
    /// the mask and the notice. Its Start starts every list controller.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance = null;

        /// <summary>
        /// Raised with the index of the tab that was clicked (0 to 3).
        /// </summary>
        public event UnityAction<byte> OnListSelected;

        /// <summary>
        /// The setter adds the value given, so a negative value withdraws; the balance never goes
        /// past Capacity.
        /// </summary>
        public double Coin
        {
            get { return coin; }
            set { coin = Math.Min(coin + value, Capacity); }
        }

        /// <summary>
        /// The setter adds the value given, so a negative value withdraws.
        /// </summary>
        public int Diamond
        {
            get { return diamond; }
            set { diamond += value; }
        }

        public double TotalHits { get; set; }
        public double Capacity { get; set; }
        public double BonusHits { get; set; }
        public double BonusRefresh { get; set; }

        /// <summary>
        /// Coins per hit, the sum of the ads.
        /// </summary>
        public float SetRPH { set { rph = value; } }

        /// <summary>
        /// Hits per click, from the refresher.
        /// </summary>
        public double SetRH { set { rh = value; } }

        public bool IsAdsRemoved { get; set; }
        public bool IsGameRated { get; set; }
        public bool IsTwitterFollowed { get; set; }
        public bool IsFacebookLiked { get; set; }

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            // These child indexes fix the canvas layout, read before any panel is moved last.
            Transform canvas = GameObject.FindWithTag("Canvas").transform;
            Transform topBar = canvas.GetChild(0);
            Transform web = canvas.GetChild(1);
            Transform tabs = canvas.GetChild(5);
            coinText = topBar.GetChild(0).GetComponent<Text>();
            diamondText = topBar.GetChild(1).GetComponent<Text>();
            hitsText = topBar.GetChild(2).GetComponent<Text>();
            options = canvas.GetChild(2).gameObject;
            notice = canvas.GetChild(6);
            mask = canvas.GetChild(7);

            AddClick(web, delegate { Coin = rh * (1 + BonusRefresh) * (1 + rph); });
            for (byte i = 0; i < 4; i++)
            {
                byte index = i;
                AddClick(tabs.GetChild(index), delegate { OnListSelected(index); });
            }
            AddClick(mask, CloseMask);

            ShowWeb(web.GetChild(0));

            // Capacity and hits are published before GameController loads the coins, the flags
            // before IAPController reads them; the order also numbers the rows.
            FindObjectOfType<CapacityController>().Init();
            FindObjectOfType<RefresherController>().Init();
            FindObjectOfType<AdsController>().Init();
            FindObjectOfType<BandwidthController>().Init();
            FindObjectOfType<ChipController>().Init();
            FindObjectOfType<HitsController>().Init();
            FindObjectOfType<BackgroundController>().Init();
            FindObjectOfType<HeaderController>().Init();
            GetComponent<GameController>().Init();
            FindObjectOfType<DiamondController>().Init();
            FindObjectOfType<IAPController>().Init();

            OnListSelected(0);
        }

        private void Update()
        {
            Coin = TotalHits * (1 + BonusHits) * (1 + rph) * Time.deltaTime;

            coinText.text = NumStr(Coin);
            diamondText.text = NumStr(Diamond);
            hitsText.text = NumStr(TotalHits * (1 + BonusHits));
        }

        /// <summary>
        /// Below 1000 at most two decimals, then K, M, B and T, and from 1E15 E-notation.
        /// </summary>
        public string NumStr(double number)
        {
            if (number >= 1E15)
            {
                return number.ToString("0.##E+0", CultureInfo.InvariantCulture);
            }

            string[] units = { "", "K", "M", "B", "T" };
            byte unit = 0;
            while (number >= 1000)
            {
                number /= 1000;
                unit++;
            }

            return number.ToString("0.##", CultureInfo.InvariantCulture) + units[unit];
        }

        /// <summary>
        /// Shows the mask on top; a click on it closes the mask, the options and the notice.
        /// </summary>
        public void EnableMask()
        {
            mask.SetAsLastSibling();
            mask.gameObject.SetActive(true);
        }

        /// <summary>
        /// A null label hides its button; No closes the notice, Yes closes it and runs the action.
        /// </summary>
        public void NewNotice(string title, string subtitle, string no, string yes, UnityAction action)
        {
            EnableMask();

            notice.GetChild(0).GetComponent<Text>().text = title;
            notice.GetChild(1).GetComponent<Text>().text = subtitle;
            SetNoticeButton(notice.GetChild(2), no, null);
            SetNoticeButton(notice.GetChild(3), yes, action);

            notice.SetAsLastSibling();
            notice.gameObject.SetActive(true);
        }

        private void SetNoticeButton(Transform tr, string label, UnityAction action)
        {
            tr.gameObject.SetActive(label != null);
            tr.GetChild(0).GetComponent<Text>().text = label;

            tr.GetComponent<Button>().onClick.RemoveAllListeners();
            AddClick(tr, CloseMask);
            if (action != null)
            {
                tr.GetComponent<Button>().onClick.AddListener(action);
            }
        }

        private void CloseMask()
        {
            mask.gameObject.SetActive(false);
            options.SetActive(false);
            notice.gameObject.SetActive(false);
        }

        private void AddClick(Transform tr, UnityAction action)
        {
            Button button = tr.GetComponent<Button>();
            button.onClick.AddListener(SoundController.Instance.PlayClick);
            button.onClick.AddListener(action);
        }

        /// <summary>
        /// Shows the site built in scene 1 in the web header.
        /// </summary>
        private void ShowWeb(Transform header)
        {
            WebData wd = PlayerData.Instance.Load("WebData") as WebData;
            LogoContainer lc = GetComponent<LogoContainer>();

            Image shape = header.GetChild(0).GetComponent<Image>();
            Image figure = shape.transform.GetChild(0).GetComponent<Image>();
            shape.sprite = lc.shape[wd.Shape];
            shape.color = ItemContent.Editable.List.GetColor(wd.ShapeColor);
            figure.sprite = lc.figure[wd.Figure];
            figure.color = ItemContent.Editable.List.GetColor(wd.FigureColor);

            header.GetChild(1).GetComponent<Text>().text = wd.Name;
            header.GetChild(2).GetComponent<Text>().text = wd.Domain;
        }

        private double coin;
        private int diamond;
        private float rph;
        private double rh;

        private Text coinText;
        private Text diamondText;
        private Text hitsText;
        private GameObject options;
        private Transform notice;
        private Transform mask;
    }
}
