// Stand-in for the Facebook SDK: initialises at once, nobody is logged in, a feed share succeeds without a post id.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity {
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result);

	public static class FB {
		private static bool initialized = false;
		private static HideUnityDelegate hideUnity = null;
		private static FacebookDialog dialog = null;

		public static bool IsInitialized {
			get { return initialized; }
		}

		public static bool IsLoggedIn {
			get { return false; }
		}

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
			initialized = true;
			hideUnity = onHideUnity;
			Debug.Log("[Facebook] initialised");
			if (onInitComplete != null) {
				onInitComplete();
			}
		}

		public static void ActivateApp() {
			Debug.Log("[Facebook] app activated");
		}

		// The share dialog hides the game for a frame, then answers the callback.
		public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback) {
			Debug.Log("[Facebook] share dialog: " + linkName + " - " + linkCaption + " - " + linkDescription + " " + link);
			if (dialog == null) {
				GameObject go = new GameObject("Facebook");
				dialog = go.AddComponent<FacebookDialog>();
				UnityEngine.Object.DontDestroyOnLoad(go);
			}
			if (hideUnity != null) {
				hideUnity(false);
			}
			dialog.StartCoroutine(Share(callback));
		}

		private static IEnumerator Share(FacebookDelegate<IShareResult> callback) {
			yield return null;
			Debug.Log("[Facebook] shared");
			if (hideUnity != null) {
				hideUnity(true);
			}
			if (callback != null) {
				callback(new ShareResult());
			}
		}
	}

	public interface ILoginResult {
	}

	public interface IShareResult {
		bool Cancelled { get; }
		string Error { get; }
		string PostId { get; }
	}

	// A share that succeeded without a post id.
	internal class ShareResult : IShareResult {
		public bool Cancelled { get { return false; } }
		public string Error { get { return null; } }
		public string PostId { get { return null; } }
	}

	// Nobody logs in here, so there is no current token.
	public class AccessToken {
		public static AccessToken CurrentAccessToken {
			get { return null; }
		}

		public string UserId { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }
	}

	// Runs the share dialog's frames.
	internal class FacebookDialog : MonoBehaviour {
	}
}
