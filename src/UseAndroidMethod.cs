using UnityEngine;

public class UseAndroidMethod : MonoBehaviour {

	public static UseAndroidMethod myuse;
	
	public static void DisplayInterstitial()
	{
	}
	public static void HideBanner()
	{
	}
	/// <summary>
	/// Gravity-style position flags for banner placement; the hooks below are empty, so they
	/// currently do nothing.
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
	}
	
	public static void Rate()
	{
	}
	
}
