using java.util;
using bririlin.unity.form;

namespace form
{
	// Game data L..Z (Lesson, Live*, Message, Objec*, Onpu*, Record*, Senden, Service*, Sign*, Syogo*, Thema*, Time*, Unit*, Zyumin*, tables)
	public partial class MyFormBase : FormBase
	{
		public const int ZYUMIN_SIZE = 160;			// 住民の表の行数まで（ZyuminPointIndex[109] まで使う）
		public const int POINT_INDEX_SIZE = 256;	// 表の番号 → 行（*PointIndex）
		public const int PARA_SIZE = 11;			// 0..5 能力, 6 灵感, 7 気力, 8 Lv, 9 演奏, 10 胆量
		public const int ZYUMIN_GOODS_SIZE = 4;		// グッズ枠（AddZyumin の 4 枠）
		public const int LESSON_SIZE = 32;
		public const int LIVE_SIZE = 32;
		public const int LIVE_BONUS_SIZE = 5;		// AddBonus の bonus1..5
		public const int LIVE_HUMAN_SIZE = 8;		// 舞台の人（本人 + ユニット 4 人, 受賞候補 4 人）
		public const int RECORD_SIZE = 16;			// レコード会社・賞（RecordPointIndex[11] まで）
		public const int RECORD_ZYUSYO_SIZE = 10;	// 過去の受賞者
		public const int SENDEN_SIZE = 8;			// AddSenden の 6 件
		public const int SERVICE_SIZE = 6;			// ライブのサービス（while (idx < 6)）
		public const int SYOGO_SIZE = 16;			// 称号（AddSyogo(15, 14) まで, GoodsCombi の 16 列）
		public const int SYOGO_LV_SIZE = 6;			// 称号 Lv.1..6
		public const int THEMA_SIZE = 64;
		public const int THEMA_CATE_SIZE = 7;		// AddSyogo の TKouka0..6
		public const int HUMAN_TYPE_SIZE = 8;		// 観客の種類（ThType0..7, pop0..7）
		public const int OBJEC_SIZE = 32;			// 描画物（人ごとに 1 つ）
		public const int ONPU_SIZE = 32;
		public const int ONPU_MAKE_SIZE = 16;
		public const int ONPU_LEVEL_SIZE = 20;
		public const int MESSAGE_SIZE = 5;
		public const int SYUSI_SIZE = 7;			// 収支: 课程 营业 发售CD 演唱会 周边 乐队 其他
		public const int TARGET_SIZE = 16;			// AddTarget(0..12, ...)
		public const int ZYUSYO_KOUHO_SIZE = 16;	// AddZyusyoKoho の 13 人
		public const int LIST_SIZE = 256;
		public const int TLIST_SIZE = 2048;			// 観客の場所の抽選: 14 人 x (6+5+..+1) 列 x 6

		// 描画ウィンドウが返す box: { 窓 上, 右, 下, 左, -, -, 箱 上, 右, 下, 左 }
		public const int WNDRET_BOX_TOP = 6;
		public const int WNDRET_BOX_RIGHT = 7;
		public const int WNDRET_BOX_BOTTOM = 8;
		public const int WNDRET_BOX_LEFT = 9;

		// 時間: TimeDay は週（48 週で 1 年）, TimeHour は週の中の刻み
		public static int TimeDay = 0;
		public static int TimeHour = 0;
		public static int TimeDayWidth = 140;		// 1 週の刻み（7 日 x 20）：人の行動の HumanTime は 120 まで数え、週の初めに戻る
		public static int TimeWeekHanbai = 7;		// 1 週の販売回数（毎日）
		public static int LessonKousinDay = 12;		// レッスン契約更新（4 月）
		public static int OngakusyoDay = 47;		// 音楽賞（12 月 4 週）
		public static int MillionDay = 43;			// ミリオン賞（11 月 4 週）
		public static int NewCDStopDay = 4;			// 新曲発売から次の制作まで（週）
		public static int TiredAll = 50;			// 気力（LessonKiryoku と同じ 10 倍の単位）
		public static int TiredNewCD = 100;
		public static int TiredLive = 200;

