/*
 * Runs the title screen. Init loads the title resources, restores the two channel volumes and
 * starts the title music. Update runs once per frame: state 0 animates a walking performer, a
 * 48-member crowd and floating notes while reading menu keys, and state 2 runs a two-slot save
 * picker and reads the result of its confirm dialog. Draw renders the active state and registers
 * touch areas, whose values flow back through GetTouchValue and SetTouchValue. Most animation and
 * mode fields (StatusY, ModeForm, TitleTime, HumanDex*, LiveHuman*) come from the base classes,
 * and both start paths end by switching FormManager to the game form.
 */
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.io;
using bririlin.unity.surface;
using kfw.panel;
using GamePad = global::surface.GamePad;

using form;
using main;
using java.lang;
using bririlin.unity.util;

namespace form {
	public class TitleForm : MyFormBase {
		private const int RESTITLE_SEB_BG = 0;

		private const int RESTITLE_SEB_TITLE = 1;

		private const int RESTITLE_SEB_CURSOR = 2;

		private const int RESTITLE_SEB_MENU = 3;

		private const int STATE_MENU = 0;

		private const int STATE_NEWGAME = 1;

		private const int STATE_SAVESLOT = 2;

		private const int STATE_CHARA = 3;

		private const int MENU_START = 0;

		private const int MENU_CONTINUE = 1;

		private const int MENU_RANKING = 2;

		private const int MENU_END = 3;

		private AppData apdat_;

		private Canvas canvas_;

		private FormManager formMan_;

		private ResourceManager resTitle_;

		/// <summary>
		/// Update and Draw act only on 0 (menu) and 2 (save picker); the touch accessors also check
		/// 1.
		/// </summary>
		private int state_;

		private int focusAnime = 0;

		private int selMenu_;

		/// <summary>
		/// 0 picks the suspend entry (sysSave_.ints[8 + slot]) and 1 the regular save
		/// (sysSave_.ints[6 + slot]); -1 in either entry means empty.
		/// </summary>
		private int selectSaveType_;

		private int loopCounter_;

		private TextLayout textLay_;

		/// <summary>
		/// Set when a confirm sub-form is pushed for a regular save; the next Update reads its
		/// result_ and clears it.
		/// </summary>
		private SubForm dialog_;

		private int titleY_;

		private int titleFrame_;

		private int sunY_;

		/// <summary>
		/// Save slot index, kept in 0..1 by the picker and seeded from sysSave_.ints[10] in Init.
		/// </summary>
		public static int selectSave_ = 0;

		public string newGameName_;

		public int newGameSelect_ = 0;

		public int newGameFrame1_ = 0;

		public int newGameFrame2_ = 0;

		internal int frame_ = 0;

		internal int TBGM = 3;

		/// <summary>
		/// Passes 1 to the base form constructor.
		/// </summary>
		public TitleForm()
			: base(1) {
		}

		/// <summary>
		/// Progress marker: Update and Draw overwrite it with a step number before each phase.
		/// </summary>
		public static int errorFunc_ = 0;

		/// <summary>
		/// One row per state, each holding two indexes into AppData.softLabels_ for the left and
		/// right labels; ChangeState indexes it directly by state.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][] { new int[] { 11, 0 }, new int[] { 0, 3 }, new int[] { 0, 3 } };

		public override string ToString()
		{
			return "TitleForm:" + state_;
		}

		public override bool Init()
		{
			// The marker is set before base.Init, so it is already 1000 if the base initialisation
			// fails.
			errorFunc_ = 1000;
			base.Init();

			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			canvas_.SetBackground(Graphics.GetColorOfRGB(255, 255, 255));
			canvas_.DecideKeyState();

			// Title images come from "title.dat" in storage area 3; Finish disposes this manager.
			resTitle_ = new ResourceManager(null, null, null, null, null, null, null);
			resTitle_.Load(Storage.Read(3, false, "title.dat"), 3);
			newGameName_ = "检查";
			// MENU_START is 0, the same value as STATE_MENU, so this selects the menu state and
			// its soft labels.
			ChangeState(MENU_START);
			titleY_ = -120;
			sunY_ = 220;
			selMenu_ = 0;
			selectSave_ = 0;
			// The stored slot overrides the 0 set just above.
			selectSave_ = apdat_.sysSave_.ints[10];
			selectSaveType_ = 1;
			ModeForm = 0;
			MainMode = 5;

			SoundPlayer sp = SoundPlayer.GetInstance();
			// Stored levels are scaled by 0x33 (51), so level 5 gives volume 255; a level of 0
			// also mutes that channel.
			sp.SetVolume(0, apdat_.sysSave_.ints[2] * 0x33);
			sp.SetMute(0, apdat_.sysSave_.ints[2] == 0);
			sp.SetVolume(1, apdat_.sysSave_.ints[3] * 0x33);
			sp.SetMute(1, apdat_.sysSave_.ints[3] == 0);
			apdat_.PlayBgm(TBGM);
			titleFrame_ = 0;
			// Linear filtering stays on only for small screens: 640×640 = 409600 pixels enables
			// it, while 1280×720 = 921600 disables it.
			canvas_.SetLinearFilterEnable(((app_.GetWidth() * app_.GetHeight()) <= 409920));
			return true;
		}

