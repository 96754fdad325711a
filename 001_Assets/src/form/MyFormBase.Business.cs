using java.util;
using bririlin.unity.form;

namespace form
{
	// Game data A..G (Artist, Band, Bonus, Bosyu, Button, CD, Clear, Concept, DD/Debug, Dex, Display, Doubt, Eigyo, Encore, Event, Fall, Fan, Form, Fuki, Game, Goods, atan/cos tables)
	public partial class MyFormBase : FormBase
	{
		public const int ARTIST_SIZE = 2;			// アーティスト枠（ArtistMax は 1 か 2）
		public const int BOSYU_SIZE = 12;			// AddBosyu の 12 件
		public const int BOSYU_MOB_SIZE = 13;		// 募集で歩く人（BosyuHumanVal の最大）
		public const int CONCEPT_SIZE = 8;			// 灵感（コンセプト）の種類
		public const int EIGYO_SIZE = 64;			// 営業の表の行数まで
		public const int EVENT_SIZE = 32;			// AddEvent の待ち行列
		public const int FORM_BACK_SIZE = 600;		// ModeForm の番号（GOODSCD = 540 まで）
		public const int FUKI_SIZE = 16;
		public const int GOODS_SIZE = 48;			// グッズの表の行数まで（絵は 6 x 8 枚）
		public const int SYOGO_COMBI_SIZE = 16;		// グッズと称号の相性（conbi0..15）

		// 画像・音の数（デバッグ画面と BootForm の読み込み）
		public const int DDHumanMax = 48;			// human.dat の人の絵（ZyusyoKouhoGraph は 43 まで）
		public const int DDLiveHumanMax = 24;		// livehuman.dat の観客の絵（20, 21 を直接使う）
		public const int DDBGM = 9;					// BGM は音 0..8
		public const int DDSE = 12;					// SE は音 9..20（SoundPlay(1, 0..11)）

		// アーティスト（新人募集中の様子）
		public static int ArtistMax = 1;
		public static int[] ArtistHuman = new int[ARTIST_SIZE];
		public static int[] ArtistBosyuIndex = new int[ARTIST_SIZE];
		public static int[] ArtistBosyuNow = new int[ARTIST_SIZE];
		public static int[] ArtistBosyuMax = new int[ARTIST_SIZE];
		public static int[] ArtistBosyuMobMax = new int[ARTIST_SIZE];
		public static int[][] ArtistBosyuMobAnime = JTool.MakeArray<int[][]>(new int[] { ARTIST_SIZE, BOSYU_MOB_SIZE });
		public static int[][] ArtistBosyuMobTime = JTool.MakeArray<int[][]>(new int[] { ARTIST_SIZE, BOSYU_MOB_SIZE });
		public static int[][] ArtistBosyuMobGraph = JTool.MakeArray<int[][]>(new int[] { ARTIST_SIZE, BOSYU_MOB_SIZE });
		public static int[][] ArtistBosyuMobDirec = JTool.MakeArray<int[][]>(new int[] { ARTIST_SIZE, BOSYU_MOB_SIZE });

		// バンド（ギター・ドラム・ベース）
		public static int BandIndex = 0;
		public static string[] BandName = new string[] { "吉他", "鼓", "贝斯" };
		public static int[] BandZyumin = new int[3];
		public static int BandUpParaMax = 0;
		public static int[] BandUpParaNow = new int[4];

		// ライブのボーナス
		public static int BonusConceptFlag = 0;
		public static int BonusEigyo = 0;
		public static int BonusEventFlag = 0;
		public static int BonusStrFlag = 0;
		public static int[] BeforeClearYear = new int[5];

		// 新人募集
		public static int[] BosyuPointIndex = new int[BOSYU_SIZE];
		public static int[] BosyuPoint = new int[BOSYU_SIZE];
		public static string[] BosyuName = new string[BOSYU_SIZE];
		public static int[] BosyuEnabled = new int[BOSYU_SIZE];
		public static int[] BosyuStar = new int[BOSYU_SIZE];
		public static int[] BosyuHakkenMax = new int[BOSYU_SIZE];
		public static int[] BosyuHakkenRank = new int[BOSYU_SIZE];
		public static int[] BosyuSyurui = new int[BOSYU_SIZE];
		public static int[] BosyuHumanVal = new int[BOSYU_SIZE];
		public static int[] BosyuHiyou = new int[BOSYU_SIZE];
		public static string[] BosyuMemo = new string[BOSYU_SIZE];

