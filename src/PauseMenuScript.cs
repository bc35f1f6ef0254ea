/*
 * Draws the pause menu while enabled, showing the cursor each frame. Resume and restart both set
 * time scale back to 1 and re-enable HideCursorScript, undoing what UpdateScript set, because that
 * script hides the cursor every frame.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenuScript : MonoBehaviour
{
	public GUISkin newSkin;
	public Texture2D logoTexture;
	public GUIStyle style4;
	public GUIStyle style5;
	public GUIStyle style6;
	public virtual void thePauseMenu()
	{
		// Centred horizontally: on an 800-pixel-wide screen the group starts at x 250.
		GUI.BeginGroup(new Rect(Screen.width / 2 - 150, 50, 300, 250));
		
		GUI.Box(new Rect(0, 0, 300, 250), string.Empty);
		GUI.Label(new Rect(15, 10, 300, 68), logoTexture);
		
		if(GUI.Button(new Rect(60, 40, 180, 40), string.Empty, style4))
		{
			Time.timeScale = 1;
			GetComponent<PauseMenuScript>().enabled = false;
			GetComponent<HideCursorScript>().enabled = true;
		}
		
		if(GUI.Button(new Rect(60, 100, 180, 40), string.Empty, style5))
		{
			Application.LoadLevel("main");
			// The score fields are static and outlive the scene load, so they are reset here by
			// hand.
			jsScore.life=5;
			jsScore.hit=0;
			jsScore.TankKillCount=0;
			jsScore.stagesCleared=0;
			jsScore.lose=0;
			Time.timeScale = 1;
			GetComponent<PauseMenuScript>().enabled = false;
			GetComponent<HideCursorScript>().enabled = true;
		}
		
		if(GUI.Button(new Rect(60, 160, 180, 40), string.Empty, style6))
		{
			Application.Quit();
		}
		
		GUI.EndGroup();
	}

	public virtual void OnGUI()
	{
		GUI.skin = newSkin;
		Screen.showCursor = true;
		thePauseMenu();
	}
}
