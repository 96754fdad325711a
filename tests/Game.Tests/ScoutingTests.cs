using System;
using bririlin.unity.ui;
using form;
using Xunit;

namespace Game.Tests
{
	/// <summary>scouting, hiring and retiring, played with the office's bar and keys</summary>
	public class ScoutingTests : OfficeSession
	{
		/// <summary>the enter key through the talk windows (14) that are up, and the texts they showed</summary>
		internal static string Talk(string seen = "")
		{
			for (int i = 0; i < 60 && MyFormBase.ModeForm == 14; i++)
			{
				seen += Key(Canvas.CK_ENTER);
			}
			return seen;
		}

		/// <summary>a tap on the screen, as the host sends it (the areas are the last frame's)</summary>
		internal static string Tap(int x, int y)
		{
			global::surface.GameView.GetInstance().Touch(bririlin.unity.surface.TouchEvent.TYPE_DOWN, x, y);
			global::surface.GameView.GetInstance().Touch(bririlin.unity.surface.TouchEvent.TYPE_UP, x, y);
			return Key(0);
		}

		/// <summary>the enter key (or, in the office, plain frames) until done: talks, news, events and results go on</summary>
		internal static string Play(Func<bool> done, string seen = "")
		{
			for (int i = 0; i < 3000 && !done(); i++)
			{
				seen += "|" + Key(MyFormBase.ModeForm == 0 && MyFormBase.MainMode == 0 ? 0 : Canvas.CK_ENTER);
			}
			Assert.True(done());
			return seen;
		}

		/// <summary>a signed artist in slot 0, as hiring, the road and an audition leave it (z: zyumin); the human's index</summary>
		internal static int Signed(int z)
		{
			int h = MyFormBase.AddHuman(z, 0);
			MyFormBase.ArtistHuman[0] = (sbyte) h;
			MyFormBase.ZyuminSyogoIndex[z] = 0;
			MyFormBase.ZyuminSyogoLevel[z][0] = 1;
			MyFormBase.HumanRecord[h] = 0;
			MyFormBase.HumanKiryokuNow[h] = MyFormBase.HumanKiryokuMax[h] = 300;
			return h;
		}

		/// <summary>the artist leaves the office again (what the test's play left in the shared tables is put back)</summary>
		internal static void Unsign(int h, int z, int enabled)
		{
			if (MyFormBase.HumanHanbai[h] >= 0)
			{
				MyFormBase.HanbaiHuman[MyFormBase.HumanHanbai[h]] = -1;
				MyFormBase.HumanHanbai[h] = -1;
			}
			MyFormBase.ArtistHuman[0] = -1;
			MyFormBase.HumanEnabled[h] = 0;
			MyFormBase.ObjecEnabled[MyFormBase.HumanObjec[h]] = 0;
			MyFormBase.ZyuminEnabled[z] = (sbyte) enabled;
			MyFormBase.ZyuminCDMax[z] = 0;
			MyFormBase.ZyuminSyogoIndex[z] = -1; // no road yet, as a zyumin not hired before
		}

		[Fact]
		public void ScoutingListsWhatTheOfficesStarsAllowAndRefusesWithoutTheFee()
		{
			int shikin = MyFormBase.Shikin, star = MyFormBase.KaishaStar;
			MyFormBase.Shikin = 100;
			Key(0);
			string one = Tap(90, 372);
			MyFormBase.KaishaStar = 2;
			string two = Key(0);
			Assert.Contains("三鹰周边|400万|原宿周边|1,000万", one);
			Assert.DoesNotContain("秋叶原周边", one);
			Assert.Contains("原宿周边|1,000万|秋叶原周边|3,000万", two);
			Assert.Contains("资金不足", Talk(Key(Canvas.CK_ENTER)));
			Assert.Equal((12, 100, 0), (MyFormBase.ModeForm, MyFormBase.Shikin, (int) MyFormBase.ArtistBosyuNow[0]));
			Key(1 << 22);
			MyFormBase.KaishaStar = star;
			MyFormBase.Shikin = shikin;
		}

		[Fact]
		public void ScoutFindsCandidatesTheOneShownIsHiredAndRetiringFreesTheSlot()
		{
			int shikin = MyFormBase.Shikin, retired = MyFormBase.ZyuminRetirementMax;
			MyFormBase.Shikin = 2000;
			Key(0);
			string list = Tap(90, 372); // 可以招募新人 on the office's bar
			Assert.Contains("新人艺人招募1/2|在城镇中物色", list);
			Assert.Contains("通过海选来物色", Key(Canvas.CK_RIGHT));
			Key(Canvas.CK_LEFT);
			Talk(Key(Canvas.CK_ENTER)); // 三鹰周边, 400万
			Assert.Equal((1600, 0, true), (MyFormBase.Shikin, (int) MyFormBase.ArtistBosyuIndex[0], MyFormBase.ArtistBosyuNow[0] > 0));
			MyFormBase.AddEvent(1, 0, 0); // the staff are back (the week's code queues this when the days are up)
			string found = Talk(Key(0));
			Assert.Contains("三鹰周边招了新艺人", found);
			Assert.Equal((43, -1), (MyFormBase.ModeForm, (int) MyFormBase.ArtistHuman[0])); // the enter that closed the talk hired no one
			int z = MyFormBase.ZyuminList[1], enabled = MyFormBase.ZyuminEnabled[z];
			Assert.Contains("新人艺人录用2/" + MyFormBase.ZyuminListMax + "|" + MyFormBase.ZyuminName[z], Key(Canvas.CK_RIGHT));
			string path = Talk(Key(Canvas.CK_ENTER));
			int h = MyFormBase.ArtistHuman[0];
			Assert.Equal(z, (int) MyFormBase.HumanZyumin[h]);
			Assert.Contains(MyFormBase.ZyuminName[z] + "要朝哪个演艺道路前进", path);
			Key(Canvas.CK_ENTER); // the first road
			for (int i = 0; i < 100 && MyFormBase.ModeForm == 40 && MyFormBase.FormUnload == 0; i++)
			{
				Key(0);
			}
			Talk(Key(Canvas.CK_ENTER));
			Assert.Equal(0, MyFormBase.ModeForm);
			Assert.Contains("艺人情报1/2|" + MyFormBase.ZyuminName[z], Tap(60, 372)); // the bar's left: the artist
			Key(Canvas.CK_RIGHT);
			for (int i = 0; i < 4; i++)
			{
				Key(Canvas.CK_DOWN);
			}
			Talk(Key(Canvas.CK_ENTER)); // 退职: "CD还没有上市就要退职" then the yes/no, 否 first
			Assert.Contains("真的要退职了吗", Texts());
			Key(Canvas.CK_LEFT);
			Talk(Key(Canvas.CK_ENTER));
			Assert.Equal((-1, 0, 5), ((int) MyFormBase.ArtistHuman[0], (int) MyFormBase.HumanEnabled[h], (int) MyFormBase.ZyuminEnabled[z]));
			MyFormBase.ZyuminEnabled[z] = (sbyte) enabled;
			MyFormBase.ZyuminSyogoIndex[z] = -1;
			MyFormBase.ZyuminRetirementMax = retired;
			MyFormBase.ObjecEnabled[MyFormBase.HumanObjec[h]] = 0;
			MyFormBase.Shikin = shikin;
		}
	}
}
