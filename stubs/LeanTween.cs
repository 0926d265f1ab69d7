// Small working replacement for LeanTween, on the engine stand-in's frame clock.
using System;
using System.Collections;
using UnityEngine;

public class LeanTween
{
	/// <summary>
	/// Returns nothing, unlike LeanTween, whose move and scale return an LTDescr.
	/// </summary>
	public static void scale(GameObject target, Vector3 to, float time) => Time.Run(Tween(target.transform.localScale, to, time, v => target.transform.localScale = v));
	public static void move(GameObject target, Vector3 to, float time) => Time.Run(Tween(target.transform.position, to, time, v => target.transform.position = v));

	static IEnumerator Tween(Vector3 from, Vector3 to, float time, Action<Vector3> set)
	{
		float start = Time.time;
		do
		{
			yield return null;
			set(Vector3.Lerp(from, to, (Time.time - start) / time));
		} while (Time.time - start < time);
	}
}
