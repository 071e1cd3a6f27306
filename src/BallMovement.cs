using UnityEngine;
using System;
using UnityEngine.SceneManagement;

[Serializable]
public class BallMovement : MonoBehaviour {
	public string spawndir; // set by the game manager when the ball is spawned
	/// <summary>
	/// Movement reads ballspeedovertime only.
	/// </summary>
	public float gamespeed = 0.3f; // unused - legacy
	public float ballspeedovertime = 0.013f; // initial value, replaced by the game manager's ball speed
	public GameObject gamemanagerobject;
	public float ballspeedrref; // reference copy of the ball speed in the game manager

	// these fields are for the spinning ball mechanic
	public bool doesRotate; // set to true or false via Inspector
	public float rotationSpeed = 20; // set via inspector

	public float timer = 5; // used to destroy a ball if it hasn't been collected

	void Start () {
		gamemanagerobject = GameObject.Find("GameManager"); // find the game manager and get its reference
		// Read once when the ball is spawned, so a ball keeps its speed even if the game speeds up
		// later.
		ballspeedrref = (gamemanagerobject.GetComponent(typeof(GameManager)) as GameManager).ballspeed; // find the ball speed specifically from the game manager
	}

	void Update()
	{
		ballspeedovertime = ballspeedrref; // use the ball speed read when the ball was spawned

		Movement (); // moves the ball in its spawn direction
		// A ball disappears after 5 seconds without calling GameOver; if it leaves without
		// touching a fail trigger, the game goes on.
		if (timer > 0) { // if the ball hasn't been tapped and expires, destroy the ball
			timer -= Time.deltaTime;
		} else {
			Destroy (gameObject);
		}
	}

	public void Movement ()
	{
		// moves the ball along its axis based on the spawn direction
		if (spawndir == "down") // shoot down
		{
			// "down" starts below the centre and moves up toward the middle; x is pinned to 0 so
			// the ball stays on its line.
			transform.position = new Vector3 (0, transform.position.y + ballspeedovertime * Time.deltaTime, transform.position.z);
		}
		if (spawndir == "up") // shoot up
		{
			transform.position = new Vector3 (0, transform.position.y - ballspeedovertime * Time.deltaTime, transform.position.z);
		}
		// Moves at ballspeed units per second; at the default 0.015 it barely moves, so the first
		// balls are very slow.
		if (spawndir == "left") // to the right side - opposite due to coordinates
		{
			transform.position = new Vector3 (transform.position.x + ballspeedovertime * Time.deltaTime, 0, transform.position.z);
		}
		if (spawndir == "right") // to the left side - opposite due to coordinates
		{
			transform.position = new Vector3 (transform.position.x - ballspeedovertime * Time.deltaTime, 0, transform.position.z);
		}
		if (doesRotate) { // if the spinning ball mechanic is on - it scales off the speed of the ball
			// Turns 1 + rotationSpeed * 20 * speed * dt degrees a frame; with 20 and 0.015 that is
			// 1 + 6 * dt.
			transform.Rotate (0,0,1+(rotationSpeed*(20*ballspeedovertime))*Time.deltaTime);
		}
	}
}
