// Stand-in for the Unity 4 engine (UnityEngine), not Unity itself: objects, components, their
// messages and the frame loop, with only the members that src/, the example and the tests call.
// Engine is the host's side: it runs frames, holds the keys pressed and builds levels by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy (Object obj)
		{
			if (obj)
				Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			var component = target as Component;
			(component ? component.gameObject : (GameObject)target).kept = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here, with only its own components, shallow-copied;
		/// Unity also copies the children and accepts any Object.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.activeSelf = false;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in source.components.Skip(1))
				copy.Attach((Component)component.MemberwiseClone());
			copy.SetActive(source.activeSelf);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			Engine.objects.Add(this);
			Attach(new Transform());
		}

		public bool activeSelf { get; internal set; }

		public bool activeInHierarchy
		{
			get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public static GameObject Find (string name)
		{
			// Matches the whole name only, while Unity's GameObject.Find also takes a
			// slash-separated path.
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			foreach (var behaviour in GetComponentsInChildren(typeof(MonoBehaviour), true))
				((MonoBehaviour)behaviour).Refresh();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (Type componentType)
		{
			return Attach((Component)Activator.CreateInstance(componentType));
		}

		internal Component Attach (Component component)
		{
			component.gameObject = this;
			components.Add(component);
			var behaviour = component as MonoBehaviour;
			if (behaviour)
			{
				behaviour.awoken = behaviour.started = behaviour.live = false;
				behaviour.Refresh();
			}
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy)
				return new Component[0];
			return components.Where(type.IsInstanceOfType)
				.Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren(type, includeInactive))).ToArray();
		}

		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
					received |= behaviour.Call(methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public ParticleEmitter particleEmitter
		{
			get { return GetComponent<ParticleEmitter>(); }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent(type);
		}

		public Component[] GetComponentsInChildren (Type type)
		{
			return gameObject.GetComponentsInChildren(type);
		}

		public void SendMessage (string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				on = value;
				var behaviour = this as MonoBehaviour;
				if (behaviour)
					behaviour.Refresh();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		// Awake on the first activation, then OnEnable or OnDisable whenever the component's
		// enabled flag and its object's activity change together.
		internal void Refresh ()
		{
			if (!awoken && gameObject.activeInHierarchy)
			{
				awoken = true;
				Call("Awake");
			}
			bool now = awoken && enabled && !destroyed && gameObject.activeInHierarchy;
			if (now != live)
			{
				live = now;
				Call(now ? "OnEnable" : "OnDisable");
			}
		}

		internal bool Call (string message, object value = null)
		{
			var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			var parameters = method.GetParameters().Length == 0 ? null : new[] { value };
			var routine = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, parameters, null) as IEnumerator;
			if (routine != null)
				StartCoroutine(routine);
			return true;
		}

		public void StartCoroutine (IEnumerator routine)
		{
			// Any yielded value but WaitForSeconds, null included, resumes on the next frame,
			// while Unity treats nested coroutines and its other yield instructions apart.
			var running = new Engine.Routine { owner = this, body = routine };
			if (running.Step())
				Engine.routines.Add(running);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public static class Engine
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static readonly HashSet<string> keys = new HashSet<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static string pendingLevel;
		internal static double now;
		internal static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			double resumeAt;
			int startFrame;

			// Runs to the next yield; false once the routine has ended.
			public bool Step ()
			{
				if (!body.MoveNext())
					return false;
				var wait = body.Current as WaitForSeconds;
				resumeAt = now + (wait == null ? 0 : wait.seconds);
				startFrame = frame;
				return true;
			}

			public bool Due
			{
				get { return frame > startFrame && now >= resumeAt - 1e-6; }
			}
		}

		// One frame of game time, in Unity's order.
		public static void Frame (float deltaTime = 0.02f)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (var behaviour in Behaviours())
				if (behaviour.live && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			// FixedUpdate runs once per frame whatever deltaTime is, while Unity runs it once per
			// fixedDeltaTime of elapsed time, which can be several times a frame or none.
			Send("FixedUpdate");
			Send("Update");
			foreach (var routine in routines.ToList())
				if (!routine.owner)
					routines.Remove(routine);
				else if (routine.Due && !routine.Step())
					routines.Remove(routine);
			Send("LateUpdate");
			// OnGUI is called once per frame here, while Unity calls it once per GUI event, often
			// more than once a frame.
			Send("OnGUI");
			foreach (var obj in doomed.ToList())
				Remove(obj);
			doomed.Clear();
			if (pendingLevel != null)
			{
				foreach (var obj in objects.Where(o => !o.transform.parent && !o.kept).ToList())
					Remove(obj);
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				Action build;
				// An unknown level still becomes loadedLevelName, over an emptied scene, while
				// Unity refuses to load a level it does not have.
				if (levels.TryGetValue(Application.loadedLevelName, out build))
					build();
			}
		}

		public static void Run (float seconds, float deltaTime = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--)
				Frame(deltaTime);
		}

		// A new, empty world: no objects, no saved prefs, time at zero.
		public static void Reset ()
		{
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			levels.Clear();
			keys.Clear();
			pendingLevel = null;
			Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll();
			now = 0;
			frame = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			AudioListener.pause = false;
			Gizmos.lines.Clear();
			Gizmos.spheres.Clear();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static void Send (string message)
		{
			foreach (var behaviour in Behaviours())
				if (behaviour.live && behaviour.started)
					behaviour.Call(message);
		}

		/// <summary>
		/// Only OnDisable can reach a destroyed script here, through Refresh, while Unity also
		/// sends OnDestroy.
		/// </summary>
		static void Remove (Object obj)
		{
			var component = obj as Component;
			var doomedObject = obj as GameObject;
			if (component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Refresh();
				return;
			}
			if (!doomedObject)
				return;
			foreach (var child in doomedObject.transform.children.ToList())
				Remove(child.gameObject);
			foreach (var part in doomedObject.components.Skip(1).ToList())
				Remove(part);
			doomedObject.transform.parent = null;
			doomedObject.destroyed = doomedObject.transform.destroyed = true;
			objects.Remove(doomedObject);
		}
	}
}
