/*
 * Pausing freezes scaled time and shows the alert box; unpausing hides it and counts 3, 2, 1 in
 * the PauseTimer text before restoring a time scale of 1.
 */
using System.Collections; using UnityEngine; using UnityEngine.UI;

public class PauseGame : MonoBehaviour
{
    public GameObject alertBox;
	Text pauseTimer;

	void Start ()    
	{ 
		alertBox.SetActive (false);
		pauseTimer = GameObject.Find("PauseTimer").GetComponent<Text>(); 
	}

	public void SetGamePaused()
	{
		Time.timeScale = 0;
		alertBox.SetActive (true);
	}

	public void SetGameUnpaused()
	{
		StartCoroutine(Unpause());
	}

	/// <summary>
	/// The waits use real time because scaled-time waits would never finish while timeScale is 0.
	/// </summary>
	IEnumerator Unpause()
	{
		alertBox.SetActive(false);
		pauseTimer.text = "3";
		yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1));
		pauseTimer.text = "2";
		yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1));
		pauseTimer.text = "1";
		yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1));
		pauseTimer.text = string.Empty;
		Time.timeScale = 1;
	}

	public static class CoroutineUtil 
	{
		/// <summary>
		/// Yields once per frame until the given real seconds have passed; a zero or negative time
		/// ends at once.
		/// </summary>
		public static IEnumerator WaitForRealSeconds(float time)
		{
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + time)
			{
				yield return null;
			}
		}
	}
}
