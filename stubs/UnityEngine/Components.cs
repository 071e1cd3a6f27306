// Stand-in for Unity's Camera, AudioSource, AudioClip, Sprite, SpriteRenderer and Collider2D.
// No renderer, no physics, no sound device: they hold what the scripts set.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component
	{
		public Color backgroundColor;
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public float volume = 1;
		public float pitch = 1;

		// no sound device: the clip's name is logged
		public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("Sound " + clip?.name);
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Collider2D : Component { }
}
