/*
 * Releasing the pointer on this object calls the static OpenTwitter, which only writes a log line.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TwitterButton : MonoBehaviour, IPointerUpHandler
{
	public void OnPointerUp (PointerEventData eventData)
	{
		OpenTwitter ();
	}
	
	public static void OpenTwitter ()
	{
		Debug.Log ("TwitterButton OpenTwitter");
	}
}
