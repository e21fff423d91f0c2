// Stand-in for the Unity engine's built-in components: physics bodies and colliders (values kept, no
// physics engine: contacts, poses and velocities are what the host applies through Contacts),
// cameras, lights, renderers, audio, animation and immediate-mode GUI (no renderer). Art and sound are
// blank placeholders. Only the members the game's scripts call; Unity is not rebuilt.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public bool isKinematic;
		public float mass = 1;
		/// <summary>No physics engine: a force moves nothing.</summary>
		public void AddForce(Vector3 f) { }
		public void AddForceAtPosition(Vector3 f, Vector3 at) { }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public struct JointSpring { public float spring, damper, targetPosition; }
	public struct WheelFrictionCurve { public float extremumSlip, asymptoteSlip, asymptoteValue, stiffness; }
	public struct WheelHit { public Vector3 point, normal; public Collider collider; }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm, radius = 0.5f, mass = 20, suspensionDistance = 0.1f;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		/// <summary>There is no ground to touch.</summary>
		public bool GetGroundHit(out WheelHit hit) { hit = new WheelHit(); return false; }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
	}

	/// <summary>
	/// What a physics engine would report: the host names two colliders that touch, and each side's
	/// object and its body's object get the message, as in Unity.
	/// </summary>
	public static class Contacts
	{
		static void Deliver(Collider self, string message, object arg)
		{
			self.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject) body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		public static void Trigger(Collider a, Collider b, bool enter)
		{
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			Deliver(a, message, b);
			Deliver(b, message, a);
		}

		public static void Collide(Collider a, Collider b)
		{
			Deliver(a, "OnCollisionEnter", new Collision { collider = b });
			Deliver(b, "OnCollisionEnter", new Collision { collider = a });
		}
	}

	public class Light : Behaviour { }

	/// <summary>Screen and world coincide: the UI is laid out in screen units.</summary>
	public class Camera : Behaviour
	{
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(p, Vector3.forward); }
	}

	public class Texture2D : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public void SetColor(string property, Color value) { color = value; }
	}

	public class Renderer : Component
	{
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class LightmapData { public Texture2D lightmapFar; }
	public static class LightmapSettings { public static LightmapData[] lightmaps = new LightmapData[0]; }

	public class AudioClip : Object { }

	/// <summary>Plays nothing; says what it would play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1, pitch = 1;
		public void Play()
		{
			isPlaying = clip != null;
			if (clip != null) Debug.Log("[audio] " + name + " plays " + clip.name + (loop ? " (loop)" : string.Empty) + " at volume " + volume.ToString("F2"));
		}
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip sound, float volumeScale)
		{
			if (sound != null) Debug.Log("[audio] " + name + " plays " + sound.name + " at volume " + volumeScale.ToString("F2"));
		}
	}

	public class Animation : Behaviour
	{
		public float length = 1;
		float endsAt = -1;
		public bool isPlaying { get { return Time.time < endsAt; } }
		public bool Play() { endsAt = Time.time + length; return true; }
	}

	public class GUIStyle { }
	public class GUISkin { public GUIStyle window = new GUIStyle(); }
	public static class GUI { public static GUISkin skin = new GUISkin(); }

	/// <summary>No renderer: immediate-mode GUI draws nothing.</summary>
	public static class GUILayout
	{
		public static void BeginArea(Rect area, GUIStyle style) { }
		public static void Label(string text) { }
		public static void EndArea() { }
	}
}
