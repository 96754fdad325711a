/*
 * Runs the start-up sequence shown before the title screen: BootForm sets up save data and a
 * splash image on the main thread, then gives a background JThread the work of registering,
 * downloading data files and loading the shared resources. Run moves state_ forward through
 * ChangeState. Update, called every frame, reacts only to states 4, 5 and 6: it shows an error
 * dialog, hands off a version-up, or runs the friend prompts and then switches to the title form.
 * Draw sizes the progress bar from loadCnt_ and loadMax_, which Download and Load raise as they
 * work. Finish releases the splash resources.
 */
namespace form {
	using bririlin.common.cfg;
	using bririlin.unity.form;
	using bririlin.unity.io;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using java.lang;
	using java.io;
	using java.util;
	using System;

	public class BootForm : MyFormBase, JRunnable
	{
		/// <summary>
		/// state_ only ever holds the STATE_ values below, but ChangeState, Update, Draw and Run
		/// compare it against the same numbers written as literals (for example 4 for the error
		/// state).
		/// </summary>
		private const int WAIT = 4;
		private const int RESLOAD_SEB_LOAD = 0;
		private const int RESLOAD_SEB_DOLPHIN = 1;
		private const int STATE_BOOT = 0;
		private const int STATE_DOWNLOAD = 1;
		private const int STATE_LOAD = 2;
		private const int STATE_REGIST = 3;
		private const int STATE_ERROR = 4;
		private const int STATE_FINISH = 5;
		private const int STATE_VERSIONUP = 6;

		/// <summary>
		/// Cached singletons; Init must run before Update, Draw or the worker thread touches them.
		/// </summary>
		private AppData apdat_;
		private Canvas canvas_;
		private FormManager formMan_;
		/// <summary>
		/// Counts 0..15 and is reset by ChangeState; Draw turns it into a row of up to three
		/// animated dots.
		/// </summary>
		private int frame_;
		private int loop_;
		private int bowWait_;
		/// <summary>
		/// Progress total and count, written by the worker thread and read by Draw. Run resets
		/// loadMax_ to 1 before any work, so the divisions in Draw start with a non-zero total.
		/// </summary>
		private int loadMax_;
		private int loadCnt_;
		/// <summary>
		/// Raw reply from CgiRegist, or null when registration did not run on this boot; Update
		/// reads its second line once the state reaches 5.
		/// </summary>
		private byte[] regist_;
		private SubForm dialog_;
		/// <summary>
		/// Message shown by Update in the error dialog; set together with STATE_ERROR in each catch
		/// block of Run.
		/// </summary>
		private string error_;
		private JThread th_;
		private Exception e_;
		private ResourceManager resLoad_;
		private int state_;
		/// <summary>
		/// Advanced once per Draw call and never reset; drives the sprite animation, which changes
		/// phase every 5 draws.
		/// </summary>
		internal int NowLoadBarFrame;
		/// <summary>
		/// Makes sure the name-entry FriendForm is pushed at most once, even though Update checks
		/// the condition on every frame.
		/// </summary>
		private bool friendAsked_;
		/// <summary>
		/// True only when RefreshFriendList succeeded in Run; the bonus prompts in Update depend on
		/// it.
		/// </summary>
		private bool friendListed_;

		public static int errorFunc_ = 0;

		/// <summary>
		/// One row per state 0..6. Every entry is zero, so ChangeState always picks
		/// AppData.softLabels_[0] for both soft keys. A state outside 0..6 would throw here.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][] { new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[2] };

		public BootForm() : base(0)
		{
		}

		public override string ToString()
		{
			return "BootForm:" + this.state_;
		}

		/// <summary>
		/// Order matters: the singletons, key settings and save data come first; then the splash
		/// sheet that Draw needs is loaded; state_ is set to 0; and only then is the worker
		/// started, so Run sees STATE_BOOT.
		/// </summary>
		public override bool Init()
		{
			base.Init();
			this.apdat_ = AppData.GetInstance();
			this.canvas_ = Canvas.GetInstance();
			this.formMan_ = FormManager.GetInstance();
			MyFormBase.Rnd = new JRandom();
			this.canvas_.DecideKeyState();
			// LoadSystem returning false is treated as a first launch, and InitApp builds the
			// record stores and default save data.
			if (!this.apdat_.LoadSystem())
			{
				this.InitApp();
			}
			this.canvas_.SetKeyRepeatInterval(10);
			this.canvas_.SetKeyDoubleInterval(4);
			this.resLoad_ = new ResourceManager(null, null, null, null, null, null, null);
			// load.dat provides the single image Draw uses for every splash sprite; Finish
			// disposes both this manager and that image.
			this.resLoad_.Load(Storage.Read(3, false, "load.dat"), 3);
			MyFormBase.imgBririlin = this.resLoad_.img[0];
			this.loop_ = 0;
			this.bowWait_ = 0;
			this.loadMax_ = 1;
			this.loadCnt_ = 0;
			this.ChangeState(0);
			this.error_ = null;
			this.regist_ = null;
			this.th_ = new JThread(this);
			this.th_.Start();
			return true;
		}

