/*
 * Start hides the button whenever hideButtonOnAndroid is set. Otherwise, releasing the pointer on
 * it asks the ZallalinSDK singleton to restore transactions.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RestorePurchaseButton : MonoBehaviour ,IPointerUpHandler {

    public bool hideButtonOnAndroid = true;

    public void Start()
    {
        if (hideButtonOnAndroid)
        {
            this.gameObject.SetActive(false);
        }

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        ZallalinSDK.Instance().RestoreTransactions();
    }


}
