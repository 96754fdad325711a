using System;
using System.Collections.Generic;
using bririlin.unity.ui;
using form;
using kfw.panel;
using Xunit;

namespace Game.Tests
{
	/// <summary>goods, items, band and units, from the main menu with keys and taps</summary>
	public class GoodsBandTests : OfficeSession, IDisposable
	{
		private const int SOFT1 = 1 << 21, SOFT2 = 1 << 22;
		private readonly List<Action> restore_ = new List<Action>();

		public GoodsBandTests()
		{
			foreach (Array a in new Array[] { MyFormBase.GoodsEnabled, MyFormBase.GoodsLevel, MyFormBase.GoodsExp, MyFormBase.GoodsZaiko,
				MyFormBase.GoodsRieki, MyFormBase.GoodsNinki, MyFormBase.ItemHave, MyFormBase.BandZyumin, MyFormBase.ZyuminEnabled,
				MyFormBase.ZyuminParaNow, MyFormBase.ZyuminParaTuika, MyFormBase.ZyuminGoods, MyFormBase.UnitZyumin, MyFormBase.UnitName,
				MyFormBase.ZyuminRetirement, MyFormBase.HelpTalk, MyFormBase.MenuZenkaiY, MyFormBase.ArtistHuman })
			{
				Keep(a);
			}
			int shikin = MyFormBase.Shikin, data = MyFormBase.KaishaData, unit = MyFormBase.UnitFlag, retired = MyFormBase.ZyuminRetirementMax;
			restore_.Add(() => (MyFormBase.Shikin, MyFormBase.KaishaData, MyFormBase.UnitFlag, MyFormBase.ZyuminRetirementMax) = (shikin, data, unit, retired));
			MyFormBase.Shikin = 5000;
			MyFormBase.UnitFlag = 0;
			MyFormBase.MenuSubY = 0;
			Array.Clear(MyFormBase.MenuZenkaiY);
		}

		/// <summary>the arrays (down to their last level) come back as they were</summary>
		private void Keep(Array a)
		{
			if (a.Length > 0 && a.GetValue(0) is Array)
			{
				foreach (Array inner in a)
				{
					Keep(inner);
				}
				return;
			}
			Array copy = (Array) a.Clone();
			restore_.Add(() => Array.Copy(copy, a, a.Length));
		}

		public new void Dispose()
		{
			base.Dispose();
			restore_.ForEach(r => r());
		}

		/// <summary>the main menu opened and its row chosen with the keys</summary>
		private static string MainMenu(int row)
		{
			ScoutingTests.Talk(Key(0));
			MyFormBase.MenuSubY = 0;
			Key(SOFT2);
			for (int i = 0; i < row; i++)
			{
				Key(Canvas.CK_DOWN);
			}
			return Key(Canvas.CK_ENTER);
		}

		[Fact]
		public void GoodsListDetailAndLevelUpAskFirstThenRaiseTheLevelAndTheFans()
		{
			MyFormBase.GoodsEnabled[0] = (int) GOODS.SPREAD;
			MyFormBase.GoodsLevel[0] = 2;
			MyFormBase.GoodsExp[0] = MyFormBase.nextExpTable_[2];
			Assert.Contains("道具一览|发售周边", MainMenu(2));
			Key(Canvas.CK_DOWN);
			Assert.Contains("商品1/1|库存|销售额|签名海报 Lv.2", Key(Canvas.CK_ENTER));
			Assert.Contains("周边情报1/1|签名海报 Lv.2", Key(Canvas.CK_ENTER));
			Assert.Contains("要升级商品吗？|費用：200万元|是|否", Key(Canvas.CK_ENTER));
			Key(Canvas.CK_RIGHT);
			Key(Canvas.CK_ENTER); // 否: back, nothing paid
			Assert.Equal((49, 5000), (MyFormBase.ModeForm, MyFormBase.Shikin));
			Key(Canvas.CK_ENTER);
			Key(Canvas.CK_ENTER); // 是
			Assert.Equal((67, 4800), (MyFormBase.ModeForm, MyFormBase.Shikin));
			Until(() => MyFormBase.FormTime >= 90);
			int fans = MyFormBase.GoodsNinki[0][0][0] + MyFormBase.GoodsNinkiGrowth[0][0][0];
			Assert.Contains("签名海报的人气变化", Key(Canvas.CK_ENTER)); // an odd level brings fans
			Until(() => MyFormBase.FormUnload == 1);
			Key(Canvas.CK_ENTER);
			Assert.Equal((49, 3, 0, fans), (MyFormBase.ModeForm, MyFormBase.GoodsLevel[0], MyFormBase.GoodsExp[0], (int) MyFormBase.GoodsNinki[0][0][0]));
			Key(SOFT2);
			Key(SOFT2);
		}

