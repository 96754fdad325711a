namespace bririlin.unity.ui
{
	/// <summary>
	/// テキスト中の &lt;pic=KEY&gt; で描くスプライト
	/// </summary>
	public class Pictograph
	{
		public string Key;
		public Seb Seb;
		/// <summary>フレーム（-1 でアニメーション）</summary>
		public int Frame;
		public int Wait;
		public int X, Y;
		public int Margin;
		public Matrix Transform = new Matrix();

		public Pictograph(string key, Seb seb, int frame, int wait, int x, int y, int margin)
		{
			Key = key; Seb = seb; Frame = frame; Wait = wait; X = x; Y = y; Margin = margin;
		}
	}
}
