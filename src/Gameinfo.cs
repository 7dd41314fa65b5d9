/*
 * Keeps the coin total under the PlayerPrefs key "money", where SaveMoney adds to the stored
 * total. It also saves the prop-guide step and holds 50 achievement progress slots.
 */
using UnityEngine;

public class Gameinfo : MonoBehaviour {

	public static Gameinfo m_gameinfo;

	public int[] achievement_IsSucces = new int[50];//0 为未达成

	void Awake () {
		m_gameinfo = this;
	}

	public void SaveMoney(int num)
	{
		PlayerPrefs.SetInt("money", LoadMoney() + num);
	}

	public int LoadMoney()
	{
		return PlayerPrefs.GetInt("money", 0);
	}

	//道具引导的步骤
	public void Save_UseJoy(int step)
	{
		PlayerPrefs.SetInt("UseJoy", step);
	}
}
