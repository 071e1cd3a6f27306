/*
 * Ends the game when a ball reaches this object's trigger: an object tagged ball, coinball or
 * 2xball entering it makes this fetch the GameManager found by name in Start and call GameOver.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

[Serializable]
public class BallFailCollision : MonoBehaviour {

	public GameObject gamemanagerobject;

	void Start () {
		gamemanagerobject = GameObject.Find ("GameManager");
	}
		
	/// <summary>
	/// Any other tag is ignored; the three branches act the same, matching the tags
	/// BallCollectSuccess scores on.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){ 
		if (col.gameObject.tag == "ball") { 
			GameManager gamemanagerref = gamemanagerobject.GetComponent(typeof(GameManager)) as GameManager;
			gamemanagerref.GameOver ();
		}
		else if(col.gameObject.tag == "coinball"){ 
			GameManager gamemanagerref = gamemanagerobject.GetComponent(typeof(GameManager)) as GameManager;
			gamemanagerref.GameOver ();
		}
		else if(col.gameObject.tag == "2xball"){ 
			GameManager gamemanagerref = gamemanagerobject.GetComponent(typeof(GameManager)) as GameManager;
			gamemanagerref.GameOver ();
		}
	}
}
