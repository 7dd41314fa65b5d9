/*
 * Draws a debug OnGUI menu of fixed buttons laid out for a 1280x800 reference screen and stretched
 * to the real one. Each button forwards to a UseAndroidMethod call for banner placement,
 * interstitials, hiding the banner or rating.
 */
using UnityEngine;

public class GUIshow : MonoBehaviour {




	//按钮信息
	private float local_screen_X = 1280;//出图时，您所使用的屏幕宽，x
	
	private float local_screen_Y = 800;//出图时，您所使用的屏幕高，y


	float scale_x;//最终缩放x
	
	float scale_y;//最终缩放Y
	
	// Use this for initialization
	void Start () {
	
		// Example: on a 1920x1080 screen scale_x is 1.5 and scale_y is 1.35, so every rect below
		// stretches by those factors.
		scale_x = Screen.width/local_screen_X;
		scale_y = Screen.height/local_screen_Y;

	
	}
	 
	// Update is called once per frame
	void  Update () {
	 
	
	}
	
	void  OnGUI (){
	
		// Set at the start of each OnGUI pass so all button rects below are mapped from reference
		// coordinates to the screen.
		GUI.matrix = Matrix4x4.TRS( new Vector3( 0, 0, 0 ) , Quaternion.identity, new Vector3 (scale_x, scale_y, 1)); 


		if(GUI.Button(new Rect(600,160,130,50), "up-center"))//按钮按下
		{
			UseAndroidMethod.DisPlayBannerWithPosition(UseAndroidMethod.CENTER_HORIZONTAL,UseAndroidMethod.TOP);
		}


		if(GUI.Button(new Rect(600,260,130,50), "down-center"))//按钮按下
		{
			
			UseAndroidMethod.DisPlayBannerWithPosition(UseAndroidMethod.BOTTOM,UseAndroidMethod.CENTER_HORIZONTAL);
			
		}


		if(GUI.Button(new Rect(600,360,130,50), "down-left"))//按钮按下
		{
			
			UseAndroidMethod.DisPlayBannerWithPosition(UseAndroidMethod.LEFT,UseAndroidMethod.BOTTOM);
			
		}
		if(GUI.Button(new Rect(600,460,130,50), "down-right"))//按钮按下
		{
			
			UseAndroidMethod.DisPlayBannerWithPosition(UseAndroidMethod.RIGHT,UseAndroidMethod.BOTTOM);
			
		}	


		
		if(GUI.Button(new Rect(600,560,130,50), "DisplayInterstitial"))//按钮按下
		{
			
			UseAndroidMethod.DisplayInterstitial();
			
		}


		if(GUI.Button(new Rect(600,660,130,50), "HideBanner"))//按钮按下
		{
			
			UseAndroidMethod.HideBanner();
			
		}
		
		if(GUI.Button(new Rect(600,760,130,50), "Rate"))//按钮按下
		{

			UseAndroidMethod.Rate();
			
		}



	}
	
	
}
