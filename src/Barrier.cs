/*
 * Enables this object's box collider the first time a camera is about to render it, only once.
 */
using UnityEngine;

public class Barrier : MonoBehaviour {

	private GameObject player;

	private bool isShow;

	private bool isBegin;
	// Use this for initialization
	void Start () {
	
		player = UIEvent.m_UIevent._TargetCar.gameObject;

	}

	void OnWillRenderObject()
	{

		if(!isShow)
		{

			gameObject.GetComponent<BoxCollider>().enabled=true;

			isShow=true;


		}

	}


}