		public static int Shikin = 2000;			// 資金（万円）: 新しい事務所の元手（募集 400 万 + 契約金が払える額）
		public static string OfficeName = "";
		public static string SoftLabel1 = "";
		public static string SoftLabel2 = "";
		public static string SoftLabelTemp1 = "";
		public static string SoftLabelTemp2 = "";
		public static int MainModeZenkai = -1;
		public static int ModeFormZenkai = -1;
		public static int[] MenuTime = new int[1];
		public static int[] MenuZenkaiY = new int[8];
		public static int[] PaintMode = new int[2];
		public static int[] SoundVolume = new int[] { 3, 4 };	// BGM, SE
		public static int[] SoundZenkai = new int[2];
		public static sbyte[] StatusBackX = new sbyte[FORM_BACK_SIZE];
		public static sbyte[] StatusBackY = new sbyte[FORM_BACK_SIZE];
		public static string SceneStringMemo = "";
		public static int selectFlag = 0;
		public static int[] List = new int[LIST_SIZE];
		public static int[] TList = new int[TLIST_SIZE];
		public static int[] TargetX = new int[TARGET_SIZE];
		public static int[] TargetY = new int[TARGET_SIZE];
		public static int PointerObjec = -1;
		public static int notHttyuFlag = 0;
		public static int notHttyuFlag2 = 0;
		public static int notHttyuZiki = -1;

		// 表
		public static int[] WalkAnime = new int[] { 0, 1, 0, 2 };
		public static int[] LevelUp = new int[] { 0, 10, 20, 40, 60, 99 };	// Lv → 次の Lv の灵感（KaishaData は 99 まで）
		public static int[] ThemaNextLevel = new int[] { 0, 30, 60, 100, 150, 999 };	// ThemaLevel / 10 → 次の Lv までの ThemaHave
		public static int[] nextExpTable_ = new int[GOODS_LVMAX + 1];		// NextExpTableSet が埋める
		public static string[] ParaName = new string[] { "歌唱", "表现", "舞蹈", "魅力", "作词", "作曲" };
		public static string[] NewCDName = new string[] { "歌唱", "表现", "舞蹈", "魅力" };
		public static string[] StarName = new string[] { "★", "★★", "★★★", "★★★★", "★★★★★" };
		public static string[] serviceTypeStr = new string[] { "商品销量", "心动率", "发掘率", "气力" };
		public static string[] serviceUpStr = new string[] { "小幅", "中幅", "大幅" };
		public static int[][] TEv = new int[][] { new int[] { 53, 44, 35, 26, 18, 11, 5, 1, 0 } };	// イベント絵のせり上がり
		// 三角関数の表: sintbl[i] = sin(1.5 * i 度) * 100（costbl, atantbl と同じ目盛り）
		public static int[] sintbl = new int[] {
			0, 3, 5, 8, 10, 13, 16, 18, 21, 23, 26, 28, 31, 33, 36, 38, 41, 43, 45, 48, 50, 52, 54, 57,
			59, 61, 63, 65, 67, 69, 71, 73, 74, 76, 78, 79, 81, 82, 84, 85, 87, 88, 89, 90, 91, 92, 93, 94,
			95, 96, 97, 97, 98, 98, 99, 99, 99, 100, 100, 100, 100, 100, 100, 100, 99, 99, 99, 98, 98, 97, 97, 96,
			95, 94, 93, 92, 91, 90, 89, 88, 87, 85, 84, 82, 81, 79, 78, 76, 74, 73, 71, 69, 67, 65, 63, 61,
			59, 57, 54, 52, 50, 48, 45, 43, 41, 38, 36, 33, 31, 28, 26, 23, 21, 18, 16, 13, 10, 8, 5, 3,
			0, -3, -5, -8, -10, -13, -16, -18, -21, -23, -26, -28, -31, -33, -36, -38, -41, -43, -45, -48, -50, -52, -54, -57,
			-59, -61, -63, -65, -67, -69, -71, -73, -74, -76, -78, -79, -81, -82, -84, -85, -87, -88, -89, -90, -91, -92, -93, -94,
			-95, -96, -97, -97, -98, -98, -99, -99, -99, -100, -100, -100, -100, -100, -100, -100, -99, -99, -99, -98, -98, -97, -97, -96,
			-95, -94, -93, -92, -91, -90, -89, -88, -87, -85, -84, -82, -81, -79, -78, -76, -74, -73, -71, -69, -67, -65, -63, -61,
			-59, -57, -54, -52, -50, -48, -45, -43, -41, -38, -36, -33, -31, -28, -26, -23, -21, -18, -16, -13, -10, -8, -5, -3
		};

