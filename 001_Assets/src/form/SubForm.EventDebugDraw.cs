/*
 * Draws one frame of a family of sub-form screens into g. The screen is picked by comparing the
 * static MyFormBase.ModeForm against a run of separate if blocks, and since none of them changes
 * ModeForm, only the matching block runs. After that come note sprites and optional debug
 * overlays, which run whatever the mode. All state lives in static MyFormBase fields, and the
 * FormTime and KeyAnimeT counters drive every animation through integer division and modulo.
 * Drawing also has effects: mode 75 overwrites ZyuminIndex, modes 60 and 61 set FormUnload, and
 * mode 61 plays a sound and sets ChosenBomb on one exact tick. Touch areas are registered with
 * surface.GameView.AddTouch while drawing, most tagged 65536*2 plus a row or slot index.
 */
using bririlin.unity.ui;
using bririlin.unity.surface;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Takes the Graphics target for the frame. The one font read below is resized in place in
		/// several modes, and each size-10 change is set back to size 0 before the next normal
		/// text.
		/// </summary>
		private void _draw9(Graphics g)
		{
			int i;
			int j;
			int tmp;
			int x;
			int y;
			Font font;
			// This font object is the one later resized with SetSize and measured with
			// StringWidth. Leaving it at size 10 would change both later text and the
			// line-centring widths in modes 62 and 83.
			font = g.GetFont((Font)null);
			// Ability allocation screen for ZyuminIndex. Each row shows the value it would reach
			// (stored parameter plus pending BandUpParaNow) at x 157, and the pending amount alone
			// at x 203.
			if(MyFormBase.ModeForm == 55)
			{
				MyFormBase.DrawWindow(g,220,170,11,MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] + "     升级");
				MyFormBase.DrawBox(g,17,85,225,179);
				// EventGChange is called before imgEvent is drawn, so the picture drawn comes from
				// the sheet state it sets.
				MyFormBase.EventGChange(4,5);
				g.DrawImage(MyFormBase.imgEvent,24,93,0,0,48,78);
				int height = 0;
				// Grows 2 pixels per FormTime tick and stops at 12. For example, FormTime 3 gives
				// 6 pixels drawn from y 109, because the top moves up by half the height to stay
				// centred on y 112.
				height = MyFormBase.FormTime * 2;
				if(height > 12)
				{
					height = 12;
				}
				// The bar is left out once FormUnload is 1.
				if(MyFormBase.FormUnload != 1)
				{
					g.DrawImage(MyFormBase.imgMain,22,(112 - height / 2),0,214,52,height);
				}
				g.SetColor(30,30,30);
				g.DrawString("要提升哪一个能力呢",120,70,2);
				// StatusY 0 to 3 selects one of the four ability rows; the formula gives y 94 for
				// row 0 and y 160 for row 3, 22 pixels apart. Any value of 4 or more highlights
				// the bottom button instead, with a cursor that shifts one pixel every 6 ticks.
				if(MyFormBase.StatusY < 4)
				{
					g.SetColor(255,179,207);
					g.FillRect(132,(92 + 22 * (1 + MyFormBase.StatusY) - 8 - 12),33,14);
				}
				else
				{
					g.SetColor(255,179,207);
					g.FillRect(88,197,64,14);
					g.DrawImage(MyFormBase.imgMain,(148 + MyFormBase.KeyAnimeT / 6 % 2),200,66,0,16,10);
				}
				// The bottom button's touch value is 65536*2+4, one past the last row index 3, so
				// it lines up with StatusY 4, which highlights that button.
				surface.GameView.AddTouch(g,3,88,197,64,14,65536 * 2 + 4);
				g.SetColor(60,100,200);
				// lvupFlag chooses the label of the first row and which stored parameter that row
				// shows: 9 when it is 0, 2 otherwise. Rows two to four always read parameters 10,
				// 4 and 5.
				if(MyFormBase.lvupFlag == 0)
				{
					g.DrawString("演奏",92,94);
				}
				else
				{
					g.DrawString("舞蹈",92,94);
				}
				g.DrawString("胆量",92,116);
				// Style 2 marks a row with a pending increase. It is reset to 0 before each row,
				// so one row's state never carries into the next.
				int style = 0;
				style = 0;
				if(MyFormBase.BandUpParaNow[0] > 0)
				{
					style = 2;
				}
				if(MyFormBase.lvupFlag == 0)
				{
					MyFormBase.DrawYen(g,157,96,MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminIndex,9) + MyFormBase.BandUpParaNow[0],0,1,style);
				}
				else
				{
					MyFormBase.DrawYen(g,157,96,MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminIndex,2) + MyFormBase.BandUpParaNow[0],0,1,style);
				}
				MyFormBase.DrawYen(g,203,96,MyFormBase.BandUpParaNow[0],2,1,style);
				style = 0;
				if(MyFormBase.BandUpParaNow[1] > 0)
				{
					style = 2;
				}
				MyFormBase.DrawYen(g,157,118,MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminIndex,10) + MyFormBase.BandUpParaNow[1],0,1,style);
				MyFormBase.DrawYen(g,203,118,MyFormBase.BandUpParaNow[1],2,1,style);
				// Left and right arrow touch areas for the four rows. i runs from 2 to 5 so that
				// i-2 gives row 0 to 3 in both the y formula (96 for row 0) and the value
				// 65536*2+(i-2). The left arrow's extended value is 65536+16 and the right's
				// 65536+18, and both arrows shift outward by one pixel on alternate 6-tick
				// periods.
				i = 2;
				while(i < 6)
				{
					surface.GameView.AddTouch(g,28,124 - MyFormBase.KeyAnimeT / 6 % 2,92 + 22 * (1 + i - 2) - 8 - 10,0,8,(65536 * 2) + (i - 2),TouchOption.Create().ExtendValues(65536 + 16).Margin(55,25,15,15));
					surface.GameView.AddTouch(g,27,169 + MyFormBase.KeyAnimeT / 6 % 2,92 + 22 * (1 + i - 2) - 8 - 10,0,8,(65536 * 2) + (i - 2),TouchOption.Create().ExtendValues(65536 + 16 + 2).Margin(25,55,15,15));
					i++;
				}
				// Rows three and four. Here i (4 and 5) indexes ParaName and the stored parameter
				// directly, i-4+2 maps to BandUpParaNow slots 2 and 3, and i-4+3 maps to row
				// positions 3 and 4.
				i = 4;
				while(i < 6)
				{
					style = 0;
					if(MyFormBase.BandUpParaNow[i - 4 + 2] > 0)
					{
						style = 2;
					}
					g.DrawString(MyFormBase.ParaName[i] + "",92,(92 + 22 * (i - 4 + 3) - 8 - 12));
					MyFormBase.DrawYen(g,157,(92 + 22 * (i - 4 + 3) - 8 - 10),MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminIndex,i) + MyFormBase.BandUpParaNow[i - 4 + 2],0,1,style);
					MyFormBase.DrawYen(g,203,(92 + 22 * (i - 4 + 3) - 8 - 10),MyFormBase.BandUpParaNow[i - 4 + 2],2,1,style);
					i++;
				}
				// Face 3 shows for the 4 ticks in which KeyAnimeT/4 is a multiple of 21, that is
				// once every 84 ticks.
				int face = 0;
				if(MyFormBase.KeyAnimeT / 4 % 21 == 0)
				{
					face = 3;
				}
				int jump = 0;
				// Vertical lift per FormTime tick: it rises one pixel a tick up to 7, holds, then
				// falls back to 0 in two-tick steps. FormTime 9 gives 7.
				int[] jumpTable = new int[]
				{
					0,
					1,
					2,
					3,
					4,
					5,
					6,
					7,
					7,
					7,
					6,
					6,
					5,
					5,
					4,
					4,
					3,
					3,
					2,
					2,
					1,
					1,
					0
				};
				j = MyFormBase.FormTime;
				// Clamping to the last entry keeps the lift at 0 for any FormTime past 22, instead
				// of indexing beyond the table.
				if(j >= jumpTable.Length)
				{
					j = jumpTable.Length - 1;
				}
				jump = jumpTable[j];
				// BandIndex 0 to 2 chooses the pose and overlay. Values 0 and 2 swap poses 3 and
				// 28 every 15 ticks and differ only in the overlay's source rows. Value 1 moves
				// the figure up one pixel every 5 ticks and draws a larger fixed overlay. The
				// overlay appears only when lvupFlag is 0, and any other BandIndex draws no
				// figure.
				if(MyFormBase.BandIndex == 0)
				{
					if(MyFormBase.FormTime / 15 % 2 == 0)
					{
						MyFormBase.DrawHuman(g,40,130,MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex],3,0,face,0,jump);
						if(MyFormBase.lvupFlag == 0)
						{
							g.DrawImage(MyFormBase.imgMain,38,(145 - jump),131,196,23,10);
						}
					}
					else
					{
						MyFormBase.DrawHuman(g,40,130,MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex],28,0,face,0,jump);
						if(MyFormBase.lvupFlag == 0)
						{
							g.DrawImage(MyFormBase.imgMain,38,(146 - jump),131,206,23,10);
						}
					}
				}
				else if(MyFormBase.BandIndex == 1)
				{
					MyFormBase.DrawHuman(g,40,(130 - MyFormBase.FormTime / 5 % 2),MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex],3,0,face,0,jump);
					if(MyFormBase.lvupFlag == 0)
					{
						g.DrawImage(MyFormBase.imgMain,26,138,197,101 + 27 * (MyFormBase.FormTime / 5 % 2),43,27);
					}
				}
				else if(MyFormBase.BandIndex == 2)
				{
					if(MyFormBase.FormTime / 15 % 2 == 0)
					{
						MyFormBase.DrawHuman(g,40,130,MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex],3,0,face,0,jump);
						if(MyFormBase.lvupFlag == 0)
						{
							g.DrawImage(MyFormBase.imgMain,38,(145 - jump),131,216,23,10);
						}
					}
					else
					{
						MyFormBase.DrawHuman(g,40,130,MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex],28,0,face,0,jump);
						if(MyFormBase.lvupFlag == 0)
						{
							g.DrawImage(MyFormBase.imgMain,38,(146 - jump),131,226,23,10);
						}
					}
				}
				// For the first 48 ticks a sprite cycles through four 24-pixel frames, one every 4
				// ticks. For example, FormTime 13 gives frame 3 from source x 213.
				if(MyFormBase.FormTime < 48)
				{
					g.DrawImage(MyFormBase.imgInterface,36,125,141 + 24 * (MyFormBase.FormTime / 4 % 4),143,24,32);
				}
				g.SetColor(60,100,200);
				g.DrawString("分配能力点",42,182);
				// Remaining points are drawn as one or two digits from imgNum, 10 source pixels
				// per digit. For example, 27 reads source x 20 and then 70. Values under 10 draw
				// only the ones digit at x 188, and values over 99 show just their last two
				// digits.
				if(MyFormBase.BandUpParaMax >= 10)
				{
					g.DrawImage(MyFormBase.imgNum,178,183,0 + 10 * (MyFormBase.BandUpParaMax / 10 % 10),0,10,11);
				}
				g.DrawImage(MyFormBase.imgNum,188,183,0 + 10 * (MyFormBase.BandUpParaMax % 10),0,10,11);
				g.SetColor(30,30,30);
				g.DrawString("结束",120,198,2);
			}
			// Scrollable list of up to six entries starting at FormY. Each row reads an index from
			// List and then uses it for both the name array and the cost array. Rows at or past
			// ListMax stay blank.
			if(MyFormBase.ModeForm == 56)
			{
				MyFormBase.DrawWindow(g,220,170,11,"宣传活动");
				MyFormBase.DrawScrollBarY(g,219,86,107,6,MyFormBase.FormY,MyFormBase.ZyuminListMax);
				MyFormBase.DrawBox(g,17,85,219,195);
				g.SetColor(60,100,200);
				g.DrawString("宣传方法",28,70);
				g.DrawString("费用",200,70,4);
				g.DrawString("事务所知名度和粉丝数上升",120,198,2);
				g.SetColor(255,179,207);
				// Highlight and cursor follow StatusY, counted from FormY. StatusY 2 puts the bar
				// at y 125 and that row's text at y 126.
				g.FillRect(24,(106 + 16 * MyFormBase.StatusY - 13),189,14);
				g.DrawImage(MyFormBase.imgMain,(212 + MyFormBase.KeyAnimeT / 6 % 2),(106 + 16 * MyFormBase.StatusY - 10),66,0,16,10);
				i = 0;
				while(i < 6)
				{
					if(MyFormBase.FormY + i < MyFormBase.ListMax)
					{
						g.SetColor(30,30,30);
						g.DrawString(MyFormBase.SendenName[MyFormBase.List[MyFormBase.FormY + i]],28,(106 + 16 * i - 12));
						g.DrawString(MyFormBase.Unit(MyFormBase.SendenHiyou[MyFormBase.List[MyFormBase.FormY + i]]) + "万",212,(106 + 16 * i - 12),4);
					}
					i++;
				}
			}
			// Band overview: the three members in BandZyumin appear as figures in the picture
			// above a table with four parameters each.
			if(MyFormBase.ModeForm == 57)
			{
				// Parameter numbers for the four table columns, which are drawn at x 124, 154, 184
				// and 214.
				int[] paraIndex = new int[]
				{
					9,
					10,
					4,
					5
				};
				MyFormBase.EventGChange(1,1);
				MyFormBase.DrawWindow(g,220,170,11,"伴奏乐队的构成");
				MyFormBase.DrawBox(g,17,69,224,211);
				// The clip keeps the 240x100 background inside the picture area of the box. The
				// full 240x240 clip comes back right after, so the table is not cut off.
				g.SetClip(19,71,203,65);
				g.DrawImage(MyFormBase.imgEvent,0,58,0,75,240,100);
				g.SetClip(0,0,240,240);
				g.SetColor(60,100,200);
				g.DrawString("演奏 胆量 作词 作曲",100,142);
				g.SetColor(255,179,207);
				// Table rows start at row slot 4, so member 0 gets the bar at y 157 and its text
				// at y 158. StatusY selects the member.
				g.FillRect(24,(106 + 16 * (4 + MyFormBase.StatusY) - 13),192,14);
				g.DrawImage(MyFormBase.imgMain,(215 + MyFormBase.KeyAnimeT / 6 % 2),(106 + 16 * (4 + MyFormBase.StatusY) - 10),66,0,16,10);
				g.SetColor(30,30,30);
				i = 0;
				while(i < 3)
				{
					g.DrawString(MyFormBase.ZyuminName[MyFormBase.BandZyumin[i]] + "",28,(106 + 16 * (4 + i) - 12));
					j = 0;
					while(j < 4)
					{
						MyFormBase.DrawYen(g,124 + 30 * j,(106 + 16 * (4 + i) - 10),MyFormBase.CallZyuminParaNow(MyFormBase.BandZyumin[i],paraIndex[j]),0,1);
						j++;
					}
					// Each member gets two touch areas with the same value 65536*2+i: its table
					// row, and its 60-pixel-wide column in the picture starting at x 28+60*i.
					surface.GameView.AddTouch(g,11,24,106 + 16 * (4 + i) - 13 - 1,192,16,65536 * 2 + (i),TouchOption.Create().Margin(20,20,0,0));
					surface.GameView.AddTouch(g,3,28 + 60 * i,58,60,70,65536 * 2 + (i));
					i++;
				}
				// The speech bubble appears over the figure selected by StatusY. Each bubble is
				// drawn just before its figure, in member order 0, 1, 2.
				if(MyFormBase.StatusY == 0)
				{
					MyFormBase.DrawFuki2(g,58,69,37);
				}
				if(MyFormBase.FormTime / 15 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,50,90,MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[0]],3);
					g.DrawImage(MyFormBase.imgMain,48,105,131,196,23,10);
				}
				else
				{
					MyFormBase.DrawHuman(g,50,90,MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[0]],28);
					g.DrawImage(MyFormBase.imgMain,48,106,131,206,23,10);
				}
				if(MyFormBase.StatusY == 1)
				{
					MyFormBase.DrawFuki2(g,118,59,37);
				}
				MyFormBase.DrawHuman(g,110,96 - MyFormBase.FormTime / 5 % 2 - 16,MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[1]],3);
				g.DrawImage(MyFormBase.imgMain,96,88,197,101 + 27 * (MyFormBase.FormTime / 5 % 2),43,27);
				if(MyFormBase.StatusY == 2)
				{
					MyFormBase.DrawFuki2(g,178,69,37);
				}
				if(MyFormBase.FormTime / 15 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,170,90,MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[2]],3);
					g.DrawImage(MyFormBase.imgMain,168,105,131,216,23,10);
				}
				else
				{
					MyFormBase.DrawHuman(g,170,90,MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[2]],28);
					g.DrawImage(MyFormBase.imgMain,168,106,131,226,23,10);
				}
			}
			// Unit screen for HumanIndex. It sums four parameters over the whole unit and shows up
			// to five figure slots around a centre slot.
			if(MyFormBase.ModeForm == 75)
			{
				// Overwrites the shared ZyuminIndex every frame with this unit's centre member.
				// The totals below add it, and it stays set after the frame.
				MyFormBase.ZyuminIndex = MyFormBase.HumanZyumin[MyFormBase.HumanIndex];
				int[] paraIndex = new int[]
				{
					9,
					10,
					4,
					5
				};
				MyFormBase.DrawWindow(g,220,170,11,"『" + MyFormBase.UnitName[MyFormBase.HumanIndex] + "』");
				// offset is 0, so every y here is its literal value. Changing it would move the
				// box, picture, heading, figures and touch areas together, but not the totals
				// grid.
				int offset = 0;
				MyFormBase.DrawBox(g,17,69 + offset,224,211 + offset);
				g.SetClip(19,71 + offset,203,81);
				MyFormBase.EventGChange(1,3);
				g.DrawImage(MyFormBase.imgEvent,0,66 + offset,0,75,240,100);
				g.SetClip(0,0,240,240);
				g.SetColor(60,100,200);
				g.DrawString("组合全员数据",120,158 + offset,2);
				g.SetColor(60,100,200);
				i = 0;
				// Totals for parameters 0 to 3. Unit slots holding -1 are skipped, then the centre
				// member is added once. i/2 and i%2 lay the totals out as a 2x2 grid, so i 0 to 3
				// land at (45,174), (45,190), (133,174) and (133,190).
				while(i < 4)
				{
					int total = 0;
					j = 0;
					while(j < MyFormBase.UnitZyumin[MyFormBase.HumanIndex].Length)
					{
						if(MyFormBase.UnitZyumin[MyFormBase.HumanIndex][j] != -1)
						{
							total += MyFormBase.CallZyuminParaNow(MyFormBase.UnitZyumin[MyFormBase.HumanIndex][j],i);
						}
						j++;
					}
					total += MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminIndex,i);
					g.DrawString(MyFormBase.ParaName[i] + "",45 + 88 * (i / 2),174 + 16 * (i % 2));
					MyFormBase.DrawYen(g,107 + 88 * (i / 2),(176 + 16 * (i % 2)),total,0,1);
					i++;
				}
				int baseX = 35;
				int stepX = 38;
				// One y per slot, so the loop below needs UnitZyumin[HumanIndex].Length + 1 to be
				// at most 5. Slot x is 35+38*j, giving 35, 73, 111, 149 and 187, and the centre
				// slot sits lowest at y 102.
				int[] baseY = new int[]
				{
					94,
					97,
					102,
					97,
					94
				};
				j = 0;
				// Slot 2 is the centre member. Other slots map to UnitZyumin through j<2 ? j :
				// j-1, so slot 3 reads member 2 and slot 4 reads member 3. An empty slot draws
				// only a small floor mark 28 pixels lower. Poses swap every 15 ticks between 3 and
				// a slot-dependent second frame: 24 for the centre, 27 for end slots 0 and 4, and
				// 23 for the rest.
				while(j < MyFormBase.UnitZyumin[MyFormBase.HumanIndex].Length + 1)
				{
					if(MyFormBase.FormTime / 15 % 2 == 0)
					{
						if(j == 2 && MyFormBase.HumanZyumin[MyFormBase.HumanIndex] != -1)
						{
							MyFormBase.DrawHuman(g,baseX + stepX * j,(baseY[j] + offset),MyFormBase.ZyuminGraph[MyFormBase.HumanZyumin[MyFormBase.HumanIndex]],3);
						}
						else if(MyFormBase.UnitZyumin[MyFormBase.HumanIndex][j < 2 ? j : j - 1] == -1 || j == 2 && MyFormBase.HumanZyumin[0] == -1)
						{
							g.DrawImage(MyFormBase.imgMain,(baseX + stepX * j),(baseY[j] + offset + 28),101,6,14,2);
						}
						else if(j == 0 || j == 4)
						{
							MyFormBase.DrawHuman(g,baseX + stepX * j,(baseY[j] + offset),MyFormBase.ZyuminGraph[MyFormBase.UnitZyumin[MyFormBase.HumanIndex][j < 2 ? j : j - 1]],3);
						}
						else
						{
							MyFormBase.DrawHuman(g,baseX + stepX * j,(baseY[j] + offset),MyFormBase.ZyuminGraph[MyFormBase.UnitZyumin[MyFormBase.HumanIndex][j < 2 ? j : j - 1]],3);
						}
					}
					else if(j == 2 && MyFormBase.HumanZyumin[MyFormBase.HumanIndex] != -1)
					{
						MyFormBase.DrawHuman(g,baseX + stepX * j,(baseY[j] + offset),MyFormBase.ZyuminGraph[MyFormBase.HumanZyumin[MyFormBase.HumanIndex]],24);
					}
					else if(MyFormBase.UnitZyumin[MyFormBase.HumanIndex][j < 2 ? j : j - 1] == -1 || j == 2 && MyFormBase.HumanZyumin[0] == -1)
					{
						g.DrawImage(MyFormBase.imgMain,(baseX + stepX * j),(baseY[j] + offset + 28),101,6,14,2);
					}
					else if(j == 0 || j == 4)
					{
						MyFormBase.DrawHuman(g,baseX + stepX * j,(baseY[j] + offset),MyFormBase.ZyuminGraph[MyFormBase.UnitZyumin[MyFormBase.HumanIndex][j < 2 ? j : j - 1]],27);
					}
					else
					{
						MyFormBase.DrawHuman(g,baseX + stepX * j,(baseY[j] + offset),MyFormBase.ZyuminGraph[MyFormBase.UnitZyumin[MyFormBase.HumanIndex][j < 2 ? j : j - 1]],23);
					}
					// The centre slot gets no touch area. The others carry 65536*2 plus the member
					// index, so touching slot 3 sends index 2.
					if(j != 2)
					{
						surface.GameView.AddTouch(g,3,28 + 38 * j,78 + offset,30,70,65536 * 2 + ((j < 2 ? j : j - 1)));
					}
					j++;
				}
				// The cursor skips the centre slot. UnitStatusX 0 and 1 map to slots 0 and 1,
				// while 2 and 3 add 38 pixels and read baseY one entry further along. UnitStatusX
				// 2 gives x 166 plus the one-pixel shift, and y baseY[3]+15 = 112.
				g.DrawImage(MyFormBase.imgMain,(MyFormBase.UnitStatusX < 2 ? 0 : 38) + 52 + MyFormBase.UnitStatusX * stepX + MyFormBase.KeyAnimeT / 6 % 2,(baseY[MyFormBase.UnitStatusX + (MyFormBase.UnitStatusX < 2 ? 0 : 1)] + 15),66,0,16,10);
			}
			// Paged member picker with six rows per page. The title shows FormX+1 over
			// (ListMax-1)/6+1 pages, so ListMax 13 gives 3 pages. Page arrow touch areas are added
			// only when there are two or more pages.
			if(MyFormBase.ModeForm == 76)
			{
				MyFormBase.DrawWindow(g,220,182,11,"参与成员" + (MyFormBase.FormX + 1) + "/" + ((MyFormBase.ListMax - 1) / 6 + 1));
				MyFormBase.DrawBox(g,17,79,224,201);
				if((MyFormBase.ListMax - 1) / 6 + 1 >= 2)
				{
					surface.GameView.AddTouch(g,1,24 - MyFormBase.KeyAnimeT / 4 % 3,47,apdat_.resCom_.seb[0],3,16);
					surface.GameView.AddTouch(g,1,216 + MyFormBase.KeyAnimeT / 4 % 3,47,apdat_.resCom_.seb[0],1,18);
				}
				g.SetColor(60,100,200);
				// Column headers use size 10. The size goes back to 0 before any row text, so
				// names and values keep the normal size.
				font.SetSize(10,true);
				g.SetFont(font);
				g.DrawString(MyFormBase.ParaName[0],140,64,4);
				g.DrawString(MyFormBase.ParaName[1],165,64,4);
				g.DrawString(MyFormBase.ParaName[2],190,64,4);
				g.DrawString(MyFormBase.ParaName[3],215,64,4);
				font.SetSize(0,true);
				g.SetFont(font);
				g.SetColor(255,179,207);
				// Highlight for StatusY on the current page. For example, row 2 puts the bar at y
				// 123.
				g.FillRect(44,(88 + 18 * MyFormBase.StatusY - 1),174,16);
				g.DrawImage(MyFormBase.imgMain,(215 + MyFormBase.KeyAnimeT / 6 % 2),(88 + 18 * MyFormBase.StatusY + 3),66,0,16,10);
				int[] paraIndex = new int[]
				{
					0,
					1,
					2,
					3
				};
				i = 0;
				while(i < 6)
				{
					// Rows past ListMax on the last page stay empty, but their touch area is still
					// added below.
					if(MyFormBase.FormX * 6 + i < MyFormBase.ListMax)
					{
						int zyumin = MyFormBase.List[MyFormBase.FormX * 6 + i];
						// A UnitCheck result other than -1 adds a marker sprite and moves the
						// figure from x 26 to x 28.
						if(UnitCheck(zyumin) != -1)
						{
							g.DrawImage(MyFormBase.imgMain,19,(97 + 18 * i - 2 - 5),192,76,11,12);
						}
						// Clips to this row's 23-pixel band so a figure cannot spill into
						// neighbouring rows. ClearClip ends the clip before the text.
						g.SetClip(2,(80 + i * 18),240,23);
						int lift = 0;
						if(UnitCheck(zyumin) != -1)
						{
							MyFormBase.DrawHuman(g,28,94 + 18 * i - 2 - 5 - lift,MyFormBase.ZyuminGraph[zyumin],3);
						}
						else
						{
							MyFormBase.DrawHuman(g,26,94 + 18 * i - 2 - 5 - lift,MyFormBase.ZyuminGraph[zyumin],3);
						}
						g.ClearClip();
						g.SetColor(30,30,30);
						g.DrawString(MyFormBase.ZyuminName[zyumin],48,(88 + 18 * i + 2));
						j = 0;
						while(j < 4)
						{
							// The y formula 18+18*(4+i) reduces to 90+18*i, the same line as the
							// name. Columns are 25 pixels apart, from x 138 to 213.
							g.DrawString(MyFormBase.CallZyuminParaNow(zyumin,paraIndex[j]) + "",138 + 25 * j,(18 + 18 * (4 + i)),4);
							j++;
						}
					}
					// The touch y reduces to 87+18*i, which matches the highlight bar for the same
					// row.
					surface.GameView.AddTouch(g,3,24,96 + 18 * (4 + i) - 81,192,16,65536 * 2 + (i));
					i++;
				}
			}
			// Same list layout as the 56 block, reading the same name and cost arrays through
			// List.
			if(MyFormBase.ModeForm == 58)
			{
				MyFormBase.DrawWindow(g,220,170,11,"宣传活动");
				MyFormBase.DrawScrollBarY(g,219,86,107,6,MyFormBase.FormY,MyFormBase.ZyuminListMax);
				MyFormBase.DrawBox(g,17,85,219,195);
				g.SetColor(60,100,200);
				g.DrawString("宣传方法",28,70);
				g.DrawString("费用",200,70,4);
				g.DrawString("事务所知名度和粉丝数上升",120,198,2);
				g.SetColor(255,179,207);
				g.FillRect(24,(106 + 16 * MyFormBase.StatusY - 13),189,14);
				g.DrawImage(MyFormBase.imgMain,(212 + MyFormBase.KeyAnimeT / 6 % 2),(106 + 16 * MyFormBase.StatusY - 10),66,0,16,10);
				i = 0;
				while(i < 6)
				{
					if(MyFormBase.FormY + i < MyFormBase.ListMax)
					{
						g.SetColor(30,30,30);
						g.DrawString(MyFormBase.SendenName[MyFormBase.List[MyFormBase.FormY + i]],28,(106 + 16 * i - 12));
						g.DrawString(MyFormBase.Unit(MyFormBase.SendenHiyou[MyFormBase.List[MyFormBase.FormY + i]]) + "万",212,(106 + 16 * i - 12),4);
					}
					i++;
				}
			}
			// Text is revealed downward by a growing clip. reveal rises 3 pixels per tick and caps
			// at 135 at FormTime 45, the same tick at which FormUnload becomes 1.
			if(MyFormBase.ModeForm == 60)
			{
				MyFormBase.DrawWindow(g,220,170,11,"达成点数的计算");
				MyFormBase.DrawBox(g,17,85,219,194);
				MyFormBase.DrawScrollBarY(g,219,86,106,1,0,1);
				int reveal = 0;
				reveal = MyFormBase.FormTime * 3;
				if(reveal >= 135)
				{
					reveal = 135;
					MyFormBase.FormUnload = 1;
				}
				g.SetColor(60,100,200);
				g.DrawString("点数计算 其一",120,70,2);
				g.SetClip(0,92,240,reveal);
				g.SetColor(60,100,200);
				g.DrawString("このｴﾝﾃﾞｨﾝｸﾞ画面は",120,126,2);
				g.DrawString("仮実装のものです!!",120,142,2);
				g.SetColor(159,189,255);
				g.FillRect(136,197,76,14);
				g.DrawImage(MyFormBase.imgMain,(210 + MyFormBase.KeyAnimeT / 6 % 2),199,66,0,16,10);
				g.SetColor(30,30,30);
				g.DrawString("辛苦了",138,198);
				// Restores the full clip so later drawing, including the note sprites at the end,
				// is not cut.
				g.SetClip(0,0,240,240);
			}
			// Three stages chosen by FormPageNow and ChosenTime: a two-option choice, an input of
			// ChosenData with its success rate, and a progress and result stage.
			if(MyFormBase.ModeForm == 61)
			{
				MyFormBase.DrawWindow(g,220,154,11,MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] + " ");
				MyFormBase.DrawBox(g,17,93,224,187);
				MyFormBase.EventGChange(4,5);
				g.DrawImage(MyFormBase.imgEvent,24,101,0,0,48,78);
				// anime alternates between 3 and 30 every 12 ticks. face 3 shows for 4 ticks out
				// of every 84.
				int anime = 3 + 27 * (MyFormBase.FormTime / 12 % 2);
				int face = 0;
				if(MyFormBase.FormTime / 4 % 21 == 0)
				{
					face = 3;
				}
				g.SetColor(60,100,200);
				g.DrawString("开发新周边",120,78,2);
				// On page 0, StatusX 0 or 1 moves the highlight by 60 pixels, to x 70 or x 130.
				if(MyFormBase.FormPageNow == 0)
				{
					g.SetColor(159,189,255);
					g.FillRect(70 + 60 * MyFormBase.StatusX,190,40,14);
					g.DrawImage(MyFormBase.imgMain,108 + 60 * MyFormBase.StatusX - 1 + MyFormBase.KeyAnimeT / 6 % 2,193,66,0,16,10);
					g.SetColor(30,30,30);
					g.DrawString(" 是 　　　否",120,191,2);
				}
				else if(MyFormBase.FormPageNow == 1 && MyFormBase.ChosenTime == 0)
				{
					g.SetColor(60,100,200);
					g.DrawString("使用创意点",130,100);
					g.DrawString("成功率",130,148);
					g.SetColor(30,30,30);
					// A rate of 20 or less turns red, 80 or more turns blue, and anything between
					// stays dark.
					if(MyFormBase.ChosenSuccessPer <= 20)
					{
						g.SetColor(255,30,30);
					}
					else if(MyFormBase.ChosenSuccessPer >= 80)
					{
						g.SetColor(30,30,255);
					}
					g.DrawString(MyFormBase.ChosenSuccessPer + "%",208,148,4);
					g.DrawImage(MyFormBase.imgMain,130,121,80,68,16,16);
					x = 166;
					y = 136;
					g.DrawImage(MyFormBase.imgMain,(x - 9 - MyFormBase.KeyAnimeT / 6 % 2),(y + 2 - 12),20,0,4,8);
					g.DrawImage(MyFormBase.imgMain,(x + 30 + MyFormBase.KeyAnimeT / 6 % 2),(y + 2 - 12),16,0,4,8);
					g.SetColor(159,189,255);
					// StatusX selects the digit being edited: 0 highlights the ones digit at x
					// 184, and 2 highlights the hundreds digit at x 164.
					g.FillRect((x + 10 * (2 - MyFormBase.StatusX) - 2),(y - 12 - 1),9,14);
					g.SetColor(30,30,30);
					// Three digits are drawn right to left at x+20, x+10 and x. Leading digits are
					// hidden by the /100%100 and /10%100 tests, so 7 shows one digit, and 45 shows
					// 4 at x+10 and 5 at x+20.
					if(MyFormBase.ChosenData / 100 % 100 > 0)
					{
						g.DrawString(MyFormBase.ChosenData / 100 % 10 + "",x,(y - 12));
					}
					if(MyFormBase.ChosenData / 10 % 100 > 0)
					{
						g.DrawString(MyFormBase.ChosenData / 10 % 10 + "",x + 10,(y - 12));
					}
					g.DrawString(MyFormBase.ChosenData / 1 % 10 + "",x + 20,(y - 12));
					g.SetColor(30,30,30);
					g.DrawString("挑战开始",120,191,2);
				}
				else
				{
					// progress is (ChosenTime-1)*2 clamped to 0..100 and is full at ChosenTime 51;
					// for example, 26 gives 50. The result phase counts from there: at ChosenTime
					// 72 the outcome appears, and on that single tick the sound plays and a
					// failure sets ChosenBomb to 1. From tick 82, FormUnload is set.
					int progress = 0;
					int elapsed = 0;
					elapsed = MyFormBase.ChosenTime - 1;
					progress = elapsed * 2;
					if(progress < 0)
					{
						progress = 0;
					}
					if(progress > 100)
					{
						progress = 100;
					}
					if(MyFormBase.FormPageNow <= 2)
					{
						MyFormBase.DrawProcess(g,138,122,60,progress,100,1);
					}
					// Pages up to 1 show success or failure according to ChosenSuccessOK. Page 2
					// shows only a closing label, on the same 21 and 31 tick thresholds.
					if(MyFormBase.FormPageNow <= 1)
					{
						if(MyFormBase.ChosenTime - 51 >= 21)
						{
							if(MyFormBase.ChosenSuccessOK == 0)
							{
								if(MyFormBase.ChosenTime - 51 == 21)
								{
									SoundPlay(1,6);
									MyFormBase.ChosenBomb = 1;
								}
								g.SetColor(255,30,30);
								g.DrawString("失败",164,128,2);
							}
							else
							{
								if(MyFormBase.ChosenTime - 51 == 21)
								{
									SoundPlay(1,0);
								}
								g.SetColor(30,30,255);
								g.DrawString("成功!!",164,128,2);
							}
						}
						else
						{
							g.SetColor(60,100,200);
							g.DrawString("  挑战中",120,191,2);
						}
						if(MyFormBase.ChosenTime - 51 >= 31)
						{
							MyFormBase.FormUnload = 1;
						}
					}
					else if(MyFormBase.FormPageNow == 2)
					{
						if(MyFormBase.ChosenTime - 51 >= 21)
						{
							g.SetColor(30,30,255);
							g.DrawString("结束！！",164,132,2);
						}
						if(MyFormBase.ChosenTime - 51 >= 31)
						{
							MyFormBase.FormUnload = 1;
						}
					}
					// A continue mark blinks every 6 ticks once FormUnload is 1.
					if(MyFormBase.FormUnload == 1)
					{
						if(MyFormBase.KeyAnimeT / 6 % 2 == 0)
						{
							g.DrawImage(MyFormBase.imgMain,210,203,60,0,6,3);
						}
					}
				}
				// The figure is drawn last, on top of the box, using the fire value of HumanIndex.
				MyFormBase.DrawHuman(g,40,138,MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex],anime,MyFormBase.HumanFire[MyFormBase.HumanIndex],face);
			}
			// Event scene, drawn in this order: picture, optional crowd, figures sorted by depth,
			// their speech bubbles, then up to three dialogue lines from KaiwaLine.
			if(MyFormBase.ModeForm == 62)
			{
				MyFormBase.DrawWindow(g,220,176,11,"事件");
				MyFormBase.DrawBox(g,17,66,223,212);
				g.SetClip(30,72,180,80);
				g.DrawImage(MyFormBase.imgEvent,30,72,0,0,180,80);
				// SceneMode 8 adds a row of 11 fixed figures at x 31 to 191 and a foreground strip
				// over them. Three bubbles follow SceneTimeNow windows 20-50, 40-70 and 70-100,
				// which overlap at the edges, so two show at once from 40 to 50 and at 70.
				if(MyFormBase.SceneMode == 8)
				{
					int[] crowd = new int[]
					{
						0,
						2,
						6,
						5,
						14,
						20,
						21,
						17,
						29,
						31,
						7
					};
					i = 0;
					while(i < 11)
					{
						MyFormBase.DrawHuman(g,31 + 16 * i,90,crowd[i],3);
						i++;
					}
					g.DrawImage(MyFormBase.imgEvent,30,100,0,80,180,23);
					if(MyFormBase.SceneTimeNow >= 20 && MyFormBase.SceneTimeNow <= 50)
					{
						MyFormBase.DrawFuki2(g,102,70,16);
					}
					if(MyFormBase.SceneTimeNow >= 40 && MyFormBase.SceneTimeNow <= 70)
					{
						MyFormBase.DrawFuki2(g,160,70,17);
					}
					if(MyFormBase.SceneTimeNow >= 70 && MyFormBase.SceneTimeNow <= 100)
					{
						MyFormBase.DrawFuki2(g,70,70,18);
					}
				}
				// order is sized by HumanSceneX.Length, so HumanSceneMax must not exceed it. The
				// insertion sort orders indices by HumanSceneY ascending. The strict < keeps equal
				// Y values in index order, and the break stops as soon as an index is in place.
				int[] order = new int[MyFormBase.HumanSceneX.Length];
				i = 0;
				while(i < MyFormBase.HumanSceneMax)
				{
					order[i] = i;
					i++;
				}
				i = 0;
				while(i < MyFormBase.HumanSceneMax)
				{
					j = i;
					while(j > 0)
					{
						if(MyFormBase.HumanSceneY[order[j]] < MyFormBase.HumanSceneY[order[j - 1]])
						{
							tmp = order[j - 1];
							order[j - 1] = order[j];
							order[j] = tmp;
						}
						else
						{
							break;
						}
						j--;
					}
					i++;
				}
				// Drawing in sorted order puts figures with larger Y later, over the ones behind
				// them. Positions are stored in tenths, so X 1200 and Y 1500 draw at (112, 122).
				i = 0;
				while(i < MyFormBase.HumanSceneMax)
				{
					x = MyFormBase.HumanSceneX[order[i]] / 10 - 8;
					y = MyFormBase.HumanSceneY[order[i]] / 10 - 28;
					MyFormBase.DrawHuman(g,x,y,MyFormBase.HumanSceneGraph[order[i]],MyFormBase.HumanSceneAnime[order[i]]);
					i++;
				}
				// Bubbles get a separate pass after all figures, so no figure covers another
				// figure's bubble. Only mode 0 bubbles are drawn, lifted by HumanSceneFukiY.
				i = 0;
				while(i < MyFormBase.HumanSceneMax)
				{
					if(MyFormBase.HumanSceneFukiTime[order[i]] != 0)
					{
						x = MyFormBase.HumanSceneX[order[i]] / 10 - 8;
						y = MyFormBase.HumanSceneY[order[i]] / 10 - 28 + MyFormBase.HumanSceneFukiY[order[i]];
						if(MyFormBase.HumanSceneFukiMode[order[i]] == 0)
						{
							MyFormBase.DrawFuki2(g,x + 8,y - 24,MyFormBase.HumanSceneFukiIndex[order[i]]);
						}
					}
					i++;
				}
				g.SetClip(0,0,240,240);
				// AddKaiwa is called with an empty string every frame. It is called again with
				// SceneStringMemo only while SceneStringTime is positive or -1 and SceneStringMode
				// is 0.
				MyFormBase.AddKaiwa(g,"",0,0,14,3);
				if(MyFormBase.SceneStringTime > 0 || MyFormBase.SceneStringTime == -1)
				{
					if(MyFormBase.SceneStringMode == 0)
					{
						MyFormBase.AddKaiwa(g,MyFormBase.SceneStringMemo,0,0,14,3);
					}
				}
				int lineOffset = 0;
				if(MyFormBase.KaiwaPage >= (MyFormBase.KaiwaMax - 1) / 3 && MyFormBase.EventYesNo >= 0)
				{
				}
				else if(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + 1] == "" && MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + 2] == "")
				{
					lineOffset = 16;
				}
				else if(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + 2] == "")
				{
					lineOffset = 8;
				}
				if(MyFormBase.EventStringCenter == 0)
				{
					int maxWidth = 0;
					i = 0;
					while(i < 3)
					{
						if(maxWidth < font.StringWidth(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i]))
						{
							maxWidth = font.StringWidth(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i]);
						}
						i++;
					}
					i = 0;
					while(i < 3)
					{
						g.SetColor(220,240,255);
						g.DrawString(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i],(120 - maxWidth / 2),(108 + 16 * (4 + i) + lineOffset + 1 - 12));
						g.SetColor(30,70,170);
						g.DrawString(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i],(120 - maxWidth / 2),(108 + 16 * (4 + i) + lineOffset - 12));
						i++;
					}
				}
				else
				{
					i = 0;
					while(i < 3)
					{
						g.SetColor(220,240,255);
						g.DrawString(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i],120,(108 + 16 * (4 + i) + lineOffset + 1 - 12),2);
						g.SetColor(30,70,170);
						g.DrawString(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i],120,(108 + 16 * (4 + i) + lineOffset - 12),2);
						i++;
					}
				}
				// The continue mark blinks every 3 ticks while FormUnload is above zero.
				if(MyFormBase.FormUnload > 0)
				{
					if(MyFormBase.KeyAnimeT / 3 % 2 == 0)
					{
						g.DrawImage(MyFormBase.imgMain,208,213,60,0,6,3);
					}
				}
				surface.GameView.AddTouch(2);
			}
			// Same scene as the 62 block, with the unit members and an optional text strip added.
			if(MyFormBase.ModeForm == 83)
			{
				MyFormBase.DrawWindow(g,220,176,11,"事件");
				MyFormBase.DrawBox(g,17,66,223,212);
				g.SetClip(30,72,180,80);
				g.DrawImage(MyFormBase.imgEvent,30,72,0,0,180,80);
				if(MyFormBase.SceneMode == 8)
				{
					int[] crowd = new int[]
					{
						0,
						2,
						6,
						5,
						14,
						20,
						21,
						17,
						29,
						31,
						7
					};
					i = 0;
					while(i < 11)
					{
						MyFormBase.DrawHuman(g,31 + 16 * i,90,crowd[i],3);
						i++;
					}
					g.DrawImage(MyFormBase.imgEvent,30,100,0,80,180,23);
					if(MyFormBase.SceneTimeNow >= 20 && MyFormBase.SceneTimeNow <= 50)
					{
						MyFormBase.DrawFuki2(g,102,70,16);
					}
					if(MyFormBase.SceneTimeNow >= 40 && MyFormBase.SceneTimeNow <= 70)
					{
						MyFormBase.DrawFuki2(g,160,70,17);
					}
					if(MyFormBase.SceneTimeNow >= 70 && MyFormBase.SceneTimeNow <= 100)
					{
						MyFormBase.DrawFuki2(g,70,70,18);
					}
				}
				int[] order = new int[MyFormBase.HumanSceneX.Length];
				i = 0;
				while(i < MyFormBase.HumanSceneMax)
				{
					order[i] = i;
					i++;
				}
				i = 0;
				while(i < MyFormBase.HumanSceneMax)
				{
					j = i;
					while(j > 0)
					{
						if(MyFormBase.HumanSceneY[order[j]] < MyFormBase.HumanSceneY[order[j - 1]])
						{
							tmp = order[j - 1];
							order[j - 1] = order[j];
							order[j] = tmp;
						}
						else
						{
							break;
						}
						j--;
					}
					i++;
				}
				// Unit members are drawn in a row from x 84, 18 pixels apart, 5 pixels above the
				// line of order[0], the figure with the smallest Y after sorting. Empty slots
				// leave a gap.
				i = 0;
				while(i < MyFormBase.UnitZyumin[MyFormBase.HumanIndex].Length)
				{
					if(MyFormBase.UnitZyumin[MyFormBase.HumanIndex][i] != -1)
					{
						MyFormBase.DrawHuman(g,84 + i * 18,MyFormBase.HumanSceneY[order[0]] / 10 - 33,MyFormBase.ZyuminGraph[MyFormBase.UnitZyumin[MyFormBase.HumanIndex][i]],3);
					}
					i++;
				}
				i = 0;
				while(i < MyFormBase.HumanSceneMax)
				{
					x = MyFormBase.HumanSceneX[order[i]] / 10 - 8;
					y = MyFormBase.HumanSceneY[order[i]] / 10 - 28;
					MyFormBase.DrawHuman(g,x,y,MyFormBase.HumanSceneGraph[order[i]],MyFormBase.HumanSceneAnime[order[i]]);
					i++;
				}
				g.ClearClip();
				g.SetColor(60,100,200);
				// When serviceEffect is 1, FanService text is clipped to the strip from y 157 to
				// 177 and shifted by PosY. The picture clip is then set again so the bubble pass
				// stays inside the picture.
				if(MyFormBase.serviceEffect == 1)
				{
					g.SetClip(30,157,180,20);
					g.DrawString(MyFormBase.FanService,120,137 + MyFormBase.PosY,2);
					g.SetClip(30,72,180,80);
				}
				i = 0;
				while(i < MyFormBase.HumanSceneMax)
				{
					if(MyFormBase.HumanSceneFukiTime[order[i]] != 0)
					{
						x = MyFormBase.HumanSceneX[order[i]] / 10 - 8;
						y = MyFormBase.HumanSceneY[order[i]] / 10 - 28 + MyFormBase.HumanSceneFukiY[order[i]];
						if(MyFormBase.HumanSceneFukiMode[order[i]] == 0)
						{
							MyFormBase.DrawFuki2(g,x + 8,y - 24,MyFormBase.HumanSceneFukiIndex[order[i]]);
						}
					}
					i++;
				}
				g.SetClip(0,0,240,240);
				MyFormBase.AddKaiwa(g,"",0,0,14,3);
				if(MyFormBase.SceneStringTime > 0 || MyFormBase.SceneStringTime == -1)
				{
					if(MyFormBase.SceneStringMode == 0)
					{
						MyFormBase.AddKaiwa(g,MyFormBase.SceneStringMemo,0,0,14,3);
					}
				}
				int lineOffset = 0;
				if(MyFormBase.KaiwaPage >= (MyFormBase.KaiwaMax - 1) / 3 && MyFormBase.EventYesNo >= 0)
				{
				}
				else if(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + 1] == "" && MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + 2] == "")
				{
					lineOffset = 16;
				}
				else if(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + 2] == "")
				{
					lineOffset = 8;
				}
				if(MyFormBase.EventStringCenter == 0)
				{
					int maxWidth = 0;
					i = 0;
					while(i < 3)
					{
						if(maxWidth < font.StringWidth(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i]))
						{
							maxWidth = font.StringWidth(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i]);
						}
						i++;
					}
					i = 0;
					while(i < 3)
					{
						g.SetColor(220,240,255);
						g.DrawString(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i],(120 - maxWidth / 2),(108 + 16 * (4 + i) + lineOffset + 1 - 12));
						g.SetColor(30,70,170);
						g.DrawString(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i],(120 - maxWidth / 2),(108 + 16 * (4 + i) + lineOffset - 12));
						i++;
					}
				}
				else
				{
					i = 0;
					while(i < 3)
					{
						g.SetColor(220,240,255);
						g.DrawString(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i],120,(108 + 16 * (4 + i) + lineOffset + 1 - 12),2);
						g.SetColor(30,70,170);
						g.DrawString(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 3 + i],120,(108 + 16 * (4 + i) + lineOffset - 12),2);
						i++;
					}
				}
				if(MyFormBase.FormUnload > 0)
				{
					if(MyFormBase.KeyAnimeT / 3 % 2 == 0)
					{
						g.DrawImage(MyFormBase.imgMain,208,213,60,0,6,3);
					}
				}
				surface.GameView.AddTouch(2);
			}
			// A fixed group of figures whose poses swap every 15 KeyAnimeT ticks. The middle
			// figure cycles through 22, 23, 12 and 13, one every 10 FormTime ticks; for example,
			// FormTime 25 gives 12.
			if(MyFormBase.ModeForm == 63)
			{
				MyFormBase.DrawWindow(g,220,170,11,"结局");
				MyFormBase.DrawBox(g,17,85,222,193);
				g.SetColor(30,30,30);
				g.DrawString("百万进行曲♪",120,70,2);
				int anime = 0;
				x = 56;
				y = 140;
				if(MyFormBase.KeyAnimeT / 15 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,x,y,MyFormBase.HelpaAboutGraph,22);
				}
				else
				{
					MyFormBase.DrawHuman(g,x,y,MyFormBase.HelpaAboutGraph,23);
				}
				x = 80;
				y = 136;
				if(MyFormBase.KeyAnimeT / 15 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,x,y,23,3);
					g.DrawImage(MyFormBase.imgMain,(x - 2),(y + 16 - 1),131,216,23,10);
				}
				else
				{
					MyFormBase.DrawHuman(g,x,y,23,28);
					g.DrawImage(MyFormBase.imgMain,(x - 2),(y + 16),131,226,23,10);
				}
				x = 142;
				y = 136;
				if(MyFormBase.KeyAnimeT / 15 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,x,y,37,19);
				}
				else
				{
					MyFormBase.DrawHuman(g,x,y,37,29);
				}
				x = 166;
				y = 140;
				if(MyFormBase.KeyAnimeT / 15 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,x,y,1,12);
				}
				else
				{
					MyFormBase.DrawHuman(g,x,y,1,13);
				}
				if(MyFormBase.FormTime / 10 % 4 == 0)
				{
					anime = 22;
				}
				else if(MyFormBase.FormTime / 10 % 4 == 1)
				{
					anime = 23;
				}
				else if(MyFormBase.FormTime / 10 % 4 == 2)
				{
					anime = 12;
				}
				else if(MyFormBase.FormTime / 10 % 4 == 3)
				{
					anime = 13;
				}
				MyFormBase.DrawHuman(g,111,132,39,anime);
				MyFormBase.DrawFuki2(g,120,112,25);
				g.SetColor(255,179,207);
				g.FillRect(94,197,52,14);
				g.SetColor(30,30,30);
				g.DrawString("了解",120,198,2);
				surface.GameView.AddTouch(2);
			}
			// Paged catalogue of six cards in two columns and three rows. Card i sits at x
			// 16+106*(i%2) and y 80+46*(i/2), so card 3 spans (122,126) to (224,168). Entries at
			// or past ZyuminAllListMax get neither a card nor a touch area.
			if(MyFormBase.ModeForm == 64)
			{
				MyFormBase.DrawWindow(g,220,180,11,"艺人图鉴" + (MyFormBase.FormX + 1) + "/" + ((MyFormBase.ZyuminAllListMax - 1) / 6 + 1));
				surface.GameView.AddTouch(g,1,24 - MyFormBase.KeyAnimeT / 4 % 3,48,apdat_.resCom_.seb[0],3,16);
				surface.GameView.AddTouch(g,1,216 + MyFormBase.KeyAnimeT / 4 % 3,48,apdat_.resCom_.seb[0],1,18);
				g.SetColor(60,100,200);
				g.DrawString("历代艺人累计张数",120,64,2);
				i = 0;
				while(i < 6)
				{
					int entry = MyFormBase.FormX * 6 + i;
					if(entry < MyFormBase.ZyuminAllListMax)
					{
						MyFormBase.DrawBox(g,16 + 106 * (i % 2),80 + 46 * (i / 2),16 + 106 * (i % 2) + 102,80 + 46 * (i / 2) + 42);
						surface.GameView.AddTouch(g,3,16 + 106 * (i % 2),80 + 46 * (i / 2),102,42,65536 * 2 + (i),TouchOption.Create().Margin(2,2,2,2));
						// Details show only when ZyuminEnabled is 3, 4 or 5 and ZyuminSyurui is 0
						// or 2; everything else shows a placeholder. Only state 3 gets the fire
						// value from ZyuminHuman and the tag box.
						if((MyFormBase.ZyuminEnabled[MyFormBase.ZyuminAllList[entry]] == 3 || MyFormBase.ZyuminEnabled[MyFormBase.ZyuminAllList[entry]] == 4 || MyFormBase.ZyuminEnabled[MyFormBase.ZyuminAllList[entry]] == 5) && (MyFormBase.ZyuminSyurui[MyFormBase.ZyuminAllList[entry]] == 0 || MyFormBase.ZyuminSyurui[MyFormBase.ZyuminAllList[entry]] == 2))
						{
							int anime = 3 + 27 * (MyFormBase.FormTime / 12 % 2);
							int face = 0;
							if(MyFormBase.KeyAnimeT / 2 % 21 == 0)
							{
								face = 3;
							}
							int fire = 0;
							if(MyFormBase.ZyuminEnabled[MyFormBase.ZyuminAllList[entry]] == 3)
							{
								fire = MyFormBase.HumanFire[MyFormBase.ZyuminHuman[MyFormBase.ZyuminAllList[entry]]];
							}
							MyFormBase.DrawHuman(g,16 + 106 * (i % 2) + 6,80 + 46 * (i / 2) + 8,MyFormBase.ZyuminGraph[MyFormBase.ZyuminAllList[entry]],anime,fire,face);
							font.SetSize(10,true);
							g.SetFont(font);
							x = 16 + 106 * (i % 2) + 2;
							y = 80 + 46 * (i / 2) + 10;
							if(MyFormBase.ZyuminEnabled[MyFormBase.ZyuminAllList[entry]] == 3)
							{
								g.SetColor(255,235,235);
								g.FillRect(x - 4,(y - 12 - 1),28,12);
								g.SetColor(60,100,200);
								g.DrawString("现役",x,(y - 12));
							}
							g.SetColor(30,30,30);
							// The number uses entry+1, the position in the whole list, not the
							// position on the page. Size 10 is set back to 0 after this card.
							g.DrawString((entry + 1) + "." + MyFormBase.ZyuminName[MyFormBase.ZyuminAllList[entry]],16 + 106 * (i % 2) + 25,80 + 46 * (i / 2) + 8,1);
							g.DrawString(MyFormBase.Unit(MyFormBase.ZyuminCDAllHanbai[MyFormBase.ZyuminAllList[entry]]) + "枚",16 + 106 * (i % 2) + 94,80 + 46 * (i / 2) + 8 + 18,4);
							font.SetSize(0,true);
							g.SetFont(font);
						}
						else
						{
							font.SetSize(10,true);
							g.SetFont(font);
							g.SetColor(64,64,64);
							g.DrawString("未发现",16 + 106 * (i % 2) + 51,80 + 46 * (i / 2) + 16,2);
							font.SetSize(0,true);
							g.SetFont(font);
						}
					}
					i++;
				}
				// The cursor is drawn at the StatusX column and StatusY row whether or not that
				// card exists.
				g.DrawImage(MyFormBase.imgMain,(16 + 106 * MyFormBase.StatusX + 92 + MyFormBase.KeyAnimeT / 6 % 2),(80 + 46 * MyFormBase.StatusY + 8),66,0,16,10);
			}
			// Runs in every mode: active note sprites are drawn at positions stored in tenths.
			// OnpuSyurui selects a 12-pixel column of the sheet, and OnpuJump adds its own tenths
			// offset.
			i = 0;
			while(i < MyFormBase.OnpuEnabled.Length)
			{
				if(MyFormBase.OnpuEnabled[i] == 1)
				{
					g.DrawImage(MyFormBase.imgMain,(MyFormBase.OnpuX[i] / 10),(MyFormBase.OnpuY[i] / 10 + MyFormBase.OnpuJump[i] / 10),12 * MyFormBase.OnpuSyurui[i],115,12,14);
				}
				i++;
			}
			// Draws a white 64x12 corner box and leaves the colour at dark grey; nothing else is
			// drawn into the box here.
			if(MyFormBase.DM_On[1] == 1)
			{
				g.SetColor(255,255,255);
				g.FillRect(0,0,64,12);
				g.SetColor(50,50,50);
			}
			// Debug overlay that maps each target to the screen: X-Y sets the horizontal position
			// and X+Y the vertical at half scale. For example, X 2400 and Y 1200 give screenX
			// 120-60-8 = 52 and screenY 60+30-30 = 60. Each term is divided on its own, so
			// truncation happens per term.
			if(MyFormBase.DebugTargetPaint == 1)
			{
				// The clip is widened past every screen edge so labels near the edges are not cut,
				// and it is reset to 240x240 at the end.
				g.SetClip(-120,-120,480,480);
				int screenX = 0;
				int screenY = 0;
				i = 0;
				while(i < MyFormBase.TargetMax)
				{
					// Targets at exactly (0,0) are skipped. The index is drawn four times in white
					// at one-pixel offsets to form an outline, then once in the index colour: red
					// up to 10, green below 50, blue from 50.
					if(MyFormBase.TargetX[i] != 0 || MyFormBase.TargetY[i] != 0)
					{
						screenX = MyFormBase.TargetX[i] * 60 / 12 / 100 - MyFormBase.TargetY[i] * 60 / 12 / 100 - 8;
						screenY = MyFormBase.TargetX[i] * 30 / 12 / 100 + MyFormBase.TargetY[i] * 30 / 12 / 100 - 30;
						g.SetColor(255,255,255);
						g.DrawString(i + "",(screenX - 6 + 8 - 1),(screenY + 12 + 2 + 29 - 12));
						g.DrawString(i + "",(screenX - 6 + 8 + 1),(screenY + 12 + 2 + 29 - 12));
						g.DrawString(i + "",(screenX - 6 + 8),(screenY + 12 + 2 + 29 + 1 - 12));
						g.DrawString(i + "",(screenX - 6 + 8),(screenY + 12 + 2 + 29 - 1 - 12));
						if(i <= 10)
						{
							g.SetColor(255,30,30);
						}
						else if(i < 50)
						{
							g.SetColor(30,255,30);
						}
						else
						{
							g.SetColor(30,30,255);
						}
						g.FillRect((screenX - 1 + 8),(screenY - 1 + 29),3,3);
						g.DrawString(i + "",(screenX - 6 + 8),(screenY + 12 + 2 + 29 - 12));
					}
					i++;
				}
				// The cursor target is always drawn, with a white centre pixel on even ticks and
				// its raw coordinates in the top-left box.
				screenX = MyFormBase.DebugTargetX * 60 / 12 / 100 - MyFormBase.DebugTargetY * 60 / 12 / 100 - 8;
				screenY = MyFormBase.DebugTargetX * 30 / 12 / 100 + MyFormBase.DebugTargetY * 30 / 12 / 100 - 30;
				g.SetColor(255,0,0);
				g.FillRect((screenX - 1 + 8),(screenY - 1 + 29),3,3);
				g.SetColor(255,255,255);
				if(MyFormBase.KeyAnimeT % 2 == 0)
				{
					g.FillRect((screenX - 1 + 8 + 1),(screenY - 1 + 29 + 1),1,1);
				}
				g.SetColor(255,255,255);
				g.FillRect(0,0,60,13);
				g.SetColor(30,30,30);
				g.DrawString(MyFormBase.DebugTargetX + "," + MyFormBase.DebugTargetY,4,0);
				g.SetClip(0,0,240,240);
			}
			// Debug table for the member at ZyuminList[FormX]: up to 13 rows of EigyoName from
			// FormY, each with three counters and seven 0/1 checks.
			if(MyFormBase.ModeForm == 96)
			{
				g.SetColor(30,30,30);
				g.FillRect(0,0,240,240);
				g.SetColor(255,255,255);
				g.DrawString("营业检查" + MyFormBase.ZyuminName[MyFormBase.ZyuminList[MyFormBase.FormX]],120,12,2);
				int human = MyFormBase.ZyuminHuman[MyFormBase.ZyuminList[MyFormBase.FormX]];
				int syogoTotal = 0;
				j = 0;
				// syogoTotal sums all SyogoMax levels of the member; it is compared with
				// EigyoZSyogoMax for flags[5].
				while(j < MyFormBase.SyogoMax)
				{
					syogoTotal += MyFormBase.ZyuminSyogoLevel[MyFormBase.HumanZyumin[human]][j];
					j++;
				}
				// rank uses the chart position HanbaiChart[..][1] when HumanHanbai is 0 or more,
				// its HanbaiTime is 2 and that position is positive. Otherwise it falls back to
				// ZyuminTopRank.
				int rank = 0;
				if(MyFormBase.HumanHanbai[human] >= 0 && MyFormBase.HanbaiTime[MyFormBase.HumanHanbai[human]] == 2 && MyFormBase.HanbaiChart[MyFormBase.HumanHanbai[human]][1] > 0)
				{
					rank = MyFormBase.HanbaiChart[MyFormBase.HumanHanbai[human]][1];
				}
				else
				{
					rank = MyFormBase.ZyuminTopRank[MyFormBase.HumanZyumin[human]];
				}
				i = 0;
				// Rows are j = FormY+i for i 0 to 12, 15 pixels apart, and rows at or past
				// EigyoMax are skipped. The name column is clipped to 60 pixels wide.
				while(i < 13)
				{
					j = MyFormBase.FormY + i;
					if(j < MyFormBase.EigyoMax)
					{
						g.SetClip(0,0,60,240);
						g.DrawString(MyFormBase.EigyoName[j] + "",0,(50 + 15 * i - 12));
						g.SetClip(0,0,240,240);
						g.SetColor(0,128,255);
						g.DrawString(MyFormBase.HumanEigyoWait[human][j] + "",92,(50 + 15 * i - 12));
						g.DrawString(MyFormBase.HumanEigyoMax[human][j] + "",110,(50 + 15 * i - 12));
						g.SetColor(255,255,255);
						g.DrawString(MyFormBase.HumanEigyoNew[human][j] + "",240,(50 + 15 * i - 12),4);
						// flags[0] calls Rndm each time the row is drawn, so its shown value can
						// change from frame to frame. flags[1] is 1 when EigyoZChart is 0 or less,
						// and otherwise only when rank is in 1..EigyoZChart. EigyoZFanIndex is
						// split by %4 and /4 into the two ZyuminNinki indices, so 9 reads [1][2].
						int[] flags = new int[7];
						if(MyFormBase.HumanEigyoMax[human][j] >= 0 && MyFormBase.Rndm(MyFormBase.EigyoZKakuritu[j] + MyFormBase.HumanEigyoMax[human][j] * MyFormBase.EigyoZBairitu[j]) == 0)
						{
							flags[0] = 1;
						}
						if(MyFormBase.EigyoZChart[j] > 0)
						{
							if(rank > 0 && rank <= MyFormBase.EigyoZChart[j])
							{
								flags[1] = 1;
							}
						}
						else
						{
							flags[1] = 1;
						}
						if(MyFormBase.ZyuminNinki[MyFormBase.HumanZyumin[human]][MyFormBase.EigyoZFanIndex[j] % 4][MyFormBase.EigyoZFanIndex[j] / 4] >= MyFormBase.EigyoZFanHuman[j])
						{
							flags[2] = 1;
						}
						if(MyFormBase.ZyuminCDMax[MyFormBase.HumanZyumin[human]] >= MyFormBase.EigyoZCDMax[j])
						{
							flags[3] = 1;
						}
						if(MyFormBase.HumanRecord[human] >= MyFormBase.EigyoZSyozoku[j])
						{
							flags[4] = 1;
						}
						if(syogoTotal >= MyFormBase.EigyoZSyogoMax[j])
						{
							flags[5] = 1;
						}
						if(MyFormBase.ZyuminSyogoLevel[MyFormBase.HumanZyumin[human]][MyFormBase.EigyoZSyogoIndex[j]] >= MyFormBase.EigyoZSyogoLevel[j])
						{
							flags[6] = 1;
						}
						tmp = 0;
						// The seven flags are drawn 12 pixels apart from x 128.
						while(tmp < flags.Length)
						{
							g.DrawString(flags[tmp] + "",(128 + 6 * (tmp * 2)),(50 + 15 * i - 12));
							tmp++;
						}
					}
					i++;
				}
			}
			// Two record pages chosen by StatusX. KirokuSuzi 0 shows the empty label and skips the
			// figures and bubble. Page 0 formats the number with Unit, and page 1 with YEN.
			if(MyFormBase.ModeForm == 91)
			{
				MyFormBase.DrawWindow(g,200,170,0,"高分 " + (MyFormBase.StatusX + 1) + "/2");
				surface.GameView.AddTouch(g,1,42 - MyFormBase.KeyAnimeT / 4 % 3,42,apdat_.resCom_.seb[0],3,16);
				surface.GameView.AddTouch(g,1,192 + MyFormBase.KeyAnimeT / 4 % 3,42,apdat_.resCom_.seb[0],1,18);
				g.SetColor(70,84,79);
				g.FillRect(29,79,182,82);
				g.DrawImage(MyFormBase.imgEvent,30,80,0,0,180,80);
				g.SetColor(60,100,200);
				if(MyFormBase.StatusX == 0)
				{
					g.DrawString("最高发售数",120,60,2);
				}
				else
				{
					g.DrawString("20年来最高的总资产",120,60,2);
				}
				g.SetColor(0,0,60);
				if(MyFormBase.KirokuSuzi[MyFormBase.StatusX] == 0)
				{
					g.DrawString("没有记录",120,166,2);
				}
				else
				{
					g.DrawString(MyFormBase.KirokuName[MyFormBase.StatusX],120,166,2);
				}
				if(MyFormBase.KirokuSuzi[MyFormBase.StatusX] > 0)
				{
					g.DrawImage(MyFormBase.imgMain,41,150,101,6,14,2);
					g.DrawImage(MyFormBase.imgMain,185,150,101,6,14,2);
					g.DrawImage(MyFormBase.imgYorokobi,40,122,16 * (2 + MyFormBase.KeyAnimeT / 4 % 2),0,16,29);
					g.DrawImage(MyFormBase.imgYorokobi,184,122,16 * (4 + MyFormBase.KeyAnimeT / 4 % 2),29,16,29);
					int[] fukiIndex = new int[]
					{
						25,
						3
					};
					// StatusX 0 or 1 selects bubble 25 or 3.
					MyFormBase.DrawFuki2(g,120,100,fukiIndex[MyFormBase.StatusX]);
					MyFormBase.DrawHuman(g,114,124,0,6 + MyFormBase.WalkAnime[MyFormBase.KeyAnimeT / 6 % 4]);
				}
				g.SetColor(200,100,60);
				if(MyFormBase.StatusX == 0)
				{
					g.DrawString(MyFormBase.Unit(MyFormBase.KirokuSuzi[MyFormBase.StatusX]) + "枚",190,184,4);
				}
				else
				{
					g.DrawString(MyFormBase.YEN("万元",MyFormBase.KirokuSuzi[MyFormBase.StatusX]),190,184,4);
				}
				g.SetColor(60,100,200);
				g.DrawString("高分",60,184);
			}
			// Debug viewer for the entry List[StatusX]: picture number, wrapped memo text, an
			// animated figure, the name and the client icon.
			if(MyFormBase.ModeForm == 97)
			{
				MyFormBase.DrawWindow(g,238,204,11,"调试确认经营" + (MyFormBase.StatusX + 1) + "/" + MyFormBase.ListMax);
				g.DrawImage(MyFormBase.imgMain,(30 - MyFormBase.KeyAnimeT / 8 % 3),29,20,0,4,8);
				g.DrawImage(MyFormBase.imgMain,(206 + MyFormBase.KeyAnimeT / 8 % 3),29,16,0,4,8);
				MyFormBase.DrawBox(g,2,67,238,211);
				MyFormBase.EventGChange(4,MyFormBase.EigyoInsideGraph[MyFormBase.List[MyFormBase.StatusX]]);
				g.DrawImage(MyFormBase.imgEvent,2,93,0,0,48,78);
				g.SetColor(30,30,30);
				g.DrawString("图解" + MyFormBase.EigyoInsideGraph[MyFormBase.List[MyFormBase.StatusX]],2,174);
				MyFormBase.AddKaiwa(MyFormBase.EigyoMemo[MyFormBase.List[MyFormBase.StatusX]],0,0,14,4);
				g.SetColor(30,70,170);
				i = 0;
				while(i <= MyFormBase.KaiwaMax)
				{
					g.DrawString(MyFormBase.KaiwaLine[i],60,(84 + 15 * i - 12));
					i++;
				}
				int anime = 0;
				if(MyFormBase.FormTime / 10 % 4 == 0)
				{
					anime = 22;
				}
				else if(MyFormBase.FormTime / 10 % 4 == 1)
				{
					anime = 23;
				}
				else if(MyFormBase.FormTime / 10 % 4 == 2)
				{
					anime = 12;
				}
				else if(MyFormBase.FormTime / 10 % 4 == 3)
				{
					anime = 13;
				}
				// Pictures 15 and 16 clip the figure to 61 and 56 pixels high; the clip is reset
				// right after the figure.
				if(MyFormBase.EigyoInsideGraph[MyFormBase.List[MyFormBase.StatusX]] == 15)
				{
					g.SetClip(2,93,48,61);
				}
				if(MyFormBase.EigyoInsideGraph[MyFormBase.List[MyFormBase.StatusX]] == 16)
				{
					g.SetClip(2,93,48,56);
				}
				MyFormBase.DrawHuman(g,18,130,MyFormBase.ZyuminGraph[1],anime);
				g.SetClip(0,0,240,240);
				g.SetColor(30,30,30);
				g.DrawString(MyFormBase.EigyoName[MyFormBase.List[MyFormBase.StatusX]],120,52,2);
				// imgIrai is read as a grid of 20x28 cells, 12 per row. Graph 14 reads column 2 of
				// row 1, at source (40, 28).
				g.DrawImage(MyFormBase.imgIrai,178,200,20 * (MyFormBase.EigyoIraiGraph[MyFormBase.List[MyFormBase.StatusX]] % 12),28 * (MyFormBase.EigyoIraiGraph[MyFormBase.List[MyFormBase.StatusX]] / 12),20,28);
				g.DrawString(MyFormBase.EigyoClient[MyFormBase.List[MyFormBase.StatusX]],120,216,2);
			}
			// Debug figure gallery for DebugGraphIndex with the current smile and mask settings.
			// Frames 0 to 11 sit in three columns and frames 12 to 31 in five, followed by looping
			// animations in columns 24 pixels apart on y 166 and y 200.
			if(MyFormBase.ModeForm == 98)
			{
				MyFormBase.DrawWindow(g,236,236,0,"调试 确认人物画像");
				g.SetColor(255,255,255);
				g.FillRect(0,20,240,219);
				i = 0;
				// i%3 and i/3 place frames in 17 by 34 pixel cells, so frame 7 sits at (25, 94).
				while(i < 12)
				{
					MyFormBase.DrawHuman(g,8 + 17 * (i % 3),26 + 34 * (i / 3),MyFormBase.DebugGraphIndex,i,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
					i++;
				}
				i = 0;
				// Frame 12+i in 21 by 34 pixel cells, so i 7 shows frame 19 at (106, 60).
				while(i < 20)
				{
					MyFormBase.DrawHuman(g,64 + 21 * (i % 5),26 + 34 * (i / 5),MyFormBase.DebugGraphIndex,12 + i,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
					i++;
				}
				// DebugHumanDirec*3 picks the direction's base frame, and WalkAnime[KeyAnimeT/6%4]
				// adds the step that changes every 6 ticks.
				MyFormBase.DrawHuman(g,16,166,MyFormBase.DebugGraphIndex,MyFormBase.DebugHumanDirec * 3 + MyFormBase.WalkAnime[MyFormBase.KeyAnimeT / 6 % 4],0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				if(MyFormBase.KeyAnimeT / 10 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,16,200,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else
				{
					MyFormBase.DrawHuman(g,16,200,MyFormBase.DebugGraphIndex,30,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				if(MyFormBase.KeyAnimeT / 10 % 4 == 0)
				{
					MyFormBase.DrawHuman(g,40,166,MyFormBase.DebugGraphIndex,22,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 10 % 4 == 1)
				{
					MyFormBase.DrawHuman(g,40,166,MyFormBase.DebugGraphIndex,23,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 10 % 4 == 2)
				{
					MyFormBase.DrawHuman(g,40,166,MyFormBase.DebugGraphIndex,12,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 10 % 4 == 3)
				{
					MyFormBase.DrawHuman(g,40,166,MyFormBase.DebugGraphIndex,13,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				if(MyFormBase.KeyAnimeT / 10 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,40,200,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else
				{
					MyFormBase.DrawHuman(g,40,200,MyFormBase.DebugGraphIndex,24,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				if(MyFormBase.KeyAnimeT / 10 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,64,166,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 10 % 2 == 1)
				{
					MyFormBase.DrawHuman(g,64,166,MyFormBase.DebugGraphIndex,28,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				if(MyFormBase.KeyAnimeT / 20 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,64,200,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else
				{
					MyFormBase.DrawHuman(g,64,200,MyFormBase.DebugGraphIndex,21,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				if(MyFormBase.KeyAnimeT / 20 % 4 == 0)
				{
					MyFormBase.DrawHuman(g,88,166,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 20 % 4 == 1)
				{
					MyFormBase.DrawHuman(g,88,166,MyFormBase.DebugGraphIndex,25,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 20 % 4 == 2)
				{
					MyFormBase.DrawHuman(g,88,166,MyFormBase.DebugGraphIndex,26,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 20 % 4 == 3)
				{
					MyFormBase.DrawHuman(g,88,166,MyFormBase.DebugGraphIndex,31,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				if(MyFormBase.KeyAnimeT / 4 % 4 == 0)
				{
					MyFormBase.DrawHuman(g,88,200,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 4 == 1)
				{
					MyFormBase.DrawHuman(g,88,200,MyFormBase.DebugGraphIndex,15,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 4 == 2)
				{
					MyFormBase.DrawHuman(g,88,200,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 4 == 3)
				{
					MyFormBase.DrawHuman(g,88,200,MyFormBase.DebugGraphIndex,20,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				// A 12-step cycle at 4 ticks per step: frames 6, 9, 0, 3, 6, 9, 0, then 19 for the
				// remaining five steps. The row below uses 29 in place of 19.
				if(MyFormBase.KeyAnimeT / 4 % 12 == 0)
				{
					MyFormBase.DrawHuman(g,112,166,MyFormBase.DebugGraphIndex,6,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 1)
				{
					MyFormBase.DrawHuman(g,112,166,MyFormBase.DebugGraphIndex,9,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 2)
				{
					MyFormBase.DrawHuman(g,112,166,MyFormBase.DebugGraphIndex,0,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 3)
				{
					MyFormBase.DrawHuman(g,112,166,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 4)
				{
					MyFormBase.DrawHuman(g,112,166,MyFormBase.DebugGraphIndex,6,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 5)
				{
					MyFormBase.DrawHuman(g,112,166,MyFormBase.DebugGraphIndex,9,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 6)
				{
					MyFormBase.DrawHuman(g,112,166,MyFormBase.DebugGraphIndex,0,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else
				{
					MyFormBase.DrawHuman(g,112,166,MyFormBase.DebugGraphIndex,19,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				if(MyFormBase.KeyAnimeT / 4 % 12 == 0)
				{
					MyFormBase.DrawHuman(g,112,200,MyFormBase.DebugGraphIndex,6,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 1)
				{
					MyFormBase.DrawHuman(g,112,200,MyFormBase.DebugGraphIndex,9,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 2)
				{
					MyFormBase.DrawHuman(g,112,200,MyFormBase.DebugGraphIndex,0,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 3)
				{
					MyFormBase.DrawHuman(g,112,200,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 4)
				{
					MyFormBase.DrawHuman(g,112,200,MyFormBase.DebugGraphIndex,6,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 5)
				{
					MyFormBase.DrawHuman(g,112,200,MyFormBase.DebugGraphIndex,9,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else if(MyFormBase.KeyAnimeT / 4 % 12 == 6)
				{
					MyFormBase.DrawHuman(g,112,200,MyFormBase.DebugGraphIndex,0,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else
				{
					MyFormBase.DrawHuman(g,112,200,MyFormBase.DebugGraphIndex,29,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				if(MyFormBase.KeyAnimeT / 10 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,136,166,MyFormBase.DebugGraphIndex,27,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				else
				{
					MyFormBase.DrawHuman(g,136,166,MyFormBase.DebugGraphIndex,28,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
				}
				if(MyFormBase.KeyAnimeT / 15 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,160,166,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
					g.DrawImage(MyFormBase.imgMain,158,181,131,196,23,10);
				}
				else
				{
					MyFormBase.DrawHuman(g,160,166,MyFormBase.DebugGraphIndex,28,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
					g.DrawImage(MyFormBase.imgMain,158,182,131,206,23,10);
				}
				if(MyFormBase.KeyAnimeT / 15 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,184,166,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
					g.DrawImage(MyFormBase.imgMain,182,181,131,216,23,10);
				}
				else
				{
					MyFormBase.DrawHuman(g,184,166,MyFormBase.DebugGraphIndex,28,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
					g.DrawImage(MyFormBase.imgMain,182,182,131,226,23,10);
				}
				if(MyFormBase.KeyAnimeT / 15 % 2 == 0)
				{
					MyFormBase.DrawHuman(g,208,166,MyFormBase.DebugGraphIndex,3,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
					g.DrawImage(MyFormBase.imgMain,209,167,201,23,15,12);
				}
				else
				{
					MyFormBase.DrawHuman(g,208,166,MyFormBase.DebugGraphIndex,22,0,MyFormBase.DebugHumanSmile,MyFormBase.DebugHumanMask);
					g.DrawImage(MyFormBase.imgMain,209,166,201,23,15,12);
				}
				// Settings panel at x 190. The highlight row is DebugStatusY at 14-pixel spacing,
				// starting at y 30 for row 0, with arrows on both sides.
				x = 190;
				y = 30;
				g.SetColor(255,179,207);
				g.FillRect((x - 2),(y + MyFormBase.DebugStatusY * 14),40,14);
				g.DrawImage(MyFormBase.imgMain,(x - 4 - 4 - MyFormBase.KeyAnimeT / 8 % 3),(y + 2 + MyFormBase.DebugStatusY * 14),20,0,4,8);
				g.DrawImage(MyFormBase.imgMain,(x + 36 + 4 + MyFormBase.KeyAnimeT / 8 % 3),(y + 2 + MyFormBase.DebugStatusY * 14),16,0,4,8);
				g.SetColor(0,0,0);
				g.DrawString("画" + MyFormBase.DebugGraphIndex,x,(y + 12 - 12));
				g.DrawString("表情 " + MyFormBase.DebugHumanSmile,x,(y + 14 + 12 - 12));
				g.DrawString("脸型" + MyFormBase.DebugHumanMask,x,(y + 28 + 12 - 12));
				g.DrawString("向き " + MyFormBase.DebugHumanDirec,x,(y + 42 + 12 - 12));
				if(MyFormBase.DebugVisKage == 0)
				{
					g.DrawString("影  off",x,(y + 56 + 12 - 12));
				}
				else
				{
					g.DrawString("影  ON",x,(y + 56 + 12 - 12));
				}
				if(MyFormBase.DebugVisNumber == 0)
				{
					g.DrawString("数字off",x,(y + 70 + 12 - 12));
				}
				else
				{
					g.DrawString("数字ON",x,(y + 70 + 12 - 12));
				}
				if(MyFormBase.CallGraphSeibetu(MyFormBase.DebugGraphIndex) == 0)
				{
					g.DrawString("男",x,(y + 84 + 12 - 12));
				}
				else
				{
					g.DrawString("女ｶﾓ",x,(y + 84 + 12 - 12));
				}
			}
			// Debug menu with pages chosen by DebugFormY. The selection bar at y
			// 35+15*DebugStatusY is hidden when DebugFormY is 99.
			if(MyFormBase.ModeForm == 99)
			{
				g.SetColor(30,30,30);
				g.FillRect(0,0,240,240);
				g.SetColor(255,255,255);
				g.DrawString("调试窗口 " + (MyFormBase.DebugFormY + 1),120,12,2);
				if(MyFormBase.DebugFormY != 99)
				{
					g.SetColor(65,65,145);
					g.FillRect(10,(35 + 15 * MyFormBase.DebugStatusY),220,15);
				}
				if(MyFormBase.DebugFormY == 0)
				{
					i = 0;
					// Toggles for DM_On[0] and DM_On[1]: value 1 highlights x 139 under the first
					// label, and 0 moves the highlight 36 pixels right to x 175.
					while(i < 2)
					{
						g.SetColor(145,65,65);
						g.FillRect(139 + 36 * (1 - MyFormBase.DM_On[i]),(50 + 15 * i),24,15);
						g.SetColor(255,255,255);
						g.DrawString("ON    OFF",142,(65 + 15 * i - 12));
						i++;
					}
					// DM_On[3] and DM_On[4] hold a sound number plus one. 0 shows the clear label;
					// otherwise the value minus one is shown, so 3 shows 2.
					if(MyFormBase.DM_On[3] == 0)
					{
						g.DrawString("< 消す >",70,83);
					}
					else
					{
						g.DrawString("< bgm" + (MyFormBase.DM_On[3] - 1) + " >",70,83);
					}
					g.SetColor(255,255,255);
					if(MyFormBase.DM_On[4] == 0)
					{
						g.DrawString("< 消す >",70,98);
					}
					else
					{
						g.DrawString("< se" + (MyFormBase.DM_On[4] - 1) + " >",70,98);
					}
					g.SetColor(255,255,255);
					g.DrawString("▼画像更新",20,38);
					g.DrawString("各种处理",20,53);
					g.DrawString("描画系測定",20,68);
					g.DrawString("BGM",20,83);
					g.DrawString("効果音",20,98);
					g.DrawString("<<                      >>",20,113);
					// DebugZougakuX 0 to 23 picks the command label; any other value leaves only
					// the arrows on that row.
					if(MyFormBase.DebugZougakuX == 0)
					{
						g.DrawString("资金增加",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 1)
					{
						g.DrawString("搬家到贫穷事务所",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 2)
					{
						g.DrawString("搬家到普通事务所",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 3)
					{
						g.DrawString("搬家到富豪事务所",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 4)
					{
						g.DrawString("所有唱片公司追加",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 5)
					{
						g.DrawString("所有演唱会会场追加",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 6)
					{
						g.DrawString("全体营业追加",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 7)
					{
						g.DrawString("灵感点数MAX",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 8)
					{
						g.DrawString("所有宣传追加",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 9)
					{
						g.DrawString("目标路线升级",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 10)
					{
						g.DrawString("道具发售",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 11)
					{
						g.DrawString("显示全部主题",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 12)
					{
						g.DrawString("所有主题最高等级",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 13)
					{
						g.DrawString("课程更新",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 14)
					{
						g.DrawString("所有周边追加",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 15)
					{
						g.DrawString("事务所升级",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 16)
					{
						g.DrawString("结束突入",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 17)
					{
						g.DrawString("表示全部目标路线",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 18)
					{
						g.DrawString("音乐大奖突入",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 19)
					{
						g.DrawString("日本百万大奖突入",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 20)
					{
						g.DrawString("解锁全领域选拔",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 21)
					{
						g.DrawString("解除称号与主题的组合",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 22)
					{
						g.DrawString("阻止退职的奖励",38,113);
					}
					else if(MyFormBase.DebugZougakuX == 23)
					{
						g.DrawString("解散组合",38,113);
					}
					g.DrawString("<<                      >>",20,128);
					if(MyFormBase.DebugEventX == 0)
					{
						g.DrawString("喜びイベント表示",38,128);
					}
					else if(MyFormBase.DebugEventX == 1)
					{
						g.DrawString("悲しみイベント表示",38,128);
					}
					g.DrawString("确认人物画像",38,143);
					g.DrawString("灵力发生",38,158);
					// DebugAddEigyoPoint indexes EigyoPointIndex, and that result selects the
					// EigyoName entry shown.
					g.DrawString("<< 営業追加 " + MyFormBase.DebugAddEigyoPoint + " " + MyFormBase.EigyoName[MyFormBase.EigyoPointIndex[MyFormBase.DebugAddEigyoPoint]] + ">>",20,173);
					g.DrawString("显示全部候补艺人",38,188);
					g.DrawString("确认全部营业内容",38,203);
					g.DrawString("营业发生检查",38,218);
				}
				else if(MyFormBase.DebugFormY == 1)
				{
					g.SetColor(255,255,255);
					g.DrawString("<< 新闻记事 >>",20,38);
					g.DrawString(MyFormBase.NewsTitle[MyFormBase.DebugNewsX],134,38);
					string kiryokuText = "";
					if(MyFormBase.kiryokuDebug == 0)
					{
						kiryokuText = "OFF";
					}
					else
					{
						kiryokuText = "ON";
					}
					g.DrawString("气力无限模式(左右转换)   " + kiryokuText,20,53);
				}
			}
		}
	}
}
