/*
 * Holds the game's score state in static fields shared with the projectile and the menus, and
 * draws the kill count and remaining lives near the top of the screen.
 */
using System;
using UnityEngine;

[System.Serializable]
public class jsScore : MonoBehaviour
{
	[NonSerialized]
	public static int hit;
	[NonSerialized]
	public static int TankKillCount;
	[NonSerialized]
	public static int life=5;
	[NonSerialized]
	public static int lose;
	[NonSerialized]
	public static int stagesCleared;
	
	public virtual void OnGUI()
	{
		GUI.Label(new Rect(100,10,120,20),"적탱크파괴: "+TankKillCount);
		GUI.Label(new Rect(100,30,120,20),"생 명 : " +life);
	}
}
