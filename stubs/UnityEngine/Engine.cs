// A plain stand-in for the Unity engine: what the game's scripts call, and the host's handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using N = System.Numerics;

[assembly: InternalsVisibleTo("Tests")]
[assembly: InternalsVisibleTo("Example")]

namespace UnityEngine;

public class Object
{
	public string name;

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject from = original as GameObject ?? ((Component)original).gameObject;
		// The clone starts active even when the original is inactive, unlike Unity, which gives a
		// clone the original's active state.
		GameObject clone = new GameObject(from.name + "(Clone)") { tag = from.tag };
		foreach (Component c in from.components.Where(c => c is not Transform))
		{
			Component copy = (Component)c.MemberwiseClone();
			copy.gameObject = clone;
			clone.components.Add(copy);
		}
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		return original is GameObject ? clone : clone.GetComponent(original.GetType());
	}

	public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));
	public static void DestroyObject(Object obj) => Destroy(obj);
}

public class GameObject : Object
{
	public string tag;
	public bool activeSelf = true;
	public Transform transform;
	internal List<Component> components = new();

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}

	public void SetActive(bool value) => activeSelf = value;
	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}
	public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	public void SendMessage(string methodName, object value = null)
	{
		foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
			script.Call(methodName, value);
	}
	public static GameObject Find(string name) => Engine.scene.Find(g => g.activeSelf && g.name == name);
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
	internal bool started;

	public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

	IEnumerator Repeat(string methodName, float time, float repeatRate)
	{
		for (float wait = time; ; wait = repeatRate)
		{
			yield return new WaitForSeconds(wait);
			Call(methodName);
		}
	}

	internal object Call(string methodName, object value = null)
	{
		// Only public methods are found, so a private Start, Update or message handler never runs
		// here, unlike Unity, which calls them whatever their access.
		var method = GetType().GetMethod(methodName);
		return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
	}
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

	public static Vector3 up => new(0f, 1f, 0f);
	public static Vector3 right => new(1f, 0f, 0f);
	public static Vector3 forward => new(0f, 0f, 1f);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(new(a.x, a.y, a.z), new(b.x, b.y, b.z));
}

public struct Quaternion
{
	const float degree = MathF.PI / 180f;
	N.Quaternion q;

	public static Quaternion identity => new() { q = N.Quaternion.Identity };
	public static Quaternion Euler(float x, float y, float z) => new() { q = N.Quaternion.CreateFromYawPitchRoll(y * degree, x * degree, z * degree) };
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new() { q = N.Quaternion.Slerp(a.q, b.q, t) };
	public static Vector3 operator *(Quaternion rotation, Vector3 point)
	{
		N.Vector3 v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.q);
		return new(v.X, v.Y, v.Z);
	}
}

public static class Time { public static float deltaTime, time, timeScale = 1f; }

public static class Random
{
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public enum KeyCode { A, D, F }

public static class Input
{
	internal static HashSet<KeyCode> held = new(), down = new();

	public static bool GetKey(KeyCode key) => held.Contains(key);
	public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	public static void Press(KeyCode key)
	{
		held.Add(key);
		down.Add(key);
	}
	public static void Release(KeyCode key) => held.Remove(key);
}

public record WaitForSeconds(float seconds);

public class AsyncOperation { public bool isDone = true; }

public class Material : Object { }

public class Renderer : Component { public Material material; }

public class AnimationState { public float speed = 1f; }

public class Animation : Behaviour
{
	Dictionary<string, AnimationState> states = new();
	string playing;

	public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new();
	public void Play(string animation) => playing = animation;
	public void CrossFade(string animation) => playing = animation;
	public bool IsPlaying(string name) => playing == name;
}

public class NavMeshAgent : Behaviour
{
	public Vector3 destination;
	public float speed = 3.5f;

	public void SetDestination(Vector3 target) => destination = target;
}

public class Collider : Component { public bool isTrigger; }

public class CharacterController : Collider
{
	public void Move(Vector3 motion)
	{
		Vector3 position = transform.position + motion;
		// A fixed floor at y 0 here; Unity's CharacterController stops only against colliders.
		position.y = Math.Max(position.y, 0f);
		transform.position = position;
	}
}

public class Rigidbody : Component
{
	public Vector3 velocity;

