/*
 * Spawns one car per lane from a random template at the lane's x, 30 to 60 units ahead of the
 * player. The cars become its children so destroyAll can clear them.
 */
using UnityEngine;

public class produceAICar : MonoBehaviour {

	static produceAICar _instance;

	public GameObject[] cars;//车辆模板

	public float[] lanes;//每条车道的x

	void Awake () {
		_instance = this;
	}

	public static produceAICar getInstance()
	{
		return _instance;
	}

	//每条车道前方30到60处生成一辆车
	public void newCars()
	{
		float z = UIEvent.m_UIevent._TargetCar.position.z;
		for(int i = 0; i < lanes.Length; i++)
		{
			// Random.Range excludes the int maximum, so 61 allows z offsets up to 60.
			GameObject car = Instantiate(cars[Random.Range(0, cars.Length)], new Vector3(lanes[i], 0, z + Random.Range(30, 61)), Quaternion.identity);
			car.transform.parent = transform;
			car.GetComponent<AIMove>().selfX = i + 1;
		}
	}

	public void destroyAll()
	{
		foreach(Transform child in transform)
		{
			Destroy(child.gameObject);
		}
	}
}
