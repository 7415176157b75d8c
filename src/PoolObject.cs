/*
 * Pool entry: a prefab and how many copies SoundPool prewarms in Init.
 */
using UnityEngine;

[System.Serializable]
public class PoolObject
{
    public GameObject prefab;
    public int initCount;
}
