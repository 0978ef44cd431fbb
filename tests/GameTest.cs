using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and the game's start values, and drives the game through
/// the host's command reader, as the README's sessions do.
/// </summary>
public abstract class GameTest
{
	protected readonly Host host = new Host();

	protected GameTest()
	{
		Engine.Reset();
		Global.loadDefluatValue();
		Global.totEnemy = Global.checkPoint = Global.gameCash = Global.gunIndex = 0;
		CharacterEnemyAI.isCheckPointsClear = waypoint.isNextPointActive = false;
	}

	/// <summary>Runs host commands, one a line, and returns what they printed.</summary>
	protected string Run(string commands)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { foreach (string line in commands.Split('\n')) host.Run(line); }
		finally { Console.SetOut(old); }
		return output.ToString().Replace("\r", "");
	}

	/// <summary>The gun shop: TruckScript with five guns, its dialogs, texts, sliders and images.</summary>
	protected const string Shop = @"obj Shop
add Shop AudioSource
set Shop AudioSource clip click
obj G0
obj G1
obj G2
obj G3
obj G4
obj NoCash
obj BuyDialog
obj Guns
obj Cash
add Cash Text
obj PriceBox
obj Price Untagged PriceBox
add Price Text
obj BuyBox
obj Buy Untagged BuyBox
add Buy Image
obj Lock
add Lock Image
obj Range
add Range Slider
set Range Slider maxValue 3
call G1 GameObject SetActive false
call G2 GameObject SetActive false
call G3 GameObject SetActive false
call G4 GameObject SetActive false
call NoCash GameObject SetActive false
call BuyDialog GameObject SetActive false
add Shop TruckScript
set Shop TruckScript guns @G0,@G1,@G2,@G3,@G4
set Shop TruckScript noCashDialog @NoCash
set Shop TruckScript buyCarDialog @BuyDialog
set Shop TruckScript gunObjs @Guns
set Shop TruckScript cashText @Cash
set Shop TruckScript priceText @Price
set Shop TruckScript rangeSlider @Range
set Shop TruckScript damageSlider @Range
set Shop TruckScript shotSlider @Range
set Shop TruckScript accuraySlider @Range
set Shop TruckScript lockImage @Lock
set Shop TruckScript buyImage @Buy
frames 1";

	/// <summary>The play scene's HUD: GUI_Script with its bar, texts, screens and cameras.</summary>
	protected const string Hud = @"obj Gui
add Gui AudioSource
set Gui AudioSource clip click
obj Bar
add Bar Image
obj Score
add Score Text
obj Best
add Best Text
obj Health
add Health Text
obj Cash
add Cash Text
obj Failed
obj Paused
obj MenuGui
obj Controls
obj Gun
obj PCam
obj FCam
obj SoundIcon
add SoundIcon Image
call Failed GameObject SetActive false
call Paused GameObject SetActive false
call FCam GameObject SetActive false
add Gui GUI_Script
set Gui GUI_Script healthBar @Bar
set Gui GUI_Script scoreText @Score
set Gui GUI_Script bScoreText @Best
set Gui GUI_Script healthText @Health
set Gui GUI_Script cashText @Cash
set Gui GUI_Script levelFailed @Failed
set Gui GUI_Script pauseGame @Paused
set Gui GUI_Script menuGui @MenuGui
set Gui GUI_Script gameController @Controls
set Gui GUI_Script gunObj @Gun
set Gui GUI_Script pCam @PCam
set Gui GUI_Script fCam @FCam
set Gui GUI_Script soundImage @SoundIcon
set Gui GUI_Script imageTexture on,off
frames 1";

	protected static GameObject Find(string name) { return Engine.Scene.Find(o => o.name == name); }
}
