/*
 * Quits the application as soon as the mouse pointer enters this object's collider.
 */
using UnityEngine;

[System.Serializable]
public class QuitOnMouseEnter : MonoBehaviour
{
	public virtual void OnMouseEnter()
	{
		Application.Quit();
	}
}
