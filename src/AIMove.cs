/*
 * Holds an AI car's lane number and a direction-change flag; spawning code and tests set them.
 */
using UnityEngine;

public class AIMove : MonoBehaviour {

	public int selfX;//车道, 从1开始

	public bool isChangeDirection;
}
