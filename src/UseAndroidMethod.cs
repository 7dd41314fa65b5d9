using UnityEngine;

public class UseAndroidMethod : MonoBehaviour {

	public static UseAndroidMethod myuse;
	
	static AndroidJavaObject currentActivity()
	{
		return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
	}

	public static void DisplayInterstitial()
	{
		currentActivity().Call("DisplayInterstitial");
	}
	public static void HideBanner()
	{
		currentActivity().Call("HideBanner");
	}
	/// <summary>
	/// Gravity-style position flags for banner placement; the hooks below pass them on to the
	/// Android activity.
	/// </summary>
	public const int TOP = 48; // 48   0x00000030
	public const int BOTTOM = 80;// 80   0x00000050
	public const int LEFT = 3;     // 3   0x00000003
	public const int CENTER_VERTICAL = 16;// 16  0x00000010
	public const int RIGHT = 5;     // 5   0x00000005
	public const int FILL_VERTICAL = 112;//112 0x00000070
	public const int CENTER_HORIZONTAL = 1; // 1  
	public static void DisPlayBannerWithPosition(int PositionX,int PositionY)
	{
		currentActivity().Call("DisPlayBannerWithPosition", PositionX, PositionY);
	}
	
	public static void Rate()
	{
		currentActivity().Call("Rate");
	}
	
}
