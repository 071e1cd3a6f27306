using UnityEngine; using UnityEngine.UI;

public class BindCoinsToText : MonoBehaviour 
{
    GameObject gamemanager;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
}
