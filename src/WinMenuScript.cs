/*
 * Shows two image-styled buttons on the win screen: one restarts from the main scene with every
 * score field back to its starting value, the other quits.
 */
using UnityEngine;

[System.Serializable]
public class WinMenuScript : MonoBehaviour
{
	public GUIStyle style;
	public GUIStyle style2;
	public Texture buttonImage;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		if(GUI.Button(new Rect(120, 200, 150, 50), string.Empty, style))
		{
			Application.LoadLevel("main");
			jsScore.life =5;
			jsScore.hit=0;
			jsScore.TankKillCount=0;
			jsScore.stagesCleared=0;
			jsScore.lose=0;
		}
		if(GUI.Button(new Rect(120, 300, 150, 50), string.Empty, style2)) Application.Quit();
	}
}
