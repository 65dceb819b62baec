/*
 * Runs a daily bonus window that waits off-screen for one second, then refreshes from two
 * PlayerPrefs values: DailyBouns, the index of the last claimed day, and NowDay, the day number of
 * that claim. A consecutive day advances the streak, a gap restarts it at 0, and IsGot reports
 * whether today is already recorded.
 */
using UnityEngine;

public class DailyBonusCtrl : MonoBehaviour {
	
	public DayItem[] list;
	public int days = 5;
	public GameObject closeButton;
	
	void Start(){
		
		Invoke("ShowWindow",1);
		transform.localPosition = new Vector3(0,-10000,0);
	}
	
	private void ShowWindow(){
		FreashData();
		transform.localPosition = new Vector3(0,0,0);
	}
	
	public void Close(){
		Destroy(gameObject);
	}
	
	private void FreashData(){
		
		int ds = PlayerPrefs.GetInt("DailyBouns",-1);
		int nowDay = PlayerPrefs.GetInt("NowDay",0);
		if(Today() != nowDay ){
			// Wraps after the last day: with days 5 and ds 4, ds becomes -1 and then 0 below.
			if(ds ==days -1){
				ds = -1;
				PlayerPrefs.SetInt("DailyBouns",-1);
			}
			if(Today() - nowDay == 1){
				
				PlayerPrefs.SetInt("NowDay",Today());
				ds = ds+1;
				PlayerPrefs.SetInt("DailyBouns",ds);
			}else{
				
				ds = 0;
				PlayerPrefs.SetInt("DailyBouns",ds);
				PlayerPrefs.SetInt("NowDay",Today());
			}
			for(int i = 0;i<list.Length;i++){
				if(i<ds){
				   list[i].SetToHasGet();	
				}
			}
			
			
			list[ds].ShowAnimate();
			
			closeButton.SetActive(false);
			Invoke("ShowCloseButton",1f);
			
		}else{
			for(int i = 0;i<list.Length;i++){
				// Today's item is already claimed, so it is marked as well.
				if(i<=ds){
					list[i].SetToHasGet();	
				}
			}
		}
	}
	
	// Days since 1 January of year 1, so a streak runs on across the new year.
	static int Today(){
		return (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerDay);
	}
	
	private void ShowCloseButton(){
		closeButton.SetActive(true);
	}
	
	public static bool IsGot(){
		int ds = PlayerPrefs.GetInt("DailyBouns",-1);
		int nowDay = PlayerPrefs.GetInt("NowDay",0);
		if(Today() != nowDay ){
			
		return false;
		
		}
		return true;
		
	}
	
	
	
}
