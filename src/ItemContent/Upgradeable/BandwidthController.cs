/*
 * Runs the bandwidth upgrade list and keeps GameManager.BonusHits in step with owned levels. Init
 * loads saved levels and initializes the list. PopulateList then adds each item's full rate
 * divided by 100 to BonusHits. Each purchase levels an item and adds one level's rate divided by
 * 100. Update reveals rows in index order once GameManager.Capacity reaches their base cost, and
 * it locks or unlocks buttons by coin balance. Levels are saved under BandwidthContent on pause
 * and on quit.
 */
using UnityEngine;
using System.Collections.Generic;


namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class BandwidthController : MonoBehaviour
    {
        List<Master> item;
        List<GameObject> element;
        /// <summary>
        /// Caches each row's lock state so SetActionButtonLock runs only on a change.
        /// </summary>
        List<bool> upgradeLock;
        BandwidthPrinter p;
        BandwidthCalculator c;
        BandwidthUpgrade u;       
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
            // At level 25 GetType returns CANT, which has no case, so presses on a maxed row do
            // nothing.
            switch (u.GetType(item[index].Level))
            {
                case Type.UNLOCK:
                    if (u.Purchasable(c.GetCost(item[index].Level, index)))
                    {
                        // After LevelUp, the row shows the next level's cost, and the accrual text
                        // is one level's rate.
                        u.LevelUp(item[index], c.GetCost(item[index].Level, index));
                        l.SetSubtitle(tr, p.GetSubtitle(item[index].Level, c.GetRate(item[index].Level, index)));
                        l.SetActionButtonType(tr, u.GetType(item[index].Level));
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item[index].Level, index)), p.GetAccrual(c.GetRate(1, index)));
                        // Adds one level's rate divided by 100, so 5% is added as 0.05.
                        GameManager.Instance.BonusHits += c.GetRate(item[index].Level, index) / 100f;
                    }
                    break;
                case Type.UPGRADE:
                    if (u.Purchasable(c.GetCost(item[index].Level, index)))
                    {
                        u.LevelUp(item[index], c.GetCost(item[index].Level, index));
                        l.SetSubtitle(tr, p.GetSubtitle(item[index].Level, c.GetRate(item[index].Level, index)));
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item[index].Level, index)), p.GetAccrual(c.GetRate(1, index)));
                        // 25 is the cap that BandwidthUpgrade reports as CANT.
                        if (item[index].Level == 25)
                        {
                            l.SetActionButtonType(tr, Type.CANT);
                        }
                        // Adds only the newly bought level's share; for index 1 that is 2.5 / 100
                        // = 0.025.
                        GameManager.Instance.BonusHits += c.GetRate(1, index) / 100f;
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
                
                l.SetActionButtonEvent(tr, delegate { ActionButtonEvent(tr, index); });
                l.SetSubtitle(tr, p.GetSubtitle(lvl, c.GetRate(lvl, index)));
                l.SetActionButtonType(tr, u.GetType(lvl));
                l.SetActionButtonText(tr, p.GetCost(c.GetCost(lvl, index)), p.GetAccrual(c.GetRate(1, index)));
                // Adds the whole owned rate; index 1 at level 4 adds 10 / 100 = 0.1. This is the
                // only place that counts owned levels at startup, so it must run once per load.
                GameManager.Instance.BonusHits += c.GetRate(item[index].Level, index) / 100f;
                upgradeLock.Add(false);
                element.Add(el);
            }
        }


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
            PlayerData.Instance.Save("BandwidthContent", item);
        }        
        void Load()
        {
            if (PlayerData.Instance.Load("BandwidthContent") != null)
            {
                item = PlayerData.Instance.Load("BandwidthContent") as List<Master>;

                // Pads a short save with level-0 items up to BandwidthConstants.Max.
                while (item.Count != BandwidthConstants.Max)
                {
                    item.Add(new Master());
                }
            }
            else
            {
                // A fresh game owns no bandwidth item, so every row starts as UNLOCK.
                item = new List<Master>();
                for (byte i = 0; i < BandwidthConstants.Max; i++)
                {
                    item.Add(new Master());
                }
            }
        }


        public void Init()
        {
            p = new BandwidthPrinter();
            c = new BandwidthCalculator();
            u = new BandwidthUpgrade();
            l = GetComponent<EffectiveList>();

            element = new List<GameObject>();
            upgradeLock = new List<bool>();

            // item must be loaded before PopulateList, which reads it and adds to BonusHits.
            Load();

            l.Init(Currencies.COIN);
            PopulateList();
        }
    }
}
