/*
 * Defines SubForm, the pop-up form, with constructors, factory methods, per-type setup, drawing
 * and per-frame updates. type_ selects the behaviour, and also the row of configData_ used by Draw
 * and IsMenu, so it must stay within that table's 13 rows. Dialogs move a selection with left and
 * right, store the chosen button in result_ and pop. The save menu pushes confirmation dialogs and
 * reads their result_, and the save type steps saveState_ over several frames around SaveGame. The
 * default type runs Update1 to Update6 and MainProcess each frame and pops once ModeForm and
 * ModeMenu are both 0. Draw adjusts the origin for screen size and the base form, then calls
 * _draw, which chooses the layout.
 */
namespace form {
using System;
using java.lang;
using bririlin.unity.form;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using surface;

/// <summary>
/// 单独Form。一般用于弹出画面，菜单，文章显示，对话之类的。
/// </summary>
public partial class SubForm : MyFormBase {
	/// <summary>
	/// Draw sets errorFunc_ to a marker value at each step, so the last value shows how far a Draw
	/// call got.
	/// </summary>
	public static int errorFunc_ = 0;

	/** 前回のフォームモード */
	private int ZenkaiForm = -1;

	/** 显示文章用ID */
	public int dialogId_ = -1;
	/** 选择结果 */
	public int result_ = -1;
	private int ButtonFlag1 = -1;
	private int TAnime = 3;

	/** タイプ：テキスト型 */
	public const int TYPE_TALK = 0;
	/** タイプ：対話型 */
	public const int TYPE_DIALOG = 1;
	/** タイプ：マイメニューを使用しないダイアログ */
	public const int TYPE_NO_MYMENU = 2;
	/** タイプ：メインメニュー型 */
	public const int TYPE_MAIN_MENU = 3;
	/** タイプ:システムメニュー型 */
	public const int TYPE_SYSTEM_MENU = 4;
	/** タイプ：システムコンフィグ型 */
	public const int TYPE_CONFIG = 5;
	/** タイプ：オペレーションマニュアル型 */
	public const int TYPE_MANUAL = 6;
	/** タイプ:セーブメニュー型 */
	public const int TYPE_SAVE = 7;
	/** タイプ：ウェイト型 */
	public const int TYPE_WAIT = 8;
	/** タイプ：通常型 */
	public const int TYPE_DEFAULT = 9;

	/** タイプ：テスト型 */
	public const int TYPE_TEST = 10;
	/** タイプ：テスト型2 */
	public const int TYPE_TEST2 = 11;
	/** タイプ：セーブメニュー型 */
	public const int TYPE_SAVE_MENU = 12;

	// フォームのサイズとかメニューに関する定義
	/** マイメニュー:システムメニュー */
	private const int MENU_SYSTEM = 0;
	/** マイメニュー:セーブメニュー */
	private const int MENU_SAVE = 1;
	/** マイメニュー:システム設定メニュー */
	private const int MENU_CONFIG = 2;
	/** マイメニュー:『あそびかた』 */
	private const int MENU_TUTORIAL = 3;
	/** マイメニュー:オンラインランキング */
	private const int MENU_RANKING = 4;
	/** マイメニュー:ゲーム終了 */
	private const int MENU_EXIT = 5;
	/** マイメニュー:スタッフロール */
	private const int MENU_INFO = 6;
	/** セーブメニュー 続きからはじめる */
	private const int MENU_CONTINUE = 7;
	/** セーブメニュー 最初からはじめる */
	private const int MENU_NEWGAME = 8;
	/** セーブメニュー 削除 */
	private const int MENU_DELETE = 9;
	/** 選択ボタン文字列 */
	public const string BUTTONSTR_HAI_IIE = "是\t否";

	/** タイトル高さ */
	public const int TITLE_HEIGHT = 16;

	/** プレイヤーデータバッファ */
	private main.AppData apdat_;
	/** キャンバス */
	private bririlin.unity.ui.Canvas canvas_;
	/** フォームマネージャ */
	private FormManager formMan_;

	/** フォーム種別 */
	public int type_;

