using bririlin.common.cfg;
using bririlin.unity.ui;
using form;
using kfw.panel;
using main;
using Xunit;

namespace Game.Tests
{
	/// <summary>the title and a new game from it</summary>
	public class TitleTests
	{
		private const int SOFT1 = 1 << 21, SOFT2 = 1 << 22;

		[Fact]
		public void TitleMenuIsAnimatedAndLeadsToTheHighScoresTheSiteAndTheSaveSlots()
		{
			using (Launch run = Launch.ToTitle())
			{
				int time = MyFormBase.TitleTime;
				run.Frame();
				Assert.Equal(time + 1, MyFormBase.TitleTime); // the clock of the title's moving pictures
				run.Key(Canvas.CK_DOWN);
				run.Key(Canvas.CK_ENTER);
				run.Frame();
				Assert.Equal(91, MyFormBase.ModeForm);
				Assert.Contains("高分 1/2|最高发售数", Launch.Texts());
				run.Key(Canvas.CK_RIGHT);
				Assert.Contains("高分 2/2|20年来最高的总资产", Launch.Texts());
				run.Key(SOFT2);
				run.Frame();
				Assert.Equal((0, "开始|高分"), (MyFormBase.ModeForm, Launch.Texts().Substring(0, 5)));
				int opened = Browser.Opened_.Count;
				run.Key(SOFT1);
				Assert.Equal(Config.URL_SITE, Browser.Opened_[opened]);
				run.Key(Canvas.CK_UP);
				run.Key(Canvas.CK_ENTER);
				run.Frame();
				Assert.Contains("保存槽1/2|读取保存数据", Launch.Texts());
				Assert.Equal("返回", Canvas.GetInstance().GetSoftLabel(1)); // the slots' way back to the menu
				run.Key(SOFT2);
				Assert.StartsWith("开始|高分", Launch.Texts());
			}
		}

		[Fact]
		public void NewGameOnAnEmptySlotAsksTheOfficeNameAndOpensTheOffice()
		{
			using (Launch run = Launch.ToTitle())
			{
				run.Key(Canvas.CK_ENTER);
				run.Key(Canvas.CK_RIGHT); // slot 2
				int panels = MainPanel.Shown_.Count;
				MainPanel.Answers_.Enqueue("星光事务所");
				run.Key(Canvas.CK_ENTER);
				Assert.Equal(new[] { "事务所名字", "开朗事务所", "14" }, MainPanel.Shown_[panels]);
				run.Frame();
				Assert.Same(AppData.GetInstance().frmGame_, bririlin.unity.form.FormManager.GetInstance().GetForm(0));
				Assert.Equal(("星光事务所", 1, 2000), (MyFormBase.OfficeName, AppData.currentSaveSlot_, MyFormBase.Shikin));
				// the office's top bar and the tables NewGamePara filled: the bottom bar offers the scouting
				run.Until(() => Launch.Texts().Contains("您好！！"));
				Assert.Contains("2,000|空缺|可以招募新人", Launch.Texts());
				Assert.Equal("三鹰周边", MyFormBase.BosyuName[0]);
			}
		}

		[Fact]
		public void CancellingTheOfficeNameStaysOnTheSaveSlots()
		{
			using (Launch run = Launch.ToTitle())
			{
				run.Key(Canvas.CK_ENTER);
				MainPanel.Answers_.Enqueue(null);
				run.Key(Canvas.CK_ENTER);
				run.Frame();
				Assert.Equal((AppData.GetInstance().frmTitle_, "TitleForm:2"), (run.Top(), run.Top().ToString()));
			}
		}
	}
}
