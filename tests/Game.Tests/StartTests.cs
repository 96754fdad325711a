using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.native;
using bririlin.unity.ui;
using bririlin.unity.util;
using MyFormBase = form.MyFormBase;
using main;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>the start: boot, the game server's registration and data, the title</summary>
	public class StartTests
	{
		/// <summary>the rows of the shipped table zyumin.txt (under its line of column titles)</summary>
		private static int ZyuminRows()
		{
			return System.IO.File.ReadAllLines(System.IO.Path.Combine(Storage.GetDataPath(), "zyumin.txt")).Length - 1;
		}

		[Fact]
		public void FirstLaunchCreatesTheStoresFetchesTheDataRegistersLoadsAndReachesTheTitle()
		{
			using (Launch run = Launch.ToTitle())
			{
				AppData apdat = AppData.GetInstance();
				// BootForm.InitApp: the system record and two slots of saved and suspended games
				Assert.Equal(5, RecordStore.OpenRecordStore(0).GetNumRecords());
				// Download (state 1, its progress screen) put the server's text archive into record store 1, and Load read it
				Assert.Contains("数据获取中", run.Seen_);
				Assert.Equal(1, RecordStore.OpenRecordStore(1).GetNumRecords());
				Assert.Equal(ZyuminRows(), AppData.zyuminTexts_.Length);
				// NewGamePara: every table from the shipped rows, in the columns it reads
				Assert.Equal((AppData.zyuminTexts_.Length, AppData.lessonTexts_.Length, AppData.recordTexts_.Length),
					(MyFormBase.ZyuminMax, MyFormBase.LessonMax, MyFormBase.RecordMax));
				foreach (string row in AppData.zyuminTexts_)
				{
					string[] c = StringUtil.Split(row, "\t");
					int z = MyFormBase.ZyuminPointIndex[int.Parse(c[0])];
					Assert.Equal((c[5], int.Parse(c[7]), int.Parse(c[15]), int.Parse(c[25]), c[40]),
						(MyFormBase.ZyuminName[z], MyFormBase.ZyuminKeiyaku[z], MyFormBase.ZyuminParaNow[z][0], MyFormBase.ZyuminParaMax[z][0], MyFormBase.ZyuminMemo[z]));
				}
				foreach (string row in AppData.lessonTexts_)
				{
					string[] c = StringUtil.Split(row, "\t");
					int l = MyFormBase.LessonPointIndex[int.Parse(c[0])];
					Assert.Equal((c[2], int.Parse(c[6]), int.Parse(c[10])), (MyFormBase.LessonName[l], MyFormBase.LessonHiyou[l], MyFormBase.LessonParaUp[l][0]));
				}
				foreach (string row in AppData.recordTexts_)
				{
					string[] c = StringUtil.Split(row, "\t");
					int r = MyFormBase.RecordPointIndex[int.Parse(c[0])];
					Assert.Equal((c[2], int.Parse(c[11]), c[17]), (MyFormBase.RecordName[r], MyFormBase.RecordGokakuPara[r], MyFormBase.RecordMemo[r]));
				}
				foreach (string row in AppData.syogosubTexts_)
				{
					string[] c = StringUtil.Split(row, "\t");
					Assert.Equal((c[2], int.Parse(c[16])), (MyFormBase.SyogoName[int.Parse(c[0])][int.Parse(c[1])], MyFormBase.SyogoPower[int.Parse(c[0])][int.Parse(c[1])][5]));
				}
				// the rows NewGamePara writes itself, and what it sets up for a new office
				Assert.Equal(("三鹰周边", 400), (MyFormBase.BosyuName[0], MyFormBase.BosyuHiyou[0]));
				Assert.Equal(1, MyFormBase.LessonKeiyaku[MyFormBase.LessonPointIndex[0]]);
				// data fetched, data version set, registered (the countdown starts again from 8)
				Assert.Equal((true, 0x65, 8), (BitUtil.Check(apdat.sysSave_.ints[1], 1), apdat.sysSave_.ints[0], apdat.sysSave_.ints[4]));
			}
		}

		[Fact]
		public void WithTheServerUnreachableTheBootEndsInTheErrorDialogWhoseYesOpensTheSiteAndTheAppFinishes()
		{
			int shown = BririlinPlugin.Shown_.Count, opened = Browser.Opened_.Count, calls = AndroidJavaClass.Calls_.Count;
			using (Launch run = new Launch(serverDown: true))
			{
				// the start initialises the Android plugin (no licence key is made)
				Assert.Equal(new object[] { "plugin.Config", "init", new object[] { 0, Config.PRINT, "" } }, AndroidJavaClass.Calls_[calls]);
				run.Until(() => FormManager.GetInstance().GetFormsNum() == 0);
				Assert.Equal(shown + 1, BririlinPlugin.Shown_.Count);
				Assert.Equal(new[] { "3", "错误", "无法连接服务器。\n请确认通信环境后重试。" }, BririlinPlugin.Shown_[shown][..3]);
				Assert.Equal(Config.URL_SITE, Browser.Opened_[opened]);
				// with no form left the start finishes the app, once
				run.Frame();
				Assert.Equal(new[] { "init", "finish" }, AndroidJavaClass.Calls_.Skip(calls).Select(c => (string)c[1]));
			}
		}

		[Fact]
		public void ANewerVersionOnTheServerShowsTheUpgradeNoticeThenOpensTheUpdatePage()
		{
			int opened = Browser.Opened_.Count;
			server.GameServer.LatestVersion_ = 102;
			try
			{
				using (Launch run = new Launch())
				{
					run.Until(() => run.Top() is system.form.FriendForm);
					kfw.panel.MainPanel.Answers_.Enqueue("小明");
					run.Tap(100, 195);
					run.Tap(110, 250);
					run.Until(() => run.Top() is form.SubForm && Launch.Texts().Contains("进行APP版本升级"));
					Assert.Equal(1, AppData.GetInstance().sysSave_.ints[4]); // asks the server again on the next launch
					run.Key(Canvas.CK_ENTER);
					run.Until(() => FormManager.GetInstance().GetFormsNum() == 0);
					Assert.Equal(Config.URL_VERSIONUP, Browser.Opened_[opened]);
				}
			}
			finally
			{
				server.GameServer.LatestVersion_ = 101;
			}
		}

		[Fact]
		public void NextLaunchCountsDownToTheNextRegistrationAndNeedsNoServer()
		{
			string folder;
			using (Launch first = Launch.ToTitle())
			{
				folder = first.Folder_;
			}
			using (Launch next = new Launch(folder, serverDown: true))
			{
				next.Until(() => next.Top() == AppData.GetInstance().frmTitle_);
				Assert.Equal(7, AppData.GetInstance().sysSave_.ints[4]);
			}
		}

		[Fact]
		public void AnArchiveThatFailsToLoadEndsInTheErrorDialogAndIsFetchedAgainForTheNextLaunch()
		{
			string folder;
			using (Launch first = Launch.ToTitle())
			{
				folder = first.Folder_;
			}
			RecordStore.Folder_ = folder;
			RecordStore.WriteRecord(1, 0, new byte[] { 1, 2, 3 });
			int shown = BririlinPlugin.Shown_.Count;
			using (Launch next = new Launch(folder))
			{
				next.Until(() => FormManager.GetInstance().GetFormsNum() == 0);
				Assert.Equal(new[] { "0", "错误", "读取失败。" }, BririlinPlugin.Shown_[shown][..3]);
				Assert.Equal(ZyuminRows(), StringUtil.LoadStringArray(new JarInflater(RecordStore.ReadRecord(1, 0)), "zyumin.txt", true).Length);
			}
		}
	}
}
