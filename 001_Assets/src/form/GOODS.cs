namespace form
{
	// GoodsEnabled の状態
	public enum GOODS
	{
		KENKYU = 2,	// 開発できる
		ASIKI = 3,	// 発売停止中
		SPREAD = 4,	// 発売中
	}
}