		[Fact]
		public void LevelUpIsRefusedWithoutSalesWithoutMoneyAndAtLevelTen()
		{
			MyFormBase.GoodsEnabled[0] = (int) GOODS.SPREAD;
			MyFormBase.GoodsLevel[0] = 1;
			MyFormBase.GoodsExp[0] = 0;
			MainMenu(2);
			Key(Canvas.CK_DOWN);
			Key(Canvas.CK_ENTER);
			Key(Canvas.CK_ENTER);
			Assert.Contains("发售数量不足，等级无法提升", ScoutingTests.Talk(Key(Canvas.CK_ENTER)));
			MyFormBase.GoodsExp[0] = MyFormBase.nextExpTable_[1];
			MyFormBase.Shikin = 10;
			Assert.Contains("资金不足", ScoutingTests.Talk(Key(Canvas.CK_ENTER)));
			MyFormBase.GoodsLevel[0] = 10;
			Assert.Contains("等级无法再继续提升了。", ScoutingTests.Talk(Key(Canvas.CK_ENTER)));
			Assert.Equal((49, 10, 10), (MyFormBase.ModeForm, MyFormBase.GoodsLevel[0], MyFormBase.Shikin));
			Key(SOFT2);
			Key(SOFT2);
		}

		/// <summary>a tap in the middle of the last frame's touch area id</summary>
		private static string TapArea(int id)
		{
			bririlin.unity.surface.TouchComponent c = global::surface.GameView.GetInstance().components_.FindLast(t => t.id == id);
			return ScoutingTests.Tap(c.x_ + c.w_ / 2, c.y_ + c.h_ / 2);
		}

		[Fact]
		public void OrderingGoodsNeedsAnArtistMoneyAndRoomInStock()
		{
			MyFormBase.GoodsEnabled[0] = (int) GOODS.SPREAD;
			MyFormBase.GoodsLevel[0] = 1;
			MyFormBase.GoodsZaiko[0] = 60;
			MyFormBase.ArtistHuman[0] = MyFormBase.ArtistHuman[1] = -1;
			MainMenu(2);
			Key(Canvas.CK_DOWN);
			int cost = MyFormBase.CallGoodsSeisan(0, 40);
			Assert.Contains("用" + cost + "万元订购40个", Key(Canvas.CK_ENTER)); // up to the level's 100
			Assert.Contains("还没有所属的艺人", ScoutingTests.Talk(TapArea(2)));
			int z = 2, h = ScoutingTests.Signed(z);
			MyFormBase.Shikin = cost - 1;
			Assert.Contains("资金不足", ScoutingTests.Talk(TapArea(2)));
			MyFormBase.Shikin = cost;
			Assert.Contains("库存已达上限", TapArea(2));
			Assert.Equal((100, 0), (MyFormBase.GoodsZaiko[0], MyFormBase.Shikin));
			Assert.Contains("库存已达到上限。", ScoutingTests.Talk(TapArea(2)));
			Assert.Equal((45, 1), (MyFormBase.ModeForm, MyFormBase.selectFlag)); // (the order button leaves it set: the live hall list's next enter is skipped)
			MyFormBase.selectFlag = 0;
			Key(SOFT2);
			ScoutingTests.Unsign(h, z, MyFormBase.ZyuminEnabled[z]);
		}

		[Fact]
		public void TheShopsVisitMakesGoodsThatGoOnSaleAndTheArtistsSlotsHoldThem()
		{
			int z = 2, h = ScoutingTests.Signed(z);
			MyFormBase.GoodsEnabled[0] = (int) GOODS.ASIKI; // made at the start, not on sale yet
			MyFormBase.AddEvent(4, 0, 0);
			string visit = ScoutingTests.Play(() => MyFormBase.ModeForm == 53);
			Assert.Contains("南瓜商会", visit);
			Assert.Contains("周边制作|发售价格|制作費|签名海报", Texts());
			int cost = MyFormBase.CallGoodsKaihatu(0);
			Assert.Contains("还需要制作其他的吗？", ScoutingTests.Talk(Key(Canvas.CK_ENTER)));
			Assert.Equal((53, (int) GOODS.SPREAD, 5000 - cost), (MyFormBase.ModeForm, MyFormBase.GoodsEnabled[0], MyFormBase.Shikin));
			ScoutingTests.Talk(Key(SOFT2)); // 非常感谢
			Assert.Equal(0, MyFormBase.ModeForm);
			MainMenu(0);
			Key(Canvas.CK_ENTER); // the artist
			for (int i = 0; i < 4; i++)
			{
				Key(Canvas.CK_DOWN);
			}
			Array.Fill(MyFormBase.ZyuminGoods[z], -1);
			ScoutingTests.Talk(Key(Canvas.CK_ENTER));
			Assert.Contains("的商品更改", Key(0));
			Assert.Contains("选择商品1/1|契合度|库存|销售额|签名海报", Key(Canvas.CK_ENTER));
			Assert.Contains("设置", Key(Canvas.CK_ENTER));
			ScoutingTests.Tap(120, 314); // 设置
			Assert.Equal((65, 0), (MyFormBase.ModeForm, MyFormBase.ZyuminGoods[z][0]));
			Key(SOFT2);
			Key(SOFT2);
			ScoutingTests.Unsign(h, z, MyFormBase.ZyuminEnabled[z]);
		}

