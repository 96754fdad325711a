using bririlin.unity.ui;
using form;
using kfw.panel;
using Xunit;

namespace Game.Tests
{
	/// <summary>a new song: planning, writers, production, release and the chart, from the artist's menu</summary>
	public class NewSongTests : OfficeSession
	{
		/// <summary>the artist's menu row (2: new song, 3: concert) refused with the reason said, and nothing started</summary>
		[Theory]
		[InlineData(2, "data", "没有灵感点数")]
		[InlineData(2, "record", "还没有进入唱片公司")]
		[InlineData(2, "tired", "气力不足")]
		[InlineData(3, "song", "还没有发售任何作品")]
		[InlineData(3, "tired", "气力不足")]
		public void ArtistMenuRefusesWorkTheArtistIsNotReadyFor(int row, string lack, string said)
		{
			int z = MyFormBase.ZyuminPointIndex[2], enabled = MyFormBase.ZyuminEnabled[z], data = MyFormBase.KaishaData;
			int h = ScoutingTests.Signed(z);
			MyFormBase.KaishaData = lack == "data" ? 0 : 20;
			MyFormBase.ZyuminCDMax[z] = (short) (lack == "song" ? 0 : 1);
			MyFormBase.HumanCDDay[h][0] = 1;
			MyFormBase.HumanZenkaiLive[h] = -48;
			MyFormBase.HumanRecord[h] = (sbyte) (lack == "record" ? -1 : 0);
			MyFormBase.HumanKiryokuNow[h] = lack == "tired" ? 50 : 300;
			ScoutingTests.Talk(Key(0));
			ScoutingTests.Tap(60, 372);
			for (int i = 0; i < row; i++)
			{
				Key(Canvas.CK_DOWN);
			}
			Assert.Contains(said, ScoutingTests.Talk(Key(Canvas.CK_ENTER)));
			Assert.Equal((lack == "record" ? 27 : 3, 0, 0), (MyFormBase.ModeForm, (int) MyFormBase.HumanNewCDTime[h], MyFormBase.MainMode));
			Key(1 << 22);
			ScoutingTests.Unsign(h, z, enabled);
			MyFormBase.KaishaData = data;
		}

		[Fact]
		public void DebutSongIsPlannedProducedRenamedReleasedAndCharted()
		{
			int z = MyFormBase.ZyuminPointIndex[2], enabled = MyFormBase.ZyuminEnabled[z], shikin = MyFormBase.Shikin, data = MyFormBase.KaishaData;
			int h = ScoutingTests.Signed(z);
			MyFormBase.Shikin = 2000;
			MyFormBase.KaishaData = 20;
			ScoutingTests.Talk(Key(0)); // the office's word on its first artist
			ScoutingTests.Tap(60, 372);
			Key(Canvas.CK_DOWN);
			Key(Canvas.CK_DOWN);
			Assert.Contains(MyFormBase.ZyuminName[z] + "的新曲制作|制作出道歌曲", Key(Canvas.CK_ENTER));
			Assert.Contains("新曲的主题1/", Key(Canvas.CK_ENTER));
			Key(Canvas.CK_DOWN);
			Key(Canvas.CK_ENTER); // the second theme
			int theme = MyFormBase.List[1];
			Assert.Equal((4, theme), (MyFormBase.ModeForm, (int) MyFormBase.HumanNewCDThemaIndex[h]));
			Key(Canvas.CK_DOWN);
			Assert.Contains("作词的人1/", ScoutingTests.Talk(Key(Canvas.CK_ENTER)) + Texts());
			Key(Canvas.CK_RIGHT);
			int writer = MyFormBase.List[1];
			Key(Canvas.CK_ENTER); // the second one writes the words: the band's member, for a fee
			int cost = MyFormBase.CallNewCDHiyou();
			Assert.Equal((4, writer), (MyFormBase.ModeForm, (int) MyFormBase.HumanNewCDZyumin[h][0]));
			Key(Canvas.CK_UP);
			Key(Canvas.CK_UP);
			ScoutingTests.Talk(Key(Canvas.CK_ENTER)); // 制作开始 (row 3): the inspiration to share out
			Assert.Contains("分配灵感", Texts());
			Key(Canvas.CK_UP);
			string start = ScoutingTests.Talk(Key(Canvas.CK_ENTER));
			Assert.Contains("出道歌曲的主题是『" + MyFormBase.ThemaName[theme] + "』", start);
			Assert.Equal((shikin: 2000 - cost, time: 1), (MyFormBase.Shikin, (int) MyFormBase.HumanNewCDTime[h]));
			string made = ScoutingTests.Play(() => MyFormBase.ModeForm == 21);
			Assert.Contains("作词完成", made);
			Assert.Contains("作曲完成", made);
			Assert.Contains("录制完成", made);
			MyFormBase.ZyuminCDMax[z] = 1; // a former song's name is refused (变更主题)
			MyFormBase.HumanCDName[h][0] = "旧歌";
			MainPanel.Answers_.Enqueue("旧歌");
			Key(Canvas.CK_LEFT);
			Assert.Contains("似乎和以前的主题重复了", ScoutingTests.Talk(Key(Canvas.CK_ENTER)));
			MainPanel.Answers_.Enqueue("星之歌");
			Key(Canvas.CK_ENTER);
			Assert.Contains("『星之歌』", Key(0));
			Key(Canvas.CK_RIGHT);
			ScoutingTests.Play(() => MyFormBase.HumanHanbai[h] >= 0 && MyFormBase.ModeForm == 0, Key(Canvas.CK_ENTER));
			Assert.Equal("星之歌", MyFormBase.HumanCDName[h][0]);
			Assert.Contains(MyFormBase.ZyuminName[z] + "的最新曲|星之歌", ScoutingTests.Tap(190, 372)); // the bar's right: the chart
			Assert.Equal(20, MyFormBase.ModeForm);
			Key(1 << 22);
			ScoutingTests.Unsign(h, z, enabled);
			MyFormBase.Shikin = shikin;
			MyFormBase.KaishaData = data;
		}
	}
}
