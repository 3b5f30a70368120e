/*
 * Shows one hits item per saved entry in an AssetList, locks or unlocks each buy button against
 * its current cost, and applies purchases. Init builds the helpers, Load restores levels under
 * "HitsContent", and PopulateList creates the rows. The lists item, element and upgradeLock stay
 * index-aligned. The effect is not accumulated: after each purchase and at the end of Init,
 * GameManager.Instance.TotalHits is overwritten with the sum of GetHits over all items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class HitsController : MonoBehaviour
    {
        List<Master> item;
        List<GameObject> element;
        /// <summary>
        /// Last lock state per row, so the button lock is changed only when purchasability flips.
        /// </summary>
        List<bool> upgradeLock;

        HitsPrinter p;
        HitsCalculator c;
        HitsUpgrade u;
        AssetList l;

        void Update()
        {
            // 자원을 소모하고 레벨업 하는 구조입니다.
            for (byte i = 0; i < item.Count; i++)
            {
                // Needs Init to have run, since item and element are indexed here.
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
                    else if (!upgradeLock[i])
                    {
                        l.SetActionButtonLock(element[i].transform, true);
                        upgradeLock[i] = true;
                    }
                }
                else if (GameManager.Instance.Capacity >= c.GetCost(0, i))
                {
                    // A hidden row appears once Capacity covers its level-0 cost. The first row
                    // that can't appear stops the loop, so rows show in list order.
                    element[i].SetActive(true);
                }
                else break;
            }
        }

        void ActionButtonEvent(Transform tr, byte index)
        {
            // Clicks on a CANT row fall through both cases and do nothing.
            switch (u.GetType(item[index].Level))
            {
                case Type.UNLOCK:
                    if (u.Purchasable(c.GetCost(item[index].Level, index)))
                    {
                        u.LevelUp(item[index], c.GetCost(item[index].Level, index));
                        l.SetSubtitle(tr, p.GetSubtitle(item[index].Level, c.GetHits(item[index].Level, index)));
                        l.SetActionButtonType(tr, u.GetType(item[index].Level));
                        // The accrual label shows what the next level adds, computed from the
                        // level just reached.
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item[index].Level, index)), p.GetAccrual(c.GetAccrual(item[index].Level, index)));
                        GameManager.Instance.TotalHits = GetTotalHits;
                    }
                    break;
                case Type.UPGRADE:
                    if (u.Purchasable(c.GetCost(item[index].Level, index)))
                    {
                        u.LevelUp(item[index], c.GetCost(item[index].Level, index));
                        l.SetSubtitle(tr, p.GetSubtitle(item[index].Level, c.GetHits(item[index].Level, index)));
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item[index].Level, index)), p.GetAccrual(c.GetAccrual(item[index].Level, index)));
                        // 1000 is the level HitsUpgrade.GetType reports as CANT, so the button is
                        // removed at the cap.
                        if (item[index].Level == 1000) l.SetActionButtonType(tr, Type.CANT);
                        // Assigned rather than added, so recomputing from all levels keeps
                        // TotalHits consistent however often it runs.
                        GameManager.Instance.TotalHits = GetTotalHits;
                    }
                    break;
            }
        }

        void PopulateList()
        {
            for (byte i = 0; i < item.Count; i++)
            {
                var level = item[i].Level;
                // Copied so each button's delegate keeps its own index instead of the shared loop
                // variable.
                var index = i;

                var element = l.AddElement();
                var tr = element.transform;

                l.SetActionButtonEvent(tr, delegate
                {
                    ActionButtonEvent(tr, index);
                });

                l.SetSubtitle(tr, p.GetSubtitle(level, c.GetHits(level, index)));
                l.SetActionButtonType(tr, u.GetType(level));
                l.SetActionButtonText(tr, p.GetCost(c.GetCost(level, index)), p.GetAccrual(c.GetAccrual(item[index].Level, index)));
                upgradeLock.Add(false);
                this.element.Add(element);
            }
        }

        /// <summary>
        /// Total hits of all items at their current levels; for example, items at levels 0 and 2
        /// give 0 + GetHits(2, 1).
        /// </summary>
        double GetTotalHits
        {
            get
            {
                var hits = 0.0;
                for (byte i = 0; i < item.Count; i++)
                    hits += c.GetHits(item[i].Level, i);
                return hits;
            }
        }

        #region Save And Load
        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus) Save();
        }

        void OnApplicationQuit()
        {
            Save();
        }

        void Save()
        {
            PlayerData.Instance.Save("HitsContent", item);
        }

        void Load()
        {
            if (PlayerData.Instance.Load("HitsContent") != null)
            {
                // A shorter saved list is padded with level-0 items up to HitsConstants.Max.
                item = PlayerData.Instance.Load("HitsContent") as List<Master>;
                while (item.Count != HitsConstants.Max) item.Add(new Master());
            }
            else
            {
                item = new List<Master>();
                for (byte i = 0; i < HitsConstants.Max; i++) item.Add(new Master());
            }
        }
        #endregion

        public void Init()
        {
            p = new HitsPrinter();
            c = new HitsCalculator();
            u = new HitsUpgrade();
            l = GetComponent<AssetList>();
            element = new List<GameObject>();
            upgradeLock = new List<bool>();

            // Load must come before PopulateList and GetTotalHits, which both read item.
            Load();

            l.Init(Currencies.COIN);
            PopulateList();

            GameManager.Instance.TotalHits = GetTotalHits;
        }
    }
}
