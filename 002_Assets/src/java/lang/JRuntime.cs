using System;

namespace java.lang
{
	/// <summary>java.lang.Runtime (memory figures: the process's memory, and what the managed heap does not use of it)</summary>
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