		// レッスン
		public static int[] LessonPoint = new int[LESSON_SIZE];
		public static int[] LessonPointIndex = new int[POINT_INDEX_SIZE];
		public static string[] LessonName = new string[LESSON_SIZE];
		public static int[] LessonEnabled = new int[LESSON_SIZE];
		public static int[] LessonStar = new int[LESSON_SIZE];
		public static int[] LessonGraph = new int[LESSON_SIZE];
		public static int[] LessonHiyou = new int[LESSON_SIZE];
		public static int[] LessonTimeMax = new int[LESSON_SIZE];
		public static int[] LessonAction = new int[LESSON_SIZE];
		public static int[] LessonKiryoku = new int[LESSON_SIZE];
		public static int[][] LessonParaUp = JTool.MakeArray<int[][]>(new int[] { LESSON_SIZE, 6 });
		public static int[][] LessonParaMax = JTool.MakeArray<int[][]>(new int[] { LESSON_SIZE, 6 });
		public static int[] LessonKeiyaku = new int[LESSON_SIZE];
		public static int[] ParaUp = new int[6];

		// ライブ
		public static int[] LivePoint = new int[LIVE_SIZE];
		public static int[] LivePointIndex = new int[POINT_INDEX_SIZE];
		public static string[] LiveName = new string[LIVE_SIZE];
		public static int[] LiveEnabled = new int[LIVE_SIZE];
		public static int[] LiveStar = new int[LIVE_SIZE];
		public static int[] LiveBillGraph = new int[LIVE_SIZE];
		public static int[] LiveInsideGraph = new int[LIVE_SIZE];
		public static int[] LiveKurai = new int[LIVE_SIZE];
		public static int[] LiveHiyou = new int[LIVE_SIZE];
		public static int[] LiveTicket = new int[LIVE_SIZE];
		public static int[] LiveGoodsOK = new int[LIVE_SIZE];
		public static int[] LiveDokyo = new int[LIVE_SIZE];
		public static int[] LiveDance = new int[LIVE_SIZE];
		public static int[] LiveSyuyoMax = new int[LIVE_SIZE];
		public static int[][] LiveHumanType = JTool.MakeArray<int[][]>(new int[] { HUMAN_TYPE_SIZE, LIVE_SIZE });
		public static string[] LiveHumanTypeMemo = new string[LIVE_SIZE];
		public static int[] LiveKankyakuMax = new int[LIVE_SIZE];
		public static int[] LiveTaibo = new int[LIVE_SIZE];
		public static string[][] LiveBonus = JTool.MakeArray<string[][]>(new int[] { LIVE_SIZE, LIVE_BONUS_SIZE });
		public static int[][] LiveBonusVal1 = JTool.MakeArray<int[][]>(new int[] { LIVE_SIZE, LIVE_BONUS_SIZE });
		public static int[][] LiveBonusVal2 = JTool.MakeArray<int[][]>(new int[] { LIVE_SIZE, LIVE_BONUS_SIZE });
		public static string[][] LiveBonusStr = JTool.MakeArray<string[][]>(new int[] { LIVE_SIZE, LIVE_BONUS_SIZE });
		public static int[][] LiveBonusType = JTool.MakeArray<int[][]>(new int[] { LIVE_SIZE, LIVE_BONUS_SIZE });
		public static int[][] LiveBonusClearYear = JTool.MakeArray<int[][]>(new int[] { LIVE_SIZE, LIVE_BONUS_SIZE });
		public static int[][] LiveBonusClearHuman = JTool.MakeArray<int[][]>(new int[] { LIVE_SIZE, LIVE_BONUS_SIZE });
		public static int[][] LiveBonusRewardCategory = JTool.MakeArray<int[][]>(new int[] { LIVE_SIZE, 2 });
		public static int[][] LiveBonusRewardType = JTool.MakeArray<int[][]>(new int[] { LIVE_SIZE, 2 });
		public static int[] LiveSelectSong = new int[ARTIST_SIZE];
		public static int LiveTimeMax = 480;
		public static int LiveHeartTiming = 10;		// ハートを出すか見る間隔（フレーム）
		public static int liveHeartProg = 2;		// そのときの確率 1 / liveHeartProg
		public static int LiveDoubt = 0;
		public static int LiveDoubtFlag = 0;
		public static int LiveHumanMaxX = 14;		// 観客の横の人数
		public static int LiveHumanMaxY = 4;

