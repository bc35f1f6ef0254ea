/*
 * Makes an enemy face its target every frame. Only while a 30-unit ray ahead hits something does
 * it advance, and it shoots at the player's tank at most once every two seconds.
 */
using UnityEngine;

[System.Serializable]
public class jsenemy : MonoBehaviour
{
	 int power = 2500;
	public Transform bullet;
	public Transform target;
	public Transform spPoint;
	public Transform explosion;
	public AudioClip ShotSound;
	public int speed = 565;
	 float ftime;
	
	public virtual void Update()
	{
		transform.LookAt(target);
		// ftime keeps counting while nothing is in sight, so the first shot can come the moment
		// the tank appears.
		ftime += Time.deltaTime;
		RaycastHit hit = new RaycastHit();
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		if(!Physics.Raycast(spPoint.transform.position, fwd, out hit, 30)) return ;
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		if(hit.collider.gameObject.tag=="TANK") {
		if(hit.collider.gameObject.tag=="TANK"&&ftime>=2) 
		{
		Instantiate(explosion,spPoint.transform.position,spPoint.transform.rotation);
		Transform clone = (Transform) Instantiate(bullet, spPoint.transform.position, Quaternion.identity);
		clone.rigidbody.AddForce(fwd * power);
		
		AudioSource.PlayClipAtPoint(ShotSound,spPoint.transform.position);
		ftime =0;
		}}
	}
}
