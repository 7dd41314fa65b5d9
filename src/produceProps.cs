/*
 * Singleton whose destroyAll removes every child prop it holds.
 */
using UnityEngine;

public class produceProps : MonoBehaviour {

	static produceProps _instance;

	void Awake () {
		_instance = this;
	}

	public static produceProps getInstance()
	{
		return _instance;
	}

	public void destroyAll()
	{
		foreach(Transform child in transform)
		{
			Destroy(child.gameObject);
		}
	}
}
