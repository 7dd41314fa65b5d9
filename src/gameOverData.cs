/*
 * Holds the game-over panel: one call hides it, and an ad revive is passed on to UIBuyCoins'
 * resurrection-yes button.
 */
using UnityEngine;

public class gameOverData : MonoBehaviour {

	public static gameOverData _gameovedata;

	public GameObject gameOverUI;

	void Awake () {
		_gameovedata = this;
	}

	public static gameOverData getInstance()
	{
		return _gameovedata;
	}

	public void closedGameOverSecond()
	{
		gameOverUI.SetActive(false);
	}

	//看完广告复活
	public void panel_Rebirth_ads()
	{
		UIBuyCoins._Instance.button_Panel_Resurrection_YES();
	}
}
