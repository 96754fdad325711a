/*
 * Runs every screen of the friend feature through one form class whose type_ field chooses the
 * screen: nickname entry and rename, the paged friend list, ID search, apply, approve, refuse and
 * delete confirmations, an error report, an explanation page, and the play-time and new-friend
 * bonus popups. Update runs the per-type input logic in _update, and Draw renders the matching
 * layout in _draw. Both read the FriendData singleton and the shared resFriend_ sprite set that
 * LoadResource loads once. Network and save work runs on a JThread kept in th_; while th_ is set,
 * input is skipped, the soft labels are blanked and a connecting indicator is drawn, and every
 * thread clears th_ in its finally block. Screens chain by pushing new FriendForm instances of
 * another type, after setting friend_ or value1_ on them.
 */
using java.lang;
using bririlin.unity.io;
using bririlin.unity.surface;
using bririlin.unity.system;
using bririlin.unity.ui;
using bririlin.unity.util;
using GameView = global::surface.GameView;

namespace system.form
{
	/// <summary>
	/// Each instance shows the one screen selected by type_. Both constructors pass the same form
	/// id, 901, to the base class, so every FriendForm on the stack reports that id.
	/// </summary>
	public class FriendForm : global::form.MyFormBase
	{
		public const int FORMID_FRIEND = 901;
		/// <summary>
		/// These TYPE_ values are the numbers stored in type_. _update, _draw and the pushes all
		/// compare against and create forms with the literal numbers rather than these names, so
		/// renumbering a constant here does not by itself change any behaviour.
		/// </summary>
		public const int TYPE_INPUT_NAME = 0;
		public const int TYPE_RENAME = 1;
		public const int TYPE_FRIEND_LIST = 2;
		public const int TYPE_SEARCH = 3;
		public const int TYPE_APPLY = 4;
		public const int TYPE_APPLY_CONFIRM = 5;
		public const int TYPE_APPROVE = 6;
		public const int TYPE_APPROVE2 = 7;
		public const int TYPE_REFUSE = 8;
		public const int TYPE_REFUSE2 = 9;
		public const int TYPE_ERROR_MSG = 10;
		public const int TYPE_ABOUT_FRIEND = 11;
		public const int TYPE_PLAY_BONUS1 = 12;
		public const int TYPE_PLAY_BONUS2 = 13;
		public const int TYPE_NEW_FRIEND_BONUS1 = 14;
		public const int TYPE_NEW_FRIEND_BONUS2 = 15;
		/// <summary>
		/// Holds the same value as the literal 24 that types 7, 12 and 14 compare frame_ against
		/// before their buttons become active.
		/// </summary>
		private const int PLAY_BONUS_END_FRAME = 24;
		/// <summary>
		/// Holds the same value as the literal 50 that types 13 and 15 wait for, and that a button
		/// press before then jumps frame_ to.
		/// </summary>
		private const int PLAY_BONUS2_END_FRAME = 50;
		/// <summary>
		/// Rows per page of the friend list. The list code uses the literal 5 for this, both in
		/// _update and in _draw.
		/// </summary>
		private const int FRIEND_LIST_MAX = 5;
		/// <summary>
		/// Indices into resFriend_.seb. _draw uses the literal indices: 3 is the icon drawn in the
		/// corners of the confirm windows, and 16, 17 and 18 draw the ticket icon, the digit sheet
		/// for DrawNumImage and the sprite after the number.
		/// </summary>
		public const int RESFRIEND_SEB_TRIAL = 0;
		public const int RESFRIEND_SEB_STUDENT = 1;
		public const int RESFRIEND_SEB_OBJ01 = 2;
		public const int RESFRIEND_SEB_EXCLAMATION_MARK00 = 3;
		public const int RESFRIEND_SEB_EFFECT00 = 4;
		public const int RESFRIEND_SEB_FOUNDATION = 5;
		public const int RESFRIEND_SEB_JUMP_ASSIST00 = 6;
		public const int RESFRIEND_SEB_JUMP_ASSIST01 = 7;
		public const int RESFRIEND_SEB_TALK_ASSIST00D = 8;
		public const int RESFRIEND_SEB_TALK_ASSIST00R = 9;
		public const int RESFRIEND_SEB_TALK_ASSIST01D = 10;
		public const int RESFRIEND_SEB_TALK_ASSIST01R = 11;
		public const int RESFRIEND_SEB_CLAP_ASSIST00D = 12;
		public const int RESFRIEND_SEB_CLAP_ASSIST00R = 13;
		public const int RESFRIEND_SEB_CLAP_ASSIST01D = 14;
		public const int RESFRIEND_SEB_CLAP_ASSIST01R = 15;
		public const int RESFRIEND_SEB_TICKET = 16;
		public const int RESFRIEND_SEB_NUM_TICKET = 17;
		public const int RESFRIEND_SEB_GET = 18;
		/// <summary>
		/// Selects the screen. It indexes softLabels_ in Init and Update, so it must stay within 0
		/// to 15.
		/// </summary>
		public int type_;
		/// <summary>
		/// Counts updates for the animated types (7 and 12 to 15). It wraps at int.MaxValue, and
		/// types 13 and 15 set it to 50 to skip their intro.
		/// </summary>
		private int frame_;
		/// <summary>
		/// Main cursor. It is a list row 0 to 5 in type 2 (5 is the bottom command row) and a
		/// two-way choice 0 or 1 in the other types. SetTouchValue also writes it.
		/// </summary>
		private int select_;
		/// <summary>
		/// Second cursor. In type 2 it picks between the two bottom commands while select_ is 5. In
		/// type 3 a nonzero value, set by touching the ID box, means "mail my ID" on the next
		/// confirm press.
		/// </summary>
		private int select2_;
		/// <summary>
		/// Current page of the friend list, kept within the page count by modular wrap in _update.
		/// </summary>
		private int page_;
		/// <summary>
		/// Ticket count carried into a type 13 form by the type 12 screen. Type 13 draws it and
		/// grants it.
		/// </summary>
		private int value1_;
		/// <summary>
		/// Per-frame counter advanced in _update. It is passed to DrawCommand for cursor animation
		/// and drives the looping sprites on the about page.
		/// </summary>
		private int loopCounter_;
		/// <summary>
		/// Child form pushed by the approve screen (type 6). While it is non-null, the next update
		/// treats the child as finished and moves on to the next application.
		/// </summary>
		private FriendForm next_;
		/// <summary>
		/// Text typed into the input panel: the nickname for types 0 and 1, the band ID for type 3.
		/// Types 10 and 11 use it as the secondary error line instead.
		/// </summary>
		private string text_;
		/// <summary>
		/// Copy of text_ with commas removed, built just before a search so the search thread reads
		/// a value that later typing cannot change.
		/// </summary>
		private string text2_;
		/// <summary>
		/// Pre-flushed text block, built only for type 10 (by MakeErrorMsgForm) and type 11 (in
		/// Init). _draw uses it only for those types.
		/// </summary>
		private TextLayout textLay_;
		private system.friend.ui.FriendData friendData_;
		/// <summary>
		/// Friend that a dialog type acts on. The form that pushes types 4 to 9 and 15 must set it
		/// first, because their draw code reads its name and minutes unconditionally.
		/// </summary>
		public system.friend.ui.Friend friend_;
		/// <summary>
		/// Background network or save thread. Non-null means busy: _update returns early, _draw
		/// shows the connect animation, and the soft labels are blanked. The thread sets it back to
		/// null in its finally block.
		/// </summary>
		private JThread th_;
		/// <summary>
		/// Sprite resource shared by all instances and by DrawRandomFriend. It is loaded lazily by
		/// LoadResource and is null when loading failed.
		/// </summary>
		public static ResourceManager resFriend_;
		/// <summary>
		/// One {left, right} pair per type 0 to 15, giving indices into main.AppData.softLabels_.
		/// Type 2's left index 12 is what _update tests to open the rename screen, and the right
		/// index 3 is what the screens test with IsPushSoftLabel(3) to close. Rows that are all
		/// zero (types 7 and 12 to 15) show label 0 on both sides.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][]
		{
			new int[]
			{
				0,
				3
			},
			new int[]
			{
				0,
				3
			},
			new int[]
			{
				12,
				3
			},
			new int[]
			{
				0,
				3
			},
			new int[]
			{
				0,
				3
			},
			new int[]
			{
				0,
				3
			},
			new int[]
			{
				0,
				3
			},
			new int[2],
			new int[]
			{
				0,
				3
			},
			new int[]
			{
				0,
				3
			},
			new int[]
			{
				0,
				3
			},
			new int[]
			{
				0,
				3
			},
			new int[2],
			new int[2],
			new int[2],
			new int[2]
		};
		/// <summary>
		/// Packed colours computed once at class load through Graphics.GetColorOfRGB and reused by
		/// the draw helpers.
		/// </summary>
		public static int COLOR_WHITE = Graphics.GetColorOfRGB(255, 255, 255);
		public static int COLOR_BLACK = Graphics.GetColorOfRGB(0, 0, 0);
		public static int COLOR_RED = Graphics.GetColorOfRGB(255, 0, 0);
		public static int COLOR_GREEN = Graphics.GetColorOfRGB(0, 255, 0);
		public static int COLOR_BLUE = Graphics.GetColorOfRGB(0, 0, 255);
		public static int COLOR_AQUA = Graphics.GetColorOfRGB(0, 128, 255);
		/// <summary>
		/// Single shared buffer returned by DrawRandomFriend. Every call overwrites it, so a caller
		/// that needs the rectangle later must copy the values.
		/// </summary>
		private static int[] drawRandomFriend_result = new int[4];
		public override string ToString()
		{
			return "FriendForm:" + this.type_;
		}
		/// <summary>
		/// Leaves type_ at 0. MakeErrorMsgForm uses this constructor and then sets type_ itself.
		/// </summary>
		public FriendForm() : base(901)
		{
		}
		public FriendForm(int type) : base(901)
		{
			this.type_ = type;
			this.select_ = 0;
		}
		/// <summary>
		/// Builds a type 10 error form. msg is laid out once into a 140x44 centred text block drawn
		/// in the window body, and msg_sub is kept in text_ for the grey line under it.
		/// MakeErrorDialog calls this when its message contains an '&amp;' part separator.
		/// </summary>
		public static FriendForm MakeErrorMsgForm(string msg, string msg_sub)
		{
			FriendForm friendForm = new FriendForm();
			friendForm.type_ = 10;
			friendForm.textLay_ = new TextLayout();
			friendForm.textLay_.SetSize(140f, 44f);
			friendForm.textLay_.SetColor(FriendForm.COLOR_BLACK);
			friendForm.textLay_.SetAnchor(34);
			friendForm.textLay_.SetLineSpace(4);
			friendForm.textLay_.SetText(msg);
			friendForm.textLay_.Flush();
			friendForm.text_ = msg_sub;
			return friendForm;
		}
		/// <summary>
		/// Loads the shared sprite set once from friend.dat in storage area 3. If the field is
		/// already set, it returns at once. If anything throws, the field is reset to null, so a
		/// later call tries again rather than keeping a half-built manager.
		/// </summary>
		internal static void LoadResource()
		{
			if (FriendForm.resFriend_ != null)
			{
				return;
			}
			try
			{
				FriendForm.resFriend_ = new ResourceManager(null, null, null, null, null, null, null).SetRecordNameBits(0);
				FriendForm.resFriend_.Load(Storage.Read(3, false, "friend.dat"), 3);
			}
			catch (System.Exception)
			{
				FriendForm.resFriend_ = null;
			}
		}
		/// <summary>
		/// Prepares the screen for type_ before its first update. It fetches the FriendData
		/// singleton, makes sure resFriend_ is loaded, fills text_ or textLay_ as the type needs,
		/// and for the list screen starts the refresh thread. The soft labels end up blank if a
		/// thread is running, otherwise they come from softLabels_.
		/// </summary>
		public override bool Init()
		{
			base.Init();
			this.friendData_ = system.friend.ui.FriendData.GetInstance();
			// Labels are blanked first and only set to the type's real labels at the end, once it
			// is known whether a thread was started.
			base.SetSoftLabel(main.AppData.softLabels_[0], main.AppData.softLabels_[0], null, null);
			FriendForm.LoadResource();
			// Read before the branches, so a type_ outside 0 to 15 fails here with an index error,
			// before any other setup runs.
			int left = FriendForm.softLabels_[this.type_][0];
			int right = FriendForm.softLabels_[this.type_][1];
			if (this.type_ == 0)
			{
				this.text_ = string.Empty;
			}
			else if (this.type_ == 1)
			{
				// The rename screen starts with the currently saved nickname, which lets the
				// unchanged-name check in _update pop without a network call.
				this.text_ = SecureString.ToString(system.friend.MyFriend.GetInstance().friSave_.strs[0]);
			}
			else if (this.type_ == 2)
			{
				// Refresh thread for the friend list. It saves, re-uploads the play minutes when
				// they changed, and then reloads the friend and application lists. On failure it
				// pushes an error dialog and calls Pop.
				this.th_ = new JThread(delegate
				{
					try
					{
						BririlinBase bririlinBase = BririlinBase.GetInstance();
						bririlinBase.Save();
						// The upload happens only when ints[1] differs from the minutes recorded
						// at the last upload, so reopening the list with the same play time skips
						// that server call. previousUpdateMinute_ is updated only after the call
						// succeeds.
						if (this.friendData_.previousUpdateMinute_.Get() != this.friendData_.friSave_.ints[1].Get())
						{
							this.friendData_.CgiRegistFriend(null, this.friendData_.friSave_.ints[1].Get());
							this.friendData_.previousUpdateMinute_ = new SecureInt(this.friendData_.friSave_.ints[1]);
						}
						this.friendData_.RefreshFriendList();
					}
					catch (System.Exception ex)
					{
						if (bririlin.common.cfg.Config.PRINT)
						{
							Log.Info(ex);
						}
						// The error dialog is pushed before Pop is called from the worker thread.
						// The finally block still clears th_ whatever happens.
						base.Push(this.MakeErrorDialog());
						base.Pop();
					}
					finally
					{
						this.th_ = null;
					}
				});
				this.th_.Start();
				// Bit 1 of ints[0] records that the explanation page has been shown. The bit is
				// set before the type 11 form is pushed, so the page appears only on the first
				// opening; it becomes permanent once the save data is next written.
				if (!BitUtil.Check(this.friendData_.friSave_.ints[0].Get(), 1))
				{
					this.friendData_.friSave_.ints[0] = new SecureInt(BitUtil.On(this.friendData_.friSave_.ints[0].Get(), 1));
					base.Push(new FriendForm(11));
				}
			}
			else if (this.type_ == 3)
			{
				this.text_ = string.Empty;
			}
			else if (this.type_ == 11)
			{
				this.textLay_ = new TextLayout();
				this.textLay_.SetSize(204f, 128f);
				this.textLay_.SetColor(FriendForm.COLOR_BLACK);
				this.textLay_.SetAnchor(34);
				this.textLay_.SetLineSpace(4);
				// FRIEND_MAX replaces the <0> placeholder, so the explanation always states the
				// current limit.
				this.textLay_.SetText(bririlin.unity.util.StringUtil.Replace(BririlinText.LT("可以在全国玩家中最多<br>登录<0>人为好友<br>。<br>根据好友们的玩耍时间，<br>在启动时能获得特殊的奖励<br>。去向朋友们询问ID，<br>将他们登录为好友吧。"), java.lang.JString.ValueOf(this.friendData_.FRIEND_MAX)));
				this.textLay_.Flush();
			}
			// A running thread means the list is still loading, so both labels use entry 0 until
			// Update swaps them back after th_ clears.
			if (this.th_ != null)
			{
				base.SetSoftLabel(main.AppData.softLabels_[0], main.AppData.softLabels_[0], null, null);
			}
			else
			{
				base.SetSoftLabel(main.AppData.softLabels_[left], main.AppData.softLabels_[right], null, null);
			}
			return true;
		}
		/// <summary>
		/// Wraps _update so that the soft labels are re-applied every frame, even when _update
		/// returns early or throws. The labels are blank while th_ is set and otherwise come from
		/// the type's row in softLabels_.
		/// </summary>
		public override bool Update()
		{
			bool result;
			try
			{
				result = this._update();
			}
			finally
			{
				if (this.th_ != null)
				{
					base.SetSoftLabel(main.AppData.softLabels_[0], main.AppData.softLabels_[0], null, null);
				}
				else
				{
					base.SetSoftLabel(main.AppData.softLabels_[FriendForm.softLabels_[this.type_][0]], main.AppData.softLabels_[FriendForm.softLabels_[this.type_][1]], null, null);
				}
			}
			return result;
		}
		/// <summary>
		/// Per-frame input handler. It advances the shared counters and animations, returns early
		/// while a thread runs, and then handles the keys and soft labels for type_. Returning the
		/// result of Push or Pop hands control back to the form manager. The final return true
		/// keeps the form open.
		/// </summary>
		private bool _update()
		{
			base.Update();
			global::form.FormManager instance = global::form.FormManager.GetInstance();
			// Wrapping with modulo int.MaxValue keeps the counter non-negative, so the modulo
			// frame lookups in _draw never see a negative index.
			this.loopCounter_ = (this.loopCounter_ + 1) % 2147483647;
			// The common cursor sprites (seb 1 and 2) are advanced here for every type, before the
			// busy check, so they keep animating while a thread runs.
			this.apdat_.resCom_.seb[1].Frame();
			this.apdat_.resCom_.seb[2].Frame();
			// While a request is in flight, no key handling runs. Returning true keeps the form on
			// the stack so the connect animation keeps drawing.
			if (this.th_ != null)
			{
				return true;
			}
			if (this.type_ == 0)
			{
				// Nickname entry has two items: 0 is the text box and 1 is OK.
				int num = 2;
				if (this.canvas_.CheckKeyRepeat(INPUT_DPAD_UP))
				{
					// Adding num before the modulo keeps the index non-negative. Moving up from 0
					// gives (0 - 1 + 2) % 2 = 1, wrapping to the last item.
					this.select_ = (this.select_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN))
				{
					this.select_ = (this.select_ + 1) % num;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (this.select_ != 0)
					{
						if (this.select_ == 1)
						{
							// The checks run in order: empty text, then text that is only
							// whitespace, then characters that FriendData.IsEffectiveRegistName
							// rejects. Each failure pushes a message dialog and leaves the form in
							// place.
							if (this.text_.Length == 0)
							{
								return base.Push(global::form.SubForm.MakeDialog(BririlinText.LT("请输入昵称")));
							}
							if (this.text_.Trim().Length == 0)
							{
								return base.Push(global::form.SubForm.MakeDialog(BririlinText.LT("请在空白以外的地方输入")));
							}
							if (!system.friend.ui.FriendData.IsEffectiveRegistName(this.text_))
							{
								return base.Push(global::form.SubForm.MakeDialog(BririlinText.LT("有不符合非标准的文字")));
							}
							// Registration thread. It sends the nickname with the current play
							// minutes, stores the name, saves, pushes the friend list unless a
							// form with id 0 is already on the stack, and then calls Pop. On
							// failure it only pushes an error dialog, so the entry screen stays.
							this.th_ = new JThread(delegate
							{
								try
								{
									this.friendData_.CgiRegistFriend(this.text_, this.friendData_.friSave_.ints[1].Get());
									this.friendData_.SetFriendName(this.text_);
									BririlinBase bririlinBase = BririlinBase.GetInstance();
									bririlinBase.Save();
									bool flag = false;
									global::form.FormManager formManager = global::form.FormManager.GetInstance();
									// Walks the whole form stack looking for id 0. If one is
									// found, the list screen is not pushed.
									for (int i = 0; i < formManager.GetFormsNum(); i++)
									{
										if (formManager.GetForm(i).GetId() == 0)
										{
											flag = true;
											break;
										}
									}
									if (!flag)
									{
										base.Push(new FriendForm(2));
									}
									// Pop is called after the optional list push, still on the
									// worker thread.
									base.Pop();
								}
								catch (System.Exception ex2)
								{
									if (bririlin.common.cfg.Config.PRINT)
									{
										Log.Info(ex2);
									}
									base.Push(this.MakeErrorDialog());
								}
								finally
								{
									this.th_ = null;
								}
							});
							this.th_.Start();
							return true;
						}
					}
					else
					{
						// Opens the text input panel for the nickname. The callback keeps the
						// previous text when the panel returns null, so cancelling does not wipe
						// what was typed.
						new kfw.panel.MainPanel(BririlinText.LT("昵称"), this.text_, 10).Show(this.canvas_, (string s) => this.text_ = s ?? this.text_);
					}
				}
				if (this.apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
			}
			else if (this.type_ == 1)
			{
				// Rename screen. Its layout and validation match nickname entry, but it adds a
				// no-change shortcut and does not push the list.
				int num2 = 2;
				if (this.canvas_.CheckKeyRepeat(INPUT_DPAD_UP))
				{
					this.select_ = (this.select_ - 1 + num2) % num2;
				}
				if (this.canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN))
				{
					this.select_ = (this.select_ + 1) % num2;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (this.select_ == 0)
					{
						// The soft labels are cleared and pushed to the canvas before the panel
						// opens, so they do not show over the input panel.
						base.SetSoftLabel(string.Empty, string.Empty, null, null);
						this.canvas_.UpdateSoftLabel();
						new kfw.panel.MainPanel(BririlinText.LT("昵称"), this.text_, 10).Show(this.canvas_, (string s) => this.text_ = s ?? this.text_);
					}
					else if (this.select_ == 1)
					{
						if (this.text_.Length == 0)
						{
							return base.Push(global::form.SubForm.MakeDialog(BririlinText.LT("请输入昵称")));
						}
						if (this.text_.Trim().Length == 0)
						{
							return base.Push(global::form.SubForm.MakeDialog(BririlinText.LT("请在空白以外的地方输入")));
						}
						if (!system.friend.ui.FriendData.IsEffectiveRegistName(this.text_))
						{
							return base.Push(global::form.SubForm.MakeDialog(BririlinText.LT("有不符合非标准的文字")));
						}
						// If the new name equals the saved one, the form pops straight away
						// without contacting the server.
						if (this.text_.Equals(SecureString.ToString(this.friendData_.friSave_.strs[0])))
						{
							return base.Pop();
						}
						// Rename thread. It sends the new name with -1 as the minutes argument,
						// writes it into strs[0], saves and pops. A failure shows the error dialog
						// and keeps the rename screen.
						this.th_ = new JThread(delegate
						{
							try
							{
								this.friendData_.CgiRegistFriend(this.text_, -1L);
								this.friendData_.friSave_.strs[0] = SecureString.ValueOf(this.text_);
								BririlinBase bririlinBase = BririlinBase.GetInstance();
								bririlinBase.Save();
								base.Pop();
							}
							catch (System.Exception ex2)
							{
								if (bririlin.common.cfg.Config.PRINT)
								{
									Log.Info(ex2);
								}
								base.Push(this.MakeErrorDialog());
							}
							finally
							{
								this.th_ = null;
							}
						});
						this.th_.Start();
						return true;
					}
				}
				if (this.apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
			}
			else if (this.type_ == 2)
			{
				// Six cursor positions: rows 0 to 4 of the current page, plus 5 for the command
				// row under the list.
				int num3 = 6;
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_UP))
				{
					this.select_ = (this.select_ - 1 + num3) % num3;
					// Moving up onto a row past FRIEND_MAX snaps to the last real row of the page.
					// With FRIEND_MAX 7 on page 1, up from 5 reaches row 4 (slot 9 ≥ 7), so the
					// cursor becomes (7 - 1) % 5 = 1.
					if (this.select_ < 5 && this.page_ * 5 + this.select_ >= this.friendData_.FRIEND_MAX)
					{
						this.select_ = (this.friendData_.FRIEND_MAX - 1) % 5;
					}
				}
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_DOWN))
				{
					this.select_ = (this.select_ + 1 + num3) % num3;
					// Moving down onto a row past FRIEND_MAX jumps to the command row. With
					// FRIEND_MAX 7 on page 1, down from row 1 reaches slot 7 ≥ 7, so select_
					// becomes 5.
					if (this.select_ < 5 && this.page_ * 5 + this.select_ >= this.friendData_.FRIEND_MAX)
					{
						this.select_ = 5;
					}
				}
				if (this.select_ < 5)
				{
					// Page count is FRIEND_MAX rounded up to whole pages of 5. FRIEND_MAX 7 gives
					// (7 + 4) / 5 = 2, and FRIEND_MAX 5 gives 1, so left and right then leave
					// page_ at 0.
					int num4 = (this.friendData_.FRIEND_MAX + 5 - 1) / 5;
					if (this.canvas_.CheckKeyPulse(INPUT_DPAD_LEFT))
					{
						this.page_ = (this.page_ - 1 + num4) % num4;
					}
					if (this.canvas_.CheckKeyPulse(INPUT_DPAD_RIGHT))
					{
						this.page_ = (this.page_ + 1) % num4;
					}
					// After a page change the cursor may point past the end of the shorter last
					// page, so it is pulled back onto that page's last row using the same rule as
					// the up key.
					if (this.select_ < 5 && this.page_ * 5 + this.select_ >= this.friendData_.FRIEND_MAX)
					{
						this.select_ = (this.friendData_.FRIEND_MAX - 1) % 5;
					}
				}
				else
				{
					// Left and right only move between the two bottom commands while the cursor is
					// on the command row.
					int num5 = 2;
					if (this.canvas_.CheckKeyPulse(INPUT_DPAD_LEFT))
					{
						this.select2_ = (this.select2_ - 1 + num5) % num5;
					}
					if (this.canvas_.CheckKeyPulse(INPUT_DPAD_RIGHT))
					{
						this.select2_ = (this.select2_ + 1) % num5;
					}
				}
				if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (this.select_ < 5)
					{
						// Absolute slot across pages. Page 1, row 2 is slot 7.
						int num6 = this.page_ * 5 + this.select_;
						system.friend.ui.Friend friend = null;
						bool flag = false;
						// If applications are pending and the list is not full, one slot shows the
						// first application. On a single page (FRIEND_MAX ≤ 5) it is the last
						// slot. Otherwise it is slot 0 and the friends shift down by one. In every
						// other case, slot n is friend n. _draw repeats this mapping, so the two
						// copies must change together.
						if (this.friendData_.applyList_.Size() > 0 && this.friendData_.friendList_.Size() < this.friendData_.FRIEND_MAX)
						{
							if (this.friendData_.FRIEND_MAX <= 5)
							{
								if (num6 == this.friendData_.FRIEND_MAX - 1)
								{
									flag = true;
								}
								else if (num6 < this.friendData_.friendList_.Size())
								{
									friend = (system.friend.ui.Friend)this.friendData_.friendList_.ElementAt(num6);
								}
							}
							else if (num6 == 0)
							{
								flag = true;
							}
							else if (num6 - 1 < this.friendData_.friendList_.Size())
							{
								friend = (system.friend.ui.Friend)this.friendData_.friendList_.ElementAt(num6 - 1);
							}
						}
						else if (num6 < this.friendData_.friendList_.Size())
						{
							friend = (system.friend.ui.Friend)this.friendData_.friendList_.ElementAt(num6);
						}
						// A friend slot opens the refuse/delete confirm (type 8), the application
						// slot opens the approve screen (type 6) for the first application, and
						// any other slot below FRIEND_MAX opens the search screen.
						if (friend != null)
						{
							return base.Push(new FriendForm(8)
							{
								friend_ = friend
							});
						}
						if (flag)
						{
							return base.Push(new FriendForm(6)
							{
								friend_ = (system.friend.ui.Friend)this.friendData_.applyList_.FirstElement()
							});
						}
						if (num6 < this.friendData_.FRIEND_MAX)
						{
							return base.Push(new FriendForm(3));
						}
					}
					else
					{
						if (this.select2_ == 0)
						{
							return base.Push(new FriendForm(11));
						}
						if (this.select2_ == 1)
						{
							try
							{
								// Sends the introduction mail with the player's friend ID
								// substituted into INTRODUCTION_TEXT. Any exception from the mail
								// action turns into the generic error dialog.
								system.friend.ui.FriendData.ActionSendMail(this.friendData_.INTRODUCTION_SUBJECT, bririlin.unity.util.StringUtil.Replace(this.friendData_.INTRODUCTION_TEXT, this.friendData_.GetFriendID()));
							}
							catch (System.Exception)
							{
								return base.Push(this.MakeErrorDialog());
							}
						}
					}
				}
				else if (this.apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
				else if (this.apdat_.IsPushSoftLabel(12))
				{
					// Soft label 12 is the left label this type gets from softLabels_, and it
					// opens the rename screen.
					return base.Push(new FriendForm(1));
				}
			}
			else if (this.type_ == 3)
			{
				// Search screen. Row 0 is the ID input box and row 1 is the search button.
				// Touching the displayed own-ID box sets select2_ instead.
				int num7 = 2;
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_UP))
				{
					this.select_ = (this.select_ - 1 + num7) % num7;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_DOWN))
				{
					this.select_ = (this.select_ + 1) % num7;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					// select2_ is non-zero only after a touch on the own-ID box (see
					// SetTouchValue). The confirm press then mails the ID and resets the flag,
					// taking priority over the cursor row.
					if (this.select2_ != 0)
					{
						this.select2_ = 0;
						try
						{
							string friendID = this.friendData_.GetFriendID();
							system.friend.ui.FriendData.ActionSendMail(this.friendData_.INTRODUCTION_SUBJECT, bririlin.unity.util.StringUtil.Replace(this.friendData_.INTRODUCTION_TEXT, friendID));
						}
						catch (System.Exception)
						{
							return base.Push(this.MakeErrorDialog());
						}
					}
					else if (this.select_ == 0)
					{
						base.SetSoftLabel(string.Empty, string.Empty, null, null);
						this.canvas_.UpdateSoftLabel();
						new kfw.panel.MainPanel(BririlinText.LT("乐队ID"), this.text_, 11).Show(this.canvas_, (string s) => this.text_ = s ?? this.text_);
					}
					else if (this.select_ == 1)
					{
						// Commas are removed so that an ID typed in the grouped form shown on
						// screen, such as 1,234,567, searches as 1234567. Only a result that is
						// empty after stripping is rejected locally.
						this.text2_ = this.text_;
						this.text2_ = bririlin.unity.util.StringUtil.Replace(this.text2_, ",", string.Empty);
						if (this.text2_.Length == 0)
						{
							return base.Push(global::form.SubForm.MakeDialog(BririlinText.LT("请输入乐队ID")));
						}
						this.th_ = new JThread(delegate
						{
							try
							{
								// Searches on the worker thread and pushes the apply confirm (type
								// 4) with whatever friend the search returned. Failures show the
								// server's error text through Http.PopErrorText.
								system.friend.ui.Friend friend2 = this.friendData_.CgiSearchFriend(this.text2_);
								base.Push(new FriendForm(4)
								{
									friend_ = friend2
								});
							}
							catch (System.Exception ex2)
							{
								if (bririlin.common.cfg.Config.PRINT)
								{
									Log.Info(ex2);
								}
								base.Push(this.MakeErrorDialog(Http.PopErrorText(), null));
							}
							finally
							{
								this.th_ = null;
							}
						});
						this.th_.Start();
						return true;
					}
				}
				if (this.apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
			}
			else if (this.type_ == 4)
			{
				// Apply confirm. Left and right choose between apply (0) and cancel (1).
				int num8 = 2;
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_LEFT))
				{
					this.select_ = (this.select_ - 1 + num8) % num8;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_RIGHT))
				{
					this.select_ = (this.select_ + 1) % num8;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (this.select_ == 0)
					{
						this.th_ = new JThread(delegate
						{
							try
							{
								// After a successful application, the report screen (type 5) is
								// pushed with the same friend and then Pop is called. On failure,
								// the friend's name is substituted into the server error text.
								this.friendData_.CgiApplyFriend(SecureString.ToString(this.friend_.friendId_));
								base.Push(new FriendForm(5)
								{
									friend_ = this.friend_
								});
								base.Pop();
							}
							catch (System.Exception ex2)
							{
								if (bririlin.common.cfg.Config.PRINT)
								{
									Log.Info(ex2);
								}
								base.Push(this.MakeErrorDialog(Http.PopErrorText(), SecureString.ToString(this.friend_.name_)));
							}
							finally
							{
								this.th_ = null;
							}
						});
						this.th_.Start();
						return true;
					}
					// Any choice other than apply, and the cancel label, close the confirm without
					// a request.
					return base.Pop();
				}
				else if (this.apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
			}
			else if (this.type_ == 5)
			{
				// Report after applying. Choice 0 opens the mail action with the
				// apply-introduction text and leaves the report open. Choice 1 or the cancel label
				// closes it.
				int num9 = 2;
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_LEFT))
				{
					this.select_ = (this.select_ - 1 + num9) % num9;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_RIGHT))
				{
					this.select_ = (this.select_ + 1) % num9;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (this.select_ == 0)
					{
						system.friend.ui.FriendData.ActionSendMail(this.friendData_.INTRODUCTION_APPLY_SUBJECT, this.friendData_.INTRODUCTION_APPLY_TEXT);
					}
					else
					{
						return base.Pop();
					}
				}
				if (this.apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
			}
			else if (this.type_ == 6)
			{
				// next_ is set once this screen has pushed a follow-up: the approval result (type
				// 7) from the approve thread, or the refuse confirm (type 8). On the next update
				// with no thread running, the screen moves on to the next application or pops when
				// none are left, then clears next_.
				if (this.next_ != null)
				{
					if (this.next_.type_ == 8)
					{
						// After a refuse confirm, the first remaining application becomes the
						// subject. The refuse thread there has already refreshed the lists.
						if (this.friendData_.applyList_.Size() > 0)
						{
							this.friend_ = (system.friend.ui.Friend)this.friendData_.applyList_.FirstElement();
						}
						else
						{
							return base.Pop();
						}
					}
					else
					{
						// After an approval, the lists are refreshed on a thread before the next
						// application is taken, because approving changes both lists.
						this.th_ = new JThread(delegate
						{
							try
							{
								this.friendData_.RefreshFriendList();
								if (this.friendData_.applyList_.Size() > 0)
								{
									this.friend_ = (system.friend.ui.Friend)this.friendData_.applyList_.FirstElement();
								}
								else
								{
									base.Pop();
								}
							}
							catch (System.Exception ex2)
							{
								if (bririlin.common.cfg.Config.PRINT)
								{
									Log.Info(ex2);
								}
								base.Push(this.MakeErrorDialog(Http.PopErrorText(), null));
							}
							finally
							{
								this.th_ = null;
							}
						});
						this.th_.Start();
						// Checked right after the refresh thread starts, against the list as it
						// stands at that moment. If no applications are left, the screen pops
						// without waiting.
						if (this.friendData_.applyList_.Size() == 0)
						{
							return base.Pop();
						}
					}
					// Cleared on this path, so the handling runs once per follow-up.
					this.next_ = null;
					return true;
				}
				int num10 = 2;
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_LEFT))
				{
					this.select_ = (this.select_ - 1 + num10) % num10;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_RIGHT))
				{
					this.select_ = (this.select_ + 1) % num10;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (this.select_ == 0)
					{
						// Approve thread. On success it sets next_ to a type 7 result form for the
						// same friend and pushes it. On failure it shows the server error with the
						// friend's name.
						this.th_ = new JThread(delegate
						{
							try
							{
								this.friendData_.CgiApproveFriend(SecureString.ToString(this.friend_.friendId_));
								this.next_ = new FriendForm(7)
								{
									friend_ = this.friend_
								};
								base.Push(this.next_);
							}
							catch (System.Exception ex2)
							{
								if (bririlin.common.cfg.Config.PRINT)
								{
									Log.Info(ex2);
								}
								base.Push(this.MakeErrorDialog(Http.PopErrorText(), SecureString.ToString(this.friend_.name_)));
							}
							finally
							{
								this.th_ = null;
							}
						});
						this.th_.Start();
						return true;
					}
					// Choosing refuse does not contact the server here. It pushes the type 8
					// confirm and records it in next_.
					this.next_ = new FriendForm(8)
					{
						friend_ = this.friend_
					};
					return base.Push(this.next_);
				}
				else if (this.apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
			}
			else if (this.type_ == 7)
			{
				// Approval result. Input is ignored for the first 24 frames so the animation in
				// _draw can play. After that, the push icon animates and the confirm button or
				// cancel label closes it.
				this.frame_ = (this.frame_ + 1) % 2147483647;
				if (this.frame_ >= 24)
				{
					this.apdat_.resCom_.seb[main.AppData.RESCOM_SEB_PUSH].Frame();
					bool flag2 = false;
					if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
					{
						flag2 = true;
					}
					if (this.apdat_.IsPushSoftLabel(3))
					{
						flag2 = true;
					}
					if (flag2)
					{
						return base.Pop();
					}
				}
			}
			else if (this.type_ == 8)
			{
				// Confirm screen for refusing an application or deleting a friend. Choice 0 acts
				// and choice 1 goes back.
				int num11 = 2;
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_LEFT))
				{
					this.select_ = (this.select_ - 1 + num11) % num11;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_RIGHT))
				{
					this.select_ = (this.select_ + 1) % num11;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (this.select_ == 0)
					{
						// A friend whose state is 3 gets the extra delete confirm (type 9). After
						// that push, control still reaches the Pop below, unlike the refuse thread
						// path, which returns early.
						if (this.friend_.state_.Get() == 3)
						{
							base.Push(new FriendForm(9)
							{
								friend_ = this.friend_
							});
						}
						else
						{
							// Refuse thread. It refuses, refreshes the lists and calls Pop. On
							// failure it shows the server error with the friend's name.
							this.th_ = new JThread(delegate
							{
								try
								{
									this.friendData_.CgiRefuseFriend(SecureString.ToString(this.friend_.friendId_));
									this.friendData_.RefreshFriendList();
									base.Pop();
								}
								catch (System.Exception ex2)
								{
									if (bririlin.common.cfg.Config.PRINT)
									{
										Log.Info(ex2);
									}
									base.Push(this.MakeErrorDialog(Http.PopErrorText(), SecureString.ToString(this.friend_.name_)));
								}
								finally
								{
									this.th_ = null;
								}
							});
							this.th_.Start();
							return true;
						}
					}
					return base.Pop();
				}
				else if (this.apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
			}
			else if (this.type_ == 9)
			{
				// Delete confirm. It sends the same refuse request as type 8, without a further
				// step.
				int num12 = 2;
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_LEFT))
				{
					this.select_ = (this.select_ - 1 + num12) % num12;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_DPAD_RIGHT))
				{
					this.select_ = (this.select_ + 1) % num12;
				}
				if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (this.select_ == 0)
					{
						this.th_ = new JThread(delegate
						{
							try
							{
								this.friendData_.CgiRefuseFriend(SecureString.ToString(this.friend_.friendId_));
								this.friendData_.RefreshFriendList();
								base.Pop();
							}
							catch (System.Exception ex2)
							{
								if (bririlin.common.cfg.Config.PRINT)
								{
									Log.Info(ex2);
								}
								base.Push(this.MakeErrorDialog(Http.PopErrorText(), SecureString.ToString(this.friend_.name_)));
							}
							finally
							{
								this.th_ = null;
							}
						});
						this.th_.Start();
						return true;
					}
					return base.Pop();
				}
				else if (this.apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
			}
			else if (this.type_ == 10)
			{
				// Error report. The push icon animates, and either the confirm button or the
				// cancel label closes it.
				this.apdat_.resCom_.seb[main.AppData.RESCOM_SEB_PUSH].Frame();
				if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					return base.Pop();
				}
				if (this.apdat_.IsPushSoftLabel(3))
				{
					return base.Pop();
				}
			}
			else if (this.type_ == 11)
			{
				// Explanation page. Only a soft label check closes it; the second argument to
				// IsPushSoftLabel is passed as is.
				if (this.apdat_.IsPushSoftLabel(3, 1048576))
				{
					return base.Pop();
				}
			}
			else if (this.type_ == 12)
			{
				// Play-time bonus popup. The whole stack is redrawn every update so the popup's
				// slide-in plays over the screen underneath. Choices become live at frame 24.
				this.frame_ = (this.frame_ + 1) % 2147483647;
				this.formMan_.DrawAllForms();
				if (this.frame_ >= 24)
				{
					bool flag3 = false;
					bool flag4 = false;
					// Left, right and confirm are chained with else-if, so only one of them is
					// handled per frame, with left taking priority.
					if (this.canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
					{
						this.select_ = (this.select_ - 1 + 2) % 2;
					}
					else if (this.canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT))
					{
						this.select_ = (this.select_ + 1 + 2) % 2;
					}
					else if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
					{
						if (this.select_ == 0)
						{
							flag4 = true;
						}
						flag3 = true;
					}
					if (this.apdat_.IsPushSoftLabel(3))
					{
						flag3 = true;
					}
					if (flag3)
					{
						if (flag4)
						{
							// Accepting records GetPlayBonus in a type 13 form before ints[3] is
							// reset. The reset clears the counter this popup shows as hours and
							// minutes.
							FriendForm friendForm = new FriendForm(13);
							friendForm.value1_ = this.friendData_.GetPlayBonus();
							this.friendData_.friSave_.ints[3] = new SecureInt(0);
							try
							{
								BririlinBase bririlinBase = BririlinBase.GetInstance();
								bririlinBase.SaveAll();
							}
							catch (System.Exception)
							{
							}
							base.Push(friendForm);
						}
						else
						{
							// Declining only marks this check as done for FriendData. The
							// accumulated minutes in ints[3] stay for a later offer.
							this.friendData_.alreadyCheckPlayTimeBonus_ = true;
						}
						return base.Pop();
					}
				}
			}
			else if (this.type_ == 13)
			{
				// Reward report for the play bonus. Confirming before frame 50 only skips the
				// animation to frame 50. Confirming after it grants value1_ tickets through
				// MyFriend.PlayBonus, saves and pops.
				this.frame_ = (this.frame_ + 1) % 2147483647;
				this.formMan_.DrawAllForms();
				if (this.frame_ >= 50)
				{
					this.apdat_.resCom_.seb[main.AppData.RESCOM_SEB_PUSH].Frame();
					bool flag5 = false;
					if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
					{
						flag5 = true;
					}
					if (this.apdat_.IsPushSoftLabel(3))
					{
						flag5 = true;
					}
					if (flag5)
					{
						system.friend.MyFriend instance2 = system.friend.MyFriend.GetInstance();
						instance2.PlayBonus(this.value1_);
						BririlinBase bririlinBase = BririlinBase.GetInstance();
						bririlinBase.SaveAll();
						return base.Pop();
					}
				}
				else if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					this.frame_ = 50;
				}
			}
			else if (this.type_ == 14)
			{
				// New-friend bonus popup. It has the same timing and input rules as type 12.
				this.frame_ = (this.frame_ + 1) % 2147483647;
				this.formMan_.DrawAllForms();
				if (this.frame_ >= 24)
				{
					bool flag6 = false;
					bool flag7 = false;
					if (this.canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
					{
						this.select_ = (this.select_ - 1 + 2) % 2;
					}
					else if (this.canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT))
					{
						this.select_ = (this.select_ + 1 + 2) % 2;
					}
					else if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
					{
						if (this.select_ == 0)
						{
							flag7 = true;
						}
						flag6 = true;
					}
					if (this.apdat_.IsPushSoftLabel(3))
					{
						flag6 = true;
					}
					if (flag6)
					{
						if (flag7)
						{
							// Accepting pushes one type 15 report per entry in newFriendList_,
							// each holding its friend. Each report removes its own entry when it
							// closes.
							for (int i = 0; i < this.friendData_.newFriendList_.Size(); i++)
							{
								FriendForm friendForm2 = new FriendForm(15);
								friendForm2.friend_ = (system.friend.ui.Friend)this.friendData_.newFriendList_.ElementAt(i);
								base.Push(friendForm2);
							}
						}
						else
						{
							// Declining leaves newFriendList_ untouched and only marks the check
							// as done.
							this.friendData_.alreadyCheckNewFriendBonus_ = true;
						}
						return base.Pop();
					}
				}
			}
			else if (this.type_ == 15)
			{
				// Per-friend reward report. After frame 50 it grants PLAY_NEW_FRIEND_BONUS,
				// removes this friend from newFriendList_ and saves. A save failure is logged but
				// still closes the form.
				this.frame_ = (this.frame_ + 1) % 2147483647;
				this.formMan_.DrawAllForms();
				if (this.frame_ >= 50)
				{
					this.apdat_.resCom_.seb[main.AppData.RESCOM_SEB_PUSH].Frame();
					bool flag8 = false;
					if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
					{
						flag8 = true;
					}
					if (this.apdat_.IsPushSoftLabel(3))
					{
						flag8 = true;
					}
					if (flag8)
					{
						system.friend.MyFriend instance3 = system.friend.MyFriend.GetInstance();
						instance3.PlayBonus(this.friendData_.PLAY_NEW_FRIEND_BONUS);
						this.friendData_.newFriendList_.RemoveElement(this.friend_);
						try
						{
							BririlinBase bririlinBase = BririlinBase.GetInstance();
							bririlinBase.SaveAll();
						}
						catch (System.Exception ex2)
						{
							if (bririlin.common.cfg.Config.PRINT)
							{
								Log.Info(ex2);
							}
						}
						return base.Pop();
					}
				}
				else if (this.canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					this.frame_ = 50;
				}
			}
			return true;
		}
		/// <summary>
		/// Centres the 240x240 layout that _draw uses in the game view, and keeps any drawing
		/// exception inside this form. The exception and the type are logged when printing is
		/// enabled, and the origin is reset to 0,0 in the finally block for whatever draws next.
		/// </summary>
		public override void Draw(Graphics g)
		{
			base.Draw(g);
			// With a game width of 320, the origin is (320 - 240) / 2 = 40, so x = 120 in _draw is
			// the screen centre.
			g.SetOrigin((this.view_.GetGameWidth() - 240) / 2, (this.view_.GetGameHeight() - 240) / 2);
			try
			{
				this._draw(g);
			}
			catch (System.Exception ex)
			{
				if (bririlin.common.cfg.Config.PRINT)
				{
					Log.Info(ex);
				}
				if (bririlin.common.cfg.Config.PRINT)
				{
					Log.Info("type_" + this.type_, null);
				}
			}
			finally
			{
				g.SetOrigin(0, 0);
			}
		}
		/// <summary>
		/// Draws the layout for type_ in the centred 240x240 space set up by Draw, and registers a
		/// touch area for each control. Touch ids with high bits 131072 write the main cursor
		/// through SetTouchValue, and their low bits carry the choice.
		/// </summary>
		public void _draw(Graphics g)
		{
			bool flag = false;
			// When ints[2] of the app save data is non-zero, the bonus popups (types 12 to 15)
			// first darken the whole view behind them.
			if (this.apdat_.save_ != null)
			{
				flag = (this.apdat_.save_.ints[2] != 0);
			}
			ResourceManager resourceManager_ = FriendForm.resFriend_;
			// While a thread runs, only the connect animation is drawn and no touch areas are
			// registered, so nothing can be tapped until the request finishes.
			if (this.th_ != null)
			{
				ConnectForm.DrawConnect(g);
			}
			else if (this.type_ == 0)
			{
				// Nickname entry layout: a 216x128 panel with top-left at (12, 60), a gradient
				// body, the input box with id 131072 (select 0) and the OK command with id 131073
				// (select 1).
				int num = 12;
				int num2 = 60;
				int num3 = 216;
				int num4 = 128;
				FriendForm.FillRect2(g, num, num2, num3, num4, Graphics.GetColorOfRGB(149, 149, 171), Graphics.GetColorOfRGB(204, 206, 241));
				// The gradient goes inside the 2-pixel frame, so it starts 2 pixels in and is 4
				// pixels smaller than the panel.
				FriendForm.DrawGradation(g, num + 2, num2 + 2, 0, 0, num3 - 4, num4 - 4, 1, 125, 255, 107, 220, 255);
				g.SetColor(Graphics.GetColorOfRGB(164, 168, 178));
				g.DrawString(BririlinText.LT("在游戏之前"), 120f, (float)(num2 + 10), 2);
				g.SetColor(Graphics.GetColorOfRGB(207, 245, 255));
				g.DrawString(BririlinText.LT("请输入你的昵称"), 120f, (float)(num2 + 28), 2);
				FriendForm.FillRect2(g, num + 24, num2 + 47, 171, 24, Graphics.GetColorOfRGB(184, 184, 184), Graphics.GetColorOfRGB(255, 255, 255));
				g.SetColor(166, 167, 179);
				string str = BririlinText.LT("点击这里");
				// The placeholder prompt shows until the player has typed something.
				if (this.text_ != null && this.text_.Length > 0)
				{
					str = this.text_;
				}
				g.DrawString(str, 120f, (float)(num2 + 53), 2);
				GameView.AddTouch(g, 3, num + 24, num2 + 47, 171, 24, 131072, TouchOption.Create().Margin(5, 5, 10, 10));
				if (this.select_ == 0)
				{
					this.apdat_.resCom_.seb[1].Draw(g, (float)(num + 24 + 171), (float)(num2 + 47 + 12), this.apdat_.resCom_.img, -1);
				}
				g.SetColor(Graphics.GetColorOfRGB(207, 245, 255));
				g.DrawString(BririlinText.LT("然后进行更改"), 120f, (float)(num2 + 77), 2);
				g.SetColor(Graphics.GetColorOfRGB(70, 70, 70));
				int[] array = this.DrawCommand(g, BririlinText.LT("OK"), 120, num2 + num4 - 25, 2, true, 20, this.select_ == 1);
				GameView.AddTouch(g, 3, array[0], array[1], array[2], array[3], 131073, TouchOption.Create().Margin(40, 40, 10, 20));
				FriendForm.resFriend_.seb[2].DrawFrame(g, (float)(num + 142), (float)(num2 + 109), FriendForm.resFriend_.img, 0, -1);
			}
			else if (this.type_ == 1)
			{
				int num5 = 12;
				int num6 = 60;
				int num7 = 216;
				int num8 = 128;
				FriendForm.FillRect2(g, num5, num6, num7, num8, Graphics.GetColorOfRGB(149, 149, 171), Graphics.GetColorOfRGB(204, 206, 241));
				FriendForm.DrawGradation(g, num5 + 2, num6 + 2, 0, 0, num7 - 4, num8 - 4, 1, 125, 255, 107, 220, 255);
				g.SetColor(Graphics.GetColorOfRGB(207, 245, 255));
				g.DrawString(BririlinText.LT("请输入新的昵称"), 120f, (float)(num6 + 28), 2);
				FriendForm.FillRect2(g, num5 + 24, num6 + 47, 171, 24, Graphics.GetColorOfRGB(184, 184, 184), Graphics.GetColorOfRGB(255, 255, 255));
				g.SetColor(166, 167, 179);
				string str2 = BririlinText.LT("点击这里");
				if (this.text_ != null && this.text_.Length > 0)
				{
					str2 = this.text_;
				}
				g.DrawString(str2, 120f, (float)(num6 + 53), 2);
				GameView.AddTouch(g, 3, num5 + 24, num6 + 47, 171, 24, 131072, TouchOption.Create().Margin(5, 5, 10, 10));
				if (this.select_ == 0)
				{
					this.apdat_.resCom_.seb[1].Draw(g, (float)(num5 + 24 + 171), (float)(num6 + 47 + 12), this.apdat_.resCom_.img, -1);
				}
				g.SetColor(Graphics.GetColorOfRGB(207, 245, 255));
				g.DrawString(BririlinText.LT("然后进行更改"), 120f, (float)(num6 + 77), 2);
				g.SetColor(Graphics.GetColorOfRGB(70, 70, 70));
				int[] array2 = this.DrawCommand(g, BririlinText.LT("OK"), 120, num6 + num8 - 25, 2, true, 20, this.select_ == 1);
				GameView.AddTouch(g, 3, array2[0], array2[1], array2[2], array2[3], 131073, TouchOption.Create().Margin(40, 40, 10, 20));
				FriendForm.resFriend_.seb[2].DrawFrame(g, (float)(num5 + 142), (float)(num6 + 109), FriendForm.resFriend_.img, 0, -1);
			}
			else if (this.type_ == 2)
			{
				// Friend list layout: a window with one row per slot of the current page, followed
				// by the two bottom commands.
				int w = 224;
				int h = 224;
				int num9 = (this.friendData_.FRIEND_MAX + 5 - 1) / 5;
				// The three tab-separated values fill <0> to <2>: the name, then the hours and
				// minutes of ints[1]. With 135 minutes this reads 2 hours 15 minutes.
				string title = BririlinText.LT("<0>  <1>小时 <2>分", string.Concat(new object[]
				{
					this.friendData_.friSave_.strs[0] + "\t",
					this.friendData_.friSave_.ints[1].Get() / 60,
					"\t",
					this.friendData_.friSave_.ints[1].Get() % 60
				}));
				int[] array3 = null;
				// The page indicator is passed to DrawWindow only when FRIEND_MAX needs more than
				// one page.
				if (num9 > 1)
				{
					array3 = this.DrawWindow(g, w, h, title, 11, 2, 21, global::form.MyFormBase.WNDFLAG_BOX, this.page_, num9);
				}
				else
				{
					array3 = this.DrawWindow(g, w, h, title, 11, 2, 21, global::form.MyFormBase.WNDFLAG_BOX);
				}
				int num10 = array3[global::form.MyFormBase.WNDRET_BOX_TOP] + 5;
				int num11 = array3[global::form.MyFormBase.WNDRET_BOX_LEFT] + 6;
				g.SetColor(FriendForm.COLOR_BLACK);
				g.DrawString(this.LF("10,,+1"), BririlinText.LT("上次启动时"), (float)num11, (float)num10);
				g.SetColor(FriendForm.COLOR_BLUE);
				g.DrawString(this.LF("10,,+1"), BririlinText.LT("累计"), (float)(array3[global::form.MyFormBase.WNDRET_BOX_LEFT] + 91), (float)num10);
				// The right side of the first line shows ints[2] as a total in hours and minutes.
				int num12 = this.friendData_.friSave_.ints[2].Get();
				g.DrawString(this.LF("10,,+1"), BririlinText.LT("<0>小时<1>分", string.Concat(num12 / 60, "\t", num12 % 60)), (float)(array3[global::form.MyFormBase.WNDRET_BOX_RIGHT] - 5), (float)num10, 4);
				int num13 = array3[global::form.MyFormBase.WNDRET_BOX_LEFT] + 10;
				int num14 = 120;
				int num15 = array3[global::form.MyFormBase.WNDRET_BOX_RIGHT] - 10;
				num10 = array3[global::form.MyFormBase.WNDRET_BOX_TOP] + 20;
				// Every one of the 5 row positions advances by 32 pixels, even past FRIEND_MAX, so
				// rows stay at fixed positions on the last page.
				for (int i = 0; i < 5; i++)
				{
					int num16 = this.page_ * 5 + i;
					if (num16 < this.friendData_.FRIEND_MAX)
					{
						system.friend.ui.Friend friend = null;
						bool flag2 = false;
						// This is the same slot-to-content mapping as in _update. If one copy
						// changes without the other, the picture stops matching what the confirm
						// button opens.
						if (this.friendData_.applyList_.Size() > 0 && this.friendData_.friendList_.Size() < this.friendData_.FRIEND_MAX)
						{
							if (this.friendData_.FRIEND_MAX <= 5)
							{
								if (num16 == this.friendData_.FRIEND_MAX - 1)
								{
									flag2 = true;
								}
								else if (num16 < this.friendData_.friendList_.Size())
								{
									friend = (system.friend.ui.Friend)this.friendData_.friendList_.ElementAt(num16);
								}
							}
							else if (num16 == 0)
							{
								flag2 = true;
							}
							else if (num16 - 1 < this.friendData_.friendList_.Size())
							{
								friend = (system.friend.ui.Friend)this.friendData_.friendList_.ElementAt(num16 - 1);
							}
						}
						else if (num16 < this.friendData_.friendList_.Size())
						{
							friend = (system.friend.ui.Friend)this.friendData_.friendList_.ElementAt(num16);
						}
						int num17 = num10 + 2;
						int num18 = num10 + 18;
						int num19 = num10 + 10;
						if (friend != null)
						{
							FriendForm.FillRect2(g, array3[global::form.MyFormBase.WNDRET_BOX_LEFT] + 3, num10, 196, 32, Graphics.GetColorOfRGB(31, 80, 75), Graphics.GetColorOfRGB(255, 255, 255));
							g.SetColor(FriendForm.COLOR_BLACK);
							g.DrawString(this.LF("10,,+1"), BririlinText.LT("<0> ", SecureString.ToString(friend.name_)), (float)num13, (float)num19, 1);
							g.SetColor(FriendForm.COLOR_RED);
							g.DrawString(this.LF("10,,+1"), BririlinText.LT("<0>小时<1>分", string.Concat(friend.minute_.Get() / 60, "\t", friend.minute_.Get() % 60)), (float)num15, (float)num19, 4);
						}
						else if (flag2)
						{
							FriendForm.FillRect2(g, array3[global::form.MyFormBase.WNDRET_BOX_LEFT] + 3, num10, 196, 32, Graphics.GetColorOfRGB(31, 80, 75), Graphics.GetColorOfRGB(255, 255, 255));
							friend = (system.friend.ui.Friend)this.friendData_.applyList_.FirstElement();
							g.SetColor(FriendForm.COLOR_BLACK);
							g.DrawString(this.LF("10,,+1"), BririlinText.LT("<0> ", SecureString.ToString(friend.name_)), (float)num13, (float)num17, 1);
							g.DrawString(this.LF("10,,+1"), BririlinText.LT("<0>小时<1>分", string.Concat(friend.minute_.Get() / 60, "\t", friend.minute_.Get() % 60)), (float)num15, (float)num17, 4);
							g.DrawString(this.LF("10,,+1"), BririlinText.LT("的好友申请"), (float)num13, (float)num18, 1);
							// Counts the pending applications beyond the one shown in this row.
							if (this.friendData_.applyList_.Size() - 1 > 0)
							{
								g.DrawString(this.LF("10,,+1"), BririlinText.LT("其他<0>件", this.friendData_.applyList_.Size() - 1), (float)num15, (float)num18, 4);
							}
						}
						else
						{
							// A slot with no friend and no application is drawn as the search
							// entry, which _update opens as type 3.
							FriendForm.FillRect2(g, array3[global::form.MyFormBase.WNDRET_BOX_LEFT] + 3, num10, 196, 32, Graphics.GetColorOfRGB(31, 80, 75), Graphics.GetColorOfRGB(89, 167, 153));
							g.SetColor(FriendForm.COLOR_WHITE);
							g.DrawString(this.LF("10,,+1"), BririlinText.LT("寻找乐队"), (float)num14, (float)num19, 2);
						}
						if (this.Active() && i == this.select_)
						{
							this.apdat_.resCom_.seb[1].Draw(g, (float)(array3[global::form.MyFormBase.WNDRET_BOX_LEFT] + 3 + 196), (float)(num10 + 14), this.apdat_.resCom_.img, -1);
						}
						// The row index is carried in the low bits of the touch id, so a tap on
						// row i sets select_ to i through SetTouchValue.
						GameView.AddTouch(g, 3, array3[global::form.MyFormBase.WNDRET_BOX_LEFT] + 3, num10, 196, 32, 131072 | i, TouchOption.Create().Margin(5, 5, 0, 0));
					}
					num10 += 32;
				}
				// The two commands sit one third and two thirds across the box, each pulled 16
				// pixels outwards.
				int num20 = array3[global::form.MyFormBase.WNDRET_BOX_LEFT] + array3[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 1 / 3 - 16;
				int num21 = array3[global::form.MyFormBase.WNDRET_BOX_LEFT] + array3[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 2 / 3 + 16;
				g.SetColor(FriendForm.COLOR_BLACK);
				num10 = (int)global::form.SubForm.GetBoxFooterY(array3[global::form.MyFormBase.WNDRET_BOX_BOTTOM]);
				int[] array4 = this.DrawCommand(g, BririlinText.LT("好友说明"), num20, num10, 2, this.select_ == 5 && this.select2_ == 0, 10, this.select_ == 5 && this.select2_ == 0);
				// The bottom commands use ids 131077 and 131078. On this type, SetTouchValue maps
				// a value of 5 or more to select_ 5 with select2_ equal to value minus 5.
				GameView.AddTouch(g, 3, array4[0], array4[1], array4[2], array4[3], 131077, TouchOption.Create().Margin(20, 20, 10, 10));
				array4 = this.DrawCommand(g, BririlinText.LT("告知ID"), num21, num10, 2, this.select_ == 5 && this.select2_ == 1, 10, this.select_ == 5 && this.select2_ == 1);
				GameView.AddTouch(g, 3, array4[0], array4[1], array4[2], array4[3], 131078, TouchOption.Create().Margin(20, 20, 10, 10));
			}
			else if (this.type_ == 3)
			{
				int num22 = 12;
				int num23 = 60;
				int num24 = 216;
				int num25 = 128;
				FriendForm.FillRect2(g, num22, num23, num24, num25, Graphics.GetColorOfRGB(149, 149, 171), Graphics.GetColorOfRGB(204, 206, 241));
				FriendForm.DrawGradation(g, num22 + 2, num23 + 2, 0, 0, num24 - 4, num25 - 4, 1, 125, 255, 107, 220, 255);
				g.SetColor(Graphics.GetColorOfRGB(207, 245, 255));
				g.DrawString(BririlinText.LT("你的ID请在这(点击)"), 120f, (float)(num23 + 10), 2);
				FriendForm.FillRect2(g, num22 + 24, num23 + 25, 171, 24, Graphics.GetColorOfRGB(106, 106, 106), Graphics.GetColorOfRGB(152, 152, 152));
				g.SetColor(FriendForm.COLOR_WHITE);
				// Groups the player's ID into threes from the right. Walking j from the last
				// character, a comma is prefixed after every third digit except before the first.
				// 1234567 becomes 1,234,567. Any exception leaves the box empty.
				string text = this.friendData_.GetFriendID();
				string text2 = string.Empty;
				try
				{
					for (int j = text.Length - 1; j >= 0; j--)
					{
						text2 = text.Substring(j, 1) + text2;
						int num26 = text.Length - 1 - j;
						if (j != 0 && num26 % 3 == 2)
						{
							text2 = "," + text2;
						}
					}
				}
				catch (System.Exception)
				{
					text2 = string.Empty;
				}
				g.DrawString(text2, 120f, (float)(num23 + 32), 2);
				// The low bits 1 of 65536001 mask to the 65536000 group, so touching the ID box
				// sets select2_ to a non-zero value and arms the mail action in _update.
				GameView.AddTouch(g, 3, num22 + 24, num23 + 25, 171, 24, 65536001, TouchOption.Create().Margin(40, 40, 10, 10));
				g.SetColor(Graphics.GetColorOfRGB(207, 245, 255));
				g.DrawString(BririlinText.LT("从此进行检索"), 120f, (float)(num23 + 56), 2);
				FriendForm.FillRect2(g, num22 + 24, num23 + 71, 171, 24, Graphics.GetColorOfRGB(184, 184, 184), Graphics.GetColorOfRGB(255, 255, 255));
				g.SetColor(166, 167, 179);
				string str4 = BririlinText.LT("从此输入");
				if (this.text_ != null && this.text_.Length > 0)
				{
					str4 = this.text_;
				}
				g.DrawString(str4, 120f, (float)(num23 + 77), 2);
				GameView.AddTouch(g, 3, num22 + 24, num23 + 71, 171, 24, 131072, TouchOption.Create().Margin(5, 5, 20, 5));
				// The cursor arrow shows only while this form is on top, so it is hidden when a
				// dialog covers the search screen.
				if (this.formMan_.GetTopForm() == this && this.select_ == 0)
				{
					this.apdat_.resCom_.seb[1].Draw(g, (float)(num22 + 24 + 171), (float)(num23 + 71 + 12), this.apdat_.resCom_.img, -1);
				}
				g.SetColor(Graphics.GetColorOfRGB(70, 70, 70));
				int[] array5 = this.DrawCommand(g, BririlinText.LT("检索"), 120, num23 + num25 - 25, 2, true, 10, this.select_ == 1);
				GameView.AddTouch(g, 3, array5[0], array5[1], array5[2], array5[3], 131073, TouchOption.Create().Margin(40, 40, 10, 20));
			}
			else if (this.type_ == 4)
			{
				int num27 = 212;
				int num28 = 118;
				// Apply confirm: the friend's name and play time between two corner icons, a note,
				// and the apply and cancel commands mapped to select_ 0 and 1.
				int[] array6 = this.DrawWindow(g, num27, num28, BririlinText.LT("确定"), 5, 6, 7, global::form.MyFormBase.WNDFLAG_BOX);
				int num29 = array6[global::form.MyFormBase.WNDRET_BOX_TOP] + 13;
				int num30 = array6[global::form.MyFormBase.WNDRET_BOX_LEFT] + 13;
				resourceManager_.seb[3].DrawFrame(g, (float)num30, (float)num29, resourceManager_.img, 0, -1);
				num30 = array6[global::form.MyFormBase.WNDRET_BOX_RIGHT] - 34;
				resourceManager_.seb[3].DrawFrame(g, (float)num30, (float)num29, resourceManager_.img, 0, -1);
				g.SetColor(FriendForm.COLOR_BLACK);
				num29 = array6[global::form.MyFormBase.WNDRET_BOX_TOP] + 11;
				string str5 = bririlin.unity.util.StringUtil.Replace(BririlinText.LT("<0> "), SecureString.ToString(this.friend_.name_));
				g.DrawString(str5, 120f, (float)num29, 2);
				num29 = array6[global::form.MyFormBase.WNDRET_BOX_TOP] + 27;
				string str6 = bririlin.unity.util.StringUtil.Replace(BririlinText.LT("游玩 <0>小时<1>分"), string.Concat(this.friend_.minute_.Get() / 60, "\t", this.friend_.minute_.Get() % 60));
				g.DrawString(str6, 120f, (float)num29, 2);
				g.SetColor(Graphics.GetColorOfRGB(181, 181, 186));
				num29 = array6[global::form.MyFormBase.WNDRET_BOX_TOP] + 46;
				g.DrawString(BririlinText.LT("获得认可需要花费一些时间"), 120f, (float)num29, 2);
				int num31 = array6[global::form.MyFormBase.WNDRET_BOX_LEFT] + array6[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 1 / 3 - 16;
				int num32 = array6[global::form.MyFormBase.WNDRET_BOX_LEFT] + array6[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 2 / 3 + 16;
				g.SetColor(FriendForm.COLOR_BLACK);
				num29 = array6[global::form.MyFormBase.WNDRET_BOX_BOTTOM] - 19;
				int[] array7 = this.DrawCommand(g, BririlinText.LT("申请"), num31, num29, 2, this.select_ == 0, 10, this.select_ == 0);
				GameView.AddTouch(g, 3, array7[0], array7[1], array7[2], array7[3], 131072, TouchOption.Create().Margin(20, 20, 10, 10));
				array7 = this.DrawCommand(g, BririlinText.LT("取消"), num32, num29, 2, this.select_ == 1, 10, this.select_ == 1);
				GameView.AddTouch(g, 3, array7[0], array7[1], array7[2], array7[3], 131073, TouchOption.Create().Margin(20, 20, 10, 10));
			}
			else if (this.type_ == 5)
			{
				int num33 = 232;
				int num34 = 118;
				// Report after applying. Its window is wider, and its commands are placed 8 pixels
				// further right than in the other confirms.
				int[] array8 = this.DrawWindow(g, num33, num34, BririlinText.LT("报告"), 4, 6, 7, global::form.MyFormBase.WNDFLAG_BOX);
				g.SetColor(FriendForm.COLOR_BLACK);
				int num35 = array8[global::form.MyFormBase.WNDRET_BOX_TOP] + 11;
				string str7 = BririlinText.LT("<0> ", SecureString.ToString(this.friend_.name_));
				g.DrawString(this.LF(",,+16"), str7, 120f, (float)num35, 2);
				num35 = array8[global::form.MyFormBase.WNDRET_BOX_TOP] + 27;
				g.DrawString(this.LF(",,-16"), BririlinText.LT("已经申请了。"), 120f, (float)num35, 2);
				g.SetColor(Graphics.GetColorOfRGB(181, 181, 186));
				num35 = array8[global::form.MyFormBase.WNDRET_BOX_TOP] + 46;
				g.DrawString(BririlinText.LT("请等待批准"), 120f, (float)num35, 2);
				int num36 = array8[global::form.MyFormBase.WNDRET_BOX_LEFT] + array8[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 1 / 3 - 8;
				int num37 = array8[global::form.MyFormBase.WNDRET_BOX_LEFT] + array8[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 2 / 3 + 24;
				g.SetColor(FriendForm.COLOR_BLACK);
				num35 = array8[global::form.MyFormBase.WNDRET_BOX_BOTTOM] - 19;
				int[] array9 = this.DrawCommand(g, BririlinText.LT("通知好友"), num36, num35, 2, this.select_ == 0, 10, this.select_ == 0);
				GameView.AddTouch(g, 3, array9[0], array9[1], array9[2], array9[3], 131072, TouchOption.Create().Margin(20, 20, 10, 10));
				array9 = this.DrawCommand(g, BririlinText.LT("关闭"), num37, num35, 2, this.select_ == 1, 10, this.select_ == 1);
				GameView.AddTouch(g, 3, array9[0], array9[1], array9[2], array9[3], 131073, TouchOption.Create().Margin(20, 20, 10, 10));
			}
			else if (this.type_ == 6)
			{
				int num38 = 212;
				int num39 = 118;
				// Approve screen: the same layout as the apply confirm, with approve (0) and
				// refuse (1).
				int[] array10 = this.DrawWindow(g, num38, num39, BririlinText.LT("确认"), 5, 6, 7, global::form.MyFormBase.WNDFLAG_BOX);
				int num40 = array10[global::form.MyFormBase.WNDRET_BOX_TOP] + 13;
				int num41 = array10[global::form.MyFormBase.WNDRET_BOX_LEFT] + 13;
				resourceManager_.seb[3].DrawFrame(g, (float)num41, (float)num40, resourceManager_.img, 0, -1);
				num41 = array10[global::form.MyFormBase.WNDRET_BOX_RIGHT] - 34;
				resourceManager_.seb[3].DrawFrame(g, (float)num41, (float)num40, resourceManager_.img, 0, -1);
				g.SetColor(FriendForm.COLOR_BLACK);
				num40 = array10[global::form.MyFormBase.WNDRET_BOX_TOP] + 11;
				string str8 = bririlin.unity.util.StringUtil.Replace(BririlinText.LT("<0> "), SecureString.ToString(this.friend_.name_));
				g.DrawString(str8, 120f, (float)num40, 2);
				num40 = array10[global::form.MyFormBase.WNDRET_BOX_TOP] + 27;
				string str9 = bririlin.unity.util.StringUtil.Replace(BririlinText.LT("游玩 <0>小时<1>分"), string.Concat(this.friend_.minute_.Get() / 60, "\t", this.friend_.minute_.Get() % 60));
				g.DrawString(str9, 120f, (float)num40, 2);
				g.SetColor(Graphics.GetColorOfRGB(181, 181, 186));
				num40 = array10[global::form.MyFormBase.WNDRET_BOX_TOP] + 46;
				g.DrawString(BririlinText.LT("在反应之前需要花费一点时间"), 120f, (float)num40, 2);
				int num42 = array10[global::form.MyFormBase.WNDRET_BOX_LEFT] + array10[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 1 / 3 - 16;
				int num43 = array10[global::form.MyFormBase.WNDRET_BOX_LEFT] + array10[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 2 / 3 + 16;
				g.SetColor(FriendForm.COLOR_BLACK);
				num40 = array10[global::form.MyFormBase.WNDRET_BOX_BOTTOM] - 19;
				int[] array11 = this.DrawCommand(g, BririlinText.LT("同意"), num42, num40, 2, this.select_ == 0, 10, this.select_ == 0);
				GameView.AddTouch(g, 3, array11[0], array11[1], array11[2], array11[3], 131072, TouchOption.Create().Margin(20, 20, 10, 10));
				array11 = this.DrawCommand(g, BririlinText.LT("拒绝"), num43, num40, 2, this.select_ == 1, 10, this.select_ == 1);
				GameView.AddTouch(g, 3, array11[0], array11[1], array11[2], array11[3], 131073, TouchOption.Create().Margin(20, 20, 10, 10));
			}
			else if (this.type_ == 7)
			{
				// Approval result animation, timed from frame_ as counted by _update.
				int num44 = 212;
				int num45 = 132;
				string title2 = BririlinText.LT("好友承认");
				int[] array12 = this.DrawWindow(g, num44, num45, title2, 5, 6, 21, global::form.MyFormBase.WNDFLAG_BOX);
				resourceManager_.seb[5].DrawFrame(g, (float)(array12[global::form.MyFormBase.WNDRET_BOX_LEFT] + 4), (float)(array12[global::form.MyFormBase.WNDRET_BOX_TOP] + 6), resourceManager_.img, 0, -1);
				int num46 = 30;
				int num47 = array12[global::form.MyFormBase.WNDRET_BOX_LEFT] + 46;
				int num48 = array12[global::form.MyFormBase.WNDRET_BOX_TOP] + 70;
				int num49 = 0;
				// seb 7 holds frame 0 until frame 30 and then loops using frame_ modulo its frame
				// count.
				if (this.frame_ >= num46)
				{
					num49 = this.frame_;
				}
				int maxFrame = resourceManager_.seb[7].GetMaxFrame();
				resourceManager_.seb[7].DrawFrame(g, (float)num47, (float)num48, resourceManager_.img, num49 % maxFrame, -1);
				num47 = array12[global::form.MyFormBase.WNDRET_BOX_LEFT] + 46;
				num48 = array12[global::form.MyFormBase.WNDRET_BOX_TOP] + 15;
				// seb 4 plays frames 0 to 3 over frames 30 to 45, four updates per frame, and
				// sound 10 plays once on frame 30.
				if (this.frame_ >= num46 && this.frame_ < num46 + 16)
				{
					num49 = (this.frame_ - num46) / 4;
					resourceManager_.seb[4].DrawFrame(g, (float)num47, (float)(num48 + 8), resourceManager_.img, num49, -1);
					if (this.frame_ == num46)
					{
						this.apdat_.PlaySe(10);
					}
				}
				resourceManager_.seb[3].DrawFrame(g, (float)(array12[global::form.MyFormBase.WNDRET_BOX_LEFT] + 94), (float)(array12[global::form.MyFormBase.WNDRET_BOX_TOP] + 13), resourceManager_.img, 0, -1);
				g.SetColor(Graphics.GetColorOfRGB(0, 128, 255));
				g.DrawString(BririlinText.LT("好友增加"), (float)(array12[global::form.MyFormBase.WNDRET_BOX_LEFT] + 124), (float)(array12[global::form.MyFormBase.WNDRET_BOX_TOP] + 19), 1);
				num48 = array12[global::form.MyFormBase.WNDRET_BOX_TOP] + 41;
				// The clip height equals frame_, capped at the space left to 240, so the message
				// is revealed one pixel row per frame.
				int num50 = this.frame_;
				if (num50 > 240 - num48)
				{
					num50 = 240 - num48;
				}
				g.SetClip(0f, (float)num48, 240f, (float)num50);
				string str10 = BririlinText.LT("同意了<co=0070FF><0>的</co><br>好友申请。");
				str10 = bririlin.unity.util.StringUtil.Replace(str10, SecureString.ToString(this.friend_.name_));
				bririlin.unity.ui.TextLayout.Draw(g, str10, array12[global::form.MyFormBase.WNDRET_BOX_LEFT] + 102, num48, 100f, 30f, FriendForm.COLOR_BLACK, 4, global::form.MyFormBase.Jp() ? 1 : 2);
				g.ClearClip();
				// The push icon appears from frame 24, the same frame at which _update starts
				// accepting the close input.
				if (this.frame_ >= 24)
				{
					this.apdat_.resCom_.seb[main.AppData.RESCOM_SEB_PUSH].Draw(g, (float)(array12[global::form.MyFormBase.WNDRET_RIGHT] - 8), (float)(array12[global::form.MyFormBase.WNDRET_BOTTOM] - 8), this.apdat_.resCom_.img, -1);
				}
				g.SetColor(FriendForm.COLOR_BLACK);
				num48 = (int)global::form.SubForm.GetBoxFooterY(array12[global::form.MyFormBase.WNDRET_BOX_BOTTOM]);
				g.DrawString(BririlinText.LT("随着游戏的进行会有特殊奖励"), 120f, (float)num48, 2);
				GameView.AddTouch(2);
			}
			else if (this.type_ == 8)
			{
				int num51 = 212;
				int num52 = 118;
				int[] array13 = this.DrawWindow(g, num51, num52, BririlinText.LT("确认"), 5, 6, 7, global::form.MyFormBase.WNDFLAG_BOX);
				int num53 = array13[global::form.MyFormBase.WNDRET_BOX_TOP] + 13;
				int num54 = array13[global::form.MyFormBase.WNDRET_BOX_LEFT] + 13;
				resourceManager_.seb[3].DrawFrame(g, (float)num54, (float)num53, resourceManager_.img, 0, -1);
				num54 = array13[global::form.MyFormBase.WNDRET_BOX_RIGHT] - 34;
				resourceManager_.seb[3].DrawFrame(g, (float)num54, (float)num53, resourceManager_.img, 0, -1);
				g.SetColor(FriendForm.COLOR_BLACK);
				num53 = array13[global::form.MyFormBase.WNDRET_BOX_TOP] + 11;
				string str11 = bririlin.unity.util.StringUtil.Replace(BririlinText.LT("<0> "), SecureString.ToString(this.friend_.name_));
				g.DrawString(str11, 120f, (float)num53, 2);
				num53 = array13[global::form.MyFormBase.WNDRET_BOX_TOP] + 27;
				string str12 = bririlin.unity.util.StringUtil.Replace(BririlinText.LT("游玩 <0>小时<1>分"), string.Concat(this.friend_.minute_.Get() / 60, "\t", this.friend_.minute_.Get() % 60));
				g.DrawString(str12, 120f, (float)num53, 2);
				g.SetColor(Graphics.GetColorOfRGB(181, 181, 186));
				num53 = array13[global::form.MyFormBase.WNDRET_BOX_TOP] + 46;
				g.DrawString(BririlinText.LT("对方不会接到通知"), 120f, (float)num53, 2);
				int num55 = array13[global::form.MyFormBase.WNDRET_BOX_LEFT] + array13[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 1 / 3 - 16;
				int num56 = array13[global::form.MyFormBase.WNDRET_BOX_LEFT] + array13[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 2 / 3 + 16;
				g.SetColor(FriendForm.COLOR_BLACK);
				num53 = array13[global::form.MyFormBase.WNDRET_BOX_BOTTOM] - 19;
				string text3 = BririlinText.LT("拒绝");
				// For a friend with state 3, the first command is labelled with the delete wording
				// instead of refuse, matching the type 9 path in _update.
				if (this.friend_.state_.Get() == 3)
				{
					text3 = BririlinText.LT("消除");
				}
				int[] array14 = this.DrawCommand(g, text3, num55, num53, 2, this.select_ == 0, 10, this.select_ == 0);
				GameView.AddTouch(g, 3, array14[0], array14[1], array14[2], array14[3], 131072, TouchOption.Create().Margin(20, 20, 10, 10));
				array14 = this.DrawCommand(g, BririlinText.LT("返回"), num56, num53, 2, this.select_ == 1, 10, this.select_ == 1);
				GameView.AddTouch(g, 3, array14[0], array14[1], array14[2], array14[3], 131073, TouchOption.Create().Margin(20, 20, 10, 10));
			}
			else if (this.type_ == 9)
			{
				int num57 = 212;
				int num58 = 118;
				int[] array15 = this.DrawWindow(g, num57, num58, BririlinText.LT("确认"), 5, 6, 7, global::form.MyFormBase.WNDFLAG_BOX);
				int num59 = array15[global::form.MyFormBase.WNDRET_BOX_TOP] + 13;
				int num60 = array15[global::form.MyFormBase.WNDRET_BOX_LEFT] + 13;
				resourceManager_.seb[3].DrawFrame(g, (float)num60, (float)num59, resourceManager_.img, 0, -1);
				num60 = array15[global::form.MyFormBase.WNDRET_BOX_RIGHT] - 34;
				resourceManager_.seb[3].DrawFrame(g, (float)num60, (float)num59, resourceManager_.img, 0, -1);
				g.SetColor(FriendForm.COLOR_BLACK);
				num59 = array15[global::form.MyFormBase.WNDRET_BOX_TOP] + 11;
				// The delete question is laid out as a 180x28 text block at x 30, with the
				// friend's name in place of <0>.
				string str13 = bririlin.unity.util.StringUtil.Replace(global::form.MyFormBase.LT("要删除\n<0>吗？"), SecureString.ToString(this.friend_.name_));
				bririlin.unity.ui.TextLayout.Draw(g, str13, 30f, (float)num59, 180f, 28f, Graphics.GetColorOfRGB(55, 55, 55), 4, 34);
				g.SetColor(Graphics.GetColorOfRGB(181, 181, 186));
				num59 = array15[global::form.MyFormBase.WNDRET_BOX_TOP] + 46;
				g.DrawString(BririlinText.LT("对方不会接到通知"), 120f, (float)num59, 2);
				int num61 = array15[global::form.MyFormBase.WNDRET_BOX_LEFT] + array15[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 1 / 3 - 16;
				int num62 = array15[global::form.MyFormBase.WNDRET_BOX_LEFT] + array15[global::form.MyFormBase.WNDRET_BOX_WIDTH] * 2 / 3 + 16;
				g.SetColor(FriendForm.COLOR_BLACK);
				num59 = array15[global::form.MyFormBase.WNDRET_BOX_BOTTOM] - 19;
				int[] array16 = this.DrawCommand(g, BririlinText.LT("消除"), num61, num59, 2, this.select_ == 0, 10, this.select_ == 0);
				GameView.AddTouch(g, 3, array16[0], array16[1], array16[2], array16[3], 131072, TouchOption.Create().Margin(20, 20, 10, 10));
				array16 = this.DrawCommand(g, BririlinText.LT("返回"), num62, num59, 2, this.select_ == 1, 10, this.select_ == 1);
				GameView.AddTouch(g, 3, array16[0], array16[1], array16[2], array16[3], 131073, TouchOption.Create().Margin(20, 20, 10, 10));
			}
			else if (this.type_ == 10)
			{
				int num63 = 212;
				int num64 = 118;
				int[] array17 = this.DrawWindow(g, num63, num64, BririlinText.LT("报告"), 5, 6, 7, global::form.MyFormBase.WNDFLAG_BOX);
				int num65 = array17[global::form.MyFormBase.WNDRET_BOX_TOP] + 13;
				int num66 = array17[global::form.MyFormBase.WNDRET_BOX_LEFT] + 13;
				resourceManager_.seb[3].DrawFrame(g, (float)num66, (float)num65, resourceManager_.img, 0, -1);
				num66 = array17[global::form.MyFormBase.WNDRET_BOX_RIGHT] - 34;
				resourceManager_.seb[3].DrawFrame(g, (float)num66, (float)num65, resourceManager_.img, 0, -1);
				g.SetColor(FriendForm.COLOR_BLACK);
				num65 = array17[global::form.MyFormBase.WNDRET_BOX_TOP] + 8;
				num66 = array17[global::form.MyFormBase.WNDRET_BOX_LEFT] + 34;
				// The main message laid out in MakeErrorMsgForm goes at the top of the box, and
				// the secondary line from text_ goes below it in grey.
				this.textLay_.Draw(g, (float)num66, (float)num65);
				g.SetColor(Graphics.GetColorOfRGB(181, 181, 186));
				num65 = array17[global::form.MyFormBase.WNDRET_BOX_TOP] + 61;
				g.DrawString(this.LF("10,,+1"), this.text_, 120f, (float)num65, 2);
				this.apdat_.resCom_.seb[main.AppData.RESCOM_SEB_PUSH].Draw(g, (float)(array17[global::form.MyFormBase.WNDRET_RIGHT] - 11), (float)(array17[global::form.MyFormBase.WNDRET_BOTTOM] - 11), this.apdat_.resCom_.img, -1);
				GameView.AddTouch(2);
			}
			else if (this.type_ == 11)
			{
				int num67 = 224;
				int num68 = 173;
				int[] array18 = this.DrawWindow(g, num67, num68, BririlinText.LT("关于好友"), 10, 5, 25, global::form.MyFormBase.WNDFLAG_BOX);
				this.textLay_.Draw(g, (float)array18[global::form.MyFormBase.WNDRET_BOX_LEFT], (float)array18[global::form.MyFormBase.WNDRET_BOX_TOP]);
				// The two side sprites loop on loopCounter_ modulo their own frame counts, so they
				// animate continuously.
				resourceManager_.seb[11].DrawFrame(g, (float)(array18[global::form.MyFormBase.WNDRET_BOX_LEFT] + 17), (float)(array18[global::form.MyFormBase.WNDRET_BOX_BOTTOM] - 5), resourceManager_.img, this.loopCounter_ % resourceManager_.seb[11].GetMaxFrame(), -1);
				resourceManager_.seb[8].DrawFrame(g, (float)(array18[global::form.MyFormBase.WNDRET_BOX_RIGHT] - 17), (float)(array18[global::form.MyFormBase.WNDRET_BOX_BOTTOM] - 5), resourceManager_.img, this.loopCounter_ % resourceManager_.seb[8].GetMaxFrame(), -1);
				int num69 = (int)global::form.SubForm.GetBoxFooterY(array18[global::form.MyFormBase.WNDRET_BOX_BOTTOM]);
				this.DrawCommand(g, BririlinText.LT("关闭"), 120, num69, 2, true, 10, true);
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (this.type_ == 12)
			{
				// The dark overlay is drawn with origin 0,0 over the whole view, and then the
				// origin is restored.
				if (flag)
				{
					g.SetRenderMode(1, 48, 207);
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
					int originX = g.GetOriginX();
					int originY = g.GetOriginY();
					g.SetOrigin(0, 0);
					g.FillRect(0f, 0f, (float)global::form.GameForm.VIEW_W, (float)global::form.GameForm.VIEW_H);
					g.SetOrigin(originX, originY);
					g.SetRenderMode(0, 255, 0);
				}
				int originX2 = g.GetOriginX();
				int originY2 = g.GetOriginY();
				// The origin's x is set to 0 so the band can span the full view width. The centre
				// line num71 is taken from the remaining height of the 240 layout.
				g.SetOrigin(0, originY2);
				int num70 = global::form.GameForm.VIEW_W / 2;
				int num71 = (240 - g.GetOriginY()) / 2;
				int num72 = 4;
				int num73 = 8;
				int num74 = 8;
				int num75 = 16;
				int num76 = 8;
				int vIEW_W = global::form.GameForm.VIEW_W;
				int num77 = 66;
				int num78 = 0;
				int num79 = 0;
				int num80 = 60;
				int num81 = 12;
				// The band grows each frame and is capped. Its height grows by (66 - 12) / 4 = 13
				// per frame, so frame 5 gives 65 and frame 6 would give 78, which is capped to 66.
				num80 = this.frame_ * ((vIEW_W - 60) / num72);
				if (num80 > vIEW_W)
				{
					num80 = vIEW_W;
				}
				num81 = this.frame_ * ((num77 - 12) / num72);
				if (num81 > num77)
				{
					num81 = num77;
				}
				num78 = 0;
				num79 = num71 - num81 / 2;
				g.SetRenderMode(1, 192, 63);
				// With the band at 66 pixels high, DrawBonusObi fills 5 + 1 + 54 + 1 + 5 rows.
				FriendForm.DrawBonusObi(g, num78, num79, num80, num81, Graphics.GetColorOfRGB(241, 178, 50), Graphics.GetColorOfRGB(234, 215, 12), Graphics.GetColorOfRGB(246, 222, 12));
				g.SetRenderMode(0, 255, 0);
				if (this.frame_ >= num73)
				{
					num80 = 153;
					num81 = 19;
					// From frame 8 the title box eases in from fully off the left edge to the
					// centre over 8 frames. The body does the same from frame 16.
					num78 = bririlin.unity.graph.Graph.Easing(-num80, (global::form.GameForm.VIEW_W - num80) / 2, num74, this.frame_ - num73, 80);
					num79 = num71 - 39;
					FriendForm.FillRect3(g, num78, num79, num80, num81, Graphics.GetColorOfRGB(255, 210, 25), Graphics.GetColorOfRGB(255, 224, 72), Graphics.GetColorOfRGB(255, 250, 226));
					g.SetColor(FriendForm.COLOR_BLACK);
					string text4 = BririlinText.LT("好友奖励(<0>分每)", java.lang.JString.ValueOf(this.friendData_.PLAY_BONUS_INTERVAL_MINUTE));
					g.DrawString(this.LF("10,,+1"), text4, (float)(num78 + num80 / 2), (float)(num79 + 3), 2);
				}
				if (this.frame_ >= num75)
				{
					num80 = 204;
					num81 = 54;
					num78 = bririlin.unity.graph.Graph.Easing(-num80, (global::form.GameForm.VIEW_W - num80) / 2, num76, this.frame_ - num75, 80);
					num79 = num71 - 16;
					FriendForm.FillRect2(g, num78, num79, num80, num81, Graphics.GetColorOfRGB(7, 56, 158), Graphics.GetColorOfRGB(206, 217, 152));
					FriendForm.DrawGradation(g, num78 + 2, num79 + 2, 0, 0, num80 - 4, num81 - 4, 114, 142, 176, 80, 86, 155);
					int num82 = num75 + num76;
					g.SetClip((float)(num78 + 2), (float)(num79 + 2), (float)(num80 - 4), (float)(num81 - 4));
					// The two side sprites use the first animation pair until frame 24 (16 + 8),
					// and then the second pair starting at frame 0.
					if (this.frame_ < num82)
					{
						int maxFrame = resourceManager_.seb[9].GetMaxFrame();
						resourceManager_.seb[11].DrawFrame(g, (float)(num78 + 16), (float)(num79 + 57), resourceManager_.img, this.frame_ % maxFrame, -1);
						resourceManager_.seb[8].DrawFrame(g, (float)(num78 + 190), (float)(num79 + 57), resourceManager_.img, this.frame_ % maxFrame, -1);
					}
					else
					{
						int maxFrame2 = resourceManager_.seb[13].GetMaxFrame();
						resourceManager_.seb[15].DrawFrame(g, (float)(num78 + 16), (float)(num79 + 57), resourceManager_.img, (this.frame_ - num82) % maxFrame2, -1);
						resourceManager_.seb[12].DrawFrame(g, (float)(num78 + 190), (float)(num79 + 57), resourceManager_.img, (this.frame_ - num82) % maxFrame2, -1);
					}
					g.ClearClip();
					g.SetColor(FriendForm.COLOR_WHITE);
					string text5 = BririlinText.LT("从好友那里取得 <co=254,233,1><0></co>小时<co=254,233,1><1></co>分", string.Concat(this.friendData_.friSave_.ints[3].Get() / 60, "\t", this.friendData_.friSave_.ints[3].Get() % 60));
					bririlin.unity.ui.TextLayout.Draw(this.LF("10,,+1"), g, text5, (float)(num78 + num80 / 2), (float)(num79 + 5), FriendForm.COLOR_WHITE, 2);
					resourceManager_.DrawSeb(g, (float)(num78 + 59), (float)(num79 + 9 + 9), 16);
					// GetPlayBonus gives the ticket count shown here, and accepting stores the
					// same call's result in the type 13 form.
					int playBonus = this.friendData_.GetPlayBonus();
					this.apdat_.DrawNumImage(g, 17, string.Empty, (long)playBonus, string.Empty, num78 + 80 + 7, num79 + 12 + 9, 0, 2);
					resourceManager_.seb[18].DrawFrame(g, (float)(num78 + 98), (float)(num79 + 11 + 9), resourceManager_.img, 0, -1);
					g.SetColor(FriendForm.COLOR_WHITE);
					// A marker is added when the bonus has reached PLAY_BONUS_MAX.
					if (this.friendData_.GetPlayBonus() >= this.friendData_.PLAY_BONUS_MAX)
					{
						g.DrawString(this.LF("10,,+1"), BririlinText.LT("(最大)"), (float)(num78 + 133), (float)(num79 + 12 + 9), 1);
					}
				}
				// The buttons are placed relative to the body box, whose position was set above,
				// since frame 24 is past the body's start at 16.
				if (this.frame_ >= 24)
				{
					g.SetColor(FriendForm.COLOR_WHITE);
					int[] array19 = this.DrawCommand(g, BririlinText.LT("接受"), num78 + 67, num79 + 37, 2, this.select_ == 0, 10, this.select_ == 0);
					GameView.AddTouch(g, 3, array19[0], array19[1], array19[2], array19[3], 131072, TouchOption.Create().Margin(20, 10, 15, 15));
					array19 = this.DrawCommand(g, BririlinText.LT("下次"), num78 + 139, num79 + 37, 2, this.select_ == 1, 10, this.select_ == 1);
					GameView.AddTouch(g, 3, array19[0], array19[1], array19[2], array19[3], 131073, TouchOption.Create().Margin(10, 20, 15, 15));
				}
			}
			else if (this.type_ == 13)
			{
				if (flag)
				{
					g.SetRenderMode(1, 48, 207);
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
					int originX3 = g.GetOriginX();
					int originY3 = g.GetOriginY();
					g.SetOrigin(0, 0);
					g.FillRect(0f, 0f, (float)global::form.GameForm.VIEW_W, (float)global::form.GameForm.VIEW_H);
					g.SetOrigin(originX3, originY3);
					g.SetRenderMode(0, 255, 0);
				}
				string text6 = BririlinText.LT("报告");
				int flagBox = global::form.MyFormBase.WNDFLAG_BOX;
				int[] array20 = this.DrawWindow(g, 214, 118, text6, 6, 4, 7, flagBox);
				resourceManager_.seb[5].DrawFrame(g, (float)(array20[global::form.MyFormBase.WNDRET_BOX_LEFT] + 4), (float)(array20[global::form.MyFormBase.WNDRET_BOX_TOP] + 6), resourceManager_.img, 0, -1);
				int num83 = 30;
				int num84 = array20[global::form.MyFormBase.WNDRET_BOX_LEFT] + 46;
				int num85 = array20[global::form.MyFormBase.WNDRET_BOX_TOP] + 70;
				int num86 = 0;
				if (this.frame_ >= num83)
				{
					num86 = this.frame_;
				}
				int maxFrame3 = resourceManager_.seb[7].GetMaxFrame();
				resourceManager_.seb[7].DrawFrame(g, (float)num84, (float)num85, resourceManager_.img, num86 % maxFrame3, -1);
				num84 = array20[global::form.MyFormBase.WNDRET_BOX_LEFT] + 14;
				num85 = array20[global::form.MyFormBase.WNDRET_BOX_TOP] + 15;
				resourceManager_.DrawSeb(g, (float)num84, (float)num85, 16);
				this.DrawNumImage(g, 17, (long)this.value1_, num84 + 21 + 7, num85 + 3, 0, 2);
				resourceManager_.seb[18].DrawFrame(g, (float)(num84 + 39), (float)(num85 + 3), resourceManager_.img, 0, -1);
				if (this.frame_ >= num83 && this.frame_ < num83 + 16)
				{
					num86 = (this.frame_ - num83) / 4;
					resourceManager_.seb[4].DrawFrame(g, (float)(num84 + 8), (float)(num85 + 8), resourceManager_.img, num86, -1);
					if (this.frame_ == num83)
					{
						this.apdat_.PlaySe(10);
					}
				}
				resourceManager_.seb[3].DrawFrame(g, (float)(array20[global::form.MyFormBase.WNDRET_BOX_LEFT] + 94), (float)(array20[global::form.MyFormBase.WNDRET_BOX_TOP] + 13), resourceManager_.img, 0, -1);
				g.SetColor(FriendForm.COLOR_AQUA);
				g.DrawString(this.LF("10,,+1"), BririlinText.LT("好友奖励获得"), (float)(array20[global::form.MyFormBase.WNDRET_BOX_LEFT] + 120), (float)(array20[global::form.MyFormBase.WNDRET_BOX_TOP] + 19), 1);
				num85 = array20[global::form.MyFormBase.WNDRET_BOX_TOP] + 41;
				int num87 = this.frame_;
				if (num87 > 240 - num85)
				{
					num87 = 240 - num85;
				}
				g.SetClip(0f, (float)num85, 240f, (float)num87);
				string str14 = BririlinText.LT("获得了<co=0070FF><0>张票</co><br>。");
				str14 = bririlin.unity.util.StringUtil.Replace(str14, java.lang.JString.ValueOf(this.value1_));
				bririlin.unity.ui.TextLayout.Draw(g, str14, (float)(array20[global::form.MyFormBase.WNDRET_BOX_LEFT] + 88), (float)num85, 120f, 30f, FriendForm.COLOR_BLACK, 4, 2);
				g.ClearClip();
				if (this.frame_ >= 50)
				{
					this.apdat_.resCom_.seb[main.AppData.RESCOM_SEB_PUSH].Draw(g, (float)(array20[global::form.MyFormBase.WNDRET_RIGHT] - 17), (float)(array20[global::form.MyFormBase.WNDRET_BOTTOM] - 14), this.apdat_.resCom_.img, -1);
				}
				GameView.AddTouch(2);
			}
			else if (this.type_ == 14)
			{
				// Same band and slide timing as type 12. The title has no interval, and the body
				// shows the number of new friends.
				if (flag)
				{
					g.SetRenderMode(1, 48, 207);
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
					int originX4 = g.GetOriginX();
					int originY4 = g.GetOriginY();
					g.SetOrigin(0, 0);
					g.FillRect(0f, 0f, (float)global::form.GameForm.VIEW_W, (float)global::form.GameForm.VIEW_H);
					g.SetOrigin(originX4, originY4);
					g.SetRenderMode(0, 255, 0);
				}
				int originX5 = g.GetOriginX();
				int originY5 = g.GetOriginY();
				g.SetOrigin(0, originY5);
				int num88 = global::form.GameForm.VIEW_W / 2;
				int num89 = (240 - g.GetOriginY()) / 2;
				int num90 = 4;
				int num91 = 8;
				int num92 = 8;
				int num93 = 16;
				int num94 = 8;
				int vIEW_W2 = global::form.GameForm.VIEW_W;
				int num95 = 66;
				int num96 = 0;
				int num97 = 0;
				int num98 = 60;
				int num99 = 12;
				num98 = this.frame_ * ((vIEW_W2 - 60) / num90);
				if (num98 > vIEW_W2)
				{
					num98 = vIEW_W2;
				}
				num99 = this.frame_ * ((num95 - 12) / num90);
				if (num99 > num95)
				{
					num99 = num95;
				}
				num96 = 0;
				num97 = num89 - num99 / 2;
				g.SetRenderMode(1, 192, 63);
				FriendForm.DrawBonusObi(g, num96, num97, num98, num99, Graphics.GetColorOfRGB(241, 178, 50), Graphics.GetColorOfRGB(234, 215, 12), Graphics.GetColorOfRGB(246, 222, 12));
				g.SetRenderMode(0, 255, 0);
				if (this.frame_ >= num91)
				{
					num98 = 153;
					num99 = 19;
					num96 = bririlin.unity.graph.Graph.Easing(-num98, (global::form.GameForm.VIEW_W - num98) / 2, num92, this.frame_ - num91, 80);
					num97 = num89 - 39;
					FriendForm.FillRect3(g, num96, num97, num98, num99, Graphics.GetColorOfRGB(255, 210, 25), Graphics.GetColorOfRGB(255, 224, 72), Graphics.GetColorOfRGB(255, 250, 226));
					g.SetColor(FriendForm.COLOR_BLACK);
					g.DrawString(BririlinText.LT("好友奖励"), (float)(num96 + num98 / 2), (float)(num97 + 3), 2);
				}
				if (this.frame_ >= num93)
				{
					num98 = 204;
					num99 = 54;
					num96 = bririlin.unity.graph.Graph.Easing(-num98, (global::form.GameForm.VIEW_W - num98) / 2, num94, this.frame_ - num93, 80);
					num97 = num89 - 16;
					FriendForm.FillRect2(g, num96, num97, num98, num99, Graphics.GetColorOfRGB(7, 56, 158), Graphics.GetColorOfRGB(206, 217, 152));
					FriendForm.DrawGradation(g, num96 + 2, num97 + 2, 0, 0, num98 - 4, num99 - 4, 114, 142, 176, 80, 86, 155);
					int num100 = num93 + num94;
					g.SetClip((float)(num96 + 2), (float)(num97 + 2), (float)(num98 - 4), (float)(num99 - 4));
					if (this.frame_ < num100)
					{
						int maxFrame4 = resourceManager_.seb[9].GetMaxFrame();
						resourceManager_.seb[11].DrawFrame(g, (float)(num96 + 16), (float)(num97 + 57), resourceManager_.img, this.frame_ % maxFrame4, -1);
						resourceManager_.seb[8].DrawFrame(g, (float)(num96 + 190), (float)(num97 + 57), resourceManager_.img, this.frame_ % maxFrame4, -1);
					}
					else
					{
						int maxFrame5 = resourceManager_.seb[13].GetMaxFrame();
						resourceManager_.seb[15].DrawFrame(g, (float)(num96 + 16), (float)(num97 + 57), resourceManager_.img, (this.frame_ - num100) % maxFrame5, -1);
						resourceManager_.seb[12].DrawFrame(g, (float)(num96 + 190), (float)(num97 + 57), resourceManager_.img, (this.frame_ - num100) % maxFrame5, -1);
					}
					g.ClearClip();
					g.SetColor(FriendForm.COLOR_WHITE);
					string text7 = BririlinText.LT("好友增加了<co=254,233,1><0>人</co>!", java.lang.JString.ValueOf(this.friendData_.newFriendList_.Size()));
					bririlin.unity.ui.TextLayout.Draw(g, text7, (float)(num96 + num98 / 2), (float)(num97 + 5), FriendForm.COLOR_WHITE, 2);
					resourceManager_.DrawSeb(g, (float)(num96 + 59), (float)(num97 + 9 + 9), 16);
					// The total shown is the per-friend bonus times the number of new friends.
					// With a bonus of 3 and 2 new friends, 6 tickets are shown, and each type 15
					// report later grants 3.
					int num101 = this.friendData_.PLAY_NEW_FRIEND_BONUS * this.friendData_.newFriendList_.Size();
					this.DrawNumImage(g, 17, (long)num101, num96 + 80 + 7, num97 + 12 + 9, 0, 2);
					resourceManager_.seb[18].DrawFrame(g, (float)(num96 + 98), (float)(num97 + 11 + 9), resourceManager_.img, 0, -1);
				}
				if (this.frame_ >= 24)
				{
					g.SetColor(FriendForm.COLOR_WHITE);
					int[] array21 = this.DrawCommand(g, BririlinText.LT("接受"), num96 + 67, num97 + 37, 2, this.select_ == 0, 10, this.select_ == 0);
					GameView.AddTouch(g, 3, array21[0], array21[1], array21[2], array21[3], 131072, TouchOption.Create().Margin(20, 10, 15, 15));
					array21 = this.DrawCommand(g, BririlinText.LT("下次"), num96 + 139, num97 + 37, 2, this.select_ == 1, 10, this.select_ == 1);
					GameView.AddTouch(g, 3, array21[0], array21[1], array21[2], array21[3], 131073, TouchOption.Create().Margin(10, 20, 15, 15));
				}
			}
			else if (this.type_ == 15)
			{
				// Per-friend reward report, drawn like type 13 but showing PLAY_NEW_FRIEND_BONUS
				// and the friend's name.
				if (flag)
				{
					g.SetRenderMode(1, 48, 207);
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
					int originX6 = g.GetOriginX();
					int originY6 = g.GetOriginY();
					g.SetOrigin(0, 0);
					g.FillRect(0f, 0f, (float)global::form.GameForm.VIEW_W, (float)global::form.GameForm.VIEW_H);
					g.SetOrigin(originX6, originY6);
					g.SetRenderMode(0, 255, 0);
				}
				string text8 = BririlinText.LT("报告");
				int flagBox2 = global::form.MyFormBase.WNDFLAG_BOX;
				int[] array22 = this.DrawWindow(g, 214, 118, text8, 6, 4, 7, flagBox2);
				resourceManager_.seb[5].DrawFrame(g, (float)(array22[global::form.MyFormBase.WNDRET_BOX_LEFT] + 4), (float)(array22[global::form.MyFormBase.WNDRET_BOX_TOP] + 6), resourceManager_.img, 0, -1);
				int num102 = 30;
				int num103 = array22[global::form.MyFormBase.WNDRET_BOX_LEFT] + 46;
				int num104 = array22[global::form.MyFormBase.WNDRET_BOX_TOP] + 70;
				int num105 = 0;
				if (this.frame_ >= num102)
				{
					num105 = this.frame_;
				}
				int maxFrame6 = resourceManager_.seb[7].GetMaxFrame();
				resourceManager_.seb[7].DrawFrame(g, (float)num103, (float)num104, resourceManager_.img, num105 % maxFrame6, -1);
				num103 = array22[global::form.MyFormBase.WNDRET_BOX_LEFT] + 14;
				num104 = array22[global::form.MyFormBase.WNDRET_BOX_TOP] + 15;
				resourceManager_.DrawSeb(g, (float)num103, (float)num104, 16);
				this.DrawNumImage(g, 17, (long)this.friendData_.PLAY_NEW_FRIEND_BONUS, num103 + 21 + 7, num104 + 3, 0, 2);
				resourceManager_.seb[18].DrawFrame(g, (float)(num103 + 39), (float)(num104 + 3), resourceManager_.img, 0, -1);
				if (this.frame_ >= num102 && this.frame_ < num102 + 16)
				{
					num105 = (this.frame_ - num102) / 4;
					resourceManager_.seb[4].DrawFrame(g, (float)(num103 + 8), (float)(num104 + 8), resourceManager_.img, num105, -1);
					if (this.frame_ == num102)
					{
						this.apdat_.PlaySe(10);
					}
				}
				resourceManager_.seb[3].DrawFrame(g, (float)(array22[global::form.MyFormBase.WNDRET_BOX_LEFT] + 94), (float)(array22[global::form.MyFormBase.WNDRET_BOX_TOP] + 13), resourceManager_.img, 0, -1);
				g.SetColor(FriendForm.COLOR_AQUA);
				g.DrawString(this.LF("10,,+1"), BririlinText.LT("好友奖励获得"), (float)(array22[global::form.MyFormBase.WNDRET_BOX_LEFT] + 120), (float)(array22[global::form.MyFormBase.WNDRET_BOX_TOP] + 19), 1);
				num104 = array22[global::form.MyFormBase.WNDRET_BOX_TOP] + 41;
				int num106 = this.frame_;
				if (num106 > 240 - num104)
				{
					num106 = 240 - num104;
				}
				g.SetClip(0f, (float)num104, 240f, (float)num106);
				string str15 = BririlinText.LT("<co=0,128,255><0></co><br>成为了好友!");
				str15 = bririlin.unity.util.StringUtil.Replace(str15, SecureString.ToString(this.friend_.name_));
				bririlin.unity.ui.TextLayout.Draw(g, str15, array22[global::form.MyFormBase.WNDRET_BOX_LEFT] + 88, num104, 120f, 30f, FriendForm.COLOR_BLACK, 4, global::form.MyFormBase.Jp() ? 1 : 2);
				g.ClearClip();
				if (this.frame_ >= 50)
				{
					this.apdat_.resCom_.seb[main.AppData.RESCOM_SEB_PUSH].Draw(g, (float)(array22[global::form.MyFormBase.WNDRET_RIGHT] - 17), (float)(array22[global::form.MyFormBase.WNDRET_BOTTOM] - 14), this.apdat_.resCom_.img, -1);
				}
				GameView.AddTouch(2);
			}
		}
		public override bool Resume()
		{
			bool result = base.Resume();
			return result;
		}
		public override bool Finish()
		{
			base.Finish();
			return true;
		}
		/// <summary>
		/// Masks off the low 16 bits so every id in a group maps to one value: 131072 to 131078 all
		/// report select_, and 65536001 reports select2_. Other groups go to the base form.
		/// </summary>
		public override int GetTouchValue(int type, int index)
		{
			type &= -65536;
			if (type != 131072)
			{
				if (type != 65536000)
				{
					return base.GetTouchValue(type, index);
				}
				return this.select2_;
			}
			else
			{
				return this.select_;
			}
		}
		/// <summary>
		/// Applies a touch to the cursor. A group 131072 value goes into select_. On the list
		/// screen, a value of 5 or more becomes the bottom row: 5 selects the first command and 6
		/// the second.
		/// </summary>
		public override void SetTouchValue(int type, int value)
		{
			type &= -65536;
			if (type == 131072)
			{
				this.select_ = value;
				if (this.type_ == 2 && value >= 5)
				{
					this.select2_ = value - 5;
					this.select_ = 5;
				}
			}
			else if (type == 65536000)
			{
				this.select2_ = value;
			}
			else
			{
				base.SetTouchValue(type, value);
			}
		}
		/// <summary>
		/// Accepts every touch event without acting on it. Taps reach the screen through
		/// SetTouchValue and the key checks instead.
		/// </summary>
		public override bool OnTouchEvent(TouchEvent e)
		{
			TouchComponent component = e.component;
			return true;
		}
		/// <summary>
		/// Convenience overloads. They fill the anchor 0 and margin 1 defaults, and pass
		/// loopCounter_ so the command cursor animation follows this form's frame count. Each
		/// returns the command's rectangle, which the callers register as touch areas.
		/// </summary>
		public int[] DrawCommand(Graphics g, string str, int x, int y, bool active, bool cursor)
		{
			return this.DrawCommand(g, str, x, y, 0, active, 1, cursor);
		}
		public int[] DrawCommand(Graphics g, string str, int x, int y, int anchor, bool active, bool cursor)
		{
			return this.DrawCommand(g, str, x, y, anchor, active, 1, cursor);
		}
		public int[] DrawCommand(Graphics g, string str, int x, int y, int anchor, bool active, int margin, bool cursor)
		{
			return this.apdat_.DrawCommand(g, str, (float)x, (float)y, anchor, active, margin, cursor, this, this.loopCounter_);
		}
		public int[] DrawCommand(Graphics g, string str, int x, int y, int w, int anchor, bool active, bool cursor)
		{
			return this.apdat_.DrawCommand(g, str, (float)x, (float)y, (float)w, anchor, active, cursor, this, this.loopCounter_);
		}
		/// <summary>
		/// Sets both soft labels by their index in main.AppData.softLabels_.
		/// </summary>
		public void SetSoftLabel(int left, int right)
		{
			base.SetSoftLabel(main.AppData.softLabels_[left], main.AppData.softLabels_[right], null, null);
		}
		public static void DrawLine(Graphics g, int x1, int y1, int x2, int y2, int color)
		{
			g.SetColor(color);
			g.DrawLine((float)x1, (float)y1, (float)x2, (float)y2, 1f);
		}
		/// <summary>
		/// Draws short segments every 3 pixels from x1 up to x2, each 1 pixel wide in x. It suits
		/// horizontal lines, since every segment runs from y1 to y2.
		/// </summary>
		public static void DrawDotLine(Graphics g, int x1, int y1, int x2, int y2, int color)
		{
			g.SetColor(color);
			for (int i = x1; i < x2; i += 3)
			{
				g.DrawLine((float)i, (float)y1, (float)(i + 1), (float)y2, 1f);
			}
		}
		public static void DrawRect(Graphics g, int x, int y, int width, int height, int color)
		{
			g.SetColor(color);
			g.DrawRect((float)x, (float)y, (float)width, (float)height);
		}
		/// <summary>
		/// Two nested outlines, the inner one inset by 1 pixel on each side.
		/// </summary>
		public static void DrawRect2(Graphics g, int x, int y, int width, int height, int color1, int color2)
		{
			g.SetColor(color1);
			g.DrawRect((float)x, (float)y, (float)width, (float)height);
			g.SetColor(color2);
			g.DrawRect((float)(x + 1), (float)(y + 1), (float)(width - 2), (float)(height - 2));
		}
		public static void DrawRect3(Graphics g, int x, int y, int width, int height, int color1, int color2, int color3)
		{
			g.SetColor(color1);
			g.DrawRect((float)x, (float)y, (float)width, (float)height);
			g.SetColor(color2);
			g.DrawRect((float)(x + 1), (float)(y + 1), (float)(width - 2), (float)(height - 2));
			g.SetColor(color3);
			g.DrawRect((float)(x + 2), (float)(y + 2), (float)(width - 4), (float)(height - 4));
		}
		public static void FillRect(Graphics g, int x, int y, int width, int height, int color)
		{
			g.SetColor(color);
			g.FillRect((float)x, (float)y, (float)width, (float)height);
		}
		/// <summary>
		/// Box with a 1-pixel border in color1 and a color2 fill inside it. The outline is passed
		/// width - 1 and height - 1, and the fill is inset by 1 on each side.
		/// </summary>
		public static void FillRect2(Graphics g, int x, int y, int width, int height, int color1, int color2)
		{
			FriendForm.DrawRect(g, x, y, width - 1, height - 1, color1);
			FriendForm.FillRect(g, x + 1, y + 1, width - 2, height - 2, color2);
		}
		/// <summary>
		/// Box with two border rings (color1 outside, color2 inside) and a color3 fill inset by 2
		/// pixels.
		/// </summary>
		public static void FillRect3(Graphics g, int x, int y, int width, int height, int color1, int color2, int color3)
		{
			FriendForm.DrawRect(g, x, y, width - 1, height - 1, color1);
			FriendForm.DrawRect(g, x + 1, y + 1, width - 3, height - 3, color2);
			FriendForm.FillRect(g, x + 2, y + 2, width - 4, height - 4, color3);
		}
		/// <summary>
		/// Box with three border rings and a color4 fill inset by 3 pixels.
		/// </summary>
		public static void FillRect4(Graphics g, int x, int y, int width, int height, int color1, int color2, int color3, int color4)
		{
			FriendForm.DrawRect(g, x, y, width - 1, height - 1, color1);
			FriendForm.DrawRect(g, x + 1, y + 1, width - 3, height - 3, color2);
			FriendForm.DrawRect(g, x + 2, y + 2, width - 5, height - 5, color3);
			FriendForm.FillRect(g, x + 3, y + 3, width - 6, height - 6, color4);
		}
		/// <summary>
		/// Bordered box filled with color3, with a color2 line one pixel inside the bottom and
		/// right edges.
		/// </summary>
		public static void FillRectShadow(Graphics g, int x, int y, int width, int height, int color1, int color2, int color3)
		{
			FriendForm.DrawRect(g, x, y, width - 1, height - 1, color1);
			FriendForm.DrawLine(g, x + 1, y + (height - 2), x + (width - 2), y + (height - 2), color2);
			FriendForm.DrawLine(g, x + (width - 2), y + 1, x + (width - 2), y + (height - 2), color2);
			FriendForm.FillRect(g, x + 1, y + 1, width - 3, height - 3, color3);
		}
		/// <summary>
		/// Horizontal band: 1-pixel color1 lines at the top and bottom around a color2 fill of
		/// height - 2 rows.
		/// </summary>
		public static void DrawObi(Graphics g, int x, int y, int width, int height, int color1, int color2)
		{
			FriendForm.FillRect(g, x, y, width, 1, color1);
			FriendForm.FillRect(g, x, y + 1, width, height - 2, color2);
			FriendForm.FillRect(g, x, y + height - 1, width, 1, color1);
		}
		/// <summary>
		/// Fills w x h at (dx, dy) with a vertical gradient in bands 4 pixels high, stepping from
		/// (sr, sg, sb) towards (dr, dg, db). sy skips into the gradient: the start colour advances
		/// by sy / 4 bands and the first band is sy % 4 rows. Each channel is clamped to 0..255.
		/// Nothing is drawn when w or h is 0 or less.
		/// </summary>
		public static void DrawGradation(Graphics g, int dx, int dy, int sx, int sy, int w, int h, int sr, int sg, int sb, int dr, int dg, int db)
		{
			if (w <= 0 || h <= 0)
			{
				return;
			}
			int num = dx;
			int num2 = dy;
			int num3 = dx + w;
			int num4 = dy + h;
			// The step per band is the colour distance over h / 4 + 1 bands. For h = 124 that is
			// 32 bands, so a red going from 1 to 107 rises by 106 / 32, about 3.3 per band.
			double num5 = (double)(dr - sr) / (double)(h / 4 + 1);
			double num6 = (double)(dg - sg) / (double)(h / 4 + 1);
			double num7 = (double)(db - sb) / (double)(h / 4 + 1);
			double num8 = sr + sy / 4 * num5;
			double num9 = sg + sy / 4 * num6;
			double num10 = sb + sy / 4 * num7;
			while (num2 < num4)
			{
				num8 = ((num8 > 255.0) ? 255.0 : num8);
				num8 = ((num8 < 0.0) ? 0.0 : num8);
				num9 = ((num9 > 255.0) ? 255.0 : num9);
				num9 = ((num9 < 0.0) ? 0.0 : num9);
				num10 = ((num10 > 255.0) ? 255.0 : num10);
				num10 = ((num10 < 0.0) ? 0.0 : num10);
				g.SetColor(Graphics.GetColorOfRGB((int)num8, (int)num9, (int)num10));
				int num11 = 0;
				if (num2 == dy && sy % 4 != 0)
				{
					num11 = sy % 4;
				}
				else if (num2 + 4 > num4)
				{
					num11 = num4 - num2;
				}
				else
				{
					num11 = 4;
				}
				g.FillRect((float)num, (float)num2, (float)w, (float)num11);
				num2 += num11;
				num8 += num5;
				num9 += num6;
				num10 += num7;
			}
		}
		/// <summary>
		/// Draws a symmetric band: 5 rows of color1, 1 row of color2, a color3 middle of height -
		/// 12 rows, then 1 row of color2 and 5 of color1. Each part appears only when the height
		/// leaves room, which lets the growing band in the bonus popups start thin. At height 6,
		/// only the two 5-row color1 strips draw, and they overlap.
		/// </summary>
		public static void DrawBonusObi(Graphics g, int x, int y, int width, int height, int color1, int color2, int color3)
		{
			if (height > 5)
			{
				FriendForm.FillRect(g, x, y, width, 5, color1);
			}
			if (height > 6)
			{
				FriendForm.FillRect(g, x, y + 5, width, 1, color2);
			}
			if (height > 12)
			{
				FriendForm.FillRect(g, x, y + 6, width, height - 12, color3);
			}
			if (height > 6)
			{
				FriendForm.FillRect(g, x, y + height - 6, width, 1, color2);
			}
			if (height > 5)
			{
				FriendForm.FillRect(g, x, y + height - 5, width, 5, color1);
			}
		}
		public void DrawNumImage(Graphics g, int seb, long value, int x, int y)
		{
			this.DrawNumImage(g, seb, value, x, y, 0, 1);
		}
		public void DrawNumImage(Graphics g, int seb, long value, int x, int y, int padding)
		{
			this.DrawNumImage(g, seb, value, x, y, padding, 1);
		}
		/// <summary>
		/// Draws value with digit frames from resFriend_.seb[seb], using frame 0's sprite entries 4
		/// and 5 as the digit width and height. Anchor bit 2 centres horizontally and bit 4
		/// right-aligns; bit 32 centres vertically and bit 64 bottom-aligns. Negative values get a
		/// leading minus sign, taken from frame 45 when the sheet has it and otherwise drawn as
		/// text with a shadow.
		/// </summary>
		public void DrawNumImage(Graphics g, int seb, long value, int x, int y, int padding, int anchor)
		{
			ResourceManager resourceManager = FriendForm.resFriend_;
			int[] sprite = resourceManager.seb[seb].GetSprite(0, 0);
			int num = sprite[4];
			int num2 = sprite[5];
			bool flag = value < 0L;
			if (value < 0L)
			{
				value *= -1L;
			}
			long num3 = 1L;
			long num4 = 1L;
			long num5 = value;
			// Counts the digits and finds the highest power of ten. For 305 this gives 3 digits
			// and a divisor of 100, and 0 still gives 1 digit.
			while (num5 / 10L > 0L)
			{
				num5 /= 10L;
				num4 *= 10L;
				num3 += 1L;
			}
			long num6 = num3;
			if (flag)
			{
				num6 += 1L;
			}
			// Total width is the digit count times (width + padding), minus one padding. Three
			// 8-pixel digits with padding 1 take 26 pixels, so centring moves x left by 13.
			num6 = num6 * (long)(num + padding) - (long)padding;
			if ((anchor & 2) != 0)
			{
				x -= (int)num6 / 2;
			}
			else if ((anchor & 4) != 0)
			{
				x -= (int)num6;
			}
			if ((anchor & 32) != 0)
			{
				y -= num2 / 2;
			}
			else if ((anchor & 64) != 0)
			{
				y -= num2;
			}
			if (flag)
			{
				if (45 < resourceManager.seb[seb].GetMaxFrame())
				{
					resourceManager.seb[seb].DrawFrame(g, (float)x, (float)y, resourceManager.img, 45, -1);
				}
				else
				{
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString("-", (float)(x + 1), (float)(y + 1));
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
					g.DrawString("-", (float)x, (float)y);
				}
				x += num + padding;
			}
			num5 = value;
			// Each digit uses its value as the frame index. For 305: 305 / 100 gives 3, then 5 /
			// 10 gives 0, then 5 / 1 gives 5.
			for (int i = 0; i < num3; i++)
			{
				resourceManager.seb[seb].DrawFrame(g, (float)x, (float)y, resourceManager.img, (int)(num5 / num4), -1);
				num5 %= num4;
				num4 /= 10L;
				x += num + padding;
			}
		}
		public bririlin.unity.form.FormBase MakeErrorDialog()
		{
			return this.MakeErrorDialog(null, null);
		}
		/// <summary>
		/// Builds the error form for a failed request. An empty msg falls back to the generic text,
		/// &lt;friend_max&gt; becomes FRIEND_MAX, args fills the &lt;0&gt; placeholder, and '|'
		/// characters are removed. If an '&amp;' splits the text, a type 10 form is returned with
		/// the part before it as the message and the part after it as the subline. Otherwise a
		/// plain SubForm dialog is returned. The default text contains '&amp;', so it always gives
		/// a type 10 form.
		/// </summary>
		public bririlin.unity.form.FormBase MakeErrorDialog(string msg, string args)
		{
			if (msg == null || msg.Length == 0)
			{
				msg = BririlinText.LT("通信失败，|请在确认设定之后|过一段时间再重新进行挑战。&好友最多能够登录<friend_max>人。");
			}
			msg = bririlin.unity.util.StringUtil.Replace(msg, "<friend_max>", java.lang.JString.ValueOf(this.friendData_.FRIEND_MAX));
			if (args != null)
			{
				msg = bririlin.unity.util.StringUtil.Replace(msg, args);
			}
			msg = bririlin.unity.util.StringUtil.Replace(msg, "|", string.Empty);
			string[] array = bririlin.unity.util.StringUtil.Split(msg, "&");
			if (array.Length == 1)
			{
				return global::form.SubForm.MakeDialog(array[0]);
			}
			return FriendForm.MakeErrorMsgForm(array[0], array[1]);
		}
		/// <summary>
		/// Draws a 150x53 card for a random friend, centred on center with its top at top, and
		/// returns its rectangle as x, y, width, height. It returns null, drawing nothing, when the
		/// sprite set cannot be loaded or FriendData has no random friend. It calls LoadResource
		/// itself, so it can be used before any FriendForm has been initialised.
		/// </summary>
		public static int[] DrawRandomFriend(Graphics g, int center, int top)
		{
			FriendForm.LoadResource();
			system.friend.ui.FriendData instance = system.friend.MyFriend.GetInstance();
			if (FriendForm.resFriend_ == null || !instance.ExistRandomFriend())
			{
				return null;
			}
			system.friend.ui.Friend randomFriend = instance.GetRandomFriend();
			int num = 150;
			int num2 = 53;
			int num3 = center - num / 2;
			int num4 = top;
			g.SetRenderMode(1, 200, 55);
			FriendForm.DrawGradation(g, num3 + 1, num4 + 1, 0, 0, num - 2, num2 - 2, 99, 84, 149, 159, 128, 186);
			g.SetRenderMode(0, 255, 0);
			g.SetColor(92, 50, 104);
			g.DrawRect((float)num3, (float)num4, (float)(num - 2), (float)(num2 - 2));
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			string text = BririlinText.LT("<0> ", SecureString.ToString(randomFriend.name_));
			g.DrawString(text, (float)center, (float)(num4 + 4), 2);
			string text2 = BririlinText.LT("游玩 <0>小时<1>分", string.Concat(randomFriend.minute_.Get() / 60, "\t", randomFriend.minute_.Get() % 60));
			g.DrawString(text2, (float)center, (float)(num4 + 20), 2);
			g.SetColor(Graphics.GetColorOfRGB(85, 50, 16));
			g.DrawStringBold(BririlinText.LT("进行申请"), (float)center, (float)(num4 + 37), Graphics.GetColorOfRGB(255, 246, 222), 2);
			FriendForm.resFriend_.seb[1].DrawFrame(g, (float)(num3 + 4), (float)(num4 + 50), FriendForm.resFriend_.img, 2, -1);
			FriendForm.resFriend_.seb[1].DrawFrame(g, (float)(num3 + 129), (float)(num4 + 50), FriendForm.resFriend_.img, 1, -1);
			FriendForm.resFriend_.seb[0].DrawFrame(g, (float)(num3 + 42), (float)(num4 - 11), FriendForm.resFriend_.img, 0, -1);
			// The rectangle is written into the shared static buffer, so each call replaces the
			// previous result.
			FriendForm.drawRandomFriend_result[0] = num3;
			FriendForm.drawRandomFriend_result[1] = num4;
			FriendForm.drawRandomFriend_result[2] = num;
			FriendForm.drawRandomFriend_result[3] = num2;
			return FriendForm.drawRandomFriend_result;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
