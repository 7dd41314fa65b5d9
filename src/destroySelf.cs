using UnityEngine;

public class destroySelf : MonoBehaviour {

	GameObject player;
	public float distance;
	// Use this for initialization
	void Start () {
		player=UIEvent.m_UIevent._TargetCar.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameState.m_currentState==GameState._currentState.GameStart){
			// Removes this object once the player is at least 10 units ahead on z, and only while
			// the game is running.
			if(player.transform.position.z - transform.position.z >= 10){
				Destroy (gameObject);
			}
		}
	}
}
