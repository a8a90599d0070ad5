// Stand-in for the Android plug-in's event namespace, which the scripts only name in a using.
namespace UnionAssets.FLE {
	public delegate void EventHandlerFunction();
}
