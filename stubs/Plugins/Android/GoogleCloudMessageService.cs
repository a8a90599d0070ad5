// Stand-in for the Android plug-in's Google Cloud Messaging service: logs what it is sent.
using UnityEngine;

public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService> {
	public void Init() {
		Debug.Log("[Cloud Messaging] init");
	}
}
