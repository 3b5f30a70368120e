/*
 * Runs the ads upgrade list. Init builds the helpers, loads saved levels, shows the canvas object
 * for each owned ad, adds one row per item and hands the summed yield to GameManager.SetRPH. Each
 * frame, Update reveals rows in index order once GameManager.Capacity reaches an item's level-0
 * cost, and it locks or unlocks buttons by coin balance. A button press levels the item, refreshes
 * its row and republishes the total. Levels are saved under the AdsContent key on pause and on
 * quit.
 */
using UnityEngine;
using System.Collections.Generic;


namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class AdsController : MonoBehaviour
    {
        /// <summary>
        /// Saved level per item; index i matches element[i], upgradeLock[i] and the i-th child of
        /// adstr.
        /// </summary>
        List<Master> item;
        List<GameObject> element;
        /// <summary>
        /// Last lock state sent to each row, so SetActionButtonLock is called only when
        /// purchasability changes, not every frame.
        /// </summary>
        List<bool> upgradeLock;
        AdsPrinter p;
        AdsCalculator c;
        AdsUpgrade u;
        /// <summary>
        /// Parent whose children are switched on one per owned ad, matched by item index.
        /// </summary>
        Transform adstr;
        EffectiveList l;


        void Update()
        {
            for (byte i = 0; i < item.Count; i++)
            {
                if (element[i].activeInHierarchy)
                {
                    if (u.Purchasable(c.GetCost(item[i].Level, i)))
                    {
                        if (upgradeLock[i])
                        {                           
                            l.SetActionButtonLock(element[i].transform, false);
                            upgradeLock[i] = false;
                        }
                    }
                    else
                    {
                        if (!upgradeLock[i])
                        {                           
                            l.SetActionButtonLock(element[i].transform, true);
                            upgradeLock[i] = true;
                        }
                    }                    
                }
                else if (GameManager.Instance.Capacity >= c.GetCost(0, i))
                {
                    element[i].SetActive(true);
                }
                else
                {
                    break;
                }
            }
        }
        void ActionButtonEvent(Transform tr, byte index)
        {
            // At level 10 GetType returns CANT, which has no case, so a maxed row ignores presses.
            switch (u.GetType(item[index].Level))
            {
                case Type.UNLOCK:
                    if (u.Purchasable(c.GetCost(item[index].Level, index)))
                    {
                        // LevelUp raises Level first, so the cost, subtitle and type set below
                        // describe the next level. The accrual text uses level 1, which is the
                        // gain of one more level.
                        u.LevelUp(item[index], c.GetCost(item[index].Level, index));
                        l.SetSubtitle(tr, p.GetSubtitle(item[index].Level, c.GetRPH(item[index].Level, index)));
                        l.SetActionButtonType(tr, u.GetType(item[index].Level));
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item[index].Level, index)), p.GetAccrual(c.GetRPH(1, index)));
                        // The total over all items is recomputed and handed to GameManager after
                        // each purchase.
                        GameManager.Instance.SetRPH = GetRPH;
                        // Shows this ad's object on the canvas once it is owned.
                        adstr.GetChild(index).gameObject.SetActive(true);
                    }
                    break;
                case Type.UPGRADE:
                    if (u.Purchasable(c.GetCost(item[index].Level, index)))
                    {
                        u.LevelUp(item[index], c.GetCost(item[index].Level, index));
                        l.SetSubtitle(tr, p.GetSubtitle(item[index].Level, c.GetRPH(item[index].Level, index)));
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item[index].Level, index)), p.GetAccrual(c.GetRPH(1, index)));                        
                        // Level 10 is the cap that AdsUpgrade reports as CANT. The type is
                        // switched here because this branch does not otherwise update it.
                        if (item[index].Level == 10)
                        {
                            l.SetActionButtonType(tr, Type.CANT);
                        }
                        GameManager.Instance.SetRPH = GetRPH;
                    }
                    break;
            }
        }
        void PopulateList()
        {
            for (byte i = 0; i < item.Count; i++)
            {
                byte index = i;
                ushort lvl = item[index].Level;
                GameObject el = l.AddElement();
                Transform tr = el.transform;

                // Rows are not activated here; Update shows them once capacity allows.
                l.SetActionButtonEvent(tr, delegate { ActionButtonEvent(tr, index); });
                l.SetSubtitle(tr, p.GetSubtitle(lvl, c.GetRPH(lvl, index)));
                l.SetActionButtonType(tr, u.GetType(lvl));
                l.SetActionButtonText(tr, p.GetCost(c.GetCost(lvl, index)), p.GetAccrual(c.GetRPH(1, index)));
                upgradeLock.Add(false);
                element.Add(el);
            }
        }


        /// <summary>
        /// Sum of lvl × per-level yield over all items. Unowned items at level 0 add nothing.
        /// </summary>
        float GetRPH
        {
            get
            {
                float RPH = 0f;

                for (byte i = 0; i < item.Count; i++)
                {
                    RPH += c.GetRPH(item[i].Level, i);
                }

                return RPH;
            }
        }


        /// <summary>
        /// Saves only when the app pauses, not when it resumes.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                Save();
            }
        }
        void OnApplicationQuit()
        {
            Save();
        }
        void Save()
        {
            PlayerData.Instance.Save("AdsContent", item);
        }
        void Load()
        {
            if (PlayerData.Instance.Load("AdsContent") != null)
            {
                // A saved list shorter than AdsConstants.Max is padded with new level-0 items, so
                // every index has an entry.
                item = PlayerData.Instance.Load("AdsContent") as List<Master>;

                while (item.Count != AdsConstants.Max)
                {
                    item.Add(new Master());
                }
            }
            else
            {
                item = new List<Master>();
                for (byte i = 0; i < AdsConstants.Max; i++)
                {
                    item.Add(new Master());
                }
                // A fresh game starts with the first ad already owned at level 1.
                item[0].Level = 1;
            }            
        }


        public void Init()
        {
            p = new AdsPrinter();
            c = new AdsCalculator();
            u = new AdsUpgrade();
            l = GetComponent<EffectiveList>();

            element = new List<GameObject>();
            upgradeLock = new List<bool>();

            // Child 1 of child 1 under the object tagged Canvas; the tag and this path must match
            // the scene.
            adstr = GameObject.FindWithTag("Canvas").transform.GetChild(1).GetChild(1);     

            // Load must come before the loops below, which read item.
            Load();

            for (byte i = 0; i < item.Count; i++)
            {
                if (item[i].Level > 0)
                {
                    adstr.GetChild(i).gameObject.SetActive(true);
                }
            }

            l.Init(Currencies.COIN);
            PopulateList();

            // Publishes the starting total so GameManager has a value before any purchase.
            GameManager.Instance.SetRPH = GetRPH;
        }
    }
}