	/// <summary>
	/// No mass and no gravity here: the force acts as if the mass were 1, while a Unity Rigidbody
	/// falls under gravity by default.
	/// </summary>
	public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force * Time.deltaTime;
}

public class Collision { public GameObject gameObject; }

public static class Application
{
	public static string loadedLevelName, openedURL;
	public static bool quitRequested;

	public static void LoadLevel(string name) => loadedLevelName = name;
	public static AsyncOperation LoadLevelAsync(string name)
	{
		LoadLevel(name);
		return new();
	}
	public static void OpenURL(string url) => openedURL = url;
	public static void Quit() => quitRequested = true;
}

public static class Engine
{
	internal static List<GameObject> scene = new();
	internal static List<(Object obj, float at)> destroys = new();
	static List<(MonoBehaviour owner, IEnumerator routine, float at)> coroutines = new();
	static HashSet<(GameObject, GameObject)> touching = new();

	public static void Reset()
	{
		scene.Clear();
		destroys.Clear();
		coroutines.Clear();
		touching.Clear();
		Time.time = 0f;
		Time.timeScale = 1f;
		Input.held.Clear();
		Input.down.Clear();
		Application.loadedLevelName = Application.openedURL = null;
		Application.quitRequested = false;
	}

	public static void Step(float seconds)
	{
		var waiting = coroutines.ToList();
		Time.deltaTime = seconds * Time.timeScale;
		Time.time += Time.deltaTime;
		var active = scene.Where(g => g.activeSelf).ToList();
		var scripts = active.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
		foreach (MonoBehaviour script in scripts)
		{
			if (!script.started)
			{
				script.started = true;
				// Main is sent here although Unity has no such message, and Awake is never sent.
				script.Call("Main");
				if (script.Call("Start") is IEnumerator routine)
					Run(script, routine);
			}
			script.Call("Update");
		}
		foreach (var c in waiting)
			if (Time.time >= c.at)
			{
				coroutines.Remove(c);
				if (active.Contains(c.owner.gameObject))
					Run(c.owner, c.routine);
			}
		foreach (MonoBehaviour script in scripts)
			script.Call("LateUpdate");
		foreach (GameObject g in active)
		{
			if (g.GetComponent<NavMeshAgent>() is { enabled: true } agent)
			{
				float left = Vector3.Distance(agent.destination, g.transform.position), step = agent.speed * Time.deltaTime;
				g.transform.position = left <= step ? agent.destination : g.transform.position + (agent.destination - g.transform.position) * (step / left);
			}
			if (g.GetComponent<Rigidbody>() is { } body)
				g.transform.position += body.velocity * Time.deltaTime;
		}
		var bodies = active.Where(g => g.GetComponent<Collider>() != null).ToList();
		for (int i = 0; i < bodies.Count; i++)
			for (int j = i + 1; j < bodies.Count; j++)
			{
				GameObject a = bodies[i], b = bodies[j];
				// Any two colliders closer than 1 unit touch, whatever their shape, unlike Unity,
				// which tests the colliders' real shapes.
				if (Vector3.Distance(a.transform.position, b.transform.position) >= 1f)
					touching.Remove((a, b));
				else if (touching.Add((a, b)))
				{
					Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
					bool trigger = ca.isTrigger || cb.isTrigger;
					string message = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
					a.SendMessage(message, trigger ? cb : new Collision { gameObject = b });
					b.SendMessage(message, trigger ? ca : new Collision { gameObject = a });
				}
			}
		foreach (var d in destroys.FindAll(d => Time.time >= d.at))
		{
			destroys.Remove(d);
			if (d.obj is GameObject g)
				scene.Remove(g);
			else if (d.obj is Component c)
				c.gameObject.components.Remove(c);
		}
		Input.down.Clear();
	}

	internal static void Run(MonoBehaviour owner, IEnumerator routine)
	{
		if (routine.MoveNext())
			coroutines.Add((owner, routine, routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time));
	}
}
