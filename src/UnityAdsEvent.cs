/*
 * Static helpers wrap Unity Ads: they initialize it, play an ad with a reward callback, and report
 * readiness, showing and initialization state. AdsShow credits money when the ad is skipped or
 * finished and then refreshes the gold label, while AdsShowRepair calls the rebirth panel only
 * when the ad finishes. Both show methods only log unless AdsInit has run and the default
 * placement is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAdsEvent : MonoBehaviour {
	/// <summary>
	/// Ads intergration and enquire
	/// </summary>
	public static void AdsInit()
	{
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
	}
	
	public static void AdsShow()
	{
		try
		{
			if(Advertisement.isReady(null) && Advertisement.isInitialized)
			{
				ShowOptions option = new ShowOptions();
				option.pause = true;
				
				// Runs once the ad closes: Finished saves 5000, Skipped saves 1000 and Failed
				// grants nothing. The label refresh follows the save so that it shows the new
				// total.
				option.resultCallback = delegate(ShowResult result){
					switch(result)
					{
					case ShowResult.Failed:
						break;
						
					case ShowResult.Skipped:
						Gameinfo.m_gameinfo.SaveMoney(1000);
						UIEvent.m_UIevent.refreshGoldLabel();
						
						break;
						
					case ShowResult.Finished:
						Gameinfo.m_gameinfo.SaveMoney(5000);
						UIEvent.m_UIevent.refreshGoldLabel();
						break;
						
					}
				};
				
				// Passing null picks the default placement checked above.
				Advertisement.Show(null, option);
			}
			else
			{
				Debug.Log("Advertisement is not ready");
			}
		}
		catch(UnityException e)
		{
			Debug.Log(e.ToString());
		}
	}

	public static void AdsShowRepair()
	{
		try
		{
			if(Advertisement.isReady(null) && Advertisement.isInitialized)
			{
				Debug.Log("unity ads is ready show,please waiiting......");
				ShowOptions option = new ShowOptions();
				option.pause = true;
			
				option.resultCallback = delegate(ShowResult result){
					switch(result)
					{
					case ShowResult.Failed:
						break;
					
					case ShowResult.Skipped:
					break;
						
					case ShowResult.Finished:
						gameOverData._gameovedata.panel_Rebirth_ads();
						break;
						
					}
				};
			
				Advertisement.Show(null, option);
			}
			else
			{
				Debug.Log("Advertisement is not ready");
			}
		}
		catch(UnityException e)
		{
			Debug.Log(e.ToString());
		}
	}
	public static bool IsAdsReady
	{
		get{return Advertisement.isReady(null);}
	}
	
	public static bool IsAdsShow()
	{
		return Advertisement.isShowing;
	}
	
	public static bool IsAdsInit()
	{
		return Advertisement.isInitialized;
	}
}
