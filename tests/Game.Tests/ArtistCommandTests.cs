using System;
using bririlin.unity.ui;
using form;
using Xunit;

namespace Game.Tests
{
	/// <summary>the artist's commands: the list, the info, lessons, business, the career path, labels and the audition</summary>
	public class ArtistCommandTests : OfficeSession
	{
		private const int ENTER = Canvas.CK_ENTER, SOFT2 = 1 << 22;

		/// <summary>frames until the scene (lesson, job, audition) may be left, then the enter key</summary>
		private static string Scene()
		{
			Until(() => MyFormBase.FormUnload == 1);
			return Key(ENTER);
		}

		/// <summary>the artist's info (3) from the main menu's list of the artists working (2); its page and row chosen</summary>
		private static string Info(int page, int row)
		{
			MyFormBase.MenuSubY = 0;
			MyFormBase.MenuZenkaiY[0] = 0;
			Key(SOFT2);
			Key(ENTER);
			Assert.Equal((1, 2), (MyFormBase.ModeMenu, MyFormBase.ModeForm));
			string info = Key(ENTER);
			Assert.Equal(3, MyFormBase.ModeForm);
			for (int i = 0; i < page; i++)
			{
				info = Key(Canvas.CK_RIGHT);
			}
			for (int i = 0; i < row; i++)
			{
				Key(Canvas.CK_DOWN);
			}
			return info;
		}

		[Fact]
		public void ListInfoThenALessonRaisesTheStatsForItsFeeAndAJobPaysAndBringsFans()
		{
			int z = MyFormBase.ZyuminPointIndex[2], enabled = MyFormBase.ZyuminEnabled[z], shikin = MyFormBase.Shikin;
			int h = ScoutingTests.Signed(z);
			MyFormBase.HelpTalk[3] = 1;
			MyFormBase.Shikin = 1000;
			Assert.Contains("艺人情报1/2|" + MyFormBase.ZyuminName[z], Info(0, 0));
			int[] stats = new int[6];
			for (int i = 0; i < 6; i++)
			{
				stats[i] = MyFormBase.CallZyuminParaNow(z, i);
			}
			Assert.Contains("课程一览1/", Key(ENTER));
			Assert.Contains("上课中", ScoutingTests.Talk(Key(ENTER)));
			int lesson = MyFormBase.LessonIndex;
			Assert.Equal((16, 1000 - MyFormBase.LessonHiyou[lesson], 300 - MyFormBase.LessonKiryoku[lesson]), (MyFormBase.ModeForm, MyFormBase.Shikin, MyFormBase.HumanKiryokuNow[h]));
			Scene();
			Assert.Equal(11, MyFormBase.ModeForm);
			for (int i = 0; i < 6; i++)
			{
				Assert.Equal(stats[i] + MyFormBase.ParaUp[i], MyFormBase.CallZyuminParaNow(z, i));
			}
			Assert.True(MyFormBase.ParaUp[0] > 0); // the first lesson trains the voice
			Key(SOFT2);
			Key(SOFT2);
			int offer = MyFormBase.EigyoPointIndex[1];
			MyFormBase.AddEvent(5, h, offer); // a client's offer, as the week's code queues it (商场活动)
			Assert.Contains(MyFormBase.EigyoClient[offer], ScoutingTests.Talk(Key(0)));
			Assert.Equal(1, MyFormBase.HumanEigyoMax[h][offer]);
			Info(0, 1);
			Assert.Contains("经营1/1|", Key(ENTER)); // the jobs offered
			int money = MyFormBase.Shikin;
			Assert.Contains("经营中", Key(ENTER));
			Assert.Equal((18, offer), (MyFormBase.ModeForm, MyFormBase.EigyoIndex));
			Assert.Contains(MyFormBase.ZyuminName[z] + "的粉丝变化", Scene()); // the pay, then the fans it brought
			Assert.Equal(money + MyFormBase.SceneHousyu + MyFormBase.SceneBonusHousyu, MyFormBase.Shikin);
			Assert.True(MyFormBase.SceneHousyu > 0);
			Scene();
			Assert.Equal(39, MyFormBase.ModeForm);
			Key(SOFT2);
			Key(SOFT2);
			ScoutingTests.Unsign(h, z, enabled);
			MyFormBase.Shikin = shikin;
		}

