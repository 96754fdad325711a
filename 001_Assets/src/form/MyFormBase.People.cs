using java.util;
using bririlin.unity.form;
using bririlin.unity.ui;

namespace form
{
	// Game data H..K (Hanbai, Hato, Help, Human*, HumanDex*, HumanScene*, Info, Item, Kaisha, Kaiwa, Kiroku, img*)
	public partial class MyFormBase : FormBase
	{
		public const int HUMAN_SIZE = 4;			// 事務所の人（アーティスト）の枠。販売枠も人ごとに1つ。SubForm.UnitCheck_ が UnitZyumin[HumanIndex] を人の数まで読むのでユニット枠（4）を超えない
		public const int HUMAN_CD_SIZE = 32;		// 過去の作品（グラフは 210 - 6 * i で32本）
		public const int HUMAN_AVERAGE_SIZE = 4;	// 表示位置の平均をとるフレーム数
		public const int HANBAI_WEEK_SIZE = 10;		// 週間チャート（15ドット幅で10週）
		public const int HUMAN_DEX_SIZE = 84;		// ライブの観客 14人 x 最大6列
		public const int HUMAN_STALL_SIZE = 21;		// 屋台の列（HumanDexMax / 4 まで）
		public const int HUMAN_SCENE_SIZE = 5;
		public const int ITEM_SIZE = 8;
		public const int INFO_SIZE = 8;

		// DoJa のキー番号のビット
		public const int INPUT_DPAD_LEFT = 1 << 16;
		public const int INPUT_DPAD_UP = 1 << 17;
		public const int INPUT_DPAD_RIGHT = 1 << 18;
		public const int INPUT_DPAD_DOWN = 1 << 19;
		public const int INPUT_BUTTON2 = 1 << 20;	// 決定
		public const int INPUT_BUTTON3 = 1 << 21;	// ソフトキー1
		public const int INPUT_SOFTKEY2 = 1 << 22;

