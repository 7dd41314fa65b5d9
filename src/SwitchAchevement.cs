/*
 * Raises an achievement's progress to count, and a lower count leaves it as it is.
 */
using UnityEngine;

public class SwitchAchevement {

	public static void achevement(int id, int count = 1)
	{
		if(count > Gameinfo.m_gameinfo.achievement_IsSucces[id])
		{
			Gameinfo.m_gameinfo.achievement_IsSucces[id] = count;
		}
	}
}
