/*
 * Pauses the game on escape by freezing time and swapping the pause menu in for the cursor hider.
 */
using UnityEngine;

[System.Serializable]
public class UpdateScript : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if(Input.GetKey("escape"))
		{
			Time.timeScale = 0;
			GetComponent<PauseMenuScript>().enabled = true;
			GetComponent<HideCursorScript>().enabled = false;
		}
		
	}
}
