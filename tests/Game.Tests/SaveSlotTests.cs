using bririlin.unity.io;
using bririlin.unity.ui;
using form;
using kfw.panel;
using main;
using Xunit;

namespace Game.Tests
{
	/// <summary>the title's save slots and saved games across a restart</summary>
	public class SaveSlotTests
	{
		/// <summary>an office saved into slot by the system menu's save (AppData.SaveGame), then the game's state changed</summary>
		private static void SavedOffice(int slot, string name)
		{
			AppData.GetInstance().NewGame(string.Empty);
			(MyFormBase.OfficeName, MyFormBase.Shikin, MyFormBase.TimeDay, AppData.currentSaveSlot_) = (name, 1234, 53, slot);
			AppData.GetInstance().SaveGame();
			(MyFormBase.OfficeName, MyFormBase.Shikin, MyFormBase.TimeDay) = ("x", 0, 0);
		}

		[Fact]
		public void ContinueOnASavedSlotBringsItsOfficeBack()
		{
			using (Launch run = Launch.ToTitle())
			{
				SavedOffice(0, "晴天事务所");
				run.Key(Canvas.CK_ENTER);
				run.Frame();
				Assert.Contains("晴天事务所| 2年2 月2週|1,234万元", Launch.Texts());
				run.Key(Canvas.CK_ENTER);
				run.Frame();
				Assert.Contains("继续开始|从最初开始|删除", Launch.Texts());
				run.Key(Canvas.CK_ENTER);
				run.Frame();
				Assert.Same(AppData.GetInstance().frmGame_, run.Top());
				Assert.Equal(("晴天事务所", 1234, 53), (MyFormBase.OfficeName, MyFormBase.Shikin, MyFormBase.TimeDay));
			}
		}

		[Fact]
		public void SlotMenuDeletesASaveAfterYesAndOverwritesOneWithANewGame()
		{
			using (Launch run = Launch.ToTitle())
			{
				SavedOffice(0, "一号事务所");
				SavedOffice(1, "二号事务所");
				run.Key(Canvas.CK_ENTER);
				run.Key(Canvas.CK_ENTER);
				run.Key(Canvas.CK_DOWN);
				run.Key(Canvas.CK_DOWN);
				run.Key(Canvas.CK_ENTER); // 删除: asked first, "no" chosen
				run.Frame();
				Assert.Contains("删除现在|保存的数据吗", Launch.Texts());
				run.Key(Canvas.CK_LEFT);
				run.Key(Canvas.CK_ENTER);
				run.Frame();
				run.Frame();
				Assert.Equal(-1, AppData.GetInstance().sysSave_.ints[6]);
				Assert.Contains("空槽", Launch.Texts());
				run.Key(Canvas.CK_RIGHT);
				run.Key(Canvas.CK_ENTER);
				run.Key(Canvas.CK_UP); // 从最初开始
				MainPanel.Answers_.Enqueue("新事务所");
				run.Key(Canvas.CK_ENTER);
				run.Key(Canvas.CK_LEFT);
				run.Key(Canvas.CK_ENTER);
				run.Frame();
				run.Frame();
				Assert.Equal(("新事务所", 1), (MyFormBase.OfficeName, AppData.currentSaveSlot_));
				Assert.Same(AppData.GetInstance().frmGame_, run.Top());
			}
		}

		[Fact]
		public void OfficeAutosavedAtTheMonthsTurnComesBackAfterARestart()
		{
			string folder;
			int day, shikin;
			using (Launch first = Launch.ToTitle())
			{
				folder = first.Folder_;
				first.Key(Canvas.CK_ENTER);
				MainPanel.Answers_.Enqueue("星光事务所");
				first.Key(Canvas.CK_ENTER);
				// the office runs; its talks go on with the enter key, until the month's turn saves the suspend data
				for (int i = 0; i < 5000 && AppData.GetInstance().sysSave_.ints[8] == -1; i++)
				{
					if (MyFormBase.ModeForm != 0)
					{
						first.Key(Canvas.CK_ENTER);
					}
					first.Frame();
				}
				(day, shikin) = (MyFormBase.TimeDay, MyFormBase.Shikin);
				Assert.Equal((4, 10201), (day, AppData.GetInstance().sysSave_.ints[8]));
			}
			using (Launch next = Launch.ToTitle(folder))
			{
				Assert.DoesNotContain("请输入你的昵称", next.Seen_); // the nickname came back with the system save
				next.Key(Canvas.CK_ENTER);
				next.Frame();
				Assert.Contains("星光事务所| 1年2 月1週|2,000万元", Launch.Texts());
				next.Key(Canvas.CK_UP); // the suspend data
				next.Key(Canvas.CK_ENTER);
				next.Frame();
				Assert.Same(AppData.GetInstance().frmGame_, next.Top());
				Assert.Equal(("星光事务所", day, shikin), (MyFormBase.OfficeName, MyFormBase.TimeDay, MyFormBase.Shikin));
			}
		}
	}
}
