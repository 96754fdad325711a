using System;
using System.Linq;
using System.Threading;
using bririlin.common.cfg;
using FormBase = bririlin.unity.form.FormBase;
using FormManager = bririlin.unity.form.FormManager;
using bririlin.unity.io;
using bririlin.unity.ui;
using form;
using main;
using Xunit;

namespace Game.Tests
{
	/// <summary>a new game's office in a game booted as the host does it; the test's forms come off afterwards</summary>
	public abstract class OfficeSession : IDisposable
	{
		protected static readonly AppData apdat_ = AppData.GetInstance();
		private readonly bool title_;
		private readonly int depth_;

		/// <summary>the shared boot, then a new game's office on top of what is there</summary>
		protected OfficeSession()
		{
			Launch.Once();
			Http.BaseUrl_ = Launch.Boot_.Server_.Url;
			RecordStore.Folder_ = Launch.Boot_.Folder_;
			title_ = Top() == apdat_.frmTitle_;
			if (title_)
			{
				Top().Pop(); // the title gives way to the office, as its new game does
			}
			depth_ = FormManager.GetInstance().GetFormsNum();
			MyFormBase.OfficeName = "星光事务所";
			MyFormBase.HelpTalk[0] = 1;
			MyFormBase.ModeForm = MyFormBase.ModeMenu = MyFormBase.MainMode = 0;
			Array.Clear(MyFormBase.EventMode);
			MyFormBase.TimeHour = 0; // a week's start: no weekly event comes during a test
			apdat_.NewGame(string.Empty);
			FormManager.GetInstance().Push(apdat_.frmGame_);
		}

		/// <summary>takes off what the test put on the stack, and gives the title back its place</summary>
		public void Dispose()
		{
			while (FormManager.GetInstance().GetFormsNum() > depth_)
			{
				Top().Pop();
			}
			if (title_)
			{
				FormManager.GetInstance().Push(apdat_.frmTitle_);
			}
			MyFormBase.ModeForm = MyFormBase.ModeMenu = 0;
		}

		internal static FormBase Top()
		{
			return FormManager.GetInstance().GetTopForm();
		}

		internal static void Until(Func<bool> done)
		{
			for (int i = 0; i < 1000 && !done(); i++)
			{
				FormManager.GetInstance().Frame();
				Thread.Sleep(10);
			}
			Assert.True(done());
		}

		protected static string Key(int key)
		{
			Canvas.GetInstance().KeyClick(key);
			FormManager.GetInstance().Frame();
			FormManager.GetInstance().Frame();
			return Texts();
		}

		protected static string Texts()
		{
			return string.Join("|", Graphics.Frame_.Where(r => r.Kind == "text").Select(r => r.Text));
		}

		/// <summary>a submenu of the main menu (ModeForm) opened, and its row tapped once (the second tap is the enter key)</summary>
		protected static void Menu(int modeForm, int row)
		{
			MyFormBase.ModeForm = modeForm;
			MyFormBase.StatusY = 0;
			FormManager.GetInstance().Frame();
			Top().SetTouchValue(0x20000 | row, row);
			FormManager.GetInstance().Frame();
		}

	}

	/// <summary>the info menu and the system menu</summary>
	public class OfficeMenuTests : OfficeSession
	{
		[Fact]
		public void InfoMenuShowsTheOfficeAndTopTenTheTrophiesTheEncyclopediaTheFinancesAndHighScores()
		{
			string[] seen = new string[5];
			for (int row = 0; row < 4; row++)
			{
				Menu(8, row);
				seen[row] = Key(Canvas.CK_ENTER);
				if (row == 0)
				{
					seen[4] = Key(Canvas.CK_DOWN);
				}
				else if (row == 3)
				{
					seen[4] += Key(Canvas.CK_RIGHT);
				}
				Key(1 << 22);
				Assert.Same(apdat_.frmGame_, Top());
			}
			Assert.Contains("事务所信息|星光事务所", seen[0]);
			Assert.Contains("历代销量top10", seen[4]);
			Assert.Contains("获奖奖杯1/", seen[1]);
			Assert.Contains("艺人图鉴1/", seen[2]);
			Assert.Contains("收支一览（全年）1/3", seen[3]);
			Assert.Contains("收支一览（整月）2/3", seen[4]);
			Menu(6, 3);
			Assert.Contains("高分 1/2|最高发售数", Key(Canvas.CK_ENTER));
			Assert.Contains("高分 2/2|20年来最高的总资产|" + MyFormBase.KirokuName[1], Key(Canvas.CK_RIGHT));
		}

		[Fact]
		public void SystemMenuSavesChangesTheVolumeShowsTheManualAndOpensTheWebsite()
		{
			Menu(6, 0);
			Key(1 << 21);
			Assert.Equal(Config.URL_SITE, Browser.Opened_.LastOrDefault());
			apdat_.sysSave_.ints[6 + AppData.currentSaveSlot_] = -1;
			Assert.Contains("保存完成", Key(Canvas.CK_ENTER));
			Assert.NotEqual(-1, apdat_.sysSave_.ints[6 + AppData.currentSaveSlot_]);
			Key(Canvas.CK_ENTER);
			Menu(6, 1);
			Key(Canvas.CK_ENTER);
			int bgm = apdat_.sysSave_.ints[2];
			Key(Canvas.CK_DOWN); // the tapped row (1) is the first setting chosen: speed, then BGM
			Assert.Contains("BGM|" + ((bgm + 1) % 6), Key(Canvas.CK_RIGHT));
			Assert.Equal(((bgm + 1) % 6) * 0x33, SoundPlayer.GetInstance().GetVolume(0));
			Key(1 << 22);
			apdat_.InitSystemSaveData();
			apdat_.LoadSystem();
			Assert.Equal((bgm + 1) % 6, apdat_.sysSave_.ints[2]);
			Menu(6, 2);
			Assert.Contains("玩法1/" + (MyFormBase.THelpString.Length + 1) + "|" + MyFormBase.THelpString[0], Key(Canvas.CK_ENTER));
			Assert.Contains("玩法2/", Key(Canvas.CK_RIGHT));
		}

		[Fact]
		public void QuitAsksFirstAndOnYesEndsTheGameWithAllItsForms()
		{
			FormManager own = new global::form.FormManager(); // a stack of its own: the shared one stays
			own.Push(apdat_.frmGame_);
			Menu(6, 4);
			Assert.Contains("结束游戏|是 　　　　否", Key(Canvas.CK_ENTER));
			Key(Canvas.CK_ENTER);
			Assert.Equal((0, 1), (MyFormBase.ModeForm, own.GetFormsNum()));
			Menu(6, 4);
			Key(Canvas.CK_ENTER);
			Key(Canvas.CK_LEFT);
			Key(Canvas.CK_ENTER);
			Assert.Equal(0, own.GetFormsNum());
			Launch.Once();
		}
	}
}
