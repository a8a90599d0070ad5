// Stand-in for the Android plug-in's message box: a native dialog that closes on any answer.
public class AndroidMessage {
	public static AndroidMessage Create(string title, string message) {
		return Create(title, message, "Ok");
	}

	public static AndroidMessage Create(string title, string message, string ok) {
		AndroidMessage dialog = new AndroidMessage();
		NativeDialog.Open(title + ": " + message + "  [" + ok + "]", answer => { });
		return dialog;
	}
}
