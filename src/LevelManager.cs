using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBRETIX
{
    /// <summary>
    /// Kept across scene loads, so that BuildManager finds it by name in scene 1.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        public void Init()
        {
            DontDestroyOnLoad(gameObject);
        }

        public void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }
    }
}
