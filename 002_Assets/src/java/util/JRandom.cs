using System;

namespace java.util
{
	/// <summary>java.util.Random 相当</summary>
	public class JRandom
	{
		private readonly Random rnd_ = new Random();

		public int NextInt()
		{
			return rnd_.Next(int.MinValue, int.MaxValue);
		}
	}
}
