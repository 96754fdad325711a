namespace main {
	using System;
	using bririlin.unity.form;
	using bririlin.unity.io;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using form;
	using java.io;
	using java.lang;

	// アプリ全体のデータ（セーブ、リソース、テキスト表、サウンド、サーバー通信）
	public class AppData : bririlin.unity.system.BririlinBase
	{
		// セーブの入れ物：ints / lngs / strs を順に書き、その後にフォームの Serialize が続く
		public class SaveData
		{
			public int[] ints;
			public long[] lngs;
			public string[] strs;

			public SaveData(int intMax, int lngMax, int strMax)
			{
				ints = new int[intMax];
				lngs = new long[lngMax];
				strs = new string[strMax];
				for (int i = 0; i < strMax; i++)
				{
					strs[i] = string.Empty;
				}
			}

			public void Write(OutputStream os)
			{
				StreamUtil.WriteInt(os, ints.Length);
				foreach (int v in ints)
				{
					StreamUtil.WriteInt(os, v);
				}
				StreamUtil.WriteInt(os, lngs.Length);
				foreach (long v in lngs)
				{
					StreamUtil.WriteLong(os, v);
				}
				StreamUtil.WriteInt(os, strs.Length);
				foreach (string v in strs)
				{
					StreamUtil.WriteString(os, v);
				}
			}

			public void Read(InputStream var_is)
			{
				ints = new int[StreamUtil.ReadInt(var_is)];
				for (int i = 0; i < ints.Length; i++)
				{
					ints[i] = StreamUtil.ReadInt(var_is);
				}
				lngs = new long[StreamUtil.ReadInt(var_is)];
				for (int i = 0; i < lngs.Length; i++)
				{
					lngs[i] = StreamUtil.ReadLong(var_is);
				}
				strs = new string[StreamUtil.ReadInt(var_is)];
				for (int i = 0; i < strs.Length; i++)
				{
					strs[i] = StreamUtil.ReadString(var_is);
				}
			}
		}

		// システムセーブ ints: [0]データ版 [1]フラグ(bit1:データDL済) [2]BGM音量0-5 [3]SE音量0-5 [4]認証までの起動回数
		// [6+slot]保存データの日付 [8+slot]中断データの日付(年*10000+月*100+週, -1:なし) [10]最後のスロット
		// [11]高速解禁 [12]体験版告知済 [13]ドル表示  lngs: [0][1]過去のスコア
		// strs: [0]スコアの見出し [2+slot]/[6+slot]事務所名 [4+slot]/[8+slot]資金（保存/中断）
		public const int SYS_INT_MAX = 16;
		public const int SYS_LNG_MAX = 2;
		public const int SYS_STR_MAX = 10;
		// ゲームセーブ ints: [1]速度 1:高速 [2]フレンド表示 [3]画質 1:画質優先  strs: [0]名前
		public const int SAVE_INT_MAX = 4;
		public const int SAVE_LNG_MAX = 0;
		public const int SAVE_STR_MAX = 1;
		public const int SAVE_SLOT_MAX = 2;

		// レコードストア 0：[0]システム [1+slot]保存データ [3+slot]中断データ（BootForm.InitApp が作る）
		// レコードストア 1：strDatFileName_ の順にダウンロードしたデータ
		public const int RECORD_SYSTEM = 0;
		public const int RECORD_SAVE = 1;
		public const int RECORD_SUSPEND = 3;

		public const int RESCOM_SEB_PUSH = 3;

		// 画面キー（左右ソフトキー）
		private const int KEY_SOFT1 = 0x200000;
		private const int KEY_SOFT2 = 0x400000;

		// DrawNumImage の文字：コマ番号の順
		private const string NUM_CHARS = "0123456789>";

		public static readonly int DEF_COLOR_BLACK = Graphics.GetColorOfRGB(30, 30, 30);

		public static readonly string[] softLabels_ = {
			"", "确定", "取消", "返回", "是", "否", "下一步", "菜单", "系统", "结束", "关闭", "网站", "更改"
		};

		// ダウンロードするデータ（[0] はテキスト表のアーカイブ）
		public static readonly string[] strDatFileName_ = { "text.jar" };

		// リソースファイル名 [0]:起動時 [1]:ゲーム本体（[1][4] はサウンド）
		public static readonly string[][] RSFILENAMESS = {
			new string[] { "load.dat" },
			new string[] { "com.dat", "comtouch.dat", "num.dat", "other.dat", "sound.dat" }
		};

		// resSound_.sound の番号：BGM と SE
		public static readonly int[] BGM = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
		public static readonly int[] SE = { 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 };

		public static string[] zyuminTexts_;
		public static string[] eigyoTexts_;
		public static string[] themaTexts_;
		public static string[] goodsTexts_;
		public static string[] lessonTexts_;
		public static string[] syogomainTexts_;
		public static string[] syogosubTexts_;
		public static string[] recordTexts_;
		public static string[] liveTexts_;
		public static string[] bonusTexts_;
		public static string[] serviceTexts_;
		public static string[] manualTexts_;

		public static int currentSaveSlot_;
		public static bool versionVisible_ = true;

		private static AppData instance_;

		public SaveData sysSave_;
		public SaveData save_;

		public TitleForm frmTitle_;
		public GameForm frmGame_;

		public ResourceManager resCom_;
		public ResourceManager resComTouch_;
		public ResourceManager resNum_;
		public ResourceManager resEffect_;
		public ResourceManager resEvent_;
		public ResourceManager resFloor_;
		public ResourceManager resHall_;
		public ResourceManager resHuman_;
		public ResourceManager resInside_;
		public ResourceManager resLiveHall_;
		public ResourceManager resLiveHuman_;
		public ResourceManager resOther_;
		public ResourceManager resRecord_;
		public ResourceManager resTitle_;
		public ResourceManager resSound_;

		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
			}
			return instance_;
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		// ---------------------------------------------------------------- 描画

		// 文字サイズ size で 1 行描く
		public static void DrawString(Graphics g, string text, int x, int y, int color, int anchor, int size)
		{
			Font old = g.GetFont(null);
			Font font = new Font(old);
			font.SetSize(size, true);
			int oldColor = g.GetColor();
			g.SetFont(font);
			g.SetColor(color);
			g.DrawString(text, x, y, anchor);
			g.SetColor(oldColor);
			g.SetFont(old);
		}

		// resNum_.seb[seb] のコマを文字（NUM_CHARS の順）にして prefix + value + suffix を描く。space：字間
		public void DrawNumImage(Graphics g, int seb, string prefix, long value, string suffix, int x, int y, int space, int anchor)
		{
			Seb s = resNum_.seb[seb];
			string text = prefix + value + suffix;
			int w = s.GetBoundingRect()[2];
			int width = text.Length * (w + space) - space;
			if ((anchor & 2) != 0)
			{
				x -= width / 2;
			}
			else if ((anchor & 4) != 0)
			{
				x -= width;
			}
			for (int i = 0; i < text.Length; i++)
			{
				s.DrawFrame(g, x + i * (w + space), y, resNum_.img, NUM_CHARS.IndexOf(text[i]), -1);
			}
		}

		public void DrawNumImage(Graphics g, int seb, long value, int x, int y, int space, int anchor)
		{
			DrawNumImage(g, seb, string.Empty, value, string.Empty, x, y, space, anchor);
		}

		// コマンドボタン：幅は文字幅 + margin*2。戻り値はタッチ範囲 x, y, w, h
		public int[] DrawCommand(Graphics g, string str, float x, float y, int anchor, bool active, int margin, bool cursor, FormBase form, int loopCounter)
		{
			return DrawCommand(g, str, x, y, (float) (g.GetFont(null).StringWidth(str) + margin * 2), anchor, active, cursor, form, loopCounter);
		}

		public int[] DrawCommand(Graphics g, string str, float x, float y, float w, int anchor, bool active, bool cursor, FormBase form, int loopCounter)
		{
			int h = g.GetFont(null).GetHeight() + 8;
			if ((anchor & 2) != 0)
			{
				x -= w / 2;
			}
			else if ((anchor & 4) != 0)
			{
				x -= w;
			}
			int color = g.GetColor();
			g.SetColor(Graphics.GetColorOfRGB(120, 120, 140));
			g.FillRect(x, y, w, h);
			g.SetColor(active ? Graphics.GetColorOfRGB(250, 250, 255) : Graphics.GetColorOfRGB(200, 200, 200));
			g.FillRect(x + 1, y + 1, w - 2, h - 2);
			g.SetColor(active ? color : Graphics.GetColorOfRGB(140, 140, 140));
			g.DrawString(str, x + w / 2, y + 4, 2);
			g.SetColor(color);
			if (cursor && active && IsTopForm(form))
			{
				resCom_.seb[1].Draw(g, x + w - 8 + (loopCounter % 20) / 5, y + h / 2, resCom_.img, -1);
			}
			return new int[] { (int) x, (int) y, (int) w, h };
		}

		// left..right を count 等分（間 gap）した index 番目の範囲 { 左, 右 }
		public int[] GetEvenlyDivisionArea(int left, int right, int count, int index, int gap)
		{
			int w = (right - left - gap * (count - 1)) / count;
			int l = left + (w + gap) * index;
			return new int[] { l, l + w };
		}

		// ---------------------------------------------------------------- 入力・フォーム

		// ソフトラベル softLabels_[label] の出ているソフトキー（または key）が押されたか
		public bool IsPushSoftLabel(int label)
		{
			return IsPushSoftLabel(label, 0);
		}

		public bool IsPushSoftLabel(int label, int key)
		{
			Canvas canvas = Canvas.GetInstance();
			if (key != 0 && canvas.CheckKeyPulse(key))
			{
				return true;
			}
			string text = softLabels_[label];
			return (text.Equals(canvas.GetSoftLabel(0)) && canvas.CheckKeyPulse(KEY_SOFT1))
				|| (text.Equals(canvas.GetSoftLabel(1)) && canvas.CheckKeyPulse(KEY_SOFT2));
		}

		public bool IsTopForm(FormBase form)
		{
			return bririlin.unity.form.FormManager.GetInstance().GetTopForm() == form;
		}

		// ---------------------------------------------------------------- サウンド（resSound_ の番号）

		// index < 0：BGM なし（鳴っていれば止める）
		public void PlayBgm(int index)
		{
			Sound sound = index < 0 ? null : resSound_.sound[index];
			if (sound == null)
			{
				Sound bgm = SoundPlayer.GetInstance().GetPlaying((int) SoundType.BGM);
				if (bgm != null)
				{
					bgm.Stop();
				}
				return;
			}
			if (SoundPlayer.GetInstance().GetPlaying((int) SoundType.BGM) != sound)
			{
				sound.Play();
			}
		}

		public void PlaySe(int index)
		{
			resSound_.sound[index].Play();
		}

		// ジングル：BGM を止めて鳴らす（次の PlayBgm で BGM に戻る）
		public void PlayJingle(int index)
		{
			Sound bgm = SoundPlayer.GetInstance().GetPlaying((int) SoundType.BGM);
			if (bgm != null)
			{
				bgm.Stop();
			}
			resSound_.sound[index].Play();
		}

		// ---------------------------------------------------------------- セーブ

		public void NewGame(string name)
		{
			save_ = new SaveData(SAVE_INT_MAX, SAVE_LNG_MAX, SAVE_STR_MAX);
			save_.ints[3] = 1;
			save_.strs[0] = name;
		}

		public void InitSystemSaveData()
		{
			sysSave_ = new SaveData(SYS_INT_MAX, SYS_LNG_MAX, SYS_STR_MAX);
			sysSave_.ints[2] = 3;
			sysSave_.ints[3] = 3;
			for (int i = 0; i < SAVE_SLOT_MAX; i++)
			{
				sysSave_.ints[6 + i] = -1;
				sysSave_.ints[8 + i] = -1;
			}
		}

		// システムセーブを読む。まだ無ければ false
		public bool LoadSystem()
		{
			byte[] data;
			try
			{
				data = RecordStore.ReadRecord(0, RECORD_SYSTEM);
			}
			catch (ArgumentOutOfRangeException)
			{
				return false;
			}
			InputStream var_is = new InputStream(data);
			sysSave_ = new SaveData(0, 0, 0);
			sysSave_.Read(var_is);
			GameForm.Deserialize_sys(var_is);
			system.friend.MyFriend.GetInstance().Read(var_is);
			var_is.Close();
			return true;
		}

		// BririlinBase.Save：フレンドのデータもシステムセーブに入る
		public override void Save()
		{
			SaveSystem();
		}

		public void SaveSystem()
		{
			OutputStream os = new OutputStream();
			sysSave_.Write(os);
			GameForm.Serialize_sys(os);
			system.friend.MyFriend.GetInstance().Write(os);
			RecordStore.WriteRecord(0, RECORD_SYSTEM, os.ToByteArray());
		}

		// slot のデータを読む（suspend：中断データ）
		public void LoadGame(int slot, bool suspend)
		{
			InputStream var_is = new InputStream(RecordStore.ReadRecord(0, (suspend ? RECORD_SUSPEND : RECORD_SAVE) + slot));
			save_ = new SaveData(0, 0, 0);
			save_.Read(var_is);
			GameForm.Deserialize(var_is);
			var_is.Close();
			currentSaveSlot_ = slot;
		}

		public void SaveGame()
		{
			SaveGame(false);
		}

		// 今のスロットへ保存（suspend：中断データ）し、スロット表示用の日付・事務所名・資金をシステムセーブへ
		public void SaveGame(bool suspend)
		{
			int slot = currentSaveSlot_;
			OutputStream os = new OutputStream();
			save_.Write(os);
			GameForm.Serialize(os);
			RecordStore.WriteRecord(0, (suspend ? RECORD_SUSPEND : RECORD_SAVE) + slot, os.ToByteArray());
			int day = MyFormBase.TimeDay;
			sysSave_.ints[(suspend ? 8 : 6) + slot] = (day / 48 + 1) * 10000 + (day / 4 % 12 + 1) * 100 + day % 4 + 1;
			sysSave_.strs[(suspend ? 6 : 2) + slot] = MyFormBase.OfficeName;
			sysSave_.strs[(suspend ? 8 : 4) + slot] = JString.ValueOf(MyFormBase.Shikin);
			sysSave_.ints[10] = slot;
			SaveSystem();
		}

		// ---------------------------------------------------------------- サーバー（Http.BaseUrl_ 相対）

		// GET regist?score=SCORE&type=TYPE  スコアを登録する（SCORE -1：登録なし、起動認証だけ）
		// 返信（UTF-8 テキスト）："OK\n<最新のアプリ版番号>\n"（BootForm.Update が 2 行目を 101 と比べる）
		public byte[] CgiRegist(string score, string type)
		{
			return Http.Get("regist?score=" + Uri.EscapeDataString(score) + "&type=" + Uri.EscapeDataString(type));
		}

		// GET score?type=TYPE  登録したスコアの最高点
		// 返信："OK\n<最高点>\n"（2 行目はカンマ区切りで先頭が最高点。空か 0：まだ無い）
		public byte[] CgiGetScore(string type)
		{
			return Http.Get("score?type=" + Uri.EscapeDataString(type));
		}

		// GET dl?file=NAME[&dir=DIR]  データファイルを取る
		// 返信：ファイルの中身そのもの（無いファイルは 404）
		public byte[] PhpDlFile2(string dir, string name)
		{
			return Http.Get("dl?file=" + Uri.EscapeDataString(name) + (dir != null ? "&dir=" + Uri.EscapeDataString(dir) : string.Empty));
		}

		public string GetHttpErrorText()
		{
			int code = Http.GetErrorCode();
			if (code == -1)
			{
				return "无法连接服务器。\n请确认通信环境后重试。";
			}
			string text = Http.PopErrorText();
			if (text == null || text.Length == 0)
			{
				return "通信错误(" + code + ")";
			}
			return text;
		}

		// 読めなかったデータを取り直してレコードストア 1 を書き換える
		public void ResourceReDownload()
		{
			RecordStore store = RecordStore.OpenRecordStore(1);
			try
			{
				for (int i = 0; i < strDatFileName_.Length; i++)
				{
					byte[] data = PhpDlFile2(null, strDatFileName_[i]);
					if (i < store.GetNumRecords())
					{
						store.SetRecord(i, data);
					}
					else
					{
						store.AddRecord(data);
					}
				}
			}
			finally
			{
				store.CloseRecordStore();
			}
			sysSave_.ints[1] = BitUtil.On(sysSave_.ints[1], 1);
			SaveSystem();
		}
	}
}
