// Stands in for the on-screen touch joystick: the host sets position, each axis -1 to 1.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
}
