// Stand-in for the Facebook SDK's JSON namespace, which the scripts only name in a using.
namespace Facebook.MiniJSON {
	public static class Json {
	}
}
