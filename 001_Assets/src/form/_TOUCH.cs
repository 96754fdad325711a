namespace form
{
	// GameView.AddTouch のタッチ部品 ID
	public enum _TOUCH
	{
		PARTS_SCROLL = 12,	// スクロールバー
	}
}
