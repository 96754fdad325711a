using System;
using bririlin.unity.util;
using form;
using java.io;
using main;
using Xunit;

namespace Game.Tests
{
	/// <summary>rules the form classes carry: money and numbers, a stat, the saves</summary>
	public class GameRulesTests
	{
		[Fact]
		public void CalcuBooksIncomeAndSpendingInTheirColumnsAndMovesTheFunds()
		{
			int shikin = MyFormBase.Shikin;
			int[][] kept = Array.ConvertAll(MyFormBase.SyusiList[2], a => (int[]) a.Clone());
			MyFormBase.Shikin = 1000;
			Array.ForEach(MyFormBase.SyusiList[2], a => Array.Clear(a));
			MyFormBase.Calcu(300, 2);
			MyFormBase.Calcu(-120, 2);
			// [0] income, [1] spending; each for the year, the month and the week
			Assert.Equal(1180, MyFormBase.Shikin);
			Assert.Equal(new[] { 300, 300, 300 }, MyFormBase.SyusiList[2][0][..3]);
			Assert.Equal(new[] { 120, 120, 120 }, MyFormBase.SyusiList[2][1][..3]);
			MyFormBase.Shikin = shikin;
			MyFormBase.SyusiList[2] = kept;
		}

		[Fact]
		public void MoneyIsShownInTenThousandsYenOrDollarsAndNumbersWithCommas()
		{
			AppData apdat = AppData.GetInstance();
			apdat.sysSave_ ??= new AppData.SaveData(AppData.SYS_INT_MAX, AppData.SYS_LNG_MAX, AppData.SYS_STR_MAX);
			int dollar = apdat.sysSave_.ints[13];
			apdat.sysSave_.ints[13] = 0;
			Assert.Equal(("1,234,567", "-1,000", "999", "1234567"), (MyFormBase.Unit(1234567), MyFormBase.Unit(-1000), MyFormBase.Unit(999), MyFormBase.Unit(1234567, false)));
			Assert.Equal(("12,345万", "12345万", "500万元", "80元"), (MyFormBase.YEN(12345), MyFormBase.YEN(12345, false), MyFormBase.YEN("万元", 500), MyFormBase.YEN("元", 80)));
			apdat.sysSave_.ints[13] = 1; // the dollar setting: 1 万円 is $100
			Assert.Equal(("$1,234,500", "$12", "1,234万枚"), (MyFormBase.YEN(12345), MyFormBase.YEN("元", 1234), MyFormBase.YEN("万枚", 123456)));
			Language.Code_ = "zh";
			apdat.sysSave_.ints[13] = 0; // other languages: thousands of yen
			Assert.Equal(("¥123,450K", "¥80"), (MyFormBase.YEN(12345), MyFormBase.YEN("元", 80)));
			Language.Code_ = "ja";
			apdat.sysSave_.ints[13] = dollar;
		}

		[Fact]
		public void StatNowIsTheRoadsPowerAtItsLevelPlusTheBonusWithinOneTo999()
		{
			Launch.Once();
			string[] c = StringUtil.Split(AppData.syogosubTexts_[AppData.syogosubTexts_.Length - 1], "\t");
			int s = int.Parse(c[0]), rank = int.Parse(c[1]), z = 0;
			int[] para = (int[]) MyFormBase.ZyuminParaNow[z].Clone(), tuika = (int[]) MyFormBase.ZyuminParaTuika[z].Clone();
			int level = MyFormBase.ZyuminSyogoLevel[z][s], road = MyFormBase.ZyuminSyogoIndex[z];
			MyFormBase.ZyuminSyogoLevel[z][s] = rank + 1;
			MyFormBase.ZyuminParaNow[z][2] = 300;
			MyFormBase.ZyuminParaTuika[z][2] = 7;
			Assert.Equal(300 * int.Parse(c[13]) / 100 + 7, MyFormBase.CallZyuminParaNow(z, 2, s));
			MyFormBase.ZyuminSyogoIndex[z] = -1; // no road yet: the stat as it is
			Assert.Equal(307, MyFormBase.CallZyuminParaNow(z, 2));
			MyFormBase.ZyuminParaNow[z][2] = 2000;
			MyFormBase.ZyuminParaNow[z][8] = 0;
			MyFormBase.ZyuminParaTuika[z][8] = 0;
			Assert.Equal((999, 1), (MyFormBase.CallZyuminParaNow(z, 2), MyFormBase.CallZyuminParaNow(z, 8, s)));
			MyFormBase.ZyuminParaNow[z] = para;
			MyFormBase.ZyuminParaTuika[z] = tuika;
			MyFormBase.ZyuminSyogoLevel[z][s] = level;
			MyFormBase.ZyuminSyogoIndex[z] = road;
		}