		[Fact]
		public void TheGoodsMenusItemListUsesAnItemAndSaysSoWhenNoneIsLeft()
		{
			int z = 2, h = ScoutingTests.Signed(z), drink = MyFormBase.ItemPointIndex[6];
			Array.Clear(MyFormBase.ItemHave);
			MyFormBase.ItemHave[drink] = 1;
			MyFormBase.HumanKiryokuNow[h] = 5;
			MainMenu(2);
			Assert.Contains("道具一览1/1|" + MyFormBase.ItemName[drink], Key(Canvas.CK_ENTER));
			ScoutingTests.Play(() => MyFormBase.ModeForm == 0, Key(Canvas.CK_ENTER));
			Assert.Equal((0, MyFormBase.HumanKiryokuMax[h]), (MyFormBase.ItemHave[drink], MyFormBase.HumanKiryokuNow[h]));
			MainMenu(2);
			Assert.Contains("一个道具都没有。", ScoutingTests.Talk(Key(Canvas.CK_ENTER)));
			ScoutingTests.Unsign(h, z, MyFormBase.ZyuminEnabled[z]);
		}

		[Fact]
		public void TheBandsMembersLevelUpWithIdeasAndAreReplacedForTheirFee()
		{
			MyFormBase.KaishaData = 99;
			MyFormBase.HelpTalk[9] = 1;
			Assert.Contains("伴奏乐队的构成", MainMenu(1));
			int z = MyFormBase.BandZyumin[0], para = MyFormBase.ZyuminParaTuika[z][9];
			Key(Canvas.CK_ENTER);
			Assert.Contains("要提升哪一个能力呢", Key(Canvas.CK_ENTER)); // Lv提升
			Key(Canvas.CK_RIGHT);
			Key(Canvas.CK_RIGHT);
			Key(Canvas.CK_ENTER);
			Assert.Contains("还有多余点数", Key(Canvas.CK_ENTER));
			Key(Canvas.CK_LEFT);
			ScoutingTests.Talk(Key(Canvas.CK_ENTER)); // 是: stop giving points
			Assert.Equal((51, para + 2), (MyFormBase.ModeForm, MyFormBase.ZyuminParaTuika[z][9]));
			Assert.True(MyFormBase.KaishaData < 99);
			Key(Canvas.CK_DOWN);
			Key(Canvas.CK_ENTER); // 替换
			int other = MyFormBase.ZyuminList[1], fee = MyFormBase.ZyuminKeiyaku[other];
			Assert.Contains("签约中|" + MyFormBase.ZyuminName[other], Key(Canvas.CK_DOWN));
			Assert.Contains("用作达成契约", Key(Canvas.CK_ENTER));
			ScoutingTests.Talk(Key(Canvas.CK_ENTER));
			Assert.Equal((51, other, 4, 5000 - fee), (MyFormBase.ModeForm, (int) MyFormBase.BandZyumin[0], (int) MyFormBase.ZyuminEnabled[other], MyFormBase.Shikin));
			Key(SOFT2);
			Key(SOFT2);
		}

		[Fact]
		public void ARetiredArtistJoinsTheNewArtistsUnitWhichIsRenamed()
		{
			MyFormBase.HelpTalk[7] = MyFormBase.HelpTalk[15] = MyFormBase.HelpTalk[16] = 1;
			int old = 3, z = 2;
			MyFormBase.ZyuminIndex = old; // as hiring calls AddHuman
			int h = ScoutingTests.Signed(old);
			MyFormBase.DelHuman(h);
			MyFormBase.ZyuminIndex = z;
			h = ScoutingTests.Signed(z);
			Assert.Contains("组合", MainMenu(1)); // the unit menu comes with the first retirement
			Assert.Contains("『" + MyFormBase.ZyuminName[z] + "全明星』", Key(Canvas.CK_ENTER));
			Assert.Contains("|" + MyFormBase.ZyuminName[old] + "|", Key(Canvas.CK_ENTER)); // the first slot: the retired artists
			Assert.Contains("加入组合", Key(Canvas.CK_ENTER));
			Key(Canvas.CK_ENTER);
			Assert.Equal((75, old), (MyFormBase.ModeForm, MyFormBase.UnitZyumin[h][0]));
			Key(SOFT1); // 改名
			MainPanel.Answers_.Enqueue("闪耀组合");
			Key(Canvas.CK_LEFT);
			Assert.Contains("『闪耀组合』", Key(Canvas.CK_ENTER));
			Key(SOFT2);
			ScoutingTests.Unsign(h, z, MyFormBase.ZyuminEnabled[z]);
			MyFormBase.ZyuminSyogoIndex[old] = -1;
		}
	}
}