		// 販売
		public static int[] HanbaiHuman = new int[HUMAN_SIZE];
		public static int[] HanbaiTime = new int[HUMAN_SIZE];
		public static int[] HanbaiBonus = new int[HUMAN_SIZE];
		public static int[] HanbaiLong = new int[HUMAN_SIZE];
		public static int[] HanbaiMaxLong = new int[HUMAN_SIZE];
		public static int[] HanbaiNinkiLong = new int[HUMAN_SIZE];
		public static int[] HanbaiNinkiMax = new int[HUMAN_SIZE];
		public static int[] HanbaiRieki = new int[HUMAN_SIZE];
		public static int[] HanbaiProject = new int[HUMAN_SIZE];
		public static int[][] HanbaiWeekly = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HANBAI_WEEK_SIZE });
		public static int[][] HanbaiChart = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HANBAI_WEEK_SIZE });
		public static int[][] HanbaiEvent = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HANBAI_WEEK_SIZE });	// セーブは HanbaiWeekly と同じ幅で読み書きする

		// タイトルの鳩
		public static int[] HatoX = new int[8];
		public static int[] HatoY = new int[8];
		public static int[] HatoPowerY = new int[8];
		public static int[] HatoTime = new int[8];

		public static short[] HelpTalk = new short[32];
		public static int[] HikkosiHiyou = new int[] { 0, 3000, 30000 };	// 引越し費用（万）: 事務所 1, 2 へ

		// 人
		public static int[] HumanEnabled = new int[HUMAN_SIZE];
		public static sbyte[] HumanZyumin = new sbyte[HUMAN_SIZE];
		public static short[] HumanObjec = new short[HUMAN_SIZE];
		public static int[] HumanSyurui = new int[HUMAN_SIZE];
		public static int[] HumanDegree = new int[HUMAN_SIZE];
		public static short[] HumanKakoNinki = new short[HUMAN_SIZE];
		public static int[][] HumanLiveMax = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, LIVE_SIZE });
		public static sbyte[] HumanRecord = new sbyte[HUMAN_SIZE];
		public static sbyte[] HumanFire = new sbyte[HUMAN_SIZE];
		public static short[] HumanNewCDTime = new short[HUMAN_SIZE];
		public static short[] HumanNewCDNow = new short[HUMAN_SIZE];
		public static short[] HumanNewCDMax = new short[HUMAN_SIZE];
		public static short[] HumanNewCDKitai = new short[HUMAN_SIZE];
		public static short[] HumanNewCDThemaIndex = new short[HUMAN_SIZE];
		public static short[] HumanNewCDThemaLevel = new short[HUMAN_SIZE];
		public static short[][] HumanNewCDZyumin = JTool.MakeArray<short[][]>(new int[] { HUMAN_SIZE, 3 });
		public static short[][] HumanNewCDPara = JTool.MakeArray<short[][]>(new int[] { HUMAN_SIZE, 4 });
		public static short[][] HumanNewCDConcept = JTool.MakeArray<short[][]>(new int[] { HUMAN_SIZE, 8 });
		public static short[][] HumanNewCDZenkaiThema = JTool.MakeArray<short[][]>(new int[] { HUMAN_SIZE, 3 });
		public static sbyte[][] HumanEigyoMax = JTool.MakeArray<sbyte[][]>(new int[] { HUMAN_SIZE, EIGYO_SIZE });
		public static short[][] HumanEigyoNew = JTool.MakeArray<short[][]>(new int[] { HUMAN_SIZE, EIGYO_SIZE });
		public static short[][] HumanEigyoWait = JTool.MakeArray<short[][]>(new int[] { HUMAN_SIZE, EIGYO_SIZE });
		public static int[] HumanHanbai = new int[HUMAN_SIZE];
		public static int[] HumanZenkaiLive = new int[HUMAN_SIZE];
		public static int[] HumanYearUriage = new int[HUMAN_SIZE];
		public static int[] HumanDataYoyaku = new int[HUMAN_SIZE];
		public static int[] HumanCDMax = new int[HUMAN_SIZE];
		public static string[][] HumanCDName = JTool.MakeArray<string[][]>(new int[] { HUMAN_SIZE, HUMAN_CD_SIZE });
		public static int[][] HumanCDUriage = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HUMAN_CD_SIZE });
		public static int[][] HumanCDRieki = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HUMAN_CD_SIZE });
		public static int[][] HumanCDThemaIndex = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HUMAN_CD_SIZE });
		public static int[][] HumanCDThemaLevel = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HUMAN_CD_SIZE });
		public static int[][] HumanCDDay = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HUMAN_CD_SIZE });
		public static int[][] HumanCDTopChart = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HUMAN_CD_SIZE });
		public static int[][][] HumanCDPara = JTool.MakeArray<int[][][]>(new int[] { HUMAN_SIZE, HUMAN_CD_SIZE, 4 });
		public static int[] HumanOnaziThema = new int[HUMAN_SIZE];
		public static int[] HumanTime = new int[HUMAN_SIZE];
		public static int[] HumanStop = new int[HUMAN_SIZE];
		public static int[] HumanWalkLong = new int[HUMAN_SIZE];
		public static sbyte[] HumanAnime = new sbyte[HUMAN_SIZE];
		public static sbyte[] HumanTempAnime = new sbyte[HUMAN_SIZE];
		public static int[] HumanMeetMode = new int[HUMAN_SIZE];
		public static int[] HumanNowPoint = new int[HUMAN_SIZE];
		public static int[] HumanGoalPoint = new int[HUMAN_SIZE];
		public static int[] HumanX = new int[HUMAN_SIZE];
		public static int[] HumanY = new int[HUMAN_SIZE];
		public static int[] HumanPX = new int[HUMAN_SIZE];
		public static int[] HumanPY = new int[HUMAN_SIZE];
		public static int[] HumanGoOn = new int[HUMAN_SIZE];
		public static int[] HumanGoalX = new int[HUMAN_SIZE];
		public static int[] HumanGoalY = new int[HUMAN_SIZE];
		public static short[] HumanMode = new short[HUMAN_SIZE];
		public static int[][] HumanAverageX = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HUMAN_AVERAGE_SIZE });
		public static int[][] HumanAverageY = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, HUMAN_AVERAGE_SIZE });
		public static sbyte[] HumanGraph = new sbyte[HUMAN_SIZE];
		public static int[] HumanPlayMode = new int[HUMAN_SIZE];
		public static int[] HumanPlayTime = new int[HUMAN_SIZE];
		public static int[] HumanPlayStop = new int[HUMAN_SIZE];
		public static int[] HumanPlayNow = new int[HUMAN_SIZE];
		public static int[] HumanKiryokuNow = new int[HUMAN_SIZE];
		public static int[] HumanKiryokuMax = new int[HUMAN_SIZE];
		public static int[] HumanYarukiNow = new int[HUMAN_SIZE];
		public static int[] HumanMuzukasiMax = new int[HUMAN_SIZE];
		public static sbyte[] HumanDirec = new sbyte[HUMAN_SIZE];
		public static sbyte[] HumanZenkaiDirec = new sbyte[HUMAN_SIZE];
		public static sbyte[] HumanPNow = new sbyte[HUMAN_SIZE];
		public static sbyte[] HumanPMax = new sbyte[HUMAN_SIZE];
		public static int[] HumanZenkaiFireDay = new int[HUMAN_SIZE];
		public static int[][] HumanPara = JTool.MakeArray<int[][]>(new int[] { HUMAN_SIZE, 6 });
		public static int HumanRange = 30;				// 1フレームで曲がる最大角度
		public static int HumanWidthDistan = 20;		// 目的地に着いたとみなす距離（1歩は最大10）
		public static int HumanWidthNearDistan = 200;

		// ライブの観客
		public static int[] HumanDexX = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexY = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexPX = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexPY = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexSpot = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexMode = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexTime = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexAnime = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexGraph = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexType = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexDegree = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexWalk = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexAlpha = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexSmile = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexZyumin = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexFukiIndex = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexFukiTime = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexHeartX = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexHeartY = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexHeartAlpha = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexHeartTime = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexHeartTime2 = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexEffectEnable = new int[HUMAN_DEX_SIZE];
		public static int[] HumanDexEffectFrame = new int[HUMAN_DEX_SIZE];
		public static int HumanDexHeartTiming = 20;		// ハートを出すか見る間隔（フレーム）

		// サイン会の屋台の列
		public static int[] HumanDexStallX = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallY = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallPX = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallPY = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallSpot = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallMode = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallTime = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallAnime = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallGraph = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallType = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallDegree = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallWalk = new int[HUMAN_STALL_SIZE];
		public static int[] HumanDexStallAlpha = new int[HUMAN_STALL_SIZE];

		// グッズの屋台の列
		public static int[] HumanGoodsStallX = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallY = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallPX = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallPY = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallSpot = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallMode = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallTime = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallAnime = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallGraph = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallType = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallDegree = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallWalk = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallAlpha = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallSelect = new int[HUMAN_STALL_SIZE];
		public static int[] HumanGoodsStallVar = new int[HUMAN_STALL_SIZE];
		public static int HumanGoodsBuyTime = 40;		// 後半の 10 フレームで品物が浮かぶ

		// 場面の人
		public static int[] HumanSceneX = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneY = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanScenePX = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanScenePY = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneHuman = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneGraph = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneMode = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneWalk = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneTime = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneSpeed = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneSpot = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneAnime = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneDegree = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneDirecAnime = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneFukiIndex = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneFukiTime = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneFukiMode = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneFukiPlus = new int[HUMAN_SCENE_SIZE];
		public static int[] HumanSceneFukiY = new int[HUMAN_SCENE_SIZE];

		// 情報欄
		public static int InfoBosyuFlag = 0;
		public static int[] InfoMode = new int[INFO_SIZE];
		public static int[] InfoList = new int[INFO_SIZE];

		// 道具
		public static int[] ItemPointIndex = new int[ITEM_SIZE];
		public static int[] ItemPoint = new int[ITEM_SIZE];
		public static int[] ItemDevMode = new int[ITEM_SIZE];
		public static int[] ItemHeruka = new int[ITEM_SIZE];
		public static int[] ItemHiyou = new int[ITEM_SIZE];
		public static int[] ItemData = new int[ITEM_SIZE];
		public static string[] ItemName = new string[ITEM_SIZE];
		public static string[] ItemMemo = new string[ITEM_SIZE];
		public static int[] ItemHave = new int[ITEM_SIZE];

		// 会社
		public static int KaishaStar = 1;				// StarName[KaishaStar - 1]
		public static int KaishaData = 0;
		public static int[][] KaishaFan = JTool.MakeArray<int[][]>(new int[] { 4, 2 });
		public static int[] KaishaNewCDMaxPara = new int[4];
		public static int KaishaBestCD = 0;
		public static string[] KaishaBestCDName = new string[10];
		public static string[] KaishaBestZyuminName = new string[10];
		public static int[] KaishaBestHonsu = new int[10];
		public static int[] KaishaBestProject = new int[10];

		public static string[] KaiwaLine = new string[80];
		public static int KaiwaNextNews = 0;
		public static int KaraokeNinkiFlag1 = 0;
		public static int KaraokeNinkiFlag2 = 0;
		public static int KaraokeNinkiVal = 5;			// カラオケで話題になるまでのメディア出演回数
		public static int[] KeyDown = new int[32];

		// 記録（システム保存）: [0] 最高発売数 [1] 最高の総資産
		public static string[] KirokuName = new string[] { "", "" };
		public static int[] KirokuSuzi = new int[2];
		public static int[] KirokuTouroku = new int[2];
		public static int[] KirokuSyogoEnabled = new int[SYOGO_SIZE];
		public static int[] KirokuThemaLevel = new int[THEMA_SIZE];
		public static sbyte[][] KumiSyogoThemaKako = JTool.MakeArray<sbyte[][]>(new int[] { SYOGO_SIZE, THEMA_SIZE });

		public static int heliFlag = 0;

		public static Image[] imgHuman = new Image[DDHumanMax];
		public static Image[] imgLiveHuman = new Image[DDLiveHumanMax];
		public static Image[] imgSukauto = new Image[0x17];
		public static Image[] imgCheckBox = new Image[2];
		public static Image[] imgTitle = new Image[5];
	}
}
