namespace form
{
	// SubForm の画面番号（ModeForm）。番号は Update / _draw の各画面と同じ
	public enum FORM
	{
		THEMA = 46,	// 新曲のテーマ選択
		NEWS_PAPPER = 47,	// 過去の作品（売上グラフ）
		KANREN = 48,	// 収支一覧
		GOODS = 49,	// グッズ情報
		ITEM = 50,	// 道具一覧
		MEM = 51,	// バンドメンバー詳細
		MEM_HEN = 52,	// メンバー変更
		GOODS_SIEAG = 53,	// グッズ制作
		GOODS_OPEN = 54,	// グッズ発売
		GOODSCD = 540,	// グッズ詳細（53 の子画面：53×10 ＋ FORMTYPE）
	}
}
