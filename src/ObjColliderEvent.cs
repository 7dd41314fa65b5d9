/*
 * Flags on the player car: whether it counts as large, and a hit counter.
 */
using UnityEngine;

public class ObjColliderEvent : MonoBehaviour {

	public bool isLargeCar;

	public int concatenateHit;
}
