namespace java.lang
{
	/// <summary>java.lang.Long 相当</summary>
	public class JLong
	{
		public static long ParseLong(string s)
		{
			return long.Parse(s.Trim());
		}
	}
}
