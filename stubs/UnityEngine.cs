// A plain stand-in for Unity's engine: what src/ uses, and its frame loop (Player). It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine;

#pragma warning disable CS0660, CS0661, CS9113
public class Object
{
	bool destroyed;
	public HideFlags hideFlags;
	public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static void Destroy(Object o)
	{
		o?.destroyed = true;
		// Removal happens at once here, so == null holds straight away; Unity delays Destroy until
		// after the current frame's update loop.
		GameObject.scene.Remove(o as GameObject);
	}
	public static void DestroyImmediate(Object o) => Destroy(o);
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		var clone = new GameObject { tag = original.tag };
		(clone.transform.position, clone.transform.rotation) = (position, rotation);
		// Components after the Transform are shallow copies, so arrays such as colorAnimation stay
		// shared with the original, unlike Unity, which copies serialized arrays.
		foreach (var c in original.components.Skip(1))
			clone.Add((Component)c.MemberwiseClone());
		return clone;
	}
}

public class GameObject : Object
{
	internal static List<GameObject> scene = new();
	internal List<Component> components = new();
	public string tag = "Untagged";
	public Transform transform;
	public GameObject gameObject => this;
	public GameObject()
	{
		transform = AddComponent<Transform>();
		scene.Add(this);
	}
	public T AddComponent<T>() where T : Component, new() => Add(new T());
	internal T Add<T>(T c) where T : Component
	{
		c.gameObject = this;
		components.Add(c);
		return c;
	}
	public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
	public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	public static GameObject FindWithTag(string tag) => scene.Find(g => g.tag == tag);
	public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(g => g.tag == tag).ToArray();
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Component GetComponent(string type) => gameObject.GetComponent(type);
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Transform parent;
	public void Rotate(Vector3 eulerAngles)
	{
		N.Vector3 r = eulerAngles * (MathF.PI / 180);
		rotation = (N.Quaternion)rotation * N.Quaternion.CreateFromYawPitchRoll(r.Y, r.X, r.Z);
	}
}

public class Behaviour : Component
{
	bool on = true;
	public bool enabled { get => on; set { if (on != value) Send((on = value) ? "OnEnable" : "OnDisable"); } }
	/// <summary>
	/// GetMethod finds only public methods, so a private Update or OnGUI is never called here,
	/// unlike Unity.
	/// </summary>
	internal void Send(string message, params object[] args) => GetType().GetMethod(message)?.Invoke(this, args);
}

public class MonoBehaviour : Behaviour
{
	internal bool started;
	internal List<(IEnumerator routine, float due)> routines = new();
	public void StartCoroutine(IEnumerator routine)
	{
		// A yield other than WaitForSeconds is due at once, so a routine started in Update resumes
		// in that frame's coroutine pass, where Unity waits a frame.
		if (routine.MoveNext())
			routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}
}

public class WaitForSeconds(float seconds) { internal float seconds = seconds; }

public static class Player
{
	public static void Frame(float deltaTime)
	{
		Time.deltaTime = Time.smoothDeltaTime = deltaTime;
		Time.time += deltaTime;
		foreach (var s in Scripts().Where(s => !s.started))
		{
			s.started = true;
			s.Send("Start");
		}
		foreach (var s in Scripts())
			s.Send("Update");
		foreach (var s in Scripts(true))
			foreach (var r in s.routines.ToArray())
				if (r.due <= Time.time && s.routines.Remove(r))
					s.StartCoroutine(r.routine);
		foreach (var s in Scripts().Where(s => s.GetComponent<Camera>() != null))
			s.Send("OnRenderImage", new RenderTexture(), new RenderTexture());
		foreach (var s in Scripts())
			s.Send("OnGUI");
	}
	static MonoBehaviour[] Scripts(bool all = false) =>
		GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(s => all || s.enabled).ToArray();
}

public class Camera : Behaviour
{
	public float fieldOfView = 60;
	public DepthTextureMode depthTextureMode;
	public Matrix4x4 worldToCameraMatrix =>
		new Matrix4x4 { m = N.Matrix4x4.CreateFromQuaternion(transform.rotation) * N.Matrix4x4.CreateTranslation(transform.position) }.inverse;
}

public class Material(Shader shader) : Object
{
	Dictionary<string, object> values = new();
	public void SetFloat(string name, float value) => values[name] = value;
	public void SetMatrix(string name, Matrix4x4 value) => values[name] = value;
	public float GetFloat(string name) => (float)values[name];
	public Matrix4x4 GetMatrix(string name) => (Matrix4x4)values[name];
}

public class Shader : Object;
public class RenderTexture : Object;
public class AudioClip : Object;

public static class Graphics
{
	public static Material lastMaterial;
	/// <summary>
	/// Blit only records the material here; nothing is drawn or copied to destination.
	/// </summary>
	public static void Blit(RenderTexture source, RenderTexture destination, Material material) => lastMaterial = material;
}

public static class GUI
{
	public static string clicked;
	public static bool Toggle(Rect position, bool value, string text)
	{
		if (clicked != text)
			return value;
		clicked = null;
		return !value;
	}
}

public struct Rect(float x, float y, float width, float height);

public static class Time { public static float deltaTime, smoothDeltaTime, time; }

public static class Mathf
{
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public struct Vector3(float x, float y, float z)
{
	public float x = x, y = y, z = z;
	public static Vector3 up => new(0, 1, 0);
	public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
	public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
}

public struct Quaternion
{
	public float x, y, z, w;
	public static Quaternion identity => new() { w = 1 };
	public static implicit operator N.Quaternion(Quaternion q) => new(q.x, q.y, q.z, q.w);
	public static implicit operator Quaternion(N.Quaternion q) => new() { x = q.X, y = q.Y, z = q.Z, w = q.W };
}

public struct Matrix4x4
{
	public N.Matrix4x4 m;
	public Matrix4x4 transpose => new() { m = N.Matrix4x4.Transpose(m) };
	public Matrix4x4 inverse => N.Matrix4x4.Invert(m, out var r) ? new() { m = r } : default;
}

public struct Color { public float r, g, b, a; }

public class ParticleAnimator : Component { public Color[] colorAnimation; }
public class ParticleRenderer : Component { public float maxParticleSize; }

public enum HideFlags { None, HideAndDontSave }
public enum DepthTextureMode { None, Depth }

public class RequireComponent(Type type) : Attribute;
public class AddComponentMenu(string menuName) : Attribute;
public class ExecuteInEditMode : Attribute;
public class HideInInspector : Attribute;
