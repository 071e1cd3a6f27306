using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class PlayerMovement : MonoBehaviour
{
    public virtual void Update()
    {
        // Each press turns the piece exactly one quarter turn clockwise about Z.
        if (Input.GetMouseButtonDown(0))
            transform.Rotate(0f, 0f, -90f);
    }

    public virtual void Main()
    {
    }
}
