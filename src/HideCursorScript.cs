/*
 * Hides the mouse cursor again every frame while this component is enabled.
 */
using UnityEngine;

[System.Serializable]
public class HideCursorScript : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Screen.showCursor = false;
		
	}
}
