/*
 * Releasing the pointer on this element calls the static OpenFacebook, whose body is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FaceBookButton: MonoBehaviour, IPointerUpHandler
{
    public void OnPointerUp(PointerEventData eventData)
    {
       OpenFacebook();
    }
    public static void OpenFacebook()
    {
    }
}
