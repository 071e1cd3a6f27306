using UnityEngine;
using System;
using UnityEngine.SceneManagement;

[Serializable]
public class BallCollectSuccess : MonoBehaviour {
	public GameObject gamemanagerobject;
	public AudioClip collectsound; // assigned via inspector, not code
	public AudioClip collectcoinsound; // assigned via inspector, not code
	public AudioClip collect2xsound; // assigned via inspector, not code
	public GameManager gamemanagerref;
	public GameObject audioref;
	public AudioSource playref;

	void Start () {
		gamemanagerobject = GameObject.Find ("GameManager");
		// Needs an object named "GameManager" with a GameManager component in the scene, or every
		// catch throws.
		gamemanagerref = gamemanagerobject.GetComponent(typeof(GameManager)) as GameManager; // get the game manager reference to invoke its methods

		// get audio reference
		audioref = GameObject.Find("Audio");
		playref = audioref.GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Each branch destroys the ball before scoring, so it can't be caught twice or hit a fail
	/// trigger later.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){ 
		// check what type of ball the player tapped on and play the correct SFX, and award the player with the correct score/multiplier/powerup - default for regular balls
		if (col.gameObject.tag == "ball") { 
			Destroy (col.gameObject);
			// addscore waits between frames, so it must run as a coroutine; a plain call would do
			// nothing.
			StartCoroutine (gamemanagerref.addscore ());
			playref.PlayOneShot (collectsound, 0.7F);
			// This call also spawns the next ball, so catches keep the balls coming.
			gamemanagerref.IncreaseBallSpeed();
		}
		else if(col.gameObject.tag == "coinball"){ // for golden coin balls (collects coins/awards them)
			Destroy (col.gameObject);
			StartCoroutine (gamemanagerref.addscore ());
			gamemanagerref.addcoins ();
			playref.PlayOneShot (collectcoinsound, 0.7F);
			gamemanagerref.IncreaseBallSpeed();
		}
		else if(col.gameObject.tag == "2xball"){ // for double score balls (rare)
			Destroy (col.gameObject);
			StartCoroutine (gamemanagerref.addscore ());
			gamemanagerref.doublescore ();
			playref.PlayOneShot (collect2xsound, 0.7F);
			gamemanagerref.IncreaseBallSpeed();
		}
	}
}
