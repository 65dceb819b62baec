/*
 * Rebuilds a UI list of ItemBuyButton cells from item data. CreatList destroys the previous cells,
 * then clones the hidden template copyobj under plane once per item and loads each clone with its
 * data.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;
public class ItemListCtrl : MonoBehaviour {


	public RectTransform plane;


	public GameObject copyobj;

	public List<GameObject> list = new List<GameObject> ();
	// Use this for initialization
	void Start () {
		Debug.Log ("ItemListCtrl Start");

		// The template stays hidden, so only clones appear. Each clone is switched on explicitly
		// after it is created.
		copyobj.SetActive (false);
	}




	public void CreatList(List<GameDataEditor.GDEItemData> datas)
	{
		for(int i = 0; i < list.Count; i++)
		{
			// Destroy takes effect at the end of the frame. The list is replaced right after, so
			// the old cells are no longer tracked.
			Destroy(list[i]);
		}


		list = new List<GameObject> ();
		for(int i = 0; i < datas.Count; i++)
		{

			GameObject cell = GameObject.Instantiate(copyobj);
			cell.transform.SetParent(plane);
			// SetParent keeps world scale by default, so the scale is reset to one to match the
			// template.
			cell.transform.localScale = Vector3.one;
			cell.SetActive(true);
			cell.GetComponent<ItemBuyButton>().LoadData(datas[i]);

			list.Add(cell);
		}

	}


}
