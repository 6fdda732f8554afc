/*
 * Tracks level progress, settles the mission outcome once, and drives the pause, complete and fail
 * dialogs and scene loads. Update latches isFinished so only one delayed MissionComplete or
 * MissionFailed is scheduled. ShowAds alternates between two ad paths using a stored flag.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{
    #region Public Variables
    public static GameManager Instance;
    public GameObject pauseDialog, completeDialog, failDialog;
    public float totalTarget, achievedTarget;
    public bool isFinished, isDead;
    public Text targetText;
    #endregion
    

    void Start()
    {
        Instance = this;
        // Reset because timeScale persists across scene loads, and Pause sets it to 0.
        Time.timeScale = 1;
    }

    void Update()
    {
        // Completion is checked first, so reaching the target and dying in the same frame counts
        // as complete.
        if(!isFinished && achievedTarget >= totalTarget)
        {
            isFinished = true;
            Invoke("MissionComplete", 2);
        }

        if (!isFinished && isDead)
        {
            isFinished = true;
            Invoke("MissionFailed", 2);
        }

        targetText.text = "Target Left: " +(totalTarget - achievedTarget) + "/" + totalTarget;
    }

    public void MissionComplete()
    {
        // Keeps the highest completed level index; for example, a stored 5 with current level 3
        // stays 5.
        PlayerPrefs.SetInt("LevelCompleted", System.Math.Max(Application.loadedLevel, PlayerPrefs.GetInt("LevelCompleted", 0)));
        completeDialog.SetActive(true);
        ShowAds();
    }

    public void MissionFailed()
    {
        ShowAds();
        failDialog.SetActive(true);

    }

    public void Pause()
    {
        pauseDialog.SetActive(true);
        AdsManager.Instance.ShowAdMobIntertitial();
        Time.timeScale = 0;

    }

    public void Resume()
    {
        pauseDialog.SetActive(false);
        Time.timeScale = 1;

    }

    public void Restart()
    {
        SceneManager.LoadSceneAsync(Application.loadedLevel);
    }

    public void Quit()
    {
        SceneManager.LoadSceneAsync(0);
    }

    public void Next()
    {
        SceneManager.LoadSceneAsync(Application.loadedLevel + 1);

    }

    public void Skip()
    {
        ShowAds();
        SceneManager.LoadSceneAsync(Application.loadedLevel + 1);
    }

    public void ShowAds()
    {
        // The flag flips on every call: at 0 an AdMob interstitial shows, and at 1 a ready Unity
        // Ads ad shows, with AdMob as the fallback.
        if (PlayerPrefs.GetInt("Ads", 0) == 1)
        {
            PlayerPrefs.SetInt("Ads", 0);

            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else
            {
                AdsManager.Instance.ShowAdMobIntertitial();
            }
        }
        else
        {
            PlayerPrefs.SetInt("Ads", 1);
            AdsManager.Instance.ShowAdMobIntertitial();
        }
    }
}
