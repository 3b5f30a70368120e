/*
 * Shows a reward panel again and again. The coroutine waits mr.RewardTime seconds, calls OnActive,
 * shows the panel for ten seconds, then hides it if it is still visible. Clicking the panel's
 * button hides it and passes the click on to MailReward.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

namespace OBRETIX
{
    public class MailRewardController : MonoBehaviour
    {
        private MailReward mr;
        private GameObject go;

        /// <summary>
        /// Unity monobehaviour function.
        /// </summary>
        private void Start()
        {
            go = GameObject.FindWithTag("Canvas").transform.GetChild(1).GetChild(2).gameObject;
            mr = new MailReward();
            go.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(delegate { OnClick(); });
            StartCoroutine("RewardLoop");
        }

        private void OnClick()
        {
            go.SetActive(false);
            mr.OnClick();
        }

        private IEnumerator RewardLoop()
        {
            while (true)
            {
                // RewardTime is read at the start of every cycle, so a changed value applies from
                // the next wait.
                yield return new WaitForSeconds(mr.RewardTime);
                mr.OnActive();
                go.SetActive(true);
                yield return new WaitForSeconds(10.0f);

                if (go.activeInHierarchy)
                    go.SetActive(false);
            }
        }
    }
}
