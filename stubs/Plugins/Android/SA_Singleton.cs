// Stand-in for the Android plug-in's singleton base: one kept object per manager type, made on first use.
using System;
using System.Collections;
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	// No initializer on purpose: a generic type's statics can't be re-run by the host's reset, and a
	// destroyed instance compares equal to null, so the next call makes a new one.
	private static T _instance;

	public static T Instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject(typeof(T).Name);
				_instance = go.AddComponent<T>();
				DontDestroyOnLoad(go);
			}
			return _instance;
		}
	}

	public static T instance {
		get { return Instance; }
	}

	// The plug-in answers asynchronously: raise is called on a later frame.
	protected void RaiseLater(Action raise) {
		StartCoroutine(Later(raise));
	}

	private IEnumerator Later(Action raise) {
		yield return null;
		raise();
	}
}
