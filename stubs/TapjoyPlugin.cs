// Plain stand-in for the Tapjoy ad SDK: a connect succeeds when both ids are given.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TapjoyPlugin
{
	public static event Action connectCallSucceeded, connectCallFailed;

	public static void RequestTapjoyConnect(string appId, string secretKey, Dictionary<string, object> flags)
	{
		if (flags.GetValueOrDefault("enable_logging") is true)
			Debug.Log("Tapjoy: connecting " + appId);
		if (string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(secretKey))
			connectCallFailed?.Invoke();
		else
			connectCallSucceeded?.Invoke();
	}

	public static void ActionComplete(string actionId) => Debug.Log("Tapjoy: action complete " + actionId);
}