		public static int ButtonArtistFlag1 = 0;
		public static int ButtonArtistFlag2 = 0;
		public static int ButtonCount = 0;

		// 新曲制作の工程（HumanNewCDTime 1..3）
		public static string[] CDMakeName = new string[] { "作词", "作曲", "录制" };
		public static int[] ClearPoint = new int[2];
		public static int[] ClearMax = new int[2];

		// 灵感（コンセプト）
		public static string[] ConceptName = new string[] { "恋爱", "友情", "梦想", "青春", "悲伤", "欢乐", "都市", "自然" };
		public static int ConceptPointMax = 0;
		public static int[] ConceptPoint = new int[CONCEPT_SIZE];
		public static int[] ConceptTuikaPoint = new int[CONCEPT_SIZE];

		// デバッグ画面
		public static int[] DM_On = new int[5];
		public static int DebugHumanDirec = 0;
		public static int DebugHumanMask = 0;
		public static int DebugHumanSmile = 0;
		public static int DebugVisKage = 1;			// 人の影を描く
		public static int DebugTargetX = 0;
		public static int DebugTargetY = 0;

		// 他社の歌手の所属（図鑑）
		public static string[] DexRecordName = new string[] { "星光唱片", "彩虹音乐", "蓝海唱片", "太阳娱乐", "月光唱片", "未来音乐", "银河唱片", "独立厂牌" };
		public static int DisplayX = 240;
		public static int DisplayY = 240;

		// 口パク発覚時のファン増減（[区分 * 2 + 性別]、2 は軽い方）
		public static int[] DoubtFan1 = new int[] { -10, -10, -10, -10, -10, -10, -10, -10 };
		public static int[] DoubtFan2 = new int[] { -5, -5, -5, -5, -5, -5, -5, -5 };
		public static int ELiveNinkiLong = 0;
		public static int ELiveNinkiPoint = 0;

		// 営業
		public static int[] EigyoPointIndex = new int[EIGYO_SIZE];
		public static int[] EigyoPoint = new int[EIGYO_SIZE];
		public static string[] EigyoName = new string[EIGYO_SIZE];
		public static string[] EigyoClient = new string[EIGYO_SIZE];
		public static int[] EigyoEnabled = new int[EIGYO_SIZE];
		public static sbyte[] EigyoHakkenCate = new sbyte[EIGYO_SIZE];
		public static int[] EigyoIraiGraph = new int[EIGYO_SIZE];
		public static int[] EigyoInsideGraph = new int[EIGYO_SIZE];
		public static int[] EigyoTimeMax = new int[EIGYO_SIZE];
		public static int[] EigyoHousyu = new int[EIGYO_SIZE];
		public static int[] EigyoKiryoku = new int[EIGYO_SIZE];
		public static int[][] EigyoFanPlus = JTool.MakeArray<int[][]>(new int[] { EIGYO_SIZE, 8 });
		public static int[][] EigyoFanMax = JTool.MakeArray<int[][]>(new int[] { EIGYO_SIZE, 8 });
		public static int[] EigyoZKakuritu = new int[EIGYO_SIZE];
		public static int[] EigyoZBairitu = new int[EIGYO_SIZE];
		public static int[] EigyoZWait = new int[EIGYO_SIZE];
		public static int[] EigyoZChart = new int[EIGYO_SIZE];
		public static int[] EigyoZCDMax = new int[EIGYO_SIZE];
		public static int[] EigyoZSyozoku = new int[EIGYO_SIZE];
		public static int[] EigyoZFanIndex = new int[EIGYO_SIZE];
		public static int[] EigyoZFanHuman = new int[EIGYO_SIZE];
		public static int[] EigyoZSyogoIndex = new int[EIGYO_SIZE];
		public static int[] EigyoZSyogoLevel = new int[EIGYO_SIZE];
		public static int[] EigyoZSyogoMax = new int[EIGYO_SIZE];
		public static string[] EigyoMemo = new string[EIGYO_SIZE];

		public static int EncoreFlag = 0;

