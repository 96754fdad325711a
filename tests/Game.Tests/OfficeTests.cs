using System;
using bririlin.unity.surface;
using bririlin.unity.ui;
using form;
using Xunit;
using GameView = surface.GameView;

namespace Game.Tests
{
	/// <summary>the office running, its view and touches and the main menu</summary>
	public class OfficeTests : OfficeSession
	{
		/// <summary>a finger drawn from (x, y1) to (x, y2) in steps of 10 dots, a frame each, as the host's drag sends it</summary>
		private static void Drag(int x, int y1, int y2)
		{
			GameView view = GameView.GetInstance();
			view.Touch(TouchEvent.TYPE_DOWN, x, y1);
			Key(0);
			for (int y = y1; y != y2;)
			{
				y += Math.Sign(y2 - y1) * Math.Min(10, Math.Abs(y2 - y));
				view.Touch(TouchEvent.TYPE_GRID_DRAG, x, y);
				Key(0);
			}
			view.Touch(TouchEvent.TYPE_UP, x, y2);
			Key(0);
		}

		[Fact]
		public void WeeksRunOutSellTheReleasedCdChartAndReportItThenTheQuarterPaysRoyaltiesAndTheMonthSaves()
		{
			int z = MyFormBase.ZyuminPointIndex[2], enabled = MyFormBase.ZyuminEnabled[z], shikin = MyFormBase.Shikin, project = MyFormBase.KaishaProjectMax;
			short[] help = (short[]) MyFormBase.HelpTalk.Clone(), news = (short[]) MyFormBase.NewsTalk.Clone();
			int h = ScoutingTests.Signed(z);
			MyFormBase.TimeDay = 21; // week 2 of month 6: the release next week, the quarter's last week after it
			MyFormBase.RoyalCDMax = MyFormBase.RoyalCDMoney = 0;
			MyFormBase.HumanIndex = h;
			MyFormBase.ZyuminIndex = z;
			MyFormBase.NewCDNameTemp = "星之歌";
			MyFormBase.StartNewCD(); // the CD goes on sale with the next week (as a release leaves it)
			int slot = MyFormBase.HumanHanbai[h], royalties = MyFormBase.SyusiList[2][0][0];
			string seen = ScoutingTests.Play(() => MyFormBase.TimeDay == 23 && MyFormBase.ModeForm == 0 && MyFormBase.ModeMenu == 0);
			int sold = MyFormBase.HanbaiWeekly[slot][1], chart = MyFormBase.HanbaiChart[slot][1];
			Assert.True(sold > 0 && chart >= 1 && chart <= 101, sold + "/" + chart);
			int all = sold + MyFormBase.HanbaiWeekly[slot][0]; // the new week's first day sold too
			Assert.Equal((2, all, all), (MyFormBase.HanbaiTime[slot], MyFormBase.HumanCDUriage[h][0], MyFormBase.RoyalCDMax));
			Assert.Contains("「星之歌」经营额信息到达", seen); // the first week's report (event 11)
			seen = ScoutingTests.Play(() => MyFormBase.TimeDay == 24 && MyFormBase.ModeForm == 0 && MyFormBase.ModeMenu == 0);
			Assert.Contains("专利权通知书", seen); // event 3 at the quarter's end, paid into the royalties' column
			Assert.True(MyFormBase.SyusiList[2][0][0] > royalties);
			Assert.Equal(MyFormBase.HanbaiWeekly[slot][0], MyFormBase.RoyalCDMax); // what sold since
			Assert.Equal(10701, apdat_.sysSave_.ints[8 + main.AppData.currentSaveSlot_]); // month 7 began: saved as the suspend data
			ScoutingTests.Unsign(h, z, enabled);
			(MyFormBase.Shikin, MyFormBase.KaishaProjectMax, MyFormBase.HelpTalk, MyFormBase.NewsTalk) = (shikin, project, help, news);
		}

