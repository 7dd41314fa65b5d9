/*
 * Writes score text to a lane's label, indexed from 0, the same way for the player and for AI
 * cars. It also counts revives and shows the count on reviveNum.
 */
using UnityEngine;

public class UIHUD : MonoBehaviour {

	public static UIHUD _UIHUD;

	public UILabel[] addScore;//每条车道一个

	public UILabel reviveNum;

	int reviveCount;

	void Awake () {
		_UIHUD = this;
	}

	public void showAddScore(int lane, string text)
	{
		addScore[lane].text = text;
	}

	public void AIshowAddScore(int lane, string text)
	{
		showAddScore(lane, text);
	}

	public void refreshReviveNum()
	{
		reviveCount++;
		reviveNum.text = reviveCount.ToString();
	}
}
