// A plain stand-in for the Unity engine, written for this project from the scripts' calls, not Unity's code.
// Camera, renderers (nothing is drawn), 2D physics without gravity, and audio as printed lines.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// An orthographic camera at its transform's position; the screen's origin is its bottom left.
	public class Camera : Component
	{
		public float orthographicSize = 5f;

		public static Camera main { get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(); } }

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel, c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / UnitsPerPixel + Screen.width / 2f, (position.y - c.y) / UnitsPerPixel + Screen.height / 2f, position.z - c.z);
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material { get; } = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		readonly Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics2D
	{
		const float ContactDistance = 0.3f;
		static readonly bool[,] ignored = new bool[32, 32];
		static readonly HashSet<(int, int)> touching = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
		}

		// Moves every body by its velocity, then tells both sides of each new contact.
		internal static void Step()
		{
			var bodies = (Rigidbody2D[])Object.FindObjectsOfType(typeof(Rigidbody2D));
			foreach (Rigidbody2D body in bodies)
			{
				body.transform.position += (Vector3)body.velocity * Time.deltaTime;
				body.transform.rotation *= Quaternion.Euler(0, 0, body.angularVelocity * Time.deltaTime);
			}
			for (int i = 0; i < bodies.Length; i++)
				for (int j = i + 1; j < bodies.Length; j++)
				{
					GameObject a = bodies[i].gameObject, b = bodies[j].gameObject;
					var pair = (a.GetInstanceID(), b.GetInstanceID());
					if (ignored[a.layer, b.layer] || Vector3.Distance(a.transform.position, b.transform.position) >= ContactDistance)
						touching.Remove(pair);
					else if (touching.Add(pair))
					{
						Collide(a, b);
						Collide(b, a);
					}
				}
		}

		static void Collide(GameObject g, GameObject other)
		{
			foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToArray())
				script.Call("OnCollisionEnter2D", new Collision2D { gameObject = other });
		}
	}

	// There is no sound device: each play and stop prints one line with the clip's name.
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public int priority;
		public float volume = 1f;

		public void Play() { Application.Print("play " + clip.name); }
		public void Stop() { Application.Print("stop " + clip.name); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Application.Print("play " + clip.name); }
	}
}
