/*
 * Restarts the attached audio source whenever it stops, so it plays continuously.
 */
using UnityEngine;

[System.Serializable]
public class moveplay : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if(!audio.isPlaying) audio.Play();
	}
}
