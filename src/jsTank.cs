/*
 * Drives the player's tank from keyboard axes and two on-screen joysticks, and fires projectiles
 * in clips. Update first rights a tank that stays tipped over, then moves and turns it, then fires
 * when the second stick is pushed and nextFireTime has passed.
 */
using System;
using UnityEngine;

[System.Serializable]
public class jsTank : MonoBehaviour
{
	public int speed;
	public int rotSpeed;
	public int power;
	public Transform bullet;
	public GameObject turret;
	public Transform fireeff;
	public Joystick joystick;
	public Joystick joystick2;
	public Texture buttonImage;
	public GUIStyle mystyle;
	public float nextFireTime;
	public float rapidFireDelay;
	public float reloadTime;
	public float resetTime;
	 float resetTimer;
	 int theClip;
	public int ammoPerClip;
	
	public jsTank()
	{
		speed = 5;
		rotSpeed = 120;
		power = 3000;
		rapidFireDelay = 0.2f;
		reloadTime = 0.5f;
		resetTime = 2f;
		ammoPerClip = 5;
	}
	
	public virtual void Update()
	{
		Check_If_Car_Is_Flipped();
		float moveValue = speed * Time.deltaTime;
		float rotValue = rotSpeed * Time.deltaTime;
		float v = Input.GetAxis("Vertical");
		float r = Input.GetAxis("Horizontal");
		transform.Translate(Vector3.forward * v * moveValue);
		transform.Rotate(new Vector3(0, joystick.position.x * rotValue, 0));
		transform.Translate(new Vector3(0, 0, joystick.position.y) * moveValue);
		transform.Rotate(new Vector3(0, r * rotValue, 0));
		// Pushing the stick sideways or forward fires, but pulling it straight back does not.
		if(joystick2.position.x != 0 || joystick2.position.y > 0) if(!(nextFireTime > Time.time))
		{
			nextFireTime = Time.time + rapidFireDelay;
			Fire();
		}
	}
	
	public virtual void Check_If_Car_Is_Flipped()
	{
		// A roll between 80 and 280 degrees means the tank is on its side or upside down.
		if(transform.localEulerAngles.z > 80 && transform.localEulerAngles.z < 280)
		{
			resetTimer += Time.deltaTime;
		}
		else
		{
			resetTimer = 0;
		}
		
		if(resetTimer <= resetTime) return ;
		FlipCar();
	}
	
	public virtual void FlipCar()
	{
		// Looking along the current forward direction with the default up vector keeps the heading
		// but clears the roll.
		transform.rotation = Quaternion.LookRotation(transform.forward);
		transform.position = transform.position + Vector3.up * 0.5f;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		resetTimer = 0;
	}
	
	public virtual void Fire()
	{
		// theClip starts at zero, so the first trigger only reloads. After that, a clip of 5 fires
		// at 4, 3, 2, 1 and 0, and the next press reloads.
		theClip--;
		if(theClip < 0) Reload(); else
		{
			GameObject spawnPoint = GameObject.Find("spawnPoint");
			Transform clone = (Transform) Instantiate(bullet, spawnPoint.transform.position, spawnPoint.transform.rotation);
			clone.rigidbody.AddForce(spawnPoint.transform.forward * power);
			Instantiate(fireeff, spawnPoint.transform.position, Quaternion.identity);
		}
	}

	public virtual void Reload()
	{
		theClip = ammoPerClip;
		nextFireTime = Time.time + reloadTime;
	}
}
