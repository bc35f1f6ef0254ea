/*
 * Checks the game's scripts by running them frame by frame on the stub engine under xUnit. Engine
 * state, input and jsScore's counters are static, so the constructor, which xUnit runs before each
 * test, resets them and sends Console to a fresh StringWriter; the assembly attribute keeps tests
 * from overlapping on that shared state. Tests then drive objects with Input, joystick positions,
 * clicks and Play and check positions, live object counts, level names and printed text.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		Engine.Reset();
		jsScore.life = 5;
		jsScore.hit = jsScore.TankKillCount = jsScore.lose = jsScore.stagesCleared = 0;
	}

	static void Play(int frames, float step = 0.1f) { for(int i = 0; i < frames; i++) Engine.Frame(step); }
	/// <summary>
	/// The click lasts only the one frame Play runs, as Engine.Frame clears it.
	/// </summary>
	static void Click(float x, float y) { Engine.Click(x, y); Play(1); }
	static int Live(string name) => GameObject.live.Count(g => g.name == name);
	static GameObject Target(string tag, float z = 0)
	{
		GameObject g = new GameObject(tag) { tag = tag };
		g.transform.position = new Vector3(0, 0, z);
		g.AddComponent<Collider>();
		return g;
	}
	/// <summary>
	/// Each hit uses a fresh template from Scenes.Bullet and calls OnTriggerEnter by hand, since
	/// the stub engine detects no collisions.
	/// </summary>
	static void Hit(GameObject target, int times = 1)
	{
		for(int i = 0; i < times; i++)
			((Ball)Scenes.Bullet("shell").GetComponent(typeof(Ball))).OnTriggerEnter((Collider)target.GetComponent(typeof(Collider)));
	}
	static jsenemy StandingEnemy(Transform target)
	{
		jsenemy enemy = Scenes.EnemyTank(new Vector3(0, 0, 10), target);
		((Behaviour)enemy.GetComponent(typeof(moveenemy))).enabled = false;
		return enemy;
	}

	[Fact]
	public void MainMenuPlaysHelpsAndQuits()
	{
		Scenes.Menu();
		Click(195, 225);
		Assert.Equal("level1", Application.loadedLevelName);
		// Each LoadLevel empties GameObject.live, menu included, so a new menu is made before
		// every click.
		Scenes.Menu();
		Click(195, 325);
		Assert.Equal("help", Application.loadedLevelName);
		Scenes.Menu();
		Click(195, 425);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void AxesAndFirstStickAddToDriveAndTurn()
	{
		jsTank tank = Scenes.PlayerTank(Vector3.zero);
		Input.axes["Vertical"] = 1;
		tank.joystick.position = new Vector2(0, 1);
		Play(1);
		Input.axes["Horizontal"] = 1;
		tank.joystick.position = new Vector2(1, 0);
		Play(1);
		Assert.Equal(1.5f, tank.transform.position.z, 3);
		Assert.Equal(24f, tank.transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void SecondStickFiresClipsOfFiveAfterReloads()
	{
		jsTank tank = Scenes.PlayerTank(Vector3.zero);
		tank.joystick2.position = new Vector2(1, 0);
		// Four frames of 0.125 s are 0.5 s with no shell; after 18 frames, 2.25 s, five shells and
		// five fireeff clones must exist.
		Play(4, 0.125f);
		Assert.Equal(0, Live("shell(Clone)"));
		Play(14, 0.125f);
		Assert.Equal((5, 5), (Live("shell(Clone)"), Live("fireeff(Clone)")));
		Transform shell = GameObject.Find("shell(Clone)").transform;
		Assert.Equal(new Vector3(0, 0, 1), shell.position);
		Assert.Equal(60f, shell.rigidbody.velocity.z, 3);
		Play(1, 0.125f);
		Assert.Equal(6, Live("shell(Clone)"));
		tank.joystick2.position = new Vector2(0, -1);
		Play(10, 0.125f);
		Assert.Equal(6, Live("shell(Clone)"));
	}

	[Fact]
	public void TankRolledOverForMoreThanTwoSecondsStandsUp()
	{
		jsTank tank = Scenes.PlayerTank(Vector3.zero);
		tank.transform.Rotate(new Vector3(0, 30, 90));
		tank.rigidbody.velocity = Vector3.up;
		// The first four half-second frames reach only 2 s, still on its side; the fifth passes 2
		// s and the tank must stand up, its 30-degree heading kept.
		Play(4, 0.5f);
		Assert.Equal(90f, tank.transform.localEulerAngles.z, 2);
		Play(1, 0.5f);
		Assert.Equal((0f, 30f), (tank.transform.localEulerAngles.z, MathF.Round(tank.transform.localEulerAngles.y)));
		Assert.Equal((new Vector3(0, 0.5f, 0), Vector3.zero), (tank.transform.position, tank.rigidbody.velocity));
	}

	[Fact]
	public void EnemyFacesAdvancesAndFiresAtTheTankEveryTwoSeconds()
	{
		jsenemy enemy = StandingEnemy(Scenes.PlayerTank(Vector3.zero).transform);
		// Seven half-second frames make 3.5 s; the enemy starts at z 10 and must end at z 3 facing
		// -z, toward the tank.
		Play(7, 0.5f);
		Assert.Contains("sound: shot", output.ToString());
		Assert.Equal(1, Live("enemyShell(Clone)"));
		Assert.Equal((3f, -1f), (enemy.transform.position.z, enemy.transform.forward.z));
	}

	[Fact]
	public void EnemyStaysWithNothingAheadAndHoldsFireAtOtherThings()
	{
		jsenemy enemy = StandingEnemy(Target("TANK", -40).transform);
		Play(5, 0.5f);
		Assert.Equal(10f, enemy.transform.position.z);
		Target("WALL", 5);
		Play(3, 0.5f);
		Assert.Equal(7f, enemy.transform.position.z, 3);
		Assert.Equal(0, Live("enemyShell(Clone)"));
	}

	[Fact]
	public void EnemyCirclesTheOriginAtFifteenDegreesASecond()
	{
		GameObject enemy = Target("ENEMY", 10);
		enemy.AddComponent<moveenemy>();
		// Two half-second frames make 1 s, 15 degrees round the origin at radius 10: x = 10 sin
		// 15° = 2.588, z = 10 cos 15° = 9.659.
		Play(2, 0.5f);
		Assert.Equal((2.588f, 9.659f), (MathF.Round(enemy.transform.position.x, 3), MathF.Round(enemy.transform.position.z, 3)));
	}

	[Fact]
	public void BulletHitExplodesSoundsEndsAndDestroysWalls()
	{
		GameObject wall = Target("WALL");
		Hit(wall);
		Assert.Contains("sound: hit", output.ToString());
		Assert.Equal(1, Live("explosion(Clone)"));
		Assert.Null(GameObject.Find("shell"));
		Assert.DoesNotContain(wall, GameObject.live);
	}

	[Fact]
	public void FourthEnemyHitKillsAndFiveKillsClearAStage()
	{
		GameObject first = Target("ENEMY"), second = Target("ENEMY");
		// The fourth hit kills the second enemy although the first took three, so the count the
		// test expects is not kept per enemy.
		Hit(first, 3);
		Hit(second);
		Assert.Contains(first, GameObject.live);
		Assert.DoesNotContain(second, GameObject.live);
		Assert.Equal(1, jsScore.TankKillCount);
		// Five kills in all must load level2 with lives at 5, kills at 0 and one stage cleared;
		// five more must load win.
		for(int i = 0; i < 4; i++) Hit(Target("ENEMY"), 4);
		Assert.Equal(("level2", 5, 0, 1), (Application.loadedLevelName, jsScore.life, jsScore.TankKillCount, jsScore.stagesCleared));
		for(int i = 0; i < 5; i++) Hit(Target("ENEMY"), 4);
		Assert.Equal("win", Application.loadedLevelName);
	}

	[Fact]
	public void EveryThirdTankHitCostsALifeAndTheLastLoadsLose()
	{
		GameObject tank = Target("TANK");
		// Every third hit costs a life: three hits take 5 to 4, fourteen leave no level loaded,
		// and the fifteenth, ending the fifth life, loads lose.
		Hit(tank, 3);
		Assert.Equal((4, 0), (jsScore.life, jsScore.lose));
		Hit(tank, 11);
		Assert.Null(Application.loadedLevelName);
		Hit(tank);
		Assert.Equal("lose", Application.loadedLevelName);
	}

	[Fact]
	public void ScoreShowsKillsAndLives()
	{
		new GameObject("score").AddComponent<jsScore>();
		jsScore.TankKillCount = 2;
		jsScore.life = 3;
		Play(1);
		Assert.Equal("적탱크파괴: 2\n생 명 : 3\n", output.ToString());
	}

	[Fact]
	public void EscapePausesAndTheMenuResumesRestartsOrQuits()
	{
		jsTank tank = Scenes.PlayerTank(Vector3.zero);
		PauseMenuScript menu = (PauseMenuScript)tank.GetComponent(typeof(PauseMenuScript));
		Behaviour hide = (Behaviour)tank.GetComponent(typeof(HideCursorScript));
		Input.axes["Vertical"] = 1;
		Play(1);
		Input.keys.Add("escape");
		Play(1);
		// With timeScale 0 from the pause, deltaTime is 0, so the next frame must leave the tank
		// here.
		Vector3 paused = tank.transform.position;
		Play(1);
		Assert.Equal((0f, true, false, true, paused), (Time.timeScale, menu.enabled, hide.enabled, Screen.showCursor, tank.transform.position));
		Input.keys.Clear();
		Click(310, 100);
		Play(1);
		Assert.Equal((1f, false, false), (Time.timeScale, menu.enabled, Screen.showCursor));
		// Resuming disabled the menu, and Engine.Frame skips disabled behaviours, so it is enabled
		// again before the next click.
		menu.enabled = true;
		Click(310, 220);
		Assert.True(Application.quitRequested);
		jsScore.life = 1;
		Click(310, 160);
		Assert.Equal(("main", 5), (Application.loadedLevelName, jsScore.life));
	}

	[Fact]
	public void WinMenuReplaysOrQuits()
	{
		new GameObject("win").AddComponent<WinMenuScript>();
		jsScore.TankKillCount = 3;
		Click(195, 225);
		Assert.Equal(("main", 0), (Application.loadedLevelName, jsScore.TankKillCount));
		new GameObject("win").AddComponent<WinMenuScript>();
		Click(195, 325);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void EscapeLoadsMain()
	{
		new GameObject("help").AddComponent<EscapeToMainScript>();
		Input.keys.Add("escape");
		Play(1);
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void PointerEnteringQuits()
	{
		new GameObject("quit").AddComponent<QuitOnMouseEnter>().OnMouseEnter();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void TankSoundPlays()
	{
		Scenes.PlayerTank(Vector3.zero);
		Play(3);
		// Three frames must print the engine sound exactly once.
		Assert.Single(output.ToString().Split('\n'), "sound: engine");
	}
}
