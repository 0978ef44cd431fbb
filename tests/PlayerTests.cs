/*
 * Checks PlayerRotation on the scene built by Player. It covers cursor and health display, aiming
 * and firing, rocket reloads and ammunition, reload locks and sniper zoom, the weapon list, the
 * pause and game-over menus, and health drained by enemies. State is read through Rotation,
 * PlayerPrefs and the drawn textures.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
	/// <summary>
	/// One camera object carries Camera, MouseLook and PlayerRotation, and every weapon animator
	/// slot points at the same Weapons Animator. layerMask -1 lets rays hit every layer.
	/// </summary>
	const string Player = @"obj Cam MainCamera
add Cam Camera
add Cam MouseLook
obj ""Main Camera""
obj CamPos
obj Props
add Props PlayerProperties
obj MG
add MG Animation
obj TT
add TT Animation
obj RL
set Props PlayerProperties GunMachine @MG
set Props PlayerProperties GunTT @TT
set Props PlayerProperties RL @RL
obj Weapons
add Weapons Animator
obj Arrow
obj Cur0
add Cur0 Image
obj Cur1
add Cur1 Image
obj Cur2
add Cur2 Image
obj L0
add L0 Image
obj L1
add L1 Image
obj T0
add T0 Text
obj T1
add T1 Text
obj Health
add Health Text
obj Zoom
add Zoom Slider
set Zoom Slider maxValue 60
obj Map
obj Body
add Body CharacterController
obj Rocket
add Rocket Rigidbody
obj Trail
prefab Boom
add Cam PlayerRotation
set Cam PlayerRotation cameraPos @CamPos
set Cam PlayerRotation SPlayerProperties @Props
set Cam PlayerRotation weaponAnimator @Weapons
set Cam PlayerRotation animator @Weapons
set Cam PlayerRotation animator1 @Arrow
set Cam PlayerRotation rifleAnimator @Weapons
set Cam PlayerRotation pistorlAnimator @Weapons
set Cam PlayerRotation rlAnimator @Weapons
set Cam PlayerRotation currentWeaponImage @Cur0,@Cur1,@Cur2
set Cam PlayerRotation listWeaponImage @L0,@L1
set Cam PlayerRotation imageList pistol,rifle,launcher
set Cam PlayerRotation weaponIndexText @T0,@T1
set Cam PlayerRotation healthText @Health
set Cam PlayerRotation zoomSlider @Zoom
set Cam PlayerRotation mapView @Map
set Cam PlayerRotation character @Body
set Cam PlayerRotation rlRocket @Rocket
set Cam PlayerRotation prefebRLPartical @Trail
set Cam PlayerRotation prefabExplosion @Boom
set Cam PlayerRotation EmptyBurstSound empty
set Cam PlayerRotation RLFireSound launch
set Cam PlayerRotation layerMask -1
frames 1";

	PlayerRotation Rotation { get { return Find("Cam").GetComponent<PlayerRotation>(); } }

	[Fact]
	public void PlayerAimsAtEnemiesFiresAtItsRateAndShowsHealth()
	{
		string said = Run(Player + "\nframes 1\ndraws");
		Assert.Contains("texture \"cursor\"", said);
		Assert.Equal("Health:160%", Find("Health").GetComponent<Text>().text);
		Assert.Equal(Color.green, Find("Health").GetComponent<Text>().color);
		Run("frames 60");
		Assert.True(Find("MG").activeSelf && !Find("TT").activeSelf && !Find("RL").activeSelf);
		said = Run("obj Foe Enemy\nset Foe Transform position 0,0,10\nadd Foe Collider\nframes 1\ndraws");
		Assert.Contains("texture \"red_cursor\"", said);
		// An Enemy-tagged collider straight ahead at 10 units turns the cursor red and sets
		// isDetech.
		Assert.True(Rotation.isDetech);
		Run("mouse down\nframes 1");
		Assert.True(Global.isShoot && Global.isFire);
		Global.isShoot = false;
		Run("frames 2");
		// Clearing isShoot by hand shows the fire rate: two frames are too soon for the next shot,
		// and it comes within four more.
		Assert.False(Global.isShoot);
		Run("frames 4");
		Assert.True(Global.isShoot);
		Run("set Cam Transform eulerAngles 0,90,0\nframes 1");
		Assert.False(Rotation.isDetech);
	}

	[Fact]
	public void RocketsFireWithAReloadUntilSpentThenClickEmpty()
	{
		Run("prefs SelectedGun 3\nprefs Sound True\n" + Player + "\nobj Wall\nadd Wall Collider\nset Wall Transform position 0,0,10\nframes 60\nmouse down\nframes 1\nmouse up");
		Assert.NotNull(Find("Rocket(Clone)"));
		// With SelectedGun 3, a press fires a rocket clone along +z, hides the loaded rocket and
		// leaves counterRL at 1.
		Assert.True(Find("Rocket(Clone)").GetComponent<Rigidbody>().velocity.z > 0);
		Assert.False(Find("Rocket").activeSelf);
		Assert.Equal(1, Rotation.counterRL);
		Run("set Cam Transform eulerAngles 0,90,0\nframes 55");
		Assert.True(Find("Rocket").activeSelf && Find("One shot audio") == null);
		// Within 55 frames the rocket is back on the launcher with no one-shot sound. The
		// explosion lies at z 9.5, just short of the wall at z 10.
		Assert.Equal(9.5f, Find("Boom(Clone)").transform.position.z, 1);
		Run("mouse down\nframes 1\nmouse up\nframes 60");
		Assert.Equal(0, Rotation.counterRL);
		Assert.False(Find("Rocket").activeSelf);
		Run("mouse down\nframes 1");
		// With counterRL at 0, another press only plays the empty clip through a one-shot audio
		// object.
		Assert.Equal("empty", Find("One shot audio").GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void MachineGunReloadLocksWeaponChangeAndZoomForFourSeconds()
	{
		Run(Player + "\nframes 60\ncall Cam PlayerRotation ReloadWeapon\ncall Cam PlayerRotation weapon1Script");
		// weapon1Script picks weapon 2, saves it as SelectedGun and shows its current-weapon image
		// even during the reload.
		Assert.True(Rotation.SelWeapon == 2 && PlayerPrefs.GetInt("SelectedGun") == 2 && Find("Cur1").activeSelf);
		Run("set Cam PlayerRotation SelWeapon 1\ncall Cam PlayerRotation changeWeapon\nclick 900 300\nframes 60");
		Assert.True(Find("MG").activeSelf && !Find("TT").activeSelf);
		// While reloading, the change is refused: MG stays shown and countReload reads 60.
		Assert.Equal(60, Rotation.countReload);
		Assert.False(PlayerRotation.isSnipper);
		Run("frames 150\ncall Cam PlayerRotation changeWeapon\nclick 900 300\nframes 60");
		Assert.True(Find("TT").activeSelf && !Find("MG").activeSelf);
		// After 210 frames in all the reload is over. The switch to TT goes through and turns on
		// the sniper zoom at 25 degrees.
		Assert.True(PlayerRotation.isSnipper && Find("Zoom").activeSelf);
		Assert.Equal(25f, Find("Cam").GetComponent<Camera>().fieldOfView);
		Run("set Zoom Slider value 40\ncall Cam PlayerRotation sliderValueChange\ncall Cam PlayerRotation onPointerEnterInSlider");
		Assert.Equal(40f, Find("Cam").GetComponent<Camera>().fieldOfView);
		// The slider value sets the field of view, and pointing into the slider turns MouseLook
		// off until the pointer leaves.
		Assert.False(Find("Cam").GetComponent<MouseLook>().enabled);
		Run("call Cam PlayerRotation onPointerEixtInSlider");
		Assert.True(Find("Cam").GetComponent<MouseLook>().enabled);
	}

	[Fact]
	public void WeaponListSlidesAndSwitchesToTheChosenWeapon()
	{
		Run("prefs SelectedGun 2\n" + Player + "\ncall Cam PlayerRotation weaponBtnScript");
		Assert.Equal("weapon_dialog_in", Find("Weapons").GetComponent<Animator>().state);
		// With weapon 2 selected, the two list buttons show the other weapons, 1 and 3.
		Assert.Equal("1 3", Find("T0").GetComponent<Text>().text + " " + Find("T1").GetComponent<Text>().text);
		Run("call Cam PlayerRotation weapon2Script\nframes 60");
		Assert.Equal(3, Rotation.SelWeapon);
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedGun"));
		Assert.True(Find("RL").activeSelf && Find("Cur2").activeSelf && !Find("Cur1").activeSelf);
		// Picking the third weapon swaps the list to 1 and 2 and puts the rifle image in the
		// second slot.
		Assert.Equal("1 2", Find("T0").GetComponent<Text>().text + " " + Find("T1").GetComponent<Text>().text);
		Assert.Equal("rifle", Find("L1").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void PauseAndGameOverMenusAnswerTheirButtons()
	{
		Run(Player + "\nset - PlayerRotation isPause true\nframes 1");
		Assert.Contains("texture \"game-paused-bg\"", Run("draws"));
		Run("click 400 260\nframes 1");
		Assert.False(PlayerRotation.isPause);
		Run("set Props PlayerProperties playerHealth 0\nframes 1");
		Assert.True(PlayerRotation.isPause);
		Assert.Contains("texture \"game-over-bg\"", Run("draws"));
		Run("click 300 320\nframes 1");
		// Zero player health pauses the game under the game-over screen, and the click at 300,320
		// loads level 1.
		Assert.Equal("1", Engine.Level);
		Run(Player);
		Assert.Equal(800f, Global.currentHealth);
		Run("set - Time timeScale 0\ncall Cam PlayerRotation replayBtnScirpt\nframes 1");
		// replayBtnScirpt loads level 0 even with timeScale at 0.
		Assert.Equal("0", Engine.Level);
	}

	[Fact]
	public void WaveFireShowsInTheHealthTextAndASoldiersDrainToZeroEndsTheGame()
	{
		Run(Player + "\n" + WaveTests.Enemy("E1", -1) + WaveTests.Enemy("E2", 0) + WaveTests.Enemy("E3", 1) + @"set Cam Transform position 0,0,20
obj Shield Player
add Shield Collider
set Shield Collider radius 3
set Shield Transform position 0,1,10
obj AI
add AI CharacterEnemyAI
set AI CharacterEnemyAI SPlayerRotation @Cam
set AI CharacterEnemyAI playerObject @Props
set AI CharacterEnemyAI firstWaypointEnemyArray @E1,@E2,@E3,null,null,null,null,null
frames 102");
		Assert.Equal("Health:159%", Find("Health").GetComponent<Text>().text);
		Object.Destroy(Find("AI"));
		Run(CombatTests.Soldier("TowerEnemy") + "\nset Target Transform position 5,0,0\nset - Global isEnemyHit true\nset - Global currentHealth 1\nframes 2");
		Assert.False(PlayerRotation.isPause);
		Run("frames 8");
		// The soldier's hits bring health down from 1 within ten frames, which pauses the game and
		// sets the selected weapon to 0.
		Assert.True(PlayerRotation.isPause);
		Assert.Equal(0, Rotation.SelWeapon);
	}
}