		// 舞台の人
		public static int[] LiveHumanX = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanX_ = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanY = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanAnime = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanSmile = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanJump = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanActionMode = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanActionTime = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanFukiIndex = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanFukiTime = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanMode = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanTime = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanZisya = new int[LIVE_HUMAN_SIZE];
		public static int[] LiveHumanZyumin = new int[LIVE_HUMAN_SIZE];
		public static int PosX = 0;					// ヘリコプター
		public static int PosY = 0;
		public static int PosYFlag = 0;

		// サイン
		public static int SignMem = 2;
		public static int SignFukiTime = 0;
		public static int[] SignEnabled = new int[2];
		public static int[] SignTime = new int[2];
		public static int[] SignX = new int[2];
		public static int[] SignY = new int[2];
		public static int[] SignSX = new int[2];
		public static int[] SignSY = new int[2];
		public static int[] SignPX = new int[2];
		public static int[] SignPY = new int[2];
		public static int[] SignGX = new int[2];
		public static int[] SignGY = new int[2];
		public static int signStallSwitch = 0;

		// メッセージ
		public static string[] MessageText = new string[MESSAGE_SIZE];
		public static int[] MessageTime = new int[MESSAGE_SIZE];
		public static int[] MessageMaxTime = new int[MESSAGE_SIZE];
		public static int[] MessageGraph = new int[MESSAGE_SIZE];
		public static bool[] MessageFlag = new bool[GOODS_SIZE * 12];	// GoodsMonthHanbaiSave と同じループで保存
		public static int[] MessageID = new int[GOODS_SIZE * 12];
		public static int[] MessageVal = new int[GOODS_SIZE * 12];
		public static short[] NewsTalk = new short[32];

		// 新曲
		public static string NewCDNameTemp = "";
		public static int[] NewCDParaJump = new int[4];
		public static int[] SinkyokuFlag = new int[HUMAN_SIZE];
		public static int[][] NinkiHenka = JTool.MakeArray<int[][]>(new int[] { 4, 2 });

		// 描画物
		public static sbyte[] ObjecEnabled = new sbyte[OBJEC_SIZE];
		public static short[] ObjecUpDown = new short[OBJEC_SIZE];
		public static short[] ObjecHuman = new short[OBJEC_SIZE];
		public static sbyte[] ObjecSyurui = new sbyte[OBJEC_SIZE];
		public static int[] ObjecBill = new int[OBJEC_SIZE];
		public static int[] ObjecX = new int[OBJEC_SIZE];
		public static int[] ObjecY = new int[OBJEC_SIZE];
		public static short[] ObjecCX = new short[OBJEC_SIZE];
		public static short[] ObjecCY = new short[OBJEC_SIZE];
		public static short[] ObjecTX = new short[OBJEC_SIZE];
		public static short[] ObjecTY = new short[OBJEC_SIZE];
		public static short[] ObjecWX = new short[OBJEC_SIZE];
		public static short[] ObjecWY = new short[OBJEC_SIZE];
		public static short[] ObjecSY = new short[OBJEC_SIZE];
		public static sbyte[] ObjecVisible = new sbyte[OBJEC_SIZE];
		public static sbyte[] ObjecFukidasiMode = new sbyte[OBJEC_SIZE];
		public static sbyte[] ObjecFukidasiIndex = new sbyte[OBJEC_SIZE];
		public static short[] ObjecFukidasiTime = new short[OBJEC_SIZE];
		public static int[] ObjecFukidasiPlus = new int[OBJEC_SIZE];

