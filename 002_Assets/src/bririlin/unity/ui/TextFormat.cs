namespace bririlin.unity.ui
{
	/// <summary>
	/// 日本語以外の表示で使うテキスト書式（フォントサイズ、位置のずれ、配置の上書き）
	/// </summary>
	public class TextFormat
	{
		private int font_, anchor_;
		private float dx_, dy_;

		/// <param name="font">フォントサイズ（-1 で上書きしない）</param>
		/// <param name="anchor">配置（0 で上書きしない）</param>
		public TextFormat(int font, float dx, float dy, int anchor)
		{
			font_ = font; dx_ = dx; dy_ = dy; anchor_ = anchor;
		}

		public int GetFont()
		{
			return font_;
		}

		public float GetX(float x)
		{
			return x + dx_;
		}

		public float GetY(float y)
		{
			return y + dy_;
		}

		public int GetAnchor(int anchor)
		{
			return anchor_ != 0 ? anchor_ : anchor;
		}
	}
}
