namespace form
{
	// タッチ値の種類（上位 16bit）。SubForm.SetTouchValue が見る
	public enum TOUCH
	{
		KOTTEI_BASE = 0x20000,	// 行の選択（下位 16bit が行番号）
	}
}