		// 音符
		public static int[] OnpuEnabled = new int[ONPU_SIZE];
		public static int[] OnpuX = new int[ONPU_SIZE];
		public static int[] OnpuY = new int[ONPU_SIZE];
		public static int[] OnpuJump = new int[ONPU_SIZE];
		public static int[] OnpuPowerX = new int[ONPU_SIZE];
		public static int[] OnpuPowerY = new int[ONPU_SIZE];
		public static int[] OnpuSyurui = new int[ONPU_SIZE];
		public static int[] OnpuZyumyo = new int[ONPU_SIZE];
		public static int[] OnpuUp = new int[ONPU_SIZE];
		public static int[] OnpuMakeX = new int[ONPU_MAKE_SIZE];
		public static int[] OnpuMakeY = new int[ONPU_MAKE_SIZE];
		public static int[] OnpuMakeJump = new int[ONPU_MAKE_SIZE];
		public static int[] OnpuMakeSyurui = new int[ONPU_MAKE_SIZE];
		public static int[] OnpuLevelDegree = new int[ONPU_LEVEL_SIZE];
		public static int[] OnpuLevelSpeed = new int[ONPU_LEVEL_SIZE];
		public static int[] OnpuLevelKyori = new int[ONPU_LEVEL_SIZE];

		// レコード会社・賞
		public static int[] RecordPoint = new int[RECORD_SIZE];
		public static int[] RecordPointIndex = new int[POINT_INDEX_SIZE];
		public static string[] RecordName = new string[RECORD_SIZE];
		public static int[] RecordEnabled = new int[RECORD_SIZE];
		public static int[] RecordStar = new int[RECORD_SIZE];
		public static int[] RecordGraph = new int[RECORD_SIZE];
		public static int[] RecordHiyou = new int[RECORD_SIZE];
		public static int[] RecordNinki = new int[RECORD_SIZE];
		public static int[] RecordMuzukasi = new int[RECORD_SIZE];
		public static int[] RecordToroGraph = new int[RECORD_SIZE];
		public static int[] RecordSenmuG = new int[RECORD_SIZE];
		public static int[] RecordGokakuPara = new int[RECORD_SIZE];
		public static int[] RecordGokakuMin = new int[RECORD_SIZE];
		public static int[] RecordToroUriage = new int[RECORD_SIZE];
		public static int[] RecordToroLiveMax = new int[RECORD_SIZE];
		public static int[] RecordSyokin = new int[RECORD_SIZE];
		public static int[] RecordZyusyoConcept = new int[RECORD_SIZE];
		public static string[] RecordMemo = new string[RECORD_SIZE];
		public static int[] RecordZyusyoMax = new int[RECORD_SIZE];
		public static int[][] RecordZyusyoZyumin = JTool.MakeArray<int[][]>(new int[] { RECORD_SIZE, RECORD_ZYUSYO_SIZE });
		public static int[][] RecordZyusyoDay = JTool.MakeArray<int[][]>(new int[] { RECORD_SIZE, RECORD_ZYUSYO_SIZE });
		public static string[] ZyusyoKouhoName = new string[ZYUSYO_KOUHO_SIZE];
		public static int[] ZyusyoKouhoGraph = new int[ZYUSYO_KOUHO_SIZE];

