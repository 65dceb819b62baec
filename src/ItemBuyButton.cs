/*
 * One paint, wheel or side-rail cell in an item list. ItemListCtrl passes it a GDEItemData through
 * LoadData, which draws the cell locked or unlocked. Clicking an unlocked item posts ChangeColor,
 * ChangeWheel or ChangeBoard with this button as the sender, and Garage reads data from it.
 * Clicking a locked item opens a WatchAdToUnlockItem dialog. Its callbacks are BuyYes, which pays
 * with in-game money, and WatchBuyOk, which unlocks without charge. Either one unlocks the item
 * and applies it straight away.
 */
using UnityEngine;

using UnityEngine.UI;

public class ItemBuyButton : MonoBehaviour {

	public Image paintColor;

	public Image button;

	public Image carlock;

	public Text needmoney;


	/// <summary>
	/// Garage reads this field from the notification sender, so it must be set by LoadData before
	/// any click.
	/// </summary>
	public GameDataEditor.GDEItemData data;


    public ItemType type;

	// Use this for initialization
	void Start () {
	
	}


    public enum ItemType
    {
        wheel,

        paint,

        board

    }


	public void LoadData(GameDataEditor.GDEItemData ndata)
	{

		data = ndata;

        if (data.isunlcok)
        {
            SetUnLock();
        }
        else
        {
            SetLock();
        }


    }

	public void OnClick()
    {
        Debug.Log("ItemBuyButton OnClick");

        MasterAudio.PlaySound("Menu_Click01");

        if (data.isunlcok)
        {
            ChangeData();
        }
        else
        {


            // Exactly one of these three checks matches, so exactly one dialog opens. It shows the
            // item's price and names BuyYes and WatchBuyOk as its callbacks.
            if (type == ItemType.paint)
            {
                WatchAdToUnlockItem.AddInfo(this.gameObject, "Do you wanna unlock this paint?", data.money.ToString(), "BuyYes", "WatchBuyOk");
            }

            if (type == ItemType.wheel)
            {
                WatchAdToUnlockItem.AddInfo(this.gameObject, "Do you wanna unlock this tyre?", data.money.ToString(), "BuyYes", "WatchBuyOk");
            }

            if (type == ItemType.board)
            {
                WatchAdToUnlockItem.AddInfo(this.gameObject, "Do you wanna unlock this side rail?", data.money.ToString(), "BuyYes", "WatchBuyOk");
            }

        }


    }


    /// <summary>
    /// Unlocks without touching the user's money, then redraws the cell and applies the item the
    /// same way a click on an unlocked item would.
    /// </summary>
    void WatchBuyOk()
    {

        Debug.Log("ItemBuyButton WatchBuyOk");

        data.isunlcok = true;

        SetUnLock();

        ChangeData();

        MasterAudio.PlaySound("Buy");
    }

    void ChangeData()
    {
        if (type == ItemType.paint)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");

        }

        if (type == ItemType.wheel)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");
        }

        if (type == ItemType.board)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeBoard");
        }
    }



	void BuyYes()
	{

        Debug.Log("ItemBuyButton BuyYes");

        // Example: money 300 and a price of 120 leave 180. The item is then unlocked, redrawn and
        // applied. If money falls short, a window offering GoShop opens instead.
        if (Main.Sington().GetUserData().money >= data.money)
        {
            Debug.Log("ItemBuyButton BuyYes OK");

			Main.Sington().GetUserData().money -= data.money;

            data.isunlcok = true;

            SetUnLock();


			ChangeData();


            MasterAudio.PlaySound("Buy");

        }
        else
        {
			InfoWindowsCtrl.AddInfo(this.gameObject, "金钱不足！", "GoShop" , false , "OnClick");

        }
    }


    void GoShop()
    {
		UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
		currentActivity.Call("runOnUiThread", new UnityEngine.AndroidJavaRunnable(() =>
			{
				new UnityEngine.AndroidJavaObject("com.renrovan.cjrxfcapk.nearme.gamecenter.MyUtils").CallStatic("adkaiguankongzhi" , 7);
			}));

		Debug.Log("ChangeScene.StartChange(Shop, 2f);");
    }


    void SetLock()
    {

        // Locked items are drawn at half brightness with full alpha; for wheels and rails, dimColor
        // is overwritten but never put on paintColor.
        Color dimColor = data.paintcolor * 0.5f;

        // Only the wheel loads its icon while locked. The paint tints its swatch, and the board
        // keeps its current sprite and only resizes.
        if (type == ItemType.paint)
        {
            dimColor.a = 1;
            paintColor.color = dimColor;

        }

        if (type == ItemType.wheel)
        {
            dimColor = Color.white * 0.5f;
            dimColor.a = 1;
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);

            paintColor.SetNativeSize();

        }

        if (type == ItemType.board)
        {
            dimColor = Color.white * 0.5f;
            dimColor.a = 1;

            paintColor.SetNativeSize();

        }

        // Every locked cell ends up with the button at half-brightness grey, the lock icon shown
        // and the price text filled in.
        dimColor = Color.white * 0.5f;
        dimColor.a = 1;
        button.color = dimColor;

        carlock.gameObject.SetActive(true);

        needmoney.text = string.Empty + data.money;


    }



    /// <summary>
    /// The paint keeps its data colour. The wheel loads its icon, and the board loads the
    /// "Installed" icon. Both reset the tint to white so the sprite shows unchanged. The price text
    /// is left as it was and only the lock icon is hidden.
    /// </summary>
    void SetUnLock()
    {
        paintColor.color = data.paintcolor;

        if (type == ItemType.wheel)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/" +  data.icon );

            paintColor.color = Color.white;
            paintColor.SetNativeSize();
        }


        if (type == ItemType.board)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/Installed");

           paintColor.SetNativeSize();

            paintColor.color = Color.white;
        }

        button.color = Color.white;
        carlock.gameObject.SetActive(false);
    }
}
