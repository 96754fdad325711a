// Stand-in for the framework's image (bririlin.unity.ui.Image, a texture on the device): a blank image that only
// knows its size; drawing it goes to the Graphics stand-in's record.
namespace bririlin.unity.ui
{
	public class Image
	{
		private int width_, height_;

		public Image(int width, int height)
		{
			width_ = width;
			height_ = height;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}

		public void Dispose()
		{
		}

		public override string ToString()
		{
			return "img" + width_ + "x" + height_;
		}
	}
}
