namespace bririlin.unity.graph
{
	/// <summary>
	/// 補間
	/// </summary>
	public static class Graph
	{
		/// <summary>
		/// start から end へ frames フレームで動く値の time フレーム目。rate（-100～100）が正なら終わりへ向けて減速、負なら加速
		/// </summary>
		public static int Easing(int start, int end, int frames, int time, int rate)
		{
			float t = time <= 0 ? 0 : time >= frames ? 1 : (float)time / frames;
			float curve = rate >= 0 ? t * (2 - t) : t * t;
			float f = t + (curve - t) * System.Math.Abs(rate) / 100;
			return start + (int)((end - start) * f);
		}

		/// <summary>始点 (sx, sy)、制御点 (px, py)、終点 (gx, gy) の 2 次ベジェ曲線の t / 4096 の点を point[0], point[1] へ</summary>
		public static void Bezier(int sx, int sy, int px, int py, int gx, int gy, int t, int[] point)
		{
			long u = 4096 - t;
			point[0] = (int)((u * u * sx + 2 * u * t * px + (long)t * t * gx) / (4096 * 4096));
			point[1] = (int)((u * u * sy + 2 * u * t * py + (long)t * t * gy) / (4096 * 4096));
		}
	}
}
