/*
 * Runs xUnit game tests through the console host. Each test calls game methods or steps frames,
 * then checks coins, the gold label, panels, game state, logged "java ..." calls and which objects
 * still exist. Tests run one at a time because the game keeps its state in statics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;
using State = GameState._currentState;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	StringWriter log = new StringWriter();

	public GameTests()
	{
		// Prefs are cleared before Build so Awake and Start see no saved money or flags, and
		// output is captured after Build so its logs stay out.
		PlayerPrefs.DeleteAll();
		Host.Build();
		Console.SetOut(log);
	}

	static UIEvent ui => UIEvent.m_UIevent;
	static UIBuyCoins shop => UIBuyCoins._Instance;
	static int money => Gameinfo.m_gameinfo.LoadMoney();
	static string goldLabel => ui.UI_arr[2].transform.Find("Sprite_Gold/Label_GoldNum").GetComponent<UILabel>().text;
	static int[] achievements => Gameinfo.m_gameinfo.achievement_IsSucces;
	static GameObject player => ui._TargetCar.gameObject;
	static GameObject gameOverUI => gameOverData.getInstance().gameOverUI;
	static UILabel[] laneLabels => UIHUD._UIHUD.addScore;

	/// <summary>
	/// Copies the car template as a root object at (x, 0, z) in lane 1 unless changed; its child
	/// box is 2 wide and spans z − 2 to z + 2.
	/// </summary>
	static AI_power Car(float x, float z)
	{
		var car = Object.Instantiate(produceAICar.getInstance().cars[0], new Vector3(x, 0, z), Quaternion.identity);
		car.GetComponent<AIMove>().selfX = 1;
		return car.GetComponent<AI_power>();
	}

	/// <summary>
	/// Checks the coin change and that the gold label shows the new total, so a paying path must
	/// also refresh the label.
	/// </summary>
	void AssertPays(Action pay, int coins)
	{
		int before = money;
		pay();
		Assert.Equal(before + coins, money);
		Assert.Equal(money.ToString(), goldLabel);
	}

	[Fact]
	public void CoinPacksPayOnceAndCloseTheBuyCoinsPanel()
	{
		foreach (var (buy, coins) in new (Action, int)[] { (shop.getCoins_10000, 10000), (shop.getCoins_50000, 50000), (shop.getCoins_100000, 100000) })
		{
			ui.UI_arr[7].SetActive(true);
			AssertPays(buy, coins);
			Assert.False(ui.UI_arr[7].activeSelf);
		}
	}

	[Fact]
	public void ShopPanelsOpenAndClose()
	{
		var panels = new (Action open, Action close, int index)[] {
			(shop.button_carPackage, shop.closeBuyAllCarUI, 8), (shop.button_shopPackage, shop.closeBuyAllPropsUI, 9),
			(shop.button_Rebirth, shop.closePanel_ResurrectionUI, 10), (shop.button_Rebirth, shop.button_Panel_Resurrection_NO, 10) };
		foreach (var (open, close, index) in panels)
		{
			open();
			Assert.True(ui.UI_arr[index].activeSelf);
			close();
			Assert.False(ui.UI_arr[index].activeSelf);
		}
	}

	[Fact]
	public void BuyingAllCarsAndAllPropsIsSavedAndClosesTheirPanels()
	{
		shop.button_carPackage();
		shop.button_PayCar();
		shop.button_shopPackage();
		shop.button_PayProps();
		Assert.Equal(1, PlayerPrefs.GetInt("AllCar"));
		Assert.Equal(1, PlayerPrefs.GetInt("AllProps"));
		Assert.False(ui.UI_arr[8].activeSelf || ui.UI_arr[9].activeSelf);
	}

	[Fact]
	public void ReviveClearsTheRoadAndRestartsTheRun()
	{
		Host.Step(1);
		produceAICar.getInstance().newCars();
		JoyEvent.m_joyevent.InstantiateGoldAndManget(0);
		var holders = new Component[] { produceAICar.getInstance(), produceProps.getInstance(), JoyEvent.m_joyevent };
		var old = holders.SelectMany(h => h.transform.Cast<Transform>()).ToArray();
		// Three lane cars, two props and one pickup under the three holders.
		Assert.Equal(6, old.Length);
		ImpactEvent.m_impactevent.Triggervent(false);
		Assert.True(gameOverUI.activeSelf);
		shop.button_Rebirth();
		shop.button_Panel_Resurrection_YES();

		Assert.False(ui.UI_arr[10].activeSelf);
		Assert.Equal(1, achievements[7]);
		Assert.DoesNotContain(old, o => o);
		var cars = Object.FindObjectsOfType<AI_power>();
		// The player is still at z 0, so the new cars sit at their lane's x and at 30 to 60
		// absolute z.
		Assert.Equal(new[] { 1, 2, 3 }, cars.Select(c => c.GetComponent<AIMove>().selfX).OrderBy(x => x));
		Assert.All(cars, c => Assert.Equal(produceAICar.getInstance().lanes[c.GetComponent<AIMove>().selfX - 1], c.transform.position.x));
		Assert.All(cars, c => Assert.InRange(c.transform.position.z, 30, 60));
		var joy = Assert.Single(JoyEvent.m_joyevent.transform.Cast<Transform>());
		// z 100 is one roadLength of 100 ahead.
		Assert.Equal(100, joy.position.z);
		Assert.False(gameOverUI.activeSelf);
		Assert.Equal(State.GameStart, GameState.m_currentState);
		Assert.Equal("1", UIHUD._UIHUD.reviveNum.text);
		Assert.Equal(2, PlayerPrefs.GetInt("UseJoy"));
		Assert.False(player.GetComponent<Rigidbody>().isKinematic);
		Assert.True(player.GetComponent<Rigidbody>().useGravity);
	}

	[Fact]
	public void VideoCoinsOnlyOnAndroid()
	{
		AssertPays(shop.button_carBuyCoins, 200);
		Assert.Contains("java video1()", log.ToString());
		Application.platform = RuntimePlatform.WindowsEditor;
		shop.button_carBuyCoins();
		// The platform is restored before the asserts, so a failure here cannot leave later tests
		// off Android.
		Application.platform = RuntimePlatform.Android;
		Assert.Equal(200, money);
		// Two pieces means video1 was logged only once.
		Assert.Equal(2, log.ToString().Split("java video1()").Length);
	}

	[Fact]
	public void PurchaseRequestGoesToTheActivityAndIsNotPaid()
	{
		shop.payydSDK(7);
		Assert.Contains("java cheMsg(7)", log.ToString());
		// Nothing comes back from the activity, so no coins are added.
		Assert.Equal(0, money);
	}

	[Fact]
	public void PaymentCallbacksPayTheirAmounts()
	{
		// Maps each code to the coins it must add. Money builds up across the loop, so AssertPays
		// compares before and after each call rather than totals.
		var paid = new Dictionary<string, int> { ["90002951"] = 18888, ["90002952"] = 38888, ["90002953"] = 128888, ["90002954"] = 188888 };
		var byId = new Dictionary<string, int> { ["7"] = 70070, ["8"] = 80080, ["9"] = 90090, ["10"] = 100100, ["11"] = 0, ["5"] = 0 };
		foreach (var (code, coins) in paid.Concat(byId))
			AssertPays(() => shop.gameObject.SendMessage("ActivityPayCallBack", code), coins);
		Assert.Equal(1, PlayerPrefs.GetInt("AllProps"));
		// The same order codes sent through BXJoystickBinding pay the same amounts, and 90003024
		// pays nothing there.
		foreach (var (code, coins) in paid.Append(new("90003024", 0)))
			AssertPays(() => GameObject.Find("BXJoystickBinding").SendMessage("ActivityPayCallBack", code), coins);
	}

	[Fact]
	public void AdsPayOnlyOnceInitialized()
	{
		// The Advertisement statics outlive a test, so they are reset here; before AdsInit an ad
		// pays nothing.
		Advertisement.isInitialized = false;
		Advertisement.result = ShowResult.Finished;
		UnityAdsEvent.AdsShow();
		Assert.False(UnityAdsEvent.IsAdsInit() || UnityAdsEvent.IsAdsReady);
		Assert.Equal(0, money);
		UnityAdsEvent.AdsInit();
		Assert.True(UnityAdsEvent.IsAdsInit() && UnityAdsEvent.IsAdsReady);
		foreach (var (result, coins) in new[] { (ShowResult.Finished, 5000), (ShowResult.Skipped, 1000), (ShowResult.Failed, 0) })
		{
			Advertisement.result = result;
			AssertPays(UnityAdsEvent.AdsShow, coins);
		}
	}

	[Fact]
	public void FinishedAdRevivesSkippedAdLeavesTheGameOver()
	{
		UnityAdsEvent.AdsInit();
		ImpactEvent.m_impactevent.Triggervent(false);
		Advertisement.result = ShowResult.Skipped;
		UnityAdsEvent.AdsShowRepair();
		Assert.Equal(State.Dead, GameState.m_currentState);
		Assert.True(gameOverUI.activeSelf);
		Advertisement.result = ShowResult.Finished;
		UnityAdsEvent.AdsShowRepair();
		Assert.Equal(State.GameStart, GameState.m_currentState);
		Assert.False(gameOverUI.activeSelf);
	}

	[Fact]
	public void AICarDrivesIsCrossedThenLeftBehind()
	{
		produceAICar.getInstance().newCars();
		var car = Object.FindObjectsOfType<AI_power>().Single(c => c.GetComponent<AIMove>().selfX == 1);
		Host.Step(1);
		// After one frame the z velocity is 28 to three decimal places, with the car's speed set
		// to 36.
		Assert.Equal(28, car._car.velocity.z, 3);
		Assert.Equal("", laneLabels[0].text);
		Assert.False(soundControl.getInstance().crossedCar.isPlaying);
		// The player is 6 ahead at x 0 while the car is at x −4, so the boxes (x −1..1 and −5..−3)
		// never touch, yet the pass counts as crossing.
		player.transform.position = new Vector3(0, 0, car.transform.position.z + 6);
		Host.Step(1);
		Assert.Equal("+10", laneLabels[0].text);
		Assert.True(soundControl.getInstance().crossedCar.isPlaying);
		Assert.True(car);
		player.transform.position = new Vector3(0, 0, car.transform.position.z + 11);
		Host.Step(1);
		Assert.False(car);
	}

	[Fact]
	public void AICarTakesTheSpeedOfACarAheadOnly()
	{
		// back and front share lane x −4, 10 apart, while alone at x 4 has no car ahead, so only
		// back takes the front car's 20.
		var back = Car(-4, 30);
		var front = Car(-4, 40);
		var alone = Car(4, 30);
		front.speed = 20;
		back.isDetectCarSpeed = alone.isDetectCarSpeed = true;
		Host.Step(10);
		Assert.Equal(20, back.speed);
		Assert.False(back.isDetectCarSpeed);
		Assert.Equal(36, alone.speed);
		Assert.True(alone.isDetectCarSpeed);
	}

	[Fact]
	public void AICarsThatMeetCarsOrBarriersBurnAndAreGone()
	{
		var hitter = Car(-4, 30);
		// Boxes z 28..32 and 31..35 overlap at once; hit is given lane 2 so its "20" lands on
		// label index 1.
		var hit = Car(-4, 33);
		hitter.isPlayerHit = true;
		hit.GetComponent<AIMove>().selfX = 2;
		Host.Step(1);
		Assert.True(hit.GetComponentInChildren<playAnimation>().huohua.activeSelf && hitter.GetComponentInChildren<playAnimation>().huohua.activeSelf);
		Assert.Equal("20", laneLabels[1].text);
		Assert.True(bumpUIShow.getInstance().pileupUI.activeSelf);
		// The burnt cars remain 21 frames in and are gone by frame 31.
		Host.Step(20);
		Assert.True(hit && hitter);
		Host.Step(10);
		Assert.False(hit || hitter);

		var barrier = GameObject.Find("Barrier");
		// At 50 ahead the barrier counts as seen; a car at 47 has a box of 45..49, which starts
		// 0.5 short of the barrier's 49.5..50.5.
		barrier.transform.position = new Vector3(0, 0, 50);
		foreach (var tag in new[] { "caveatBarrier", "policeBarrier" })
		{
			barrier.tag = tag;
			var car = Car(0, 47);
			Host.Step(2);
			Assert.Equal(0, car.speed);
			Assert.True(car.GetComponentInChildren<playAnimation>().waithuohua.activeSelf);
			Host.Step(30);
			Assert.False(car);
		}

		foreach (var large in new[] { true, false })
		{
			player.GetComponent<ObjColliderEvent>().isLargeCar = large;
			// A car at z 3 spans 1..5 and overlaps the player's −2..2 on the first step; it is
			// destroyed after each pass so it cannot touch the next car.
			var changing = Car(0, 3);
			changing.GetComponent<AIMove>().isChangeDirection = true;
			Host.Step(1);
			Assert.Equal(large ? State.GameStart : State.Dead, GameState.m_currentState);
			Assert.Equal(!large, gameOverUI.activeSelf);
			Object.Destroy(changing.gameObject);
		}
	}

	[Fact]
	public void AICarsStopAtGameOverAndCrossedOnesReachAnAchievement()
	{
		var ahead = Car(4, 30);
		ImpactEvent.m_impactevent.Triggervent(false);
		Host.Step(1);
		Assert.Equal(0, ahead.speed);
		Assert.Equal(2, ahead._car.drag);
		Assert.Equal(0, achievements[10]);
		GameState.m_currentState = State.GameStart;
		// With the player at 16 this car is 6 behind, so it has been crossed; the achievement is
		// asserted only after a later game over.
		var crossed = Car(-4, 10);
		player.transform.position = new Vector3(0, 0, 16);
		Host.Step(1);
		ImpactEvent.m_impactevent.Triggervent(false);
		Host.Step(1);
		Assert.Equal(1, achievements[10]);
	}

	[Fact]
	public void CombosCountHitsWithinTwoSecondsAndPileUpBannerHides()
	{
		var combo = bumpUIShow.getInstance();
		// Hits come 1 and 50 frames apart (0.02 s and 1 s), all within two seconds, so the count
		// reaches 3 and the score +30.
		foreach (int wait in new[] { 1, 50, 1 })
		{
			combo.hitCar(0);
			Host.Step(wait);
		}
		Assert.Equal("3", combo.hitCount.text);
		Assert.Equal("+30", laneLabels[0].text);
		Assert.Equal(3, achievements[49]);
		Assert.True(combo.bumpUI.activeSelf);
		// 105 more frames is 2.1 s, past the two-second window.
		Host.Step(105);
		Assert.Equal("1", combo.hitCount.text);
		Assert.False(combo.bumpUI.activeSelf);

		combo.concatenateBump();
		// The pile-up banner is shown at 0.9 s and hidden by 1.1 s.
		Host.Step(45);
		Assert.True(combo.pileupUI.activeSelf);
		Host.Step(10);
		Assert.False(combo.pileupUI.activeSelf);
	}

	[Fact]
	public void AreaMovesBarrierShowsWhenRenderedAndIsLeftBehindWhileRunning()
	{
		var barrier = GameObject.Find("Barrier");
		// The barrier at 200 lies outside the 100-unit seen range, so its collider stays off.
		Host.Step(1);
		Assert.Equal(28, Object.FindObjectsOfType<areaMove>().Single()._area.velocity.z, 3);
		Assert.False(barrier.GetComponent<BoxCollider>().enabled);
		player.transform.position = new Vector3(0, 0, 150);
		Host.Step(1);
		Assert.True(barrier.GetComponent<BoxCollider>().enabled);
		// The barrier is 10 behind the player; it is kept while Dead and removed once the run is
		// back to GameStart.
		player.transform.position = new Vector3(0, 0, 210);
		GameState.m_currentState = State.Dead;
		Host.Step(1);
		Assert.True(barrier);
		GameState.m_currentState = State.GameStart;
		Host.Step(1);
		Assert.False(barrier);
	}

	[Fact]
	public void BannerGuiButtonsReachTheActivity()
	{
		// The scene is built at 640×400 and the default size restored before the clicks, so only
		// the build sees the smaller screen.
		Screen.width = 640;
		Screen.height = 400;
		Host.Build();
		Screen.width = 1280;
		Screen.height = 800;
		Host.Run("gui", "325", "390");
		Host.Run("gui", "330", "90");
		var clicked = log.ToString();
		// An exact match also shows that the rebuild and the clicks logged nothing else.
		Assert.Equal("java Rate()\njava DisPlayBannerWithPosition(1, 48)\n", clicked);
		Host.Run("gui", "5", "5");
		Assert.Equal(clicked, log.ToString());
	}
}
