/*
 * References to an AI car's two spark effect objects.
 */
using UnityEngine;

public class playAnimation : MonoBehaviour {

	public GameObject huohua;

	public GameObject waithuohua;
}
