/*
 * Drives the game's panel navigation from button callbacks. It swaps which UI panels are active,
 * pauses and resumes play through Time.timeScale, and hands level work to GameManager and the
 * level's Controllers. Start shows the saved level and runs an intro that hides the logo and
 * starts the camera music. The saved level under the lwlData key decides between the game and
 * finish panels, and Reset wipes PlayerPrefs while carrying four score totals over to
 * ScoreManager. Sound muting, store rating and an Android share sheet round out the menu actions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    public GameObject mainMenuPanel;
    public GameObject gamePanel;
    public GameObject successPanel;
    public GameObject failedPanel;
    public GameObject finishPanel;
    public GameObject scorePanel;
    public GameObject quitPanel;
    public GameObject pausePanel;
    public GameManager gameManager;
    public GameObject companyLogo;

    /// <summary>
    /// Starts true, so sound is on; MusicAndSoundFunction flips it before acting, so the first call
    /// mutes.
    /// </summary>
    private bool musicAndSoundPermission = true;
    /// <summary>
    /// Gate for GoPausePanel; other code can only write it through PausedPermission, which has no
    /// getter.
    /// </summary>
    private bool pausedPermission = true;
    public bool PausedPermission { set { pausedPermission = value; } }

    /// <summary>
    /// Subject and body are passed as the share intent extras in ShareAndroidText.
    /// </summary>
    string subject = "Enjoy this free game! Challenge yourself and your friends.";
    string body = "https://play.google.com/store/apps/details?id=com.GARDERA.Root";

    
    void Start() {
        StartCoroutine(WaitMenuPanel());
        // lwlData falls back to 1 when no level has been saved, so a new player sees level 1.
        mainMenuPanel.transform.GetChild(1).GetComponent<Text>().text = "level " + PlayerPrefs.GetInt("lwlData", 1);
    }

    IEnumerator WaitMenuPanel() {
        // WaitForSeconds uses scaled time, so if the quit panel sets timeScale to 0 during the
        // intro, these waits stall until time resumes.
        yield return new WaitForSeconds(3f);
        companyLogo.SetActive(false);
        Camera.main.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        // After 4 seconds in total, the child at index 0 under menu child 7 is destroyed and child
        // 7's text becomes the start prompt; both steps rely on that fixed hierarchy order.
        Destroy(mainMenuPanel.transform.GetChild(7).GetChild(0).gameObject);
        mainMenuPanel.transform.GetChild(7).GetComponent<Text>().text = "Start Now...";
    }

    void Update()
	{
        // In Unity, Escape also maps to the Android back button, so back opens the quit prompt
        // from any screen.
        if (Input.GetKeyDown(KeyCode.Escape))
            OpenQuitPanel();
    }

    public void StartGame() {
        GetComponent<AudioSource>().Play();
        // Runs only when a level instance exists under GameManager. If that level's Controllers
        // allows the next level and its last child has no Root, the score-rank coroutine is
        // started on it. GetChild(childCount - 1) assumes the level has at least one child.
        if (gameManager.gameObject.transform.childCount >= 1) {
            Transform transformGM = gameManager.gameObject.transform.GetChild(0);
            if (transformGM.GetComponent<Controllers>().nextLevelPermission) {
                if (transformGM.GetChild(transformGM.childCount - 1).GetComponent<Root>() != null) {
                    Debug.Log("Prefabın son child componenti var");
                }
                else {
                    Debug.Log("Prefabın son child componenti yok");
                    StartCoroutine(transformGM.GetComponent<Controllers>().WaitedForScoreRank());
                }
            }
        }
        
        // Levels below 500 go to play. For example, lwlData 499 opens gamePanel, while 500 or more
        // opens finishPanel instead.
        if (PlayerPrefs.GetInt("lwlData", 1) < 500) {
            gamePanel.SetActive(true);
            mainMenuPanel.SetActive(false);
        }
        else {
            finishPanel.SetActive(true);
            mainMenuPanel.SetActive(false);
        }

    }
    public void Reset() {
        GetComponent<AudioSource>().Play();

        // The four totals are read before DeleteAll so they survive the wipe; they are handed back
        // to ScoreManager at the end.
        short totalPlaying = (short)PlayerPrefs.GetInt("totalPlayingData");
        int totalScore = PlayerPrefs.GetInt("totalScoreData");
        short totalSuccessGames = (short)PlayerPrefs.GetInt("totalSuccessGamesData");
        short totalFailedGames = (short)PlayerPrefs.GetInt("totalFailedGamesData");
        
        PlayerPrefs.DeleteAll();
        // After DeleteAll every key is gone, so these reads return their defaults: level 1, prefab
        // count 0, lwlCount 1 and speed 50.
        gameManager.lwl = (short)PlayerPrefs.GetInt("lwlData", 1);
        gameManager.prefabCount = (byte)PlayerPrefs.GetInt("prefabCountData", 0);
        gameManager.lwlCount = (sbyte)PlayerPrefs.GetInt("lwlCountData", 1);
        Root.globalSpeed = PlayerPrefs.GetFloat("globalSpeedData", 50);
        mainMenuPanel.transform.GetChild(1).GetComponent<Text>().text = "level " + PlayerPrefs.GetInt("lwlData", 1);

        // A loaded level is torn down and rebuilt with the reset values; RemoveOldLevel must run
        // before PlayThisLevelForReset.
        if (gameManager.gameObject.transform.childCount >= 1) {
            gamePanel.transform.GetChild(3).gameObject.SetActive(false);
            gameManager.RemoveOldLevel();
            gameManager.PlayThisLevelForReset();
        }

        scorePanel.GetComponent<ScoreManager>().TotalPlaying = totalPlaying;
        scorePanel.GetComponent<ScoreManager>().TotalScore = totalScore;
        scorePanel.GetComponent<ScoreManager>().TotalSuccesGames = totalSuccessGames;
        scorePanel.GetComponent<ScoreManager>().TotalFailedGames = totalFailedGames;
    }

    public void GoPausePanel() {
        // A timeScale of 0 freezes scaled-time updates and waits. gamePanel child 2 is hidden here
        // and re-enabled by Continue, Replay and GoMainPanel.
        if (pausedPermission == true) {
            GetComponent<AudioSource>().Play();
            Time.timeScale = 0;
            pausePanel.SetActive(true);
            gamePanel.transform.GetChild(2).gameObject.SetActive(false);
        }
    }

    public void Continue() {
        StartCoroutine(gameObject.GetComponent<InstertitialReklam>().InstertitialReklamiGoster());
        GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        gamePanel.transform.GetChild(2).gameObject.SetActive(true);
        pausePanel.SetActive(false);
    }

    /// <summary>
    /// Unlike the other methods, this finds the GameManager as a child of gamePanel rather than
    /// through the gameManager field. The old level is removed before the same level is played
    /// again.
    /// </summary>
    public void Replay() {
        StartCoroutine(gameObject.GetComponent<InstertitialReklam>().InstertitialReklamiGoster());
        GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        gamePanel.SetActive(true);
        gamePanel.transform.GetChild(2).gameObject.SetActive(true);
        pausePanel.SetActive(false);
        gamePanel.transform.GetChild(3).gameObject.SetActive(false);
        gamePanel.GetComponentInChildren<GameManager>().RemoveOldLevel();
        gamePanel.GetComponentInChildren<GameManager>().PlayThisLevel();
    }

    /// <summary>
    /// The click plays before the toggle. The new mute state is applied to this object, the camera
    /// music and the success, failed and finish panels, and the pause panel's child at path 0/2/1
    /// is shown only while muted.
    /// </summary>
    public void MusicAndSoundFunction() {
        GetComponent<AudioSource>().Play();
        musicAndSoundPermission = !musicAndSoundPermission;
        if (musicAndSoundPermission == true) {
            GetComponent<AudioSource>().mute = false;
            Camera.main.GetComponent<AudioSource>().mute = false;
            successPanel.GetComponent<AudioSource>().mute = false;
            failedPanel.GetComponent<AudioSource>().mute = false;
            finishPanel.GetComponent<AudioSource>().mute = false;
            pausePanel.transform.GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
        }
        else {
            GetComponent<AudioSource>().mute = true;
            Camera.main.GetComponent<AudioSource>().mute = true;
            successPanel.GetComponent<AudioSource>().mute = true;
            failedPanel.GetComponent<AudioSource>().mute = true;
            finishPanel.GetComponent<AudioSource>().mute = true;
            pausePanel.transform.GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
        }
    }

    public void GoMainPanel() {
        GetComponent<AudioSource>().Play();
        StartCoroutine(gameObject.GetComponent<InstertitialReklam>().InstertitialReklamiGoster());
        // Only logs whether the current level's last child has a Root; unlike StartGame, it starts
        // nothing.
        if (gameManager.gameObject.transform.childCount >= 1) {
            Transform transformGM = gameManager.gameObject.transform.GetChild(0);
            if (transformGM.GetChild(transformGM.childCount - 1).GetComponent<Root>() != null)
            {
                Debug.Log("Prefabın son child componenti var");
            }
            else {
                Debug.Log("Prefabın son child componenti yok");
            }
        }
        gamePanel.SetActive(false);
        successPanel.SetActive(false);
        failedPanel.SetActive(false);
        finishPanel.SetActive(false);
        pausePanel.SetActive(false);
        // Resets timeScale because this can be reached from the paused state; the level label is
        // refreshed so it matches any progress saved during play.
        Time.timeScale = 1;
        mainMenuPanel.transform.GetChild(1).GetComponent<Text>().text = "level " + PlayerPrefs.GetInt("lwlData", 1);
        mainMenuPanel.SetActive(true);
        gamePanel.transform.GetChild(2).gameObject.SetActive(true);
    }

    public void ScorePanel() {
        // Hides the banner while scores are shown; ExitScorePanel shows it again.
        gameObject.GetComponent<BannerReklam>().reklamObjesi.Hide();
        GetComponent<AudioSource>().Play();
        scorePanel.SetActive(true);
    }

    public void ExitScorePanel() {
        gameObject.GetComponent<BannerReklam>().reklamObjesi.Show();
        StartCoroutine(gameObject.GetComponent<InstertitialReklam>().InstertitialReklamiGoster());
        GetComponent<AudioSource>().Play();
        scorePanel.SetActive(false);
    }

    public void OpenQuitPanel() {
        // Stops game time while the quit prompt is open; CancelQuitPanel restores it unless paused.
        Time.timeScale = 0;
        quitPanel.SetActive(true);
    }

    public void QuitGame() {
        GetComponent<AudioSource>().Play();
        // Application.Quit has no effect in the Unity editor, so this only closes a built player.
        Application.Quit();
    }

    public void CancelQuitPanel() {
        // Time stays stopped while the pause panel is still open behind the quit prompt.
        Time.timeScale = pausePanel.activeSelf ? 0 : 1;
        quitPanel.SetActive(false);
    }

    public void RateApp() {
        GetComponent<AudioSource>().Play();
        Application.OpenURL("market://details?id=com.GARDERA.Root");
    }

    public void ShareApp() {
        GetComponent<AudioSource>().Play();
        StartCoroutine(ShareAndroidText());
    }

    IEnumerator ShareAndroidText() {
        // AndroidJavaClass and AndroidJavaObject work only in an Android player; the intent is
        // built after the current frame ends.
        yield return new WaitForEndOfFrame();
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Builds a plain-text ACTION_SEND intent carrying subject and body; each Call returns the
        // intent, and that return value is discarded.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        // Wrapping the intent in a chooser lets the user pick the target app, and the chooser is
        // launched from Unity's current activity.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
    }
}
