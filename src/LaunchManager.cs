using UnityEngine;

namespace OBRETIX
{
    /// <summary>
    /// 최초 실행의 역할을 하는 매니져입니다.
    /// </summary>
    sealed class LaunchManager : MonoBehaviour
    {
        LevelManager lm;

        /// <summary>
        /// 최초 실행 함수입니다.
        /// </summary>
        void Awake()
        {
            // V-SYNC 를 비활성화 하고 FrameRate 를 60 프레임으로 제한합니다.
            QualitySettings.vSyncCount = 0;
            // V-sync must be off for the 60 frame target to apply.
            Application.targetFrameRate = 60;

            // 멀티 터치 입력을 제한합니다.
            Input.multiTouchEnabled = false;

            // 레벨 매니저를 가져와서
            lm = GameObject.Find("LevelManager").GetComponent<LevelManager>();
            // 초기설정을 합니다.
            lm.Init();

            // 웹 데이터 있으면 씬을 변경합니다. ( 2 )
            if (PlayerData.Instance.Load("WebData") != null)
            {
                // Saved web data sends the player to scene 2; without it, scene 1 is loaded.
                lm.LoadLevel(2);
            }
            // 없으면 ( 1 ) 씬으로 변경합니다.
            else lm.LoadLevel(1);
        }
    }
}
