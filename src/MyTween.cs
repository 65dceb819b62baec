/*
 * Persistent single-instance MonoBehaviour that draws two immediate-mode GUI buttons and a text
 * label, and grants a coin reward. Each button calls a static method on an Android Java class.
 * Start scales the control rectangles to the screen and begins loading a button background from
 * StreamingAssets. OnGUI draws nothing until that texture arrives. sse and hhe switch the controls
 * on and off, and get_tw creates the shared instance on first use.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyTween : MonoBehaviour
{
    /// <summary>
    /// Only get_tw assigns this, so a component added any other way never becomes the shared
    /// instance.
    /// </summary>
    static MyTween tw;

    bool is_show_sound;
    Texture tex_exit;
    Rect rect_exit;
    float screen_width;
    float screen_height;
    public bool mfy1;
    public bool mfy2;
    public bool mfy3;
    public bool mfy4;
    public bool mfy5;
    public bool mfy6;

    /// <summary>
    /// The label is also hidden until the texture loads, because draw_exit is skipped entirely
    /// while tex_exit is null.
    /// </summary>
    void OnGUI()
    {
        if (!tex_nul())
        {
            draw_exit();
        }
    }

    public bool is_show_sound_kf;
    public Rect rect_exit_kf, rect_exit_y;
    void draw_exit()
    {
        if (is_show_sound)
        {
            GUIStyle style = new GUIStyle();
            style.alignment = TextAnchor.MiddleCenter;
            style.fontSize = 30;
            style.normal.textColor = Color.white;
            style.normal.background = (Texture2D)tex_exit;      //add the expected image

            // Each click creates a fresh AndroidJavaObject for the Java class and calls one of its
            // static methods.
            if (GUI.Button(rect_exit, "更多\r\n精彩", style))
            {
                Debug.Log("转到opposdk");
                AndroidJavaObject javaObject = new AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils");
                javaObject.CallStatic("Openopposdk");
            }
           
        }
       
        if (is_show_sound)
        {
            GUIStyle style = new GUIStyle();
            style.alignment = TextAnchor.MiddleCenter;
            style.fontSize = 30;
            style.normal.textColor = Color.white;
            style.normal.background = (Texture2D)tex_exit;      //add the expected image

            if (GUI.Button(rect_exit_y, "隐私\r\n政策", style))
            {
                Debug.Log("转到opposdk");
                AndroidJavaObject javaObject = new AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils");
                javaObject.CallStatic("yinsizhengce");
            }
        }
        
        // The label has its own flag and no background, but sse and hhe always set it together
        // with is_show_sound.
        if (is_show_sound_kf)
        {
            GUIStyle style = new GUIStyle();
            style.alignment = TextAnchor.MiddleCenter;
            style.fontSize = 30;
            style.normal.textColor = Color.white;
           
            GUI.Label(rect_exit_kf, "客服邮箱：support@studio.example", style);
        }
    }

    /// <summary>
    /// If no instance exists yet, this builds a GameObject named MyTT. DontDestroyOnLoad keeps it
    /// across scene loads, so later calls in any scene return the same component.
    /// </summary>
    public static MyTween get_tw()
    {
        if (tw == null)
        {
            GameObject o = new GameObject();
            o.AddComponent<MyTween>();
            DontDestroyOnLoad(o);
            o.name = "MyTT";
            tw = o.GetComponent<MyTween>();
        }
        return tw;
    }

    bool tex_nul()
    {
        return tex_exit == null;
    }

    public void addC(string str)
    {
        int jine = int.Parse(str);
    }


    /// <summary>
    /// The coordinates are written for a 1920x1080 layout and converted to the current screen
    /// through change.
    /// </summary>
    void init_rect()
    {
        rect_exit = new Rect(10, 100, 180, 180);
        rect_exit = change(rect_exit);
        rect_exit_y = new Rect(10, 250, 180, 180);
        rect_exit_y = change(rect_exit_y);
        
        rect_exit_kf = new Rect(500, 950, 600, 100);
        rect_exit_kf = change(rect_exit_kf);
    }

    /// <summary>
    /// Scales x and width by Screen.width/1920, and y and height by Screen.height/1080. For
    /// example, Rect(10,100,180,180) on a 1280x720 screen becomes about (6.67, 66.67, 120, 120).
    /// </summary>
    Rect change(Rect befor)
    {
        float width = Screen.width;
        float height = Screen.height;
        return new Rect(befor.x * width / 1920, befor.y * height / 1080, befor.width * width / 1920, befor.height * height / 1080);   //transform from cp
    }


    public void sse()
    {
        is_show_sound = true;
        is_show_sound_kf = true;
    }
    public void hhe()
    {
        is_show_sound = false;
        is_show_sound_kf = false;
    }

    /// <summary>
    /// The rectangles are set before loading starts. Drawing waits on the texture anyway, so the
    /// order only matters if the texture were already present.
    /// </summary>
    void Start()
    {
        screen_width = Screen.width;
        screen_height = Screen.height;

        init_rect();
        load_tex();
        show_start();
    }

    void show_start()
    {
    }

    void show_start_ad()
    {
    }

    void load_tex()
    {
        // The path is relative to StreamingAssets, because Loadexit prefixes
        // Application.streamingAssetsPath.
        StartCoroutine(Loadexit("bin/Data/oppojqqd.png"));
    }

    /// <summary>
    /// tex_exit is assigned only after the request completes, and that assignment is what lets
    /// OnGUI start drawing.
    /// </summary>
    IEnumerator Loadexit(string name)
    {
        string url = Application.streamingAssetsPath + "/" + name;
        WWW www = new WWW(url);
        while (www.isDone != true) ;
        yield return www;
        tex_exit = www.texture;
    }
    void Update()
    {
        // Recomputed every frame so the rectangles follow changes in resolution or orientation.
        init_rect();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
        update_sound();
    }

    void update_sound()
    {

    }
    public string name; //名称
    public Text text; //文本
    public Image image; //图片
    public Image hasImage;//图片领取
    public Animator showAnimator;
    public AudioSource getCoinsAudio;
    public int coins;
    public Text money;

    //奖励
    public void jiangli()
    {
        // The 500 is added to the stored money before the null check. A missing money Text
        // therefore skips only the visual feedback, not the reward.
        GameDataEditor.GDEUserDataData data = Main.Sington().GetUserData();
        data.money += 500;
        if (money == null) return;
        money.text = "+" + 500;
        if (image != null)
        {
            image.enabled = false;
        }
        // From here on, hasImage, showAnimator and getCoinsAudio are used without checks, so they
        // must be assigned when money is set.
        hasImage.enabled = true;
        showAnimator.SetTrigger("GetCoins");
        getCoinsAudio.Play();

    }
}
