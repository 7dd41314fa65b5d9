/*
 * Each physics step raises _bothTimes until (_bothTimes − 1) × roadLength reaches the player's z;
 * at z 250 with length 100 it stops at 4.
 */
using UnityEngine;

public class RoadBoth : MonoBehaviour {

	public static RoadBoth m_roadboth;

	public float roadLength = 100;

	public int _bothTimes;//已生成的路段数

	void Awake () {
		m_roadboth = this;
	}

	void FixedUpdate () {
		while(UIEvent.m_UIevent._TargetCar.position.z > (_bothTimes - 1) * roadLength)
		{
			_bothTimes++;
		}
	}
}
