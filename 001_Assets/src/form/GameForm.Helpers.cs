using bririlin.unity.ui;

namespace form
{
	// GameForm から呼ばれているのにどこにも書かれていなかった処理
	public partial class GameForm
	{
		// ユニットメンバー（リーダー以外）のステージ能力（歌唱・表现・舞蹈・魅力）の合計。TMode は 0 だけ
		public static int UnitPara(int TMode, int THuman)
		{
			int sum = 0;
			for (int i = 0; i < UnitZyumin[THuman].Length; i++)
			{
				if (UnitZyumin[THuman][i] == -1) continue;
				for (int p = 0; p < 4; p++) sum += CallZyuminParaNow(UnitZyumin[THuman][i], p);
			}
			return sum;
		}

		// グッズが TNum 個売れる（在庫まで）。TMode 0：ライブ会場（売上はライブの精算へ） 1：通常販売
		public static void GoodsBuy(int TGoods, int TNum, int TMode)
		{
			if (TNum > GoodsZaiko[TGoods]) TNum = GoodsZaiko[TGoods];
			if (TNum <= 0) return;
			int money = GoodsRieki[TGoods] * TNum;
			GoodsZaiko[TGoods] -= TNum;
			GoodsExp[TGoods] += TNum;
			GoodsMonthHanbai_[TGoods] += TNum;
			for (int i = 0; i < 2; i++)
			{
				GoodsHanbai[TGoods][i] += TNum;
				GoodsUriage[TGoods][i] += money;
			}
			for (int i = 0; i < 3; i++)
			{
				GoodsMatomeKingaku[i] += money;
				GoodsMatomeHanbai[i] += TNum;
			}
			if (TMode == 0)
			{
				GoodsLive[TGoods] += TNum;
				LiveGoodsSales += money;
			}
			else
			{
				Calcu(money, 4);
			}
		}

		// サイン（ステージから客席の誰かへ弧を描いて飛ぶ。座標は 10 倍）
		public static void CallSign(int TIndex)
		{
			int i = TIndex % SignMem, t = Rndm(HumanDexMax);
			SignEnabled[i] = 1;
			SignTime[i] = 0;
			SignSX[i] = LiveHumanX[0] * 10 + 80;
			SignSY[i] = LiveHumanY[0] * 10;
			SignGX[i] = HumanDexX[t];
			SignGY[i] = HumanDexY[t];
			SignPX[i] = (SignSX[i] + SignGX[i]) / 2;
			SignPY[i] = (SignSY[i] < SignGY[i] ? SignSY[i] : SignGY[i]) - 800;
		}

		// 下のバーを動かす。TMode 0：TIndex 番目の項目へ 1：アーティスト枠 TIndex の項目へ
		public static void BottomBerScroll(int TMode, int TIndex)
		{
			int target = TIndex;
			if (TMode == 1)
			{
				for (int i = 0; i < InfoMax; i++)
				{
					if (InfoMode[i] == 0 && InfoList[i] == TIndex) target = i;
				}
			}
			if (target < 0 || target >= InfoMax || target == InfoIndex) return;
			InfoKeyFlag = target < InfoIndex ? 1 : 3;
			InfoTime = 10;
			InfoIndex = target;
		}

		// アーティスト枠を回す数（最後の埋まっている枠 + 1）
		public static int ArtistVal()
		{
			int n = 0;
			for (int i = 0; i < ArtistMax; i++)
			{
				if (ArtistHuman[i] >= 0) n = i + 1;
			}
			return n;
		}

		// 枠の埋まり方 0：なし 1：1 枠目だけ 2：両方 3：2 枠目だけ
		public static int ArtistVal2()
		{
			bool a = ArtistHuman[0] >= 0, b = ArtistMax > 1 && ArtistHuman[1] >= 0;
			return a && b ? 2 : a ? 1 : b ? 3 : 0;
		}

		// 下のバーの上のアーティスト名のタブ（選択中は色を変える）
		public void ArtistBer(Graphics g, int TIndex)
		{
			int x = 2 + 62 * TIndex, h = ArtistHuman[InfoList[TIndex]];
			if (TIndex == InfoIndex) g.SetColor(255, 179, 207);
			else g.SetColor(216, 216, 255);
			g.FillRect(x, 178, 60, 13);
			g.SetColor(30, 30, 30);
			g.DrawString(h >= 0 ? ZyuminName[HumanZyumin[h]] : "空缺", x + 30, 178, 2);
		}

		// 特許（印税）通知：発売中の曲のメディア出演とカラオケの印税
		public static void KaraokeSet(int THanbai)
		{
			int h = HanbaiHuman[THanbai], n = HanbaiNinkiLong[THanbai] / 10 + Rndm(3);
			if (h == 0) RoyalMedia1 += n;
			else if (h == 1) RoyalMedia2 += n;
			RoyalMediaVal += n * 30;
			int flag = h == 0 ? KaraokeNinkiFlag1 : KaraokeNinkiFlag2;
			RoyalKaraoke += HumanCDUriage[h][0] / 1000 * (flag != 0 ? 2 : 1);
		}

		// ファンレターの速報：速報の番号 n の層（c = n % 8：年代 c%4、性別 c/4）のファンが増える
		public static void FanLetterNinkiSet(int TNews)
		{
			int c = TNews % 8;
			for (int i = 0; i < 8; i++) NinkiHenka[i % 4][i / 4] = 0;
			NinkiHenka[c % 4][c / 4] = 3 + Rndm(5) + ZyuminNinki[ZyuminIndex][c % 4][c / 4] / 10;
		}
	}
}
