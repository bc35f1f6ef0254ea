// Does the engine's part of making the scenes' objects, with the fields that Unity's inspector would set.
using UnityEngine;

public static class Scenes
{
	public static MainMenu Menu() => new GameObject("menu").AddComponent<MainMenu>();

	// The player's tank in level1, facing +z, with spawnPoint at its front.
	public static jsTank PlayerTank(Vector3 position)
	{
		GameObject tank = new GameObject("tank") { tag = "TANK" };
		tank.transform.position = position;
		tank.AddComponent<Rigidbody>();
		// Physics.Raycast only checks live objects with a Collider, and a hit needs one to pass to
		// Ball.OnTriggerEnter.
		tank.AddComponent<Collider>();
		jsTank driver = tank.AddComponent<jsTank>();
		driver.joystick = new GameObject("joystick").AddComponent<Joystick>();
		driver.joystick2 = new GameObject("joystick2").AddComponent<Joystick>();
		// Bullet makes a live template object; Object.Instantiate copies of it are named
		// shell(Clone), which is what the tests count.
		driver.bullet = Bullet("shell");
		driver.fireeff = new GameObject("fireeff").transform;
		tank.AddComponent<UpdateScript>();
		// Disabled, so Engine.Frame calls neither Update nor OnGUI on it until something enables
		// it.
		tank.AddComponent<PauseMenuScript>().enabled = false;
		tank.AddComponent<HideCursorScript>();
		tank.AddComponent<jsScore>();
		tank.AddComponent<AudioSource>().clip = new AudioClip { name = "engine" };
		tank.AddComponent<moveplay>();
		// With the tank unrotated, one unit along world +z is its front; the firing test expects
		// shells at (0, 0, 1) for a tank at the origin.
		Child("spawnPoint", tank.transform);
		return driver;
	}

	// An enemy tank aimed at target, with spPoint at its front.
	public static jsenemy EnemyTank(Vector3 position, Transform target)
	{
		GameObject tank = new GameObject("enemy") { tag = "ENEMY" };
		tank.transform.position = position;
		tank.AddComponent<Collider>();
		jsenemy gunner = tank.AddComponent<jsenemy>();
		gunner.target = target;
		gunner.spPoint = Child("spPoint", tank.transform);
		gunner.bullet = Bullet("enemyShell");
		gunner.explosion = new GameObject("explosion").transform;
		gunner.ShotSound = new AudioClip { name = "shot" };
		gunner.speed = 2;
		tank.AddComponent<moveenemy>();
		return gunner;
	}

	public static Transform Bullet(string name)
	{
		GameObject bullet = new GameObject(name);
		bullet.AddComponent<Rigidbody>();
		Ball ball = bullet.AddComponent<Ball>();
		ball.explosion = new GameObject("explosion").transform;
		ball.HitSound = new AudioClip { name = "hit" };
		return bullet.transform;
	}

	static Transform Child(string name, Transform parent)
	{
		// Setting the position before the parent works because the parent setter keeps world
		// position and rotation; the child then follows the parent's moves and turns.
		Transform child = new GameObject(name).transform;
		child.position = parent.position + Vector3.forward;
		child.parent = parent;
		return child;
	}
}