	/** スクロール最大 */
	private int scrollMaximum_;
	/** スクロール現在値 */
	private int scrollValue_;
	/** アクティブを外したら消えるモード */
	public bool untilActiveHide_;
	/** 選択位置 */
	private int select_;
	/** X座標 */
	private int x_;
	/** Y座標 */
	private int y_;
	/** ループ用カウンタ */
	private int loopCounter_;
	/** フレーム用カウンタ */
	private int frame_;
	private int frame2_;
	private bririlin.unity.ui.TextLayout textLay_;

	/// <summary>
	/// メニュー構成要素
	/// 0...マイメニュータイプ
	/// {0,1}...有効(デフォルト)
	/// {0,2}...ビジターのため無効
	/// {0,3}...メンバーではないため無効
	/// {0,4}...オンライン情報取得に失敗したため無効
	/// {7,1}...SKIPが有効(デフォルト)
	/// {7,2}...SKIP不可
	/// {8,1}...BACKが有効(デフォルト)
	/// {8,2}...BACK不可
	/// {9,1}...SAVEが有効(デフォルト)
	/// {9,2}...SAVE不可
	/// </summary>
	private int[][] menus_;
	/**選択肢*/
	private string[] selectButtons_;
	/**値１*/
	public int value1_;
	/**テキスト*/
	private string text_;
	private string[] textAry_;
	private int textIdx_;
	public int page_;
	private SubForm dialog_;
	private int saveState_;
	/**引数1*/
	public int arg1_;
	/**引数2*/
	public int arg2_;
	/**ウェイト*/
	public int wait_;

	/**
	 * 無効時刻
	 * システムメニューと背景のタッチを塞ぐのに使います
	 * コンポーネントが変わったら，クリアしないと消えない場合があるので
	 * 変わるたびにセットするはめに．．
	 */
	public long touchInvalidTime_;

	/**
	 * コンストラクタ
	 */
	public SubForm():base(4)
	{
		// Every form starts hidden, because _draw returns early until the first Update clears
		// untilActiveHide_.
		untilActiveHide_ = true;
	}
	/**
	 * 文言表示用コンストラクタ
	 * @param type フォーム種別
	 */
	public SubForm(int type):base(4)
	{
		// type_ picks both the behaviour and the configData_ row, so it must be in the range 0 to
		// 12.
		type_ = type;
		select_ = 0;
		untilActiveHide_ = true;
	}

	/**
	 * 文言表示用コンストラクタ
	 * @param type フォーム種別
	 * @param x X座標
	 * @param y Y座標
	 */
	public SubForm(int type, int x, int y):base(4)
	{
		// x_ and y_ become the starting origin offsets in Draw.
		type_ = type;
		x_ = x;
		y_ = y;
		select_ = 0;
		untilActiveHide_ = true;
	}

	/// <summary>
	/// メニューデータ
	/// {0}ソフトラベル1の番号
	/// {1}ソフトラベル2の番号
	/// {2}Y座標補正
	/// {3}メニューか?
	/// </summary>
	private static readonly int[][] configData_ = {
		new int[] {0, 0, 13, 0},
		new int[] {0, 3, 13, 0},
		new int[] {0, 0, 13, 0},
		new int[] {7, 3, 3, 1},
		new int[] {11, 3, 3, 1},
		new int[] {0, 3, 13, 0},
		new int[] {0, 3, 13, 0},
		new int[] {0, 3, 13, 0},
		new int[] {0, 0, 13, 0},
		new int[] {0, 0, 13, 0},
		new int[] {0, 0, 13, 0},
		new int[] {0, 0, 13, 0},
		new int[] {0, 3, 13, 0}
	};

	/// <summary>
	/// Labels follow the MENU_ constants 0 to 9 in order, so a menu id can index this array
	/// directly.
	/// </summary>
	private static readonly string[] MENU_STR = {
		"系统", "保存", "设定变更", "玩法", "Net排行", "游戏结束", "信息", "继续开始", "从最初开始", "删除"
	};

