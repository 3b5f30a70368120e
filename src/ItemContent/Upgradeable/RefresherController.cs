/*
 * Drives a single refresher row in an EffectiveList: one saved Master, one element and one lock
 * flag, with index 0 passed to the calculator throughout. Init loads the level under
 * "RefresherContent", builds and shows the row, then publishes the HPR of that level to
 * GameManager.Instance.SetRH. Each purchase publishes it again. A fresh save starts at level 1, so
 * the row begins past the UNLOCK case and is charged the plain base cost.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class RefresherController : MonoBehaviour
    {
        Master item;
        GameObject element;
        /// <summary>
        /// Last lock state sent to the button, so it is changed only when purchasability flips.
        /// </summary>
        bool upgradeLock;

        RefresherPrinter p;
        RefresherCalculator c;
        RefresherUpgrade u;
        EffectiveList l;

        // 자원을 소비하고 레벨업 하는 구조입니다.
        void Update()
        {
            // Needs Init to have set item and element, since this runs every frame.
            if (u.Purchasable(c.GetCost(item.Level, 0)))
            {
                if (upgradeLock)
                {
                    l.SetActionButtonLock(element.transform, false);
                    upgradeLock = false;
                }
            }
            else if (!upgradeLock)
            {
                l.SetActionButtonLock(element.transform, true);
                upgradeLock = true;
            }
        }

        void ActionButtonEvent(Transform tr)
        {
            // A CANT type falls through both cases and ignores the click.
            switch (u.GetType(item.Level))
            {
                case Type.UNLOCK:
                    if (u.Purchasable(c.GetCost(item.Level, 0)))
                    {
                        u.LevelUp(item, c.GetCost(item.Level, 0));
                        l.SetSubtitle(tr, p.GetSubtitle(item.Level, c.GetHPR(item.Level)));
                        l.SetActionButtonType(tr, u.GetType(item.Level));
                        // The accrual label shows what the next level adds, computed from the
                        // level just reached.
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item.Level, 0)), p.GetAccrual(c.GetAccrual(item.Level)));
                        GameManager.Instance.SetRH = GetRH;
                    }
                    break;
                case Type.UPGRADE:
                    if (u.Purchasable(c.GetCost(item.Level, 0)))
                    {
                        u.LevelUp(item, c.GetCost(item.Level, 0));
                        l.SetSubtitle(tr, p.GetSubtitle(item.Level, c.GetHPR(item.Level)));
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item.Level, 0)), p.GetAccrual(c.GetAccrual(item.Level)));
                        // RefresherUpgrade has no case of its own for 9999, so base.GetType
                        // decides what the button becomes.
                        if (item.Level == 9999) l.SetActionButtonType(tr, u.GetType(item.Level));
                        // Assigned from the current level each time, not added to.
                        GameManager.Instance.SetRH = GetRH;
                    }
                    break;
            }
        }

        void PopulateList()
        {
            var level = item.Level;

            var element = l.AddElement();
            var tr = element.transform;

            l.SetActionButtonEvent(tr, delegate
            {
                ActionButtonEvent(tr);
            });

            l.SetSubtitle(tr, p.GetSubtitle(level, c.GetHPR(level)));
            l.SetActionButtonType(tr, u.GetType(level));
            l.SetActionButtonText(tr, p.GetCost(c.GetCost(level, 0)), p.GetAccrual(c.GetAccrual(item.Level)));
            this.element = element;
        }

        /// <summary>
        /// The HPR of the current level, published to GameManager as SetRH.
        /// </summary>
        double GetRH
        {
            get
            {
                return c.GetHPR(item.Level);
            }
        }

        #region Save And Load
        // 안드로이드 어플리케이션이 일시정지 되었을 때, 데이터를 저장합니다.
        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus) Save();
        }

        // 어플리케이션이 종료되었을 때, 데이터를 저장합니다.
        void OnApplicationQuit()
        {
            Save();
        }

        void Save()
        {
            PlayerData.Instance.Save("RefresherContent", item);
        }

        void Load()
        {
            if (PlayerData.Instance.Load("RefresherContent") != null)
            {
                // Unlike the list controllers, the saved value is a single Master, not a list.
                item = PlayerData.Instance.Load("RefresherContent") as Master;
            }
            else
            {
                item = new Master();
                // Starts at level 1, so the row skips unlocking and RefresherCalculator.GetCost
                // returns the base cost.
                item.Level = 1;
            }
        }
        #endregion

        public void Init()
        {
            p = new RefresherPrinter();
            c = new RefresherCalculator();
            u = new RefresherUpgrade();
            l = GetComponent<EffectiveList>();

            Load();

            l.Init(Currencies.COIN);
            PopulateList();
            // Shown directly, since Update here has no step that reveals a hidden row.
            element.SetActive(true);

            GameManager.Instance.SetRH = GetRH;
        }
    }
}
