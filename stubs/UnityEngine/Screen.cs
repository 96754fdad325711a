// Stand-in for Unity's screen: the size of the device's screen in pixels (portrait), set by the host.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}
}
