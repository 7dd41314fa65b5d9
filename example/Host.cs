// The start: a console host that plays Unity's part. It builds the scene in code (no scene files),
// runs the player loop, and takes one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// Collider pairs that overlapped in the last stepped frame. Step checks this set so
	/// OnTriggerEnter is sent only on the frame a pair starts to overlap.
	/// </summary>
	static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var made = new GameObject(name);
		made.SetActive(active);
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	/// <summary>
	/// Returns the component, so callers reach its object through .gameObject.
	/// </summary>
	static T Make<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	/// <summary>
	/// Clears the scene and rebuilds it, setting the host's fields before Awake and Start are sent.
	/// The state is set after Start, so it is GameStart whatever Start did.
	/// </summary>
	public static void Build()
	{
		// Only objects active in their hierarchy are found; destroying a parent also takes its
		// children, hidden ones included.
		foreach (var old in Object.FindObjectsOfType<GameObject>())
			Object.Destroy(old);
		touching.Clear();

		var ui = Make<UIEvent>("UIEvent");
		// Builds eleven panels with only panel 2 shown. Panel 2 holds the coin label, which
		// refreshGoldLabel finds by the path Sprite_Gold/Label_GoldNum.
		ui.UI_arr = Enumerable.Range(0, 11).Select(i => Make("UI_arr" + i, ui.gameObject, i == 2)).ToArray();
		Make<UILabel>("Label_GoldNum", Make("Sprite_Gold", ui.UI_arr[2]));
		Make<Gameinfo>("Gameinfo");
		Make<UIBuyCoins>("UIBuyCoins");
		Make<BXJoystickBinding>("BXJoystickBinding");
		var hud = Make<UIHUD>("UIHUD");
		// One score label per lane; index 0 is lane 1.
		hud.addScore = Enumerable.Range(1, 3).Select(i => Make<UILabel>("addScore" + i, hud.gameObject)).ToArray();
		hud.reviveNum = Make<UILabel>("reviveNum", hud.gameObject);
		var sound = Make<soundControl>("soundControl");
		sound.crossedCar = sound.gameObject.AddComponent<AudioSource>();
		var over = Make<gameOverData>("gameOverData");
		over.gameOverUI = Make("gameOverUI", over.gameObject, false);
		Make<ImpactEvent>("ImpactEvent");
		Make<RoadBoth>("RoadBoth");
		var props = Make<produceProps>("produceProps");
		Make("prop1", props.gameObject);
		Make("prop2", props.gameObject);
		var bump = Make<bumpUIShow>("bumpUIShow");
		bump.bar = Make<UISlider>("bar", bump.gameObject);
		bump.sz = Make<UISprite>("sz", bump.gameObject);
		bump.bumpUI = Make<TweenScale>("bumpUI", bump.gameObject).gameObject;
		bump.hitCount = Make<UILabel>("hitCount", bump.bumpUI);
		bump.pileupUI = Make<TweenScale>("pileupUI", bump.gameObject).gameObject;
		bump.glassSuiUI = Make("glassSuiUI", bump.gameObject);
		bump.bumpUI.SetActive(false);
		bump.pileupUI.SetActive(false);
		Make<GUIshow>("GUIshow");
		Make<UnityAdsEvent>("UnityAdsEvent");
		Make<UseAndroidMethod>("UseAndroidMethod");

		// The 2×2×4 box is centred one unit up, so at the origin it spans x −1..1, y 0..2 and z
		// −2..2.
		var player = Make("Player");
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		player.AddComponent<ObjColliderEvent>();
		var playerBox = player.AddComponent<BoxCollider>();
		playerBox.center = new Vector3(0, 1, 0);
		playerBox.size = new Vector3(2, 2, 4);
		ui._TargetCar = player.transform;

		// The templates below are inactive, so Send and collision checks skip them, while
		// Instantiate's copies come out active.
		var templates = Make("templates");
		var joy = Make<JoyEvent>("JoyEvent");
		joy.gold = Make("gold", templates, false);
		joy.magnet = Make("magnet", templates, false);
		var car = Make<AI_power>("AI_power", templates);
		car.gameObject.SetActive(false);
		car._car = car.gameObject.AddComponent<Rigidbody>();
		car.speed = 36;
		car.acrossCar = 5;
		car.carLength = 4;
		car.gameObject.AddComponent<AIMove>();
		// The car's collider sits on a child with no Rigidbody, so Trigger also passes its
		// OnTriggerEnter to the AI_power object above.
		var body = Make<BoxCollider>("body", car.gameObject);
		body.center = playerBox.center;
		body.size = playerBox.size;
		body.gameObject.tag = "AI";
		body.gameObject.layer = LayerMask.NameToLayer("npc");
		var sparks = body.gameObject.AddComponent<playAnimation>();
		sparks.huohua = Make("huohua", body.gameObject, false);
		sparks.waithuohua = Make("waithuohua", body.gameObject, false);
		body.gameObject.AddComponent<Animator>();
		var traffic = Make<produceAICar>("produceAICar");
		traffic.cars = new[] { car.gameObject };
		// newCars puts lane i+1 at lanes[i], so lane 1 runs at x −4.
		traffic.lanes = new float[] { -4, 0, 4 };

		var barrier = Make<Barrier>("Barrier");
		barrier.gameObject.AddComponent<destroySelf>();
		var barrierBox = barrier.gameObject.AddComponent<BoxCollider>();
		barrierBox.enabled = false;
		barrier.gameObject.tag = "caveatBarrier";
		// At 200 ahead of the player it is past the 100 units Step counts as seen, so it gets no
		// OnWillRenderObject yet.
		barrier.transform.position = new Vector3(0, 0, 200);
		var area = Make<areaMove>("areaMove");
		area._area = area.gameObject.AddComponent<Rigidbody>();
		area.speed = 36;

		// Awake goes to all active objects first, so the static instances exist before any Start
		// uses them.
		Send("Awake");
		Send("Start");
		GameState.m_currentState = GameState._currentState.GameStart;
	}

	static void Send(string message)
	{
		foreach (var sent in Object.FindObjectsOfType<GameObject>())
			if (sent && sent.activeInHierarchy)
				sent.SendMessage(message);
	}

	/// <summary>
	/// Each frame runs FixedUpdate, movement, trigger enters, OnWillRenderObject for objects less
	/// than 100 units ahead of the player (everything behind included), then Update and LateUpdate.
	/// </summary>
	public static void Step(int frames)
	{
		for (int frame = 0; frame < frames; frame++)
		{
			Send("FixedUpdate");
			// Only velocity is applied, over 0.02 s, so a z velocity of 28 moves a body 0.56 per
			// frame; child colliders follow their parent's position.
			foreach (var body in Object.FindObjectsOfType<Rigidbody>())
				if (!body.isKinematic)
					body.transform.position += body.velocity * Time.deltaTime;
			var boxes = Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled).ToArray();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			// Tests each unordered pair of enabled boxes once per frame.
			for (int a = 0; a < boxes.Length; a++)
				for (int b = a + 1; b < boxes.Length; b++)
					if (boxes[a].bounds.Intersects(boxes[b].bounds) && now.Add((boxes[a], boxes[b])) && !touching.Contains((boxes[a], boxes[b])))
					{
						Trigger(boxes[a], boxes[b]);
						Trigger(boxes[b], boxes[a]);
					}
			touching = now;
			float cameraZ = UIEvent.m_UIevent._TargetCar.position.z;
			foreach (var seen in Object.FindObjectsOfType<GameObject>())
				if (seen && seen.transform.position.z - cameraZ < 100)
					seen.SendMessage("OnWillRenderObject");
			Send("Update");
			Send("LateUpdate");
		}
	}

	// OnTriggerEnter goes to the collider's object and, where its Rigidbody is on the parent, to the parent.
	static void Trigger(BoxCollider self, BoxCollider other)
	{
		self.gameObject.SendMessage("OnTriggerEnter", other);
		var parent = self.transform.parent;
		if (self.GetComponent<Rigidbody>() == null && parent != null && parent.GetComponent<Rigidbody>() != null)
			parent.gameObject.SendMessage("OnTriggerEnter", other);
	}

	/// <summary>
	/// Reports the state, the player's z to one decimal, the shown panel indices, the active AI
	/// cars (the inactive template is not counted) and each active label, e.g. "GameStart | car z 0
	/// | panels 2 | AI cars 0 | ...".
	/// </summary>
	static string Status()
	{
		var panels = Enumerable.Range(0, UIEvent.m_UIevent.UI_arr.Length).Where(i => UIEvent.m_UIevent.UI_arr[i].activeSelf);
		var labels = Object.FindObjectsOfType<UILabel>().Select(l => l.gameObject.name + "=" + l.text);
		return GameState.m_currentState + " | car z " + UIEvent.m_UIevent._TargetCar.position.z.ToString("0.#")
			+ " | panels " + string.Join(",", panels) + " | AI cars " + Object.FindObjectsOfType<AI_power>().Length
			+ " | " + string.Join(" ", labels);
	}

	/// <summary>
	/// Accepts "step N", "drive V" (sets forward speed), "gui X Y" (one OnGUI pass with the mouse
	/// there), or "&lt;object&gt; &lt;method&gt; [int args]".
	/// </summary>
	public static void Run(params string[] words)
	{
		switch (words[0])
		{
			case "step":
				Step(int.Parse(words[1]));
				break;
			case "drive":
				UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody>().velocity = Vector3.forward * float.Parse(words[1]);
				break;
			case "gui":
				Event.current = new Event { mousePosition = new Vector2(float.Parse(words[1]), float.Parse(words[2])) };
				Send("OnGUI");
				Event.current = null;
				break;
			default:
				var target = GameObject.Find(words[0]) ?? throw new ArgumentException("no object " + words[0]);
				var args = words.Skip(2).Select(w => (object)int.Parse(w)).ToArray();
				// Calls each MonoBehaviour on the object that has a public method of that name,
				// static ones too; finding none is an error.
				var buttons = target.GetComponents<MonoBehaviour>()
					.Select(c => (c, method: c.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)))
					.Where(b => b.method != null).ToArray();
				if (buttons.Length == 0)
					throw new ArgumentException("no button " + words[1] + " on " + words[0]);
				foreach (var (component, method) in buttons)
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
				break;
		}
	}

	public static void Main()
	{
		Build();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				// A failed command prints "?" and its message, and the status line still follows.
				Console.WriteLine("? " + e.Message);
			}
			Console.WriteLine(Status());
		}
	}
}