		/// <summary>
		/// Update does none of the loading itself. It polls state_, which the worker thread sets,
		/// and returns the FormManager result whenever it changes or removes forms.
		/// </summary>
		public override bool Update()
		{
			this.frame_ = (this.frame_ + 1) % 16;
			if (this.state_ == 4)
			{
				// When Http reports -1 the dialog is built as type 3, and a result of 4 from Show
				// opens the site URL; other errors get a plain type-0 dialog. In both cases every
				// form is then removed.
				if (Http.GetErrorCode() == -1)
				{
					Dialog dialog = new Dialog(3, "错误");
					dialog.SetText(this.error_);
					if (dialog.Show() == 4)
					{
						Canvas.OpenBrowser(Config.URL_SITE);
					}
				}
				else
				{
					Dialog dialog = new Dialog(0, "错误");
					dialog.SetText(this.error_);
					dialog.Show();
				}
				return this.formMan_.RemoveAllForms();
			}
			if (this.state_ == 6)
			{
				Canvas.VersionUp(Config.URL_VERSIONUP);
				return this.formMan_.RemoveAllForms();
			}
			if (this.state_ == 5)
			{
				// These prompts run in a fixed order: name entry if no friend name is saved, then
				// the play-time bonus, then the new-friend bonus. Each one returns right away, so
				// only one form is pushed per call.
				if (!this.friendAsked_ && SecureString.ToString(system.friend.MyFriend.GetInstance().friSave_.strs[0]).Length == 0)
				{
					this.friendAsked_ = true;
					return this.formMan_.Push(new system.form.FriendForm(system.form.FriendForm.TYPE_INPUT_NAME));
				}
				if (this.friendListed_ && !system.friend.MyFriend.GetInstance().alreadyCheckPlayTimeBonus_ && system.friend.MyFriend.GetInstance().GetPlayBonus() > 0)
				{
					return this.formMan_.Push(new system.form.FriendForm(system.form.FriendForm.TYPE_PLAY_BONUS1));
				}
				if (this.friendListed_ && !system.friend.MyFriend.GetInstance().alreadyCheckNewFriendBonus_ && system.friend.MyFriend.GetInstance().newFriendList_.Size() > 0)
				{
					return this.formMan_.Push(new system.form.FriendForm(system.form.FriendForm.TYPE_NEW_FRIEND_BONUS1));
				}
				if (this.regist_ == null)
				{
					this.formMan_.ChangeCurrentForm((FormBase) this.apdat_.frmTitle_);
				}
				else
				{
					// The reply is split on newlines and lines[1] is parsed as an integer; a reply
					// with fewer than two lines throws here. If it is above 101, ints[4] is set to
					// 1, so the next boot's decrement reaches 0 and registers again.
					string[] lines = StringUtil.Split(JString.New(this.regist_), "\n");
					if (JInteger.ParseInt(lines[1]) > 101)
					{
						this.apdat_.sysSave_.ints[4] = 1;
						this.apdat_.SaveSystem();
						this.formMan_.Push((FormBase) SubForm.MakeDialog("进行APP版本升级"));
						this.ChangeState(6);
					}
					else
					{
						this.formMan_.ChangeCurrentForm((FormBase) this.apdat_.frmTitle_);
					}
				}
			}
			// Reached on every frame until one of the end states changes forms.
			this.formMan_.SetTargetFps(120);
			return true;
		}

