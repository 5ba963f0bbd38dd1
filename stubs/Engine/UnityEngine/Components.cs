// Stands in for the engine's built-in components and assets; they hold state and make no sound or picture.
namespace UnityEngine
{
	public class Collider : Component
	{
		internal bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
	}

	public class BoxCollider : Collider { }

	public class Camera : Behaviour
	{
		// The first Camera component created that is still alive.
		public static Camera main
		{
			get
			{
				foreach (Component c in EngineHost.comps) if (c is Camera && !c.destroyed) return (Camera)c;
				return null;
			}
		}
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class Animation : Behaviour
	{
		internal string playing;
		public bool Play(string animation) { playing = animation; return true; }
	}

	public class Animator : Behaviour
	{
		public void Rebind() { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Renderer : Component
	{
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
}
