// Stand-in for the Unity engine (UnityEngine): camera, rendering placeholders, audio and the
// physics stand-in, with only the members the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A pinhole camera at its transform, looking along its local z axis.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public int cullingMask = -1;

		float Scale { get { return (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) / (Screen.height / 2f); } }

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 local = new Vector3((screen.x - Screen.width / 2f) * Scale * screen.z, (screen.y - Screen.height / 2f) * Scale * screen.z, screen.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			return new Vector3(local.x / (Scale * local.z) + Screen.width / 2f, local.y / (Scale * local.z) + Screen.height / 2f, local.z);
		}

		public Ray ScreenPointToRay(Vector3 screen)
		{
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(screen.x, screen.y, 1f)) - transform.position);
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public int renderQueue = 2000;
		public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material(string name) { this.name = name; }
		public Material(Material source) : this(source.name) { color = source.color; renderQueue = source.renderQueue; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		bool ownMaterial;

		public Material sharedMaterial
		{
			get { return sharedMaterials.FirstOrDefault(); }
			set { sharedMaterials = new[] { value }; }
		}

		/// <summary>The first use gives this renderer its own copy of the material, as the engine does.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial && sharedMaterial != null)
					sharedMaterial = new Material(sharedMaterial);
				ownMaterial = true;
				return sharedMaterial;
			}
		}

		public Material[] materials { get { return sharedMaterials; } }
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component { }

	/// <summary>Keeps what it played, for the host to show.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		float playingUntil = -1f;

		public bool isPlaying { get { return Time.time < playingUntil; } }

		public void Play()
		{
			if (Record(clip))
				playingUntil = Time.time + clip.length;
		}

		public void PlayOneShot(AudioClip oneShot) { Record(oneShot); }

		public void Stop() { playingUntil = -1f; }

		bool Record(AudioClip played)
		{
			if (played == null || !isActiveAndEnabled)
				return false;
			Engine.played.Add(string.Format("{0} ({1:0.##})", played.name, volume));
			return true;
		}
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public Material material;
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
	}

	/// <summary>A sphere of the given radius round its transform, for raycasts.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true;
		public bool detectCollisions = true;
		internal Vector3 force, torque;

		/// <summary>The force turns with the body's rotation; the mass is 1.</summary>
		public void AddRelativeForce(Vector3 relativeForce) { force = force + transform.rotation * relativeForce; }
		public void AddRelativeTorque(Vector3 relativeTorque) { torque = torque + transform.rotation * relativeTorque; }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	/// <summary>
	/// Integrates the bodies at each fixed step. Contacts are not computed: the host delivers a
	/// collision through Collide.
	/// </summary>
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();

		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignored.Add(new KeyValuePair<Collider, Collider>(a, b));
		}

		static bool Ignored(Collider a, Collider b)
		{
			return ignored.Any(p => p.Key == a && p.Value == b || p.Key == b && p.Value == a);
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Engine.ActiveObjects().Select(g => g.rigidbody).Where(r => r != null).ToList())
			{
				body.velocity = body.velocity + body.force * dt + (body.useGravity ? gravity * dt : Vector3.zero);
				body.angularVelocity = body.angularVelocity + body.torque * dt;
				body.force = body.torque = Vector3.zero;
				body.transform.position = body.transform.position + body.velocity * dt;
			}
		}

		/// <summary>The nearest enabled collider of an active object that the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = distance };
			foreach (Collider c in Engine.ActiveObjects().SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled))
			{
				Vector3 toCentre = c.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float miss = (toCentre - ray.direction * along).magnitude;
				if (along > 0f && miss <= c.radius && along < hit.distance)
					hit = new RaycastHit { collider = c, distance = along, point = ray.origin + ray.direction * along };
			}
			return hit.collider != null;
		}

		/// <summary>
		/// Delivers a collision between a body and a collider, unless collisions are off for the
		/// body, either collider is disabled, or the pair is ignored.
		/// </summary>
		public static bool Collide(Rigidbody body, Collider other)
		{
			Collider own = body.collider;
			if (!body.detectCollisions || own == null || !own.enabled || !other.enabled || Ignored(own, other))
				return false;
			var collision = new Collision { collider = other, contacts = new[] { new ContactPoint { point = other.transform.position } } };
			body.SendMessage("OnCollisionEnter", collision);
			return true;
		}
	}
}
