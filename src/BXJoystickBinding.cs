using UnityEngine;

public class BXJoystickBinding : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void LateUpdate () {
	}

	/// <summary>
	/// success must not be null. Each known code runs one coin-pack callback; any other string,
	/// including the last listed code, does nothing.
	/// </summary>
	void ActivityPayCallBack(string success) {
		Debug.Log ("摩托 Unity端接收支付信息 = "+ success);

		if (success.Equals ("90002951")) {
			UIBuyCoins._Instance.coin18888Callback();
			//Deblocking key 18888

		} 
		else if (success.Equals ("90002952")) {
			UIBuyCoins._Instance.coin38888Callback();


			//Deblocking key 38888
		} 
		else if (success.Equals ("90002953")) {
			UIBuyCoins._Instance.coin128888Callback();

			//Deblocking key 128888
		} 	
		else if (success.Equals ("90002954")) {
			UIBuyCoins._Instance.coin188888Callback();


			//Deblocking key 188888
		} 
		else if (success.Equals ("90003024")) {
		} 
		
	}
}
