// Plain stand-in for the Unity engine: the called members, a scene and a frame clock; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;
	/// <summary>
	/// This checks only for null, while Unity's operator also gives false for destroyed objects.
	/// </summary>
	public static implicit operator bool(Object o) => o != null;
	public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();
	public static T[] FindObjectsOfType<T>() where T : Component => GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
	/// <summary>
	/// Unity clones the original with its components and children, but this makes an empty object
	/// with only a name and a position.
	/// </summary>
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => new GameObject(original.name) { transform = { position = position } };
}

public class GameObject : Object
{
	public static List<GameObject> scene = new();
	public List<Component> components = new();
	public string tag;
	public Transform transform;
	bool activeSelf = true;

	public GameObject(string name = "")
	{
		this.name = name;
		scene.Add(this);
		transform = AddComponent<Transform>();
	}

	public GameObject gameObject => this;
	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	/// <summary>
	/// Unity sends OnEnable and OnDisable on SetActive, but this only sets the flag.
	/// </summary>
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		(component as MonoBehaviour)?.Send("OnEnable");
		return component;
	}

	public void SendMessage(string methodName, object value)
	{
		foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			script.Send(methodName, value);
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public T GetComponentInChildren<T>() where T : Component =>
		GameObject.scene.Where(g => g.activeInHierarchy && g.transform.Under(transform)).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
	public bool started;

	public object Send(string methodName, object value = null)
	{
		MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return method?.Invoke(this, method.GetParameters().Length > 0 ? new[] { value } : null);
	}

	public void Invoke(string methodName, float time) => Time.Run(Later(methodName, time));
	public void StartCoroutine(string methodName) => Time.Run((IEnumerator)Send(methodName));

	IEnumerator Later(string methodName, float time)
	{
		yield return new WaitForSeconds(time);
		Send(methodName);
	}
}

public class Transform : Component
{
	public Transform parent;
	public Vector3 position, localScale = new Vector3(1, 1, 1);
	public bool Under(Transform ancestor) => this == ancestor || parent != null && parent.Under(ancestor);
	/// <summary>
	/// This body is empty, while Unity rotates the transform to face the target, so rotation here
	/// never changes.
	/// </summary>
	public void LookAt(Transform target) { }
}

public class Collider : Behaviour { }

public class Camera : Behaviour { public float fieldOfView = 60; }

public class AudioSource : Behaviour
{
	public bool isPlaying;
	public void Play() => isPlaying = true;
	public void Stop() => isPlaying = false;
}

public class NavMeshAgent : Behaviour
{
	public Vector3 destination;
	public void SetDestination(Vector3 target) => destination = target;
}

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
}

public struct Quaternion { public static Quaternion identity; }

public class Mathf { public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1); }

public class WaitForSeconds(float seconds) { public float seconds = seconds; }

public class WaitForEndOfFrame { }

public class Time
{
	public static float deltaTime, time;
	static List<(IEnumerator routine, float resume)> routines = new();

	public static void Run(IEnumerator routine)
	{
		if (routine.MoveNext())
			routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}

	public static void Step(float seconds)
	{
		deltaTime = seconds;
		time += seconds;
		foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>().Where(s => !s.started))
		{
			script.started = true;
			script.Send("Start");
		}
		var due = routines.FindAll(r => time >= r.resume);
		routines.RemoveAll(due.Contains);
		due.ForEach(r => Run(r.routine));
	}

	public static void Reset()
	{
		foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
			script.Send("OnDisable");
		GameObject.scene.Clear();
		routines.Clear();
		PlayerPrefs.values.Clear();
		Application.platform = RuntimePlatform.Android;
		time = 0;
	}
}

public class Debug { public static void Log(object message) => Console.WriteLine(message); }

public enum RuntimePlatform { Android, IPhonePlayer }

public class Application
{
	public static RuntimePlatform platform = RuntimePlatform.Android;
	/// <summary>
	/// Unity opens the URL, but this only prints it to the console.
	/// </summary>
	public static void OpenURL(string url) => Console.WriteLine(url);
}

public class AndroidJNI { public static void AttachCurrentThread() { } }

public class PlayerPrefs
{
	public static Dictionary<string, int> values = new();
	public static int GetInt(string key) => values.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => values[key] = value;
}
