/*
 * Sets the content width to 90 per child minus 520; for example, 10 children give 380, and the
 * height is unchanged.
 */
using UnityEngine; using System.Collections;

public class CustomiserContentSizer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2 (gameObject.transform.childCount*90 - 520, gameObject.GetComponent<RectTransform>().sizeDelta.y);
			
	}
}
