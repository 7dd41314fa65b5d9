/*
 * Ends a run by setting the state to Dead before calling UI_change, which opens the game-over
 * panel only in that state, and by zeroing the player's velocity.
 */
using UnityEngine;

public class ImpactEvent : MonoBehaviour {

	public static ImpactEvent m_impactevent;

	void Awake () {
		m_impactevent = this;
	}

	//玩家的车被撞
	public void Triggervent(bool isTrigger)
	{
		GameState.m_currentState = GameState._currentState.Dead;
		UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
		UIEvent.m_UIevent.UI_change();
	}
}
