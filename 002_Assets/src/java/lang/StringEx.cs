namespace java.lang
{
	/// <summary>
	/// java.lang.String のメソッド
	/// </summary>
	public static class StringEx
	{
		public static int Length(string s)
		{
			return s.Length;
		}

		public static char CharAt(string s, int index)
		{
			return s[index];
		}

		public static bool StartsWith(string s, string prefix)
		{
			return StartsWith(s, prefix, 0);
		}

		public static bool StartsWith(string s, string prefix, int offset)
		{
			return 0 <= offset && offset + prefix.Length <= s.Length && string.CompareOrdinal(s, offset, prefix, 0, prefix.Length) == 0;
		}

		/// <summary>Java の substring(begin)</summary>
		public static string SubstringJ(string s, int begin)
		{
			return s.Substring(begin);
		}

		/// <summary>Java の substring(begin, end)</summary>
		public static string SubstringJ(string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}
	}
}
