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
		/// <summary>ソフトキー 1（事務所画面のラベル「信息」、メニューでは「保存」）</summary>
		public const int キャンセル = 1 << 21;
		/// <summary>ソフトキー 2（ラベル「菜单」、メニューを閉じるのも同じキー。上のバーのタッチ値 22）</summary>
		public const int メニュー = 1 << 22;
		/// <summary>* キー</summary>
		public const int デバッグ = 1 << 10;
	}
}
