/*
 * Each frame writes GameManager.bestscore into the Text on the object named selfname; both objects
 * are found by name once in Start.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class BindBestScoreToText : MonoBehaviour {
	
	public GameObject gamemanagerobject;

	public GameObject self;
	public string selfname;

	public string scoreresult;

	void Start () {
		self = GameObject.Find (selfname);

		gamemanagerobject = GameObject.Find("GameManager");
	}

	void Update()
	{
		// Read every frame, so the label follows GameOver raising bestscore.
		int bestscore = (gamemanagerobject.GetComponent(typeof(GameManager)) as GameManager).bestscore;

		self.GetComponent<Text>().text = bestscore.ToString();
	}
}
