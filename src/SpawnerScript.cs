/*
 * Only stores a ball GameObject and a spawndir string, with no behavior.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawnerScript : MonoBehaviour
{
    public GameObject ball;
    public string spawndir;
}
