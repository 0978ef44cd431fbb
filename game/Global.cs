using UnityEngine;

/// <summary>
/// The game's shared state. loadDefluatValue puts back the start values of the health and the
/// flags for a new run; the counters and gameCash are left to the callers.
/// </summary>
public static class Global
{
	public static int totEnemy, checkPoint, gameCash, gunIndex;
	// 800 is full health, as GUI_Script shows it.
	public static float currentHealth = 800, ForceShoot;
	public static GameObject gunHitPoint, player, truckPoint;
	public static bool isControl, isDialog, isFire, isEnemyHit, isFailed, isPlayerDead, isBulletHit, isPause, isEnemyFound,
		isShoot, touchBoundary, isEnemyDie, isPlayerRange, isPointed, isLastHit, isHeadShoot, isEnemyAnimate, fireAllow;
	// An enemy named "Enemy" advances until Script's trigger clears this.
	public static bool isMove = true;

	public static void loadDefluatValue()
	{
		currentHealth = 800;
		isControl = isDialog = isFire = isEnemyHit = isFailed = isPlayerDead = isBulletHit = isPause = isEnemyFound = false;
		isShoot = touchBoundary = isEnemyDie = isPlayerRange = isPointed = isLastHit = isHeadShoot = isEnemyAnimate = fireAllow = false;
		isMove = true;
	}

	/// <summary>
	/// Switches the player to the weapon in gunIndex: 1 pistol, 2 machine gun, 3 rocket launcher.
	/// </summary>
	public static void changeWeapon()
	{
		PlayerRotation rotation = Object.FindObjectOfType<PlayerRotation>();
		if (rotation)
		{
			rotation.SelWeapon = gunIndex;
			rotation.changeWeapon();
		}
	}
}
