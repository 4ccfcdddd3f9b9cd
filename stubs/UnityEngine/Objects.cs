// A stand-in for the Unity engine: objects in a scene, their components and a simple physics step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var copy = new GameObject(source.name);
			copy.components.Clear();
			foreach (var component in source.components) {
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SendMessage("Awake");
			return copy;
		}

		/// <summary>
		/// The object leaves the scene at once, whereas Unity destroys it only after the current
		/// update loop. The scene check in Application.Send stops the removed object's other
		/// behaviours for the rest of that frame.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject.scene.Remove((GameObject)obj);
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			return GameObject.scene.SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		//The running scene; a prefab is kept out of it until it is instantiated.
		public static readonly List<GameObject> scene = new List<GameObject>();

		public string name;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		//Calls the method of that name, private ones too, on each behaviour of the object.
		public void SendMessage(string methodName) {
			foreach (var behaviour in components.OfType<Behaviour>().ToArray()) {
				behaviour.Send(methodName);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		internal bool started;

		internal void Send(string methodName) {
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null) { method.Invoke(this, null); }
		}
	}

	public class MonoBehaviour : Behaviour {
	}

	public enum Space { World, Self }

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) {
			rotation = relativeTo == Space.World ? Quaternion.Euler(eulers) * rotation : rotation * Quaternion.Euler(eulers);
		}
	}

	public enum ForceMode { Force, Acceleration }

	//A body of mass one, so a force and an acceleration change its speed alike.
	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += force * Time.deltaTime; }
		public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity += torque * Time.deltaTime; }

		internal void Step() {
			transform.position += velocity * Time.deltaTime;
			transform.Rotate(angularVelocity * (Time.deltaTime * 180f / (float)Math.PI), Space.World);
		}
	}

	//A box at the object's position, as large as its localScale, that sends OnTriggerEnter when a body's box starts to overlap it.
	public class BoxCollider : Component {
		internal bool Overlaps(BoxCollider other) {
			Transform a = transform, b = other.transform;
			return Math.Abs(a.position.x - b.position.x) * 2f < Math.Abs(a.localScale.x) + Math.Abs(b.localScale.x)
				&& Math.Abs(a.position.y - b.position.y) * 2f < Math.Abs(a.localScale.y) + Math.Abs(b.localScale.y)
				&& Math.Abs(a.position.z - b.position.z) * 2f < Math.Abs(a.localScale.z) + Math.Abs(b.localScale.z);
		}
	}

	public static class Physics {
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		internal static void Step() {
			foreach (var body in Object.FindObjectsOfType<Rigidbody>()) { body.Step(); }
			var boxes = Object.FindObjectsOfType<BoxCollider>();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Length; i++) {
				for (int j = i + 1; j < boxes.Length; j++) {
					var pair = (boxes[i], boxes[j]);
					if ((boxes[i].rigidbody != null || boxes[j].rigidbody != null) && boxes[i].Overlaps(boxes[j])) {
						now.Add(pair);
						if (!touching.Contains(pair)) {
							// OnTriggerEnter is sent with no Collider argument, unlike Unity,
							// which passes the other collider. No box needs to be marked a
							// trigger, as Unity requires.
							boxes[i].gameObject.SendMessage("OnTriggerEnter");
							boxes[j].gameObject.SendMessage("OnTriggerEnter");
						}
					}
				}
			}
			touching = now;
		}
	}

	public class TextMesh : Component {
		public string text;
		public Color color;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class ParticleSystem : Component {
		public Color startColor;
	}

	public class Material : Object {
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { return colors.GetValueOrDefault(propertyName); }
	}

	//Colour keys spread evenly from 0 to 1.
	public class Gradient {
		Color[] keys;

		public Gradient(params Color[] keys) { this.keys = keys; }

		public Color Evaluate(float time) {
			float at = Mathf.Clamp(time, 0f, 1f) * (keys.Length - 1);
			int i = Math.Min((int)at, keys.Length - 2);
			Color a = keys[i], b = keys[i + 1];
			float t = at - i;
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	//No sound is made: a clip is only its length.
	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true;
		float endTime;

		public bool isPlaying { get { return clip != null && Time.time < endTime; } }

		public void Play() { endTime = Time.time + (clip == null ? 0f : clip.length); }

		void Awake() {
			if (playOnAwake) { Play(); }
		}
	}

	//Plays for its length, then sends its end event to the object's behaviours.
	public class Animation : Behaviour {
		public float length;
		public string endEvent;
		float endTime = -1f;

		public void Play() { endTime = Time.time + length; }

		void Update() {
			if (endTime >= 0f && Time.time >= endTime) {
				endTime = -1f;
				gameObject.SendMessage(endEvent);
			}
		}
	}
}