		/// <summary>
		/// Lays out a 240x240 area centred in the game view. For a 480-wide view the origin x is
		/// (480-240)/2 = 120. Every sprite is cut from imgBririlin by source rectangle.
		/// </summary>
		public override void Draw(Graphics g)
		{
			base.Draw(g);
			g.ClearClip();
			g.SetColor(34, 185, 255);
			g.FillRect(0f, 0f, (float) this.view_.GetGameWidth(), (float) this.view_.GetGameHeight());
			g.SetOrigin((this.view_.GetGameWidth() - 240) / 2, (this.view_.GetGameHeight() - 240) / 2);
			this.NowLoadBarFrame++;
			g.SetColor(34, 185, 255);
			g.FillRect(0f, 0f, 240f, 240f);
			g.DrawImage(MyFormBase.imgBririlin, 44f, 94f, 0, 0, 151, 52);
			int barWidth = 19;
			// Picks the stepped sprite width from the percent done. With loadMax_ 144 and loadCnt_
			// 40, 4000/144 = 27, which gives width 37; at 72 it is exactly 50 and gives 61.
			if ((this.loadCnt_ * 100) / this.loadMax_ >= 70)
			{
				barWidth = 83;
			}
			else if ((this.loadCnt_ * 100) / this.loadMax_ >= 50)
			{
				barWidth = 61;
			}
			else if ((this.loadCnt_ * 100) / this.loadMax_ >= 25)
			{
				barWidth = 37;
			}
			else if ((this.loadCnt_ * 100) / this.loadMax_ >= 0)
			{
				barWidth = 19;
			}
			// (NowLoadBarFrame / 5) % 2 switches the source row between y 52 and y 74 every five
			// draws, so the bar and its cap flicker together.
			g.DrawImage(MyFormBase.imgBririlin, 56f, 72f, 0, 52 + (22 * ((this.NowLoadBarFrame / 5) % 2)), barWidth, 22);
			g.DrawImage(MyFormBase.imgBririlin, 158f, 72f, 84, 52 + (22 * ((this.NowLoadBarFrame / 5) % 2)), 21, 22);
			// The same counter taken modulo 3 cycles the icon through three source frames, each
			// held for five draws.
			if ((this.NowLoadBarFrame / 5) % 3 == 0)
			{
				g.DrawImage(MyFormBase.imgBririlin, 30f, 79f, 106, 72, 22, 20);
			}
			else if ((this.NowLoadBarFrame / 5) % 3 == 1)
			{
				g.DrawImage(MyFormBase.imgBririlin, 30f, 79f, 106, 92, 22, 20);
			}
			else
			{
				g.DrawImage(MyFormBase.imgBririlin, 30f, 79f, 106, 52, 22, 20);
			}
			g.DrawImage(MyFormBase.imgBririlin, 56f, 104f, 129, 53, 17, 17);
			g.DrawImage(MyFormBase.imgBririlin, 171f, 118f, 129, 70, 12, 16);
			g.DrawImage(MyFormBase.imgBririlin, 97f, 223f, 0, 101, 50, 9);
			g.SetColor(64, 40, 50);
			// The smooth bar grows from 0 to 60 px as loadCnt_ reaches loadMax_. A 4 px dark base
			// is drawn first, then four 1 px colour lines from y 129 to 132 shade it.
			g.FillRect(88f, 130f, (float) ((this.loadCnt_ * 60) / this.loadMax_), 4f);
			g.SetColor(234, 63, 60);
			g.FillRect(88f, 129f, (float) ((this.loadCnt_ * 60) / this.loadMax_), 1f);
			g.SetColor(235, 82, 80);
			g.FillRect(88f, 130f, (float) ((this.loadCnt_ * 60) / this.loadMax_), 1f);
			g.SetColor(235, 110, 107);
			g.FillRect(88f, 131f, (float) ((this.loadCnt_ * 60) / this.loadMax_), 1f);
			g.SetColor(237, 139, 138);
			g.FillRect(88f, 132f, (float) ((this.loadCnt_ * 60) / this.loadMax_), 1f);
			// The loop adds a dot for each 4 steps past 4: frame_ 5..8 gives one dot, 9..12 two,
			// 13..15 three, and 0..4 none.
			string dots = string.Empty;
			for (int i = 4; i < this.frame_; i += 4)
			{
				dots += ".";
			}
			if (this.state_ == 1)
			{
				// Each label is drawn twice, one pixel apart, with the dark pass first so it shows
				// as a shadow under the light text.
				g.SetColor(20, 60, 120);
				g.DrawString("数据获取中" + dots, 88f, 106f);
				g.SetColor(240, 240, 240);
				g.DrawString("数据获取中" + dots, 88f, 107f);
			}
			else if (this.state_ == 2)
			{
				g.SetColor(20, 60, 120);
				g.DrawString("APP启动中" + dots, 88f, 106f);
				g.SetColor(240, 240, 240);
				g.DrawString("APP启动中" + dots, 88f, 107f);
			}
			else if (this.state_ == 3)
			{
				g.SetColor(20, 60, 120);
				g.DrawString("认证中" + dots, 88f, 106f);
				g.SetColor(240, 240, 240);
				g.DrawString("认证中" + dots, 88f, 107f);
			}
		}

