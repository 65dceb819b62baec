/*
 * Adds a non-looping AudioSource holding the click clip at start; the event system delivers
 * pointer-down events to this component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonSound : MonoBehaviour, IPointerDownHandler {

	public AudioClip click;
	private AudioSource source;
	// Use this for initialization

	void Start () {

		source = gameObject.AddComponent<AudioSource> ();
		source.clip = click;
		source.loop = false;
	}
	
	public void OnPointerDown (PointerEventData eventData) {
	}
}
