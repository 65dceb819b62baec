/*
 * Decides on Awake whether the object stays visible, hiding it with zero scale. A random roll
 * against showChangce runs first; then, if showCount has entries, a counter under saveKey must
 * reach showCount[index] before the object shows.
 */
using UnityEngine;

public class ZallalinItemShowCtrl : MonoBehaviour {

 
    [Header("按次数率出现:")]
    public int[] showCount;
    [Header("按概率出现:")]
    public float showChangce = 1f;
    [Header("数据保存的key:")]
    public string saveKey = "Ad";

	void Awake ()
    {
        //随机出现的概率判断
        if(Random.Range(0f,1f) <= showChangce){}
            else{
                transform.localScale = Vector3.zero;
                return;
            }
        //次数出现的概率判断
		if(showCount.Length>0){
			int time = PlayerPrefs.GetInt(saveKey+"Timse",0);
			int index = PlayerPrefs.GetInt(saveKey+"Index",0);

			// With showCount {2,5}: hidden twice, shown on the third Awake, then hidden five times
			// before the next showing; index stays at the last entry.
			if(time >= showCount[index]){
				PlayerPrefs.SetInt(saveKey+"Timse",0);
				if(showCount.Length > (index +1)){		
				PlayerPrefs.SetInt(saveKey+"Index",index + 1);
				}
			}else{
				time = time +1;
				PlayerPrefs.SetInt(saveKey+"Timse",time);
                transform.localScale = Vector3.zero;
				return;
			}
		}
	}
	

}