	/**コンフィグ項目：画質*/
	internal static readonly int CONFIG_QUALITY = 0;
	/**コンフィグ項目：速度*/
	internal static readonly int CONFIG_SPEED = 1;
	/**コンフィグ項目：BGMvolume*/
	internal static readonly int CONFIG_BGM = 2;
	/**コンフィグ項目：SEvolume*/
	internal static readonly int CONFIG_SE = 3;
	/**コンフィグ項目名*/
	internal static readonly string[] CONFIG_NAMES = {
		"画面",
		"速度",
		"BGM",
		"音效"
	};
	/**コンフィグ項目の値名*/
	internal static readonly string[][] CONFIG_VALUE_NAMES = {
		new string[] {"画质优先", "速度优先"},
		new string[] {"高速", "普通"},
		new string[0],
		new string[0]
	};
	/**コンフィグ項目の値*/
	internal static readonly int[] CONFIG_VALUES = {
		393216,
		458752,
		524288,
		589824
	};
	/**コンフィグ項目の値を逆順にするか*/
	internal static readonly bool[] CONFIG_VALUE_REVERSE = {
		true, true, false, false
	};
	/**コンフィグ項目の最大値*/
	internal static readonly int[] CONFIG_VALUE_MAX = {
		2, 2, 6, 6
	};

	/// <summary>フォーム名を返す</summary>
	public override string ToString()
	{
		return "SubForm:" + type_;
	}
	/**
	 * ダイアログ表示用イニシャライズを行う。
	 * @param text 表示するテキスト
	 * @param buttons 表示するボタン
	 */
	public void InitDialog(string text, string buttons)
	{
		// InitDialog resets select_ to 0, which is why callers wanting a different default button
		// set it afterwards.
		x_ = 0;
		y_ = 0;
		select_ = 0;
		text_ = text;
		// An empty button string falls back to a single button. Buttons are split on tabs, so
		// BUTTONSTR_HAI_IIE produces two.
		if (StringEx.Length(buttons) == 0)
		{
			buttons = "明白";
		}
		selectButtons_ = StringUtil.Split(buttons, "\t");
	}

	/**
	 * ダイアログフォームを生成する
	 * @param text 表示するテキスト
	 * @param buttons 表示するボタン
	 * @return ダイアログフォーム
	 */
	public static SubForm MakeDialog( string text, string buttons)
	{
		SubForm dialog;
		dialog = new SubForm();
		// The parameterless constructor leaves type_ at its default of 0, so it is set to
		// TYPE_DIALOG here before InitDialog runs.
		dialog.type_ = TYPE_DIALOG;
		dialog.InitDialog(text, buttons);
		return dialog;
	}

	/**
	 * ダイアログフォームを生成する
	 * @param text 表示するテキスト
	 * @return ダイアログフォーム
	 */
	public static SubForm MakeDialog(string text)
	{
		SubForm dialog = MakeDialog(text, string.Empty);
		return dialog;
	}
	/**
	 * ダイアログフォームを生成する
	 * @param text 表示するテキスト
	 * @param buttons 表示するボタン
	 * @param defaultSelect 初期で選択してるボタン
	 * @return ダイアログフォーム
	 */
	public static SubForm MakeDialog(string text, string buttons, int defaultSelect)
	{
		SubForm dialog = MakeDialog(text, buttons);
		// This runs after InitDialog, because InitDialog would otherwise reset select_ to 0.
		dialog.select_ = defaultSelect;
		return dialog;
	}

	public static SubForm MakeNoMymenu(string text)
	{
		// The form is built as a two-button dialog and then retyped. In Update, confirming button
		// 0 on this type calls Canvas.OpenBrowser before popping.
		SubForm dialog = MakeDialog(text, BUTTONSTR_HAI_IIE);
		dialog.type_ = TYPE_NO_MYMENU;
		return dialog;
	}

	public static SubForm MakeWait(int wait)
	{
		SubForm form;
		// While wait_ is positive, the form stays hidden and Update only redraws and counts down.
		// Because value1_ is not set here, it is 0. MakeWait(3) therefore pops on its third
		// Update: wait_ goes 3, 2, 1, 0, and on that same call value1_ drops to -1, which triggers
		// Pop.
		form = new SubForm(TYPE_WAIT);
		form.wait_ = wait;
		return form;
	}

