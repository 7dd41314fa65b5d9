/*
 * Tracks a chain of car hits: each hitCar call flags a hit and shows the bump UI, and FixedUpdate
 * turns that flag into a higher combo count and restarts a two-second countdown shown on the
 * slider. If the countdown runs out, the combo resets to zero and the UI hides. concatenateBump
 * separately shows the pile-up UI, which FixedUpdate hides after one second.
 */
using UnityEngine;
public class bumpUIShow : MonoBehaviour {

	public const int waithitTime = 2;
	public int continuousHit = 0;
	public float hitTime = 0;
	public UISlider bar;
	
	public UILabel hitCount;
	public UISprite sz;
	public GameObject bumpUI;
	public GameObject pileupUI;
	public GameObject glassSuiUI;
	
	bool isStartHit = false;
	bool isTimeStart = false;
	float pileuptime = 0;
	bool ispileup = false;
	public static bumpUIShow _bumpUIShow; 
	
	void Start(){
		_bumpUIShow=this;
		bar.value=1;
	}
	
	void FixedUpdate(){
		if(isTimeStart) {
			hitTime+=Time.deltaTime;
			// Drains the bar linearly: hitTime 0.5 gives 0.75.
			bar.value=1f-Mathf.Lerp(0,1,hitTime/waithitTime);
			if(hitTime>waithitTime){
				isTimeStart=false;
				bar.value=1;
				hitTime=0;
				continuousHit=0;
				hitCount.text="1";
				if(bumpUI){
				bumpUI.GetComponentInChildren<TweenScale>().ResetToBeginning();
				}
				bumpUI.SetActive(false);
			}else if(isStartHit)
			{
				isStartHit=false;
				continuousHit++;
				hitCount.text=continuousHit.ToString();
				hitTime=0;
				bar.value=1;
				SwitchAchevement.achevement(49,continuousHit);
			}
			isStartHit=false;
		}
	   if(ispileup){
			pileuptime+=Time.deltaTime;
		  if(pileuptime>=1){
			ispileup=false;
			pileupUI.GetComponentInChildren<TweenScale>().ResetToBeginning();
			pileupUI.SetActive(false);
		}
		}
	}
	
	 public void concatenateBump(){
		pileuptime=0;
		ispileup=true;
		pileupUI.SetActive(true);
		pileupUI.GetComponentInChildren<TweenScale>().Play();
	}
	
	public void  hitCar(int selfx){
		// Shows (combo+1)*10 before the increment, so the third chained hit shows +30.
		UIHUD._UIHUD.AIshowAddScore (selfx,"+"+((continuousHit+1)*10).ToString ());
		isStartHit=true;
		isTimeStart=true;
		bumpUI.SetActive(true);
		if(continuousHit==0){
		bumpUI.GetComponentInChildren<TweenScale>().Play();
		}
	}
	public static bumpUIShow getInstance()
	{
		return _bumpUIShow;
	}
}