		private static byte[] Write(Action<OutputStream> serialize)
		{
			OutputStream os = new OutputStream();
			serialize(os);
			return os.ToByteArray();
		}

		[Fact]
		public void GameStateWrittenBySerializeIsReadBackEqualByDeserialize()
		{
			Launch.Once();
			byte[] before = Write(GameForm.Serialize);
			int z = MyFormBase.ZyuminPointIndex[2], enabled = MyFormBase.ZyuminEnabled[z];
			int h = ScoutingTests.Signed(z); // a played office: an artist, a CD on sale, money, the date
			MyFormBase.HanbaiHuman[0] = h;
			MyFormBase.HumanHanbai[h] = 0;
			MyFormBase.HanbaiWeekly[0][0] = 4321;
			MyFormBase.HumanCDName[h][0] = "星之歌";
			MyFormBase.OfficeName = "晴天事务所";
			MyFormBase.Shikin = 98765;
			MyFormBase.TimeDay = 61;
			MyFormBase.TimeHour = 33;
			byte[] played = Write(GameForm.Serialize);
			GameForm.Deserialize(new InputStream(before));
			Assert.Equal(-1, MyFormBase.HanbaiHuman[0]);
			GameForm.Deserialize(new InputStream(played));
			Assert.Equal(played, Write(GameForm.Serialize));
			Assert.Equal((h, 4321, "星之歌", "晴天事务所", 98765, 61, 33), (MyFormBase.HanbaiHuman[0], MyFormBase.HanbaiWeekly[0][0], MyFormBase.HumanCDName[h][0],
				MyFormBase.OfficeName, MyFormBase.Shikin, MyFormBase.TimeDay, MyFormBase.TimeHour));
			ScoutingTests.Unsign(h, z, enabled);
			GameForm.Deserialize(new InputStream(before));
		}

		[Fact]
		public void SystemStateWrittenBySerializeSysIsReadBackEqualByDeserializeSys()
		{
			byte[] before = Write(GameForm.Serialize_sys);
			MyFormBase.KidouKaisuu = 12;
			MyFormBase.SoundVolume[1] = 4;
			MyFormBase.KirokuName[0] = "销量第一事务所";
			MyFormBase.KirokuSuzi[0] = 3000000;
			MyFormBase.KirokuTouroku[1] = 1;
			MyFormBase.KirokuSyogoEnabled[5] = 2;
			MyFormBase.KirokuThemaLevel[MyFormBase.KirokuThemaLevel.Length - 1] = 3;
			byte[] kept = Write(GameForm.Serialize_sys);
			GameForm.Deserialize_sys(new InputStream(before));
			GameForm.Deserialize_sys(new InputStream(kept));
			Assert.Equal(kept, Write(GameForm.Serialize_sys));
			Assert.Equal((12, 4, "销量第一事务所", 3000000, 1, 2, 3), (MyFormBase.KidouKaisuu, MyFormBase.SoundVolume[1], MyFormBase.KirokuName[0], MyFormBase.KirokuSuzi[0],
				MyFormBase.KirokuTouroku[1], MyFormBase.KirokuSyogoEnabled[5], MyFormBase.KirokuThemaLevel[MyFormBase.KirokuThemaLevel.Length - 1]));
			GameForm.Deserialize_sys(new InputStream(before));
		}
	}
}
