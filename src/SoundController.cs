using UnityEngine;

namespace OBRETIX
{
    /// <summary>
    /// Plays the click sound of every button; kept across scene loads.
    /// </summary>
    public class SoundController : MonoBehaviour
    {
        public static SoundController Instance = null;

        public AudioClip click;
        private AudioSource source;

        private void Awake()
        {
            Instance = this;
            source = GetComponent<AudioSource>();
            DontDestroyOnLoad(gameObject);
        }

        public void PlayClick()
        {
            source.PlayOneShot(click);
        }
    }
}
