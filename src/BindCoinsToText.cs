using UnityEngine; using UnityEngine.UI;

public class BindCoinsToText : MonoBehaviour 
{
    GameObject gamemanager;
	// Use this for initialization
	void Start () {
		gamemanager = GameObject.Find("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Text>().text = gamemanager.GetComponent<GameManager>().Coins + " Coins";
	}
}
