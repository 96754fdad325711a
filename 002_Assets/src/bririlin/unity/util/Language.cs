namespace bririlin.unity.util
{
	/// <summary>
	/// 言語システム
	/// </summary>
	public static class Language
	{
		/// <summary>現在の言語コード（"ja", "en", ...）。ホストが設定する</summary>
		public static string Code_ = "ja";

		public static bool Japanese()
		{
			return Code_ == "ja";
		}

		public static bool English()
		{
			return Code_ == "en";
		}

		/// <summary>
		/// テキストを現在の言語に翻訳する。このゲームは自身の言語のテキストだけを持つので、そのまま返す
		/// </summary>
		public static string TranslateText(string text, bool tag)
		{
			return text;
		}
	}
}
