/*
 * Singleton that plays the crossed-car AudioSource on request.
 */
using UnityEngine;

public class soundControl : MonoBehaviour {

	static soundControl _instance;

	public AudioSource crossedCar;

	void Awake () {
		_instance = this;
	}

	public static soundControl getInstance()
	{
		return _instance;
	}

	public void playCrossedCarSound()
	{
		crossedCar.Play();
	}
}
