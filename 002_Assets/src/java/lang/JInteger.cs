using System;

namespace java.lang
{
	/// <summary>
	/// java.lang.Integer
	/// </summary>
	public static class JInteger
	{
		public static int ParseInt(string s)
		{
			return ParseInt(s, 10);
		}

		/// <summary>Integer.parseInt：符号と radix 進の数字のみ。それ以外は FormatException</summary>
		public static int ParseInt(string s, int radix)
		{
			if(s == null || s.Length == 0){
				throw new FormatException("For input string: \"" + s + "\"");
			}
			int i = (s[0] == '-' || s[0] == '+') ? 1 : 0;
			if(i == s.Length){
				throw new FormatException("For input string: \"" + s + "\"");
			}
			long v = 0;
			for(; i < s.Length; i++){
				int d = Uri.IsHexDigit(s[i]) ? Convert.ToInt32(s[i].ToString(), 16) : 99;
				if(radix <= d){
					throw new FormatException("For input string: \"" + s + "\"");
				}
				v = v * radix + d;
				if(v > 0x80000000L){
					throw new FormatException("For input string: \"" + s + "\"");
				}
			}
			if(s[0] == '-'){
				v = -v;
			}
			if(v > int.MaxValue){
				throw new FormatException("For input string: \"" + s + "\"");
			}
			return (int)v;
		}

		public static string ToString(int i)
		{
			return JString.ValueOf(i);
		}
	}
}
