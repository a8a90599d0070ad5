// Stand-in for the Android plug-in's Google Play games connection: connecting succeeds on a later frame.
using System;
using UnityEngine;

public enum GPConnectionState {
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}

public enum GP_ConnectionResultCode {
	SUCCESS = 0
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived = delegate { };
	public static event Action ActionPlayerConnected = delegate { };
	public static event Action ActionPlayerDisconnected = delegate { };

	/// <summary>
	/// The state never returns to disconnected here, since no way to disconnect is offered. After
	/// the first Connect, later calls do nothing for the rest of the run.
	/// </summary>
	private static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	public static GPConnectionState State {
		get { return state; }
	}

	// Does nothing while connecting or connected.
	public void Connect() {
		if (state != GPConnectionState.STATE_DISCONNECTED) {
			return;
		}
		state = GPConnectionState.STATE_CONNECTING;
		RaiseLater(() => {
			state = GPConnectionState.STATE_CONNECTED;
			Debug.Log("[Google Play] connected");
			ActionConnectionResultReceived(new GooglePlayConnectionResult(true, GP_ConnectionResultCode.SUCCESS));
			ActionPlayerConnected();
		});
	}

	public void connect() {
		Connect();
	}
}

public class GooglePlayConnectionResult {
	public GP_ConnectionResultCode code;

	public GooglePlayConnectionResult(bool isSuccess, GP_ConnectionResultCode code) {
		IsSuccess = isSuccess;
		this.code = code;
	}

	public bool IsSuccess { get; private set; }
}
