/*
 * Each test starts from the constructor's fresh save folder and first values, drives scenes
 * through text commands, then reads game state directly: lock arrays, cash, save keys, wheel
 * torques, mesh vertices, score and time scale. Most tests put two inputs on either side of a
 * rule, such as cash one short and then exact, a contact point out of range and then in range, or
 * a trail continued and then restarted with -1, so that both outcomes are checked.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : PlayerTest {
	[Fact]
	public void PurchasesNeedCashAtLeastThePrice() {
		// One short of enough. The lock stays "1", cash is unchanged and no save key is written.
		GameManager.PlayersCASH = 11999;
		Run("load selectCar", "wait 0.1", "tap Right", "wait 1.5", "tap BuyBt");
		Assert.Equal("1", GameManager.CarLock[1]);
		Assert.Equal(11999, GameManager.PlayersCASH);
		Assert.False(ES2.Exists("SAVECarLock14"));

		GameManager.PlayersCASH = 9999;
		Run("load SelectScene", "wait 0.1", "tap BuyLevel2");
		Assert.Equal("1", GameManager.TrackLock[1]);
		// With 10000, the purchase goes through and leaves 0 (10000 - 10000), so cash equal to the
		// price is enough.
		GameManager.PlayersCASH = 10000;
		Run("tap BuyLevel2");
		Assert.Equal("0", GameManager.TrackLock[1]);
		Assert.Equal(0, GameManager.PlayersCASH);
	}

	[Fact]
	public void OnAndroidTheBuyButtonTakesTouchesOnly() {
		Application.platform = RuntimePlatform.Android;
		// With no Right taps, the car shown is index 0. A click is ignored and only the tap below
		// unlocks it.
		Run("load selectCar", "wait 0.1", "click BuyBt");
		Assert.Equal("1", GameManager.CarLock[0]);
		Run("tap BuyBt");
		Assert.Equal("0", GameManager.CarLock[0]);
	}

	[Fact]
	public void TheGarageMovesOneCarAtATime() {
		// Both taps come before the wait, and the podium still ends on index 2, so neither tap is
		// dropped.
		Run("load selectCar", "wait 0.1", "tap Right", "tap Right", "wait 1.5");
		Assert.Equal(2, Get<Manager>("Podium").VoitureActuel);
		Assert.Equal(-14, GameObject.Find("Podium").transform.position.x, 3);
	}

	[Fact]
	public void WithoutASaveTheFirstValuesStay() {
		// The temp save folder is empty, so loading HomeGame keeps the constructor's cash and
		// track locks.
		Run("load HomeGame", "wait 0.1");
		Assert.Equal(12000, GameManager.PlayersCASH);
		Assert.Equal(new[] { "1", "1", "1" }, GameManager.TrackLock);
	}

	[Fact]
	public void ControlsWaitForTheStartAndFollowThePlatform() {
		// One second in, the countdown is still running, so throttle gives no torque.
		Run("load Race1", "wait 1", "key Vertical 1", "wait 0.5");
		Assert.Equal(0, Get<WheelCollider>("WheelRL").motorTorque);
		// Holding the on-screen AccelBt still gives no torque here.
		Run("key Vertical 0", "wait 9", "hold AccelBt 0.3");
		Assert.Equal(0, Get<WheelCollider>("WheelRL").motorTorque);
		// Space brakes the rear wheel at 2300 and leaves the front wheel free.
		Run("key Space 1", "wait 0.1");
		Assert.Equal(2300, Get<WheelCollider>("WheelRL").brakeTorque);
		Assert.Equal(0, Get<WheelCollider>("WheelFL").brakeTorque);
	}

	[Fact]
	public void GearsShiftUpWithRpmAndDownWhenItFalls() {
		StartRace();
		// At speed 20, the torque is 600 × 1.8. Slowing to 5 gives 600 × 3.5, a lower gear.
		Run("key Vertical 1", "slide Car 20 0", "wait 0.5");
		Assert.Equal(600 * 1.8f, Get<WheelCollider>("WheelRL").motorTorque, 1);
		Run("slide Car 5 0", "wait 0.5");
		Assert.Equal(600 * 3.5f, Get<WheelCollider>("WheelRL").motorTorque, 1);
	}

	[Fact]
	public void SlowSkidsLayMarksButDoNotScoreOrCountArches() {
		StartRace();
		// Sideways 12 at speed 15 lays marks, but it neither scores nor collects the arch, and the
		// arch stays.
		Run("slide Car 15 12", "wait 0.5", "trigger enter Car Arch1");
		Assert.NotEmpty(Get<MeshFilter>("Skidmarks").mesh.vertices);
		Assert.Equal(0, Get<LevelManager>("LevelManager").score);
		Assert.Equal(0.15f, Get<GUITexture>("SkidIndicator").color.a);
		Assert.Equal(0, Get<LevelManager>("LevelManager").ArkCollected);
		Assert.NotNull(GameObject.Find("Arch1"));
		// A fast slide with no sideways speed also scores nothing.
		Run("slide Car 25 0", "wait 0.5");
		Assert.Equal(0, Get<LevelManager>("LevelManager").score);
	}

	[Fact]
	public void AirTimeCountsOnlyInAStartedUnpausedRace() {
		// Before the start, leaving the ground adds no bonus. After the pause sets time scale to
		// 0, it adds none either.
		Run("load Race1", "wait 1", "trigger exit Car Ground", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Get<LevelManager>("LevelManager").AirTimeBonus);
		Run("wait 9.1", "tap PauseBt", "trigger exit Car Ground", "wait 0.5");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Get<LevelManager>("LevelManager").AirTimeBonus);
	}

	[Fact]
	public void OnlyVerticesWithinRangeAreDented() {
		Run("load Race1", "wait 0.1");
		Vector3[] before = Get<MeshFilter>("Body").mesh.vertices;
		Vector3 at = CarPosition;
		// A hit 2.9 ahead changes nothing, while one 2.1 ahead moves vertex 7 but not vertex 6.
		Run($"collide Car {at.x + 0.8f} 1.2 {at.z + 2.9f} 30");
		Assert.Equal(before, Get<MeshFilter>("Body").mesh.vertices);
		Run($"collide Car {at.x + 0.8f} 1.2 {at.z + 2.1f} 30");
		Vector3[] after = Get<MeshFilter>("Body").mesh.vertices;
		Assert.NotEqual(before[7], after[7]);
		Assert.Equal(before[6], after[6]);
	}

	[Fact]
	public void SkidmarksJoinATrailAndStartANewOneAfterMinusOne() {
		Run("load Race1", "wait 0.1");
		var skid = Get<Skidmarks>("Skidmarks");
		// -1 starts a trail. The second mark joins it into one quad of 4 vertices: 0.275 wide,
		// lifted 0.02 and 1 long.
		int first = skid.AddSkidMark(new Vector3(0, 0, 0), Vector3.up, 1, -1);
		skid.AddSkidMark(new Vector3(0, 0, 1), Vector3.up, 1, first);
		Run("wait 0.1");
		Vector3[] strip = Get<MeshFilter>("Skidmarks").mesh.vertices;
		Assert.Equal(4, strip.Length);
		Assert.Equal(0.275f, (strip[0] - strip[1]).magnitude, 3);
		Assert.Equal(0.02f, strip[2].y, 3);
		Assert.Equal(1, strip[2].z - strip[0].z, 3);
		// A new trail's first mark adds no vertices. Its second mark adds a separate quad starting
		// at x = 5.
		int restart = skid.AddSkidMark(new Vector3(5, 0, 0), Vector3.up, 1, -1);
		Run("wait 0.1");
		Assert.Equal(4, Get<MeshFilter>("Skidmarks").mesh.vertices.Length);
		skid.AddSkidMark(new Vector3(5, 0, 1), Vector3.up, 1, restart);
		Run("wait 0.1");
		Vector3[] two = Get<MeshFilter>("Skidmarks").mesh.vertices;
		Assert.Equal(8, two.Length);
		Assert.Equal(5, two[4].x, 0);
	}

	[Fact]
	public void TheSkidTrailEndsWhenTheWheelsGrip() {
		StartRace();
		// Gripping sets lastSkidmark to -1, so the next slide starts its own strip more than 1
		// unit further along.
		Run("slide Car 25 12", "wait 0.5", "slide Car 25 0", "wait 0.1");
		int laid = Get<MeshFilter>("Skidmarks").mesh.vertices.Length;
		Assert.Equal(-1, Get<carMotor>("Car").wheels[0].lastSkidmark);
		Run("slide Car 25 12", "wait 0.5");
		Vector3[] marks = Get<MeshFilter>("Skidmarks").mesh.vertices;
		Assert.Equal(2 * laid, marks.Length);
		Assert.True(marks[laid].z - marks[laid - 1].z > 1);
	}

	[Fact]
	public void ALineThatCannotBeDoneSaysWhyAndThePlayerGoesOn() {
		// Each failed line prints its reason and the next lines still run. The scene stays Splash.
		string output = Run("fly away", "tap Nothing", "load Nowhere", "show");
		Assert.Contains("can't do 'fly away': unknown command fly", output);
		Assert.Contains("can't do 'tap Nothing': no active object named Nothing", output);
		Assert.Contains("can't do 'load Nowhere': no scene named Nowhere", output);
		Assert.Contains("scene Splash", output);
	}
}
