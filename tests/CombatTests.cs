/*
 * Drives the enemy scripts in scripted scenes: a soldier whose behaviour depends on its object
 * name and the shared Global flags, bullets counted on an enemy's slider, a tank, a car, a
 * helicopter and a spawner with radar markers. Each test sets flags or moves objects, then checks
 * positions, playing animations, enabled components and Global totals. Engine.Reset between cases
 * gives each case a fresh scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : GameTest
{
	// A soldier named NAME at 0,0,0 facing +z, patrolling between P1 (0,0,10) and P2 (0,0,-10); its
	// ray starts at its Eye; the player's collider (PlayerSpawn) stands at 30,0,0.
	internal static string Soldier(string name) { return @"obj Target target
obj Blood blood
add Blood Image
obj PlayerSpawn
add PlayerSpawn Collider
set PlayerSpawn Transform position 30,0,0
obj P1
set P1 Transform position 0,0,10
obj P2
set P2 Transform position 0,0,-10
obj " + name + @"
add " + name + @" Rigidbody
add " + name + @" Animation
add " + name + @" AudioSource
set " + name + @" AudioSource clip hit
obj Eye Untagged " + name + @"
add " + name + @" EnemyAnimation
set " + name + @" EnemyAnimation model @" + name + @"
set " + name + @" EnemyAnimation target @Eye
set " + name + @" EnemyAnimation point1 @P1
set " + name + @" EnemyAnimation point2 @P2
set " + name + @" EnemyAnimation player @PlayerSpawn
set " + name + @" EnemyAnimation moveAnim walk
set " + name + @" EnemyAnimation enemyBulletRange 40"; }

	[Fact]
	public void SoldierPatrolsThenSeesThePlayerDrainsHealthAndOpensFire()
	{
		Run(Soldier("Enemy1") + "\nadd Enemy1 Tank_Fire_Script\nset Enemy1 Tank_Fire_Script enabled false\nframes 50");
		Transform soldier = Find("Enemy1").transform;
		// Fifty frames carry the soldier from the origin past z 7 on its way to P1 at z 10, and it
		// is walking.
		Assert.True(soldier.position.z > 7 && Find("Enemy1").GetComponent<Animation>().IsPlaying("walk"));
		Run("frames 50");
		// Another fifty frames turn it back towards P2, so z falls below 7 again.
		Assert.True(soldier.position.z < 7);
		// Facing +x puts the player's collider at 30,0,0 straight ahead, inside enemyBulletRange
		// 40.
		Run("set Enemy1 Transform eulerAngles 0,90,0\nset Enemy1 Transform position 0,0,0\nset - Global isShoot true\nframes 1");
		Assert.True(Find("Blood").GetComponent<Image>().enabled && Find("Enemy1").GetComponent<Tank_Fire_Script>().enabled);
		// One frame is expected to take two drains of 0.085 each off the full 800.
		Assert.Equal(800 - 2 * 0.085f, Global.currentHealth, 3);
		Run("frames 50");
		Assert.Equal(2f, soldier.position.x, 1);
		Assert.True(Find("Enemy1").GetComponent<Animation>().IsPlaying("Fire_walking"));
		// At x 15 the soldier is 15 units from the player and is expected to stop walking and fire
		// standing.
		Run("set Enemy1 Transform position 15,0,0\nframes 1");
		Assert.True(Find("Enemy1").GetComponent<Animation>().IsPlaying("Fire_standing"));
	}

	[Fact]
	public void SoldierBranchesFollowTheirNamesAndTheSharedFlags()
	{
		Run(Soldier("TowerEnemy") + "\nset Target Transform position 5,0,0\nframes 2");
		Assert.False(Find("TowerEnemy").GetComponent<EnemyAnimation>().isHit);
		Run("set - Global isEnemyHit true\nframes 1");
		Assert.True(Find("TowerEnemy").GetComponent<EnemyAnimation>().isHit && Find("TowerEnemy").GetComponent<Animation>().IsPlaying("Fire_standing"));
		Engine.Reset();
		Run(Soldier("Enemy4") + "\nset - Global touchBoundary true\nframes 50");
		Assert.Equal(2f, Find("Enemy4").transform.position.x, 1);
		Assert.True(Find("Enemy4").GetComponent<Animation>().IsPlaying("Fire_walking"));
		Engine.Reset();
		// touchBoundary is cleared by hand so the patrol case below does not carry the flag from
		// the case above.
		Global.touchBoundary = false;
		// Without touchBoundary, and with Target as far away as the player, Enemy4 keeps
		// patrolling along z instead of advancing along x.
		Run(Soldier("Enemy4") + "\nset Target Transform position 30,0,0\nframes 40");
		Assert.True(Find("Enemy4").transform.position.z > 7 && Mathf.Abs(Find("Enemy4").transform.position.x) < 0.1f);
		Engine.Reset();
		Run(Soldier("TowerEnemy1") + "\nadd TowerEnemy1 Tank_Fire_Script\nset TowerEnemy1 Tank_Fire_Script enabled false\nset PlayerSpawn Transform position 0,0,5\nframes 2");
		Assert.False(Find("TowerEnemy1").GetComponent<Tank_Fire_Script>().enabled);
		// TowerEnemy1 arms its Tank_Fire_Script only once isEnemyDie is set, even with the player
		// 5 units ahead.
		Run("set - Global isEnemyDie true\nframes 1");
		Assert.True(Find("TowerEnemy1").GetComponent<Tank_Fire_Script>().enabled);
		Engine.Reset();
		// For an M2P soldier, the Tank_Fire_Script sits on the child Gun, and that child's copy is
		// the one that gets enabled.
		Run(Soldier("M2P") + "\nobj Gun Untagged M2P\nadd Gun Tank_Fire_Script\nset Gun Tank_Fire_Script enabled false\nset Target Transform position 5,0,0\nframes 2");
		Assert.True(Find("Gun").GetComponent<Tank_Fire_Script>().enabled && Find("M2P").GetComponent<Animation>().IsPlaying("Fire_standing"));
	}

	[Fact]
	public void AdvancingEnemyStopsWhenItLeavesScriptsTrigger()
	{
		// Zone's trigger sits at the origin around the soldier's new collider. isMove is set while
		// the soldier is inside and cleared once its patrol carries it out.
		Run(Soldier("Enemy") + "\nobj Zone\nadd Zone Collider\nset Zone Collider isTrigger true\nadd Zone Script\nadd Enemy Collider\nframes 2");
		Assert.True(Global.isMove);
		Run("frames 10");
		Assert.False(Global.isMove);
	}

	[Fact]
	public void ShotsCountOnTheEnemysSliderAndTheLastKillsItForAKillAndTenCash()
	{
		Run(@"prefab Bullet
add Bullet Rigidbody
add Bullet AS_Bullet
obj Gun
set Gun Transform position 5,0,0
add Gun Shoot_Bullet
set Gun Shoot_Bullet projectile @Bullet
obj Enemy1
add Enemy1 Animation
add Enemy1 EnemyAnimation
set Enemy1 EnemyAnimation enabled false
set Enemy1 EnemyAnimation totHit 2
obj Bar Untagged Enemy1
add Bar Slider
call Bar GameObject SetActive false
set Enemy1 EnemyAnimation mSlider @Bar
add Enemy1 AS_BulletHiter
obj Body Enemy1 Enemy1
add Body Collider
key space
frames 1 0.01
frames 1 0.04");
		Assert.Single(Engine.Scene.FindAll(o => o.name == "Bullet(Clone)"));
		Run("frames 30");
		Assert.Null(Find("Bullet(Clone)"));
		// With totHit 2, the first hit only shows the hidden slider, counts one hit and raises
		// isShoot.
		Assert.True(Find("Bar").activeSelf && Global.isShoot);
		Assert.Equal(1, Find("Enemy1").GetComponent<EnemyAnimation>().currentHits);
		Run("key space\nframes 30");
		// The second hit reaches totHit, so the slider is hidden again and an animation starts on
		// the enemy.
		Assert.False(Find("Bar").activeSelf);
		Assert.True(Find("Enemy1").GetComponent<Animation>().isPlaying);
		// About 130 frames later the enemy is gone and the kill is booked: one to totEnemy and 10
		// to gameCash.
		Run("frames 130");
		Assert.Null(Find("Enemy1"));
		Assert.Equal(1, Global.totEnemy);
		Assert.Equal(10, Global.gameCash);
	}

	[Fact]
	public void TankTurnsToThePlayerAndFiresEverySecondWithinForty()
	{
		Run("prefab Shell\nobj Player\nset Player Transform position 30,0,0\nobj Tank\nobj Muzzle Untagged Tank\nadd Tank Tank_Fire_Script\nset Tank Tank_Fire_Script bullet @Shell\nset Tank Tank_Fire_Script player @Player\nset Tank Tank_Fire_Script mtruckPoint @Muzzle\nframes 110");
		// Over 110 frames with the player 30 units away, the tank fires twice.
		Assert.Equal(2, Engine.Scene.FindAll(o => o.name == "Shell(Clone)").Count);
		// The tank ends with its forward at -x, the reverse of the direction to the player at +30.
		Assert.Equal(-1f, Find("Tank").transform.forward.x, 3);
		// At 50 units the player is outside the forty-unit reach, so the count stays at two.
		Run("set Player Transform position 50,0,0\nframes 100");
		Assert.Equal(2, Engine.Scene.FindAll(o => o.name == "Shell(Clone)").Count);
	}

	[Fact]
	public void CarDrivesAtThePlayerAndExplodesClose()
	{
		Run("prefab Boom\nobj Player\nset Player Transform position 50,0,0\nobj Car\nadd Car Level5_Car_Script\nset Car Level5_Car_Script player @Player\nset Car Level5_Car_Script prefabExplosion @Boom\nframes 10");
		Assert.Equal(0f, Find("Car").transform.position.x);
		Run("set Player Transform position 20,0,0\nframes 50");
		// Once the player is moved 20 units away, the car drives on it and covers 10 units in 50
		// frames.
		Assert.Equal(10f, Find("Car").transform.position.x, 1);
		Run("frames 50");
		Assert.Null(Find("Car"));
		// Exploding near the player takes 10 off the 800 health and leaves one Boom clone.
		Assert.Equal(790f, Global.currentHealth);
		Assert.Single(Engine.Scene.FindAll(o => o.name == "Boom(Clone)"));
	}

	[Fact]
	public void EnemyHelicopterFliesToItsPostThenHoversAndFires()
	{
		Run("obj Post\nset Post Transform position 0,0,10\nobj Aim\nset Aim Transform position 10,0,7\nobj Flame\ncall Flame GameObject SetActive false\nobj Heli\nadd Heli Rigidbody\nadd Heli Animation\nadd Heli HeliEnemyScript\nset Heli HeliEnemyScript stayPoint @Post\nset Heli HeliEnemyScript obj @Aim\nset Heli HeliEnemyScript flame @Flame\nset Heli HeliEnemyScript enemySpeed 5\nframes 50");
		// At enemySpeed 5, the helicopter is halfway to its post at z 10 after 50 frames, still
		// flying with the flame off.
		Assert.Equal(5f, Find("Heli").transform.position.z, 1);
		Assert.True(Find("Heli").GetComponent<Animation>().IsPlaying("Run") && !Find("Flame").activeSelf);
		Run("frames 50");
		// Once at the post, it hovers, fires with the flame shown and turns its forward towards
		// +x.
		Assert.True(Find("Heli").GetComponent<Animation>().IsPlaying("Fire_standing") && Find("Flame").activeSelf);
		Assert.Equal(1f, Find("Heli").transform.forward.x, 2);
	}

	[Fact]
	public void EnemiesSpawnAtRandomPointsWithRadarMarkersAndAgainWhenGone()
	{
		Run("obj Old Enemy\nset Old Transform position 0,0,50\nprefab Marker\nobj Radar\nadd Radar Radar\nset Radar Radar radarPrefeb @Marker\nprefab Soldier Enemy\nobj Player\nobj A\nobj B\nset B Transform position 10,0,0\nobj Spawner\nadd Spawner RandomEnemyPosition\nset Spawner RandomEnemyPosition enemyRandPos @A,@B\nset Spawner RandomEnemyPosition player @Player\nset Spawner RandomEnemyPosition enemy @Soldier\nset Spawner RandomEnemyPosition radarPrefeb @Marker\nframes 5");
		// Enemies already in the scene with the Enemy tag get a marker child 3 units above them.
		Assert.Equal(new Vector3(0, 3, 50), Find("Old").transform.GetChild(0).position);
		GameObject first = Find("Soldier(Clone)");
		Assert.Equal(new Vector3(10, 3, 0), first.transform.Find("Marker(Clone)").position);
		Object.Destroy(first);
		// After the spawned soldier at B is destroyed, the spawner replaces it with a new one at
		// A.
		Run("frames 20");
		Assert.Equal(new Vector3(0, 3, 0), Find("Soldier(Clone)").transform.Find("Marker(Clone)").position);
	}
}
