/*
 * Builds the demo scene and plays 240 frames of 1/60 s, turning the camera half a degree about y
 * before each Player.Frame. Every 30th frame, half a simulated second, it prints the time, the
 * field of view, whether an "Effect" clone exists beside the original, the blur state, values from
 * the last blitted material and the rotators' quaternion y.
 */
using UnityEngine;

var (camera, blur, speed, constant, timed) = Scene.Build();
for (int frame = 1; frame <= 240; frame++)
{
	// GUI.Toggle flips only on a pending click that carries its label, and it clears that click,
	// so each of these frames toggles once.
	if (frame == 35 || frame == 225)
		GUI.clicked = "Effect On";
	if (frame == 60)
		speed.initializeEffect = true;
	camera.transform.Rotate(new Vector3(0, 0.5f, 0));
	Player.Frame(1 / 60f);
	var m = Graphics.lastMaterial;
	if (frame % 30 == 0)
		System.Console.WriteLine($"{Time.time:0.0}s fov {camera.fieldOfView:0.0}, clone {GameObject.FindGameObjectsWithTag("Effect").Length > 1}, blur {blur.enabled}: {m.GetFloat("_minCameraVelocity"):0.000} {m.GetFloat("_depth")} {m.GetFloat("_smoothTime"):0.0000}, rotations (quaternion y) {constant.transform.rotation.y:0.00} {timed.transform.rotation.y:0.00}");
}

public static class Scene
{
	public static (Camera, FPSTPPHorizontalBlur, SpeedEffect, ConstantRotator, RotateObject1) Build()
	{
		var cam = new GameObject { tag = "MainCamera" };
		var blur = cam.AddComponent<FPSTPPHorizontalBlur>();
		blur.compositeShader = new Shader();
		blur.minCameraVelocity = 5;
		blur.visualizeDepth = true;
		cam.AddComponent<CamGUI>();
		var speed = cam.AddComponent<SpeedEffect>();
		speed.effect = new GameObject { tag = "Effect" };
		speed.effect.AddComponent<ParticleAnimator>();
		speed.effect.AddComponent<ParticleRenderer>();
		speed.effectColor = new[] { new Color { r = 1 }, new Color { b = 1 } };
		speed.effectDuration = 2;
		speed.effectIntensity = EffectIntensity.High;
		var constant = new GameObject().AddComponent<ConstantRotator>();
		constant.mySpeed = new Vector3(0, 1, 0);
		var timed = new GameObject().AddComponent<RotateObject1>();
		timed.rotateSpeed = 90;
		return (cam.AddComponent<Camera>(), blur, speed, constant, timed);
	}
}
