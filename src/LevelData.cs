/*
 * Serializable record of one level's completion, playability and three star flags.
 */
using UnityEngine;

[System.Serializable]
public class LevelData
{
	public bool completed;
	public bool playable;
	public bool[] stars = new bool[3];
}
