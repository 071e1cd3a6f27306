/*
 * Asks the GameManager to run GameSpawnerLoop when a ball-tagged object enters this trigger, but
 * only if Score exceeds 9 and fewer than two ball, coinball or 2xball objects exist.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawnOrbTrigger : MonoBehaviour
{
    public GameObject gamemanagerobject;
    public virtual void Start()
    {
        gamemanagerobject = GameObject.Find("GameManager");
    }

    public virtual void OnTriggerEnter2D(Collider2D col)
    {
        GameManager gmref = (GameManager)gamemanagerobject.GetComponent(typeof(GameManager));
        if (col.gameObject.tag == "ball" && gmref.Score > 9 && GameObject.FindGameObjectsWithTag("ball").Length + GameObject.FindGameObjectsWithTag("coinball").Length + GameObject.FindGameObjectsWithTag("2xball").Length < 2)
            gmref.GameSpawnerLoop();
    }
}
