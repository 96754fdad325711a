/*
 * Draws the screen for whichever of sub-form modes 20 to 24 ModeForm selects, one `if` block per
 * mode. Mode 20 plots weekly bars and a rank line under a column cursor at StatusX. Mode 21 shows
 * a finished song's theme, expectation and four parameters with two buttons. Mode 22 pages through
 * venues and works out a total cost. Mode 23 pages through commission candidates. Mode 24 animates
 * a three-step production driven by HumanNewCDTime, FormUnload and the OnpuMake fields. Drawing is
 * interleaved with AddTouch calls that register tap rectangles and ids such as 0xF0000 | n, so
 * moving a drawn element means moving its touch rectangle too. Mode 22 also writes fields that
 * outlive the call: scrollValue_, select_, ServiceHiyouSum and LiveHiyou_.
 */
using System.Collections.Generic;
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity.util;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        private void _draw5(Graphics g)
        {
			// One Font object is resized in place and reapplied with SetFont; every branch that
			// shrinks it to 10 or 11 sets it back to 12 before more text is drawn.
			Font font = g.GetFont(null);
			if (ModeForm == 20)
			{
				DrawWindow(g, 220, 170, 11, ZyuminName[ZyuminIndex] + "的最新曲");
				g.SetColor(60, 100, 200);
				g.DrawString(HumanCDName[HumanIndex][0], 46f, 70f);
				g.SetColor(30, 30, 30);
				g.DrawString(Unit(HumanCDUriage[HumanIndex][0]) + "枚", 218f, 70f, 4);
				DrawHuman(g, 24, 65, ZyuminGraph[ZyuminIndex], 3, HumanFire[HumanIndex]);
				DrawBox(g, 17, 85, 223, 195);
				g.SetColor(180, 255, 180);
				// Highlights the cursor column; columns are 15 px apart from x 47, so StatusX 3
				// gives x 92.
				g.FillRect((49 + 15 * StatusX - 2), 100f, 13f, 80f);
				g.SetColor(255, 196, 196);
				// Guide lines sit 20 px apart from y 100 to the grey baseline at 180, giving an
				// 80-px plot area shared by the bars and the rank line.
				g.FillRect(40f, 160f, 160f, 1f);
				g.FillRect(40f, 140f, 160f, 1f);
				g.FillRect(40f, 120f, 160f, 1f);
				g.FillRect(40f, 100f, 160f, 1f);
				g.SetColor(128, 128, 128);
				g.FillRect(40f, 180f, 160f, 1f);
				// Labels the rank scale: row 0 prints "1位" and rows 1 to 4 print 25, 50, 75 and
				// 100 at y 116 to 176, matching rank r plotted at 100 + r*80/100.
				for (int row = 0; row < 5; row++)
				{
					font.SetSize(10, true);
					g.SetFont(font);
					g.SetColor(0, 0, 216);
					if (row == 0)
					{
						g.DrawString(1 + "位", 203f, (96 + 20 * row));
					}
					else
					{
						g.DrawString(25 * row, 203f, (96 + 20 * row));
					}
					font.SetSize(12, true);
					g.SetFont(font);
				}
				g.SetColor(60, 100, 200);
				// Length - StatusX - 1 turns the cursor column into a data index counted back from
				// the newest week. A result of 0 is this week, 1 is last week, and 6 prints "6周前".
				if (HanbaiWeekly[0].Length - StatusX - 1 == 0)
				{
					g.DrawString("本周", 28f, 198f);
				}
				else
				{
					if (HanbaiWeekly[0].Length - StatusX - 1 == 1)
					{
						g.DrawString("上周", 28f, 198f);
					}
					else
					{
						g.DrawString(HanbaiWeekly[0].Length - StatusX - 1 + "周前", 28f, 198f);
					}
				}
				g.DrawString("表", 150f, 198f);
				// A negative index skips all chart data and value text; only the frame, labels and
				// the cursor sprite are drawn.
				if (HumanHanbai[HumanIndex] >= 0)
				{
					// The peak weekly value is floored at 1000 so small sales do not fill the full
					// height. A peak of 4000 draws 2000 as 40 px, while a peak of 500 is scaled
					// against 1000, so 500 is also 40 px.
					int maxSales = 0;
					for (int n = 0; n < HanbaiWeekly[0].Length; n++)
					{
						if (maxSales < HanbaiWeekly[HumanHanbai[HumanIndex]][n])
						{
							maxSales = HanbaiWeekly[HumanHanbai[HumanIndex]][n];
						}
					}
					if (maxSales <= 1000)
						maxSales = 1000;
					for (int n = 0; n < HanbaiWeekly[0].Length; n++)
					{
						if (HanbaiWeekly[HumanHanbai[HumanIndex]][n] > 0)
						{
							int height = HanbaiWeekly[HumanHanbai[HumanIndex]][n] * 80 / maxSales;
							// x = 184 - 15n puts index 0 in the rightmost column; it meets the
							// cursor column 49 + 15*StatusX at n = 9 - StatusX. Bars are
							// bottom-aligned at y 180.
							g.DrawImage(imgMain, 184 - 15 * n, 180 - height, 226, 0, 8, height);
						}
					}
					for (int n = 0; n < HanbaiWeekly[0].Length; n++)
					{
						// Rank markers use y = 100 + rank*80/100, so rank 50 lands at 140 and 101
						// lands at 180. A rank of 0 is not plotted.
						if (HanbaiChart[HumanHanbai[HumanIndex]][n] > 0)
						{
							int height = HanbaiChart[HumanHanbai[HumanIndex]][n] * 80 / 100;
							g.SetColor(0, 0, 216);
							g.FillRect(185 - 15 * n + 1, 100 + height - 1, 4f, 3f);
						}
					}
					for (int n = 0; n < HanbaiWeekly[0].Length; n++)
					{
						// Each segment runs from point n to point n-1 one column to the right.
						// Only point n is tested for a positive rank, and segments start at n = 2.
						if (HanbaiChart[HumanHanbai[HumanIndex]][n] > 0 && n >= 2)
						{
							g.SetColor(0, 0, 255);
							g.DrawLine(185 - 15 * n + 2, 100 + HanbaiChart[HumanHanbai[HumanIndex]][n] * 80 / 100, 185 - 15 * n + 2 + 15, 100 + HanbaiChart[HumanHanbai[HumanIndex]][n - 1] * 80 / 100, 2f);
						}
						// Touch ids carry the column in the low bits, counted from the left like
						// StatusX, while the drawing loop counts n from the right.
						surface.GameView.AddTouch(g, 29, 49 + 15 * n - 2, 100, 13, 80, 0xF0000 | n, TouchOption.Create().Margin(1, 1, 15, 35));
					}
					g.SetColor(30, 30, 30);
					// Text for the selected week: 0 sales prints "--枚". A rank of 0 prints "--位",
					// 101 prints "排名外", and any other rank prints as a number.
					if (HanbaiWeekly[HumanHanbai[HumanIndex]][HanbaiWeekly[0].Length - StatusX - 1] == 0)
					{
						g.DrawString("--枚", 138f, 198f, 4);
					}
					else
					{
						g.DrawString(Unit(HanbaiWeekly[HumanHanbai[HumanIndex]][HanbaiWeekly[0].Length - StatusX - 1]) + "枚", 138f, 198f, 4);
					}
					if (HanbaiChart[HumanHanbai[HumanIndex]][HanbaiWeekly[0].Length - StatusX - 1] == 0)
					{
						g.DrawString("--位", 212f, 198f, 4);
					}
					else
					{
						if (HanbaiChart[HumanHanbai[HumanIndex]][HanbaiWeekly[0].Length - StatusX - 1] == 101)
						{
							g.DrawString("排名外", 212f, 198f, 4);
						}
						else
						{
							g.DrawString(HanbaiChart[HumanHanbai[HumanIndex]][HanbaiWeekly[0].Length - StatusX - 1] + "位", 212f, 198f, 4);
						}
					}
				}
				// The cursor sprite bobs by 1 px, toggling every 6 ticks of KeyAnimeT.
				g.DrawImage(imgMain, 49 + 15 * StatusX, 86 + KeyAnimeT / 6 % 2, 131, 0, 10, 16);
			}
			if (ModeForm == 21)
			{
				DrawWindow(g, 220, 170, 11, ZyuminName[ZyuminIndex] + "　新曲完成");
				g.SetColor(30, 30, 30);
				// The song name replaces the <0> placeholder inside the quotation brackets; the
				// count beside it is ZyuminCDMax + 1.
				g.DrawString(Replace("『<0>』", NewCDNameTemp), 144f, 70f, 2);
				g.DrawString(ZyuminCDMax[ZyuminIndex] + 1 + "作", 28f, 70f, 1);
				DrawBox(g, 17, 85, 225, 195);
				EventGChange(4, 5);
				g.DrawImage(imgEvent, 24, 101, 0, 0, 48, 78);
				// The pose alternates between 3 and 30 every 12 FormTime ticks. A blink shows for
				// 2 of every 42 KeyAnimeT ticks.
				int pose = 3 + 27 * (FormTime / 12 % 2);
				int blink = 0;
				if (KeyAnimeT / 2 % 21 == 0)
				{
					blink = 3;
				}
				DrawHuman(g, 40, 138, ZyuminGraph[ZyuminIndex], pose, HumanFire[HumanIndex], blink);
				DrawFuki2(g, 48, 114, 7);
				g.SetColor(216, 255, 216);
				g.FillRect(135f, 107f, 76f, 14f);
				g.SetColor(30, 30, 30);
				g.DrawString(ThemaName[HumanNewCDThemaIndex[HumanIndex]], 161f, 108f, 2);
				// Theme levels below 10 show "初"; otherwise level/10 is drawn as a number, so 35
				// shows 3.
				if (HumanNewCDThemaLevel[HumanIndex] < 10)
				{
					g.SetColor(255, 30, 30);
					g.DrawString("初", 200f, 108f, 4);
				}
				else
				{
					g.DrawImage(imgNum, 187, 109, 118, 34, 12, 10);
					DrawYen(g, 200, 109, HumanNewCDThemaLevel[HumanIndex] / 10, 0, 0);
				}
				DrawProcess(g, 137, 132, 46, HumanNewCDKitai[HumanIndex], 100, 0);
				DrawYen(g, 208, 129, HumanNewCDKitai[HumanIndex], 0, 1);
				g.SetColor(60, 100, 200);
				g.DrawString("歌曲主题", 82f, 108f);
				g.DrawString("期待度", 82f, 127f);
				// Lays the four parameters out in a 2x2 grid: n/2 picks the column (+68 px) and
				// n%2 the row (+16 px), so n = 3 sits at +68, +16. Icons come from imgMain at x
				// 12*n.
				for (int n = 0; n < 4; n++)
				{
					g.DrawImage(imgMain, 81 + 68 * (n / 2), 156 + 16 * (n % 2) - 13 - 3 + 8, 12 * n, 115, 12, 14);
					g.SetColor(60, 100, 200);
					g.DrawString(NewCDName[n], 98 + 68 * (n / 2), 156 + 16 * (n % 2) - 3 + 8 - 12);
					DrawYen(g, 82 + 68 * (n / 2) + 58, 156 + 16 * (n % 2) - 10 - 3 + 8, HumanNewCDPara[HumanIndex][n], 0, 1);
					// Flashes a badge every 20 ticks when this song's parameter beats a positive
					// KaishaNewCDMaxPara entry.
					if (FormTime / 20 % 2 == 0 && KaishaNewCDMaxPara[n] < HumanNewCDPara[HumanIndex][n] && KaishaNewCDMaxPara[n] > 0)
					{
						g.DrawImage(imgMain, 99 + 68 * (n / 2), 147 + 16 * (n % 2), 82, 11, 41, 15);
					}
				}
				g.SetColor(255, 179, 207);
				// The highlight x is 46 + 84*StatusX, giving 46 or 130. These match the two touch
				// rectangles with ids 0xF0000 and 0xF0001.
				g.FillRect((54 + 84 * StatusX - 6 - 2), 197f, 64f, 14f);
				surface.GameView.AddTouch(g, 3, 46, 197, 64, 14, 0xF0000);
				surface.GameView.AddTouch(g, 3, 130, 197, 64, 14, 0xF0001);
				g.DrawImage(imgMain, (54 + 84 * StatusX - 6 - 6 + 64 + KeyAnimeT / 6 % 2), 200, 66, 0, 16, 10);
				g.SetColor(30, 30, 30);
				g.DrawString("变更主题", 78f, 198f, 2);
				g.DrawString("发售决定", 162f, 198f, 2);
			}
			if (ModeForm == 22)
			{
				DrawWindow(g, 220, 170, 11, "举办演唱会" + (FormX + 1) + "/" + ListMax);
				DrawBox(g, 17, 85, 219, 195);
				// Paging arrows drift outward by 0 to 2 px, stepping every 4 ticks.
				surface.GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 54, apdat_.resCom_.seb[0], 3, 16);
				surface.GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 54, apdat_.resCom_.seb[0], 1, 18);
				// Keeps select_ equal to StatusY + scrollValue_, with scrollValue_ following
				// FormY, and resyncs whenever either value drifts.
				if ((StatusY != (select_ -  scrollValue_)) || (FormY != scrollValue_))
				{
                    scrollValue_ = FormY;
                    select_ = StatusY + scrollValue_;
				}
				surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 0x40000, TouchOption.Create(2, 1, 0x20000).Flag(2));
				// FormY 0 is the venue page and FormY 1 is the reward-condition page; other values
				// draw neither.
				if (FormY == 0)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(LiveName[List[FormX]], 24f, 70f);
					EventGChange(5, LiveBillGraph[List[FormX]]);
					g.SetColor(64, 64, 64);
					g.FillRect(27f, 97f, 82f, 47f);
					// Scales the 240x135 source region to 80x45, one third, inside a 1-px dark
					// frame.
					g.DrawScaledImage(imgEvent, 28f, 98f, 80, 45, 0, 75, 240, 135);
					int pose = 0;
					pose = 3 + 27 * (FormTime / 12 % 2);
					int blink = 0;
					if (KeyAnimeT / 2 % 21 == 0)
					{
						blink = 3;
					}
					DrawHuman(g, 30, 118, ZyuminGraph[ZyuminIndex], pose, HumanFire[HumanIndex], blink);
					int offsetY = -2;
					g.SetColor(255, 179, 207);
					// StatusY 0 highlights the welfare row near y 172 and StatusY 1 the confirm
					// row at y 197; any other value highlights nothing.
					if (StatusY == 0)
					{
						g.FillRect(34f, (174 + offsetY), 168f, 16f);
						g.DrawImage(imgMain, (200 + KeyAnimeT / 6 % 2), 176, 66, 0, 16, 10);
					}
					else
					{
						if (StatusY == 1)
						{
                            g.FillRect(52f, 197f, 136f, 14f);
                            g.DrawImage(imgMain, (186 + KeyAnimeT / 6 % 2), 201, 66, 0, 16, 10);
						}
					}
					surface.GameView.AddTouch(g, 3, 52, 197, 136, 14, 0x20001);
					// Member cost sums four stats for every occupied slot (-1 marks an empty
					// slot). Each term is scaled by 0.1 + FormX/7.0 and truncated, and the running
					// total is floored to a multiple of 10 after each term. At FormX 0, a stat of
					// 120 adds 12 and the total becomes 10. The factor uses the page position
					// FormX, not the venue id.
					int memberCost = 0;
					for (int para = 0; para < 4; para++)
					{
						for (int n = 0; n < UnitZyumin[HumanIndex].Length; n++)
						{
							if (UnitZyumin[HumanIndex][n] == -1)
							{
								continue;
							}
							memberCost += (int)(CallZyuminParaNow(UnitZyumin[HumanIndex][n], para) * (0.1 + FormX / 7.0));
                            memberCost /= 10;
                            memberCost *= 10;
						}
					}
					// The welfare sum is rebuilt every frame. Each of the six services not marked
					// 1 adds its fee plus venue cost/50 plus ArtistPara/7, with a floor to 10
					// after each step; a venue cost of 1000 contributes 20 per service.
					ServiceHiyouSum = 0;
					for (int service = 0; service < 6; service++)
					{
						if (ZyuminService[ArtistIndex][service] == 1)
						{
							continue;
						}
						ServiceHiyouSum += (ServiceHiyou[service] + LiveHiyou[List[FormX]] / 50) + ArtistPara(ArtistIndex) / 7;
                        ServiceHiyouSum /= 10;
                        ServiceHiyouSum *= 10;
					}
					// The total is stored in LiveHiyou_ and drawn red when it exceeds Shikin.
					LiveHiyou_ = LiveHiyou[List[FormX]] + memberCost + ServiceHiyouSum;
					if (Shikin < LiveHiyou_)
					{
						g.SetColor(255, 30, 30);
					}
					else
					{
						g.SetColor(30, 30, 30);
					}
					g.DrawString(Unit(LiveHiyou_) + "万元用来举办", 120f, 198f, 2);
					g.SetColor(60, 100, 200);
					g.SetColor(30, 30, 30);
					g.DrawString("演讲项目", 216f, 70f, 4);
					surface.GameView.AddTouch(g, 3, 24, 172 + offsetY, 190, 20, 131072);
					g.DrawString(LiveHumanTypeMemo[List[FormX]], 120f, (156 + offsetY), 2);
					// A welfare count of 0 shows a prompt; otherwise the count is shown.
					if (ServiceCheck(ArtistIndex) == 0)
					{
						g.DrawString("实施哪一项福利呢", 120f, (176 + offsetY), 2);
					}
					else
					{
						g.DrawString("实施" + ServiceCheck(ArtistIndex) + "个福利", 120f, (176 + offsetY), 2);
					}
					g.DrawString("达成率", 124f, 96f);
					g.DrawImage(imgGauge, 174f, 100f, 0, 0, 35, 9);
					// The gauge fills 6.6 px per cleared condition, and the number beside it shows
					// count*20. Five conditions fill 33 px and read 100.
					g.DrawImage(imgGauge, 176, 102, 2, 13, (int)(6.6 * BonusClearCheck(List[FormX])), 4);
					g.DrawString("容纳", 124f, 114f);
					g.DrawString("记录", 124f, 132f);
					g.SetColor(30, 30, 30);
                    apdat_.DrawNumImage(g, 24, string.Empty, (BonusClearCheck(List[FormX]) * 20), java.lang.JString.ValueOf('>'), 193, 93, 0, 2);
					g.DrawString(Unit(LiveSyuyoMax[List[FormX]]) + "人", 210f, 114f, 4);
					// "SOLD OUT" shows once the recorded attendance reaches capacity. A record of
					// 0 shows the first-time label; any other record prints as a head count.
					if (LiveSyuyoMax[List[FormX]] <= HumanLiveMax[HumanIndex][List[FormX]])
					{
						g.SetColor(30, 30, 255);
						g.DrawString("SOLD OUT ", 210f, 132f, 4);
					}
					else
					{
						if (HumanLiveMax[HumanIndex][List[FormX]] == 0)
						{
                            g.SetColor(255, 30, 30);
                            g.DrawString("首次举办", 210f, 132f, 4);
						}
						else
						{
							g.SetColor(30, 30, 30);
							g.DrawString(Unit(HumanLiveMax[HumanIndex][List[FormX]]) + "人", 210f, 132f, 4);
						}
					}
				}
				else
				{
					if (FormY == 1)
					{
						g.SetColor(30, 30, 30);
						g.DrawString("奖励条件", 24f, 70f);
						// The page index is saved here and written back after the loop, so code
						// between sees FormX as a venue id.
						int formX = FormX;
						FormX = List[FormX];	// 報酬の表と BonusTextSet は会場を FormX で見る（ページではなく会場）
						int clearCount = BonusClearCheck(FormX);
						g.DrawString("达成率", 124f, 70f);
						DrawProcess(g, 174, 74, 35, clearCount * 20, 100, 1);
						apdat_.DrawNumImage(g, 24, string.Empty, (clearCount * 20), java.lang.JString.ValueOf('>'), 193, 67, 0, 2);
						for (int n = 0; n < LiveBonus[FormX].Length; n++)
						{
							// Clips the holder portrait and year to this row's 16 px strip. A year
							// of 0 means the condition has not been cleared and shows a dash.
							g.SetClip(2f, 95 + n * 18, 240f, 16f);
							if (LiveBonusClearYear[FormX][n] != 0)
							{
								DrawHuman(g, 170, 94 + 18 * n, ZyuminGraph[LiveBonusClearHuman[FormX][n]], 6);
								g.DrawString(LiveBonusClearYear[FormX][n] + "年", 210f, (98 + 18 * n), 4);
							}
							else
							{
								g.SetColor(150, 150, 150);
								g.DrawString("－", 200f, (98 + 18 * n), 4);
							}
							g.ClearClip();
							// The condition text is built at size 11, then the font is reset to 12
							// before the layout is set up and drawn.
							font.SetSize(11, true);
							g.SetFont(font);
							string text = BonusTextSet(g, n, 1);
							font.SetSize(12, true);
							g.SetFont(font);
							TextLayoutSet(159, 112 + 36 * n, 11, 6, 30, 30, 30, text);
							textLay_.Draw(g, 28f, 47f);
						}
						FormX = formX;
					}
				}
				// The debug overlay shows revenue as capacity*ticket/10000 and profit as that
				// minus LiveHiyou_. 5000 seats at 6000 gives 3000, and a cost of 1200 leaves 1800.
				// On page 1, LiveHiyou_ still holds the value from the last page-0 frame.
				if (bririlin.common.cfg.Config.DEBUG && DM_On[0] == 1)
				{
					g.SetColor(255, 255, 255);
					g.FillRect(0f, 0f, 240f, 14f);
					g.SetColor(255, 30, 30);
					g.DrawString("销量" + LiveSyuyoMax[List[FormX]] * LiveTicket[List[FormX]] / 10000 + "万销售完毕" + (-LiveHiyou_ + LiveSyuyoMax[List[FormX]] * LiveTicket[List[FormX]] / 10000) + "万", 8f, 1f);
				}
			}
			if (ModeForm == 23)
			{
				// The candidate comes from List at the cursor index. FormPageNow 0 titles the
				// window for lyrics and 1 for composition; any other value draws no window.
				int candidate = List[StatusX];
				if (FormPageNow == 0)
				{
					DrawWindow(g, 220, 170, 11, "作词的人" + (StatusX + 1) + "/" + ListMax);
				}
				else
				{
					if (FormPageNow == 1)
					{
						DrawWindow(g, 220, 170, 11, "作曲的人" + (StatusX + 1) + "/" + ListMax);
					}
				}
				DrawBox(g, 17, 85, 223, 179);
				surface.GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
				surface.GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
				g.SetColor(60, 100, 200);
				g.DrawString(ZyuminName[candidate], 28f, 70f);
				int labelX = 194;
				int labelY = 82;
				// Picks the badge: the singer themself first, then ZyuminEnabled 3, 4 and 5, and
				// "外部" for any other state, which gets no hint text.
				if (ZyuminIndex == candidate)
				{
					g.SetColor(60, 100, 255);
					g.FillRect((labelX - 4), (labelY - 12 - 1), 32f, 14f);
					g.SetColor(255, 255, 255);
					g.DrawString("本人", labelX, (labelY - 12));
					g.SetColor(30, 30, 30);
					g.DrawString("委托给本人的话", 148f, 118f, 2);
					g.DrawString("更容易增长粉丝", 148f, 134f, 2);
				}
				else
				{
					if (ZyuminEnabled[candidate] == 3)
					{
						g.SetColor(255, 255, 255);
						g.FillRect((labelX - 4), (labelY - 12 - 1), 32f, 14f);
						g.SetColor(60, 100, 200);
						g.DrawString("现役", labelX, (labelY - 12));
						g.SetColor(30, 30, 30);
						g.DrawString("同事务所旗下的艺人", 148f, 118f, 2);
						g.DrawString("很容易成为话题", 148f, 134f, 2);
					}
					else
					{
						if (ZyuminEnabled[candidate] == 4)
						{
							g.SetColor(255, 255, 255);
							g.FillRect((labelX - 4), (labelY - 12 - 1), 32f, 14f);
							g.SetColor(60, 100, 200);
							g.DrawString("乐队", labelX, (labelY - 12));
							g.SetColor(30, 30, 30);
							g.DrawString("委托乐队成员的话", 148f, 118f, 2);
							g.DrawString("提高灵感", 148f, 134f, 2);
						}
						else
						{
							if (ZyuminEnabled[candidate] == 5)
							{
								g.SetColor(216, 30, 30);
								g.FillRect((labelX - 4), (labelY - 12 - 1), 32f, 14f);
								g.SetColor(255, 255, 255);
								g.DrawString("退职", labelX, (labelY - 12));
								g.SetColor(30, 30, 30);
								g.DrawString("之前的粉丝", 148f, 118f, 2);
								g.DrawString("购买也", 148f, 134f, 2);
							}
							else
							{
								g.SetColor(255, 255, 255);
								g.FillRect((labelX - 4), (labelY - 12 - 1), 32f, 14f);
								g.SetColor(30, 30, 30);
								g.DrawString("外部", labelX, (labelY - 12));
							}
						}
					}
				}
				g.SetColor(255, 179, 207);
				g.FillRect(102f, 155f, 86f, 14f);
				g.DrawImage(imgMain, (183 + KeyAnimeT / 6 % 2), 158, 66, 0, 16, 10);
				g.SetColor(30, 30, 30);
				g.DrawString("委托", 144f, 156f, 2);
				surface.GameView.AddTouch(g, 3, 102, 155, 86, 14, 131072);
				g.SetColor(60, 100, 200);
				g.DrawString("委托费用", 88f, 94f);
				g.SetColor(30, 30, 30);
				g.DrawString(Unit(IraiHiyou(candidate, ZyuminIndex)) + "万元", 206f, 94f, 4);
				EventGChange(4, 5);
				g.DrawImage(imgEvent, 24, 93, 0, 0, 48, 78);
				int pose = 3 + 27 * (FormTime / 12 % 2);
				int blink = 0;
				// This blink uses FormTime/4, so it shows for 4 of every 84 ticks.
				if (FormTime / 4 % 21 == 0)
				{
					blink = 3;
				}
				int fire = 0;
				// Only candidates in state 3 take a fire value, read from HumanFire through
				// ZyuminHuman; all others draw with 0.
				if (ZyuminEnabled[candidate] == 3)
				{
					fire = HumanFire[ZyuminHuman[candidate]];
				}
				DrawHuman(g, 40, 130, ZyuminGraph[candidate], pose, fire, blink);
				// Concept bars list only positive entries, packed into consecutive rows. The bar
				// is 4*value wide over a 40 px background, so 10 fills it.
				if (ZyuminIndex != candidate)
				{
                    int row = 0;
					for (int n = 0; n < ConceptName.Length; n++)
					{
						if (ZyuminConceptMoto[candidate][n] > 0)
						{
                            g.DrawString(ConceptName[n], 26f, (194 + 16 * row - 12));
							g.DrawImage(imgMain, 81f, 194 + 16 * row - 10, 131, 186, 40, 10);
							g.DrawImage(imgMain, 81f, 194 + 16 * row - 10, 131, 166, 4 * ZyuminConceptMoto[candidate][n], 10);
                            row++;
						}
					}
				}
				// n/2 is 2 for both n = 4 and n = 5, so the two values stack in one column at x
				// 158, at y 182 and 198.
				for (int n = 4; n < 6; n++)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(ParaName[n] + "", (30 + 64 * (n / 2)), (194 + 16 * (n % 2) - 12));
					DrawYen(g, 30 + 64 * (n / 2) + 50, 194 + 16 * (n % 2) - 10, CallZyuminParaNow(candidate, n), 0, 1);
				}
			}
			if (ModeForm == 24)
			{
				// HumanNewCDTime is the 1-based production step; step - 1 indexes the contributor
				// and step name. Steps 1, 2 and other values pick event images 6, 7 and 8.
				DrawWindow(g, 220, 170, 11, ZyuminName[ZyuminIndex] + "的新曲制作");
				g.SetColor(60, 100, 200);
				if (OnpuMakeEnd <= 1)
				{
					g.DrawString(ZyuminName[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]] + "　" + CDMakeName[HumanNewCDTime[HumanIndex] - 1] + "中", 120f, 70f, 2);
				}
				else
				{
					g.DrawString(ZyuminName[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]] + "　" + CDMakeName[HumanNewCDTime[HumanIndex] - 1] + "完成", 120f, 70f, 2);
				}
				DrawBox(g, 17, 85, 225, 195);
				if (HumanNewCDTime[HumanIndex] == 1)
				{
					EventGChange(4, 6);
					g.DrawImage(imgEvent, 24, 101, 0, 0, 48, 78);
				}
				else if (HumanNewCDTime[HumanIndex] == 2)
				{
					EventGChange(4, 7);
					g.DrawImage(imgEvent, 24, 101, 0, 0, 48, 78);
				}
				else
				{
					EventGChange(4, 8);
					g.DrawImage(imgEvent, 24, 101, 0, 0, 48, 78);
				}
				int pose = 3 + 27 * (FormTime / 12 % 2);
				int lift = 0;
				int penOffset = 0;
				int micOffset = 0;
				if (FormUnload == 0)
				{
					if (OnpuMakeItemUse == 1)
					{
						// While the item is active, the figure lifts 0 to 9 px following the
						// 12-entry table over OnpuMakeFireTime. Times outside the table leave the
						// lift at 0.
						int[] liftTable = new int[]{ 0, 3, 6, 8, 9, 9, 8, 7, 5, 3, 1, 0 };
						int fireTime = OnpuMakeFireTime;
						if (fireTime >= 0 && fireTime < liftTable.Length)
						{
							lift = liftTable[fireTime];
						}
					}
					// Step 1 cycles through poses 21, 21, 3 and 30 every 15 ticks. With the item
					// active, the fire time picks 12 below 4, 9 below 7 and 0 below 10, then
					// alternates 22 and 23 every 5 ticks.
					if (HumanNewCDTime[HumanIndex] == 1)
					{
						if (FormTime / 15 % 4 <= 1)
						{
							pose = 21;
						}
						else if (FormTime / 15 % 4 == 2)
						{
							pose = 3;
						}
						else
						{
							pose = 30;
						}
						if (OnpuMakeItemUse == 1)
						{
							if (OnpuMakeFireTime < 4)
							{
								pose = 12;
							}
							else if (OnpuMakeFireTime < 7)
							{
								pose = 9;
							}
							else if (OnpuMakeFireTime < 10)
							{
								pose = 0;
							}
							else if (OnpuMakeFireTime / 5 % 2 == 0)
							{
								pose = 22;
							}
							else if (OnpuMakeFireTime / 5 % 2 == 1)
							{
								pose = 23;
							}
						}
					}
					else
					{
						// Steps 2 and 3 bob the pen or mic by 1 px, every 5 ticks with the item
						// active and every 15 without.
						if (HumanNewCDTime[HumanIndex] == 2)
						{
							if (OnpuMakeItemUse == 1)
							{
								if (FormTime / 5 % 2 == 0)
								{
									penOffset = 1;
									pose = 28;
								}
								else
								{
									pose = 3;
								}
							}
							else if (FormTime / 15 % 2 == 0)
							{
								penOffset = 1;
								pose = 28;
							}
							else
							{
								pose = 3;
							}
						}
						else if (HumanNewCDTime[HumanIndex] == 3)
						{
							if (OnpuMakeItemUse == 1)
							{
								if (FormTime / 5 % 2 == 0)
								{
									micOffset = -1;
									pose = 22;
								}
								else
								{
									pose = 3;
								}
							}
							else if (FormTime / 15 % 2 == 0)
							{
								micOffset = -1;
								pose = 22;
							}
							else
							{
								pose = 3;
							}
						}
					}
				}
				else
				{
					// After unloading, step 3 alternates pose 24 with 3. Other steps alternate 3
					// and 30 every 12 ticks and shift both props by 1 px.
					if (FormUnload == 1)
					{
						if (HumanNewCDTime[HumanIndex] == 3)
						{
							if (FormTime / 15 % 2 == 1)
							{
								pose = 24;
								micOffset = -1;
							}
							else
							{
								pose = 3;
							}
						}
						else
						{
							pose = 3 + 27 * (FormTime / 12 % 2);
							if (FormTime / 12 % 2 == 1)
							{
								penOffset = 1;
								micOffset = 1;
							}
						}
					}
				}
				if (FormUnload == 0)
				{
					if (OnpuMakeItemUse == 0)
					{
						// The prompt appears only before production ends, for a state-3
						// contributor whose fire value is positive.
						if (OnpuMakeEnd == 0 && ZyuminEnabled[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]] == 3 && HumanFire[ZyuminHuman[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]]] > 0)
						{
							g.SetColor(30, 30, 30);
							g.DrawString("决定使用灵气", 120f, 198f, 2);
						}
					}
					else
					{
						if (OnpuMakeItemUse == 1)
						{
							g.SetColor(60, 100, 200);
							g.DrawString("灵气发动！", 120f, 198f, 2);
						}
					}
				}
				int blink = 0;
				if (FormTime / 4 % 21 == 0)
				{
					blink = 3;
				}
				int fire = 0;
				if (ZyuminEnabled[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]] == 3)
				{
					fire = HumanFire[ZyuminHuman[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]]];
				}
				if (penOffset == 1)
				{
					DrawHuman(g, 40, 138, ZyuminGraph[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]], pose, fire, blink, 0, lift);
				}
				else
				{
					DrawHuman(g, 40, 138, ZyuminGraph[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]], pose, fire, blink, 0, lift);
				}
				// Widens the clip to the full 240x240 area before the pen and mic props are drawn.
				g.SetClip(0f, 0f, 240f, 240f);
				if (HumanNewCDTime[HumanIndex] == 2)
				{
					// Props follow the figure: pen in step 2, mic in step 3, each offset by its
					// bob and lifted by the same amount as the body.
					g.DrawImage(imgMain, 38f, (153 + penOffset - lift), 131, 196, 23, 10);
				}
				if (HumanNewCDTime[HumanIndex] == 3)
				{
					g.DrawImage(imgMain, 41f, (139 + micOffset - lift), 201, 23, 15, 12);
				}
				if (FormUnload == 1 && HumanNewCDTime[HumanIndex] == 3)
				{
					DrawFuki2(g, 48, 114, 4);
				}
				g.SetColor(30, 30, 30);
				g.DrawImage(imgMain, 79f, 106f, 0, 130, 131, 33);
				// Notes with X at 0 or below are skipped, and height is y = 127 - 4*(Y - 1), so Y
				// 3 sits at 119. A jumping note follows the 11-entry table, clamped to its last
				// entry 0, and is drawn with DrawYen; other notes use the sprite chosen by
				// OnpuMakeSyurui.
				for (int n = 0; n < OnpuMakeX.Length; n++)
				{
					if (OnpuMakeX[n] > 0)
					{
						if (OnpuMakeJump[n] > 0)
						{
							int jumpY = 0;
							int jumpIndex = 0;
							int[] jumpTable = new int[] { -1, -2, -3, -4, -5, -5, -4, -3, -2, -1, 0 };
							jumpIndex = OnpuMakeJump[n];
							if (jumpIndex >= jumpTable.Length)
							{
								jumpIndex = jumpTable.Length - 1;
							}
							jumpY = jumpTable[jumpIndex];
							DrawYen(g, 78 + OnpuMakeX[n] - 1, 119 - 4 * (OnpuMakeY[n] - 1) + jumpY + 5 + 8, OnpuMakeY[n], 0, 0, 4 + OnpuMakeSyurui[n]);
						}
						else
						{
							g.DrawImage(imgMain, 78 + OnpuMakeX[n], 119 - 4 * (OnpuMakeY[n] - 1) + OnpuMakeJump[n] / 2 + 8, 12 * OnpuMakeSyurui[n], 115, 12, 14);
						}
					}
				}
				for (int n = 0; n < 4; n++)
				{
					g.DrawImage(imgMain, 81 + 68 * (n / 2), 156 + 16 * (n % 2) - 13 - 3 + 8, 12 * n, 115, 12, 14);
					g.SetColor(60, 100, 200);
					g.DrawString(NewCDName[n], 98 + 68 * (n / 2), 156 + 16 * (n % 2) - 3 + 8 - 12);
					int jumpY = 0;
					int jumpIndex = 0;
					// Parameter values bounce along a 16-entry table, clamped at its final 0. The
					// sparkle frame is NewCDParaJump/4, shown for frames 0 to 4, so only while the
					// counter is under 20.
					if (NewCDParaJump[n] > 0)
					{
						int[] jumpTable = new int[] { -1, -1, -2, -2, -3, -3, -4, -4, -4, -3, -3, -2, -2, -1, -1, 0 };
						jumpIndex = NewCDParaJump[n];
						if (jumpIndex >= jumpTable.Length)
						{
							jumpIndex = jumpTable.Length - 1;
						}
						jumpY = jumpTable[jumpIndex];
					}
					DrawYen(g, 82 + 68 * (n / 2) + 58, 156 + 16 * (n % 2) - 10 - 3 + jumpY + 8, HumanNewCDPara[HumanIndex][n], 0, 1);
					if (NewCDParaJump[n] > 0 && NewCDParaJump[n] / 4 <= 4)
					{
						g.DrawImage(imgKirakira, 81 + 68 * (n / 2) + 28, 156 + 16 * (n % 2) - 13 - 3 - 8 + 8, 0, 26 * (NewCDParaJump[n] / 4), 44, 26);
					}
				}
				if (FormUnload == 1)
				{
					g.SetColor(60, 100, 200);
					// The message names the next step as CDMakeName[HumanNewCDTime]; because the
					// step is 1-based, that entry is the one after the current step. Step 3
					// instead announces completion.
					if (HumanNewCDTime[HumanIndex] == 3)
					{
						g.DrawString("新曲完成", 120f, 198f, 2);
					}
					else
					{
						g.DrawString("接下来是" + CDMakeName[HumanNewCDTime[HumanIndex]] + "作业", 120f, 198f, 2);
					}
					if (KeyAnimeT / 6 % 2 == 0)
					{
						g.DrawImage(imgMain, 216f, 206f, 60, 0, 6, 3);
					}
				}
				surface.GameView.AddTouch(2);
			}
		}
    }
}