		// イベント
		public static int[] EventCall = new int[14];
		public static short[] EventMode = new short[EVENT_SIZE];
		public static int[] EventTemp = new int[EVENT_SIZE];
		public static int[] EventTemp2 = new int[EVENT_SIZE];
		public static int EventGraphic = 0;
		public static int EventYesNo = -1;
		public static int[] EventGraphAnime = new int[4];
		public static int[] EventJumpY = new int[5];
		public static int[] EventJumpPower = new int[5];

		// ライブで転ぶ（観客の前の 5 人）
		public static int[] Fall = new int[5];
		public static int[] FallCount = new int[5];
		public static int[] FallVar = new int[5];
		public static int FallRate = 300;			// LiveIndex * 30 を引いても転びにくさが残る
		public static string FanService = "";		// ファンサービスの効果の文（MainProcess が作り、効果が出た最初のフレームの描画はまだ空）

		// 画面ごとのカーソル位置の控え（SaveForm / LoadForm）
		public static sbyte[] FormBackX = new sbyte[FORM_BACK_SIZE];
		public static sbyte[] FormBackY = new sbyte[FORM_BACK_SIZE];
		public static sbyte[] FormPageBack = new sbyte[FORM_BACK_SIZE];

		public static int[] FukiCX = new int[FUKI_SIZE];
		public static int[] FukiCY = new int[FUKI_SIZE];
		public static int[] FukiWX = new int[FUKI_SIZE];

		public static int GameEndYear = 20;

		// グッズ
		public static int[] GoodsPointIndex = new int[GOODS_SIZE];
		public static int[] GoodsPoint = new int[GOODS_SIZE];
		public static string[] GoodsName = new string[GOODS_SIZE];
		public static int[] GoodsEnabled = new int[GOODS_SIZE];
		public static int[] GoodsGraph = new int[GOODS_SIZE];
		public static int[] GoodsStar = new int[GOODS_SIZE];
		public static int[] GoodsRieki = new int[GOODS_SIZE];
		public static int[] GoodsRiekiDefa = new int[GOODS_SIZE];
		public static int[] GoodsProb = new int[GOODS_SIZE];
		public static int[] GoodsLevel = new int[GOODS_SIZE];
		public static int[] GoodsExp = new int[GOODS_SIZE];
		public static int[] GoodsKouka = new int[GOODS_SIZE];
		public static int[] GoodsHiyou = new int[GOODS_SIZE];
		public static string[] GoodsMemo = new string[GOODS_SIZE];
		public static int[][] GoodsCombi = JTool.MakeArray<int[][]>(new int[] { GOODS_SIZE, SYOGO_COMBI_SIZE });
		public static int[][] GoodsCombiHidden = JTool.MakeArray<int[][]>(new int[] { GOODS_SIZE, SYOGO_COMBI_SIZE });
		public static int[][][] GoodsNinki = JTool.MakeArray<int[][][]>(new int[] { GOODS_SIZE, 4, 2 });
		public static int[][][] GoodsNinkiGrowth = JTool.MakeArray<int[][][]>(new int[] { GOODS_SIZE, 4, 2 });
		public static int[] GoodsZaiko = new int[GOODS_SIZE];
		public static int[] GoodsHatyu = new int[GOODS_SIZE];
		public static int[] GoodsLive = new int[GOODS_SIZE];
		public static int[] GoodsUrikireFlag = new int[GOODS_SIZE];
		public static int[][] GoodsHanbai = JTool.MakeArray<int[][]>(new int[] { GOODS_SIZE, 2 });	// [0] 今月 [1] 今年
		public static int[][] GoodsUriage = JTool.MakeArray<int[][]>(new int[] { GOODS_SIZE, 2 });
		public static int[] GoodsMatomeKingaku = new int[3];
		public static int[] GoodsMatomeHanbai = new int[3];
		public static int[][] GoodsMonthHanbai = JTool.MakeArray<int[][]>(new int[] { GOODS_SIZE, 12 });
		public static int[] GoodsMonthHanbai_ = new int[GOODS_SIZE];
		public static int[] GoodsMonthHanbaiSave = new int[GOODS_SIZE * 12];
		public static int GoodsInfoFlag = 0;
		public static int GoodsInfoFlag2 = 0;
		public static int goodsStallSwitch1 = 1;
		public static int goodsStallSwitch2 = 0;

