// A plain stand-in for the Unity engine: only the members the scripts call, and Engine, the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class AddComponentMenu : Attribute {
	public AddComponentMenu(string menuName) { }
}

/// <summary>
/// Empty in this stub, while Unity's Color holds r, g, b and a values.
/// </summary>
public struct Color { }

public class WaitForSeconds(float seconds) {
	public float seconds = seconds;
}

public class Object {
	/// <summary>
	/// Only a null test in this stub, while Unity's operator also gives false for an object that
	/// has been destroyed.
	/// </summary>
	public static implicit operator bool(Object o) => o is not null;
	public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target);
}

public class GameObject : Object {
	public Transform transform;
	internal List<Component> components = new();

	public GameObject() {
		Engine.objects.Add(this);
		transform = AddComponent<Transform>();
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public Component AddComponent(Type type) {
		var c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		Engine.Call(c, "Awake");
		return c;
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = N.Quaternion.Identity;

	// Degrees, 0 to 360, in Unity's order: z, then x, then y.
	public Vector3 eulerAngles {
		get {
			Vector3 f = rotation * Vector3.forward, u = rotation * Vector3.up, r = rotation * new Vector3(1, 0, 0);
			return new Vector3(Degrees(Math.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));
		}
	}

	static float Degrees(double radians) => ((float)(radians / Mathf.Deg2Rad) % 360 + 360) % 360;

	public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

	public void Translate(Vector3 translation) => position += rotation * translation;
}

public class MonoBehaviour : Component {
	internal bool started;
	List<(IEnumerator routine, double due)> routines = new();

	public static void print(object message) => Debug.Log(message);

	// Runs to its first yield; Engine resumes it.
	public void StartCoroutine(IEnumerator routine) {
		if (routine.MoveNext()) {
			routines.Add((routine, Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}

	internal void Resume() {
		foreach (var r in routines.ToList()) {
			if (Engine.time + 1e-4 >= r.due) {
				routines.Remove(r);
				StartCoroutine(r.routine);
			}
		}
	}

	public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

	IEnumerator Repeat(string methodName, float time, float repeatRate) {
		yield return new WaitForSeconds(time);
		while (true) {
			Engine.Call(this, methodName);
			yield return new WaitForSeconds(repeatRate);
		}
	}
}

public class Animator : Component {
	/// <summary>
	/// Only logs the trigger name in this stub, while Unity's sets a trigger parameter on the
	/// animator's controller.
	/// </summary>
	public void SetTrigger(string name) => Debug.Log("SetTrigger " + name);
}

public struct Vector3 {
	public float x, y, z;
	public static readonly Vector3 forward = new Vector3(0, 0, 1), up = new Vector3(0, 1, 0), down = new Vector3(0, -1, 0);

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
	public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	public static Vector3 operator +(Vector3 a, Vector3 b) => N.Vector3.Add(a, b);
	public static Vector3 operator -(Vector3 a, Vector3 b) => N.Vector3.Subtract(a, b);
	public static Vector3 operator -(Vector3 a) => -(N.Vector3)a;
	public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
	public Vector3 normalized => N.Vector3.Normalize(this);
	public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
	public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion {
	N.Quaternion q;

	public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { q = q };
	public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point, rotation.q);
	public static Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1));

	public static Quaternion LookRotation(Vector3 forward) => N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -forward, N.Vector3.UnitY));

	// Opposite directions take half a turn.
	public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
		N.Vector3 a = fromDirection.normalized, b = toDirection.normalized, axis = N.Vector3.Cross(a, b);
		float dot = N.Vector3.Dot(a, b);
		if (dot < -0.9999f) {
			axis = N.Vector3.Cross(a, Math.Abs(a.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY);
		}
		return N.Quaternion.Normalize(new N.Quaternion(axis, 1 + dot));
	}
}

public static class Mathf {
	public const float Deg2Rad = (float)Math.PI / 180;
	public static float Cos(float f) => MathF.Cos(f);
	public static float Sin(float f) => MathF.Sin(f);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	public static float LerpAngle(float a, float b, float t) => Lerp(a, a + ((b - a) % 360 + 540) % 360 - 180, t);
}

public static class Time {
	/// <summary>
	/// A constant in this stub, while Unity's deltaTime is the time the last frame took and varies
	/// from frame to frame.
	/// </summary>
	public const float deltaTime = 0.02f;
}

public static class Input {
	static string held = "", last = "";
	public static string inputString = "";
	public static bool anyKeyDown => inputString != "";
	public static bool GetKey(string name) => held.Contains(name);

	// The host names the keys held from the next frame on, a character each.
	public static void Hold(string keys) => held = keys;

	internal static void Next() {
		inputString = new string(held.Where(c => !last.Contains(c)).ToArray());
		last = held;
	}
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Random {
	static System.Random random = new();
	public static int Range(int min, int max) => random.Next(min, max);
}

public static class Application {
	/// <summary>
	/// Plain fields in this stub: setting targetFrameRate changes no frame timing, unlike Unity.
	/// </summary>
	public static int targetFrameRate, loadedLevel;

	// No scenes here: only the objects passed to DontDestroyOnLoad stay.
	public static void LoadLevel(int index) {
		loadedLevel = index;
		Engine.objects.RemoveAll(o => !Engine.kept.Contains(o));
	}
}

// The engine's own part: the frame loop, at Unity's fixed step.
public static class Engine {
	internal static List<GameObject> objects = new();
	internal static HashSet<Object> kept = new();
	internal static double time;

	public static void Play(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) {
			Frame();
		}
	}

	public static void Frame() {
		Input.Next();
		Each(b => { if (!b.started) { b.started = true; Call(b, "Start"); } });
		Each(b => Call(b, "FixedUpdate"));
		Each(b => Call(b, "Update"));
		Each(b => b.Resume());
		Each(b => Call(b, "LateUpdate"));
		time += Time.deltaTime;
	}

	static void Each(Action<MonoBehaviour> action) {
		foreach (var b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()) {
			action(b);
		}
	}

	internal static void Call(object target, string methodName) => target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
}
