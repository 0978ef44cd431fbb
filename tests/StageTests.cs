/*
 * Drives Game_Controller through scripted scenes and checks the result. The Controller script
 * builds the gates, stages, checkpoints, dialogs, weapon icons and cameras the controller is wired
 * to. Each test then feeds in kill counts, player positions or button calls, and checks which
 * objects are active or destroyed and what Global holds.
 */
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	/// <summary>
	/// Stage1, Stage2, Heli1 and Cam2 start inactive, so a test can later assert that they were
	/// switched on; W0 to W3 are children of CW.
	/// </summary>
	const string Controller = @"obj GC
obj Gate1
obj Gate2
obj Gate3
obj Gate4
obj Stage1
obj Stage2
obj Heli1
obj CP0
obj CP1
obj CP2
obj CP3
obj CP4
obj Audio
obj Info
obj MenuGUI
obj Skip
obj Dialog
add Dialog Animation
obj CW
obj W0 Untagged CW
obj W1 Untagged CW
obj W2 Untagged CW
obj W3 Untagged CW
obj List
obj LoadGun
obj Cam1
add Cam1 Camera
obj Cam2
add Cam2 Camera
call Stage1 GameObject SetActive false
call Stage2 GameObject SetActive false
call Heli1 GameObject SetActive false
call Cam2 GameObject SetActive false
add GC Game_Controller
set GC Game_Controller stage1Gate @Gate1
set GC Game_Controller stage2Gate @Gate2
set GC Game_Controller stage3Gate @Gate3
set GC Game_Controller stage4Gate @Gate4
set GC Game_Controller levelStage @Stage1,@Stage2
set GC Game_Controller heliCopterObj @Heli1
set GC Game_Controller checkPoints @CP0,@CP1,@CP2,@CP3,@CP4
set GC Game_Controller audioObj @Audio
set GC Game_Controller infoDialog @Info
set GC Game_Controller menuGUI @MenuGUI
set GC Game_Controller skipObj @Skip
set GC Game_Controller weaponDialog @Dialog
set GC Game_Controller cWeapon @CW
set GC Game_Controller weaponList @List
set GC Game_Controller loadGun @LoadGun
set GC Game_Controller cam1 @Cam1
set GC Game_Controller cam2 @Cam2
frames 1";

	[Fact]
	public void KillsOpenEachStageInTurnAndCheckpointFourBringsTheHelicopters()
	{
		Run(Controller);
		// At startup only the first checkpoint is shown, the info dialog is up with the menu
		// hidden, and W2 is the weapon icon shown.
		Assert.True(Find("CP0").activeSelf && !Find("CP1").activeSelf && Global.isDialog && !Find("MenuGUI").activeSelf);
		Assert.True(Find("W2").activeSelf && !Find("W1").activeSelf);
		// Two kills followed by closing the dialog open stage one: the checkpoint becomes 1, the
		// kill count is zeroed, Gate1 is destroyed and CP1 replaces CP0.
		Run("set - Global totEnemy 2\nframes 1\ncall GC Game_Controller closeBtnScript");
		Assert.Equal(1, Global.checkPoint);
		Assert.Equal(0, Global.totEnemy);
		Assert.True(Find("Gate1") == null && Find("Gate2") != null && Find("CP1").activeSelf && !Find("CP0").activeSelf);
		Assert.True(Find("Stage1").activeSelf && !Find("Info").activeSelf && Find("MenuGUI").activeSelf && !Global.isDialog);
		// 29 kills fall one short of opening the next stage.
		Run("set - Global totEnemy 29\nframes 1");
		Assert.Equal(1, Global.checkPoint);
		// Kill counts of 30, then 10, then 9 advance the checkpoint one step each, from 1 to 4,
		// destroying Gate4 while the helicopter stays hidden.
		Run("set - Global totEnemy 30\nframes 1\nset - Global totEnemy 10\nframes 1\nset - Global totEnemy 9\nframes 1");
		Assert.Equal(4, Global.checkPoint);
		Assert.True(Find("Gate4") == null && !Find("Heli1").activeSelf);
		// 22 more kills reach checkpoint 5, which shows Heli1 and CP4.
		Run("set - Global totEnemy 22\nframes 1");
		Assert.Equal(5, Global.checkPoint);
		Assert.True(Find("Heli1").activeSelf && Find("CP4").activeSelf);
	}

	[Fact]
	public void ArrivalSwitchesCamerasNearTheHelicopterAndHandsOverOnLanding()
	{
		// The player starts hidden at x 100, and at that distance Cam1 stays the active camera.
		Run("obj Player\nobj Heli\nset Player Transform position 100,0,0\ncall Player GameObject SetActive false\n" + Controller + "\nset GC Game_Controller player @Player\nset GC Game_Controller heli @Heli\ncall Info GameObject SetActive false\nframes 1");
		Assert.True(Find("Cam1").activeSelf && !Find("Cam2").activeSelf);
		// At x 40 the view moves to Cam2 and the player stays hidden.
		Run("set Player Transform position 40,0,0\nframes 1");
		Assert.True(!Find("Cam1").activeSelf && Find("Cam2").activeSelf && !Find("Player").activeSelf);
		// At x 5 the player is shown again, with Info up and Skip gone; sixty frames later the
		// helicopter and Cam2 are destroyed.
		Run("set Player Transform position 5,0,0\nframes 1");
		Assert.True(Find("Player").activeSelf && Find("Info").activeSelf && !Find("Skip").activeSelf);
		Run("frames 60");
		Assert.True(Find("Heli") == null && Find("Cam2") == null);
	}

	[Fact]
	public void SkipHandsOverAtOnce()
	{
		// Calling skipBtnScript before the first frame gives the landed end state without moving
		// the player.
		Run("obj Player\nobj Heli\nset Player Transform position 100,0,0\ncall Player GameObject SetActive false\n" + Controller + "\nset GC Game_Controller player @Player\nset GC Game_Controller heli @Heli\ncall GC Game_Controller skipBtnScript\nframes 1");
		Assert.True(Find("Player").activeSelf && Find("Heli") == null && Find("Cam2") == null && !Find("Skip").activeSelf);
	}

	[Fact]
	public void WeaponChoiceSlidesTheDialogShowsTheGunAndSwitchesThePlayersWeapon()
	{
		// One Animator on Player fills all three animator fields, and PlayerRotation's updates are
		// disabled.
		Run(@"obj Player
add Player PlayerRotation
set Player PlayerRotation enabled false
obj Props
add Props PlayerProperties
obj MG
obj TT
obj RL
set Props PlayerProperties GunMachine @MG
set Props PlayerProperties GunTT @TT
set Props PlayerProperties RL @RL
set Player PlayerRotation SPlayerProperties @Props
add Player Animator
set Player PlayerRotation rifleAnimator @Player
set Player PlayerRotation pistorlAnimator @Player
set Player PlayerRotation rlAnimator @Player
" + Controller + "\ncall GC Game_Controller weaponBtnScript");
		Animation dialog = Find("Dialog").GetComponent<Animation>();
		Assert.True(dialog.IsPlaying("weapon_dialog_in"));
		// Choosing weapon 3 moves the icon from W2 to W3, shows only the RL gun and makes it the
		// gun hit point.
		Run("call GC Game_Controller selectGunScript 3\nframes 60");
		Assert.True(dialog.IsPlaying("weapon_dialog_out"));
		Assert.True(Find("W3").activeSelf && !Find("W2").activeSelf);
		Assert.Equal(3, Find("Player").GetComponent<PlayerRotation>().SelWeapon);
		Assert.True(Find("RL").activeSelf && !Find("MG").activeSelf && !Find("TT").activeSelf);
		Assert.Same(Find("RL"), Global.gunHitPoint);
	}
}
