/*
 * Runs the single capacity upgrade row and sets GameManager.Capacity. The ads and bandwidth
 * controllers compare that value with base costs to reveal their rows. Init loads the saved level,
 * builds and shows the row, then publishes the capacity for that level. Update locks the button by
 * coin balance, and a purchase raises the level and republishes capacity. The level is saved under
 * CapacityContent on pause and on quit.
 */
using UnityEngine;


namespace OBRETIX.ItemContent.Upgradeable
{
    sealed class CapacityController : MonoBehaviour
    {
        Master item;
        GameObject element;
        /// <summary>
        /// Last lock state sent, so the lock is updated only when it changes.
        /// </summary>
        bool upgradeLock;
        CapacityPrinter p;
        CapacityCalculator c;
        CapacityUpgrade u;        
        EffectiveList l;


        void Update()
        {
            if (u.Purchasable(c.GetCost(item.Level, 0)))
            {
                if (upgradeLock)
                {                   
                    l.SetActionButtonLock(element.transform, false);   
                    upgradeLock = false;
                }
            }
            else
            {
                if (!upgradeLock)
                {                    
                    l.SetActionButtonLock(element.transform, true);
                    upgradeLock = true;
                }
            }
        }
        void ActionButtonEvent(Transform tr)
        {
            // At level 30 GetType returns CANT, which has no case, so presses do nothing.
            switch (u.GetType(item.Level))
            {
                case Type.UNLOCK:
                    if (u.Purchasable(c.GetCost(item.Level, 0)))
                    {
                        u.LevelUp(item, c.GetCost(item.Level, 0));
                        // The gain is computed after LevelUp so that it reflects the next step,
                        // as the price beside it does.
                        double accrual = c.GetCapacity((ushort)(item.Level + 1)) - c.GetCapacity(item.Level);
                        l.SetSubtitle(tr, p.GetSubtitle(item.Level, c.GetCapacity(item.Level)));
                        l.SetActionButtonType(tr, u.GetType(item.Level));
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item.Level, 0)), p.GetAccrual(accrual));
                        // Capacity is republished at the new level, for example 100 ×
                        // CapacityMultiplier² at level 2.
                        GameManager.Instance.Capacity = c.GetCapacity(item.Level);
                    }
                    break;
                case Type.UPGRADE:
                    if (u.Purchasable(c.GetCost(item.Level, 0)))
                    {
                        u.LevelUp(item, c.GetCost(item.Level, 0));
                        double accrual = c.GetCapacity((ushort)(item.Level + 1)) - c.GetCapacity(item.Level);
                        l.SetSubtitle(tr, p.GetSubtitle(item.Level, c.GetCapacity(item.Level)));
                        l.SetActionButtonText(tr, p.GetCost(c.GetCost(item.Level, 0)), p.GetAccrual(accrual));                        
                        // 30 is the cap that CapacityUpgrade reports as CANT.
                        if (item.Level == 30)
                        {
                            l.SetActionButtonType(tr, Type.CANT);
                        }
                        GameManager.Instance.Capacity = c.GetCapacity(item.Level);
                    }
                    break;
            }
        }
        void PopulateList()
        {
            ushort lvl = item.Level;
            GameObject el = l.AddElement();
            Transform tr = el.transform;
            // Gain from the next level; at level 1 it is 100 × m² − 100 × m, where m is
            // CapacityMultiplier.
            double accrual = c.GetCapacity((ushort)(lvl + 1)) - c.GetCapacity(lvl);

            l.SetActionButtonEvent(tr, delegate { ActionButtonEvent(tr); });
            l.SetSubtitle(tr, p.GetSubtitle(lvl, c.GetCapacity(lvl)));
            l.SetActionButtonType(tr, u.GetType(lvl));            
            l.SetActionButtonText(tr, p.GetCost(c.GetCost(lvl, 0)), p.GetAccrual(accrual));
            element = el;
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
            PlayerData.Instance.Save("CapacityContent", item);
        }        
        void Load()
        {
            if (PlayerData.Instance.Load("CapacityContent") != null)
            {
                // This save holds one Master, not a list.
                item = PlayerData.Instance.Load("CapacityContent") as Master;
            }
            else
            {
                item = new Master();
                // A fresh game starts at level 1, so the row opens as UPGRADE and capacity is 100
                // × CapacityMultiplier.
                item.Level = 1;
            }
        }
               

        public void Init()
        {
            p = new CapacityPrinter();
            c = new CapacityCalculator();
            u = new CapacityUpgrade();                  
            l = GetComponent<EffectiveList>();

            Load();

            l.Init(Currencies.COIN);
            PopulateList();  
            // This row is shown at once rather than waiting for a reveal check.
            element.SetActive(true);

            // Set at startup so the other controllers' reveal checks in Update have a capacity to
            // compare.
            GameManager.Instance.Capacity = c.GetCapacity(item.Level);
        }
    }
}
