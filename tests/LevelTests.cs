/*
 * Drives levels through Play.Do actions (load, wait, hit, click, hold, release, leave) and checks
 * the saved user data and the scene objects. LevelTests sets data before a level loads.
 * LevelPlayTests covers the timer, nuts, reset, the timeout and cans, the mine, the touch buttons,
 * analytics, the camera box, rotators and popups. All tests share one running game, so each test
 * sets the data it relies on first.
 */
using System;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class LevelTests
{
	[Fact]
	public void StarsAndJerrycanStartAfterTheBootAndTheScoreScreenSavesNuts()
	{
		Play.Do();
		// Star0 is marked collected. The jerrycan flag is registered here, before FindByName can
		// return it.
		BoolUserData.FindByName("level1Star0").SetValue(true);
		BoolUserData.RegisterData("level1Jerrycan", false);
		BoolUserData.FindByName("level1Jerrycan").SetValue(true);
		int nuts = IntUserData.FindByName("level1Nuts").GetValue();
		// One nut is hit, and it is saved only by reaching the score screen: level1Nuts grows by
		// 1.
		Play.Do("load level1", "wait 0.1", "hit Ecrou0", "load score", "wait 0.1");
		Assert.Equal(nuts + 1, IntUserData.FindByName("level1Nuts").GetValue());
		Play.Do("load level1", "wait 0.1");
		// Collected pickups start hidden: Star0 and the jerrycan are off, and uncollected Star1 is
		// on.
		Assert.False(Play.Find("Star0").activeSelf);
		Assert.True(Play.Find("Star1").activeSelf);
		Assert.False(Play.Find("Jerrycan").activeSelf);
	}
}

public class LevelPlayTests
{
	[Fact]
	public void TimeCountsDownNutsCountUpPickupsAreKeptAndResetReturnsTheTruck()
	{
		Play.Do("load level2", "wait 1");
		// The timer seems to count down from 120 s, since level0 times out by 121 s. After 1 s it
		// reads 119, or 118 depending on frames and rounding.
		Assert.InRange(int.Parse(Play.Find<Text>("HUDPanel/timeField").text), 118, 119);
		Play.Do("hit Ecrou0", "hit Ecrou2");
		// Two nuts are hit, so the field reads "x2".
		Assert.Equal("x2", Play.Find<Text>("HUDPanel/nutsField").text);
		Transform truck = Play.Find("Truck").transform;
		truck.position = new Vector3(5, 0, 5);
		// The truck is moved away first, so a reset back to the origin is visible.
		Play.Do("click HUDPanel/btnReset");
		Assert.Equal(Vector3.zero, truck.position);
		// Star1 and the jerrycan are saved through the score screen, so they start hidden on
		// reload. Star0 was not hit and stays visible.
		Play.Do("hit Star1", "hit Jerrycan", "load score", "wait 0.1", "load level2", "wait 0.1");
		Assert.False(Play.Find("Star1").activeSelf);
		Assert.False(Play.Find("Jerrycan").activeSelf);
		Assert.True(Play.Find("Star0").activeSelf);
	}

	/// <summary>
	/// Sets the can count, then runs level0 past its time limit.
	/// </summary>
	static void TimeOut(int cans)
	{
		UserDatas.jerrycanCount.SetValue(cans);
		Play.Do("load level0", "wait 121");
	}

	[Fact]
	public void AtTimeOutTheTruckStopsAndACanBuysThirtySeconds()
	{
		TimeOut(2);
		// At the timeout the truck brakes fully and player input is switched off.
		Assert.Equal(1, Play.Find<VehicleController>("Truck").brakeInput);
		Assert.False(Play.Find<VehicleStandardInput>("Truck").enabled);
		Assert.Equal(1, Play.Find<CanvasGroup>("TimeCompletePopup").alpha);
		Assert.Equal("2", Play.Find<Text>("TimeCompletePopup/popup/countField").text);
		// Yes spends a can (2 → 1) and adds 30 s. After 1 s the timer reads 29, or 28.
		Play.Do("click TimeCompletePopup/popup/BtnYes", "wait 1");
		Assert.Equal(1, UserDatas.jerrycanCount.GetValue());
		Assert.True(Play.Find<VehicleStandardInput>("Truck").enabled);
		Assert.InRange(int.Parse(Play.Find<Text>("HUDPanel/timeField").text), 28, 29);
	}

	[Fact]
	public void WithoutACanYesOpensThePurchasePopupAndUnlimitedSpendsNone()
	{
		TimeOut(0);
		// With no can, Yes opens the purchase popup and the truck stays stopped.
		Play.Do("click TimeCompletePopup/popup/BtnYes");
		Assert.Equal(1, Play.Find<CanvasGroup>("PurchasePopup").alpha);
		Assert.False(Play.Find<VehicleStandardInput>("Truck").enabled);
		// The unlimited pack is bought. After 0.1 s the popup shows the infinite icon and no
		// count, and Yes resumes play while the count stays 0. Unpurchase in the finally block
		// keeps later tests from seeing the pack as bought.
		InAppPurchase.jerrycanUnlimited.ForcePurchase();
		try
		{
			Play.Do("wait 0.1");
			Assert.True(Play.Find("TimeCompletePopup/popup/infinite").activeSelf);
			Assert.Equal("", Play.Find<Text>("TimeCompletePopup/popup/countField").text);
			Play.Do("click TimeCompletePopup/popup/BtnYes");
			Assert.Equal(0, UserDatas.jerrycanCount.GetValue());
			Assert.True(Play.Find<VehicleStandardInput>("Truck").enabled);
		}
		finally
		{
			Play.Unpurchase();
		}
	}

