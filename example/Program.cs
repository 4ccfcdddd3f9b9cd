// The start: does the host's part. It builds the scenes Title, Level, Death and Win from the scripts
// in src/ with plain values, gives the input settings and plays the game from typed keys, a line a step.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// Load must run first: it registers the scene builders and runs one frame so that Title exists.
// Each typed line is then one Step, and its screen text is printed, until a script quits or input
// ends.
Game.Load();
for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;) {
	Console.WriteLine(Game.Step(line));
}

public static class Game {

	//Registers the scenes and the input settings, then loads Title.
	public static void Load() {
		// With the invariant culture, float.TryParse in Step reads "0.2" with a dot on any
		// machine, and the F1 and F2 numbers in the screen text are printed with dots.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.scenes["Title"] = Title;
		Application.scenes["Level"] = Level;
		Application.scenes["Death"] = () => End(false);
		Application.scenes["Win"] = () => End(true);
		// An axis lists its negative key first and its positive key second, so holding "left"
		// gives Horizontal Look -1. Exit is a button, and GetButton reads its last key.
		Input.axes["Exit"] = new[] { "escape" };
		Input.axes["Horizontal Look"] = new[] { "left", "right" };
		Input.axes["Vertical Look"] = new[] { "down", "up" };
		Input.axes["Roll"] = new[] { "q", "e" };
		Application.hasQuit = false;
		// Hold with no keys empties the held and down sets, so keys held before a repeated Load do
		// not carry into the new Title.
		Input.Hold();
		// LoadLevel only records the name; the Frame after it builds the scene and sends Awake, so
		// Title is live when Load returns.
		Application.LoadLevel("Title");
		Application.Frame();
	}

	//One step: the keys held and, if given, the seconds they are held for; returns what the screen shows.
	public static string Step(string line) {
		var keys = new List<string>();
		float seconds = 0f;
		foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			// Any word that parses as a number becomes the duration, and the last such word wins;
			// every other word is a key name. A lone "1" is therefore one second with no key held,
			// not the key 1.
			if (float.TryParse(word, out var number)) { seconds = number; } else { keys.Add(word); }
		}
		// Every key is released after a step, so each key held here goes down again on the first
		// frame of this step.
		Input.Hold(keys.ToArray());
		// Seconds become 0.02-second frames, rounded, with at least one frame: "2.1" gives 105
		// frames, no number gives 1, and "0.001" rounds to 0 and is raised to 1.
		int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
		for (int frame = 0; frame < frames && !Application.hasQuit; frame++) {
			Application.Frame();
		}
		Input.Hold();
		// When a frame quits, the remaining frames are skipped and no screen text is built.
		if (Application.hasQuit) { return "quit"; }

