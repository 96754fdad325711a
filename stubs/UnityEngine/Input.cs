// Stand-in for Unity's input: the host queues the touches (type, x, y on the game screen) and key clicks (framework key
// bits) that a player gives; the game's script reads them at the start of each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static readonly Queue<int[]> touches_ = new Queue<int[]>();
		public static readonly Queue<int> keys_ = new Queue<int>();
	}
}
