namespace bririlin.unity.ui
{
	/// <summary>
	/// 2D アフィン行列 x' = a x + c y + tx, y' = b x + d y + ty
	/// </summary>
	public class Matrix
	{
		private float a_ = 1, b_, c_, d_ = 1, tx_, ty_;

		/// <summary>単位行列</summary>
		public Matrix()
		{
		}

		private Matrix(float a, float b, float c, float d, float tx, float ty)
		{
			a_ = a; b_ = b; c_ = c; d_ = d; tx_ = tx; ty_ = ty;
		}

		/// <summary>(cx, cy) を中心に拡大する行列</summary>
		public static Matrix Scale(float sx, float sy, float cx, float cy)
		{
			return new Matrix(sx, 0, 0, sy, cx - sx * cx, cy - sy * cy);
		}

		/// <summary>一時的に使う拡大行列</summary>
		public static Matrix ScaleTemporary(float sx, float sy, float cx, float cy)
		{
			return Scale(sx, sy, cx, cy);
		}

		/// <summary>一時的に使う平行移動行列</summary>
		public static Matrix TranslateTemporary(float dx, float dy)
		{
			return new Matrix(1, 0, 0, 1, dx, dy);
		}

		public bool IsIdentity()
		{
			return a_ == 1 && b_ == 0 && c_ == 0 && d_ == 1 && tx_ == 0 && ty_ == 0;
		}

		/// <summary>点を変換する</summary>
		public void MapPoints(ref float x, ref float y)
		{
			float nx = a_ * x + c_ * y + tx_;
			y = b_ * x + d_ * y + ty_;
			x = nx;
		}
	}
}
