/*
 * Drives the start screen: it plays its audio, shows a more-apps thumbnail when the network is
 * reachable, loads the main scene when play is pressed, and draws a frames-per-second label. A
 * coroutine samples frame count and real time every period and stores the text that OnGUI draws on
 * each GUI pass.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace FireStation
{

    public class StartSceneController : MonoBehaviour
    {
        public Canvas moreAppsCanvas;
        public Button playButton;
        public GameObject loading;

        string fps;
        /// <summary>
        /// Sampling period of the FPS coroutine, in seconds.
        /// </summary>
        float frequency = 1f;
        GUIStyle guiStyle = new GUIStyle();
        private void Start()
        {
            GetComponent<AudioSource>().Play();
            StartCoroutine(FPS());
            if (IsInternetOn())
                BrivaRex.PluginManager.Instance.moreAppsThumb.DisplayMoreAppsThumb(moreAppsCanvas, 0);
        }

        public void StartGame()
        {
            // Disabling the button keeps a second press from starting another load while the first
            // one runs.
            playButton.enabled = false;
            loading.SetActive(true);
            SceneManager.LoadSceneAsync("MainScene");
        }

        bool IsInternetOn()
        {
            // Only NotReachable counts as offline; both carrier and local network reachability
            // count as on.
            if (Application.internetReachability == NetworkReachability.NotReachable)
                return false;

            return true;
        }
        IEnumerator FPS()
        {
            // Infinite loop executed every "frequency" seconds.
            while (true)
            {
                // Update count of frames for the last period.
                int lastFrameCount = Time.frameCount;
                // Real time is used so the reading is unaffected by Time.timeScale.
                float lastTime = Time.realtimeSinceStartup;
                yield return new WaitForSeconds(frequency);
                float timeSpan = Time.realtimeSinceStartup - lastTime;
                int frameCount = Time.frameCount - lastFrameCount;
                // Example: 58 frames over 1.02 s gives 56.86, which rounds to 57.
                fps = string.Format("FPS: {0}", Mathf.RoundToInt(frameCount / timeSpan));
            }
        }

        void OnGUI()
        {
            // fps stays null until the first sample period finishes.
            GUI.Label(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, 150, 20), fps, guiStyle);
        }
    }

}
