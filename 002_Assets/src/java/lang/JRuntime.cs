using System;

namespace java.lang
{
	/// <summary>java.lang.Runtime 相当（メモリの数字：プロセスのメモリと、そのうちマネージヒープが使っていない分）</summary>
	public class JRuntime
	{
		private static readonly JRuntime instance_ = new JRuntime();

		public static JRuntime GetRuntime()
		{
			return instance_;
		}

		public long TotalMemory()
		{
			return Environment.WorkingSet;
		}

		public long FreeMemory()
		{
			return TotalMemory() - GC.GetTotalMemory(false);
		}
	}
}