		[Fact]
		public void SecondPageChangesTheRoadAndALabelsAuditionSignsTheArtistWhenPassed()
		{
			int z = MyFormBase.ZyuminPointIndex[2], enabled = MyFormBase.ZyuminEnabled[z], shikin = MyFormBase.Shikin;
			int h = ScoutingTests.Signed(z);
			int[] para = (int[]) MyFormBase.ZyuminParaNow[z].Clone();
			MyFormBase.HelpTalk[3] = 1;
			MyFormBase.HumanRecord[h] = -1; // no label yet
			Assert.Contains("艺人情报2/2", Info(1, 0));
			Assert.Contains("的演艺道路", Key(ENTER));
			Key(Canvas.CK_DOWN);
			Key(ENTER); // the second road, from its first level
			Assert.Equal((40, 1), (MyFormBase.ModeForm, MyFormBase.ZyuminSyogoIndex[z]));
			Until(() => MyFormBase.FormUnload == 1 || MyFormBase.ModeForm != 40);
			ScoutingTests.Talk(Key(ENTER));
			Assert.Equal(0, MyFormBase.ModeForm);
			MyFormBase.AddEvent(7, h, 0); // the road's level rises (the week's code queues it when the songs fit the road)
			Assert.Contains("演艺道路升级", Key(0));
			ScoutingTests.Play(() => MyFormBase.ModeForm == 0 && MyFormBase.ModeMenu == 0);
			Assert.Equal(2, MyFormBase.ZyuminSyogoLevel[z][1]);
			Array.Fill(MyFormBase.ZyuminParaNow[z], 200, 0, 6); // strong enough for the first label
			MyFormBase.Shikin = 1000;
			Info(1, 1);
			Assert.Contains("唱片公司1/", Key(ENTER));
			int label = MyFormBase.RecordIndex;
			ScoutingTests.Talk(Key(ENTER)); // 参加试镜: the fee, the artist's word
			Assert.Equal((31, 1000 - MyFormBase.RecordHiyou[label]), (MyFormBase.ModeForm, MyFormBase.Shikin));
			Assert.Contains("合格", Scene());
			ScoutingTests.Talk();
			Assert.Equal((0, label, 13), (MyFormBase.ModeForm, (int) MyFormBase.HumanRecord[h], MyFormBase.AudiPointNow));
			MyFormBase.ZyuminParaNow[z] = para;
			ScoutingTests.Unsign(h, z, enabled);
			MyFormBase.Shikin = shikin;
		}

		[Fact]
		public void YearlyLessonRenewalKeepsTheChosenLessonsAndPaysForThemFromTheSecondYear()
		{
			int shikin = MyFormBase.Shikin, day = MyFormBase.TimeDay, fees = 0;
			MyFormBase.TimeDay = 48 + 12; // the second year's renewal
			MyFormBase.Shikin = 1000;
			MyFormBase.AddEvent(10, 0, 0);
			Assert.Contains("课程的更新时间已经出来了", ScoutingTests.Talk(Key(0)));
			Assert.Contains("课程更新 ", Texts());
			for (int i = 0; i < MyFormBase.LessonMax; i++)
			{
				fees += MyFormBase.LessonKeiyaku[i] == 1 ? MyFormBase.CallLessonKousin(i) : 0;
			}
			Assert.True(fees > 0);
			Assert.Contains("是", Key(SOFT2)); // 确定, then yes
			Assert.Contains("课程更新完成了", ScoutingTests.Talk(Key(ENTER)));
			Assert.Equal((0, 1000 - fees), (MyFormBase.ModeForm, MyFormBase.Shikin));
			(MyFormBase.Shikin, MyFormBase.TimeDay) = (shikin, day);
		}

		/// <summary>the audition's points for the stats (all at para) against a label's bar (point: the label's number), and what passes</summary>
		[Theory]
		[InlineData(0, 100, 13, 0)] // far over the first label's bar: the top score
		[InlineData(0, 10, 7, 0)] // under its total (60 of 120: 3) and just at its weakest (10: 4)
		[InlineData(5, 300, 10, 1)] // strong, but the higher labels want trophies first
		public void AuditionScoresTheStatsTotalAndWeakestAgainstTheLabelsBar(int point, int para, int score, int trophies)
		{
			int z = MyFormBase.ZyuminPointIndex[2], enabled = MyFormBase.ZyuminEnabled[z], shikin = MyFormBase.Shikin;
			int h = ScoutingTests.Signed(z);
			int[] kept = (int[]) MyFormBase.ZyuminParaNow[z].Clone();
			Array.Fill(MyFormBase.ZyuminParaNow[z], para, 0, 6);
			MyFormBase.ZyuminSyogoIndex[z] = -1;
			(MyFormBase.HumanIndex, MyFormBase.ZyuminIndex, MyFormBase.RecordIndex) = (h, z, MyFormBase.RecordPointIndex[point]);
			MyFormBase.StartAudition();
			Assert.Equal((score, trophies, 0), (MyFormBase.AudiPointMax, MyFormBase.RecordToroHituyo, MyFormBase.AudiPointNow));
			(MyFormBase.ModeForm, MyFormBase.KaiwaNextAction) = (0, 0); // the audition itself is not played
			MyFormBase.ZyuminParaNow[z] = kept;
			ScoutingTests.Unsign(h, z, enabled);
			MyFormBase.Shikin = shikin;
		}
	}
}
