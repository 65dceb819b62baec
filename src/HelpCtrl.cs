/*
 * Help screen: plays its tween each time it is enabled and offers transitions back to Cover or on
 * to Garage.
 */
using UnityEngine;

public class HelpCtrl : MonoBehaviour {



	void OnEnable()
	{
		UITween.ShowTween ("Help");

	}

	public void OnBack()
	{
		ChangeScene.StartChange("Cover", 2.0f);
	}

	public void OnPlay()
	{
		ChangeScene.StartChange("Garage", 2.0f);
	}
}
