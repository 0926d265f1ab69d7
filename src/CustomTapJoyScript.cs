using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CustomTapJoyScript : MonoBehaviour
{
	private static string ENABLE_LOGGING_ANDROID = "enable_logging";
	
	void Start ()
	{
		#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJNI.AttachCurrentThread ();
		}
		#endif

		Dictionary<string, object> connectFlags = new Dictionary<string, object>();
		if (Application.platform == RuntimePlatform.Android) {
			connectFlags.Add (ENABLE_LOGGING_ANDROID, true);
			//Connect
			TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", connectFlags);
		}
	}

	void OnEnable(){
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
	}

	void OnDisable(){
		TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
	}

	public void HandleTapjoyConnectSuccess(){
		Debug.Log ("C#: HandleTapjoyConnectSuccess");
		TapjoyPlugin.ActionComplete ("YOUR_TAPJOY_ACTION_ID");
	}
	
	public void HandleTapjoyConnectFailed(){
		Debug.Log ("C#: HandleTapjoyConnectFailed");
	}
}
