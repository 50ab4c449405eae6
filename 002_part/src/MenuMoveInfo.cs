/*
 * Plain serializable record that pairs a level menu with x and y offsets and a time.
 */
using UnityEngine;

[System.Serializable]
public class MenuMoveInfo
{
	public LevelMenuInfo menuInfo;
	public float deltaX;
	public float deltaY;
	public float time;
}
