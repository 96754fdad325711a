namespace bririlin.unity.surface
{
	/// <summary>
	/// タッチ領域（GameView.AddTouch で描画中のフレームに登録される）
	/// </summary>
	public class TouchComponent
	{
		/// <summary>領域の種類</summary>
		public int id;
		/// <summary>タップで設定する値（上位 16 ビットが種類）、-1 でなし</summary>
		public int value;
		/// <summary>描いた位置とコマ</summary>
		public int paintX, paintY, paintFrame;
		/// <summary>当たり矩形（画面座標）</summary>
		public int x_, y_, w_, h_;
		public TouchOption option_;
		/// <summary>登録したフォーム</summary>
		public object form_;

		public TouchComponent(int id, int x, int y, int w, int h, int value, TouchOption option, object form)
		{
			this.id = id;
			this.value = value;
			paintX = x_ = x;
			paintY = y_ = y;
			w_ = w;
			h_ = h;
			option_ = option;
			form_ = form;
		}

		/// <summary>点が当たり矩形（margin の時はオプションの余白を含む）の中か</summary>
		public bool Contains(int x, int y, bool margin = true)
		{
			int[] m = option_ == null || !margin ? new int[4] : option_.margin_;
			return x >= x_ - m[0] && x < x_ + w_ + m[1] && y >= y_ - m[2] && y < y_ + h_ + m[3];
		}
	}
}
