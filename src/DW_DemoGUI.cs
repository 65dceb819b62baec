/*
 * Base demo GUI that fades in from black on each level load and toggles a visible flag with Menu
 * or Return.
 */
using UnityEngine;

public abstract class DW_DemoGUI : MonoBehaviour
{
	public Texture2D Logo;
	protected bool visible = true;

	protected virtual void OnLevelWasLoaded(int level)
	{
		DW_CameraFade.StartAlphaFade(Color.black, true, 0.5f, 0.5f);
	}

	protected virtual void Start()
	{
		this.useGUILayout = false;
	}

	protected virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Return))
			visible = !visible;
	}
}
