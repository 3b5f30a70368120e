/*
 * Shows one chip per saved entry in an EffectiveList, keeps each row's buy button locked or
 * unlocked against its current cost, and applies purchases. Init creates the printer, calculator
 * and upgrade helpers, loads the saved levels, then builds the rows. The lists item, element and
 * upgradeLock are filled in the same order, so index i means the same chip in all three. Each
 * purchase reads cost and rate from ChipCalculator, calls LevelUp, redraws the row from the new
 * Level and adds to GameManager.Instance.BonusRefresh. Levels are saved under "ChipContent" when
 * the app pauses or quits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class ChipController : MonoBehaviour
    {
        /// <summary>
        /// Saved chip levels, one Master per chip, padded by Load to ChipConstants.Max entries.
        /// </summary>
        List<Master> item;
        List<GameObject> element;
        /// <summary>
        /// Last lock state sent to each row's button, so SetActionButtonLock runs only when
        /// purchasability changes rather than every frame.
        /// </summary>
        List<bool> upgradeLock;

        ChipPrinter p;
        ChipCalculator c;
        ChipUpgrade u;
        EffectiveList l;

        /// <summary>
        /// Runs every frame and needs Init to have run first, since it indexes item and element.
        /// </summary>
        void Update()
        {
            // 자원을 소모하고 레벨업 하는 구조입니다.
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
                    else if (!upgradeLock[i])
                    {
                        l.SetActionButtonLock(element[i].transform, true);
                        upgradeLock[i] = true;
                    }
                }
                else if (GameManager.Instance.Capacity >= c.GetCost(0, i))
                {
                    // A hidden row is shown once Capacity reaches its level-0 cost. The first
                    // hidden row that can't be shown ends the loop, so rows appear in list order.
                    element[i].SetActive(true);
                }
                else break;
            }
        }

        void ActionButtonEvent(Transform tr, byte index)
        {
            // Only UNLOCK and UPGRADE act; a CANT row ignores clicks.
            switch (u.GetType(item[index].Level))
            {
                case Type.UNLOCK:
                    if (u.Purchasable(c.GetCost(item[index].Level, index)))
                    {
                        u.LevelUp(item[index], c.GetCost(item[index].Level, index));
                        l.SetSubtitle(tr, p.GetSubtitle(item[index].Level, c.GetRate(item[index].Level, index)));
                        // Only unlocking changes the button type, from UNLOCK to whatever the new
                        // level gives.
                        l.SetActionButtonType(tr, u.GetType(item[index].Level));
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item[index].Level, index)), p.GetAccrual(c.GetRate(1, index)));
                        // BonusRefresh is a running sum; each purchase adds one level's rate
                        // divided by 100, so a rate of 5 adds 0.05.
                        GameManager.Instance.BonusRefresh += c.GetRate(item[index].Level, index) / 100f;
                    }
                    break;
                case Type.UPGRADE:
                    if (u.Purchasable(c.GetCost(item[index].Level, index)))
                    {
                        u.LevelUp(item[index], c.GetCost(item[index].Level, index));
                        l.SetSubtitle(tr, p.GetSubtitle(item[index].Level, c.GetRate(item[index].Level, index)));
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item[index].Level, index)), p.GetAccrual(c.GetRate(1, index)));
                        // 25 is the level ChipUpgrade.GetType reports as CANT, so the button is
                        // removed at the cap.
                        if (item[index].Level == 25) l.SetActionButtonType(tr, Type.CANT);
                        // Each upgrade adds one level's rate, the same GetRate(1, index) that the
                        // accrual text shows.
                        GameManager.Instance.BonusRefresh += c.GetRate(1, index) / 100f;
                    }
                    break;
            }
        }

        void PopulateList()
        {
            for (byte i = 0; i < item.Count; i++)
            {
                // Copied so each button's delegate keeps its own index; every closure would
                // otherwise share the one for variable.
                var index = i;
                var level = item[index].Level;

                var element = l.AddElement();
                var tr = element.transform;

                l.SetActionButtonEvent(tr, delegate
                {
                    ActionButtonEvent(tr, index);
                });

                l.SetSubtitle(tr, p.GetSubtitle(level, c.GetRate(level, index)));
                l.SetActionButtonType(tr, u.GetType(level));
                l.SetActionButtonText(tr, p.GetCost(c.GetCost(level, index)), p.GetAccrual(c.GetRate(1, index)));
                // Restores the bonus of the saved levels at startup, so running PopulateList again
                // would add it a second time.
                GameManager.Instance.BonusRefresh += c.GetRate(item[index].Level, index) / 100f;
                upgradeLock.Add(false);
                this.element.Add(element);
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
            PlayerData.Instance.Save("ChipContent", item);
        }

        void Load()
        {
            if (PlayerData.Instance.Load("ChipContent") != null)
            {
                // A saved list shorter than ChipConstants.Max is padded with level-0 chips,
                // keeping the saved levels of the existing ones.
                item = PlayerData.Instance.Load("ChipContent") as List<Master>;
                while (item.Count != ChipConstants.Max) item.Add(new Master());
            }
            else
            {
                item = new List<Master>();
                for (byte i = 0; i < ChipConstants.Max; i++) item.Add(new Master());
            }
        }
        #endregion

        public void Init()
        {
            p = new ChipPrinter();
            c = new ChipCalculator();
            u = new ChipUpgrade();
            l = GetComponent<EffectiveList>();
            element = new List<GameObject>();
            upgradeLock = new List<bool>();

            // Load must come before PopulateList, which reads item. l.Init must also run before
            // PopulateList adds rows.
            Load();

            l.Init(Currencies.COIN);
            PopulateList();
        }
    }
}
