/*
 * Keeps one persistent manager for menu UI, back navigation, scene loading and a rate-us prompt.
 * The first instance becomes the static singleton and survives scene loads; later copies pass
 * their loading text and play button to it and switch themselves off. Public entry points forward
 * to the singleton's private versions, so a call made on any copy acts on the live one. Launches
 * are counted in PlayerPrefs, and that count decides when the rate-us dialog appears.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

namespace Core
{
    public class GameManager : MonoBehaviour
    {
        public GameObject loadingText;
        public Canvas moreAppsCanvas;
        public Button backButton;
        public Image loadingScreen;
        public GameObject RateUsButton;
        AudioSource backButtonSound;
        public Button playButton;
        const string KEY_RATEUS_COUNT = "RATE_US_COUNT";
        private const string RATEUS_COUNT = "RATEUS_COUNT";

        private static GameManager singleton;
        public static GameManager Instance
        {
            get
            {
                return singleton;
            }
        }

        void Awake()
        {
            // The more-apps thumbnail needs both a reachable network and an assigned canvas; this
            // runs before the duplicate check, so copies do it too.
            if (IsInternetOn() && moreAppsCanvas)
            {
				BrivaRex.PluginManager.Instance.moreAppsThumb.DisplayMoreAppsThumb(moreAppsCanvas);

            }
            if (loadingText)
            {
                loadingText.gameObject.SetActive(false);
            }
            if (loadingScreen)
            {
                loadingScreen.gameObject.SetActive(false);
            }

            // A copy arriving with a reloaded scene hands over its references, disables itself and
            // hides the singleton's back button.
            if (singleton)
            {
                PassOnReferences();
                gameObject.SetActive(false);
                ShowBackButton(false);
                return;
            }
            singleton = this;
            ShowBackButton(false);
            DontDestroyOnLoad(gameObject);
            // Only the first copy counts, so a launch is counted once.
            RateUsCounter();//Keeps track time of rateus
            CheckRateUsCount();
        }

        void Start()
        {
            // Start runs only on the singleton, since copies are deactivated in Awake.
            backButtonSound = backButton.GetComponent<AudioSource>();
        }

        /// <summary>
        /// Only non-null references overwrite, and loadingScreen and backButton stay the
        /// singleton's own.
        /// </summary>
        void PassOnReferences()
        {
            if (loadingText != null)
            {
                singleton.loadingText = loadingText;
            }
            if (playButton != null)
            {
                singleton.playButton = playButton;
            }
        }

        void Update()
        {
            // In Unity on Android the device back key also arrives as Escape.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                singleton.OnBackPressed_();
            }
        }

        public void OnBackPressed()
        {
            singleton.OnBackPressed_();
        }

        void OnBackPressed_()
        {
            if (backButtonSound)
            {
                backButtonSound.Play();
            }       
			// Build index 0 is treated as home, where back asks whether to quit, and the callback
			// quits only on Yes; any other scene goes back to home.
			int index = SceneManager.GetActiveScene().buildIndex;
            System.Action<string> callback = delegate (string btn) {
                
				if(btn.Equals("Yes"))Application.Quit();
            };
            switch (index)
            {
                case 0:
				BrivaRex.PluginManager.Instance.ui.showDialog (Application.productName, "Do you want to exit?", new string[] { "Yes", "No" }, callback);
                    break;

                default:
                    StartHomeScene();
                    break;
            }
        }

        public void RateUsCounter()
        {
            // Runs once per launch, because only the singleton's Awake reaches it; the new count
            // is saved at once.
            int count = PlayerPrefs.GetInt(KEY_RATEUS_COUNT, 0);
            count++;
            PlayerPrefs.SetInt(KEY_RATEUS_COUNT, count);
            PlayerPrefs.Save();
        }

        public void ShowRateUsDialog()
        {
            BrivaRex.PluginManager.Instance.ui.ShowRateUsDialog(new System.Action<bool>((open) =>
            {
                if (open)
                {
                    // A separate float key counts the times the store page was opened; any value
                    // above zero ends future prompts in CheckRateUsCount.
                    float rCount = PlayerPrefs.GetFloat(RATEUS_COUNT, 0);
                    PlayerPrefs.SetFloat(RATEUS_COUNT, ++rCount);
                    // The market scheme opens the Android store page for this app's identifier.
                    Application.OpenURL("market://details?id=" + Application.identifier);
                }
            }),true);
        }

		public void StartHomeScene()
		{
			singleton.StartHomeScene_();
		}


        void StartHomeScene_() {

            if (playButton)
            {
                playButton.gameObject.SetActive(false);
            }

            // Build index 0 is the home scene.
            SceneManager.LoadScene(0);
        }
        public void StartGameScene()
        {
            singleton.StartGameScene_();
        }

        void StartGameScene_() {

            if (loadingText)
            {
                loadingText.SetActive(true);
            }

            if (playButton)
            {
                playButton.gameObject.SetActive(false);
            }

            if (loadingScreen)
            {
                loadingScreen.gameObject.SetActive(true);
            }


            // The coroutine runs on the persistent singleton, so it outlives the scene it is
            // unloading.
            StartCoroutine(LoadNextScreenAsynchronously(1));
        }

        public void StartCreditsScene()
        {
            singleton.StartCreditsScene_();
        }

        void StartCreditsScene_() {
            SceneManager.LoadScene("Credits");
            ShowBackButton(true);
        }

        public void ShowBackButton(bool show)
        {
            singleton.ShowBackButton_(show);
        }

        void ShowBackButton_(bool show) {
            // backButton must be assigned on the singleton, or this throws.
            backButton.gameObject.SetActive(show);
        }

        bool IsInternetOn()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Offers the rate-us dialog on every third launch, until Rate Now has once been chosen.
        /// </summary>
        void CheckRateUsCount() {
            if (PlayerPrefs.GetFloat(RATEUS_COUNT, 0) > 0)
            {
                return;
            }
            // Example: counts 3, 6 and 9 leave no remainder and show the dialog, while a count of
            // 4 leaves 1 and is skipped.
            if (PlayerPrefs.GetInt(KEY_RATEUS_COUNT, 0) % 3 == 0)
            {
                ShowRateUsDialog();
            }
        }
        IEnumerator LoadNextScreenAsynchronously(int screenNo)
        {

            AsyncOperation ao = SceneManager.LoadSceneAsync(screenNo);
            if (loadingScreen)
            {
                loadingScreen.gameObject.SetActive(true);
            }
            // The loading screen stays visible until the load reports done, checked once per
            // frame.
            while (!ao.isDone)
            {
                yield return null;
            }
            if (loadingScreen)
            {
                loadingScreen.gameObject.SetActive(false);
            }
        }
    }

}
