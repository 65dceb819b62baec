/*
 * Drives the in-level HUD for CarParkGameRule. Every frame it shows the rule's remaining time as
 * mm:ss. The rule calls its methods to open the pause, win and fail panels, flash info messages,
 * and show the goods count and the bonus breakdown. The on-screen control scheme is the ctrls
 * entry picked by the saved "vehicleCtrlType" index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CarParkUICtrl : MonoBehaviour
{

    public CarParkGameRule gameRule;

    public Text gameTimeText;
    public GameObject pause;
    public GameObject win;
    public GameObject fail;

    public Text goodText;

    public Text infoText;

    public Text starBonue;
    public Text timeBonus;
    public Text totalBonus;
    public Text starInfo;
    public Text timeInfo;
    public Text bestTime;
    public GameObject blackmask;

    public bool isShowFail;

    // Use this for initialization
    void Start()
    {
        // The black mask is destroyed after 0.5s.
        Destroy(blackmask,0.5f);
        FreashCtrl();
    }

    public void OpenPause()
    {
        pause.SetActive(true);
        UITween.ShowTween("Pause");
    }

    public void ClosePause()
    {
        FreashCtrl();
        UITween.HideTween("Pause");
        // Deactivation waits one second, presumably for the hide tween; a pause reopened within
        // that second stays shown.
        DOVirtual.DelayedCall(1.0f,()=>{
            // Deactivation waits one second, so a pause reopened within that second stays shown.
            if (!gameRule.isPause) pause.SetActive(false);
        });
    }

    public void OpenFail()
    {
        // The fail panel opens only once per level, however many failures call it.
        if (isShowFail == false)
        {
            fail.SetActive(true);
            UITween.ShowTween("Fail");
            isShowFail = true;
        }
    }

    public GameObject[] ctrls;

    public void FreashCtrl()
    {
        for (int i = 0; i < ctrls.Length;++i )
        {
            ctrls[i].SetActive(false);
        }

        // The saved index must be within ctrls; 0 is used when nothing is saved.
        ctrls[PlayerPrefs.GetInt("vehicleCtrlType",0)].SetActive(true);
    }

    public void OpenWin()
    {
        win.SetActive(true);
        UITween.ShowTween("win");
    }

    /// <summary>
    /// Example: 125.7 gives min 2 and sec 5, so "02:05". Minutes above 99 print more digits.
    /// </summary>
    public string GetTimeString(float mtime)
    {
        int min = (int)(mtime / 60);
        int sec = (int)(mtime - min * 60);

        return min.ToString("00") + ":" +sec.ToString("00");
    }

    public void SetWinInfo(int starB,int timeB,string starsinfoB,string timeinfoB)
    { 
        this.starBonue.text = "" + starB;
        this.timeBonus.text = "" + timeB;
        // The total shown is the star bonus plus the time bonus.
        int total = starB + timeB;
        this.totalBonus.text = "" + total;
        this.starInfo.text = starsinfoB;
        this.timeInfo.text = timeinfoB;
    }

	// Update is called once per frame
	void Update ()
	{
        FreashTime();


	}

    public void ShowInfo(string info)
    {
        this.infoText.text = info;
        UITween.ShowTween("ShowInfo");
    }

    public void FreashGoodData(string info)
    {
        goodText.text = info;
    }

	void FreashTime()
	{
        // Same mm:ss formatting as GetTimeString, read live from the rule's time.
        int min = (int)(gameRule.time / 60);
        int sec = (int)(gameRule.time - min * 60 );
		gameTimeText.text = min.ToString("00") +":"+ sec.ToString("00");
	}

}
