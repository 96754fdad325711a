using bririlin.unity.util;

namespace bririlin.unity.system
{
	/// <summary>
	/// フレームワークの表示テキスト
	/// </summary>
	public static class BririlinText
	{
		/// <summary>今の言語のテキスト</summary>
		public static string LT(string text)
		{
			return Language.TranslateText(text, false);
		}

		/// <summary>今の言語のテキストの "&lt;0&gt;", "&lt;1&gt;" ... をタブ区切りの args で置き換える</summary>
		public static string LT(string text, object args)
		{
			return StringUtil.Replace(LT(text), args.ToString());
		}
	}
}