		[Fact]
		public void TappingAnArtistOpensItsInfoAndDraggingTheInfoBarScrollsItWithoutATap()
		{
			int z = MyFormBase.ZyuminPointIndex[2], enabled = MyFormBase.ZyuminEnabled[z];
			int h = ScoutingTests.Signed(z), o = MyFormBase.HumanObjec[h];
			apdat_.frmGame_.CallHikkosi(MyFormBase.KaishaOffice, 0); // the floor's walking targets, as the new game sets them
			ScoutingTests.Play(() => MyFormBase.ModeForm == 0 && MyFormBase.ObjecVisible[o] == 1 && MyFormBase.ObjecX[o] > 0 && MyFormBase.ObjecY[o] > 0);
			string info = ScoutingTests.Tap(MyFormBase.ObjecX[o] + MyFormBase.ObjecWX[o] / 2, MyFormBase.ObjecY[o] + MyFormBase.ObjecWY[o] / 2 + 80);
			Assert.Equal((3, 0), (MyFormBase.ModeForm, MyFormBase.ArtistIndex));
			Assert.Contains("艺人情报1/2|" + MyFormBase.ZyuminName[z], info);
			Key(1 << 22);
			MyFormBase.TimeHour = 0; // no week's end nor queued event while the bar is dragged
			Array.Clear(MyFormBase.EventMode);
			Assert.Equal((0, 0, 2), (MyFormBase.ModeForm, MyFormBase.InfoIndex, MyFormBase.InfoMax)); // the bar: the artist, then the goods
			Drag(120, 395, 345);
			ScoutingTests.Talk(); // what the office's hours brought meanwhile (goods made, ...)
			Assert.Equal((0, 1, false), (MyFormBase.ModeForm, MyFormBase.InfoIndex, apdat_.frmGame_.bottomBarScrollMode_));
			Drag(120, 355, 399);
			ScoutingTests.Talk();
			Assert.Equal((0, 0), (MyFormBase.ModeForm, MyFormBase.InfoIndex));
			ScoutingTests.Tap(60, 375); // a plain tap on the bar opens its item
			Assert.Equal(3, MyFormBase.ModeForm);
			Key(1 << 22);
			ScoutingTests.Unsign(h, z, enabled);
		}

		/// <summary>the main menu's row named so, tapped where it is drawn: the first tap chooses it, a second opens it (one, if it was chosen)</summary>
		private static void Row(string name)
		{
			int y = (int) Graphics.Frame_.Find(r => r.Kind == "text" && r.Text == name && r.X < 60).Y + 3;
			ScoutingTests.Tap(40, y);
			if (MyFormBase.ModeForm == 0 && MyFormBase.ModeMenu == 1 && Top() is SubForm)
			{
				ScoutingTests.Tap(40, y);
			}
		}

		[Fact]
		public void TopBarOpensTheMainMenuItsRowsOpenTheirScreensSoftKeysSaveAndClose()
		{
			int unit = MyFormBase.UnitFlag, z = MyFormBase.ZyuminPointIndex[2], enabled = MyFormBase.ZyuminEnabled[z];
			int h = ScoutingTests.Signed(z); // the artist at a unit's core
			MyFormBase.UnitFlag = 1; // a unit may be formed (an artist has retired): the menu offers it
			Key(0);
			ScoutingTests.Tap(120, 90); // the bar's touch value 22: the second soft key, "菜单"
			Assert.Equal(1, MyFormBase.ModeMenu);
			Until(() => Texts().Contains("|好友"));
			string menu = Texts();
			Assert.All(new[] { "在职", "组合", "乐队", "商品", "信息", "系统", "好友" }, row => Assert.Contains("|" + row, menu));
			Assert.Equal(("保存", "返回"), (Canvas.GetInstance().GetSoftLabel(0), Canvas.GetInstance().GetSoftLabel(1)));
			(string, int)[] screens = { ("在职", 2), ("组合", 78), ("乐队", 57), ("商品", 17), ("信息", 8), ("系统", 6) }; // the band after its word
			foreach ((string row, int screen) in screens)
			{
				Row(row);
				ScoutingTests.Talk();
				Assert.Equal(screen, MyFormBase.ModeForm);
				for (int i = 0; i < 3 && (MyFormBase.ModeForm != 0 || MyFormBase.ModeMenu != 1); i++)
				{
					Key(1 << 22);
					if (MyFormBase.ModeMenu == 0 && MyFormBase.ModeForm == 0)
					{
						ScoutingTests.Tap(120, 90);
					}
				}
			}
			apdat_.sysSave_.ints[6 + main.AppData.currentSaveSlot_] = -1;
			Assert.Contains("保存完成", Key(1 << 21));
			Assert.NotEqual(-1, apdat_.sysSave_.ints[6 + main.AppData.currentSaveSlot_]);
			Key(Canvas.CK_ENTER);
			Key(1 << 22);
			Assert.Equal((0, 0), (MyFormBase.ModeMenu, MyFormBase.ModeForm));
			Assert.Same(apdat_.frmGame_, Top());
			MyFormBase.UnitFlag = unit;
			ScoutingTests.Unsign(h, z, enabled);
		}
	}
}
