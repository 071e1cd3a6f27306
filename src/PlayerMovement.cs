/*
 * Turns this object 90 degrees about Z on each press of mouse button 0.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerMovement : MonoBehaviour
{
    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
            transform.Rotate(0f, 0f, -90f);
    }
}
