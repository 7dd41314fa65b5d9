/*
 * Holds one global game phase, shared statically by every script reading it.
 */
using UnityEngine;


//游戏状态
public class GameState  {
	public enum _currentState
	{
		none,
		Setup,//游戏开始前的初始化
		Normal,
		Pause,
		Dead,
		GameStart,
		SelectCar,
		GameRestart,


	}

	public static _currentState m_currentState = _currentState.none;
}
