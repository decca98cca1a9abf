/*
 * The rules, branches and error paths that the jobs rest on, related cases grouped.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void AutomaticShifting_FollowsItsOrderAndRpmThresholds()
	{
		Play.Level(1);
		JControlledCar car = Play.Truck;
		// In automatic mode in gear 0, the pedal prints a shift down to 1 yet leaves CurrentGear
		// at 0.
		Assert.Contains("in shift down 1", Play.Do("key up"));
		Assert.Equal(0, car.CurrentGear);
		// A downward swipe of 100 pixels on gearset changes the direction, after which the pedal
		// shifts up into gear 1.
		Play.Do("drag gearset 0 -100");
		Assert.Contains("in shift up 1", Play.Do("key up"));
		Assert.Equal(1, car.CurrentGear);
		Assert.Contains("in shift up\n", Play.Do("key up 4"));
		Assert.True(car.CurrentGear >= 2);
		// Six seconds without the pedal let the RPM fall and shift down, stopping at gear 1.
		Assert.Contains("in shift down\n", Play.Do("wait 6"));
		Assert.Equal(1, car.CurrentGear);
	}

	[Fact]
	public void Pedals_TouchesMouseAndArrowKeys()
	{
		Play.Level(1);
		// Both pedals can be held by separate fingers at once.
		Play.Do("touch 0 Gbrake", "touch 1 GDrivee");
		Assert.True(multitouch.accelG && multitouch.deAccelG);
		Play.Do("lift 1", "wait 0.1");
		Assert.False(multitouch.accelG);
		// With the brake still held and the accelerator lifted, the truck's drag is 1.5. Holding
		// the accelerator with the mouse alone gives 0.5.
		Assert.Equal(1.5f, Play.Truck.rigidbody.drag);
		Play.Do("lift 0", "hold GDrivee 0.5");
		Assert.Equal(0.5f, Play.Truck.rigidbody.drag);
		Play.Do("key down");
		Assert.True(multitouch.deAccelG);
	}

	[Fact]
	public void DriveLayout_CyclesFrontAllBackAndOnlyDrivenWheelsGetTorque()
	{
		Play.Level(1);
		JCar.WheelData[] wheels = Play.Truck.wheels;
		Play.Do("touch 0 GDrivee", "wait 0.2");
		Assert.True(wheels[0].col.motorTorque == 0 && wheels[2].col.motorTorque != 0);
		Play.Do("key t");
		Assert.Equal(JWheelType.Front, Play.Truck.wheelDrive);
		Assert.True(wheels[0].col.motorTorque != 0 && wheels[2].col.motorTorque == 0);
		Play.Do("key t");
		Assert.Equal(JWheelType.All, Play.Truck.wheelDrive);
		Assert.True(wheels[0].col.motorTorque != 0 && wheels[3].col.motorTorque != 0);
		Play.Do("key t");
		Assert.Equal(JWheelType.Back, Play.Truck.wheelDrive);
	}

	[Fact]
	public void Steering_ClampsAndSpringsBackOnRelease()
	{
		Play.Level(1);
		// This zigzag of moves turns the steering wheel past its limit, and wheelAngle stops at
		// -400. The front wheels end at 20° and the rear ones stay at 0°.
		Play.Do("touch 0 222 358", "move 0 322 258", "move 0 230 158", "move 0 122 258", "move 0 215 358", "move 0 322 258");
		Assert.Equal(-400, steerworking.wheelAngle);
		Assert.Equal(20, Play.Truck.wheels[0].col.steerAngle, 3);
		Assert.Equal(0, Play.Truck.wheels[2].col.steerAngle);
		Play.Do("lift 0", "wait 1");
		// Released, the wheel springs back about 210 units in the first second, from -400 to
		// roughly -190, and reaches 0 within two seconds.
		Assert.InRange(steerworking.wheelAngle, -190, -170);
		Play.Do("wait 1");
		Assert.Equal(0, steerworking.wheelAngle);
	}

	[Fact]
	public void GearSwipe_NeedsMoreThan75PixelsDownForReverseAndUpForForward()
	{
		Play.Level(1);
		// A 70-pixel downward swipe is below the 75-pixel threshold, so nothing changes. A
		// 100-pixel swipe sets swipegear, and 100 pixels up clears it.
		Play.Do("drag gearset 0 -70");
		Assert.False(changetexture.swipegear);
		Play.Do("drag gearset 0 -100");
		Assert.True(changetexture.swipegear);
		Play.Do("drag gearset 0 100");
		Assert.False(changetexture.swipegear);
		// A finger moved to 940, 170 sets swipegear without being lifted.
		Play.Do("touch 2 gearset", "move 2 940 170");
		Assert.True(changetexture.swipegear);
	}

	[Fact]
	public void CameraButton_CyclesOneThreeOneAndNotWhilePaused()
	{
		Play.Level(1);
		Play.Do("click 94 744");
		Assert.Equal(3, JControlledCar.camview);
		Play.Do("click 94 744");
		Assert.Equal(1, JControlledCar.camview);
		// While paused, the camera button does not change the view.
		Play.Do("click pause", "click 94 744");
		Assert.Equal(1, JControlledCar.camview);
	}

	[Fact]
	public void Contacts_DeadPointObstacleStonesCubesTriggersAndNoLowering()
	{
		string prefs = Play.Unlock(4);
		Play.Level(4, prefs);
		// The falling stones of level 4 are hidden at first and appear after six seconds of
		// driving.
		Assert.Null(GameObject.Find("fallingston2"));
		Play.Do("key up 6");
		Assert.True(Play.Find("fallingston2").activeSelf && Play.Find("fallingston4").activeSelf);
		// The expected output is the player's error text, meaning the stonehitter object is not
		// active at that moment.
		Assert.Contains("no active object named stonehitter", Play.Do("enter truck stonehitter"));
		Assert.Contains("tempCount0", Play.Do("enter truck Cube1"));
		// The COLLIDER object entering trigger2 starts the moving car and removes the trigger.
		Play.Do("enter COLLIDER trigger2");
		Assert.True(moveCarNow.startnow2);
		Assert.Null(GameObject.Find("trigger2"));
		Play.Do("hit truck Destination");
		Play.Level(1, prefs);
		Play.Do("hit truck Destination");
		// Finishing level 4 sets the unlocked count to 5. Finishing level 1 again afterward leaves
		// it at 5, not lowered.
		Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Play.Level(1, prefs);
		Assert.Contains("[scene] levelfail", Play.Do("enter truck road_DeadPoint"));
		Assert.True(JControlledCar.levelfail);
	}

	[Fact]
	public void Blast_BreaksTheTruckSlowsTimeAndARetriedLevelStartsWhole()
	{
		Play.Level(1);
		// An obstacle hit plays the blast sound, detaches wheelFL from the truck, stops the follow
		// camera, halves time and removes the pedal panel.
		Assert.Contains("[sound] blastsound", Play.Do("hit truck obstacle"));
		Transform wheel = Play.Find("wheelFL").transform;
		Assert.Null(wheel.parent);
		Assert.Equal("truck1(Clone)", Play.Find("truck").transform.parent.name);
		Assert.False(Play.Find("Main Camera").GetComponent<newsmoothfollow>().enabled);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Null(GameObject.Find("NewPlayareabtns"));
		Play.Do("touch 0 GDrivee");
		Assert.False(multitouch.accelG);
		Play.Do("lift 0", "wait 0.5");
		// Half a second after the blast the detached wheel has risen above 3 units. After 4 s
		// more, time runs at normal speed again.
		Assert.True(wheel.position.y > 3);
		Play.Do("wait 4");
		Assert.Equal(1, Time.timeScale);
		Play.Do("hit truck road_DeadPoint", "wait 2", "click replay", "wait 0.5");
		Assert.False(Drag2.truckblast);
		// Retrying after a fail clears the blast flag and rebuilds the truck with its wheel
		// attached.
		Assert.Equal(Play.Truck.transform, Play.Find("wheelFL").transform.parent);
	}

	[Fact]
	public void Pause_OnlyAfterTheStart()
	{
		Play.Start("levelselectionpage");
		// A pause click in the same batch as choosing the truck, before any wait, is ignored. A
		// later click pauses.
		Play.Do("wait 2", "click level1", "click truck1", "click pause");
		Assert.False(JControlledCar.ispaused);
		Play.Do("click pause");
		Assert.True(JControlledCar.ispaused);
	}

	[Fact]
	public void Odometer_CarriesTheFractionAndWrapsANegativeDistance()
	{
		Play.Level(1);
		Play.Do("key up 1");
		float distance = Play.Truck.TotalDistance;
		Assert.InRange(distance, -99, -1);
		// Driving in gear 0 gives a negative distance, for example -37.4. It is cast toward zero
		// to -37 and wrapped to 99999963, whose last two digits, 63, give (9 + 0.63) × 36 =
		// 346.68°, applied as -346.68° and read back as 13.32°.
		int wrapped = 100000000 + (int)distance;
		float angle = (9 + wrapped % 100 * 0.01f) * 36;
		foreach (string dial in new[] { "dial1", "dial2", "dial5" })
			Assert.Equal(Quaternion.Euler(-angle, 0, 0).eulerAngles.x, Play.Find(dial).transform.localRotation.eulerAngles.x, 1);
		Play.Level(1);
		Play.Do("drag gearset 0 -100", "key up 2");
		distance = Play.Truck.TotalDistance;
		Assert.InRange(distance, 1, 99);
		// In the other direction 42 units, for example, turn dial1 to 360 - 42 × 0.36 = 344.88°,
		// while dial2 stays at 0.
		Assert.Equal(360 - (int)distance * 0.36f, Play.Find("dial1").transform.localRotation.eulerAngles.x, 1);
		Assert.Equal(0, Play.Find("dial2").transform.localRotation.eulerAngles.x, 1);
	}

	[Fact]
	public void Ghost_ShiftsOneGearPerStep()
	{
		Play.Level(1);
		Play.Do("key g", "key page up", "key page up");
		int start = Play.Truck.GetComponent<JRecordRoute>().GetPos();
		Play.Do("send ghostspawner DoSpawn", "wait 0.2", "send ghostspawner DoSpawn");
		JGhostCar ghost = Play.Find("ghost(Clone)").GetComponent<JGhostCar>();
		// The ghost starts in gear 1 and shifts once per recorded step up to the truck's gear 3.
		// For example, 1 step past the start gives gear 2.
		Assert.Equal(Math.Min(3, 1 + ghost.playbackPos - start), ghost.CurrentGear);
		Play.Do("wait 0.1");
		Assert.Equal(3, ghost.CurrentGear);
	}

	[Fact]
	public void DirectionArrow_SkipsNearTheTarget()
	{
		Play.Level(1);
		// With the truck 0.2 units beside the target, the arrow keeps its previous yaw of 180. One
		// unit behind, it turns to 0.
		Play.Truck.transform.position = Play.Find("Destination").transform.position + new Vector3(0.2f, 5, 0);
		Play.Do("wait 0.1");
		Assert.Equal(180, Play.Find("arrow").transform.rotation.eulerAngles.y, 1);
		Play.Truck.transform.position = Play.Find("Destination").transform.position + new Vector3(0, 5, -1);
		Play.Do("wait 0.1");
		Assert.Equal(0, Play.Find("arrow").transform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void ScreenButtons_HomeScrollAndMoreGames()
	{
		Play.Start("levelselectionpage");
		// Scrolling right and then left returns the truck list to x 0.
		Play.Do("wait 2", "click 1187 347", "wait 1", "click 83 347", "wait 1");
		Assert.Equal(0, Play.Find("Bikes").transform.position.x);
		Assert.Contains("[scene] menu", Play.Do("click home"));
		Play.Level(1);
		Play.Do("hit truck road_DeadPoint", "wait 2");
		Assert.Contains("[ad] more games page", Play.Do("click mgames"));
		Assert.Contains("[scene] menu", Play.Do("click home"));
		Play.Start("controlspage");
		Assert.Contains("[scene] menu", Play.Do("wait 3", "click BoxHome"));
	}

	[Fact]
	public void Player_MistypedCommandsAndUnknownNamesPrintAnErrorAndTheRunGoesOn()
	{
		Play.Start("menu");
		// The first five commands are malformed or name nothing and each prints one "error: "
		// line. The run continues, and the menu still reaches level selection.
		string printed = Play.Do("bogus", "click nothing", "wait", "wait soon", "show nothing", "wait 3", "click newStart");
		Assert.Equal(5, printed.Split("error: ").Length - 1);
		Assert.Contains("[scene] levelselectionpage", printed);
		// Starting the player directly in LEVEL1 returns false.
		Assert.False(Player.Start("LEVEL1", null));
	}
}
