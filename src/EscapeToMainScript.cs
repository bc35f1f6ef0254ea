/*
 * Returns to the main scene whenever the escape key is held down.
 */
using UnityEngine;

[System.Serializable]
public class EscapeToMainScript : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if(Input.GetKey("escape")) Application.LoadLevel("main");
	}
}
