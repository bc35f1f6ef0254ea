/*
 * Draws three vertically stacked, label-less menu buttons each GUI pass, which load the "level1"
 * or "help" scene or quit the application.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	public AudioClip ClickSound;
	public GUIStyle style;
	public GUIStyle style2;
	public GUIStyle style3;
	public Texture buttonImage;

	public void Start () {

	}

	public void Update () {

	}

	public void OnGUI () {
	// Button text is empty, so each button's appearance comes entirely from its GUIStyle.
	if(GUI.Button (new Rect(120,200,150,50) , "", style)) Application.LoadLevel("level1");
	if(GUI.Button (new Rect(120,300,150,50) , "", style2)) Application.LoadLevel("help");
	if(GUI.Button (new Rect(120,400,150,50) , "", style3)) Application.Quit();
	}
}
