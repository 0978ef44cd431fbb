/*
 * Checks the play HUD built from the Hud scene: score, best, cash and health texts with colour
 * thresholds, and the pause, resume, sound, retry and menu buttons with what they save to
 * PlayerPrefs. It also covers the death sequence, stage gates, the minimap parts and the end
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : GameTest
{
	static string Text(string name) { return Find(name).GetComponent<Text>().text; }

	[Fact]
	public void HudShowsScoreBestCashAndHealthWithItsColour()
	{
		Run("prefs Score 700\n" + Hud + "\nset - Global totEnemy 3\nset - Global gameCash 40\nset - Global currentHealth 400\nframes 1");
		// Score is 100 per kill, so 3 kills give 300. Health of 400 out of 800 shows as 50% and
		// fills half the bar.
		Assert.Equal("300 700 40 50%", Text("Score") + " " + Text("Best") + " " + Text("Cash") + " " + Text("Health"));
		Assert.Equal(0.5f, Find("Bar").GetComponent<Image>().fillAmount, 3);
		Assert.Equal(Color.green, Find("Health").GetComponent<Text>().color);
		Run("set - Global currentHealth 300\nframes 1");
		Assert.Equal(Color.yellow, Find("Health").GetComponent<Text>().color);
		Run("set - Global currentHealth 150\nframes 1");
		Assert.Equal(Color.red, Find("Health").GetComponent<Text>().color);
		// 150 out of 800 is 18.75%, shown as 18 with the fraction dropped.
		Assert.Equal("18%", Text("Health"));
	}

	[Fact]
	public void PauseResumeRetryMenuAndSoundButtons()
	{
		Run(Hud + "\nset - Global gameCash 30\ncall Gui GUI_Script pauseBtnScript");
		Assert.True(Find("Paused").activeSelf && !Find("MenuGui").activeSelf && !Find("Controls").activeSelf && Global.isPause);
		Assert.Equal(0f, Time.timeScale);
		// Pausing writes the current cash to PlayerPrefs.
		Assert.Equal(30, PlayerPrefs.GetInt("Cash"));
		Run("call Gui GUI_Script resumeBtnScript");
		Assert.True(!Find("Paused").activeSelf && Find("MenuGui").activeSelf && !Global.isPause && Global.isControl);
		Assert.Equal(1f, Time.timeScale * AudioListener.volume);
		Run("call Gui GUI_Script soundBtnScript");
		Assert.Equal("False off 0", PlayerPrefs.GetString("Sound") + " " + Find("SoundIcon").GetComponent<Image>().sprite.name + " " + AudioListener.volume);
		Run("call Gui GUI_Script pauseBtnScript\ncall Gui GUI_Script resumeBtnScript");
		// A pause and resume does not bring the volume back while sound is off.
		Assert.Equal(0f, AudioListener.volume);
		Run("call Gui GUI_Script soundBtnScript\nset - Global checkPoint 3\nset - Global currentHealth 10\ncall Gui GUI_Script retryBtnScript\nframes 1");
		// Retry reloads level 2 and restores full health and checkpoint 0.
		Assert.Equal("2", Engine.Level);
		Assert.Equal(800f, Global.currentHealth);
		Assert.Equal(0, Global.checkPoint);
		Run(Hud + "\nset - Global gameCash 5\ncall Gui GUI_Script menuBtnScript\nframes 1");
		Assert.Equal("0", Engine.Level);
		// Menu adds this run's 5 to the 30 saved by the earlier pause, giving 35.
		Assert.Equal(35, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void DeathSwitchesCamerasSavesTheBestScoreAndShowsLevelFailedAfterThreeAndAHalfSeconds()
	{
		Run("prefs Score 200\nprefs Cash 100\n" + Hud + "\nset - Global totEnemy 4\nset - Global gameCash 20\nset - Global currentHealth 0\nframes 1");
		Assert.True(!Find("PCam").activeSelf && Find("FCam").activeSelf && !Find("MenuGui").activeSelf && Global.isPlayerDead && Global.isFailed);
		// 4 kills score 400, which beats the saved best of 200 and replaces it.
		Assert.Equal(400, PlayerPrefs.GetInt("Score"));
		Run("frames 170");
		Assert.False(Find("Failed").activeSelf);
		Run("frames 6");
		// Level failed shows between 171 and 177 frames after death, and the cameras switch back.
		// The run's 20 cash is added to the saved 100.
		Assert.True(Find("Failed").activeSelf && Find("PCam").activeSelf && !Find("FCam").activeSelf);
		Assert.Equal(120, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void EnteringALaterGateHidesTheEarlierStages()
	{
		Run(@"obj S1
obj S2
obj S3
obj Gate3
add Gate3 Collider
set Gate3 Collider isTrigger true
add Gate3 Game_Script
set Gate3 Game_Script levelStage @S1,@S2,@S3
obj Player
add Player Collider
set Player Transform position 10,0,0
frames 1
set Player Transform position 0.5,0,0
frames 1");
		// The player entering Gate3 hides the earlier stages and leaves S3 shown.
		Assert.True(!Find("S1").activeSelf && !Find("S2").activeSelf && Find("S3").activeSelf);
	}

	[Fact]
	public void MinimapDrawsTopRightAndItsPartsMeasure()
	{
		string said = Run(@"obj Map
add Map GUI_Manager
set Map GUI_Manager MiniMapTexture map
frames 1
draws
obj Inner
add Inner RectTransform
set Inner RectTransform sizeDelta 200,150
add Inner InnerMap
call Inner InnerMap getMapRadius
obj Markers
add Markers MarkerGroup
print Markers MarkerGroup MarkerGroupRect
obj Holder
set Holder Transform eulerAngles 0,90,0
obj Arrow Untagged Holder
add Arrow RectTransform
add Arrow MapArrow");
		// The map texture is drawn at 777,3 in a 220 square. InnerMap's radius is half the shorter
		// side: 150 / 2 = 75.
		Assert.Equal("texture \"map\" 777,3,220,220\n75\nMarkers\n", said);
		Find("Arrow").GetComponent<MapArrow>().rotate(Quaternion.Euler(0, 0, 30));
		Assert.Equal(30f, Find("Arrow").transform.eulerAngles.z, 2);
		// In world terms the arrow ends at 30 degrees about z with no yaw, despite its holder's
		// 90-degree yaw.
		Assert.Equal(0f, Find("Arrow").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void EndScreenButtonsLoadTheMenu()
	{
		Run("obj End\nadd End Play_Scene_Object_Script\ncall End Play_Scene_Object_Script replayBtnScript\nframes 1");
		Assert.Equal("0", Engine.Level);
	}
}