		// 宣伝
		public static int[] SendenPoint = new int[SENDEN_SIZE];
		public static int[] SendenEnabled = new int[SENDEN_SIZE];
		public static int[] SendenStar = new int[SENDEN_SIZE];
		public static string[] SendenName = new string[SENDEN_SIZE];
		public static int[] SendenHiyou = new int[SENDEN_SIZE];
		public static int[] SendenBonusUpPer = new int[SENDEN_SIZE];
		public static int[] SendenKikakuTimeiUp = new int[SENDEN_SIZE];
		public static int[] SendenKikakuTimeiMax = new int[SENDEN_SIZE];

		// ライブのサービス
		public static string[] ServiceName = new string[SERVICE_SIZE];
		public static int[] ServiceEnabled = new int[SERVICE_SIZE];
		public static int[] ServiceKouka = new int[SERVICE_SIZE];
		public static int[] ServiceKoukaVal = new int[SERVICE_SIZE];
		public static string[] ServiceMemo = new string[SERVICE_SIZE];
		public static int[] ServiceHiyou = new int[SERVICE_SIZE];
		public static int[] ServiceHirou = new int[SERVICE_SIZE];

		// 称号（演艺道路）
		public static int[] SyogoPoint = new int[SYOGO_SIZE];
		public static int[] SyogoPointIndex = new int[POINT_INDEX_SIZE];
		public static int[] SyogoEnabled = new int[SYOGO_SIZE];
		public static int[] SyogoNinki = new int[SYOGO_SIZE];
		public static int[][] SyogoThemaCateKouka = JTool.MakeArray<int[][]>(new int[] { SYOGO_SIZE, THEMA_CATE_SIZE });
		public static string[] SyogoHint = new string[SYOGO_SIZE];
		public static string[][] SyogoName = JTool.MakeArray<string[][]>(new int[] { SYOGO_SIZE, SYOGO_LV_SIZE });
		public static int[][][] SyogoConcepPoint = JTool.MakeArray<int[][][]>(new int[] { SYOGO_SIZE, SYOGO_LV_SIZE, CONCEPT_SIZE });
		public static int[][][] SyogoPower = JTool.MakeArray<int[][][]>(new int[] { SYOGO_SIZE, SYOGO_LV_SIZE, 6 });
		public static string[][][] SyogoTitleKouho = JTool.MakeArray<string[][][]>(new int[] { SYOGO_SIZE, SYOGO_LV_SIZE, 2 });
		public static int[][] SyogoNewSyogoP = JTool.MakeArray<int[][]>(new int[] { SYOGO_SIZE, SYOGO_SIZE });
		public static int[] SyogoLvFlag = new int[HUMAN_SIZE];
		public static int[][][] SyusiList = JTool.MakeArray<int[][][]>(new int[] { SYUSI_SIZE, 2, 3 });	// [種類][収入, 支出][今週, 今月, 今年]

		// テーマ
		public static int[] ThemaPoint = new int[THEMA_SIZE];
		public static int[] ThemaPointIndex = new int[POINT_INDEX_SIZE];
		public static sbyte[] ThemaCate = new sbyte[THEMA_SIZE];
		public static string[] ThemaName = new string[THEMA_SIZE];
		public static int[] ThemaEnabled = new int[THEMA_SIZE];
		public static int[] ThemaHiyou = new int[THEMA_SIZE];
		public static sbyte[] ThemaNinki = new sbyte[THEMA_SIZE];
		public static sbyte[] ThemaSyogoIndex = new sbyte[THEMA_SIZE];
		public static sbyte[] ThemaSyogoLv = new sbyte[THEMA_SIZE];
		public static sbyte[][] ThemaNeedConceptIndex = JTool.MakeArray<sbyte[][]>(new int[] { THEMA_SIZE, 3 });
		public static string[][] ThemaTitleKouho = JTool.MakeArray<string[][]>(new int[] { THEMA_SIZE, 2 });
		public static int[][] ThemaHumanPop = JTool.MakeArray<int[][]>(new int[] { HUMAN_TYPE_SIZE, THEMA_SIZE });
		public static int[] ThemaLevel = new int[THEMA_SIZE];
		public static int[] ThemaHave = new int[THEMA_SIZE];

