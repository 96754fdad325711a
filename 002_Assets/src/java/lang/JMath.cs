namespace java.lang
{
	/// <summary>java.lang.Math 相当</summary>
	public class JMath
	{
		public static int Abs(int v)
		{
			return v < 0 ? -v : v;
		}

		public static long Abs(long v)
		{
			return v < 0 ? -v : v;
		}

		public static float Abs(float v)
		{
			return v < 0 ? -v : v;
		}
	}
}
