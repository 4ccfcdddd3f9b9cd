/*
 * xUnit tests play the game through Game.Step the way a player types lines, then check the
 * returned screen text and the state of components found in the scene. The constructor resets
 * PlayerMovement's static settings and reloads Title before every test. Fly and Crash are the
 * shared moves: Fly starts a level with an empty field, and Crash puts the ship at a point and
 * runs one frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

//The scripts and the stand-in hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each part of the game, played from the title through the start's scenes with keys held.
public class GameTests {

	public GameTests() {
		// The settings are static and survive Game.Load, so one test's toggles would leak into the
		// next; a lookSpeed of 0.5 is Medium, as SensitivityCyclesMediumHighLow shows.
		PlayerMovement.invertX = PlayerMovement.invertY = PlayerMovement.invertRoll = false;
		PlayerMovement.lookSpeed = 0.5f;
		Game.Load();
	}

	static T Find<T>() where T : Component { return Object.FindObjectsOfType<T>().First(); }

	//Starts Level from the title and takes its entities away, so that nothing is hit by chance.
	static PlayerMovement Fly() {
		// The first frame's space starts the 2-second intro; 105 frames run past its end, and its
		// end event loads Level.
		Game.Step("space 2.1");
		foreach (var entity in Object.FindObjectsOfType<RandomStartRotation>()) { Object.Destroy(entity.gameObject); }
		return Find<PlayerMovement>();
	}

	/// <summary>
	/// After one frame, the returned text shows whether the bounds, a collider or the far plane
	/// changed the scene.
	/// </summary>
	static string Crash(float x, float y, float z) {
		Find<PlayerMovement>().transform.position = new Vector3(x, y, z);
		return Game.Step("");
	}

	[Fact]
	public void TitleKeyPlaysTheIntroOnceThenLevel() {
		Assert.StartsWith("Title", Game.Step("a"));
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
		Assert.True(Find<TitleScreen>().startSound.isPlaying);
		// Time adds up to 1.92 seconds after "a" (0.02 + 1 + 0.9), short of the 2-second intro;
		// the next 0.2 seconds cross it. The key b does not restart the intro.
		Assert.StartsWith("Title", Game.Step("1"));
		Assert.StartsWith("Title", Game.Step("b 0.9"));
		Assert.StartsWith("Level", Game.Step("0.2"));
	}

	[Fact]
	public void SettingsKeysDoNotStartTheIntro() {
		Assert.StartsWith("Title", Game.Step("s x y r 3"));
	}

	[Fact]
	public void SettingsToggleShowAndCarryIntoLevel() {
		Game.Step("x");
		Game.Step("y");
		Game.Step("r");
		Assert.Equal("Title | Version 1.1, Alex Example / Sam Example [X] Invert X: Yes     [Y] Invert Y: Yes [R] Invert Roll: Yes  [S] Sensitivity: High", Game.Step("s"));
		Fly();
		Assert.True(PlayerMovement.invertX && PlayerMovement.invertY && PlayerMovement.invertRoll);
		Assert.Equal(1f, PlayerMovement.lookSpeed);
	}

	[Fact]
	public void SensitivityCyclesMediumHighLow() {
		Assert.EndsWith("Sensitivity: High", Game.Step("s"));
		Assert.EndsWith("Sensitivity: Low", Game.Step("s"));
		Assert.EndsWith("Sensitivity: Medium", Game.Step("s"));
		Assert.Equal(0.5f, PlayerMovement.lookSpeed);
	}

	[Fact]
	public void LevelPlacesEntitiesTintsAndGoesOnAtTheFarPlane() {
		Game.Step("space 2.1");
		var entities = Object.FindObjectsOfType<RandomStartRotation>();
		// These are the first stage's 2 + 3 entities.
		Assert.Equal(5, entities.Length);
		Assert.All(entities, e => Assert.InRange(e.transform.position.z, 50f, 350f));
		var gameManager = Find<GameManager>();
		Assert.NotEqual(default(Color), gameManager.particles.startColor);
		Assert.NotEqual(default(Color), gameManager.goal.GetColor("_Color"));
		Assert.Equal(gameManager.challengeWalls.GetColor("_TintColor"), gameManager.entryPlaneBig.GetColor("_TintColor"));

		// At z 401 the ship is past the far plane, so the same scene goes on to level 2. The first
		// stage's rotator is gone and the second stage's 3 + 3 entities are placed.
		Assert.StartsWith("Level | Level 2 | Level 2 | Level 2 | Level 2 | ship 0.0 0.0 -19", Crash(0f, 0f, 401f));
		Assert.Empty(Object.FindObjectsOfType<RotateMovement>());
		Assert.Equal(6, Object.FindObjectsOfType<RandomStartRotation>().Length);
		// Each finished level adds 1 to the distance part, (z + 200) / 600.
		Assert.Equal(1f + (Find<PlayerMovement>().transform.position.z + 200f) / 600f, ScoreManager.score, 3);
	}

	[Fact]
	public void WinAfterTheLastLevelScoresTheLevelCountInRainbow() {
		Fly();
		// Level 3 is the last of the three stages, so passing its far plane loads Win.
		GameManager.level = 3;
		Assert.StartsWith("Win", Crash(0f, 0f, 401f));
		Assert.Equal("Win | Distance traveled: 3 light-years", Game.Step(""));
		var color = Find<TextMesh>().color;
		Game.Step("");
		Assert.NotEqual(color, Find<TextMesh>().color);
	}

	[Fact]
	public void ShipSpeedsUpAlongItsNoseFadesInAndScores() {
		var ship = Fly();
		Assert.InRange(ship.transform.position.z, -200f, -190f);
		Game.Step("1");
		Assert.InRange(ship.rigidbody.velocity.z, 150f, 160f);
		Assert.InRange(ship.fader.color.a, 0.6f, 0.75f);
		Assert.Equal((ship.transform.position.z + 200f) / 600f, ScoreManager.score, 3);
	}

	static float TurnLeft() {
		var ship = Fly();
		ship.transform.rotation = Quaternion.identity;
		// Ten frames of "left" should turn the nose to negative x at medium sensitivity.
		Game.Step("left 0.2");
		return ship.transform.forward.x;
	}

	[Fact]
	public void LookIsInvertedAsSetAndScaledBySensitivity() {
		float medium = TurnLeft();
		Game.Load();
		PlayerMovement.invertX = true;
		float inverted = TurnLeft();
		Game.Load();
		PlayerMovement.invertX = false;
		PlayerMovement.lookSpeed = 1f;
		float high = TurnLeft();
		Assert.True(medium < 0f);
		// Inverting mirrors the turn to four decimal places.
		Assert.Equal(-medium, inverted, 4);
		Assert.True(high < medium);
	}

	/// <summary>
	/// Ship placements with the scene each should give: at z -100, x 5.5 dies while 4, -4 lives; at
	/// z 100, 9, -9 lives while y 10.5 dies; z -401 dies.
	/// </summary>
	[Theory]
	[InlineData(5.5f, 0f, -100f, "Death")]
	[InlineData(4f, -4f, -100f, "Level")]
	[InlineData(9f, -9f, 100f, "Level")]
	[InlineData(0f, 10.5f, 100f, "Death")]
	[InlineData(0f, 0f, -401f, "Death")]
	public void CorridorAndTunnelBounds(float x, float y, float z, string scene) {
		Fly();
		Assert.StartsWith(scene, Crash(x, y, z));
	}

	[Fact]
	public void TouchingAnEntityLoadsDeath() {
		Game.Step("space 2.1");
		var ship = Find<PlayerMovement>().transform.position;
		// The rotator is put just ahead of the ship, so the two boxes overlap within the frame and
		// OnTriggerEnter loads Death.
		Find<RotateMovement>().transform.position = new Vector3(ship.x, ship.y, ship.z + 3f);
		Assert.StartsWith("Death", Game.Step(""));
	}

	[Fact]
	public void EntitiesMoveAsTheirScriptsSay() {
		// With the ship gone and every prefab placed at x 50, nothing collides or changes the
		// scene while the movements are watched.
		Object.Destroy(Fly().gameObject);
		foreach (var level in Find<GameManager>().levels) {
			foreach (var levelObject in level.objects) { Object.Instantiate(levelObject.theObject, new Vector3(50f, 0f, 0f), Quaternion.identity); }
		}
		var cube = Find<StaticRandomRotation>().transform;
		var cubeRotation = cube.rotation;
		Game.Step("1");

		var blocker = Find<BlockerMovement>().transform;
		Assert.NotEqual(0f, blocker.position.y);
		Assert.NotEqual(Quaternion.identity, blocker.rotation);
		Assert.InRange(blocker.localScale.x, 5.5f, 6.5f);
		blocker.localScale = new Vector3(19.95f, 1f, 1f);
		Game.Step("1");
		Assert.InRange(blocker.localScale.x, 20f, 20.1f);

		var bounce = Find<BounceMovement>().rigidbody;
		Assert.True(bounce.velocity.y != 0f && bounce.velocity.x == 0f && bounce.velocity.z == 0f);
		Assert.NotEqual(default(Vector3), bounce.angularVelocity);
		Assert.True(Find<HighSpeedMovement>().rigidbody.velocity.z < -100f);
		//The rotators turn either way: from rest, a step's torque is at times positive and at times negative.
		foreach (var rotator in new[] { Find<MoreRotateMovement>().rigidbody, Find<RotateMovement>().rigidbody }) {
			var spins = new List<float>();
			for (int i = 0; i < 100; i++) {
				// Each sample starts from rest, so it holds one step's torque alone.
				rotator.angularVelocity = default(Vector3);
				Game.Step("");
				spins.Add(rotator.angularVelocity.y);
			}
			Assert.True(spins.Min() < 0f && spins.Max() > 0f);
		}
		var drift = Find<RandomMovement>().rigidbody.velocity;
		Assert.True(drift.x != 0f && drift.y != 0f && drift.z != 0f);
		Assert.NotEqual(cubeRotation, cube.rotation);
	}

	[Fact]
	public void OneClipOfTheListPlays() {
		Fly();
		var music = Find<RandomMusic>();
		Assert.Contains(music.audio.clip, music.audioClips);
		Assert.True(music.audio.isPlaying);
	}

	[Fact]
	public void DeathShowsTheDistanceAndTakesAKeyAfterASecond() {
		Fly();
		Crash(20f, 0f, 100f);
		// The crash at z 100 gives (100 + 200) / 600 = 0.5 light-years.
		Assert.Equal("Death | Distance traveled: 0.5 light-years", Game.Step(""));
		// A key within the first second of Death is ignored: the crash frame, one frame and 45
		// more stay short of it. The next 0.1 seconds reach it, and then "a" goes back to Title.
		Assert.StartsWith("Death", Game.Step("a 0.9"));
		Game.Step("0.1");
		Assert.StartsWith("Title", Game.Step("a"));
	}

	[Fact]
	public void DeathGoesBackToTitleWhenItsSoundEnds() {
		Fly();
		Crash(20f, 0f, 100f);
		// The 5-second Death sound has not ended after 4.9 seconds but has after 0.2 more.
		Assert.StartsWith("Death", Game.Step("4.9"));
		Assert.StartsWith("Title", Game.Step("0.2"));
	}

	[Fact]
	public void EscapeQuitsFromEachScreen() {
		Assert.Equal("quit", Game.Step("escape"));
		Game.Load();
		Fly();
		Assert.Equal("quit", Game.Step("escape"));
		Game.Load();
		Fly();
		Crash(0f, 0f, -401f);
		Assert.Equal("quit", Game.Step("escape"));
		// Quitting from Death gives the cursor back.
		Assert.True(Screen.showCursor);
		Assert.False(Screen.lockCursor);
	}
}
