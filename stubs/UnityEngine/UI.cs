// Stand-in for Unity's UI (UnityEngine.UI) and scene management (UnityEngine.SceneManagement):
// the components hold what the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	// the scripts import this namespace and use nothing from it
	public static class SceneManager { }
}
