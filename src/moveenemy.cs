/*
 * Circles the object around the vertical axis through the world origin; at 15 degrees a second,
 * one lap takes 24 seconds.
 */
using UnityEngine;

[System.Serializable]
public class moveenemy : MonoBehaviour
{
	public int rotAng;
	public Transform target;

	public moveenemy()
	{
		rotAng = 15;
	}
	
	public virtual void Update()
	{
		float rotValue = rotAng * Time.deltaTime;
		transform.RotateAround(Vector3.zero, Vector3.up,rotValue);
	}
}
