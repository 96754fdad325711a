namespace bririlin.unity.ui
{
	/// <summary>
	/// キーの名前（Canvas のキーのビット）
	/// </summary>
	public static class KeyCode
	{
		public const int 上 = Canvas.CK_UP;
		public const int 下 = Canvas.CK_DOWN;
		public const int 左 = Canvas.CK_LEFT;
		public const int 右 = Canvas.CK_RIGHT;
		public const int 決定 = Canvas.CK_ENTER;
		public const int キャンセル = Canvas.CK_DEL;
		/// <summary>ソフトキー 1</summary>
		public const int メニュー = 1 << 21;
		/// <summary>* キー</summary>
		public const int デバッグ = 1 << 10;
	}
}
