/*
 * On pointer-up, or when the static ShowGameRatePage is called directly, asks the RatemeHandler
 * singleton to open the game's page and then logs the call.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using WelbeVel.Rateme;
using UnityEngine.UI;

public class RatemeButton: MonoBehaviour, IPointerUpHandler
{
    public void OnPointerUp(PointerEventData eventData)
    {
        ShowGameRatePage();
    }

    public static void ShowGameRatePage()
    {
        RatemeHandler.GetInstance().ShowGamePage();
        Debug.Log("RatemeButton  ShowGameRatePage");


    }
}
