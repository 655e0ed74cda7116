// Stand-in for Unity's scene parts (UnityEngine): textures, materials, renderers, TextMesh, the
// orthographic camera and raycasts against box colliders, Canvas, Animator, audio and immediate
// mode GUI (recorded for the host). Nothing is drawn or heard; each part only keeps its state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = Vector2.one;
		public Vector2 mainTextureOffset;
		readonly Dictionary<string, object> properties = new Dictionary<string, object> ();

		public Material ()
		{
		}

		public Material (Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
			properties = new Dictionary<string, object> (source.properties);
		}

		public void SetTexture (string name, Texture value) => properties [name] = value;
		public Texture GetTexture (string name) => properties.TryGetValue (name, out var v) ? v as Texture : null;
		public void SetColor (string name, Color value) => properties [name] = value;
		public void SetFloat (string name, float value) => properties [name] = value;
		public float GetFloat (string name) => properties.TryGetValue (name, out var v) ? (float)v : 0f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		Material[] own;

		// Setting the material shares it; the first read after that gives this renderer its own copies.
		public Material material { get => materials [0]; set { shared = value; own = null; } }
		public Material[] materials => own ??= new[] { shared != null ? new Material (shared) : new Material () };
		public Material sharedMaterial => own != null ? own [0] : shared;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color (1, 1, 1);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	// The box is the object's position plus or minus half its localScale in x and y.
	public class BoxCollider : Collider
	{
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// Rays go along +z; the box nearest in z wins.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit {
				collider = Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Collider> ())
					.Where (c => c != null && c.enabled && Inside (c.transform, ray.origin))
					.OrderBy (c => c.transform.position.z).FirstOrDefault ()
			};
			return hitInfo.collider != null;
		}

		static bool Inside (Transform t, Vector3 p) =>
			Mathf.Abs (p.x - t.position.x) <= t.localScale.x / 2 && Mathf.Abs (p.y - t.position.y) <= t.localScale.y / 2;
	}

	// Orthographic: orthographicSize world units from the screen's centre to its top edge.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main => Engine.objects.Where (o => o.activeInHierarchy && o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault ();

		float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Ray ScreenPointToRay (Vector3 position) => new Ray (transform.position +
			new Vector3 ((position.x - Screen.width / 2f) * UnitsPerPixel, (position.y - Screen.height / 2f) * UnitsPerPixel), new Vector3 (0, 0, 1));

		public Vector3 WorldToScreenPoint (Vector3 position) => new Vector3 (
			(position.x - transform.position.x) / UnitsPerPixel + Screen.width / 2f,
			(position.y - transform.position.y) / UnitsPerPixel + Screen.height / 2f, position.z - transform.position.z);
	}

	public class Canvas : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		public readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool> ();

		public void SetBool (string name, bool value) => bools [name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out var v) && v;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	// OnGUI: Button is true in the frame in which the host pressed its label; all is recorded.
	public static class GUI
	{
		public static string pressed;
		public static readonly List<string> drawn = new List<string> ();
		public static GUISkin skin = new GUISkin ();

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			drawn.Add ("button \"" + text + "\" " + position);
			return text == pressed;
		}

		public static void Label (Rect position, string text, GUIStyle style) => drawn.Add ("label \"" + text + "\" " + position);
		public static void DrawTexture (Rect position, Texture image) => drawn.Add ("texture " + image.name + " " + position);
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle ();
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();

		public GUIStyle ()
		{
		}

		public GUIStyle (GUIStyle other)
		{
			fontSize = other.fontSize;
			normal.textColor = other.normal.textColor;
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}
}

namespace UnityEngine.Audio
{
	// Keeps its exposed parameters.
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float> ();

		public bool SetFloat (string name, float value)
		{
			values [name] = value;
			return true;
		}

		public bool GetFloat (string name, out float value) => values.TryGetValue (name, out value);
	}
}
