/*
 * Each physics step pushes the rigidbody forward: speed 36 gives 28.
 */
using UnityEngine;

public class areaMove : MonoBehaviour {
	
	public float speed;
	public Rigidbody _area;
		
	void Start () {
	}
	
	void FixedUpdate () {
		_area.velocity = Vector3.forward * speed * 2.8f/3.6f;
	}
}
