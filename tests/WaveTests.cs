/*
 * Tests the enemy side: CharacterEnemyAI's three waves, mini-tank shells, a helicopter that lands
 * soldiers, the top speed of HeliAI and HeliAIReturn, and the ac respawner. Each test builds its
 * scene from script text, runs frames, and checks activity, animations, positions and player
 * health. Static flags on waypoint, CharacterEnemyAI, PlayerRotation and the helicopter classes
 * are set or read directly, because static fields outlive a single scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests : GameTest
{
	// An enemy of a wave: inactive, with the Sparks, Flame and EnemyAudio children the waves switch.
	internal static string Enemy(string name, int x)
	{
		// The children are parented to the enemy, so tests reach them through transform.Find.
		return string.Format("obj {0}\nset {0} Transform position {1},0,0\nadd {0} Animation\nobj Sparks Untagged {0}\nobj Flame Untagged {0}\nobj EnemyAudio Untagged {0}\ncall {0} GameObject SetActive false\n", name, x);
	}

	/// <summary>
	/// Each wave's three enemies fill the first three of eight array slots and the rest are null.
	/// The player starts at z 10 with waypoints at z 15 and 20, and pause is cleared because it is
	/// static.
	/// </summary>
	static readonly string Waves = Enemy("E1", -1) + Enemy("E2", 0) + Enemy("E3", 1) + Enemy("F1", 0) + Enemy("F2", 1) + Enemy("F3", 2) + Enemy("G1", 0) + Enemy("G2", 1) + Enemy("G3", 2) + @"obj Cam MainCamera
add Cam Camera
set Cam Transform position 0,0,20
obj Player Player
add Player Collider
set Player Collider radius 3
set Player Transform position 0,1,10
add Player waypoint
obj Next
set Next Transform position 0,1,15
obj Last
set Last Transform position 0,1,20
set Player waypoint points @Next,@Last
obj Props
add Props PlayerProperties
set Props PlayerProperties playerHealth 100
obj Shooter
add Shooter PlayerRotation
set Shooter PlayerRotation enabled false
obj FirePos
set Shooter PlayerRotation enemyFirePos @FirePos
prefab Spark
add Spark Rigidbody
obj Tank
call Tank GameObject SetActive false
obj AI
add AI CharacterEnemyAI
set AI CharacterEnemyAI SPlayerRotation @Shooter
set AI CharacterEnemyAI playerObject @Props
set AI CharacterEnemyAI SparkPrefab @Spark
set AI CharacterEnemyAI miniTankArray @Tank
set AI CharacterEnemyAI firstWaypointEnemyArray @E1,@E2,@E3,null,null,null,null,null
set AI CharacterEnemyAI secondWaypointEnemyArray @F1,@F2,@F3,null,null,null,null,null
set AI CharacterEnemyAI thirdWaypointEnemyArray @G1,@G2,@G3,null,null,null,null,null
set - PlayerRotation isPause false";

	/// <summary>
	/// Destroys each named object; this is how a test clears a wave.
	/// </summary>
	static void Kill(params string[] names) { foreach (string n in names) Object.Destroy(Find(n)); }

	[Fact]
	public void WavesStartFireTakeHealthAndAClearedWaveMovesThePlayerOnToTheNext()
	{
		// The first wave is still off after 99 frames and on after 101.
		Run(Waves + "\nframes 99");
		Assert.False(Find("E1").activeSelf);
		Run("frames 2");
		Assert.True(Find("E3").activeSelf && Find("E1").GetComponent<Animation>().IsPlaying("Fire"));
		// Three firing enemies take 0.05 each: 100 - 0.15 = 99.85, compared to three decimals.
		Assert.Equal(100 - 3 * 0.05f, Find("Props").GetComponent<PlayerProperties>().playerHealth, 3);
		// Polls for up to 300 frames until a spark is spawned from the prefab.
		for (int i = 0; i < 300 && Find("Spark(Clone)") == null; i++) Run("frames 1");
		Assert.NotNull(Find("Spark(Clone)"));
		// Clearing wave one walks the player to the first waypoint at z 15 and starts wave two
		// with both progress flags cleared.
		Kill("E1", "E2", "E3");
		Run("frames 110");
		Assert.Equal(15f, Find("Player").transform.position.z, 3);
		Assert.True(Find("F1").activeSelf && !waypoint.isNextPointActive && !CharacterEnemyAI.isCheckPointsClear);
		// Clearing wave two starts wave three; the mini tank appears only after 150 more frames.
		Kill("F1", "F2", "F3");
		Run("frames 110");
		Assert.True(Find("G1").activeSelf && !Find("Tank").activeSelf);
		Run("frames 150");
		Assert.True(Find("Tank").activeSelf);
		// Pausing puts wave enemies back on the Default animation and turns off their sparks.
		Run("set - PlayerRotation isPause true\nframes 1");
		Assert.True(Find("G1").GetComponent<Animation>().IsPlaying("Default") && !Find("G1").transform.Find("Sparks").gameObject.activeSelf);
	}

	[Fact]
	public void EnemyAudioFollowsTheSoundSetting()
	{
		// Enemies come on at frame 101, but their audio child stays off while Sound is False;
		// Engine.Reset gives a fresh scene for the True case.
		Run("prefs Sound False\n" + Waves + "\nframes 101");
		Assert.True(Find("E1").activeSelf && !Find("E1").transform.Find("EnemyAudio").gameObject.activeSelf);
		Engine.Reset();
		Run("prefs Sound True\n" + Waves + "\nframes 101");
		Assert.True(Find("E1").transform.Find("EnemyAudio").gameObject.activeSelf);
		Run("set - PlayerRotation isPause true\nframes 1");
		Assert.False(Find("E1").transform.Find("EnemyAudio").gameObject.activeSelf);
	}

	[Fact]
	public void MiniTankBulletsTakeSevenHealthFromThePlayerOnly()
	{
		// The shell flies at the rock at z -3 for 10 frames, then back toward the Player object;
		// only the player hit counts, taking health from 50 to 43.
		Run("obj Props\nadd Props PlayerProperties\nset Props PlayerProperties playerHealth 50\nobj Player Player\nadd Player Collider\nobj Rock\nset Rock Transform position 0,0,-3\nadd Rock Collider\nobj Shell\nset Shell Transform position 0,0,-1.5\nadd Shell Collider\nset Shell Collider radius 0.2\nadd Shell Rigidbody\nadd Shell MIniTanksBulletCollision\nset Shell MIniTanksBulletCollision playerObject @Props\nset Shell Rigidbody velocity 0,0,-10\nframes 10\nset Shell Rigidbody velocity 0,0,10\nframes 20");
		Assert.Equal(43f, Find("Props").GetComponent<PlayerProperties>().playerHealth);
	}

	[Fact]
	public void HelicopterArrivesDropsSoldiersWhoAttackThenLeavesWithItsRotorsSpinning()
	{
		// The static helicopter flags are cleared first. Each AI starts disabled so the test can
		// watch HeliScriptInvoke switch it on, and every soldier field points at the same Jumper.
		Run(@"set - HeliAI heliEnemiesJumpOut false
set - HeliAIReturn heliDepart false
set - HeliScriptInvoke shouldInstanteH_enemy false
obj Player
obj Capsule
obj Land
set Land Transform position 0,20,50
obj Away
set Away Transform position 0,20,200
obj Heli
set Heli Transform position 0,20,0
add Heli AudioSource
add Heli HeliAI
set Heli HeliAI enabled false
set Heli HeliAI target @Land
set Heli HeliAI maxMovementSpeed 10
set Heli HeliAI verticalDistance 18
add Heli HeliAIReturn
set Heli HeliAIReturn enabled false
set Heli HeliAIReturn target @Away
set Heli HeliAIReturn maxMovementSpeed 10
set Heli HeliAIReturn verticalDistance 30
obj Fan Untagged Heli
add Heli HeliMainWing
set Heli HeliMainWing topfan @Fan
obj Tail Untagged Heli
add Heli HeliBackWingSpin
set Heli HeliBackWingSpin backFan @Tail
obj Jumper
set Jumper Transform position 0,0,50.5
add Jumper Rigidbody
add Jumper Animation
add Jumper EnemyAnimation
set Jumper EnemyAnimation enabled false
set Jumper EnemyAnimation target @Jumper
obj Blood blood
add Blood Image
prefab Fire
obj Muzzle Untagged Jumper
add Jumper HeliSoldierAI
set Jumper HeliSoldierAI enabled false
set Jumper HeliSoldierAI model @Jumper
set Jumper HeliSoldierAI player @Player
set Jumper HeliSoldierAI player2 @Capsule
set Jumper HeliSoldierAI attackDist 0.5
set Jumper HeliSoldierAI runDistance 1
set Jumper HeliSoldierAI moveAnim run
set Jumper HeliSoldierAI attackAnim shoot
set Jumper HeliSoldierAI idleAnim idle
set Jumper HeliSoldierAI runAnim sprint
set Jumper HeliSoldierAI flame @Fire
set Jumper HeliSoldierAI posGo @Muzzle
set Jumper HeliSoldierAI AIScriptInvoke @Jumper
set Player Transform position 0,0,45
set Capsule Transform position 0,0,46
add Heli HeliScriptInvoke
set Heli HeliScriptInvoke ArrivingScript @Heli
set Heli HeliScriptInvoke DepartingScript @Heli
set Heli HeliScriptInvoke heliSittingEnemyScriptOn @Jumper
set Heli HeliScriptInvoke heliStandingEnemy1ScriptOn @Jumper
set Heli HeliScriptInvoke heliStandingEnemy2ScriptOn @Jumper
set Heli HeliScriptInvoke heliStandingEnemy3ScriptOn @Jumper
set Heli HeliScriptInvoke enemyHeliAudio rotor
frames 1");
		// One frame turns the main rotor 20 degrees about z.
		Assert.Equal(20f, Find("Fan").transform.localEulerAngles.z, 2);
		// HeliAI is switched on, with the rotor sound, between the 70th and 72nd frame.
		Run("frames 69 0.5");
		Assert.False(Find("Heli").GetComponent<HeliAI>().enabled);
		Run("frames 2 0.5");
		Assert.True(Find("Heli").GetComponent<HeliAI>().enabled && Find("Heli").GetComponent<AudioSource>().isPlaying);
		// By frame 92 the helicopter is below y 10 near the landing point, and the soldier is
		// still off.
		Run("frames 20 0.5");
		Assert.True(Find("Heli").transform.position.z > 40 && Find("Heli").transform.position.y < 10);
		Assert.False(Find("Jumper").GetComponent<HeliSoldierAI>().enabled);
		// The soldier is on by frame 95, and by frame 115 its EnemyAnimation runs and it plays
		// shoot.
		Run("frames 3 0.5");
		Assert.True(Find("Jumper").GetComponent<HeliSoldierAI>().enabled);
		Run("frames 20 0.5");
		Assert.True(Find("Jumper").GetComponent<EnemyAnimation>().enabled);
		Assert.True(Find("Jumper").GetComponent<Animation>().IsPlaying("shoot"));
		// By frame 155 the return AI has taken over, the helicopter has climbed above its start
		// height of 20, and the jump-out flag is reset.
		Run("frames 40 0.5");
		Assert.True(!Find("Heli").GetComponent<HeliAI>().enabled && Find("Heli").GetComponent<HeliAIReturn>().enabled);
		Assert.True(Find("Heli").transform.position.y > 20 && !HeliAI.heliEnemiesJumpOut);
	}

	[Fact]
	public void HelicoptersArriveAndLeaveAtNoMoreThanTheirTopSpeedInAnyDirection()
	{
		// One 0.1 step at top speed 10 moves each helicopter 10 × 0.1 = 1 unit from the origin,
		// whether its target lies diagonally or straight along z.
		Run("obj Land\nset Land Transform position -50,20,-50\nobj Away\nset Away Transform position 0,0,-200\nobj In\nadd In HeliAI\nset In HeliAI target @Land\nset In HeliAI maxMovementSpeed 10\nobj Out\nadd Out HeliAIReturn\nset Out HeliAIReturn target @Away\nset Out HeliAIReturn maxMovementSpeed 10\nframes 1 0.1");
		Assert.Equal(1f, Find("In").transform.position.magnitude, 3);
		Assert.Equal(1f, Find("Out").transform.position.magnitude, 3);
	}

	[Fact]
	public void EnemiesComeBackAtTheirPointsAndTheTopEnemyAfterItsDelay()
	{
		// Five spawn points at x 1 to 5.
		string points = string.Concat(Enumerable.Range(1, 5).Select(i => "obj Enemy_Origin_pt" + i + "\nset Enemy_Origin_pt" + i + " Transform position " + i + ",0,0\n"));
		// A is enemy1, so it appears at the first point, x 1, while the top enemy is held back at
		// first.
		Run("prefab A\nprefab B\nprefab Top\n" + points + "obj Spawner\nadd Spawner ac\nset Spawner ac enemy1 @A\nset Spawner ac enemy2 @B\nset Spawner ac enemy3 @B\nset Spawner ac enemy4 @B\nset Spawner ac enemy5 @B\nset Spawner ac top_enemy @Top\nframes 1");
		Assert.Equal(1f, Find("A(Clone)").transform.position.x);
		Assert.Null(Find("Top(Clone)"));
		// A destroyed enemy is back at its own point within 150 frames.
		Kill("A(Clone)");
		Run("frames 150");
		Assert.Equal(1f, Find("A(Clone)").transform.position.x);
		// A destroyed top enemy is still absent 180 frames later and back by 210.
		Kill("Top(Clone)");
		Run("frames 180");
		Assert.Null(Find("Top(Clone)"));
		Run("frames 30");
		Assert.NotNull(Find("Top(Clone)"));
	}
}