		// 三角関数の表: costbl[i] = cos(1.5 * i 度) * 100
		public static int[] costbl = new int[] {
			100, 100, 100, 100, 99, 99, 99, 98, 98, 97, 97, 96, 95, 94, 93, 92, 91, 90, 89, 88, 87, 85, 84, 82,
			81, 79, 78, 76, 74, 73, 71, 69, 67, 65, 63, 61, 59, 57, 54, 52, 50, 48, 45, 43, 41, 38, 36, 33,
			31, 28, 26, 23, 21, 18, 16, 13, 10, 8, 5, 3, 0, -3, -5, -8, -10, -13, -16, -18, -21, -23, -26, -28,
			-31, -33, -36, -38, -41, -43, -45, -48, -50, -52, -54, -57, -59, -61, -63, -65, -67, -69, -71, -73, -74, -76, -78, -79,
			-81, -82, -84, -85, -87, -88, -89, -90, -91, -92, -93, -94, -95, -96, -97, -97, -98, -98, -99, -99, -99, -100, -100, -100,
			-100, -100, -100, -100, -99, -99, -99, -98, -98, -97, -97, -96, -95, -94, -93, -92, -91, -90, -89, -88, -87, -85, -84, -82,
			-81, -79, -78, -76, -74, -73, -71, -69, -67, -65, -63, -61, -59, -57, -54, -52, -50, -48, -45, -43, -41, -38, -36, -33,
			-31, -28, -26, -23, -21, -18, -16, -13, -10, -8, -5, -3, 0, 3, 5, 8, 10, 13, 16, 18, 21, 23, 26, 28,
			31, 33, 36, 38, 41, 43, 45, 48, 50, 52, 54, 57, 59, 61, 63, 65, 67, 69, 71, 73, 74, 76, 78, 79,
			81, 82, 84, 85, 87, 88, 89, 90, 91, 92, 93, 94, 95, 96, 97, 97, 98, 98, 99, 99, 99, 100, 100, 100,
		};

		// atantbl[y][x] = atan2(y, x)（4096 で一周、x, y は 0..15）
		public static int[][] atantbl = new int[][] {
			new int[] { 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 },
			new int[] { 1024, 512, 302, 210, 160, 129, 108, 93, 81, 72, 65, 59, 54, 50, 46, 43 },
			new int[] { 1024, 722, 512, 383, 302, 248, 210, 181, 160, 143, 129, 117, 108, 100, 93, 86 },
			new int[] { 1024, 814, 641, 512, 419, 352, 302, 264, 234, 210, 190, 174, 160, 148, 138, 129 },
			new int[] { 1024, 864, 722, 605, 512, 440, 383, 338, 302, 273, 248, 227, 210, 195, 181, 170 },
			new int[] { 1024, 895, 776, 672, 584, 512, 453, 404, 364, 331, 302, 278, 257, 239, 224, 210 },
			new int[] { 1024, 916, 814, 722, 641, 571, 512, 462, 419, 383, 352, 326, 302, 282, 264, 248 },
			new int[] { 1024, 931, 843, 760, 686, 620, 562, 512, 469, 431, 398, 369, 344, 322, 302, 285 },
			new int[] { 1024, 943, 864, 790, 722, 660, 605, 555, 512, 474, 440, 410, 383, 360, 338, 319 },
			new int[] { 1024, 952, 881, 814, 751, 693, 641, 593, 550, 512, 478, 447, 419, 395, 372, 352 },
			new int[] { 1024, 959, 895, 834, 776, 722, 672, 626, 584, 546, 512, 481, 453, 427, 404, 383 },
			new int[] { 1024, 965, 907, 850, 797, 746, 698, 655, 614, 577, 543, 512, 484, 458, 434, 412 },
			new int[] { 1024, 970, 916, 864, 814, 767, 722, 680, 641, 605, 571, 540, 512, 486, 462, 440 },
			new int[] { 1024, 974, 924, 876, 829, 785, 742, 702, 664, 629, 597, 566, 538, 512, 488, 466 },
			new int[] { 1024, 978, 931, 886, 843, 800, 760, 722, 686, 652, 620, 590, 562, 536, 512, 490 },
			new int[] { 1024, 981, 938, 895, 854, 814, 776, 739, 705, 672, 641, 612, 584, 558, 534, 512 },
		};
	}
}
