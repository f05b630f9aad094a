/*
 * Drives the game through the PlayerTest helpers. Each test passes Run a list of text commands
 * (load, wait, tap, click, key, slide, collide, trigger) and reads its printed output. It then
 * checks the static GameManager and LevelManager fields, values read back through ES2, and named
 * objects fetched with Get or GameObject.Find. Waits advance game time, so several asserts depend
 * on sums of waits. Tests that need a running race begin with StartRace.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job in the design's list, run from the player as a user runs it.
/// </summary>
public class JobTests : PlayerTest {
	[Fact]
	public void StartPlaysTheLogoAndOpensHomeAfterFiveSeconds() {
		// After 0.1 s the logo sound has played once. At 0.1 + 4.8 = 4.9 s the scene is still
		// Splash, and after 0.2 s more (5.1 s) it must show HomeGame, so the switch falls inside
		// that window.
		Run("wait 0.1");
		Assert.Equal(1, Get<AudioSource>("LogoSound").played);
		Run("wait 4.8");
		Assert.Equal("Splash", Engine.sceneName);
		Assert.Contains("scene HomeGame", Run("wait 0.2", "show"));
	}

	[Fact]
	public void LoadingOpensTheSceneAsked() {
		Run("load HomeGame", "wait 0.1", "tap GarageBT");
		Assert.Equal("selectCar", GameManager.levelToLoad);
		Assert.Equal("selectCar", Engine.sceneName);
	}

	[Fact]
	public void ProgressIsSavedAfterAPurchaseAndLoadedByTheNextRun() {
		// The static fields are overwritten after the purchase, so reloading HomeGame must bring
		// back the stored 7000 cash and car 0 unlocked in their place.
		Run("load selectCar", "wait 0.1", "tap BuyBt");
		GameManager.CarLock = new[] { "1", "1", "1", "1", "1" };
		GameManager.PlayersCASH = 12000;
		string output = Run("load HomeGame", "wait 0.1");
		Assert.Equal(7000, GameManager.PlayersCASH);
		Assert.Equal("0", GameManager.CarLock[0]);
		Assert.Contains("ChartBoost init", output);
	}

	[Fact]
	public void HomeButtonsOpenTheGarageTheSponsorAndCheckIn() {
		Run("load HomeGame", "wait 0.1");
		Assert.Contains("OpenURL http://studio.example/", Run("tap opendorrara"));
		Assert.Contains("Ouverture page sponsor", Run("send HomeMenu goToUrl"));
		Assert.Contains("Heyzap checkin", Run("tap HeyzapCheckin"));
		Assert.Equal(1, Get<AudioSource>("HeyzapCheckin").played);
		Run("send HomeMenu goToGarage", "wait 0.6");
		Assert.Equal("selectCar", Engine.sceneName);
		Run("load HomeGame", "wait 0.1", "click PlayBT", "wait 0.6");
		Assert.Equal("selectCar", Engine.sceneName);
		Run("load HomeGame", "wait 0.1");
		// Holds the mouse over the centre of PlayBT's screen rectangle for 0.2 s; the sound must
		// play once, not once per frame while held.
		Rect play = Get<GUITexture>("PlayBT").screenRect;
		Input.mousePosition = new Vector3(play.x + play.width / 2, play.y + play.height / 2, 0);
		Input.mouseHeld = true;
		Run("wait 0.2");
		Input.mouseHeld = false;
		Assert.Equal(1, Get<AudioSource>("PlayBT").played);
	}

	[Fact]
	public void GarageMovesOneCarAndHidesTheEndButtons() {
		Run("load selectCar", "wait 0.1");
		Assert.Null(GameObject.Find("Left"));
		// One Right tap plus 1.5 s must move the podium to x = -14 and show the next car's name,
		// price and locked picture.
		string shown = Run("tap Right", "wait 1.5", "show");
		Assert.Contains("CarName: HQ Move\\nRWD 240 CH", shown);
		Assert.Contains("CarPrice: 12 000 $", shown);
		Assert.Contains("Cash: Your cash :12000 S", shown);
		Assert.Equal(-14, GameObject.Find("Podium").transform.position.x, 3);
		Assert.Equal(0.75f, Get<GUITexture>("LockedPIC").color.a);
		Assert.NotNull(GameObject.Find("Left"));
		Assert.NotNull(GameObject.Find("BuyBt"));
		// Three more taps reach the fifth car, the last of the five entries CarLock holds, where
		// Right is gone.
		Run("tap Right", "wait 1.5", "tap Right", "wait 1.5", "tap Right", "wait 1.5");
		Assert.Null(GameObject.Find("Right"));
	}

	[Fact]
	public void BuyingACarAtExactlyItsPriceUnlocksAndSavesIt() {
		// The second car costs 12 000 $ and the cash shown at the start is 12000, so buying leaves
		// exactly 0, and the saved cash must read 0 too.
		Run("load selectCar", "wait 0.1", "tap Right", "wait 1.5", "tap BuyBt");
		Assert.Equal("0", GameManager.CarLock[1]);
		Assert.Equal(0, GameManager.PlayersCASH);
		Assert.NotNull(GameObject.Find("RaceBT"));
		Assert.Null(GameObject.Find("BuyBt"));
		Assert.Equal("0", ES2.Load<int>("SAVEPlayersCASH14").ToString());
	}

	[Fact]
	public void RaceTakesTheCarShownToTheTrackChoice() {
		GameManager.CarLock[2] = "0";
		Run("load selectCar", "wait 0.1", "tap Right", "wait 1.5", "tap Right", "wait 1.5", "tap RaceBT");
		Assert.Equal("V3", GameManager.SelectedCar);
		Assert.Equal("SelectScene", Engine.sceneName);
	}

	[Fact]
	public void TracksShowLocksAndOnlyAnUnlockedOneOpens() {
		// Only track 1 is unlocked, so it shows no cost or lock, and tapping the locked Race2 must
		// leave the scene unchanged.
		GameManager.TrackLock = new[] { "0", "1", "1" };
		string shown = Run("load SelectScene", "wait 0.1", "show");
		Assert.DoesNotContain("Cost1", shown);
		Assert.Contains("Cost2: 10 000 $", shown);
		Assert.Null(GameObject.Find("Lock1"));
		Assert.NotNull(GameObject.Find("Lock2"));
		Run("tap Race2", "wait 0.1");
		Assert.Equal("SelectScene", Engine.sceneName);
		Run("tap Race1");
		Assert.Equal("Race1", Engine.sceneName);
	}

	[Fact]
	public void BuyingATrackUnlocksSavesAndRefreshesTheLocks() {
		// 12000 minus the 10 000 of Cost2 leaves 2000. The refresh must drop Cost2 and unlock
		// Race2 within the same Run as the purchase.
		string shown = Run("load SelectScene", "wait 0.1", "tap BuyLevel2", "show");
		Assert.Equal("0", GameManager.TrackLock[1]);
		Assert.Equal(2000, GameManager.PlayersCASH);
		Assert.Equal("0", ES2.LoadArray<string>("SAVETrackLock14")[1]);
		Assert.DoesNotContain("Cost2", shown);
		Assert.Contains("Cash: Your cash :2000 $", shown);
		Assert.True(GameObject.Find("Race2").GetComponent<SelectLevel>().isUnlocked);
	}

	[Fact]
	public void RaceCountsDownRunsTheClockAndPaysTheLevelScore() {
		// The countdown reads 9 at 0.1 s and READY ! at 9.1 s, when gameStarted is true; the clock
		// reads 20 at 19.6 s.
		Assert.Contains("Message: 9", Run("load Race1", "wait 0.1", "show"));
		Assert.NotNull(Get<carMotor>("Car"));
		Assert.Contains("Message: READY !", Run("wait 9", "show"));
		Assert.True(LevelManager.gameStarted);
		Assert.Contains("Timer: 20", Run("wait 10.5", "show"));
		var level = Get<LevelManager>("LevelManager");
		// Fixed scores make the results exact: 3 * 100 = 300, 20 * 10 = 200, and 1500 + 300 + 200
		// = 2000. The 14000 total is the 12000 starting cash plus 2000, and it must be saved.
		level.score = 1500;
		level.ArkCollected = 3;
		level.AirTimeBonus = 20;
		string end = Run("wait 20", "show");
		Assert.Contains("Message: TIME'S UP !", end);
		Assert.Null(GameObject.Find("Controls"));
		string results = Run("wait 7", "show");
		Assert.Contains("DriftPoints: Drift Points\\n1500", results);
		Assert.Contains("ArkPoints: Ark Bonus\\n3 * 100 = 300 $", results);
		Assert.Contains("PackFounded: Air time\\n20 * 10 = 200 $", results);
		Assert.Contains("LevelScore: Level score\\n2000", results);
		Assert.Contains("TotalMoney: Total Money\\n14000 $", results);
		Assert.Equal(14000, ES2.Load<int>("SAVEPlayersCASH14"));
	}

	[Fact]
	public void DrivingSetsTorqueSteeringAndGears() {
		StartRace();
		// Full throttle must give a rear motor torque of 600 * 3.5 = 2100, and right steering a
		// positive front steer angle.
		Run("key Vertical 1", "key Horizontal 1", "wait 0.5");
		Assert.Equal(600 * 3.5f, Get<WheelCollider>("WheelRL").motorTorque);
		Assert.True(Get<WheelCollider>("WheelFL").steerAngle > 0);
		Run("key Vertical 0", "key Horizontal 0", "slide Car 20 0", "wait 0.5");
		Assert.True(Get<AudioSource>("GearSound").played > 0);
		Assert.True(Get<WheelCollider>("WheelRL").motorTorque == 0);
		Assert.Equal(Get<WheelCollider>("WheelRL").rpm / 600, Get<AudioSource>("EngineSound").pitch, 3);
		Run("key Space 1", "slide Car 25 0", "wait 0.1", "key Space 0");
		Assert.Equal(0, Get<WheelCollider>("WheelRL").sidewaysFriction.stiffness);

		// The second race, started with true, is driven through holds on the on-screen AccelBt and
		// BrakeBt instead of keys.
		StartRace(true);
		Run("slide Car 10 0", "hold AccelBt 0.3");
		Assert.Equal(600 * 3.5f, Get<WheelCollider>("WheelRR").motorTorque);
		Run("hold BrakeBt 0.3");
		Assert.Equal(1000, Get<WheelCollider>("WheelRR").brakeTorque);
	}

	[Fact]
	public void DriftLaysMarksScoresAndFiresTheArch() {
		StartRace();
		Run("slide Car 25 12", "wait 0.5");
		Assert.NotEmpty(Get<MeshFilter>("Skidmarks").mesh.vertices);
		Assert.True(Get<LevelManager>("LevelManager").score > 0);
		Assert.True(int.Parse(Get<GUIText>("Score").text) > 0);
		Assert.Equal(1, Get<GUITexture>("SkidIndicator").color.a);
		// Entering Arch1 and Crate must count one arch and one pack, remove the arch, and start
		// the FeuxAvant particles and the explosion sound.
		Run("trigger enter Car Arch1", "trigger enter Car Crate", "wait 0.1");
		Assert.Equal(1, Get<LevelManager>("LevelManager").ArkCollected);
		Assert.Equal(1, Get<LevelManager>("LevelManager").PackFounded);
		Assert.Null(GameObject.Find("Arch1"));
		Assert.True(Get<ParticleSystem>("FeuxAvant").isPlaying);
		Assert.Equal(1, Get<AudioSource>("ExplosionSound").played);
		Vector3 at = CarPosition;
		Run($"collide Car {at.x} 1 {at.z + 3} 10");
		Assert.Equal(1, Get<AudioSource>("ContactSound").played);
	}

	[Fact]
	public void AirTimeSlowsTimeAndCountsUntilLanding() {
		StartRace();
		// Leaving Ground must halve time and count air time. Pausing sets time to 0 and must
		// freeze the bonus, and closing the pause restores 0.5, not 1.
		Run("trigger exit Car Ground", "wait 0.5");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Get<LevelManager>("LevelManager").AirTimeBonus > 0);
		Assert.StartsWith("SLOW MOTION\nAir Time", Get<GUIText>("AirCounter").text);
		int bonus = Get<LevelManager>("LevelManager").AirTimeBonus;
		Run("tap PauseBt", "wait 0.5");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(bonus, Get<LevelManager>("LevelManager").AirTimeBonus);
		Run("tap ClosePauseBt", "wait 0.1");
		Assert.Equal(0.5f, Time.timeScale);
		// Staying in Ground counts as landing: normal time returns and the air counter is removed.
		Run("trigger stay Car Ground", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("AirCounter"));
	}

	[Fact]
	public void PauseButtonsEachDoTheirPart() {
		StartRace();
		Run("tap PauseBt");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.NotNull(GameObject.Find("ClosePauseBt"));
		Run("tap ClosePauseBt");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.Null(GameObject.Find("PauseScreen"));
		Vector3 before = CarPosition;
		// FlipcarBt, pressed while paused, must lift the car 2 units, zero its rotation and
		// restore time scale 1.
		Run("slide Car 0 0 40", "tap PauseBt", "tap FlipcarBt");
		Assert.Equal(before.y + 2, CarPosition.y, 3);
		Assert.Equal(Vector3.zero, GameObject.Find("Car").transform.eulerAngles);
		Assert.Equal(1, Time.timeScale);
		// Restart and HomeBt must each leave time scale at 1, so a pause never carries into the
		// next scene.
		Run("tap PauseBt", "tap UnPauseAndRestart", "wait 0.1");
		Assert.Equal("Race1", Engine.sceneName);
		Assert.False(LevelManager.gameStarted);
		Assert.Equal(1, Time.timeScale);
		Run("wait 10", "tap PauseBt", "tap HomeBt");
		Assert.Equal("HomeGame", Engine.sceneName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AfterTheRaceRestartAndGarageWork() {
		Run("load Race2", "wait 48");
		Assert.NotNull(GameObject.Find("RestartBT"));
		GameManager.SelectedRace = "Race2";
		Run("tap RestartBT", "wait 0.1");
		Assert.Equal("Race2", Engine.sceneName);
		Assert.Equal("30", Get<LevelManager>("LevelManager").time.ToString());
		Run("wait 48", "click GarageBT", "wait 0.1");
		Assert.Equal("selectCar", Engine.sceneName);
	}

	[Fact]
	public void CamerasFollowTheCarAndCircleTheShowCar() {
		StartRace();
		// The race camera must sit 10 units behind the car on z and 5 units up, rounded to whole
		// units.
		Run("slide Car 20 0", "wait 2");
		Transform camera = GameObject.Find("RaceCamera").transform;
		Assert.Equal(CarPosition.z - 10, camera.position.z, 0);
		Assert.Equal(5, camera.position.y, 0);
		Run("load HomeGame", "wait 1");
		Vector3 first = GameObject.Find("ShowCamera").transform.position;
		Run("wait 1");
		Vector3 second = GameObject.Find("ShowCamera").transform.position;
		Assert.NotEqual(first, second);
		// The show camera must move between samples while staying 5 units from the vertical axis
		// through the origin.
		Assert.Equal(5, new Vector3(second.x, 0, second.z).magnitude, 0);
	}

	[Fact]
	public void HitsDentTheBodyRepairRestoresItAndTheBarsPushAgainstRoll() {
		Run("load Race1", "wait 0.1");
		Vector3 at = CarPosition;
		// Vertex 7 of the body rests at this corner. A hit beside it must move it more than 0.1,
		// and Repair must restore it exactly, even when pressed again 0.5 s into a repair.
		Vector3 corner = new Vector3(0.8f, 0.4f, 2);
		Run($"collide Car {at.x + 0.8f} 1.2 {at.z + 2.1f} 30");
		Vector3 dented = Get<MeshFilter>("Body").mesh.vertices[7];
		Assert.True((dented - corner).magnitude > 0.1f);
		Run("gui Repair", "wait 3");
		Assert.Equal(corner, Get<MeshFilter>("Body").mesh.vertices[7]);
		Run($"collide Car {at.x + 0.8f} 1.2 {at.z + 2.1f} 30", "gui Repair", "wait 0.5", "gui Repair", "wait 3");
		Assert.Equal(corner, Get<MeshFilter>("Body").mesh.vertices[7]);
		Run("slide Car 0 0 5", "wait 0.1");
		var forces = Get<Rigidbody>("Car").forces;
		// After the slide exactly four forces must be recorded, the first pushing up and the
		// second down.
		Assert.Equal(4, forces.Count);
		Assert.True(forces[0].force.y > 0 && forces[1].force.y < 0);
	}

	[Fact]
	public void NpcWheelsFollowTheirCollidersAndLayMarks() {
		Run("load Race1", "wait 0.1", "slide NPC 10 12", "wait 0.5");
		Assert.Equal(0.35f, GameObject.Find("NPCWheelMeshFL").transform.position.y, 3);
		Assert.NotEqual(0, GameObject.Find("NPCWheelMeshFL").transform.eulerAngles.x);
		Assert.NotEmpty(Get<MeshFilter>("Skidmarks").mesh.vertices);
	}

	[Fact]
	public void ScreenScriptsFitScaleCountFogAndTurn() {
		Run("load HomeGame", "wait 1");
		Assert.Equal(new Rect(-480, -320, 960, 640), Get<GUITexture>("Background").pixelInset);
		Assert.Equal(new Rect(-40, -40, 80, 80), Get<GUITexture>("GarageBT").pixelInset);
		Assert.Equal(32, Get<GUIText>("Title").fontSize);
		Assert.Equal("60.00", Get<GUIText>("FPS").text);
		Assert.True(Get<Camera>("ShowCamera").renderedFog);
		Assert.Equal(6, GameObject.Find("ShowCar").transform.eulerAngles.y, 0);
		float prop = GameObject.Find("Prop").transform.eulerAngles.y;
		Run("wait 1");
		// The prop must turn 45 degrees a second; Repeat wraps the expected value as eulerAngles
		// does, so 350 + 45 expects 35.
		Assert.Equal(Mathf.Repeat(prop + 45, 360), GameObject.Find("Prop").transform.eulerAngles.y, 0);
	}
}
