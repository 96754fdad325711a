namespace bririlin.unity.surface
{
	/// <summary>
	/// タッチした所に出る効果（種類、位置、コマ、横の速さ）。寿命のフレーム数だけ動いて消える
	/// </summary>
	public class TouchEffect
	{
		public const int LIFE = 8;

		public object surface_;
		public int type_, frame_, life_ = LIFE;
		public float x_, y_, vx_;
		public TouchComponent component_;
		public int[] arg_;

		public TouchEffect(object surface, int type, int x, int y, int frame, TouchComponent component)
		{
			surface_ = surface;
			type_ = type;
			x_ = x;
			y_ = y;
			frame_ = frame;
			component_ = component;
		}

		/// <summary>1 フレーム進める。false で寿命が尽きた</summary>
		public bool Update()
		{
			x_ += vx_;
			return --life_ > 0;
		}
	}
}
