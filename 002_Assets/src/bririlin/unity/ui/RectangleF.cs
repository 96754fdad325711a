namespace bririlin.unity.ui
{
	/// <summary>
	/// 実数の矩形
	/// </summary>
	public class RectangleF
	{
		public float x_, y_, width_, height_;

		public void Set(float x, float y, float w, float h)
		{
			x_ = x; y_ = y; width_ = w; height_ = h;
		}

		public float Width()
		{
			return width_;
		}

		public float Height()
		{
			return height_;
		}
	}
}
