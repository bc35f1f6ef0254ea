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
			// A time scale of 0 makes deltaTime zero, which freezes all movement. The pause menu's
			// resume button restores it.
			Time.timeScale = 0;
			PauseMenuScript pauseMenuScript = (PauseMenuScript) GetComponent(typeof(PauseMenuScript));
			pauseMenuScript.enabled = true;
			HideCursorScript hideCursorScript = (HideCursorScript) GetComponent(typeof(HideCursorScript));
			hideCursorScript.enabled = false;
		}
		
	}
}
