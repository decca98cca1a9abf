/*
 * One short test a job of ../shared/JOBS.md, run from the player on typed commands.
 */
using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void MainMenu_SlidesInAndOpensLevelSelectionAndMoreGames()
	{
		Play.Start("menu");
		int visits = menu.showedtimes;
		string printed = Play.Do("wait 3", "click moregames", "click newStart");
		// The popup ad is checked in Play.All rather than in printed, because it may already have
		// been printed by Play.Start, before Do began capturing.
		Assert.Contains("[ad] popup ad for MENU", Play.All);
		Assert.Contains("[ad] ad for MENU", Play.All);
		// Each visit to the menu increments showedtimes by exactly one, so the count is read
		// before the commands and compared after them.
		Assert.Equal(visits + 1, menu.showedtimes);
		// The Replace lets the check pass whether the second identical click sound is printed in
		// full or folded into a "(repeated 1 times)" line.
		Assert.Contains("[ad] more games page\n[sound] ButtonclickSound\n[sound] ButtonclickSound", printed.Replace("(repeated 1 times)", "[sound] ButtonclickSound"));
		Assert.EndsWith("[scene] levelselectionpage\n[ad] ad for MENU\n", printed);
	}

	[Fact]
	public void LevelSelection_LockedBoxDoesNothingLevelOneGoesToTruckSelection()
	{
		Play.Start("levelselectionpage");
		// Level 2 is still locked with fresh prefs, so clicking its box loads no scene and its
		// lock stays active.
		Assert.DoesNotContain("[scene]", Play.Do("wait 2", "click level2"));
		Assert.True(Play.Find("lock2").activeSelf);
		Assert.Contains("[scene] Loading\n[scene] TruckSelection", Play.Do("click level1"));
		// Choosing level 1 fills selectlevel with that level's data: 7 goods, 150 seconds and the
		// scene name LEVEL1.
		Assert.Equal(1, selectlevel.kkcurrentlevel);
		Assert.Equal(7, selectlevel.goodscount);
		Assert.Equal(150, selectlevel.kkmaxtime);
		Assert.Equal("LEVEL1", selectlevel.kklevelname);
	}

	[Fact]
	public void Loading_LoadsTheSceneNamedByTheScreenBefore()
	{
		Play.Start("controlspage");
		string printed = Play.Do("wait 3", "click BoxShop", "wait 1");
		Assert.Equal("Store", Loading.levelName);
		Assert.Contains("[scene] Loading\n[scene] Store", printed);
	}

	[Fact]
	public void TruckSelection_OnlyTruck1OrABoughtTruckIsSelected()
	{
		Play.Start("levelselectionpage");
		Play.Do("wait 2", "click level1");
		// Without the unlock pref, truck2 gives no output at all. Once the pref reads "true", the
		// same click goes through Loading into LEVEL1.
		Assert.Empty(Play.Do("click truck2"));
		PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
		Assert.Contains("[scene] Loading\n[scene] LEVEL1", Play.Do("click truck2", "wait 0.2"));
		Assert.Equal("truck2", selectedBikeData.selectedbike);
		// The chosen truck is spawned as a clone at the level's Playerpos marker.
		Assert.Equal(Play.Find("Playerpos").transform.position, Play.Find("truck2(Clone)").transform.position);
	}

	[Fact]
	public void LevelGrid_LevelOneAlwaysLoadsLaterLevelsNeedUnlocking()
	{
		Play.Start("levels");
		// With fresh prefs the grid cell at 506, 650 does nothing.
		// Contacts_DestinationCompletesAndUnlocksTheNextLevel shows that after unlocking, the same
		// point loads LEVEL2. Level 1's cell at 293, 650 always loads.
		Assert.Empty(Play.Do("wait 0.1", "click 506 650"));
		Assert.Contains("[scene] LEVEL1", Play.Do("click 293 650"));
	}

	[Fact]
	public void ControlsPage_BoxTurnsThenLevelSelectionOpens()
	{
		Play.Start("controlspage");
		Assert.DoesNotContain("[scene]", Play.Do("wait 3", "click BoxLevels", "wait 0.3"));
		// After 0.3 s the box has turned away from 0° but no scene has loaded yet. The angle range
		// 1..359 accepts a turn in either direction.
		Assert.InRange(Play.Find("BoxLevels").transform.eulerAngles.x, 1, 359);
		// Only after another 0.5 s does the turn finish and the Loading scene pass on to
		// levelselectionpage.
		Assert.Contains("[scene] Loading\n[scene] levelselectionpage", Play.Do("wait 0.5"));
	}

	[Fact]
	public void Store_HidesOwnedLocksAndAShownLockSoundsOnce()
	{
		Play.Start("Store");
		PlayerPrefs.SetString(gameEnum.NoAds, "true");
		Play.Do("wait 3");
		// lock1 is gone from the store even with fresh prefs, while lock2 and lock3 remain
		// clickable.
		Assert.Null(GameObject.Find("lock1"));
		// Clicking two locks yields exactly one click sound, so the expected output is that single
		// line and nothing else.
		Assert.Equal("[sound] ButtonclickSound\n", Play.Do("click lock2", "wait 0.1", "click lock3"));
		Assert.Contains("[scene] menu", Play.Do("click home"));
	}

	[Fact]
	public void Settings_SoundsAndGoesHome()
	{
		Play.Start("settingsnew");
		Assert.Equal("[sound] ButtonclickSound\n", Play.Do("wait 3", "click mgames"));
		Assert.Contains("[scene] menu", Play.Do("click home"));
	}

	[Fact]
	public void LevelFailed_ShowsAdsAndRetryReloadsTheLevel()
	{
		Play.Level(1);
		Play.Do("hit truck road_DeadPoint");
		// kkmaxtime is zeroed after the fail so that the replay check below proves Retry reloads
		// the level's value of 150.
		selectlevel.kkmaxtime = 0;
		string printed = Play.Do("wait 2");
		Assert.Contains("[scene] levelfail\n[ad] popup ad for LEVEL_FAIL", Play.All);
		Assert.Contains("[ad] ad for LEVEL_FAIL", printed);
		Assert.Contains("[scene] Loading\n[scene] LEVEL1", Play.Do("click replay"));
		Assert.Equal(150, selectlevel.kkmaxtime);
	}

	[Fact]
	public void LevelCompleteAndGameWon_LevelTenLoadsGamewin()
	{
		// Levels 1 through 9 are driven to their ends, and the prefs file returned carries the
		// unlock into the fresh start for level 10.
		string prefs = Play.Unlock(10);
		Assert.Contains("[scene] levelcomplete", Play.All);
		Play.Level(10, prefs);
		Assert.Equal(10, JControlledCar.currentlevel);
		Assert.Contains("[scene] Gamewin", Play.Do("hit truck Destination"));
	}

	[Fact]
	public void LevelStart_PlacesTheTruckAndReleasesItOnTheFirstGuiPass()
	{
		string printed = Play.Level(1);
		Assert.Contains("[ad] ad for GAME_PLAY", printed);
		// The truck starts at Playerpos, 0.5 units up. By the end of Play.Level's 0.5 s wait it is
		// started and no longer kinematic.
		Assert.Equal(new Vector3(0, 0.5f, 0), Play.Truck.transform.position);
		Assert.True(JControlledCar.started);
		Assert.False(Play.Truck.rigidbody.isKinematic);
		// Play.Find fails the test if an object is missing, so these three calls assert that the
		// pause button, the pedal panel and the brake hint are present.
		Play.Find("pause");
		Play.Find("NewPlayareabtns");
		Play.Find("BrakeHelp");
		Play.Do("wait 8.5");
		// The brake hint is removed once 8.5 s have passed.
		Assert.Null(GameObject.Find("BrakeHelp"));
	}

	[Fact]
	public void Driving_PedalDrivesTheTruck()
	{
		Play.Level(1);
		Play.Do("touch 0 GDrivee", "wait 2");
		JControlledCar car = Play.Truck;
		Assert.Equal(0, car.CurrentGear);
		// In gear 0 the pedal drives the truck toward negative z, so the distance and the rear
		// wheel's torque are negative while speed and RPM are positive.
		Assert.True(car.MotorRPM > 800 && car.CurrentSpeed > 10 && car.TotalDistance < -5);
		Assert.True(car.wheels[2].col.motorTorque < 0);
		Assert.True(car.transform.position.z < -5);
		// A second finger drags the steering from 222, 358 to 322, 258. That turns the truck's yaw
		// into 10..180 and moves it toward negative x.
		Play.Do("touch 1 222 358", "move 1 322 258", "wait 1");
		Assert.InRange(car.transform.eulerAngles.y, 10, 180);
		Assert.True(car.transform.position.x < -1);
	}

	[Fact]
	public void Keys_ShiftAutomaticDriveLayoutAndFlip()
	{
		Play.Level(1);
		JControlledCar car = Play.Truck;
		// Key g turns automatic off. After two page ups the gear reads 3.
		Play.Do("key g", "key page up", "key page up");
		Assert.False(car.automatic);
		Assert.Equal(3, car.CurrentGear);
		Play.Do("key page down");
		Assert.Equal(2, car.CurrentGear);
		// Three page downs from gear 2 stop at 0, so at least one is ignored and the gear does not
		// go below 0.
		Play.Do("key page down", "key page down", "key page down");
		Assert.Equal(0, car.CurrentGear);
		Play.Do("key t");
		Assert.Equal(JWheelType.Front, car.wheelDrive);
		car.transform.rotation = Quaternion.Euler(30, 90, 40);
		Play.Do("key r");
		// Key r keeps the yaw of 90 and zeroes pitch and roll. Euler angles are reported in
		// 0..360, so a sum of 0 means both are 0. It also sets the height to 1.5.
		Assert.Equal(90, car.transform.eulerAngles.y, 2);
		Assert.Equal(0, car.transform.eulerAngles.x + car.transform.eulerAngles.z, 2);
		Assert.Equal(1.5f, car.transform.position.y, 3);
	}

	[Fact]
	public void LevelTimer_CountsDownAndFailsAtZero()
	{
		Play.Level(1);
		Play.Do("wait 1");
		// The clock counts down from 150 s, so after 1 s it reads 02:29.
		Assert.Contains("label \"02:29\"", string.Join("\n", Engine.Shown));
		// After 146 s in total the level is still running. Five seconds more, 151 s, passes the
		// 150 s limit and loads levelfail.
		Assert.DoesNotContain("levelfail", Play.Do("wait 145"));
		Assert.Contains("[scene] levelfail", Play.Do("wait 5"));
	}

	[Fact]
	public void Cameras_FollowTheTruckAndTheButtonSwitchesToTopView()
	{
		Play.Level(1);
		Play.Do("wait 1");
		Assert.False(newsmoothfollow.camera_animation_over);
		// Sending camera_anim_over to the main camera sets the static flag and turns its Animator
		// off.
		Play.Do("send \"Main Camera\" camera_anim_over");
		Assert.True(newsmoothfollow.camera_animation_over);
		Assert.False(Play.Find("Main Camera").GetComponent<Animator>().enabled);
		// The point 94, 744 is the camera button. One click sets view 3, and after 3 s the main
		// camera sits within 1 unit of topviewcamera.
		Play.Do("click 94 744", "wait 3");
		Assert.Equal(3, JControlledCar.camview);
		Assert.True((Play.Find("Main Camera").transform.position - Play.Find("topviewcamera").transform.position).magnitude < 1);
	}

	[Fact]
	public void Pause_FreezesTimeMutesAndShowsThePauseScreen()
	{
		Play.Level(1);
		Play.Do("click pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(JControlledCar.ispaused);
		Assert.True(Play.Find("pausescreen").activeSelf);
	}

	[Fact]
	public void Contacts_DestinationCompletesAndUnlocksTheNextLevel()
	{
		// Finishing level 1 writes the unlock to the prefs file, which both later starts read
		// back.
		string prefs = Play.Unlock(2);
		Assert.Contains("[scene] levelcomplete", Play.All);
		Play.Start("levelselectionpage", prefs);
		Play.Do("wait 0.1");
		Assert.Null(GameObject.Find("lock2"));
		Assert.True(Play.Find("lock3"));
		Play.Start("levels", prefs);
		Assert.Contains("[scene] LEVEL2", Play.Do("wait 0.1", "click 506 650"));
	}

	[Fact]
	public void Dashboard_NeedlesFollowTheTruck()
	{
		Play.Level(1);
		Play.Do("key up 2", "key t");
		JControlledCar car = Play.Truck;
		// The speed needle's yaw is 1.2 times the current speed, for example 30 km/h giving 36°.
		Assert.Equal(car.CurrentSpeed * 1.2f, Play.Find("speedneedle").transform.localRotation.eulerAngles.y, 1);
		Assert.InRange(Play.Find("rpmneedle").transform.localRotation.eulerAngles.y, 20, 140);
		Assert.InRange(Play.Find("driveneedle").transform.localRotation.eulerAngles.x, 70, 102);
		Play.Do("key g", "wait 1");
		// In manual mode the mode needle tilts to 35°.
		Assert.Equal(35, Play.Find("modeneedle").transform.localRotation.eulerAngles.x, 0);
		Play.Do("key page up", "wait 1");
		// One page up turns the gear needle to -36°, which is reported as 324°.
		Assert.Equal(360 - 36, Play.Find("gearneedle").transform.localRotation.eulerAngles.x, 0);
	}

	[Fact]
	public void Ghosts_EachSpawnAfterTheFirstReplaysTheRouteThenGoes()
	{
		Play.Level(1);
		Play.Do("send ghostspawner DoSpawn");
		// A ghost needs a recorded route, so the first spawn right after the start makes none.
		Assert.Null(GameObject.Find("ghost(Clone)"));
		Play.Do("key up 1", "send ghostspawner DoSpawn");
		JGhostCar ghost = Play.Find("ghost(Clone)").GetComponent<JGhostCar>();
		Play.Do("wait 0.5");
		// Half a second after spawning, the ghost is between its start and the truck on the z
		// axis, replaying the route behind it.
		Assert.True(ghost.transform.position.z < -0.5f && ghost.transform.position.z > Play.Truck.transform.position.z);
		Play.Do("wait 1");
		Assert.Null(GameObject.Find("ghost(Clone)"));
	}

	[Fact]
	public void DirectionArrow_PointsAtTheFinish()
	{
		Play.Level(1);
		Assert.Equal(180, Play.Find("arrow").transform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void SecondCamera_FollowsItsPlayerAndShowsAClock()
	{
		Play.Level(1);
		Play.Do("wait 1");
		smooth camera = Play.Find("secondcamera").GetComponent<smooth>();
		Assert.True((camera.player.position + camera.relCameraPos - camera.transform.position).magnitude < 10);
		// The second camera's clock is drawn at 540, 40 with size 100×50 on a 1280×800 screen.
		Assert.Contains("label \"02:29\" (540, 40, 100, 50)", string.Join("\n", Engine.Shown));
	}

	[Fact]
	public void GearStick_SwipesMoveTheStick()
	{
		Play.Level(1);
		Assert.Contains("left swipe", Play.Do("drag gearstick -100 0"));
		// A 100-pixel left drag on the stick sets its inset to -128/18 ≈ -7.11 and -128/1.5 ≈
		// -85.33, with size 128×128.
		Assert.Equal(new Rect(-128 / 18f, -128 / 1.5f, 128, 128).ToString(), Play.Find("gearstick").guiTexture.pixelInset.ToString());
		Assert.Contains("\nup\n", Play.Do("drag gearstick 0 100"));
	}

	[Fact]
	public void ScreenScaling_FollowsTheScreenSize()
	{
		Play.Start("levelselectionpage", null, 2560, 1600);
		Play.Do("wait 2");
		// At 2560×1600 the home button's screen rect is 1024, 64, 256, 128.
		Assert.Equal("(1024, 64, 256, 128)", Play.Find("home").guiTexture.GetScreenRect().ToString());
		// The point 2375, 695 is about twice 1187, 347, the right scroll arrow used at 1280×800 in
		// RuleTests, so scrolling once moves Bikes to x -27.
		Play.Do("click 2375 695", "wait 1");
		Assert.Equal(-27, Play.Find("Bikes").transform.position.x);
	}
}
