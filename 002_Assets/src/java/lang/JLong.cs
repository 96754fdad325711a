namespace java.lang
{
	/// <summary>java.lang.Long</summary>
	public class JLong
	{
		public static long ParseLong(string s)
		{
			return long.Parse(s.Trim());
		}
	}
}
