using System;

namespace java.lang
{
	/// <summary>java.lang.System 相当</summary>
	public class JSystem
	{
		public static long CurrentTimeMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		public static void Arraycopy(Array src, int srcPos, Array dest, int destPos, int length)
		{
			Array.Copy(src, srcPos, dest, destPos, length);
		}

		public static void Gc()
		{
			GC.Collect();
		}
	}
}
