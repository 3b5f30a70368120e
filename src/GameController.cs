using System;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace OBRETIX
{
    /// <summary>
    /// Loads and saves GameData and grants offline income when the game starts.
    /// </summary>
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Inits options.
        /// </summary>
        public void Init()
        {
            // Load all data
            Load();

            // Load canvas
            Transform canvasTransform = GameObject.FindWithTag("Canvas").transform;

            // The first panel of canvas contains all the short-options
            Transform bt = canvasTransform.GetChild(0).GetChild(3);

            // The notification panel
            otr = canvasTransform.GetChild(2);
            
            // Options btn event
            bt.GetComponent<Button>().onClick.AddListener(delegate { OptionsEvent(); });
            bt.GetComponent<Button>().onClick.AddListener(SoundController.Instance.PlayClick);
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameManager.Instance.NewNotice(TextReader.GetString("Notice/Exit/Title"),
                    TextReader.GetString("Notice/Exit/Subtitle"),
                    TextReader.GetString("Notice/General/No"),
                    TextReader.GetString("Notice/General/Yes"),
                    new UnityAction(delegate { Application.Quit(); }));
            }
        }
        
        /// <summary>
        /// Saving on pause covers mobile apps being closed from the background without
        /// OnApplicationQuit.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            // If the player has paused the game
            if (pauseStatus)
            {
                Save();
            }
        }

        private void OnApplicationQuit()
        {
            Save();
        }

        private void Save()
        {
            g.Coin = GameManager.Instance.Coin;
            g.Diamond = GameManager.Instance.Diamond;
            g.IsAdsRemoved = GameManager.Instance.IsAdsRemoved;
            g.IsGameRated = GameManager.Instance.IsGameRated;
            g.IsTwitterFollowed = GameManager.Instance.IsTwitterFollowed;
            g.IsFacebookLiked = GameManager.Instance.IsFacebookLiked;
            // Stamps the save time; Load uses it to measure offline time.
            g.LastLogin = DateTime.Now;

            // Save data
            PlayerData.Instance.Save("GameData", g);
        }

        private void Load()
        {
            // Load Data if any
            if (PlayerData.Instance.Load("GameData") != null)
            {
                // The second Load call can be avoided by keeping the first result.
                g = PlayerData.Instance.Load("GameData") as GameData;
            }

            // If no data is available, it must to be the first time play scenario
            else
            {
                // First-run defaults: 4 coins, 50 diamonds.
                g = new GameData();
                g.Coin = 4;
                g.Diamond = 50;
                g.IsAdsRemoved = false;
                g.LastLogin = DateTime.Now;
            }

            // Init money and others from loaded data
            GameManager.Instance.Coin = g.Coin;
            GameManager.Instance.Diamond = g.Diamond;
            GameManager.Instance.IsAdsRemoved = g.IsAdsRemoved;
            GameManager.Instance.IsGameRated = g.IsGameRated;
            GameManager.Instance.IsTwitterFollowed = g.IsTwitterFollowed;
            GameManager.Instance.IsFacebookLiked = g.IsFacebookLiked;

            // Get offline coins
            System.TimeSpan duration = DateTime.Now - g.LastLogin;
            // Income is minutes away times TotalHits, e.g. 30 minutes at 2 hits gives 60.
            double calc = duration.TotalMinutes * GameManager.Instance.TotalHits;

            // If it's greater or equal to 1 then warn
            if (calc >= 1)
            {
                // The Coin setter adds the offline amount to the loaded balance, up to capacity.
                GameManager.Instance.Coin = calc;

                GameManager.Instance.NewNotice(TextReader.GetString("Notice/OfflineIncome/Title"),
                    string.Format(TextReader.GetString("Notice/OfflineIncome/Subtitle"), GameManager.Instance.NumStr(calc)),
                    null,
                    null,
                    null);
            }
        }

        private void OptionsEvent()
        {
            // Trigger mask
            GameManager.Instance.EnableMask();

            // Enable options
            otr.SetAsLastSibling();
            // SetAsLastSibling draws the panel above the mask enabled just before.
            otr.gameObject.SetActive(true);
        }

        private Transform otr;

        // Components
        private GameData g;
    }
}
