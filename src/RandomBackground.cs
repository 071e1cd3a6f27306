/*
 * Fades the main camera's background toward random opaque colors, one fade after another, while
 * GameManager's gamestate is 0, 2 or 3. ForceColorShift runs a single fade on demand.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class RandomBackground : MonoBehaviour
{
    public GameManager gamemanagerref;
    public Color bgColor;
    public virtual void Start()
    {
        gamemanagerref = (GameManager)GameObject.Find("GameManager").GetComponent(typeof(GameManager));
        StartCoroutine(bgColorShifter());
    }

    public virtual IEnumerator bgColorShifter()
    {
        for (; ; )
        {
            // The state is checked only between fades. Any other state ends the coroutine, and
            // only a new StartCoroutine restarts it.
            if (gamemanagerref.gamestate == 0 || (gamemanagerref.gamestate == 2 || gamemanagerref.gamestate == 3))
            {
                bgColor = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value, 1f);
                float t = 0;
                Color currentColor = Camera.main.backgroundColor;
                // Color.Lerp clamps t to 0..1, so the color arrives after one second and holds for
                // the other three.
                while (t < 4)
                {
                    Camera.main.backgroundColor = Color.Lerp(currentColor, bgColor, t);
                    yield return null;
                    t += Time.deltaTime;
                }
                continue;
            }
            break;
        }
    }

    public virtual IEnumerator ForceColorShift()
    {
        // Runs the same four-second fade as one loop pass, without the state check.
        bgColor = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value, 1f);
        float t = 0;
        Color currentColor = Camera.main.backgroundColor;
        while (t < 4)
        {
            Camera.main.backgroundColor = Color.Lerp(currentColor, bgColor, t);
            yield return null;
            t += Time.deltaTime;
        }
    }
}
