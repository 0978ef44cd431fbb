/*
 * Checks the front-end scripts: the main menu's staged buttons, sounds, dialogs and scene calls,
 * and its silence when sound is off. It also covers the loading delay, the scrolling background
 * and the menu helicopter, comparing the host's printed output as text.
 */
using UnityEngine;
using Xunit;

public class FrontEndTests : GameTest
{
	const string Menu = @"obj Menu
add Menu MainMenuScript
add Menu AudioSource
obj Settings
obj Exit
obj GameMenu
obj RemoveAd
obj Play
obj Shop
call Settings GameObject SetActive false
call Exit GameObject SetActive false
call Play GameObject SetActive false
call Shop GameObject SetActive false
set Menu MainMenuScript settingDialog @Settings
set Menu MainMenuScript exitDialog @Exit
set Menu MainMenuScript gameMenu @GameMenu
set Menu MainMenuScript removeAdBtn @RemoveAd
set Menu MainMenuScript btns @Play,@Shop
set Menu MainMenuScript explosion explosion
set Menu MainMenuScript fire fire
set - MainMenuScript playIndex 0";

	[Fact]
	public void MainMenuShowsButtonsInTurnPlaysSoundsAndAnswersItsButtons()
	{
		// After 30 frames the first button is still hidden and the explosion clip is set. One
		// frame later Play appears, and 30 more frames bring Shop with the fire clip.
		Assert.Equal("False\nexplosion\n", Run(Menu + "\nframes 30\nprint Play GameObject activeSelf\nprint Menu AudioSource clip"));
		Assert.Equal("True\nFalse\n", Run("frames 1\nprint Play GameObject activeSelf\nprint Shop GameObject activeSelf"));
		Assert.Equal("True\nfire\n", Run("frames 30\nprint Shop GameObject activeSelf\nprint Menu AudioSource clip"));
		// Escape does nothing while the settings dialog is open. With it closed, Escape opens the
		// exit dialog and hides the game menu.
		Run("call Menu MainMenuScript settingBtnScirpt\nkey Escape\nframes 1");
		Assert.False(Find("Exit").activeSelf);
		Run("call Settings GameObject SetActive false\nkey Escape\nframes 1");
		Assert.True(Find("Exit").activeSelf);
		Assert.False(Find("GameMenu").activeSelf);
		Run("call Menu MainMenuScript noBtnScript");
		Assert.True(Find("GameMenu").activeSelf && !Find("Exit").activeSelf);
		// yes, more and rate are expected to print a quit and then two store-page OpenURL calls,
		// in that order.
		string said = Run("call Menu MainMenuScript yesBtnScript\ncall Menu MainMenuScript moreBtnScirpt\ncall Menu MainMenuScript rateBtnScirpt");
		Assert.Matches("^Application.Quit\nOpenURL https://play.google.com/store/apps/developer\\S+\nOpenURL https://play.google.com/store/apps/details\\S+\n$", said);
		Run("call Menu MainMenuScript callScene 2\nframes 1");
		Assert.Equal("2", Engine.Level);
	}

	[Fact]
	public void MainMenuSoundsWaitWhileSoundIsOff()
	{
		Run("prefs Sound False\n" + Menu + "\nframes 10");
		Assert.False(Find("Menu").GetComponent<AudioSource>().isPlaying);
		// With the saved Sound setting False, the menu plays nothing and the listener volume is 0.
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void LoadingScreenLoadsThePlaySceneOneAndAHalfSecondsAfterStart()
	{
		Run("obj Loading\nadd Loading LoadingScript\nframes 75");
		// 75 frames fall short of the 1.5 seconds, and the 76th frame loads PlayScene.
		Assert.Null(Engine.Level);
		Run("frames 1");
		Assert.Equal("PlayScene", Engine.Level);
	}

	[Fact]
	public void BackgroundOffsetGrowsWithTime()
	{
		Run("obj Bg\nadd Bg MeshRenderer\nadd Bg MoveBackground\nframes 100");
		Assert.Equal(1f, Find("Bg").GetComponent<Renderer>().material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void MenuHelicopterFliesToEachTargetAndWrapsAndItsSoundFollowsTheSetting()
	{
		string said = Run(@"obj T1
set T1 Transform position 5,0,0
obj T2
set T2 Transform position 5,0,5
obj Heli
add Heli AudioSource
set Heli AudioSource clip rotor
add Heli Menu_Heli_Script
set Heli Menu_Heli_Script maxMovementSpeed 1
set Heli Menu_Heli_Script target @T1,@T2
frames 1
print Heli AudioSource isPlaying
frames 80 0.1
print Heli Menu_Heli_Script index
frames 80 0.1
print Heli Menu_Heli_Script index
prefs Sound False
call Heli AudioSource Play
call Heli Menu_Heli_Script heliSound
frames 1
print Heli AudioSource isPlaying");
		// The helicopter reaches T1 and moves to index 1, then wraps to 0 after T2. With Sound set
		// False, heliSound stops the clip that was started just before.
		Assert.Equal("True\n1\n0\nFalse\n", said);
	}
}
