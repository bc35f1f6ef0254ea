// Plays the game on the stand-in engine in stubs/: the main menu, then about three seconds of level1.
using System;
using System.Linq;
using UnityEngine;

// GUI.Button sees the click only during the next Engine.Frame, which then clears it.
Scenes.Menu();
Engine.Click(195, 225);
Engine.Frame(0.1f);
Console.WriteLine("loaded: " + Application.loadedLevelName);

// Application.LoadLevel only empties GameObject.live, so level1's objects are built here.
jsTank player = Scenes.PlayerTank(new Vector3(0, 0, -10));
jsenemy enemy = Scenes.EnemyTank(new Vector3(0, 0, 20), player.transform);
Vector3 start = player.transform.position;
Input.axes["Vertical"] = 1;
player.joystick2.position = new Vector2(0, 1);
for(int i = 0; i < 30; i++) Engine.Frame(0.1f);

int Fired(string name) => GameObject.live.Count(g => g.name == name + "(Clone)");
int shells = Fired("shell"), enemyShells = Fired("enemyShell");
Collider enemyCollider = (Collider)enemy.GetComponent(typeof(Collider));
foreach(GameObject shell in GameObject.live.Where(g => g.name == "shell(Clone)").Take(4).ToList())
	((Ball)shell.GetComponent(typeof(Ball))).OnTriggerEnter(enemyCollider);
Engine.Frame(0.1f);
Console.WriteLine($"tank moved from {start} to {player.transform.position}");
// Destroy removes an object from GameObject.live, so absence means the enemy was destroyed.
Console.WriteLine($"bullets fired: tank {shells}, enemy {enemyShells}; enemy destroyed: {!GameObject.live.Contains(enemy.gameObject)}");