	public static SubForm MakeTalkForm(string text)
	{
		SubForm form;
		form = new SubForm();
		form.type_ = TYPE_TALK;
		form.x_ = 0;
		form.y_ = 0;
		form.select_ = 0;
		// textAry_ holds the tab-separated pieces with textIdx_ at 0. textLay_ receives the whole
		// text in a 172 by 60 area with speed 3000.
		form.textAry_ = StringUtil.Split(text, "\t");
		form.textIdx_ = 0;
		form.textLay_ = new TextLayout();
		form.textLay_.SetSize(172f, 60f);
		form.textLay_.SetSpeed(3000);
		form.textLay_.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
		form.textLay_.SetLineSpace(4);
		form.textLay_.SetText(text);
		return form;
	}

	/**
	 * 初期処理を行います
	 */
	override public bool Init()
	{
		// Init fetches the singletons that Draw and Update use, so it must run before either of
		// them.
		base.Init();
		apdat_ = AppData.GetInstance();
		canvas_ = Canvas.GetInstance();
		formMan_ = (FormManager)FormManager.GetInstance();
		canvas_.DecideKeyState();
		frame_ = 0;

		if (type_ == TYPE_MAIN_MENU)
		{
			// The main menu empties menus_ first, because AddMenu only appends; the entries become
			// info, then system.
			menus_ = null;
			AddMenu(MENU_INFO, 1);
			AddMenu(MENU_SYSTEM, 1);
		}
		else if (type_ == TYPE_SAVE_MENU)
		{
			// For TYPE_SAVE_MENU, row 12 of configData_ supplies label indexes 0 and 3 into
			// AppData.softLabels_.
			int labelId = configData_[type_][0];
			int menuId = configData_[type_][1];
			SetSoftLabel(main.AppData.softLabels_[labelId], main.AppData.softLabels_[menuId], null, null);
			AddMenu(MENU_CONTINUE, 1);
			AddMenu(MENU_NEWGAME, 1);
			AddMenu(MENU_DELETE, 1);
		}
		else if (type_ == TYPE_SAVE)
		{
			// The save form reuses the dialog layout with the default single button, and the
			// saving itself happens in Update.
			InitDialog("游戏保存中", "");
		}
		// T_Menu gets the extra second entry only when UnitFlag is 1, which moves every later
		// entry down by one; Init returns true on both paths.
		if (UnitFlag == 1)
		{
			string[] name = {"在职", "组合", "乐队", "商品", "信息", "系统", "好友"};
			T_Menu = name;
			return true;
		}
		else
		{
			string[] name = {"在职", "乐队", "商品", "信息", "系统", "好友"};
			T_Menu = name;
			return true;
		}
	}

	/**
	 * 描画処理を行います。
	 */
	override public void Draw(Graphics g)
	{
		base.Draw(g);

		int originalX, originalY;
		originalX = x_;
		originalY = y_;

		// When the bottom form is the game form, column 2 of the type's configData_ row moves the
		// form down.
		if (formMan_.GetForm(0) == apdat_.frmGame_)
		{
			originalY += configData_[type_][2];
		}

		// 800x480対応
		int flag = 0;
		int gameWidth = view_.GetGameWidth();
		int gameHeight = view_.GetGameHeight();
		// On screens wider or taller than 240, a menu-type form over a form with id 2 keeps its
		// position. Any other form is centred in a 240 by 252 area; for example, 800 by 480 adds
		// 280 to x and 114 to y.
		if (gameWidth > 240 || gameHeight > 240)
		{
			errorFunc_ = 1015;
			FormBase prev = formMan_.GetForm(0);
			int formId = prev.GetId();
			errorFunc_ = 1020;
			if (formId == 2 && IsMenu())
			{
				flag = 1;
			}
			else
			{
				flag = 3;
				originalX += (view_.GetGameWidth() - 240) / 2;
				originalY += (view_.GetGameHeight() - 240 - 12) / 2;
			}

			errorFunc_ = 1030;
		}

		errorFunc_ = 1040;
		// isAndroidX is true when the Platform property contains "Android 3". Otherwise, when
		// IsSide returns true, forms whose configData_ offset is 3 are raised by 3 pixels.
		bool isAndroidX = (IApplication.GetProperty("Platform").IndexOf("Android 3") != -1)
			? true
			: false;
		bool isAndroidSide = IApplication.GetCurrentApp().IsSide();
		if ((!isAndroidX) && (isAndroidSide) && (configData_[type_][2] == 3))
		{
			originalY -= 3;
		}


		errorFunc_ = 1070;
		FormBase formTop = formMan_.GetTopForm();
		errorFunc_ = 1080;

		g.SetOrigin(originalX, originalY);

		// The origin is restored in finally, so an exception from _draw does not leave later
		// drawing offset.
		try
		{
			_draw(g);
		}
		finally
		{
			g.SetOrigin(0, 0);

			// システムメニュー／背景のタッチを塞ぐ
			// システムメニューと背景のコンポーネントが出てる間だけ塞ぐため、ここで行う
			if (touchInvalidTime_ != 0
				&& JSystem.CurrentTimeMillis() - touchInvalidTime_ < 500)
			{
				GameView.GetInstance().ClearTouchComponent();
			}
		}
	}

