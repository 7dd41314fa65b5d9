/*
 * Holds the player car and the panel array and refreshes the coin label from saved money. After a
 * state change it shows game over when Dead, or turns GameRestart back into GameStart.
 */
using UnityEngine;

public class UIEvent : MonoBehaviour {

	public static UIEvent m_UIevent;

	public Transform _TargetCar;//玩家的车

	public GameObject[] UI_arr;

	void Awake () {
		m_UIevent = this;
	}

	//-- coin文本
	public void refreshGoldLabel()
	{
		// If the Sprite_Gold/Label_GoldNum path under panel 2 is missing, this line throws.
		UI_arr[2].transform.Find("Sprite_Gold/Label_GoldNum").GetComponent<UILabel>().text = "" + Gameinfo.m_gameinfo.LoadMoney();
	}

	public void UI_change()
	{
		if(GameState.m_currentState == GameState._currentState.GameRestart)
		{
			GameState.m_currentState = GameState._currentState.GameStart;
		}
		else if(GameState.m_currentState == GameState._currentState.Dead)
		{
			gameOverData.getInstance().gameOverUI.SetActive(true);
		}
	}

	public void button_PayAllCar()
	{
		PlayerPrefs.SetInt("AllCar", 1);
	}

	public void button_PayAllProps()
	{
		PlayerPrefs.SetInt("AllProps", 1);
	}
}
