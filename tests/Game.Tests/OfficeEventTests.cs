using System.Linq;
using form;
using Xunit;

namespace Game.Tests
{
	/// <summary>the office's events: news, awards ceremony, game end</summary>
	public class OfficeEventTests : OfficeSession
	{
		/// <summary>an event queued as the week's code queues it, run by the office's next frame (DoEvent)</summary>
		private static string Event(int mode, int suzi, int suzi2)
		{
			MyFormBase.AddEvent(mode, suzi, suzi2);
			return Key(0);
		}

		[Fact]
		public void NewsEventAnnouncesTheIssueThenShowsThePaperAndGoesBackToTheOffice()
		{
			string dialog = Event(21, 0, 0);
			string paper = Key(bririlin.unity.ui.Canvas.CK_ENTER);
			for (int i = 0; i < 5 && MyFormBase.ModeForm == 35; i++)
			{
				Key(bririlin.unity.ui.Canvas.CK_ENTER);
			}
			Assert.Contains("音乐通信最新号|已经发行了", dialog);
			Assert.Contains(MyFormBase.NewsTitle[0] + " 1/", paper);
			Assert.Equal(0, MyFormBase.ModeForm);
		}

		[Fact]
		public void FanLetterNewsMovesTheFansOfTheArtistItWasWrittenToNotOfTheLastOneCalled()
		{
			int za = MyFormBase.ZyuminPointIndex[2], zb = 0, enabledA = MyFormBase.ZyuminEnabled[za], enabledB = MyFormBase.ZyuminEnabled[zb];
			short[][][] ninki = { MyFormBase.ZyuminNinki[za].Select(r => (short[]) r.Clone()).ToArray(), MyFormBase.ZyuminNinki[zb].Select(r => (short[]) r.Clone()).ToArray() };
			int ha = ScoutingTests.Signed(za), hb = MyFormBase.AddHuman(zb, 0);
			MyFormBase.ArtistHuman[1] = (sbyte) hb;
			MyFormBase.ArtistIndex = 0;
			string seen = Event(21, 1, hb); // the second artist's new song is three quarters done
			for (int i = 0; i < 200 && MyFormBase.ModeForm != 0; i++)
			{
				seen += Key(bririlin.unity.ui.Canvas.CK_ENTER);
			}
			Assert.Contains("各地" + MyFormBase.ZyuminName[zb] + "的粉丝", seen);
			Assert.DoesNotContain("各地" + MyFormBase.ZyuminName[za] + "的粉丝", seen);
			MyFormBase.ArtistHuman[1] = -1;
			MyFormBase.HumanEnabled[hb] = 0;
			MyFormBase.ObjecEnabled[MyFormBase.HumanObjec[hb]] = 0;
			MyFormBase.ZyuminEnabled[zb] = (sbyte) enabledB;
			ScoutingTests.Unsign(ha, za, enabledA);
			ninki[0].CopyTo(MyFormBase.ZyuminNinki[za], 0);
			ninki[1].CopyTo(MyFormBase.ZyuminNinki[zb], 0);
		}

		[Fact]
		public void AwardGoesToTheSignedArtistWhoSoldEnoughAndTheCeremonyIsHeld()
		{
			int z = 0, rec = MyFormBase.RecordPointIndex[0], shikin = MyFormBase.Shikin, zyuminEnabled = MyFormBase.ZyuminEnabled[z];
			int h = MyFormBase.AddHuman(z, 0);
			MyFormBase.HumanRecord[h] = (sbyte) rec;
			MyFormBase.HumanYearUriage[h] = MyFormBase.RecordToroUriage[rec];
			MyFormBase.ZyuminLiveYearAll[z] = MyFormBase.RecordToroLiveMax[rec];
			string seen = Event(16, rec, 0);
			for (int i = 0; i < 1000 && (MyFormBase.ModeForm != 0 || MyFormBase.MainMode != 0); i++)
			{
				// the entrance walk (62) runs by itself; talks and the ceremony's steps go on with the enter key
				seen += Key(MyFormBase.ModeForm == 62 && MyFormBase.FormUnload == 0 ? 0 : bririlin.unity.ui.Canvas.CK_ENTER);
			}
			string name = MyFormBase.ZyuminName[z];
			Assert.Contains(name + " 当选！！", seen);
			Assert.Contains("进入会场", seen);
			Assert.Contains("今年的" + MyFormBase.RecordName[rec] + "音乐大奖是", seen);
			Assert.Contains(MyFormBase.OfficeName + " " + name + "！", seen);
			Assert.Equal((1, z, shikin + MyFormBase.RecordSyokin[rec]), (MyFormBase.RecordZyusyoMax[rec], MyFormBase.RecordZyusyoZyumin[rec][0], MyFormBase.Shikin));
			MyFormBase.RecordZyusyoMax[rec] = 0;
			MyFormBase.Shikin = shikin;
			MyFormBase.HumanEnabled[h] = 0;
			MyFormBase.ObjecEnabled[MyFormBase.HumanObjec[h]] = 0;
			MyFormBase.ZyuminEnabled[z] = (sbyte) zyuminEnabled;
			System.Array.Clear(MyFormBase.HumanDexTime); // the title's crowd (shared arrays) starts from 0
		}

		[Fact]
		public void GameEndYearEventUnlocksTheSpeedSetting()
		{
			apdat_.sysSave_.ints[11] = 0;
			int speed = apdat_.save_.ints[1];
			Menu(6, 1);
			Key(bririlin.unity.ui.Canvas.CK_ENTER);
			Key(bririlin.unity.ui.Canvas.CK_RIGHT);
			Assert.Equal(speed, apdat_.save_.ints[1]);
			Key(1 << 22);
			string end = Event(15, 0, 0);
			for (int i = 0; i < 10 && MyFormBase.ModeForm == 14; i++)
			{
				end += Key(bririlin.unity.ui.Canvas.CK_ENTER);
			}
			Assert.Contains("游戏到此就可以告一段落了", end);
			Assert.Equal(1, apdat_.sysSave_.ints[11]);
			Assert.Equal(63, MyFormBase.ModeForm);
			Key(bririlin.unity.ui.Canvas.CK_ENTER);
			for (int i = 0; i < 10 && MyFormBase.ModeForm == 14; i++)
			{
				Key(bririlin.unity.ui.Canvas.CK_ENTER);
			}
			Menu(6, 1);
			Key(bririlin.unity.ui.Canvas.CK_ENTER);
			Key(bririlin.unity.ui.Canvas.CK_RIGHT);
			Assert.Equal((speed + 1) % 2, apdat_.save_.ints[1]);
			Key(1 << 22);
			apdat_.save_.ints[1] = speed;
			apdat_.sysSave_.ints[11] = 0;
		}

		[Fact]
		public void ANewGameHasNoUnitSoItsFirstWeekBringsNoUnitNews()
		{
			MyFormBase.NewsTalk[25] = 0;
			MyFormBase.HumanIndex = 0;
			MyFormBase.TimeHour = MyFormBase.TimeDayWidth - 1;
			int day = MyFormBase.TimeDay;
			Key(0);
			Assert.Equal((day + 1, 0), (MyFormBase.TimeDay, MyFormBase.NewsTalk[25]));
		}
	}
}

