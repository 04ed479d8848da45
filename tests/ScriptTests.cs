/*
 * xUnit tests run the scene from Scene.Build through the engine's frame loop in 0.1 s frames, with
 * an optional simulated toggle click. The scene, Time.time and Graphics.lastMaterial are static
 * and shared across tests.
 */
using UnityEngine;
using Xunit;

// One class: the scene is static.
public class ScriptTests
{
	Camera cam;
	FPSTPPHorizontalBlur blur;
	SpeedEffect speed;
	ConstantRotator constant;
	RotateObject1 timed;

	public ScriptTests()
	{
		// Every object Build makes carries one of these tags, and Destroy takes it out of
		// GameObject.scene, so the previous test's objects get no more frames.
		foreach (var tag in new[] { "Untagged", "MainCamera", "Effect" })
			foreach (var g in GameObject.FindGameObjectsWithTag(tag))
				Object.Destroy(g);
		(cam, blur, speed, constant, timed) = Scene.Build();
	}

	static void Play(int frames, string click = null)
	{
		GUI.clicked = click;
		for (int i = 0; i < frames; i++)
			Player.Frame(0.1f);
	}

	[Fact]
	public void ToggleSwitchesTheBlur()
	{
		Play(2);
		Assert.False(blur.enabled);
		Play(2, "Effect On");
		var material = Graphics.lastMaterial;
		Assert.True(blur.enabled && material != null);
		Play(1, "Effect On");
		// Object's == treats a destroyed object as null, so this expects switching the blur off to
		// destroy its material.
		Assert.True(!blur.enabled && material == null);
		Play(2, "Effect On");
		Assert.True(Graphics.lastMaterial != null);
	}

	[Fact]
	public void BlurFeedsViewsAndSettings()
	{
		Play(1, "Effect On");
		var previous = cam.worldToCameraMatrix.transpose;
		cam.transform.Rotate(new Vector3(0, 10, 0));
		Play(1);
		var material = Graphics.lastMaterial;
		Assert.Equal(previous, material.GetMatrix("_viewprev"));
		Assert.Equal(cam.worldToCameraMatrix.transpose.inverse, material.GetMatrix("_view"));
		// Build set minCameraVelocity to 5, and the material is expected to hold 5 / 1000.
		Assert.Equal(0.005, material.GetFloat("_minCameraVelocity"), 6);
		Assert.Equal(1, material.GetFloat("_depth"));
		Assert.Equal(DepthTextureMode.Depth, cam.depthTextureMode);
		blur.visualizeDepth = false;
		Play(1);
		Assert.Equal(0, material.GetFloat("_depth"));
	}

	[Fact]
	public void SpeedEffectShowsOneCloneForItsDuration()
	{
		cam.transform.position = new Vector3(1, 2, 3);
		Play(1);
		speed.initializeEffect = true;
		Play(2);
		var clone = GameObject.FindGameObjectsWithTag("Effect")[1];
		Assert.Equal(cam.transform.position, clone.transform.position);
		Assert.Same(cam.transform, clone.transform.parent);
		Assert.Same(speed.effectColor, clone.GetComponent<ParticleAnimator>().colorAnimation);
		Assert.True(cam.fieldOfView > 60);
		speed.initializeEffect = true;
		// At 0.1 s a frame, the 2 s effectDuration lasts about 20 frames; after 19 the count is
		// still two, so the second trigger adds no clone.
		Play(17);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Effect").Length);
		Play(3);
		var widest = cam.fieldOfView;
		Play(3);
		Assert.True(clone == null && cam.fieldOfView < widest);
	}

	[Theory]
	[InlineData(EffectIntensity.Low, 0.001f)]
	[InlineData(EffectIntensity.Medium, 0.005f)]
	[InlineData(EffectIntensity.High, 0.01f)]
	public void IntensitySetsParticleSize(EffectIntensity intensity, float size)
	{
		speed.effectIntensity = intensity;
		Play(1);
		Assert.Equal(size, speed.effect.GetComponent<ParticleRenderer>().maxParticleSize);
	}

	[Fact]
	public void RotatorsTurn()
	{
		constant.mySpeed = new Vector3(0, 90, 0);
		timed.rotateSpeed = 180;
		Player.Frame(0.25f);
		Player.Frame(0.75f);
		// A quaternion y of 1 is a half turn about y: two frames of 90 for the constant rotator,
		// and 180 per second over 0.25 + 0.75 s for the timed one.
		Assert.Equal(1, constant.transform.rotation.y, 4);
		Assert.Equal(1, timed.transform.rotation.y, 4);
	}
}
