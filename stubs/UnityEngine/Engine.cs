// A stand-in for the Unity engine: input from held keys, the cursor, scene loading and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Input {
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();

		//The project's input settings: an axis names its negative and positive key, a button its one key.
		public static readonly Dictionary<string, string[]> axes = new Dictionary<string, string[]>();

		//Holds these keys from the next frame on; those not held before go down on it.
		public static void Hold(params string[] keys) {
			down = new HashSet<string>(keys.Except(held));
			held = new HashSet<string>(keys);
		}

		public static bool anyKey { get { return held.Count > 0; } }

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetButton(string buttonName) { return GetKey(axes[buttonName].Last()); }

		public static float GetAxis(string axisName) {
			return (GetKey(axes[axisName][1]) ? 1f : 0f) - (GetKey(axes[axisName][0]) ? 1f : 0f);
		}

		internal static void EndFrame() { down.Clear(); }
	}

	public static class Screen {
		public static bool showCursor = true, lockCursor;
	}

	public static class Application {
		//The scene builders that the host registers, by scene name.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string loadedLevelName;
		public static bool hasQuit;
		static string levelToLoad;

		public static void LoadLevel(string name) { levelToLoad = name; }

		public static void Quit() { hasQuit = true; }

		//One frame, one fixed step: FixedUpdate, the physics step, Update, then the scene to load.
		public static void Frame() {
			Send("FixedUpdate");
			Physics.Step();
			Send("Update");
			if (levelToLoad != null) {
				GameObject.scene.Clear();
				loadedLevelName = levelToLoad;
				levelToLoad = null;
				scenes[loadedLevelName]();
				foreach (var loaded in GameObject.scene.ToArray()) { loaded.SendMessage("Awake"); }
			}
			Input.EndFrame();
			Time.frameCount++;
		}

		static void Send(string methodName) {
			foreach (var obj in GameObject.scene.ToArray()) {
				foreach (var behaviour in obj.components.OfType<Behaviour>().ToArray()) {
					if (!GameObject.scene.Contains(obj)) { break; }
					if (!behaviour.started) {
						behaviour.started = true;
						behaviour.Send("Start");
					}
					behaviour.Send(methodName);
				}
			}
		}
	}
}
