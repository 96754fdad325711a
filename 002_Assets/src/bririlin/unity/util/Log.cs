using System;

namespace bririlin.unity.util
{
	/// <summary>デバッグログ（Unity のコンソール）：標準エラーに書く</summary>
	public class Log
	{
		public static void Info(object msg, object detail = null)
		{
			Console.Error.WriteLine(detail == null ? "" + msg : msg + " " + detail);
		}

		public static void Print(string msg)
		{
			Console.Error.WriteLine(msg);
		}
	}
}
