namespace form
{
	// ZyuminEnabled の状態
	public enum ZYUMIN
	{
		KEIYAKU = 4,	// バンドと契約中
	}
}