		public override bool Resume()
		{
			return base.Resume();
		}

		/// <summary>
		/// Releases the splash manager and the shared imgBririlin and clears both references; Draw
		/// must not run after this.
		/// </summary>
		public override bool Finish()
		{
			base.Finish();
			if (this.resLoad_ != null)
			{
				this.resLoad_.Dispose();
			}
			this.resLoad_ = null;
			if (MyFormBase.imgBririlin != null)
			{
				MyFormBase.imgBririlin.Dispose();
			}
			MyFormBase.imgBririlin = null;
			return true;
		}

		public void LoadBox(Graphics g, string str, int cnt, int num)
		{
		}

		/// <summary>
		/// Also resets frame_, so the dots restart at zero whenever the state changes.
		/// </summary>
		private void ChangeState(int state)
		{
			int[] labels = softLabels_[state];
			base.SetSoftLabel(AppData.softLabels_[labels[0]], AppData.softLabels_[labels[1]], null, null);
			this.state_ = state;
			this.frame_ = 0;
		}

		/// <summary>
		/// Called only when no system save could be loaded. It creates the record stores and fills
		/// store 0 with one 4096-byte record and four 81920-byte records. The finally block closes
		/// the store even if AddRecord throws, and the fresh defaults are then saved.
		/// </summary>
		private void InitApp()
		{
			RecordStore.CreateRecordStore();
			RecordStore store = null;
			try
			{
				Log.Info("首次启动时初始化", null);
				store = RecordStore.OpenRecordStore(0);
				store.AddRecord(4096);
				store.AddRecord(81920);
				store.AddRecord(81920);
				store.AddRecord(81920);
				store.AddRecord(81920);
			}
			finally
			{
				if (store != null)
				{
					store.CloseRecordStore();
				}
				store = null;
			}
			this.apdat_.InitSystemSaveData();
			// ints[13] becomes 0 when MyFormBase.Jp() is true and 1 otherwise.
			this.apdat_.sysSave_.ints[13] = MyFormBase.Jp() ? 0 : 1;
			this.apdat_.SaveSystem();
		}

		/// <summary>
		/// Worker thread body. The sections run in a fixed order: boot, registration, download,
		/// load, then friend refresh. Each section checks state_, so one pass can skip stages that
		/// are not needed. Any failure stores the exception in e_, sets error_, moves to state 4
		/// and returns. The finally block clears th_ on every exit.
		/// </summary>
		public void Run()
		{
			this.loadMax_ = 1;
			this.loadCnt_ = 0;
			try
			{
				if (this.state_ == 0)
				{
					try
					{
						// ints[0] is raised to at least 0x65 (101). ints[4] then counts down once
						// per boot, and registration runs when it reaches 0 and
						// Config.REGIST_ENABLE is set.
						if (this.apdat_.sysSave_.ints[0] < 0x65)
						{
							this.apdat_.sysSave_.ints[0] = 0x65;
							this.apdat_.SaveSystem();
						}
						this.apdat_.sysSave_.ints[4]--;
						this.apdat_.SaveSystem();
						if ((this.apdat_.sysSave_.ints[4] <= 0) && Config.REGIST_ENABLE)
						{
							this.ChangeState(3);
						}
						else
						{
							this.ChangeState(2);
						}
					}
					catch (Exception obj)
					{
						if (Config.PRINT)
						{
							Log.Info(obj);
						}
						this.e_ = obj;
						this.error_ = "读取失败。";
						this.ChangeState(4);
						return;
					}
				}
				if (this.state_ == 3)
				{
					errorFunc_ = 5400;
					try
					{
						this.regist_ = this.apdat_.CgiRegist("-1", "0");
						// After a successful registration the countdown restarts at 8, so it
						// reaches 0 again on the eighth boot after this one (7, 6, ... 0).
						this.apdat_.sysSave_.ints[4] = 8;
						this.apdat_.SaveSystem();
						this.ChangeState(2);
					}
					catch (Exception obj)
					{
						if (Config.PRINT)
						{
							Log.Info(obj);
						}
						this.e_ = obj;
						this.error_ = this.apdat_.GetHttpErrorText();
						this.ChangeState(4);
						return;
					}
				}
				// Flag 1 of ints[1] is set by Download only after every file is stored, so without
				// it this boot downloads before loading.
				if (this.state_ == 2 && !BitUtil.Check(this.apdat_.sysSave_.ints[1], 1))
				{
					this.ChangeState(1);
				}
				if (this.state_ == 1)
				{
					try
					{
						this.Download();
						this.ChangeState(2);
					}
					catch (Exception obj)
					{
						if (Config.PRINT)
						{
							Log.Info(obj);
						}
						this.e_ = obj;
						this.error_ = this.apdat_.GetHttpErrorText();
						this.ChangeState(4);
						return;
					}
				}
				if (this.state_ == 2)
				{
					try
					{
						this.Load();
						if (this.apdat_.sysSave_.ints[4] <= 0)
						{
							this.ChangeState(3);
						}
					}
					catch (Exception obj)
					{
						if (Config.PRINT)
						{
							Log.Info(obj);
						}
						this.e_ = obj;
						this.error_ = "读取失败。";
						// After a load failure ResourceReDownload is also tried; its own failure
						// is only logged, so the error shown stays the load-failure message.
						try
						{
							this.apdat_.ResourceReDownload();
						}
						catch (Exception ex)
						{
							if (Config.PRINT)
							{
								Log.Info(ex);
							}
						}
						this.ChangeState(4);
						return;
					}
				}
				// The friend list is refreshed only when a friend name is saved. A failure here is
				// logged and ignored, which leaves friendListed_ false and skips the bonus prompts
				// in Update.
				if (SecureString.ToString(system.friend.MyFriend.GetInstance().friSave_.strs[0]).Length > 0)
				{
					try
					{
						system.friend.MyFriend.GetInstance().RefreshFriendList(true);
						this.friendListed_ = true;
					}
					catch (Exception obj)
					{
						if (Config.PRINT)
						{
							Log.Info(obj);
						}
					}
				}
				this.ChangeState(5);
			}
			finally
			{
				this.th_ = null;
			}
		}

