// Stand-in for the Unity engine: the old GUI elements, GUI, physics and audio the scripts use.
// Nothing is drawn and no sound is made: a playing clip is logged by name.
namespace UnityEngine
{
	public class Texture : Object { }

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	// A texture placed at its viewport position (transform.position x, y) times the screen size, plus pixelInset.
	public class GUITexture : Component
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
			transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);

		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	// A text at its viewport position plus pixelOffset; it is hit within a plain box around that point.
	public class GUIText : Component
	{
		public string text = "";
		public Vector2 pixelOffset;

		public bool HitTest(Vector3 screenPosition) => new Rect(transform.position.x * Screen.width + pixelOffset.x - 100,
			transform.position.y * Screen.height + pixelOffset.y - 30, 200, 60).Contains(screenPosition);
	}

	public static class GUI
	{
		// True when the mouse goes down inside the rect this frame; GUI y runs downward.
		public static bool Button(Rect position, string text) =>
			Input.GetMouseButtonDown(0) && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y));

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
	}

	public enum ForceMode { Force, Impulse }

	// No gravity and no collision detection: the body moves by its velocity each frame, contacts come from the host.
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Impulse) velocity += force / mass;
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
	}

	// A blank placeholder clip with a name.
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("play " + clip.name);
		}

		public void Stop() => isPlaying = false;
	}
}
