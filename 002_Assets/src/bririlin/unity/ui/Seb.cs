using bririlin.unity.io;

namespace bririlin.unity.ui
{
	/// <summary>
	/// スプライト：img[imageIndex] を横に並んだ frames 枚の width x height のコマとして描く
	/// </summary>
	public class Seb
	{
		/// <summary>このスプライトを持つリソース（画像の持ち主）</summary>
		public ResourceManager manager_;
		private int frames_, width_, height_, image_, frame_;

		public Seb(int frames, int width, int height, int imageIndex)
		{
			frames_ = frames;
			width_ = width;
			height_ = height;
			image_ = imageIndex;
		}

		public int GetMaxFrame()
		{
			return frames_;
		}

		/// <summary>アニメーションを 1 コマ進める</summary>
		public void Frame()
		{
			frame_ = (frame_ + 1) % frames_;
		}

		/// <summary>全コマを囲む矩形 x, y, w, h</summary>
		public int[] GetBoundingRect()
		{
			return new int[] { 0, 0, width_, height_ };
		}

		public short[] GetBoundingRect(int frame)
		{
			return new short[] { 0, 0, (short)width_, (short)height_ };
		}

		/// <summary>コマのスプライト：[1] 画像番号 [2..5] 元の x, y, w, h [6,7] ずらし [10] 合成 [11] 色</summary>
		public int[][] GetSprites(int frame)
		{
			return new int[][] { new int[] { 0, image_, frame * width_, 0, width_, height_, 0, 0, 0, 0, 0, 0 } };
		}

		/// <summary>コマ frame の index 番目のスプライト（中身は GetSprites と同じ）</summary>
		public int[] GetSprite(int frame, int index)
		{
			return GetSprites(frame)[index];
		}

		/// <summary>コマ frame を描く（flip：-1 でそのまま）</summary>
		public void DrawFrame(Graphics g, float x, float y, Image[] img, int frame, int flip)
		{
			if(flip != -1) g.SetFlipMode(flip);
			g.DrawImage(img[image_], x, y, frame * width_, 0, width_, height_);
			if(flip != -1) g.SetFlipMode(0);
		}

		/// <summary>今のコマを描く</summary>
		public void Draw(Graphics g, float x, float y, Image[] img, int flip)
		{
			DrawFrame(g, x, y, img, frame_, flip);
		}
	}
}
