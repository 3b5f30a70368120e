using UnityEngine;

namespace OBRETIX
{
    /// <summary>
    /// The mail's reward: 1 to 5 diamonds, drawn with the wait before the next mail.
    /// </summary>
    public sealed class MailReward
    {
        private int reward;

        /// <summary>
        /// Seconds until the mail shows; 60 for the first one.
        /// </summary>
        public float RewardTime { get; private set; } = 60f;

        public void OnActive()
        {
            reward = Random.Range(1, 6);
            RewardTime = Random.Range(60f, 180f);
        }

        public void OnClick()
        {
            GameManager.Instance.Diamond = reward;
        }
    }
}
