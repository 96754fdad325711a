namespace bririlin.unity.surface
{
	/// <summary>
	/// タッチイベント：種類、画面の位置、前の位置からの移動量、触れているタッチ領域
	/// </summary>
	public class TouchEvent
	{
		public const int TYPE_DOWN = 0;
		public const int TYPE_UP = 1;
		public const int TYPE_CLICK = 5;
		public const int TYPE_GRID_DRAG = 8;

		public int type;
		public int x, y;
		public float dx, dy;
		public TouchComponent component;

		public TouchEvent(int type, int x, int y, float dx, float dy, TouchComponent component)
		{
			this.type = type;
			this.x = x;
			this.y = y;
			this.dx = dx;
			this.dy = dy;
			this.component = component;
		}
	}
}