		/// <summary>
		/// Returns false after a dialog result or a new game is handled, the Push result when a
		/// sub-form opens, and true otherwise.
		/// </summary>
		public override bool Update()
		{
			int i;
			int j;
			base.Update();
			if (state_ == 0)
			{
				if (ModeForm == 0)
				{

					TitleTime++;
					// On the first menu frame the crowd is laid out once; it is not rebuilt later
					// because TitleTime keeps counting.
					if (TitleTime == 1)
					{
						// Graphic index for each of the 48 crowd members, read by position.
						int[] body = new int[] {
							0, 1, 2, 3, 4, 5, 6, 7, 8, 9,
							10, 11, 12, 13, 14, 15, 16, 17, 18, 19,
							21, 0, 1, 2, 3, 4, 5, 6, 7, 8,
							9, 10, 11, 12, 13, 14, 15, 16, 17, 18,
							19, 21, 0, 1, 2, 3, 4, 20
						};
						// Eight blocks of six: left blocks at x = -8 + 18i and right blocks at x =
						// 142 + 18i, on rows y = 210, 220, 230 and 240, with every row after the
						// first shifted 8 pixels toward the centre. For i = 2, the first left
						// member is at x 28 and the first right member at x 178. Left members use
						// anime 0 and right members use anime 1.
						for (i = 0; i < 6; i++)
						{
							HumanDexX[0 + i] = -8 + 18 * i;
							HumanDexY[0 + i] = 210;
							HumanDexAnime[0 + i] = 0;
							HumanDexGraph[0 + i] = body[0 + i];
							HumanDexX[6 + i] = 142 + 18 * i;
							HumanDexY[6 + i] = 210;
							HumanDexAnime[6 + i] = 1;
							HumanDexGraph[6 + i] = body[6 + i];
							HumanDexX[12 + i] = -8 + 18 * i + 8;
							HumanDexY[12 + i] = 220;
							HumanDexAnime[12 + i] = 0;
							HumanDexGraph[12 + i] = body[12 + i];
							HumanDexX[18 + i] = 142 + 18 * i - 8;
							HumanDexY[18 + i] = 220;
							HumanDexAnime[18 + i] = 1;
							HumanDexGraph[18 + i] = body[18 + i];
							HumanDexX[24 + i] = -8 + 18 * i + 8;
							HumanDexY[24 + i] = 230;
							HumanDexAnime[24 + i] = 0;
							HumanDexGraph[24 + i] = body[24 + i];
							HumanDexX[30 + i] = 142 + 18 * i - 8;
							HumanDexY[30 + i] = 230;
							HumanDexAnime[30 + i] = 1;
							HumanDexGraph[30 + i] = body[30 + i];
							HumanDexX[36 + i] = -8 + 18 * i + 8;
							HumanDexY[36 + i] = 240;
							HumanDexAnime[36 + i] = 0;
							HumanDexGraph[36 + i] = body[36 + i];
							HumanDexX[42 + i] = 142 + 18 * i - 8;
							HumanDexY[42 + i] = 240;
							HumanDexAnime[42 + i] = 1;
							HumanDexGraph[42 + i] = body[42 + i];
						}
					}
					// Only performer 0 is animated.
					i = 0;
					if (ModeForm == 0)
					{
						LiveHumanTime[i]++;
					}
					// Walk-in: starts at (160, 163), moves one pixel left per frame and one down
					// every fourth frame. It reaches x 112 after 48 frames, at y 175, then
					// switches to the performing mode.
					if (LiveHumanMode[i] == 0)
					{
						if (LiveHumanTime[i] == 1)
						{
							int[] body2 = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };
							LiveHumanZyumin[i] = body2[Rndm(body2.Length)];
							LiveHumanSmile[i] = 0;
							LiveHumanX[i] = 160;
							LiveHumanY[i] = 163;
						}
						LiveHumanX[i]--;
						if (LiveHumanTime[i] % 4 == 0)
						{
							LiveHumanY[i]++;
						}
						if (LiveHumanX[i] <= 112)
						{
							LiveHumanMode[i] = 1;
							LiveHumanTime[i] = 0;
						}
						LiveHumanAnime[i] = 6 + WalkAnime[LiveHumanTime[i] / 4 % 4];
					}
					// Performing: pose 6 until frame 10, then pose 17 until 20, then a four-pose
					// cycle changing every 10 frames with a note spawned at 20, 40, 60 and 80.
					// From frame 100 it holds pose 6 with smile 2, and at 120 it moves to the
					// leaving mode.
					if (LiveHumanMode[i] == 1)
					{
						if (LiveHumanTime[i] < 10)
						{
							LiveHumanAnime[i] = 6;
						}
						else if (LiveHumanTime[i] < 20)
						{
							LiveHumanAnime[i] = 17;
						}
						else if (LiveHumanTime[i] < 100)
						{
							if (LiveHumanTime[i] == 20 || LiveHumanTime[i] == 40 || LiveHumanTime[i] == 60 || LiveHumanTime[i] == 80)
							{
								AddOnpu(LiveHumanX[i] + 4, LiveHumanY[i] - 10, -10 + 30 * Rndm(2) - 2 + Rndm(3) * 2, -30, Rndm(4), 25);
							}
							if (LiveHumanTime[i] / 10 % 4 == 0)
							{
								LiveHumanAnime[i] = 12;
							}
							else if (LiveHumanTime[i] / 10 % 4 == 1)
							{
								LiveHumanAnime[i] = 13;
							}
							else if (LiveHumanTime[i] / 10 % 4 == 2)
							{
								LiveHumanAnime[i] = 22;
							}
							else if (LiveHumanTime[i] / 10 % 4 == 3)
							{
								LiveHumanAnime[i] = 23;
							}
						}
						else
						{
							LiveHumanAnime[i] = 6;
							LiveHumanSmile[i] = 2;
						}
						if (LiveHumanTime[i] >= 120)
						{
							LiveHumanMode[i] = 2;
							LiveHumanTime[i] = 0;
						}
					}
					// Leaving: walks left and up until x 70. Mode 0 then restarts, and its first
					// frame resets the position and picks a new random look.
					if (LiveHumanMode[i] == 2)
					{
						LiveHumanX[i]--;
						if (LiveHumanTime[i] % 4 == 0)
						{
							LiveHumanY[i]--;
						}
						if (LiveHumanX[i] <= 70)
						{
							LiveHumanMode[i] = 0;
							LiveHumanTime[i] = 0;
						}
						LiveHumanAnime[i] = 9 + WalkAnime[LiveHumanTime[i] / 4 % 4];
					}
				}
				// Crowd hops: an idle member starts a hop when Rndm(j) returns 0. j drops from 120
				// to 8 while the performer holds pose 17, so the crowd reacts together.
				for (i = 0; i < 48; i++)
				{
					// Only its length (16) is used here; it must stay as long as the height table
					// in Draw, which is indexed by the same timer.
					int[] scale = new int[] {
						0, 1, 1, 1, 1, 2, 2, 2, 2, 2,
						2, 1, 1, 1, 1, 0
					};
					if (ModeForm == 0)
					{
						if (HumanDexTime[i] == 0)
						{
							j = 120;
							if (LiveHumanMode[0] == 1 && LiveHumanTime[0] >= 10 && LiveHumanTime[0] < 20)
							{
								j = 8;
							}
							if (Rndm(j) == 0)
							{
								HumanDexTime[i] = 1;
							}
						}
						if (HumanDexTime[i] > 0)
						{
							HumanDexTime[i]++;
							if (HumanDexTime[i] == 2)
							{
								// Adding 2 switches to the hop frame; the 16-frame reset below
								// subtracts it again.
								HumanDexAnime[i] += 2;
							}
						}
					}
					// This reset runs even when ModeForm is non-zero, so a hop already in progress
					// always ends.
					if (HumanDexTime[i] >= scale.Length)
					{
						HumanDexTime[i] = 0;
						HumanDexAnime[i] -= 2;
					}
				}
				if (ModeForm == 0)
				{
					if (canvas_.CheckKeyRepeat(INPUT_DPAD_UP))
					{
						StatusY--;
					}
					if (canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN))
					{
						StatusY++;
					}

				
					if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
					{
						// Entry 0 opens the save picker; entry 1 loads an event image and sets
						// ModeForm 91, which makes the end of Update push SubForm(9).
						if (StatusY == 0)
						{
							ChangeState(2);
						}
						else if (StatusY == 3)
						{
							ContinueGame();
						}
						else if (StatusY == 1)
						{
							imgEvent = apdat_.resEvent_.img[0];
							ModeForm = 91;
							StatusX = 0;
							StatusY = 0;
						}
					}
					if (canvas_.CheckKeyPulse(INPUT_BUTTON3))
					{
						Canvas.OpenBrowser(Config.URL_SITE);
					}
					// The cursor wraps within 0..1: going up from 0 gives 1, and going down from 1
					// gives 0.
					if (StatusY < 0)
					{
						StatusY = 1;
					}
					if (StatusY > 1)
					{
						StatusY = 0;
					}
					KeyPress = 0;
				}
				// Notes added by AddOnpu keep moving every frame, even while ModeForm is non-zero.
				OnpuAnime();
			}
			else if (state_ == 2)
			{
				errorFunc_ = 4400;
				apdat_.resCom_.seb[1].Frame();
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
				{
					// Adding 2 keeps the left operand of % non-negative, so moving left from slot
					// 0 gives (0 - 1 + 2) % 2 = 1.
					selectSave_ = (selectSave_ + -1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT))
				{
					selectSave_ = (selectSave_ + 1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_UP))
				{
					selectSaveType_ = (selectSaveType_ + -1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN))
				{
					selectSaveType_ = (selectSaveType_ + 1 + 2) % 2;
				}
				// An empty suspend entry cannot stay selected; the cursor is forced back to the
				// regular save row.
				if (selectSaveType_ == 0 && apdat_.sysSave_.ints[8 + selectSave_] == -1)
				{
					selectSaveType_ = 1;
				}
				errorFunc_ = 4450;
				// Dialog results: 0 continues, 1 starts a new game in this slot, and 2 erases the
				// selected entry by writing -1 and saving. A failed save is ignored, and any
				// result clears dialog_.
				if (dialog_ != null)
				{
					Log.Info("对话框处理" + dialog_.result_);
					if (dialog_.result_ == 0)
					{
						ContinueGame();
					}
					else if (dialog_.result_ == 1)
					{
						NewGame();
						AppData.currentSaveSlot_ = selectSave_;
					}
					else if (dialog_.result_ == 2)
					{
						apdat_.sysSave_.ints[(selectSaveType_ == 0 ? 8 : 6) + selectSave_] = -1;
						try
						{
							apdat_.SaveSystem();
						}
						catch (System.Exception)
						{
						}
					}
					dialog_ = null;
					return false;
				}
				errorFunc_ = 4500;
				// On confirm, a stored suspend entry loads directly and a stored regular save
				// opens a confirm sub-form. An empty entry starts a new game in the selected slot.
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (apdat_.sysSave_.ints[(selectSaveType_ == 0 ? 8 : 6) + selectSave_] != -1)
					{
						if (selectSaveType_ == 0)
						{
							ContinueGame();
						}
						else
						{
							// The third argument follows Draw's 47-pixel row step; selectSaveType_
							// is always 1 here, which gives 144.
							dialog_ = new SubForm(12, 136, 97 + selectSaveType_ * 47);
							dialog_.value1_ = selectSave_;
							return Push(dialog_);
						}
						return true;
					}
					NewGame();
					AppData.currentSaveSlot_ = selectSave_;
					return false;
				}
				// Soft label 3 returns to the menu.
				if (apdat_.IsPushSoftLabel(3))
				{
					ChangeState(0);
				}
				errorFunc_ = 4800;
			}
			GameForm.SoftKeyChange();
			// The canvas labels are refreshed only when the requested pair differs from the pair
			// shown last frame.
			if (!(SoftLabelTemp1.Equals(SoftLabel1) && SoftLabelTemp2.Equals(SoftLabel2)))
			{
				SetSoftLabel(SoftLabelTemp1, SoftLabelTemp2, null, null);
				canvas_.UpdateSoftLabel();
			}

			SoftLabel1 = SoftLabelTemp1;
			SoftLabel2 = SoftLabelTemp2;
			// Any non-zero ModeForm blanks the labels and opens SubForm(9) on top of the title.
			if (ModeForm != 0)
			{
				SoftLabelTemp1 = " ";
				SoftLabelTemp2 = " ";
				return Push(new SubForm(9));
			}
			return true;
		}

		/// <summary>
		/// Checks the selected entry again before loading. On success it loads the slot (as suspend
		/// data when type is 0), resets the game modes and hands control to the game form. On an
		/// exception it drops the half-loaded save and shows a failure dialog.
		/// </summary>
		private void ContinueGame()
		{
			if (apdat_.sysSave_.ints[(selectSaveType_ == 0 ? 8 : 6) + selectSave_] != -1)
			{
				try
				{
					canvas_.SetSoftLabel(string.Empty, string.Empty, null, null);
					canvas_.UpdateSoftLabel();
					apdat_.LoadGame(selectSave_, selectSaveType_ == 0);
					CallHikkosi(KaishaOffice, 0);
					ModeForm = 0;
					MainMode = 0;
					SaveNowLoad = 0;
					ObjecRefresh = 1;
					AppData.versionVisible_ = false;
					formMan_.ChangeCurrentForm(apdat_.frmGame_);
                    // Requests a garbage collection after the title-to-game switch.
                    java.lang.JSystem.Gc();
                }
				catch (System.Exception e)
				{
					apdat_.save_ = null;
					if (Config.PRINT)
					{
						Log.Info(e);
					}
					formMan_.Push(SubForm.MakeDialog("加载失败"));
				}
			}
			else
			{
				formMan_.Push(SubForm.MakeDialog("没有存档"));
			}
		}

		/// <summary>
		/// Opens a name-entry panel prefilled with a default office name. The callback always
		/// redraws and clears PanelMode; a null name cancels and stays on the title, and any other
		/// name starts the game and switches to the game form.
		/// </summary>
		private void NewGame()
		{
			AppData.versionVisible_ = false;
			try {
				PanelMode = 1;
                OfficeName = "开朗事务所";
                MainPanel panel = new MainPanel("事务所名字", OfficeName, 14);
                panel.Show(canvas_, (string name) =>
                {
                    ModeFormZenkai = -1;
                    this.formMan_.DrawAllForms();
                    PanelMode = 0;
                    if (name == null)
                    {
                        return;
                    }
                    OfficeName = name;
                    this.CallHikkosi(KaishaOffice, 0);
                    this.SoundPlay(0, -1);
                    MainMode = 0;
                    ModeForm = 0;
                    this.apdat_.NewGame(string.Empty);
                    this.formMan_.ChangeCurrentForm(this.apdat_.frmGame_);
                    this.apdat_.NewGame(this.newGameName_);
                    return;
                });
			}
			catch (System.Exception e)
			{
				// Clears any partly created save before reporting the failure with a dialog.
				apdat_.save_ = null;
                if (Config.PRINT)
                {
                    Log.Info(e);
                }
                apdat_.save_ = null;
                Push(SubForm.MakeDialog("游戏开始失败"));
			}
		}

		/// <summary>
		/// Hides the base method with new rather than overriding it, so only calls made through
		/// TitleForm reach it. It clears the whole game area to black and resets the origin.
		/// </summary>
		public new void SmartBeginPaint(Graphics g)
		{
			g.SetColor(0, 0, 0);
			g.FillRect(0f, 0f, view_.GetGameWidth(), view_.GetGameHeight());
			g.SetOrigin(0, 0);
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			SmartBeginPaint(g);
			g.SetColor(20, 166, 255);
			g.FillRect(0f, (float)(240-view_.GetGameHeight()), 240f, (float)view_.GetGameHeight());
			// Anchors the 400-pixel-tall background to the bottom of the view; at height 320, y is
			// -80.
			int y = view_.GetGameHeight() - 400;
			g.DrawImage(imgTitle[0], 0f, (float)(y), 0, 0, 240, 400);
			// Five sprites bob with a 10-step cycle that advances every 6 frames, each offset by
			// its phase in num. At TitleTime 12, the sprite with phase 3 reads index 5 and drops 4
			// pixels.
			int[] stepxx = new int[10] { 0, 1, 2, 3, 4, 4, 3, 2, 1, 0 };
			int[] num = new int[5] { 0, 3, 7, 2, 5 };
			int[] num2 = new int[5];
			for (int i = 0; i < num.Length; i++)
			{
				num2[i] = stepxx[(TitleTime / 6 + num[i]) % 10];
			}
			g.DrawImage(imgTitle[4], 200f, (float)(180 + y + num2[0]), 0, 0, 29, 66);
			g.DrawImage(imgTitle[4], 160f, (float)(210 + y + num2[1]), 29, 0, 29, 66);
			g.DrawImage(imgTitle[4], 120f, (float)(190 + y + num2[2]), 58, 0, 16, 48);
			g.DrawImage(imgTitle[4], 90f, (float)(210 + y + num2[3]), 74, 0, 16, 48);
			g.DrawImage(imgTitle[4], 30f, (float)(170 + y + num2[4]), 90, 0, 16, 48);
			// Centres the 240-wide scene horizontally and puts its base at view height minus 265;
			// the clip keeps the performer inside a 66-pixel-wide strip.
			g.SetOrigin((view_.GetGameWidth() - 240) / 2, view_.GetGameHeight() - 265);
			g.SetClip(88f, 0f, 66f, 240f);
			int gT = 0;
			DrawHuman(g, LiveHumanX[gT], LiveHumanY[gT], LiveHumanZyumin[gT], LiveHumanAnime[gT], 0, LiveHumanSmile[gT]);
			g.ClearClip();
			int scaley = 0;
			for (int j = 0; j < 48; j++)
			{
				int[] array = new int[16]
				{
					0, 1, 1, 1, 1, 2, 2, 2, 2, 2,
					2, 1, 1, 1, 1, 0
				};
				// Hop height 0 to 2 from the member's timer. Anime 0 or 1 draws the standing
				// frame; 2 or 3 draws the 22-wide hop frame from column 48, shifted left by 1
				// pixel (even) or 4 pixels (odd).
				scaley = array[HumanDexTime[j]];
				if (HumanDexAnime[j] <= 1)
				{
					g.DrawImage(imgLiveHuman[HumanDexGraph[j]], (float)HumanDexX[j], (float)(HumanDexY[j] - scaley), 0, HumanDexAnime[j] * 30, 16, 30);
				}
				else
				{
					int offsetX = 0;
					if (HumanDexAnime[j] % 2 == 0)
					{
						offsetX--;
					}
					else
					{
						offsetX -= 4;
					}
					g.DrawImage(imgLiveHuman[HumanDexGraph[j]], HumanDexX[j] + offsetX, (HumanDexY[j] - scaley), 48, HumanDexAnime[j] % 2 * 30, 22, 30);
				}
			}
			if (state_ == 0 && ModeForm == 0)
			{
				// Buttons rise by three quarters of the extra height over 240; at height 320 the
				// first button sits at 140 - 40 - 20 = 80.
				int viewPadding = view_.GetGameHeight() - 240;
				int padding2 = view_.GetGameWidth() - 240;
				g.DrawScaledImage(imgTitle[3], 0f, (float)(140 - viewPadding / 2 - viewPadding / 4), 87f, 38f, 0, 76, 184, 76);
				g.DrawScaledImage(imgTitle[3], 0f, (float)(180 - viewPadding / 2 - viewPadding / 4), 87f, 38f, 0, 76, 184, 76);
				int[] array3 = new int[11] { 0, 0, 0, 1, 1, 2, 2, 2, 2, 1, 1 };
				int stepyy = array3[(TitleTime / 8) % 11];				
                g.SetOrigin(padding2 / 2, viewPadding);
				// The logo bobs through an 11-step cycle that advances every 8 frames.
				g.DrawScaledImage(imgTitle[2], 0f, (float)(-viewPadding / 2 - viewPadding / 4 + stepyy), 240f, 110f, 0, 0, 480, 220);
				g.SetOrigin((view_.GetGameWidth() - 240) / 2, view_.GetGameHeight() - 265);
				// The highlight follows the cursor in 40-pixel steps, matching the second button
				// at +40.
				g.DrawScaledImage(imgTitle[3], 0f, (float)(140 - viewPadding / 2 - viewPadding / 4 + 40 * StatusY), 87f, 38f, 0, 0, 184, 76);
				for (int k = 0; k < 2; k++)
				{
					int num4 = 4;
					g.SetColor(229, 245, 255);
					if (StatusY == k && state_ == 0)
					{
						num4 = 12;
						g.SetColor(252, 232, 232);
					}
					if (k == 0)
					{
						g.DrawString("开始", num4 + 30, (float)(145 - viewPadding / 2 - viewPadding / 4 + 18 - 12), 2);
					}
					if (k == 1)
					{
						g.DrawString("高分", num4 + 30, (float)(145 - viewPadding / 2 - viewPadding / 4 + 40 + 18 - 12), 2);
					}
				}
				// The arrow jitters one pixel every 6 frames.
				g.DrawImage(imgMain, 81 + TitleTime / 6 % 2, (float)(135 - viewPadding / 2 - viewPadding / 4 + 40 * StatusY + 18), 66, 0, 16, 10);
				// 開始ボタン
				GameView.AddTouch(g, 0, -25, 140 - viewPadding / 2 - viewPadding / 4, 100, 28, 0, TouchOption.Create().Margin(20, 20, 20, 10));
				GameView.AddTouch(g, 0, -25, 180 - viewPadding / 2 - viewPadding / 4, 100, 28, 1, TouchOption.Create().Margin(20, 20, 10, 20));
				for (int m = 0; m < OnpuEnabled.Length; m++)
				{
					if (OnpuEnabled[m] == 1)
					{
						// Note coordinates are stored in tenths of a pixel.
						g.DrawImage(imgMain, OnpuX[m] / 10, OnpuY[m] / 10 + OnpuJump[m] / 10, 12 * OnpuSyurui[m], 115, 12, 14);
					}
				}
			}
			else if (state_ == 2)
			{
				errorFunc_ = 3400;
				g.SetOrigin((view_.GetGameWidth() - 240) / 2, (view_.GetGameHeight() - 240) / 2);
				int num7 = 0;
                // The window title shows the slot as selectSave_ + 1 out of 2.
                DrawWindow(g, 198, 146, num7, LT("保存槽") + (Jp() ? string.Empty : " ") + (selectSave_ + 1) + "/2");
                if (Active())
				{
					// The two arrow touch areas sway by up to 3 pixels, following frame_ % 20 / 5.
					GameView.AddTouch(g, 1, 34 - frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 3, 16);
					GameView.AddTouch(g, 1, 203 + frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 1, 18);
				}
				int num8 = num7 + 74 + 6;
				errorFunc_ = 3410;
				g.SetColor(60, 100, 200);
				if (selectSaveType_ == 0)
				{
					g.DrawString("从中断数据开始", 120f, (float)(num8 - 11), 2);
				}
				else
				{
					g.DrawString("读取保存数据", 120f, (float)(num8 - 11), 2);
                }

				int num9 = 29;
				int num10 = 181;
				int num11 = 41;
				errorFunc_ = 3420;
				num8 += 4;
				for (int n = 0; n < 2; n++)
				{
					errorFunc_ = 3430;
					DrawBox(g, num9, num8, num9 + num10, num8 + num11);
					// Row 0 reads the suspend entry and row 1 the regular save entry of the
					// current slot.
					int num12 = apdat_.sysSave_.ints[((n == 0) ? 8 : 6) + selectSave_];
					// An empty suspend row is covered by a black fill in render mode (1, 128) and
					// gets no touch area, so it cannot be tapped.
					if (num12 == -1 && n == 0)
					{
						apdat_.resCom_.DrawSeb(g, (float)(num9 + 10), (float)(num8 + 15), 4, 1);
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("没有中断数据", (float)(7 + num9 + num10 / 2), (float)(num8 + 15), 2);
						g.SetRenderMode(1, 128);
						g.SetColor(0, 0, 0);
						g.FillRect((float)num9, (float)num8, (float)num10, (float)num11);
						g.SetRenderMode();
						if (selectSaveType_ == n && apdat_.IsTopForm(this))
						{
							apdat_.resCom_.seb[1].Draw(g, (float)(7 + num9 + num10 - 40), (float)(num8 + 21), apdat_.resCom_.img, -1);
						}
					}
					else if (num12 == -1 && n == 1)
					{
						if (selectSaveType_ == n)
						{
							g.SetColor(Graphics.GetColorOfRGB(200, 200, 255));
							g.FillRect((float)(7 + num9 + num10 / 2 - 36 - 5), (float)(num8 + 15 - 1), 82f, 14f);
						}
						// 131072 | n puts type 0x20000 in the high bits and the row number in the
						// low bits; GetTouchValue and SetTouchValue mask off the row.
						GameView.AddTouch(g, 3, 0, num8 - 5, 240, num11 + 10, 131072 | n);
						apdat_.resCom_.DrawSeb(g, (float)(num9 + 10), (float)(num8 + 15), 4, 0);
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("空槽", (float)(7 + num9 + num10 / 2), (float)(num8 + 15), 2);
						if (selectSaveType_ == n && apdat_.IsTopForm(this))
						{
							apdat_.resCom_.seb[1].Draw(g, (float)(7 + num9 + num10 - 40), (float)(num8 + 21), apdat_.resCom_.img, -1);
						}
					}
					else
					{
						if (selectSaveType_ == n)
						{
							g.SetColor(Graphics.GetColorOfRGB(200, 200, 255));
							g.FillRect(7 + num9 + 90 - 48 - 5 - (Jp() ? 0 : 6), num8 + 7 - 1, 106 + (Jp() ? 0 : 18), 14f);
						}
						GameView.AddTouch(g, 3, 0, num8 - 5, 240, num11 + 10, 131072 | n);
						apdat_.resCom_.DrawSeb(g, (float)(num9 + 10), (float)(num8 + 6), 4, (n == 0) ? 1 : 0);
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString(LF("11,,+1"), apdat_.sysSave_.strs[((n == 0) ? 6 : 2) + selectSave_], 7 + num9 + 90, num8 + 7, 2);
						// The entry packs year × 10000 + month × 100 + week, so 30512 reads as
						// year 3, month 5, week 12.
						int num13 = num12 / 10000 - 1;
						int num14 = num12 % 10000 / 100 - 1;
						int num15 = num12 % 100 - 1;
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString(LF("10,,+2"), LT("<0>年<1>月<2>週", StringUtil.FormatString(JString.ValueOf(num13 + 1), 2, ' ') + "\t" + StringUtil.FormatString(JString.ValueOf(num14 + 1), 2, ' ', false) + "\t" + JString.ValueOf(num15 + 1)).ToString(), (float)(7 + num9 + 70 - 72), (float)(num8 + 24));
						// The money figure is stored as a decimal string and formatted by Unit
						// before the currency suffix.
						g.DrawString(Unit(JLong.ParseLong(apdat_.sysSave_.strs[((n == 0) ? 8 : 4) + selectSave_])) + "万元", (float)(num9 + 172), (float)(num8 + 24), 4);
						if (selectSaveType_ == n && apdat_.IsTopForm(this))
						{
							apdat_.resCom_.seb[1].Draw(g, (float)(7 + num9 + 151 + (Jp() ? 0 : 12)), (float)(num8 + 12), apdat_.resCom_.img, -1);
						}
					}
					num8 += 47;
				}
				errorFunc_ = 3500;
				num8 -= 2;
				g.SetColor(Graphics.GetColorOfRGB(125, 158, 116));
				g.DrawString("请选择数据", 120f, (float)num8, 2);
			}
			if (Config.TRIAL_VERSION)
			{
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				int viewPadding4 = -4;
				// Keeps the label from being drawn above one pixel from the origin when the origin
				// sits near the top edge.
				if (g.GetOriginY() + viewPadding4 < 1)
				{
					viewPadding4 = 1;
				}
				g.DrawStringBold("Lite版", 235f, (float)viewPadding4, Graphics.GetColorOfRGB(0, 0, 0), 4);
			}
			// The build label appears only in debug builds, while the game pad is shown and no
			// capture is running.
			if (Config.DEBUG && !GamePad.GetInstance().hide_ && !FormManager.GetInstance().IsCapturing())
			{
				int viewPadding5 = -4;
				if (g.GetOriginY() + viewPadding5 < 1)
				{
					viewPadding5 = 1;
				}
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawStringBold("2016/10/25 21:11:54", 5f, (float)viewPadding5, Graphics.GetColorOfRGB(0, 0, 0), 1);
			}
		}

		public override bool Resume()
		{
			return base.Resume();
		}

		public override bool Finish()
		{
			// resTitle_ is nulled after disposal, so a second Finish does not dispose it again.
			base.Finish();
			if (resTitle_ != null)
			{
				resTitle_.Dispose();
			}
			resTitle_ = null;
			return true;
		}

		private void ChangeState(int state)
		{
			// Soft labels change before state_, using the row for the new state.
			int[] array = softLabels_[state];
			if (array != null)
			{
				SetSoftLabel(AppData.softLabels_[array[0]], AppData.softLabels_[array[1]], null, null);
			}
			state_ = state;
		}

		public override int GetTouchValue(int type, int index)
		{
			Log.Info("getTouchValue(" + type + "," + index + ")");
			// Only the high 16 bits select the handler: 131073 (131072 | 1) masks to 131072. The
			// masked type is also what the base receives.
			long num = (type = (int)(type & 0xFFFF0000L));
			long num2 = num;
			// 0x30000 maps to the menu cursor.
			if (num2 == 196608)
			{
				return StatusY;
			}
			// 0x20000 maps to the row selection of the active state; any other state falls through
			// to the base.
			if (num2 == 131072)
			{
				if (state_ == 2)
				{
					return selectSaveType_;
				}
				if (state_ == 1)
				{
					return newGameSelect_;
				}
			}
			return base.GetTouchValue(type, index);
		}

		public override void SetTouchValue(int type, int value)
		{
			// Mirrors GetTouchValue: the same masks route each touch value into StatusY,
			// selectSaveType_ or newGameSelect_.
			long num = (type = (int)(type & 0xFFFF0000L));
			long num2 = num;
			switch (num2)
			{
				case 196608L:
					StatusY = value;
					break;
				case 131072L:
					if (state_ == 2)
					{
						selectSaveType_ = value;
					}
					else if (state_ == 1)
					{
						newGameSelect_ = value;
					}
					break;
				default:
					base.SetTouchValue(type, value);
					break;
			}
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