	[Fact]
	public void MineBlinksThenExplodesUnderTheTruck()
	{
		Play.Do("load level1");
		GameObject light = Play.Find("Mine/light");
		bool on = false, off = false;
		// 40 waits of 0.02 s give 0.8 s. The light must be seen both on and off in that time.
		for (int i = 0; i < 40; i++)
		{
			Play.Do("wait 0.02");
			on |= light.activeSelf;
			off |= !light.activeSelf;
		}
		Assert.True(on && off);
		// The explosion sound plays within 0.7 s of the hit while the mine is still shown. Within
		// the next 0.2 s the mine is swapped for the explosion, and the truck catches fire and
		// gets the asserted force.
		Assert.Contains("[audio] Mine plays explosion", Play.Do("hit Mine", "wait 0.7"));
		Assert.True(Play.Find("Mine/mine").activeSelf);
		Play.Do("wait 0.2");
		Assert.False(Play.Find("Mine/mine").activeSelf);
		Assert.True(Play.Find("Mine/explosion").activeSelf);
		Assert.True(Play.Find("Truck/fire").activeSelf);
		Assert.Equal(3928000, Play.Find<Rigidbody>("Truck").explosionForce);
	}

	[Fact]
	public void HeldButtonsMoveTheAxesAndTheTruckFollows()
	{
		Play.Do("load level1", "hold TouchControlPanel/btnLeft", "hold TouchControlPanel/btnBrake", "wait 0.1");
		// After 0.1 s of holding Left, the axis is near −0.5, not −1, so it moves toward the held
		// value gradually.
		Assert.InRange(CrossPlatformInputManager.GetAxis("Horizontal"), -0.6f, -0.4f);
		Play.Do("wait 0.2");
		VehicleController truck = Play.Find<VehicleController>("Truck");
		// By 0.3 s the axes reach full values and the truck follows. Throttle stays 0 while
		// braking.
		Assert.Equal(-1, truck.steerInput);
		Assert.Equal(1, truck.brakeInput);
		Assert.Equal(0, truck.throttleInput);
		// After release, both inputs are back to 0 within 0.3 s.
		Play.Do("release TouchControlPanel/btnLeft", "release TouchControlPanel/btnBrake", "wait 0.3");
		Assert.Equal(0, truck.steerInput);
		Assert.Equal(0, truck.brakeInput);
	}

	[Fact]
	public void ScreensAndPickupsAreLogged()
	{
		string output = Play.Do("load level3", "wait 0.1", "hit Star0");
		Assert.Contains("[analytics] screen level3", output);
		// The event carries the category, the level, the pickup name and a value of 1.
		Assert.Contains("[analytics] event star collected / level3 / Star0 / 1", output);
	}

	[Fact]
	public void LookAtBoxCameraTurnsTowardTheTruckWhileItIsInside()
	{
		Play.Do("load level1", "wait 0.1");
		// The box's renderer is off, so the trigger volume is never drawn.
		Assert.False(Play.Find<MeshRenderer>("LookAtTruckBox").enabled);
		Play.Do("hit LookAtTruckBox", "wait 0.1");
		Camera cam = Play.Find<Camera>("LookAtTruckBox/camera");
		Assert.True(cam.gameObject.activeSelf);
		Assert.Equal(2, cam.depth);
		// The camera should face yaw atan2(−20, −80) ≈ −166°. Both sides go through ToString at 3
		// decimals, so tiny float differences do not fail the check.
		Assert.Equal(Quaternion.Euler(0, MathF.Atan2(-20, -80) * 180 / MathF.PI, 0).ToString(), cam.transform.rotation.ToString());
		// Leaving the box switches its camera off again.
		Play.Do("leave LookAtTruckBox");
		Assert.False(cam.gameObject.activeSelf);
	}

	[Fact]
	public void RotatorsTurnTheirChildAndTheirRigidbody()
	{
		Play.Do("load level1", "wait 0.5");
		// A quaternion's y is sin(angle/2) for a turn about y alone. 0.68–0.75 means the star
		// turned about 86–97° in 0.5 s. The platform's 0.04–0.05 means about 4.6–5.7°.
		Assert.InRange(Play.Find("Star2/star").transform.rotation.y, 0.68f, 0.75f);
		Assert.InRange(Play.Find("Platform").transform.rotation.y, 0.04f, 0.05f);
	}

	[Fact]
	public void PopupsStartClosedOrOpenedAndSlideInAndOut()
	{
		Play.Do("load level1", "wait 0.1");
		Transform panel = Play.Find("PurchasePopup/popup").transform;
		Assert.Equal(0, Play.Find<CanvasGroup>("PurchasePopup").alpha);
		// Open puts the panel at y 500 and slides it to 0 within 0.35 s, while alpha goes to 1.
		// Closing reverses this within 0.5 s.
		Play.Find<PurchasePopup>("PurchasePopup").Open();
		Assert.Equal(500, panel.localPosition.y);
		Play.Do("wait 0.35");
		Assert.Equal(0, panel.localPosition.y);
		Assert.Equal(1, Play.Find<CanvasGroup>("PurchasePopup").alpha);
		Play.Do("click PurchasePopup/popup/btnClose", "wait 0.5");
		Assert.Equal(500, panel.localPosition.y);
		Assert.Equal(0, Play.Find<CanvasGroup>("PurchasePopup").alpha);
		// A PopupBase built inactive with a "popup" child and activeAtStart set before activation
		// is open at once. It also has a CanvasGroup that the test never added.
		GameObject opened = new GameObject("opened");
		opened.SetActive(false);
		new GameObject("popup").transform.parent = opened.transform;
		opened.AddComponent<PopupBase>().activeAtStart = true;
		opened.SetActive(true);
		Assert.Equal(1, opened.GetComponent<CanvasGroup>().alpha);
	}
}