		/// <summary>
		/// Resumes where the last attempt stopped: store 1 already holds one record per downloaded
		/// file, so loading starts at GetNumRecords(). With 5 names and 2 records, files 2..4 are
		/// fetched. Each file is appended right after its download, so record index matches file
		/// index, and a failure keeps the earlier records.
		/// </summary>
		public void Download()
		{
			string[] strFiles = AppData.strDatFileName_;
			RecordStore store = RecordStore.OpenRecordStore(1);
			this.loadMax_ = strFiles.Length;
			this.loadCnt_ = store.GetNumRecords();
			for (int num = store.GetNumRecords(); num < strFiles.Length; num++)
			{
				byte[] buffer = this.apdat_.PhpDlFile2(null, strFiles[num]);
				store.AddRecord(buffer);
				this.loadCnt_ = this.loadCnt_ + 1;
			}
			store.CloseRecordStore();
			// The completion flag and the save happen only after the loop, so an interrupted
			// download is resumed on the next boot.
			this.apdat_.sysSave_.ints[1] = BitUtil.On(this.apdat_.sysSave_.ints[1], 1);
			this.apdat_.SaveSystem();
			JThread.Sleep(100L);
			if (Config.PRINT)
			{
				Log.Info(string.Concat(new object[] { "ダウンロード=", this.loadCnt_, "/", this.loadMax_ }), null);
			}
		}

