/*
 * Drops a gold or magnet pickup, picked 50/50, at z = times × roadLength and makes it a child so
 * DestroyAnything clears it. Reset makes the player's Rigidbody dynamic again.
 */
using UnityEngine;

public class JoyEvent : MonoBehaviour {

	public static JoyEvent m_joyevent;

	public GameObject gold;

	public GameObject magnet;

	void Awake () {
		m_joyevent = this;
	}

	//在第times段路上生成金币或者磁铁
	public void InstantiateGoldAndManget(int times)
	{
		GameObject joy = Random.Range(0, 2) == 0 ? gold : magnet;
		// With roadLength 100, times 1 places the pickup at z 100.
		GameObject obj = Instantiate(joy, new Vector3(0, 0, times * RoadBoth.m_roadboth.roadLength), Quaternion.identity);
		obj.transform.parent = transform;
	}

	public void DestroyAnything()
	{
		foreach(Transform child in transform)
		{
			Destroy(child.gameObject);
		}
	}

	//复活后恢复玩家车的物理
	public void Reset()
	{
		Rigidbody car = UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody>();
		car.useGravity = true;
		car.isKinematic = false;
	}
}
