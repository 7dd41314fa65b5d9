/*
 * Drives an NPC traffic car. Each physics step while the game runs, it pushes the rigidbody
 * forward, shows a +10 popup and sound once the player passes it, and destroys it once far behind;
 * after the player dies it stops the car. It can copy the speed of an NPC ahead, found by a
 * linecast. Contacts with other NPCs or barriers stop the car and set isDes, which removes it 0.5
 * s later.
 */
using UnityEngine;

public class AI_power : MonoBehaviour {

	public float speed;
	public Transform player;//玩家对象


	private int frameCount = 0;//帧计数器 控制检测车速的频率（每5帧检测一次车速）


	public bool isDetectCarSpeed;


	public float carLength;

	public Rigidbody _car;

	public int acrossCar;

	private bool isAcrossCar;

	private float successTime;

	private float saveSpeed;

	public int goldMultiple=1;

	public GameObject shadow;

	public int selfGolds;

	public bool isLargeCar;

	public bool isPlayerHit;

	public bool isDes;

	public float _time;


	void Start () {
	
		saveSpeed=speed;

		if(gameObject.GetComponent<Rigidbody>().mass>1)
		{
			isLargeCar=true;
		
		}


	}



	//刚体的运动尽量写在FixedUpdate中
	void FixedUpdate()
	{

		shadowEvent();

		if(isDes)
		{

			startDestroy();
				
		}

		if(GameState.m_currentState == GameState._currentState.GameStart)
		{
			// speed reads as km/h: divided by 3.6 for m/s, then scaled by 2.8; e.g. speed 36 gives
			// 28 m/s forward.
			_car.velocity = Vector3.forward * speed*2.8f/3.6f;
			player = UIEvent.m_UIevent._TargetCar;

			// acrossCar is the z lead the player needs; isAcrossCar makes the popup and sound fire
			// once per car.
			if(player.transform.position.z-transform.position.z > acrossCar && !isAcrossCar && GameState.m_currentState == GameState._currentState.GameStart)
			{
				UIHUD._UIHUD.showAddScore(gameObject.GetComponent<AIMove>().selfX-1,"+10");

				soundControl.getInstance().playCrossedCarSound();

				isAcrossCar=true;
			}

			if(player.transform.position.z-transform.position.z >10)
			{

				Destroy(this.gameObject);

			}
		}


		else if(GameState.m_currentState == GameState._currentState.Dead )
		{
			if(isAcrossCar )
			{

				// successTime counts from death; while under 2 s the achievement call repeats
				// every step, only for cars the player passed.
				successTime+=Time.deltaTime;

				if(successTime<=2.0f)
				{
					SwitchAchevement.achevement(10);
				}
			}

			speed=0;

			gameObject.GetComponent<Rigidbody>().drag=2;
		}


		frameCount++;

		if(isDetectCarSpeed)
		{
				// The counter advances by 2 per step here, so after a reset to 1 it reaches 5 two
				// steps later and detectCarSpeed runs.
				frameCount++;
			
				if(frameCount%5 == 0)
				 {

						frameCount=1;

						detectCarSpeed();
				}

		}



	}





	void shadowEvent()
	{

	}



	//检测车速
	void detectCarSpeed()
	{
	
		RaycastHit linecast;
		
		LayerMask layer =(1 << LayerMask.NameToLayer("npc"));
		
		// Ray runs from 1 unit above the car to carLength/2+14 units ahead at the same height;
		// e.g. carLength 4 reaches 16 units.
		Vector3 end = transform.position + transform.TransformDirection(Vector3.forward*(carLength/2+14)+Vector3.up*(1.0f));
		
		if(Physics.Linecast(transform.position+transform.TransformDirection(Vector3.up*(1.0f)) ,end,out linecast,layer))
		{
			
			
			if(linecast.collider.tag == "AI")
			{
				// Matching the speed of the NPC ahead keeps this car from running into it;
				// detection is then switched off.
				speed = linecast.collider.gameObject.transform.parent.GetComponent<AI_power>().speed;
				
				
			
				isDetectCarSpeed =false;
				
			}
			
		}



	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{

			// Only a lane-changing NPC touching a player car that isn't large triggers the impact
			// event.
			if(gameObject.GetComponent<AIMove>().isChangeDirection && !other.gameObject.GetComponent<ObjColliderEvent>().isLargeCar)
			{
				ImpactEvent.m_impactevent.Triggervent(false);
			}
		}

		if(other.tag == "AI")
		{
			gameObject.GetComponent<AIMove>().isChangeDirection=false;
			// When the player caused this collision, the other car's gold multiple becomes 2 and a
			// score popup and bump combo show.
			if(isPlayerHit)
			{
				{

					other.gameObject.transform.parent.GetComponent<AI_power>().goldMultiple=2;

				UIHUD._UIHUD.AIshowAddScore(other.gameObject.transform.parent.GetComponent<AIMove>().selfX-1,"20");

				bumpUIShow.getInstance().concatenateBump();
				}


			}
			UIEvent.m_UIevent._TargetCar.GetComponent<ObjColliderEvent>().concatenateHit+=1;

			gameObject.GetComponentInChildren<Animator>().enabled =false;

			other.gameObject.GetComponent<playAnimation>().huohua.SetActive(true);
			speed=0;

			// Both cars stop and are marked, so each one's startDestroy removes it after 0.5 s.
			other.gameObject.transform.parent.GetComponent<AI_power>().speed =0;

			other.gameObject.transform.parent.GetComponent<AI_power>().isDes =true;

			isDes=true;



			//关闭NPC骑行动画
			//播放NPC爆炸动画
			//降低其速度
			//0.5秒后销毁
		}

		if(other.tag == "caveatBarrier")
		{

			gameObject.GetComponentInChildren<playAnimation>().waithuohua.SetActive(true);

			speed = 0f;

			isDes =true;

		}

		if(other.tag == "policeBarrier")
		{
			
			gameObject.GetComponentInChildren<playAnimation>().waithuohua.SetActive(true);
			
			speed = 0f;
			
			isDes =true;
			
		}


	}

	void explodeAnimation()
	{



	}


	void startDestroy()
	{
		// _time only grows while isDes is set, counting down the 0.5 s delay before deletion.
		_time+=Time.deltaTime;

		if(_time>=0.5f)
		{

			Destroy(this.gameObject);

			isDes=false;

		}


	}



}
