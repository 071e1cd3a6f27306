/*
 * Shows the GameManager's Score in a UI Text each frame, finding both objects by name once in
 * Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BindScoreToText : MonoBehaviour
{
    public GameObject gamemanagerobject;
    public GameObject self;
    public string selfname;
    public string scoreresult;
    public virtual void Start()
    {
        self = GameObject.Find(selfname);
        gamemanagerobject = GameObject.Find("GameManager");
    }

    public virtual void Update()
    {
        // Both lookups in Start must succeed, because Update reads them every frame without
        // checking.
        int score = ((GameManager)gamemanagerobject.GetComponent(typeof(GameManager))).Score;
        ((Text)self.GetComponent(typeof(Text))).text = score.ToString();
    }
}
