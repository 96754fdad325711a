using System;
using System.IO;
using bririlin.unity.io;
using bririlin.unity.ui;
using form;
using main;
using Xunit;

namespace Game.Tests
{
	public class AppDataTests
	{
		// レコードストアを BootForm.InitApp のとおりに作る（システム 1 件 + スロット 4 件）
		private static AppData NewStores()
		{
			RecordStore.Folder_ = Path.Combine(Path.GetTempPath(), "save-" + Guid.NewGuid());
			RecordStore.CreateRecordStore();
			RecordStore store = RecordStore.OpenRecordStore(0);
			store.AddRecord(4096);
			for (int i = 0; i < 4; i++)
			{
				store.AddRecord(81920);
			}
			AppData apdat = AppData.GetInstance();
			apdat.InitSystemSaveData();
			apdat.SaveSystem();
			return apdat;
		}

		[Fact]
		public void SavedGameLoadsBackFromItsSlotAndShowsInTheSlotList()
		{
			AppData apdat = NewStores();
			apdat.NewGame(string.Empty);
			for (int i = 0; i < MyFormBase.HanbaiHuman.Length; i++)
			{
				MyFormBase.HanbaiHuman[i] = -1; // 発売中の CD なし（NewGamePara のとおり）
			}
			apdat.save_.ints[1] = 1;
			MyFormBase.OfficeName = "晴天事务所";
			MyFormBase.Shikin = 1234;
			MyFormBase.TimeDay = 53;
			AppData.currentSaveSlot_ = 1;
			apdat.SaveGame(true);
			MyFormBase.OfficeName = "x";
			MyFormBase.Shikin = 0;
			MyFormBase.TimeDay = 0;
			apdat.save_.ints[1] = 0;
			AppData.currentSaveSlot_ = 0;
			apdat.LoadGame(1, true);
			Assert.Equal(("晴天事务所", 1234, 53, 1, 1), (MyFormBase.OfficeName, MyFormBase.Shikin, MyFormBase.TimeDay, apdat.save_.ints[1], AppData.currentSaveSlot_));
			// 中断データ・スロット 2：2 年 2 月 2 週、事務所名、資金。保存データの方は空のまま
			Assert.Equal((20202, "晴天事务所", "1234", -1), (apdat.sysSave_.ints[9], apdat.sysSave_.strs[7], apdat.sysSave_.strs[9], apdat.sysSave_.ints[7]));
		}

		[Fact]
		public void SystemSaveSurvivesARestartAndIsMissingBeforeTheFirst()
		{
			AppData apdat = NewStores();
			apdat.sysSave_.ints[2] = 5;
			apdat.sysSave_.lngs[0] = 987654321L;
			apdat.sysSave_.strs[0] = "[过往分数]";
			MyFormBase.KirokuName[1] = "最高事务所";
			apdat.SaveSystem();
			apdat.InitSystemSaveData();
			MyFormBase.KirokuName[1] = string.Empty;
			Assert.True(apdat.LoadSystem());
			Assert.Equal((5, 987654321L, "[过往分数]", "最高事务所"), (apdat.sysSave_.ints[2], apdat.sysSave_.lngs[0], apdat.sysSave_.strs[0], MyFormBase.KirokuName[1]));
			RecordStore.Folder_ = Path.Combine(Path.GetTempPath(), "save-" + Guid.NewGuid());
			Assert.False(apdat.LoadSystem());
		}

		[Fact]
		public void SoftLabelIsPushedByTheSoftKeyShowingIt()
		{
			Canvas canvas = Canvas.GetInstance();
			canvas.SetSoftLabel(AppData.softLabels_[11], AppData.softLabels_[3], null, null);
			canvas.UpdateSoftLabel();
			canvas.KeyClick(1 << 22);
			canvas.UpdateKeyState();
			AppData apdat = AppData.GetInstance();
			Assert.Equal((true, false), (apdat.IsPushSoftLabel(3), apdat.IsPushSoftLabel(11)));
		}
	}
}