		// ユニット（人ごと）
		public static int[][] UnitZyumin = System.Array.ConvertAll(new int[HUMAN_SIZE], h => new int[] { -1, -1, -1, -1 });	// -1：空き（AddHuman と同じ）。0 だと最初の週に「组合结成」の速報が出る
		public static string[] UnitName = new string[HUMAN_SIZE];

		// 住民（アイドル候補）
		public static int[] ZyuminPoint = new int[ZYUMIN_SIZE];
		public static int[] ZyuminPointIndex = new int[POINT_INDEX_SIZE];
		public static sbyte[] ZyuminHuman = new sbyte[ZYUMIN_SIZE];
		public static sbyte[] ZyuminEnabled = new sbyte[ZYUMIN_SIZE];
		public static sbyte[] ZyuminRank = new sbyte[ZYUMIN_SIZE];
		public static sbyte[] ZyuminSyurui = new sbyte[ZYUMIN_SIZE];
		public static string[] ZyuminName = new string[ZYUMIN_SIZE];
		public static sbyte[] ZyuminGraph = new sbyte[ZYUMIN_SIZE];
		public static int[] ZyuminKeiyaku = new int[ZYUMIN_SIZE];
		public static short[] ZyuminAge = new short[ZYUMIN_SIZE];
		public static sbyte[] ZyuminBirthMonth = new sbyte[ZYUMIN_SIZE];
		public static sbyte[] ZyuminSuperMax = new sbyte[ZYUMIN_SIZE];
		public static int[] ZyuminSlot = new int[ZYUMIN_SIZE];
		public static string[] ZyuminFrom = new string[ZYUMIN_SIZE];
		public static string[] ZyuminMemo = new string[ZYUMIN_SIZE];
		public static int[][] ZyuminParaNow = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, PARA_SIZE });
		public static int[][] ZyuminParaMax = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, PARA_SIZE });
		public static int[][] ZyuminParaTuika = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, PARA_SIZE });
		public static int[][] ZyuminConceptMoto = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, CONCEPT_SIZE });
		public static int[][] ZyuminConceptSet = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, CONCEPT_SIZE });
		public static int[][] ZyuminConceptAllNow = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, CONCEPT_SIZE });
		public static int[] ZyuminConceptUp = new int[ZYUMIN_SIZE];
		public static int[][] ZyuminGoods = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, ZYUMIN_GOODS_SIZE });
		public static int[] ZyuminGoodsVal = new int[ZYUMIN_SIZE];
		public static int[] ZyuminSyogoIndex = new int[ZYUMIN_SIZE];
		public static int[][] ZyuminSyogoLevel = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, SYOGO_SIZE });
		public static int[][] ZyuminToroRecord = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, RECORD_SIZE });
		public static short[][][] ZyuminNinki = JTool.MakeArray<short[][][]>(new int[] { ZYUMIN_SIZE, 4, 2 });
		public static int[][] ZyuminService = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, SERVICE_SIZE });
		public static int[][] ZyuminSetService = JTool.MakeArray<int[][]>(new int[] { ZYUMIN_SIZE, SERVICE_SIZE });
		public static int[] ZyuminRetirement = new int[ZYUMIN_SIZE];
		public static short[] ZyuminCDMax = new short[ZYUMIN_SIZE];
		public static long[] ZyuminCDAllHanbai = new long[ZYUMIN_SIZE];
		public static long[] ZyuminLiveAll = new long[ZYUMIN_SIZE];
		public static long[] ZyuminZisseki = new long[ZYUMIN_SIZE];
		public static int[] ZyuminLiveYearAll = new int[ZYUMIN_SIZE];
		public static short[] ZyuminSyozokuMonth = new short[ZYUMIN_SIZE];
		public static sbyte[] ZyuminTopRank = new sbyte[ZYUMIN_SIZE];
		public static int[] ZyuminList = new int[ZYUMIN_SIZE];
		public static int[] ZyuminAllList = new int[ZYUMIN_SIZE];
	}
}
