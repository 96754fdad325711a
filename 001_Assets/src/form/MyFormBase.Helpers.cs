using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
using surface;

namespace form
{
	// 呼ばれているのにどこにも書かれていなかった共通処理
	public partial class MyFormBase
	{
		// デバッグログ
		public static void LogD(string text)
		{
			if (Config.PRINT) Log.Info(text);
		}

		// 表示テキストを今の言語へ
		public static string LT(string text)
		{
			return Language.TranslateText(text, false);
		}

		// "<0>", "<1>" ... をタブ区切りの args で置き換える
		public static string LT(string text, string args)
		{
			return StringUtil.Replace(LT(text), args);
		}

		// 書式 "フォント,dx,dy[,配置]"（空欄は上書きしない）
		public TextFormat LF(string format)
		{
			int[] v = { -1, 0, 0, 0 };
			string[] s = StringUtil.Split(format, ",");
			for (int i = 0; i < s.Length && i < v.Length; i++)
			{
				if (s[i].Length > 0) v[i] = int.Parse(s[i]);
			}
			return new TextFormat(v[0], v[1], v[2], v[3]);
		}

		// ライブの客の種類（0..7：年代 t%4、性別 t/4）をアーティストのファン層の比で選ぶ
		public static int HumanDexTypeProg()
		{
			int z = HumanZyumin[HumanIndex], sum = 0;
			for (int t = 0; t < 8; t++) sum += ZyuminNinki[z][t % 4][t / 4];
			if (sum <= 0) return Rndm(8);
			int r = Rndm(sum);
			for (int t = 0; t < 8; t++)
			{
				r -= ZyuminNinki[z][t % 4][t / 4];
				if (r < 0) return t;
			}
			return 7;
		}

		// 客の種類 → imgLiveHuman の絵（性別ごとに 10 枚、年代で分ける）
		public static int HumanDexTypeCheck(int TType)
		{
			int a = TType % 4 * 10 / 4, b = (TType % 4 + 1) * 10 / 4;
			return TType / 4 * 10 + a + Rndm(b - a);
		}

		// 屋台の列の X（1 列 TRow 人、列ごとに向きを変えて折り返す。座標は 10 倍）
		public static int HumanStallRow(int TIndex, int TBaseX, int TRow, int TOffset, int TSwitch)
		{
			int col = TIndex % TRow;
			if (TSwitch == 1) col = TRow - 1 - col;
			return TBaseX + TOffset + col * 100;
		}

		// ライブのハート（上がって消えた後にキラキラ）
		public static void HeartSet(int THuman)
		{
			HumanDexHeartTime[THuman] = 20;
			HumanDexHeartX[THuman] = 0;
			HumanDexHeartAlpha[THuman] = 0;
			HumanDexEffectEnable[THuman] = 1;
			HumanDexEffectFrame[THuman] = 0;
		}

		// 速報の置き換え文字（<0> アーティスト名、<1> 事務所名、<2> 最新曲）。置き換えが無ければ本文そのもの
		public static string NewsTextSet(int TIndex)
		{
			int h = HumanIndex >= 0 && HumanZyumin[HumanIndex] >= 0 ? HumanIndex : ArtistHuman[ArtistIndex];
			string args = (h >= 0 ? ZyuminName[HumanZyumin[h]] : OfficeName) + "\t" + OfficeName + "\t" + (h >= 0 ? HumanCDName[h][0] : "");
			return StringUtil.Replace(NewsText[TIndex], args) == NewsText[TIndex] ? NewsText[TIndex] : args;
		}

		// DrawWindow が返す box の残りの添え字（窓 右, 下 と箱の幅。並びは WNDRET_BOX_* と同じ表）と、箱を描く印
		public const int WNDRET_RIGHT = 1;
		public const int WNDRET_BOTTOM = 2;
		public const int WNDRET_BOX_WIDTH = 4;
		public const int WNDFLAG_BOX = 1;

		// 箱つきウィンドウ。戻り値は窓と箱の端（WNDRET_* で引く）
		public int[] DrawWindow(Graphics g, int w, int h, string title, int top, int margin, int bottom, int flag)
		{
			DrawWindow(g, w, h, top, title);
			int l = 120 - w / 2, t = 120 - h / 2 + top;
			int[] r = new int[10];
			r[WNDRET_RIGHT] = l + w;
			r[WNDRET_BOTTOM] = t + h;
			r[WNDRET_BOX_LEFT] = l + margin;
			r[WNDRET_BOX_TOP] = t + 20;
			r[WNDRET_BOX_RIGHT] = l + w - margin;
			r[WNDRET_BOX_BOTTOM] = t + h - bottom;
			r[WNDRET_BOX_WIDTH] = w - margin * 2;
			if ((flag & WNDFLAG_BOX) != 0) DrawBox(g, r[WNDRET_BOX_LEFT], r[WNDRET_BOX_TOP], r[WNDRET_BOX_RIGHT], r[WNDRET_BOX_BOTTOM]);
			return r;
		}

		// ページつき（タイトルに n/m、左右の矢印）
		public int[] DrawWindow(Graphics g, int w, int h, string title, int top, int margin, int bottom, int flag, int page, int pageMax)
		{
			int l = 120 - w / 2, t = 120 - h / 2 + top;
			int[] r = DrawWindow(g, w, h, title + " " + (page + 1) + "/" + pageMax, top, margin, bottom, flag);
			GameView.AddTouch(g, 1, l + 14 - KeyAnimeT / 4 % 3, t + 7, apdat_.resCom_.seb[0], 3, 16);
			GameView.AddTouch(g, 1, l + w - 14 + KeyAnimeT / 4 % 3, t + 7, apdat_.resCom_.seb[0], 1, 18);
			return r;
		}

		// 設定値を書く（GetTouchValue の 0x60000～0xB0000 と同じ所）。音量は TitleForm.Init と同じく鳴らす側へも
		public override void SetTouchValue(int type, int value)
		{
			switch (type & unchecked((int)0xFFFF0000))
			{
				case 0x60000: apdat_.save_.ints[3] = value; break;
				case 0x70000: apdat_.save_.ints[1] = value; break;
				case 0x80000:
				case 0x90000:
					int t = (type >> 16) - 8;
					apdat_.sysSave_.ints[2 + t] = value;
					SoundPlayer.GetInstance().SetVolume(t, value * 0x33);
					SoundPlayer.GetInstance().SetMute(t, value == 0);
					break;
				case 0xA0000: apdat_.sysSave_.ints[NEWS_50MAN] = value; break;
				case 0xB0000: apdat_.sysSave_.ints[NEWS_RANC5] = value; break;
				default: base.SetTouchValue(type, value); break;
			}
		}
	}
}
