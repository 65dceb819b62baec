/*
 * A test scene controller in which a dot follows the last left click, labels show ad info and
 * TimeManager.scale, and Escape quits. Its public methods load scenes with the legacy
 * Application.LoadLevel API, open the rating and more-games panels, set TimeManager.scale and
 * initialise Unity Ads with a null or empty ID. The static count carries a level index across
 * scene loads.
 */
using UnityEngine;


using WelbeVel.Rateme;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;


public class ZallalinDemoScene : MonoBehaviour
{
    public float speed = 30.0f;
    public RectTransform dot;
    public Vector3 targetPosition;
    public Text info;

    public string coverSceneName = string.Empty;
    public string gameScenName = string.Empty;

    /// <summary>
    /// Because count is static, it keeps its value through scene reloads, and each new instance's
    /// Start copies it back into levelIndexInputField.
    /// </summary>
    public static int count = 0;

    public InputField levelInputField;
    public Text timeScaleText;
    public InputField levelIndexInputField;

    private void Start()
    {
        Debug.Log(typeof(ZallalinDemoScene).ToString() + " -> Start ");

        if (dot != null)
        {
            this.targetPosition = dot.transform.position;
        }

        // string.Contains matches substrings, so with the default empty gameScenName every scene
        // name matches and ShowAd runs.
        if (UnityEngine.Application.loadedLevelName.Contains(this.gameScenName))
        {
            Debug.Log("ZallalinDemoScene  Start  ShowAd()");
            ShowAd();
        }

        Debug.Log("ZallalinDemoScene Start Change Scene");
        if (levelIndexInputField != null)
        {
            levelIndexInputField.text = count.ToString();
        }
    }

    public void LevelIndexChange()
    {
        Debug.Log("ZallalinDemoScene  LevelIndexChange  ");

        if (levelIndexInputField != null)
        {
            // When parsing fails, TryParse sets count to 0; for example, "abc" gives 0.
            int.TryParse(levelIndexInputField.text, out count);
        }
    }

    public void TestNullAdsID()
    {
        Debug.Log("ZallalinDemoScene  TestNullAdsID  ");

        Advertisement.Initialize(null, false);
    }

    public void TestEmptyAdsID()
    {
        Debug.Log("ZallalinDemoScene  TestEmptyAdsID  ");

        Advertisement.Initialize(String.Empty, false);
    }

    public void ShowAd()
    {
        Debug.Log("ZallalinDemoScene  ShowAd  ");
    }

    private void Update()
    {
        if (dot != null)
        {
            if (Input.GetMouseButtonDown(0))
            {
                this.targetPosition = Input.mousePosition;
            }

            // MoveTowards caps each step at speed * deltaTime, so the dot never overshoots
            // targetPosition. At 30 units per second and 60 fps, it moves 0.5 units per frame.
            dot.transform.position = Vector3.MoveTowards(dot.transform.position, this.targetPosition, this.speed * Time.deltaTime);
        }

        if (info != null)
        {
            // GetAdsInfos runs every frame, so its Debug.Log writes one line per frame while info
            // is assigned.
            info.text = GetAdsInfos();
        }

        if (timeScaleText != null)
        {
            timeScaleText.text = TimeManager.scale.ToString();
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            QuitGame();
        }
    }

    public string GetAdsInfos()
    {
        Debug.Log("ZallalinDemoScene  tAdsInfos ");

        return "sss";
    }

    public void change_priority(int num)
    {
        ZallalinSDK.Instance().change_priority(num);
    }

    public void LoadCoverScene()
    {
        Debug.Log("ZallalinDemoScene  LoadCoverScene ");

        Application.LoadLevel(this.coverSceneName);
    }

    public void LoadGameScene()
    {
        Debug.Log("ZallalinDemoScene  LoadGameScene ");

        Application.LoadLevel(this.gameScenName);
    }

    public void LoadLevel(string gameScenName)
    {
        Debug.Log("ZallalinDemoScene  LoadLevel " + gameScenName);

        Application.LoadLevel(gameScenName);
    }

    public void Reload()
    {
        Debug.Log("ZallalinDemoScene  Reload ");

        UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
    }

    public void TriggerComplete()
    {
        Debug.Log("ZallalinDemoScene  TriggerComplete ");

        // levelInputField is used without a null check here. ShowWinmenuButton is handed to
        // CompleteLevel as the callback that leads to ShowMoreGames.
        RatemeLevelHandler.GetInstance().CompleteLevel(levelInputField.text, ShowWinmenuButton);
    }
    public void ShowWinmenuButton()
    {
        Debug.Log("Show Winmenu Buttons");
        this.ShowMoreGames();
    }

    public void ShowRateme()
    {
        Debug.Log("ZallalinDemoScene  ShowRateme ");

        RatemeHandler.GetInstance().ShowNow();
    }

    public void ResetShowRateme()
    {
        Debug.Log("ZallalinDemoScene  ResetShowRateme ");

        RatemeHandler.GetInstance().Reset();
    }

    public void ShowMoreGames()
    {
        Debug.Log("ZallalinDemoScene  ShowMoreGames ");

        MoreGamesManager.GetInstance().Show();
    }

    public void ShowPublishPage()
    {
        Debug.Log("ZallalinDemoScene  ShowPublishPage ");

        MoreGamesManager.GetInstance().GoToPublisherPage();
    }

    public void SetTimeScaleFreeze()
    {
        // Update shows TimeManager.scale in timeScaleText, so the 0 set here and the 1 in
        // SetTimeScaleNormal appear on screen the next frame.
        TimeManager.scale = 0;
    }

    public void SetTimeScaleNormal()
    {
        TimeManager.scale = 1;
    }

    public void QuitGame()
    {
        Debug.Log("ZallalinDemoScene  QuitGameQuitGame ");

        Application.Quit();
    }

    public void TestAnalytics()
    {
        // The field's text serves as the event name; the overload below only increments the static
        // count and logs that name.
        this.TestAnalytics(levelInputField.text);
    }

    public void TestAnalytics(string eventString)
    {
        count = count + 1;
        Debug.Log("ZallalinDemoScene TestAnalytics" + eventString);
    }

    /// <summary>
    /// ContextMenu adds this to the component's menu in the Inspector. PlayerPrefs.DeleteAll erases
    /// every stored key, not only those this scene uses.
    /// </summary>
    [ContextMenu("DeleteAllPlayerPrefs")]
    public void DeleteAllPlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
    }
}
