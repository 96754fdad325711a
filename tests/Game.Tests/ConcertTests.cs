using bririlin.unity.ui;
using form;
using Xunit;

namespace Game.Tests
{
	/// <summary>a live concert: venue, services, the show itself, results and bonuses, from the artist's menu</summary>
	public class ConcertTests : OfficeSession
	{
		[Fact]
		public void ConcertWithAServiceIsPaidForPlayedAndItsTakingsBooked()
		{
			int z = MyFormBase.ZyuminPointIndex[2], enabled = MyFormBase.ZyuminEnabled[z], shikin = MyFormBase.Shikin;
			int h = ScoutingTests.Signed(z);
			MyFormBase.ZyuminCDMax[z] = 1; // a song out, as a release leaves it
			MyFormBase.HumanCDDay[h][0] = 1;
			MyFormBase.HumanCDName[h][0] = "星之歌";
			MyFormBase.HumanZenkaiLive[h] = -48;
			MyFormBase.Shikin = 2000;
			ScoutingTests.Talk(Key(0));
			ScoutingTests.Tap(60, 372);
			for (int i = 0; i < 3; i++)
			{
				Key(Canvas.CK_DOWN);
			}
			Assert.Contains("举办演唱会1/", Key(Canvas.CK_ENTER));
			int live = MyFormBase.List[MyFormBase.FormX], hiyou = MyFormBase.LiveHiyou_;
			int[] service = (int[]) MyFormBase.ZyuminService[0].Clone(), reward = (int[]) MyFormBase.LiveBonusRewardCategory[live].Clone();
			Assert.Contains("的演唱会服务|选曲名|星之歌", Key(Canvas.CK_ENTER));
			Key(Canvas.CK_DOWN);
			Key(Canvas.CK_ENTER); // the first service (透明偶像) on
			Assert.Equal(0, MyFormBase.ZyuminService[0][0]);
			Key(1 << 22);
			Assert.True(MyFormBase.LiveHiyou_ > hiyou); // the service costs on top of the hall
			hiyou = MyFormBase.LiveHiyou_;
			Key(Canvas.CK_DOWN);
			string asked = ScoutingTests.Talk(Key(Canvas.CK_ENTER));
			Assert.Contains("终于，" + MyFormBase.LiveName[live] + "的第一次直播", asked);
			Assert.Contains("举行演唱会|是", Texts());
			Key(Canvas.CK_ENTER); // yes: the service's scene, then the show
			Assert.Equal(2000 - hiyou, MyFormBase.Shikin);
			string show = ScoutingTests.Play(() => MyFormBase.MainMode == 3);
			show = ScoutingTests.Play(() => MyFormBase.ModeForm == 30, show);
			int takings = MyFormBase.LiveTicketSales + MyFormBase.LiveGoodsSales;
			show = ScoutingTests.Play(() => MyFormBase.ModeForm == 0 && MyFormBase.MainMode == 0, show);
			Assert.Contains("进入直播会场", show);
			Assert.Contains(MyFormBase.LiveName[live] + "公演", show);
			Assert.Contains(MyFormBase.LiveName[live] + " 结果|观众", show);
			Assert.Contains(MyFormBase.LiveName[live] + " 结果2/2", show);
			Assert.Equal(2000 - hiyou + takings, MyFormBase.Shikin);
			Assert.Equal((MyFormBase.TimeDay, MyFormBase.LiveInHumanMax), (MyFormBase.HumanZenkaiLive[h], MyFormBase.HumanLiveMax[h][live]));
			System.Array.Clear(MyFormBase.LiveBonusClearYear[live]);
			System.Array.Clear(MyFormBase.HumanDexTime); // the crowd's arrays are the title's too
			service.CopyTo(MyFormBase.ZyuminService[0], 0);
			reward.CopyTo(MyFormBase.LiveBonusRewardCategory[live], 0);
			MyFormBase.HumanLiveMax[h][live] = MyFormBase.LiveKankyakuMax[live] = 0;
			ScoutingTests.Unsign(h, z, enabled);
			MyFormBase.Shikin = shikin;
		}
	}
}
