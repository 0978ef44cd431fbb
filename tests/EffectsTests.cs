/*
 * Checks the effect scripts: typed story text, gradient text colours, explosions that break and
 * push nearby objects, impact sounds by speed, flickering lights, trigger-driven visibility and
 * particle splashes. Each test builds objects with host commands, steps frames and reads back
 * component state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest
{
	[Fact]
	public void StoryTextTypesACharacterEveryEightyMilliseconds()
	{
		// The typing component is added while Story is inactive, and mText is set before the
		// object is activated.
		Run("obj Story\nadd Story Text\nadd Story AudioSource\nset Story AudioSource clip key\ncall Story GameObject SetActive false\nadd Story UITypingText\nset Story UITypingText mText Hi!\ncall Story GameObject SetActive true\nframes 3");
		Text text = Find("Story").GetComponent<Text>();
		// Three frames show one character and start the key sound. The fourth frame adds the
		// second character, and twenty more frames finish the string.
		Assert.Equal("H", text.text);
		Assert.True(Find("Story").GetComponent<AudioSource>().isPlaying);
		Run("frames 1");
		Assert.Equal("Hi", text.text);
		Run("frames 20");
		Assert.Equal("Hi!", text.text);
	}

	[Fact]
	public void GradientColoursTheTextFromBottomToTop()
	{
		Run("obj Title\nadd Title RectTransform\nadd Title Text\nadd Title GradienText\nset Title Text text Go");
		var mesh = Find("Title").GetComponent<Text>().mesh;
		// The first two vertices of the text mesh are expected to be opaque black and opaque blue.
		Assert.Equal(new Color32(0, 0, 0, 255).ToString(), mesh[0].color.ToString());
		Assert.Equal(new Color32(0, 0, 255, 255).ToString(), mesh[1].color.ToString());
	}

	[Fact]
	public void BlastsBreakWhatIsNearPushItAndPlayTheirSoundsAndDebrisGo()
	{
		Run(@"prefab Debris
add Debris AudioSource
add Debris playrandomsound
set Debris playrandomsound Sounds thud,crack
add Debris waitAndDestroy
set Debris waitAndDestroy waitTime 1
prefab Blast
add Blast AudioSource
add Blast explosionForce
set Blast explosionForce explodeSounds far,near
obj Bomb
add Bomb Collider
add Bomb explosive
set Bomb explosive spawnobject @Debris
set Bomb explosive explosion @Blast
obj Crate
set Crate Transform position 2,0,0
add Crate Collider
add Crate crate
set Crate crate spawnobject @Debris
obj Lamp
set Lamp Transform position 0,2,0
add Lamp Collider
add Lamp breakablelight
set Lamp breakablelight brokenobject @Debris
obj Barrel
set Barrel Transform position -2,0,0
add Barrel Collider
add Barrel Rigidbody
call Bomb explosive Damage 150
frames 1");
		// Damage 150 sets the bomb off in the same frame. The barrel at -2 on x is pushed further
		// along -x, away from the blast.
		Assert.Null(Find("Bomb"));
		Assert.True(Find("Barrel").GetComponent<Rigidbody>().velocity.x < 0);
		Run("frames 2");
		Assert.Equal("near", Find("Blast(Clone)").GetComponent<AudioSource>().clip.name);
		Assert.True(Find("Crate") == null && Find("Lamp") == null);
		// The crate, the lamp and the bomb each leave one Debris clone, three in all.
		Assert.Equal(3, Engine.Scene.FindAll(o => o.name == "Debris(Clone)").Count);
		Assert.Equal("crack", Find("Debris(Clone)").GetComponent<AudioSource>().clip.name);
		Run("frames 60");
		// With waitTime 1, every debris clone is removed within the next 60 frames.
		Assert.Null(Find("Debris(Clone)"));
	}

	[Fact]
	public void ImpactsPlayASoundOnlyAboveTwoUnitsASecond()
	{
		Run("obj Wall\nadd Wall Collider\nobj Box\nset Box Transform position 0,0,-1.1\nadd Box Collider\nadd Box Rigidbody\nadd Box AudioSource\nadd Box ImpactAudio\nset Box ImpactAudio impactSounds a,b\nset Box Rigidbody velocity 0,0,1\nframes 10");
		// At 1 unit a second the box meets the wall below the two-unit threshold, so no sound
		// starts.
		Assert.False(Find("Box").GetComponent<AudioSource>().isPlaying);
		Run("set Box Transform position 0,0,-1.2\nset Box Rigidbody velocity 0,0,5\nframes 2");
		// At 5 units a second the impact plays one of the listed clips, here b.
		Assert.Equal("b", Find("Box").GetComponent<AudioSource>().clip.name);
		Assert.True(Find("Box").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void LightsFlickerWithinTheirRangeAndTriggersShowWhatIsInside()
	{
		Run("obj Lamp\nadd Lamp Light\nadd Lamp Lightflicker\nframes 1");
		float first = Find("Lamp").GetComponent<Light>().intensity;
		Run("frames 20");
		float later = Find("Lamp").GetComponent<Light>().intensity;
		Assert.InRange(first, 0.5f, 2.5f);
		Assert.InRange(later, 0.5f, 2.5f);
		// Two readings 20 frames apart both stay within 0.5 to 2.5 but differ.
		Assert.NotEqual(first, later);
		Run("obj Room\nadd Room Collider\nset Room Collider isTrigger true\nadd Room VisibleScript\nobj Crate\nset Crate Transform position 5,0,0\nadd Crate Collider\nadd Crate MeshRenderer\nset Crate MeshRenderer enabled false\nframes 1\nset Crate Transform position 0,0,0\nframes 1");
		// Moving the crate into Room's trigger turns its renderer on, and moving it out turns it
		// off again.
		Assert.True(Find("Crate").GetComponent<MeshRenderer>().enabled);
		Run("set Crate Transform position 5,0,0\nframes 1");
		Assert.False(Find("Crate").GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void SplashesSpawnWhereAParticlePassesItsEnergyAndGo()
	{
		Run("prefab Splash\nobj Water\nadd Water ParticleEmitter\nadd Water SplashScript_Legacy\nset Water SplashScript_Legacy splash @Splash\ncall Water ParticleEmitter Emit 1,2,3 0,0,0 1 5 1,1,1,1\ncall Water ParticleEmitter Emit 4,5,6 0,0,0 1 0.5 1,1,1,1\nframes 1");
		// The splash appears at the first particle's position, 1,2,3, and one of the two particles
		// is left after a frame.
		Assert.Equal(new Vector3(1, 2, 3), Find("Splash(Clone)").transform.position);
		Assert.Equal(1, Find("Water").GetComponent<ParticleEmitter>().particleCount);
		Run("frames 30");
		Assert.Null(Find("Splash(Clone)"));
	}
}