		/// <summary>
		/// loadMax_ is fixed at 0x90 (144) while loadCnt_ rises step by step, so Draw's bar depends
		/// on both. Each manager on apdat_ disposes the one it replaces before the new one is
		/// loaded. The static image fields are pointed at entries of these managers' img arrays.
		/// </summary>
		public void Load()
		{
			this.loadMax_ = 0x90;
			this.loadCnt_ = 0;
			int num;
			if (this.apdat_.resCom_ != null)
			{
				this.apdat_.resCom_.Dispose();
			}
			this.apdat_.resCom_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resCom_.Load(Storage.Read(3, false, "com.dat"), 3);
			MyFormBase.imgMain = this.apdat_.resCom_.img[0x58];
			MyFormBase.imgCursorNo = this.apdat_.resCom_.img[0x59];
			this.loadCnt_ = this.loadCnt_ + 1;
			if (this.apdat_.resComTouch_ != null)
			{
				this.apdat_.resComTouch_.Dispose();
			}
			this.apdat_.resComTouch_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resComTouch_.Load(Storage.Read(3, false, "comtouch.dat"), 3);
			GameForm.imgComTouch_ = this.apdat_.resComTouch_.img[0x3d];
			this.loadCnt_ = this.loadCnt_ + 1;
			this.loadCnt_ = this.loadCnt_ + 1;
			if (this.apdat_.resNum_ != null)
			{
				this.apdat_.resNum_.Dispose();
			}
			this.apdat_.resNum_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resNum_.Load(Storage.Read(3, false, "num.dat"), 3);
			this.loadCnt_ = this.loadCnt_ + 1;
			if (this.apdat_.resEffect_ != null)
			{
				this.apdat_.resEffect_.Dispose();
			}
			this.apdat_.resEffect_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resEffect_.Load(Storage.Read(3, false, "effect.dat"), 3);
			if (this.apdat_.resEvent_ != null)
			{
				this.apdat_.resEvent_.Dispose();
			}
			this.apdat_.resEvent_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resEvent_.Load(Storage.Read(3, false, "event.dat"), 3);
			if (this.apdat_.resFloor_ != null)
			{
				this.apdat_.resFloor_.Dispose();
			}
			this.apdat_.resFloor_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resFloor_.Load(Storage.Read(3, false, "floor.dat"), 3);
			MyFormBase.imgBar = this.apdat_.resFloor_.img[3];
			this.loadCnt_ = this.loadCnt_ + 1;
			if (this.apdat_.resHall_ != null)
			{
				this.apdat_.resHall_.Dispose();
			}
			this.apdat_.resHall_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resHall_.Load(Storage.Read(3, false, "hall.dat"), 3);
			MyFormBase.imgPushButton = this.apdat_.resHall_.img[20];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgVoltage = this.apdat_.resHall_.img[0x15];
			this.loadCnt_ = this.loadCnt_ + 1;
			if (this.apdat_.resHuman_ != null)
			{
				this.apdat_.resHuman_.Dispose();
			}
			this.apdat_.resHuman_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resHuman_.Load(Storage.Read(3, false, "human.dat"), 3);
			// DDHumanMax images are copied by index from human.dat, and each one counts toward the
			// progress.
			for (num = 0; num < MyFormBase.DDHumanMax; num++)
			{
				MyFormBase.imgHuman[num] = this.apdat_.resHuman_.img[num];
				this.loadCnt_ = this.loadCnt_ + 1;
			}
			if (this.apdat_.resInside_ != null)
			{
				this.apdat_.resInside_.Dispose();
			}
			this.apdat_.resInside_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resInside_.Load(Storage.Read(3, false, "inside.dat"), 3);
			num = 0;
			while (num < 0x17)
			{
				MyFormBase.imgSukauto[num] = this.apdat_.resInside_.img[num];
				this.loadCnt_ = this.loadCnt_ + 1;
				num++;
			}
			if (this.apdat_.resLiveHall_ != null)
			{
				this.apdat_.resLiveHall_.Dispose();
			}
			this.apdat_.resLiveHall_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resLiveHall_.Load(Storage.Read(3, false, "livehall.dat"), 3);
			if (this.apdat_.resLiveHuman_ != null)
			{
				this.apdat_.resLiveHuman_.Dispose();
			}
			this.apdat_.resLiveHuman_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resLiveHuman_.Load(Storage.Read(3, false, "livehuman.dat"), 3);
			for (num = 0; num < MyFormBase.DDLiveHumanMax; num++)
			{
				MyFormBase.imgLiveHuman[num] = this.apdat_.resLiveHuman_.img[num];
				this.loadCnt_ = this.loadCnt_ + 1;
			}
			if (this.apdat_.resOther_ != null)
			{
				this.apdat_.resOther_.Dispose();
			}
			this.apdat_.resOther_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resOther_.Load(Storage.Read(3, false, "other.dat"), 3);
			MyFormBase.imgFire = this.apdat_.resOther_.img[1];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgFuki = this.apdat_.resOther_.img[2];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgGauge = this.apdat_.resOther_.img[3];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgGoodsGraph = this.apdat_.resOther_.img[4];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgGoodsIcon = this.apdat_.resOther_.img[5];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgInfomode = this.apdat_.resOther_.img[6];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgInterface = this.apdat_.resOther_.img[7];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgIrai = this.apdat_.resOther_.img[8];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgKirakira = this.apdat_.resOther_.img[9];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgSpot = this.apdat_.resOther_.img[10];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgNum = this.apdat_.resOther_.img[11];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgProcess = this.apdat_.resOther_.img[12];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgToro = this.apdat_.resOther_.img[13];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgYorokobi = this.apdat_.resOther_.img[14];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgMotiBar = this.apdat_.resOther_.img[0x10];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgMotiIcon = this.apdat_.resOther_.img[0x11];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgMax = this.apdat_.resOther_.img[0x12];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgGoodsStall = this.apdat_.resOther_.img[0x13];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgSignStall = this.apdat_.resOther_.img[0x14];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgSign = this.apdat_.resOther_.img[0x15];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgHeli = this.apdat_.resOther_.img[0x16];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgPilot = this.apdat_.resOther_.img[0x17];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgHeart = this.apdat_.resOther_.img[0x18];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgPaul = this.apdat_.resOther_.img[0x19];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgCheckBox[0] = this.apdat_.resOther_.img[0x1a];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgCheckBox[1] = this.apdat_.resOther_.img[0x1b];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgScout = this.apdat_.resOther_.img[0x1c];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgButton = this.apdat_.resOther_.img[0x1d];
			this.loadCnt_ = this.loadCnt_ + 1;
			MyFormBase.imgTab = this.apdat_.resOther_.img[30];
			this.loadCnt_ = this.loadCnt_ + 1;
			if (this.apdat_.resRecord_ != null)
			{
				this.apdat_.resRecord_.Dispose();
			}
			this.apdat_.resRecord_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resRecord_.Load(Storage.Read(3, false, "record.dat"), 3);
			if (this.apdat_.resTitle_ != null)
			{
				this.apdat_.resTitle_.Dispose();
			}
			this.apdat_.resTitle_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resTitle_.Load(Storage.Read(3, false, "title.dat"), 3);
			for (num = 0; num < MyFormBase.imgTitle.Length; num++)
			{
				MyFormBase.imgTitle[num] = this.apdat_.resTitle_.img[num];
				this.loadCnt_ = this.loadCnt_ + 1;
			}
			this.loadCnt_ = this.loadCnt_ + 1;
			if (this.apdat_.resSound_ != null)
			{
				this.apdat_.resSound_.Dispose();
			}
			this.apdat_.resSound_ = null;
			this.apdat_.resSound_ = new ResourceManager(null, null, null, null, null, null, null);
			// BGM entries get SetLoop(-1) and sound type 0, while SE entries get sound type 1.
			// Both arrays index into the sound table of this manager.
			this.apdat_.resSound_.Load(AppData.RSFILENAMESS[1][4], 3);
			num = 0;
			while (num < AppData.BGM.Length)
			{
				this.apdat_.resSound_.sound[AppData.BGM[num]].SetLoop(-1);
				this.apdat_.resSound_.sound[AppData.BGM[num]].SetSoundType(0);
				this.loadCnt_ = this.loadCnt_ + 1;
				num++;
			}
			num = 0;
			while (num < AppData.SE.Length)
			{
				this.apdat_.resSound_.sound[AppData.SE[num]].SetSoundType(1);
				this.loadCnt_ = this.loadCnt_ + 1;
				num++;
			}
			Graphics.SetAutoTextLayout(true);
			TextLayout.AddPictograph("heart", this.apdat_.resOther_.seb[0], 0, 1, 0, 0, 0);
			JarInflater inflater = null;
			try
			{
				// Record 0 of store 1 is the first file Download saved (strDatFileName_[0]); the
				// text tables below are read out of it as entries.
				inflater = new JarInflater(RecordStore.ReadRecord(1, 0));
				main.AppData.zyuminTexts_ = StringUtil.LoadStringArray(inflater, "zyumin.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				main.AppData.eigyoTexts_ = StringUtil.LoadStringArray(inflater, "eigyo.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				main.AppData.themaTexts_ = StringUtil.LoadStringArray(inflater, "thema.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				main.AppData.goodsTexts_ = StringUtil.LoadStringArray(inflater, "goods.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				main.AppData.lessonTexts_ = StringUtil.LoadStringArray(inflater, "lesson.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				main.AppData.syogomainTexts_ = StringUtil.LoadStringArray(inflater, "syogomain.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				main.AppData.syogosubTexts_ = StringUtil.LoadStringArray(inflater, "syogosub.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				main.AppData.recordTexts_ = StringUtil.LoadStringArray(inflater, "record.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				main.AppData.liveTexts_ = StringUtil.LoadStringArray(inflater, "live.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				main.AppData.bonusTexts_ = StringUtil.LoadStringArray(inflater, "bonus.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				main.AppData.serviceTexts_ = StringUtil.LoadStringArray(inflater, "service.txt", true);
				this.loadCnt_ = this.loadCnt_ + 1;
				InputStream stream = null;
				try
				{
					stream = inflater.GetInputStream("manual.txt");
					byte[] buffer = StreamUtil.Read(stream);
					// manual.txt is a '|'-separated list. THelpString keeps the first
					// tab-separated field of each entry, and the whole entries go to manualTexts_.
					// Both splits read the same buffer, so the lengths match.
					string[] strArray = StringUtil.Split(JString.New(buffer), "|");
					MyFormBase.THelpString = new string[strArray.Length];
					main.AppData.manualTexts_ = StringUtil.Split(JString.New(buffer), "|");
					for (int i = 0; i < main.AppData.manualTexts_.Length; i++)
					{
						string[] strArray2 = StringUtil.Split(main.AppData.manualTexts_[i], "\t");
						MyFormBase.THelpString[i] = strArray2[0];
					}
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
					}
					stream = null;
				}
				this.loadCnt_ = this.loadCnt_ + 1;
				stream = null;
				try
				{
					stream = inflater.GetInputStream("news.txt");
					byte[] buffer3 = StreamUtil.Read(stream);
					// Each '|' entry must have at least three tab-separated fields: an integer
					// type, a title and a text. A shorter entry throws and fails Load. NewsMax is
					// incremented once per Load rather than set to the entry count.
					string[] strArray6 = StringUtil.Split(JString.New(buffer3), "|");
					MyFormBase.NewsType = new int[strArray6.Length];
					MyFormBase.NewsTitle = new string[strArray6.Length];
					MyFormBase.NewsText = new string[strArray6.Length];
					MyFormBase.NewsMax++;
					for (int k = 0; k < strArray6.Length; k++)
					{
						string[] strArray7 = StringUtil.Split(strArray6[k], "\t");
						MyFormBase.NewsType[k] = JInteger.ParseInt(strArray7[0]);
						MyFormBase.NewsTitle[k] = strArray7[1];
						MyFormBase.NewsText[k] = strArray7[2];
					}
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
					}
					stream = null;
				}
				this.loadCnt_ = this.loadCnt_ + 1;
				try
				{
					stream = inflater.GetInputStream("fukidasi.txt");
					byte[] buffer5 = StreamUtil.Read(stream);
					// Each '|' entry needs an integer tag and a text separated by a tab.
					string[] strArray10 = StringUtil.Split(JString.New(buffer5), "|");
					MyFormBase.fukidasiTag = new int[strArray10.Length];
					MyFormBase.fukidasiText = new string[strArray10.Length];
					MyFormBase.fukidasiMax++;
					for (int n = 0; n < strArray10.Length; n++)
					{
						string[] strArray11 = StringUtil.Split(strArray10[n], "\t");
						MyFormBase.fukidasiTag[n] = JInteger.ParseInt(strArray11[0]);
						MyFormBase.fukidasiText[n] = strArray11[1];
					}
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
					}
					stream = null;
				}
				this.loadCnt_ = this.loadCnt_ + 1;
			}
			finally
			{
				if (inflater != null)
				{
					inflater.Close();
				}
				inflater = null;
			}
			GameForm.NewGamePara();
			if (Config.PRINT)
			{
				Log.Info("BootForm_Load_FINISH", null);
				Log.Info(string.Concat(new object[] { "読み込み=", this.loadCnt_, "/", this.loadMax_ }), null);
			}
		}

		/// <summary>
		/// Fetches the score, reads the second line of the reply and parses its first
		/// comma-separated field. An empty or zero field clears both lngs slots. Otherwise both
		/// slots take the value and strs[0] gets a fixed label. The result is then saved. A reply
		/// with fewer than two lines throws.
		/// </summary>
		public void UpdateScoreFromNetwork()
		{
			byte[] buffer = this.apdat_.CgiGetScore("0");
			string line = StringUtil.Split(JString.New(buffer), "\n")[1];
			string[] strArray = StringUtil.Split(line, ",");
			if ((StringEx.Length(strArray[0]) == 0) || (JLong.ParseLong(strArray[0]) == 0L))
			{
				this.apdat_.sysSave_.lngs[0] = 0L;
				this.apdat_.sysSave_.lngs[1] = 0L;
			}
			else
			{
				long num = JLong.ParseLong(strArray[0]);
				this.apdat_.sysSave_.lngs[0] = num;
				this.apdat_.sysSave_.lngs[1] = num;
				this.apdat_.sysSave_.strs[0] = "[过往分数]";
			}
			this.apdat_.SaveSystem();
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