		// The screen text is the scene name, then each TextMesh text with line breaks turned into
		// spaces, then one entry for each ship giving its position and the score. All parts are
		// joined by " | ".
		var shown = new List<string> { Application.loadedLevelName };
		shown.AddRange(Object.FindObjectsOfType<TextMesh>().Select(t => (t.text ?? "").Replace('\n', ' ')));
		foreach (var ship in Object.FindObjectsOfType<PlayerMovement>()) {
			var p = ship.transform.position;
			shown.Add($"ship {p.x:F1} {p.y:F1} {p.z:F1}, score {ScoreManager.score:F2}");
		}
		return string.Join(" | ", shown);
	}

	static void Title() {
		var title = new GameObject("Title");
		var intro = title.AddComponent<Animation>();
		intro.length = 2f;
		intro.endEvent = "Begin";
		var startSound = title.AddComponent<AudioSource>();
		startSound.clip = new AudioClip { length = 2f };
		startSound.playOnAwake = false;
		title.AddComponent<TitleScreen>().startSound = startSound;

		var settings = new GameObject("Control Settings");
		settings.AddComponent<TextMesh>();
		settings.AddComponent<ControlSettings>();
	}

	static void Level() {
		var gameManager = new GameObject("Game Manager").AddComponent<GameManager>();
		gameManager.textMesh0 = new GameObject("Level Text").AddComponent<TextMesh>();
		gameManager.textMesh1 = new GameObject("Level Text").AddComponent<TextMesh>();
		gameManager.textMesh2 = new GameObject("Level Text").AddComponent<TextMesh>();
		gameManager.textMesh3 = new GameObject("Level Text").AddComponent<TextMesh>();
		var tint = new Gradient(new Color(0.2f, 0.4f, 1f), new Color(1f, 0.3f, 0.6f));
		// One gradient object is shared by every colour field of the manager.
		gameManager.particleColor = gameManager.practiceWallsColor = gameManager.challengeWallsColor = tint;
		gameManager.decorationColor = gameManager.goalColor = tint;
		gameManager.particles = new GameObject("Particles").AddComponent<ParticleSystem>();
		gameManager.practiceWalls = new Material();
		gameManager.entryPlaneSmall = new Material();
		gameManager.challengeWalls = new Material();
		gameManager.entryPlaneBig = new Material();
		gameManager.goal = new Material();
		gameManager.decoration = new Material();
		gameManager.decorationCubes = new Renderer[4];
		for (int i = 0; i < gameManager.decorationCubes.Length; i++) {
			var cube = new GameObject("Decoration Cube");
			cube.AddComponent<StaticRandomRotation>();
			gameManager.decorationCubes[i] = cube.AddComponent<Renderer>();
		}
		// Each stage pairs prefabs with the number to place: the first stage gives 2 + 3 = 5
		// entities, the second 3 + 3 = 6, and the third 2 + 3 + 2 = 7.
		gameManager.levels = new[] {
			Stage((Entity<BlockerMovement>(false), 2), (Entity<RotateMovement>(true), 3)),
			Stage((Entity<BounceMovement>(true), 3), (Entity<RandomMovement>(true), 3)),
			Stage((Entity<HighSpeedMovement>(true), 2), (Entity<MoreRotateMovement>(true), 3), (Entity<BlockerMovement>(false), 2)),
		};

		var ship = new GameObject("Ship");
		// A collider's box is the object's localScale, so the ship reaches 2 units ahead of and
		// behind its position.
		ship.transform.localScale = new Vector3(1f, 1f, 4f);
		// Physics only tests pairs where at least one box has a Rigidbody, so the ship's body lets
		// it meet the blockers, which have none.
		ship.AddComponent<Rigidbody>();
		ship.AddComponent<BoxCollider>();
		var player = ship.AddComponent<PlayerMovement>();
		player.fader = new Material();
		player.fadeGradient = new Gradient(new Color(0f, 0f, 0f, 1f), new Color(0f, 0f, 0f, 0f));
		player.gameManager = gameManager;

		var music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<RandomMusic>().audioClips = new[] { new AudioClip { length = 120f }, new AudioClip { length = 150f } };
	}

	static GameManager.Level Stage(params (GameObject prefab, int count)[] entities) {
		return new GameManager.Level { objects = entities.Select(e => new GameManager.LevelObject { theObject = e.prefab, objectCount = e.count }).ToArray() };
	}

	//An entity prefab, kept out of the scene until GameManager instantiates it; a Rigidbody where its script pushes it.
	static GameObject Entity<T>(bool pushed) where T : MonoBehaviour, new() {
		var entity = new GameObject(typeof(T).Name);
		// The constructor adds every GameObject to the scene, so the prefab is removed right after
		// it. Otherwise it would move, collide and be found by FindObjectsOfType like a placed
		// entity.
		GameObject.scene.Remove(entity);
		entity.AddComponent<T>();
		entity.AddComponent<RandomStartRotation>();
		entity.AddComponent<BoxCollider>();
		if (pushed) { entity.AddComponent<Rigidbody>(); }
		return entity;
	}

	//Death, or Win with its rainbow.
	static void End(bool won) {
		var end = new GameObject(won ? "Win" : "Death");
		// The Death and Win sound is 5 seconds long, and tests show Death leaving for Title about
		// then.
		end.AddComponent<AudioSource>().clip = new AudioClip { length = 5f };
		end.AddComponent<TextMesh>();
		end.AddComponent<Death>();
		var scorePresenter = end.AddComponent<ScorePresenter>();
		scorePresenter.useRainbow = won;
		// The five keys are spread evenly, so Evaluate(0.25) is yellow and Evaluate(0.5) is green.
		scorePresenter.rainbow = new Gradient(new Color(1f, 0f, 0f), new Color(1f, 1f, 0f), new Color(0f, 1f, 0f), new Color(0f, 0f, 1f), new Color(1f, 0f, 1f));
	}
}
