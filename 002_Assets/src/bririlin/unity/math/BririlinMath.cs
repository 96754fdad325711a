namespace bririlin.unity.math
{
	public static class BririlinMath
	{
		/// <summary>点 (px, py) が矩形 (x, y, w, h) の中か</summary>
		public static bool CheckHitPointRect(int px, int py, int x, int y, int w, int h)
		{
			return px >= x && px < x + w && py >= y && py < y + h;
		}
	}
}
