/*
 * Builds the market screen's rows and handles their buttons. Init gets the IAPList and Purchaser
 * components from the same object, adds one row per index through PopulateList, then hides each of
 * the first three rows whose GameManager flag is already set and relabels the others. Each row's
 * button calls ActionButtonEvent with its index. Indexes 0 to 2 open an outside page, pass 50 to
 * the Diamond setter, set a flag and hide the row. Indexes 3 to 7 pass index minus three to
 * Purchaser.BuyDiamond. Rows are kept in index order, and the hiding in Init relies on that order.
 */
using UnityEngine;
using UnityEngine.UI;
using WT.StoreAudioContent;
using System.Collections.Generic;
using System;


namespace OBRETIX.ItemContent.Market
{
    sealed class IAPController : MonoBehaviour
    {
        /// <summary>
        /// Rows in creation order, so element[i] is the row for index i.
        /// </summary>
        List<GameObject> element;
        IAPPrinter ip;
        IAPList l;

        Purchaser purchaser;


        void ActionButtonEvent(Transform tr, byte index)
        {
            switch (index)
            {
                case 0:
                    // Every platform other than Android takes the else branch and gets the iOS
                    // store scheme.
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        Application.OpenURL("market://details?id=YOUR_PACKAGE_ID");
                    }
                    else
                    {
                        Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_ID");
                    }
                    // The reward is granted and the flag is set as soon as the page is opened. On
                    // the next Init, the flag hides this row.
                    GameManager.Instance.Diamond = 50;
                    GameManager.Instance.IsGameRated = true;
                    tr.gameObject.SetActive(false);
                    break;
                case 1:
                    Application.OpenURL("https://www.twitter.com/WebTycoonGame/");
                    GameManager.Instance.Diamond = 50;
                    GameManager.Instance.IsTwitterFollowed = true;
                    tr.gameObject.SetActive(false);
                    break;
                case 2:
                    Application.OpenURL("https://www.facebook.com/WebTycoonGame/");
                    GameManager.Instance.Diamond = 50;
                    GameManager.Instance.IsFacebookLiked = true;
                    tr.gameObject.SetActive(false);
                    break;
                case 3:
                    // Indexes 3 to 7 map to products 0 to 4 of BuyDiamond.
                    purchaser.BuyDiamond(0);
                    break;
                case 4:
                    purchaser.BuyDiamond(1);
                    break;
                case 5:
                    purchaser.BuyDiamond(2);
                    break;
                case 6:
                    purchaser.BuyDiamond(3);
                    break;
                case 7:
                    purchaser.BuyDiamond(4);
                    break;
                // Indexes above 7 do nothing.
                default:
                    break;
            }
        }

        void PopulateList()
        {
            for (byte i = 0; i < IAPConstants.Max; i++)
            {
                // Per-iteration copy of the loop variable. A for loop shares one i across
                // iterations, so capturing i would hand every delegate the value left after the
                // loop.
                byte index = i;
                GameObject el = l.AddElement();
                Transform tr = el.transform;

                // Removes one child under child 3 and the row's own Button component. Only the
                // action button keeps a handler, which is set just below.
                Destroy(tr.GetChild(3).GetChild(2).gameObject);
                Destroy(tr.GetComponent<Button>());
                l.SetActionButtonTitle(tr);
                l.SetActionButtonEvent(tr, delegate { ActionButtonEvent(tr, index); });
                l.SetSubtitle(tr, ip.GetSubtitle(index));
                l.SetActionButtonCost(tr, ip.GetCost(index));

                // Market rows are shown at once and do not wait on any condition.
                el.SetActive(true);
                element.Add(el);
            }
        }


        public void Init()
        {
            l = GetComponent<IAPList>();
            ip = new IAPPrinter();
            purchaser = GetComponent<Purchaser>();

            element = new List<GameObject>();


            // The list is initialized before PopulateList adds any row.
            l.Init(Currencies.NONE);
            PopulateList();


            // Rows 0, 1 and 2 match the rate, Twitter and Facebook cases of ActionButtonEvent. A
            // finished action hides its row; otherwise the Buy title from PopulateList is replaced
            // with the localized Use text.
            if (GameManager.Instance.IsGameRated)
            {
                element[0].SetActive(false);
            }
            else
            {
                element[0].transform.GetChild(3).GetChild(0).GetComponent<Text>().text = TextReader.GetString("ItemContent/General/Use");                                
            }
            if (GameManager.Instance.IsTwitterFollowed)
            {
                element[1].SetActive(false);
            }
            else
            {
                element[1].transform.GetChild(3).GetChild(0).GetComponent<Text>().text = TextReader.GetString("ItemContent/General/Use");
            }
            if (GameManager.Instance.IsFacebookLiked)
            {
                element[2].SetActive(false);
            }
            else
            {
                element[2].transform.GetChild(3).GetChild(0).GetComponent<Text>().text = TextReader.GetString("ItemContent/General/Use");
            }
        }
    }
}