	/**
	 * フォームの発行する描画処理の実態です。
	 */
	private void _draw(bririlin.unity.ui.Graphics g)
	{
		// The form draws nothing while it is still hidden before its first Update or while a wait
		// count is running.
		if (untilActiveHide_ || wait_ > 0)
		{
			return;
		}
		// 前面に表示されていないがってメニュー以外なら表示しない
		if (!IsMenu() && !apdat_.IsTopForm(this))
		{
			FormBase prev = formMan_.GetTopForm();
			if (prev.GetId() != 4)
			{
				return;
			}
			SubForm sub = (SubForm)prev;
			if (!sub.IsMenu() && (sub.type_ != type_))
			{
				// しかし、一段階下のメニューが同一フォーム種別の場合（複数枚確認）の場合は表示する
				return;
			}
		}

		bririlin.unity.ui.Font font;
		font = g.GetFont(null);
		if (type_ == TYPE_DIALOG || type_ == TYPE_SAVE || type_ == TYPE_NO_MYMENU)
		{
			MyFormBase.DrawWindow(g, 200, 110, 0, "信息");
			MyFormBase.DrawBox(g, 26, 90, 213, 148);

			// テキスト描画
			TextLayout.Draw(g, text_, 26, 105, 187, 32, Graphics.GetColorOfRGB(6, 6, 6), 6, 34);

			// The save form shows no buttons until saveState_ reaches 2.
			if (type_ != TYPE_SAVE || saveState_ == 2)
			{
				// ボタン描画
				int selectLength = 0;
				// All buttons share one width: the widest label plus 2.
				for (int i = 0; i < selectButtons_.Length; i++)
				{
					int width = font.StringWidth(selectButtons_[i]);
					if (selectLength < width)
					{
						selectLength = width;
					}
				}
				selectLength += 2;

				for (int i = 0; i < selectButtons_.Length; i++)
				{
					int px;
					// Buttons are centred on x 120 and spaced 65 apart. With two buttons, (2 - 1)
					// * 65 / 2 is 32, so px is 88 and 153.
					px = 120 - (selectButtons_.Length - 1) * 65 / 2 + i
						* 65;

					if (i == select_)
					{
						// 背景描画
						g.SetColor(Graphics.GetColorOfRGB(254, 255, 71));
						g.FillRect(px - selectLength / 2 - 5, 154, selectLength + 10, 14);
					}

					// 文字描画
					g.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
					g.DrawString(selectButtons_[i], px, 155, 2);

					// タッチ領域
					if (selectButtons_.Length == 1)
					{
						GameView.AddTouch(2);
					}
					else
					{
						GameView.AddTouch(g, 2, px - selectLength / 2 - 5,
										  154, selectLength + 10, 14, 131072 | i);
					}
				}
			}

		}
		else if (type_ == TYPE_DEFAULT)
		{
			// The default type draws the _draw2 to _draw9 layers. It then calls DrawAllForms if
			// ModeForm or MainMode changed since the last time, and records both values.
			_draw2(g);
			_draw3(g);
			_draw4(g);
			_draw5(g);
			_draw6(g);
			_draw7(g);
			_draw8(g);
			_draw9(g);
			if (MyFormBase.ModeFormZenkai != MyFormBase.ModeForm || MyFormBase.MainModeZenkai != MyFormBase.MainMode)
			{
				formMan_.DrawAllForms();
				MyFormBase.ModeFormZenkai = MyFormBase.ModeForm;
				MyFormBase.MainModeZenkai = MyFormBase.MainMode;
			}
			return;
		}
		else if (type_ == TYPE_SAVE_MENU)
		{
			// Registers a large touch rectangle with value 22, then draws the three entries with
			// MyFormBase.StatusY highlighted.
			GameView.AddTouch(g, 4, -1000, -1000, 2000, 2000, 22);

			string[] menu = {
				"继续开始",
				"从最初开始",
				"删除"
			};
			DrawMenu(g, menu, 150, 160, MyFormBase.StatusY);
			return;
		}
		else if (type_ == TYPE_MAIN_MENU)
		{
			DrawMenu(g, 0);
		}
		else if (type_ == TYPE_SYSTEM_MENU)
		{
			DrawMenu(g, 1);
		}
		else if (type_ == TYPE_TALK)
		{
			return;
		}
		else if (type_ == TYPE_CONFIG)
		{
			return;
		}
		else if (type_ == TYPE_MANUAL)
		{
			return;
		}
		else if (type_ == TYPE_WAIT)
		{
			return;
		}
	}

