using System;

namespace bririlin.unity.util
{
	/// <summary>
	/// 文字列ユーティリティ
	/// </summary>
	public static class StringUtil
	{
		/// <summary>区切り文字列で分割する（空の要素も残す）</summary>
		public static string[] Split(string text, string delimiter)
		{
			return text.Split(new string[] { delimiter }, StringSplitOptions.None);
		}

		/// <summary>文字列中の oldStr をすべて newStr に置き換える</summary>
		public static string Replace(string text, string oldStr, string newStr)
		{
			return text.Replace(oldStr, newStr);
		}

		/// <summary>"&lt;0&gt;", "&lt;1&gt;", ... in text replaced by the tab-separated arguments</summary>
		public static string Replace(string text, string args)
		{
			return Replace(text, args.Split('\t'));
		}

		public static string Replace(string text, string[] args)
		{
			for (int i = 0; i < args.Length; i++)
			{
				text = text.Replace("<" + i + ">", args[i]);
			}
			return text;
		}

		/// <summary>str padded with padding to len characters, at the left (right aligned) or at the right</summary>
		public static string FormatString(string str, int len, char padding = ' ', bool right = true)
		{
			return right ? str.PadLeft(len, padding) : str.PadRight(len, padding);
		}

		/// <summary>the lines of a text table in the archive (blank lines dropped); header: the first line holds column titles and is dropped</summary>
		public static string[] LoadStringArray(bririlin.unity.io.JarInflater inflater, string name, bool header)
		{
			java.io.InputStream stream = inflater.GetInputStream(name);
			try
			{
				string[] lines = java.lang.JString.New(StreamUtil.Read(stream)).Replace("\r", "").Split('\n', StringSplitOptions.RemoveEmptyEntries);
				return header ? lines[1..] : lines;
			}
			finally
			{
				stream.Close();
			}
		}
	}
}
