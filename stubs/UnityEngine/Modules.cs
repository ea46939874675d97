// Stand-in for Unity 4's physics, audio, animation, rendering, GUI, input, time, prefs and
// application modules (UnityEngine). They are plain: nothing is simulated, rendered or heard.
// What the scripts ask of them is recorded, and what the engine would measure is set by the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;

		public static float time
		{
			get { return (float)Engine.now; }
		}
	}

	public static class Input
	{
		public static bool GetKey (string name)
		{
			return Engine.keys.Contains(name);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory for the run, unlike Unity, which saves prefs between runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt (string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) ? value as string ?? "" : "";
		}

		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The level loads at the end of the frame.
		public static void LoadLevel (string name)
		{
			Engine.pendingLevel = name;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range (int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;

		// Nobody drags the slider, so it keeps the value it was given.
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue)
		{
			return value;
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static readonly List<Vector3[]> lines = new List<Vector3[]>();
		public static readonly List<Vector3> spheres = new List<Vector3>();

		public static void DrawLine (Vector3 from, Vector3 to) { lines.Add(new[] { from, to }); }
		/// <summary>
		/// The radius is ignored, unlike Unity, which draws a sphere of that size.
		/// </summary>
		public static void DrawWireSphere (Vector3 center, float radius) { spheres.Add(center); }
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
			}
		}
	}

	public class AnimationState
	{
		public float speed = 1;
		public float normalizedTime;
		public float length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public readonly List<string> played = new List<string>();

		public AnimationState this[string name]
		{
			// An unknown name gets a new state here, while Unity gives null for a clip the
			// component lacks.
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		/// <summary>
		/// Always returns true and only records the name, while Unity returns false for a missing
		/// clip.
		/// </summary>
		public bool Play (string animation)
		{
			played.Add(animation);
			return true;
		}

		public AnimationState PlayQueued (string animation)
		{
			played.Add(animation);
			return this[animation];
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot (AudioClip clip)
		{
			played.Add(clip);
		}

		// As in Unity, the clip plays from a new object named "One shot audio" at that point.
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			// The object is never removed, unlike Unity, which destroys it after the clip.
			var source = new GameObject("One shot audio");
			source.transform.position = position;
			source.AddComponent<AudioSource>().PlayOneShot(clip);
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	public static class Physics
	{
		// There is no scene geometry, so a ray hits nothing.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	// rpm and the ground contact are what the host says the wheel measures.
	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public Vector3 center;
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public bool isGrounded;
		public WheelHit groundHit;

		public bool GetGroundHit (out WheelHit hit)
		{
			hit = groundHit;
			return isGrounded;
		}
	}

	public class Collision
	{
		public Transform transform;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public Vector3 centerOfMass;

		public void AddForce (Vector3 force)
		{
			// Velocity changes at once by force / mass × fixedDeltaTime (10 on mass 2 adds 0.1),
			// not in a later physics step as in Unity.
			velocity += force / mass * Time.fixedDeltaTime;
		}

		// Only the push is kept; there is no spin.
		public void AddForceAtPosition (Vector3 force, Vector3 position)
		{
			AddForce(force);
		}
	}
}