	/**
	 * 終了時の処理を行います。true:終了された
	 */
	override public bool Finish()
	{
		return true;
	}

	/**
	 * 再開処理を行います。true:再開された
	 */
	override public bool Resume()
	{
		return true;
	}

	/**
	 * 更新処理を行います。
	 */
	override public bool Update()
	{
		base.Update();

		// これやらないと、OtherViewで書かれたところがとてつもなく嫌なまま放置されるので、ドラッグやめたポインタが生きてる

		// とりあえずドラッグ変数を初期化する
		apdat_.frmGame_.ResetDrag();

		// Clearing this flag lets _draw show the form from now on.
		untilActiveHide_ = false;
		// While wait_ is positive, each call only redraws and counts down. Normal processing
		// resumes in the same call where wait_ reaches 0.
		if (wait_ > 0)
		{
			formMan_.DrawAllForms();
			wait_--;
			if (wait_ > 0)
			{
				return true;
			}
		}

		// The counter wraps to 0 before it can overflow: from int.MaxValue - 1, the next value is
		// int.MaxValue % int.MaxValue, which is 0.
		loopCounter_ = (loopCounter_ + 1) % int.MaxValue;
		apdat_.resCom_.seb[1].Frame();
		apdat_.resCom_.seb[2].Frame();

		if ((type_ == TYPE_DIALOG) || (type_ == TYPE_NO_MYMENU))
		{
			if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT))
			{
				// Left and right wrap over the buttons, and adding Length before the % keeps Left
				// from going negative.
				select_ = (select_ + 1) % selectButtons_.Length;
			}
			else if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
			{
				select_ = (select_ - 1 + selectButtons_.Length) % selectButtons_.Length;
			}
			else
			{
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					// Confirm stores the selected index in result_ for the form that pushed this
					// dialog. Soft label 3 pops without changing result_, which then keeps its
					// earlier value, -1 unless set.
					result_ = select_;
					// ダイアログ用固有の処理ゾーン
					if (type_ == TYPE_NO_MYMENU && result_ == 0)
					{
						// はい＝＞サイトを開く
						Canvas.OpenBrowser(bririlin.common.cfg.Config.URL_SITE);
					}
					return base.Pop();
				}
				else if (apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
			}
		}
		else if (type_ == TYPE_SAVE_MENU)
		{
			formMan_.DrawAllForms();
			// When a pushed dialog returns with result_ 0, the first button, this menu pops with
			// its own result_ still at 1 or 2. Any other answer drops the dialog and keeps the
			// menu open.
			if (dialog_ != null)
			{
				if (dialog_.result_ == 0)
				{
					return base.Pop();
				}
				else
				{
					dialog_ = null;
				}
			}
			if (canvas_.CheckKeyRepeat(INPUT_DPAD_UP))
			{
				MyFormBase.StatusY--;
				if (MyFormBase.StatusY < 0)
				{
					MyFormBase.StatusY = 2;
				}
			}
			if (canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN))
			{
				MyFormBase.StatusY++;
				if (MyFormBase.StatusY > 2)
				{
					MyFormBase.StatusY = 0;
				}
			}
			// Soft key 2 cancels with result_ -1. Confirm on row 0 returns 0 at once, while rows 1
			// and 2 first ask through a yes/no dialog that starts on its second button.
			if (canvas_.CheckKeyPulse(INPUT_SOFTKEY2))
			{
				result_ = -1;
				return base.Pop();
			}
			if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
			{
				if (MyFormBase.StatusY == 0)
				{
					result_ = 0;
					return base.Pop();
				}
				else if (MyFormBase.StatusY == 1)
				{
					result_ = 1;
					dialog_ = MakeDialog("覆盖现在\n保存的数据吗", BUTTONSTR_HAI_IIE, 1);
					return base.Push(dialog_);
				}
				else if (MyFormBase.StatusY == 2)
				{
					result_ = 2;
					dialog_ = MakeDialog("删除现在\n保存的数据吗", BUTTONSTR_HAI_IIE, 1);
					return base.Push(dialog_);
				}
			}
			return true;
		}
		else if (type_ == TYPE_DEFAULT)
		{
			int length;
			// The BGM request is made on every frame except on screen 91.
			if (MyFormBase.ModeForm != 91)
			{
				apdat_.PlayBgm(MyFormBase.SoundBGM);
			}

			// length first counts the held direction keys; with two or more held, the key buffer
			// is cleared, except on screen 16. The same variable is then reused as the MainProcess
			// loop counter.
			length = 0;
			if (canvas_.CheckKeyState(INPUT_DPAD_UP))
			{
				length++;
			}
			if (canvas_.CheckKeyState(INPUT_DPAD_DOWN))
			{
				length++;
			}
			if (canvas_.CheckKeyState(INPUT_DPAD_LEFT))
			{
				length++;
			}
			if (canvas_.CheckKeyState(INPUT_DPAD_RIGHT))
			{
				length++;
			}
			if (length > 1 && MyFormBase.ModeForm != 16)
			{
				canvas_.ClearKeyBuffer();
			}

			// Update1 always runs. Each later handler runs only while ModeForm still equals its
			// value from before Update1, so a screen change stops the rest for this frame.
			int m = MyFormBase.ModeForm;
			Update1();
			if (m == MyFormBase.ModeForm) Update2();
			if (m == MyFormBase.ModeForm) Update3();
			if (m == MyFormBase.ModeForm) Update4();
			if (m == MyFormBase.ModeForm) Update5();
			if (m == MyFormBase.ModeForm) Update6();

			// Soft labels are taken from SoftLabelTemp1 and SoftLabelTemp2 after the handlers have
			// had the chance to change them.
			GameForm.SoftKeyChange();
			SetSoftLabel(SoftLabelTemp1, SoftLabelTemp2, null, null);
			canvas_.UpdateSoftLabel();

			// MainProcess runs once per frame by default. In DEBUG builds, key state 16 gives 20
			// runs and 1024 gives 60; adding key 32 to either gives 400. The later check wins when
			// both are held, and each also forces a redraw through ModeFormZenkai.
			int MainLoop = 1;
			if (bririlin.common.cfg.Config.DEBUG && canvas_.CheckKeyState(16))
			{
				MyFormBase.ModeFormZenkai = -1;
				MainLoop = 20;
				if (canvas_.CheckKeyState(32))
				{
					MainLoop = 400;
				}
			}
			if (bririlin.common.cfg.Config.DEBUG && canvas_.CheckKeyState(1024))
			{
				// 早送りクイック
				MyFormBase.ModeFormZenkai = -1;
				MainLoop = 60;
				if (canvas_.CheckKeyState(32))
				{
					MainLoop = 400;
				}
			}
			for (length = 0; length < MainLoop; length++)
			{
				MainProcess();
			}

			// A change in ModeForm since the previous call triggers one DrawAllForms.
			if (ZenkaiForm != MyFormBase.ModeForm)
			{
				formMan_.DrawAllForms();
				ZenkaiForm = MyFormBase.ModeForm;
			}
			// When ModeForm and ModeMenu are both 0, the soft labels are emptied and the form
			// pops. The result of Pop is not returned, so this path still returns true.
			if (MyFormBase.ModeForm == 0 && MyFormBase.ModeMenu == 0)
			{
				SoftLabelTemp1 = string.Empty;
				SoftLabelTemp2 = string.Empty;
				base.Pop();
			}
		}
		else if (type_ == TYPE_MAIN_MENU)
		{
		}
		else if (type_ == TYPE_SYSTEM_MENU)
		{
		}
		else if (type_ == TYPE_TALK)
		{
		}
		else if (type_ == TYPE_CONFIG)
		{
		}
		else if (type_ == TYPE_MANUAL)
		{
		}
		else if (type_ == TYPE_SAVE)
		{
			// セーブ処理
			if (saveState_ == 0)
			{
				// State 0 only advances, so at least one more Update passes before SaveGame is
				// called. State 1 saves and sets the result text, and state 2 waits for soft label
				// 3 before popping.
				saveState_ = 1;
			}
			else if (saveState_ == 1)
			{
				// セーブ処理
				try
				{
					// セーブする
					apdat_.SaveGame();
					text_ = "游戏保存完毕";
				}
				catch (System.Exception e)
				{
					if (bririlin.common.cfg.Config.PRINT)
					{
						Log.Info(e);
					}
					// Any exception from SaveGame is caught and its text appended to the failure
					// message; the state still moves to 2.
					text_ = "游戏保存失败" + e;
				}
				saveState_ = 2;
			}
			else if (saveState_ == 2 && apdat_.IsPushSoftLabel(3, 1048576))
			{
				return base.Pop();
			}
		}
		else if (type_ == TYPE_WAIT)
		{
			value1_--;
			if (value1_ <= 0)
			{
				return base.Pop();
			}
		}

		return true;
	}

	public static int GetBoxFooterY(int boxBottom)
	{
		// For example, a box ending at 148 gives a footer y of 152.
		return boxBottom + 4;
	}

	private void AddMenu(int menuId, int state)
	{
		// Each call copies menus_ into a new array one entry longer and appends {menuId, state}.
		if (menus_ == null)
		{
			menus_ = new int[0][];
		}
		int[][] wk = new int[menus_.Length + 1][];
		if (menus_.Length > 0)
		{
			JSystem.Arraycopy(menus_, 0, wk, 0, menus_.Length);
		}
		wk[wk.Length - 1] = new int[] { menuId, state};
		menus_ = wk;
	}
	private int[] GoodsUpVal_ = new int[3];
	internal bool touchDragCamera_;
	internal bool touchBuildDrag_;
	private int goodsLvUpCost;
	private int unitLvUpCost;
	private bool ButtonFlag;
	/** ボタン1実行中 */
	private bool ButtonFlag_;
	/** ボタン2実行中 */
	private bool Button2Flag;
	/** スマイル */
	private int TSmile;
	private int index;
	/**カメラの移動スピード*/
	internal Vector3D touchCameraSpeed_ = new Vector3D();
	/**カメラの移動スピードの少数分*/
	internal Vector3D touchCameraDecimal_ = new Vector3D();
	/**カメラの移動点列*/
	internal FastVector touchCameraPoint_ = new FastVector();

	public int TSubMenuX, TSubMenuY, ItemStatusY;
	/**商品設置中*/
	internal int TDragOn;
	/**設置前の位置*/
	internal int TDragStart;

	/**
	 * メニューを描画する
	 */
	private void DrawMenu(bririlin.unity.ui.Graphics g, int type)
	{
	}

	/**
	 * メニューフレーム処理を行う
	 * @retrun メニュー状態
	 */
	private int[] FrameMenu()
	{
		return null;
	}

	/**
	 * メニューを使用する状態か否か
	 */
	public bool IsMenu()
	{
		// Column 3 of the type's configData_ row is 1 only in rows 3 and 4, the main and system
		// menu types.
		return configData_[type_][3] == 1 ? true : false;
	}

	/**
	 * メインウィンドウかどうか
	 */
	public override bool CheckMainWindow()
	{
		return false;
	}
	
	private	static System.Collections.Generic.Dictionary<string, int>	bd;
}
}
