/*
 * Draws one frame of the game form and picks the scene from MainMode. Modes 0 and 1 get the town
 * view, a top status bar, depth-sorted sprites and a scrolling info panel. Mode 3 gets a live
 * stage, and mode 4 gets a stage with spotlights and a caption. Most drawing is in a 240x240 area
 * centred with SetOrigin, and blocks switch to screen coordinates by saving the origin in fX/fY
 * and restoring it afterwards. The method also changes shared fields (message timers,
 * ConceptAnime, ZaikogireTime, FormTime during encores) and registers touch regions, so each call
 * advances the animations.
 */
using bririlin.unity.graph;
using bririlin.unity.math;
using bririlin.unity.surface;
using bririlin.unity.ui;
using main;
using java.lang;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// The blocks run in painting order, so each later block draws over the earlier ones. At
		/// the end, MainMode and ModeForm are stored so the next call can detect a change of mode.
		/// </summary>
		public void _draw(bririlin.unity.ui.Graphics g)
		{
			// Wraps through 0..37, going up by one per call.
			ButtonCount = (ButtonCount + 1) % 38;
			DisplayX = GetGameWidth();
			DisplayY = GetGameHeight();
			// Centres the 240x240 play area on the screen. For example, a 240x400 view gives the
			// origin (0, 80).
			g.SetOrigin(((view_.GetGameWidth()) - 240) / 2, ((view_.GetGameHeight()) - 240) / 2);
			if ((MainMode) == 3)
			{
			}
			else
			{
				// Every mode except 3 gets a full-screen drag region with id 17. Mode 0 also adds
				// region 4, which is placed relative to the centred origin.
				bririlin.unity.surface.GameView.AddTouch(g, 17, 0, 0, view_.GetGameWidth(), view_.GetGameHeight(), 0, bririlin.unity.surface.TouchOption.Drag(1, 1).Flag(2));
				if ((MainMode) == 0)
				{
					bririlin.unity.surface.GameView.AddTouch(g, 4, 0, -200, VIEW_W, 223, 22, bririlin.unity.surface.TouchOption.Create(32));
				}
			}
			// Font_ is one font object that is resized and then reapplied with SetFont throughout
			// the method.
			bririlin.unity.ui.Font Font_ = g.GetFont((bririlin.unity.ui.Font)null);
			int v = 0;
			// Hides every Onpu sprite when MainMode changed since the last call, or when ModeForm
			// changed to any value other than 24. The previous values are written at the very end
			// of this method.
			if (((MainModeZenkai) != (MainMode)) || (((ModeFormZenkai) != (ModeForm)) && ((ModeForm) != 24)))
			{
				{
					int i = 0;
					for (; ((i) < (OnpuEnabled.Length)); i++)
					{
						OnpuEnabled[i] = 0;
					}
				}
			}
			int topBarDrawn = 0;
			// The centred origin is saved here so that blocks drawing in screen coordinates can
			// put it back.
			int fX = g.GetOriginX();
			int fY = g.GetOriginY();
			if ((MainMode) <= 1)
			{
				// The two-tone background fills the top and bottom halves of the real screen, so
				// it is drawn at origin (0,0). The floor image then goes back to the centred
				// origin.
				g.SetOrigin(0, 0);
				g.SetColor(119, 231, 247);
				g.FillRect(0f, 0f, 240f, (float)((view_.GetGameHeight()) / 2));
				g.SetColor(14, 199, 225);
				g.FillRect(0f, (float)((view_.GetGameHeight()) / 2), 240f, (float)((view_.GetGameHeight()) / 2));
				g.SetOrigin(fX, fY);
				g.DrawImage(imgFloor, 0f, -60f, 0, 0, 240, 360);
				g.SetOrigin(0, 0);
				g.DrawImage(imgBar, 0f, 0f, 0, 0, 240, 23);
				// Remembers that the top bar was drawn; the indicator block near the end checks
				// this flag.
				topBarDrawn = 1;
				// The season icon is taken from an 18-pixel-wide column chosen by GameSeason.
				g.DrawImage(imgMain, 1f, 2f, (0 + 18 * (GameSeason)), 33, 18, 18);
				g.SetColor(51, 26, 89);
				int x4 = 0;
				// Draws (TimeDay/48)+1 as up to three 8-pixel digits from row 122 of imgNum. The
				// hundreds digit is drawn only when it is nonzero, and it shifts the other digits
				// right by 4. For example, TimeDay=500 gives 500/48+1 = 11, so only the tens digit
				// 1 and the units digit 1 are drawn.
				if (((((TimeDay / 48) + 1) / 100) % 10) > 0)
				{
					x4 = 4;
					g.DrawImage(imgNum, (float)(16 + x4), 5f, 0 + 8 * ((((TimeDay / 48) + 1) / 100) % 10), 122, 8, 12);
				}
				if (((((TimeDay / 48) + 1) / 10) % 10) > 0)
				{
					g.DrawImage(imgNum, (float)(24 + x4), 5f, 0 + 8 * ((((TimeDay / 48) + 1) / 10) % 10), 122, 8, 12);
				}
				g.DrawImage(imgNum, (float)(32 + x4), 5f, 0 + 8 * (((TimeDay / 48) + 1) % 10), 122, 8, 12);
				g.DrawImage(imgNum, 44f, 9f, 80, 123, 11, 11);
				x4 = 0;
				// Draws the second value, ((TimeDay/4)%12)+1, which runs from 1 to 12. The tens
				// digit is drawn only for 10..12 and then shifts the units digit by 4. For
				// example, TimeDay=500 gives 125%12+1 = 6.
				if (((((TimeDay / 4) % 12) + 1) / 10) > 0)
				{
					x4 = 4;
					g.DrawImage(imgNum, (float)(52 + x4), 5f, 0 + 8 * ((((TimeDay / 4) % 12) + 1) / 10), 122, 8, 12);
				}
				g.DrawImage(imgNum, (float)(59 + x4), 5f, 0 + 8 * ((((TimeDay / 4) % 12) + 1) % 10), 122, 8, 12);
				g.DrawImage(imgNum, 71f, 9f, 91, 123, 11, 11);
				// The third value, (TimeDay%4)+1, always fits in a single digit from 1 to 4.
				g.DrawImage(imgNum, 84f, 5f, 0 + 8 * (((TimeDay) % 4) + 1), 122, 8, 12);
				g.DrawImage(imgNum, 94f, 9f, 102, 123, 11, 11);
				// This 2x2 dot moves down as TimeHour grows, by one pixel per tenth of
				// TimeDayWidth. For example, TimeDayWidth=100 and TimeHour=35 give y = 6+3 = 9.
				g.FillRect(107f, (float)(6 + (TimeHour) / ((TimeDayWidth) / 10)), 2f, 2f);
				// Shikin is formatted by Unit and drawn with alignment flag 4, just left of the
				// currency icon at x=217.
				string text = Unit((long)Shikin) + string.Empty;
				g.DrawString(text, 214f, 6f, 4);
				g.DrawImage(imgNum, 217f, 8f, 73, 134, 18, 11);
			}
			g.SetOrigin(fX, fY);
			if ((((MainMode) == 0)) || (((MainMode) == 1)))
			{
				int rX = 0;
				int rY = 0;
				g.ClearClip();
				// When ObjecRefresh is set, the draw order is reset to the identity permutation
				// before it is sorted.
				if ((ObjecRefresh) != 0)
				{
					{
						int i = 0;
						for (; ((i) < (ObjecMax)); i++)
						{
							ObjecUpDown[i] = ((short)(i));
						}
					}
					ObjecRefresh = 0;
				}
				{
					// Insertion sort of the object indices in ObjecUpDown by their bottom edge
					// (ObjecY+ObjecSY). Objects lower on screen therefore come later and are
					// painted over the ones behind them. The order is kept from frame to frame, so
					// it is usually almost sorted and the inner loop stops early. Equal keys are
					// never swapped, so ties keep their previous order.
					int i = 1;
					for (; ((i) < (ObjecMax)); i++)
					{
						{
							int j = i;
							for (; ((j) > 0); j--)
							{
								if ((ObjecY[ObjecUpDown[j]] + ObjecSY[ObjecUpDown[j]]) < (ObjecY[ObjecUpDown[j - 1]] + ObjecSY[ObjecUpDown[j - 1]]))
								{
									int swapI = ObjecUpDown[((j) - 1)];
									ObjecUpDown[((j) - 1)] = ObjecUpDown[j];
									ObjecUpDown[j] = ((short)(swapI));
								}
								else
								{
									break;
								}
							}
						}
					}
				}
				{
					int i = 0;
					for (; ((i) < (ObjecMax)); i++)
					{
						// An object is drawn only if it is enabled, visible and of ObjecSyurui 0,
						// and its box overlaps the 240x240 area on both axes.
						if ((ObjecEnabled[ObjecUpDown[i]] == 1) && (ObjecVisible[ObjecUpDown[i]] == 1) && ((ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]]) >= 0) && (ObjecX[ObjecUpDown[i]] < 240) && ((ObjecY[ObjecUpDown[i]] + ObjecWY[ObjecUpDown[i]]) >= 0) && (ObjecY[ObjecUpDown[i]] < 240) && (ObjecSyurui[ObjecUpDown[i]] == 0))
						{
							// The object links to a human, the human to a resident, and the
							// resident to the graphic index passed to DrawHuman.
							int HumanID = ObjecHuman[ObjecUpDown[i]];
							int x5 = HumanZyumin[HumanID];
							DrawHuman(g, ObjecX[ObjecUpDown[i]], ObjecY[ObjecUpDown[i]], ((int)(ZyuminGraph[x5])), ((int)(HumanAnime[HumanID])), ((int)(HumanFire[HumanID])));
							// The marker above the object is shown only for the object in
							// PointerObjec, and only while PointerTime is positive.
							if ((((PointerObjec) == (ObjecUpDown[i]))) && (((PointerTime) > 0)))
							{
								g.DrawImage(imgMain, (float)(ObjecX[ObjecUpDown[i]] + 4), (float)(ObjecY[ObjecUpDown[i]] - 17), 131, 0, 10, 16);
							}
							if (ObjecFukidasiTime[ObjecUpDown[i]] > 0)
							{
								// The balloon content depends on ObjecFukidasiMode: 0 draws a
								// numbered balloon, 2 draws a bouncing icon with an optional
								// signed amount, and 3 draws one of three fixed balloon forms. Any
								// other mode draws nothing.
								if (ObjecFukidasiMode[ObjecUpDown[i]] == 0)
								{
									g.SetColor(30, 30, 30);
									DrawFuki2(g, ((ObjecX[ObjecUpDown[i]]) + (8)), ((ObjecY[ObjecUpDown[i]]) - (21)), ObjecFukidasiIndex[ObjecUpDown[i]]);
								}
								else
								{
									if (ObjecFukidasiMode[ObjecUpDown[i]] == 2)
									{
										int x = ((ObjecX[ObjecUpDown[i]]) + (8));
										int y = ((ObjecY[ObjecUpDown[i]]) - (16));
										// Each of the three parts takes its bounce height from
										// cnt_tbl, using the balloon time, time-1 and time-2, so
										// each part lags one frame behind the previous one.
										// Indexes are clamped to the last entry, and negative
										// indexes leave the height at 0. For example, time 1 gives
										// heights 4, 2 and 0.
										int[] cnt_tbl = {2, 4, 6, 8, 9, 10, 10, 9, 8, 7, 6, 5, 4, 3, 3, 3};
										sbyte[] mcnt = (new sbyte[3]);
										int jT;
										jT = ObjecFukidasiTime[ObjecUpDown[i]];
										if ((jT) >= ((cnt_tbl.Length) - 1))
										{
											jT = (cnt_tbl.Length) - 1;
										}
										if ((jT) >= 0)
										{
											mcnt[0] = ((sbyte)(cnt_tbl[jT]));
										}
										jT = ((ObjecFukidasiTime[ObjecUpDown[i]]) - 1);
										if ((jT) >= ((cnt_tbl.Length) - 1))
										{
											jT = (cnt_tbl.Length) - 1;
										}
										if ((jT) >= 0)
										{
											mcnt[1] = ((sbyte)(cnt_tbl[jT]));
										}
										jT = ((ObjecFukidasiTime[ObjecUpDown[i]]) - 2);
										if ((jT) >= ((cnt_tbl.Length) - 1))
										{
											jT = (cnt_tbl.Length) - 1;
										}
										if ((jT) >= 0)
										{
											mcnt[2] = ((sbyte)(cnt_tbl[jT]));
										}
										// The width starts at 14. A nonzero amount adds 10 plus 8
										// per character of its decimal text, including the minus
										// sign. For example, -25 gives 14+10+3*8 = 48. The parts
										// are then laid out around x - w/2, so they stay centred
										// on the object.
										int w = 14;
										if ((ObjecFukidasiPlus[ObjecUpDown[i]] >= 1) || (ObjecFukidasiPlus[ObjecUpDown[i]] < 0))
										{
											w += 10;
											string str = JInteger.ToString(ObjecFukidasiPlus[ObjecUpDown[i]]);
											w += (StringEx.Length(str)) * 8;
											// The sign icon comes from row 35 for zero or positive
											// amounts and from row 45 for negative ones.
											if (ObjecFukidasiPlus[ObjecUpDown[i]] >= 0)
											{
												g.DrawImage(imgNum, (float)((x + 15) - (w / 2)), (float)((y + 5) - mcnt[1]), 92, 35, 8, 9);
											}
											else
											{
												g.DrawImage(imgNum, (float)((x + 15) - (w / 2)), (float)((y + 5) - mcnt[1]), 92, 45, 8, 9);
											}
											DrawYen(g, ((x + 15) + 9) - (w / 2), (y + 4) - mcnt[2], ObjecFukidasiPlus[ObjecUpDown[i]], 0, 0);
										}
										g.DrawImage(imgMain, (float)((x - (w / 2)) - 2), (float)(y - mcnt[0]), 80, 68, 16, 16);
									}
									else
									{
										if (ObjecFukidasiMode[ObjecUpDown[i]] == 3)
										{
											// In mode 3, ObjecFukidasiPlus selects the form: 101
											// uses balloon 64 with a fixed sprite, 100 uses
											// balloon 63 with another sprite, and any other value
											// uses balloon 63 and is drawn as an amount with
											// DrawYen.
											int x = ObjecFukidasiPlus[ObjecUpDown[i]];
											if ((x) == 101)
											{
												DrawFuki2(g, ((ObjecX[ObjecUpDown[i]]) + (8)), ((ObjecY[ObjecUpDown[i]]) - (21)), 64);
												g.DrawImage(imgFuki, (float)(ObjecX[ObjecUpDown[i]] + 10), (float)(ObjecY[ObjecUpDown[i]] - 17), 216, 10, 19, 10);
											}
											else
											{
												DrawFuki2(g, ((ObjecX[ObjecUpDown[i]]) + (8)), ((ObjecY[ObjecUpDown[i]]) - (21)), 63);
												if ((x) == 100)
												{
													g.DrawImage(imgFuki, (float)(ObjecX[ObjecUpDown[i]] + 6), (float)(ObjecY[ObjecUpDown[i]] - 17), 88, 10, 16, 10);
												}
												else
												{
													DrawYen(g, ObjecX[ObjecUpDown[i]] + 22, ObjecY[ObjecUpDown[i]] - 17, x, 0, 1);
												}
											}
										}
									}
								}
							}
						}
					}
				}
				g.ClearClip();
				v = 60;
				if ((((ModeMenu) != 0)) && (((MainMode) == 0)))
				{
					fX = g.GetOriginX();
					fY = g.GetOriginY();
					g.SetOrigin(0, 0);
					// The menu panel is drawn in screen coordinates. Its width grows with
					// MenuTime[0] as 27*MenuTime[0]/3, so a value of 6 gives 54 pixels. Its height
					// is the screen height minus 72.
					g.DrawScaledImage(imgInterface, 0f, 23f, (float)((27 * (MenuTime[0])) / 3), (float)((((view_.GetGameHeight()) - 23) - 41) - 8), 141, 113, (27 * (MenuTime[0])) / 3, 30);
					g.SetOrigin(fX, fY);
				}
				if ((((MainMode) == 0)) || (((MainMode) == 1)))
				{
					fX = g.GetOriginX();
					fY = g.GetOriginY();
					// Moves the origin so that the bottom of the 240-pixel area lines up with the
					// bottom of the screen. Rows 191..240 then hold the info panel.
					g.SetOrigin(0, ((view_.GetGameHeight()) - 240));
					g.SetClip(1f, 194f, 238f, 44f);
					if ((((MainMode) == 0)) && (((ModeForm) == 0)))
					{
						// Region 31 is the draggable info bar, and it is registered only on the
						// plain main screen (MainMode 0, ModeForm 0).
						bririlin.unity.surface.GameView.AddTouch(g, 31, 0, 191, 240, 49, 0, bririlin.unity.surface.TouchOption.Drag(0, 10, 4));
					}
					if ((InfoMax) > 0)
					{
						int yy = InfoIndex;
						int scrollTime = InfoTime;
						int scrollOffset = 0;
						// While InfoTime is positive, the rows are shifted by an eased amount from
						// scrollOffsetTbl indexed by InfoTime. The offset is 0 for small values
						// and reaches 38 at index 9.
						if ((scrollTime) > 0)
						{
							int[] scrollOffsetTbl = {0, 0, 0, 0, 0, 2, 6, 14, 24, 38};
							scrollOffset = scrollOffsetTbl[scrollTime];
						}
						g.ClearClip();
						// While region 31 is first-touched and the bar is not in scroll mode, the
						// pressed bar look is chosen from StatusXFlag and button/button2. If a
						// button does not apply, the whole bar is drawn pressed.
						if (((MainMode) == 0) && (touchPanel_.CheckFirstTouch(31)) && (!bottomBarScrollMode_))
						{
							bool button = true;
							bool button2 = true;
							// button is true only when the current row is not the last one and
							// belongs to a human whose HumanHanbai is not negative.
							if ((((InfoIndex) != ((InfoMax) - 1))) && (((ArtistHuman[InfoIndex]) >= 0)))
							{
								button = ((ArtistHuman[InfoIndex]) >= 0) && (!(((HumanHanbai[ArtistHuman[InfoIndex]]) < 0)));
								button2 = ((ArtistHuman[InfoIndex]) < 0) && (((HumanHanbai[ArtistHuman[InfoIndex]]) < 0));
							}
							else
							{
								button = false;
								button2 = false;
							}
							if ((((view_.StatusXFlag) == 1)) && (button))
							{
								g.DrawImage(imgBar, 0f, 191f, 0, 24, 240, 49);
								g.DrawImage(imgBar, 149f, 195f, 120, 74, 80, 35);
							}
							else
							{
								if ((((view_.StatusXFlag) == 0) && (button)) || (((view_.StatusXFlag) == 1) && (button2)))
								{
									g.DrawImage(imgBar, 0f, 191f, 0, 24, 240, 49);
									g.DrawImage(imgBar, 0f, 191f, 0, 74, 120, 49);
								}
								else
								{
									g.DrawImage(imgBar, 0f, 191f, 0, 74, 240, 49);
								}
							}
						}
						else
						{
							g.DrawImage(imgBar, 0f, 191f, 0, 24, 240, 49);
						}
						{
							int xx = 0;
							// ArtistBer is called for every row except the last one.
							for (; ((xx) < (((InfoMax) - 1))); xx++)
							{
								ArtistBer(g, xx);
							}
						}
						DrawScrollBarY(g, 234, 199, 34, 1, yy, InfoMax);
						g.DrawImage(imgMain, 233f, 195f, 54, 0, 6, 3);
						g.DrawImage(imgMain, 233f, 234f, 60, 0, 6, 3);
						// The rows themselves are clipped to a slightly narrower box inside the
						// bar.
						g.SetClip(3f, 193f, 227f, 46f);
						{
							int xx = 0;
							for (; ((xx) < (InfoMax)); xx++)
							{
								if ((xx) >= 0)
								{
									yy = xx;
									int yyy = 0;
									if ((scrollTime) == 0)
									{
										// Each row is 44 pixels high, and the current InfoIndex
										// row sits at y=197. For example, InfoIndex=2 and xx=3
										// give 197+44 = 241, which lies below the clip. During a
										// scroll animation, the offset is subtracted for
										// InfoKeyFlag 1 and added for InfoKeyFlag 3.
										yyy = ((197) - ((InfoIndex) * 44)) + ((44) * xx);
									}
									else
									{
										if ((InfoKeyFlag) == 1)
										{
											yyy = ((((197) - ((InfoIndex) * 44)) + ((44) * xx))) - scrollOffset;
										}
										else
										{
											if ((InfoKeyFlag) == 3)
											{
												yyy = ((((197) - ((InfoIndex) * 44)) + ((44) * xx))) + scrollOffset;
											}
										}
									}
									Font_.SetSize(10, true);
									g.SetFont(Font_);
									if ((InfoMode[yy]) == 0)
									{
										// InfoList maps a row to an artist slot. ArtistHuman gives
										// the human in that slot, or a negative value when the
										// slot is empty.
										int HumanID = ArtistHuman[InfoList[yy]];
										int zyuminID = -1;
										if ((HumanID) >= 0)
										{
											zyuminID = HumanZyumin[HumanID];
											int i = yyy;
											int h = 23;
											// Trims a 23-pixel band to the 202..238 range. For
											// example, yyy=197 gives h=18 starting at 202.
											if ((yyy) <= 202)
											{
												h = (23) - ((202) - (yyy));
												i = ((yyy) + (23)) - (h);
											}
											if ((((yyy) + (23))) > 238)
											{
												h = 238 - yyy;
											}
											g.SetColor(60, 100, 200);
											Font_.SetSize(9, true);
											g.SetFont(Font_);
											// A title is shown only when the resident has one.
											// When SyogoLvFlag is set, the level used is one
											// lower. The level fills that many of five star slots,
											// marks levels above 5 with an extra icon, and selects
											// SyogoName entry level-1.
											if ((ZyuminSyogoIndex[zyuminID]) != -1)
											{
												int syogoLevel = 0;
												if ((SyogoLvFlag[HumanID]) == 0)
												{
													syogoLevel = ZyuminSyogoLevel[zyuminID][ZyuminSyogoIndex[zyuminID]];
												}
												else
												{
													syogoLevel = ((ZyuminSyogoLevel[zyuminID][ZyuminSyogoIndex[zyuminID]]) - 1);
												}
												int py = 3;
												int my = 10;
												{
													i = 0;
													for (; ((i) < 5); i++)
													{
														g.PushRenderMode(1, 255, 125);
														g.DrawImage(imgMain, (float)((((6) + ((13) * (i))) + (35)) - (5)), (float)((yyy) + (my)), 180, 76, 11, 12);
														if ((i) < (syogoLevel))
														{
															g.DrawImage(imgMain, (float)((((6) + ((13) * (i))) + (35)) - (5)), (float)((yyy) + (my)), 192, 76, 11, 12);
														}
														if ((syogoLevel) > 5)
														{
															g.DrawImage(imgMain, 88f, (float)((yyy) + (my)), 204, 76, 11, 12);
														}
														g.PopRenderMode();
													}
												}
												g.DrawString((SyogoName[ZyuminSyogoIndex[zyuminID]][((syogoLevel) - 1)]), 11f, (float)((yyy) + (py)));
											}
											int ninki = 0;
											{
												i = 0;
												for (; ((i) < 8); i++)
												{
													// Adds eight entries of ZyuminNinki, namely
													// [0..3][0] and [0..3][1], using i%4 and i/4.
													ninki += ZyuminNinki[zyuminID][(i) % 4][((i) / 4)];
												}
											}
											int busu = 0;
											{
												i = 0;
												// busu counts how many of the EigyoMax entries in
												// HumanEigyoMax for this human are nonzero.
												for (; ((i) < (EigyoMax)); i++)
												{
													if ((HumanEigyoMax[HumanID][i]) != 0)
													{
														busu++;
													}
												}
											}
											Font_.SetSize(10, true);
											g.SetFont(Font_);
											g.SetColor(60, 100, 200);
											g.DrawString("粉丝", 6f, (float)(((yyy) + (8)) + (20)));
											g.SetColor(30, 30, 30);
											g.DrawString(Unit(((long)(ninki))), 61f, (float)(((yyy) + (8)) + (20)), 4);
											g.SetColor(60, 100, 200);
											g.DrawString("经营", 71f, (float)(((yyy) + (8)) + (20)));
											g.SetColor(30, 30, 30);
											g.DrawString(Unit(((long)(busu))), 106f, (float)(((yyy) + (8)) + (20)), 4);
											// A HumanNewCDTime from 1 to 4 means a record is in
											// progress. The expectation value is shown as a number
											// and as a bar out of 100. Stage 4 draws one fixed
											// label; stages 1 and 2 prefix CDMakeName[stage-1];
											// stage 3 has its own label. Stages 1..3 also draw a
											// bar of HumanNewCDNow over HumanNewCDMax.
											if ((((HumanNewCDTime[HumanID]) > 0)) && (((HumanNewCDTime[HumanID]) <= 4)))
											{
												g.SetColor(60, 100, 200);
												g.DrawString("期待", 174f, (float)(((yyy) + (14)) - (12)));
												DrawYen(g, 220, yyy + 4, ((int)(HumanNewCDKitai[HumanID])), 0, 1);
												DrawProcess(g, 174, (((yyy) + (13)) + (3)), 45, HumanNewCDKitai[HumanID], 100, 5);
												if ((HumanNewCDTime[HumanID]) == 4)
												{
													g.DrawString("发售准备", 114f, (float)(((yyy) + (14)) - (12)));
												}
												else
												{
													if ((HumanNewCDTime[HumanID]) <= 2)
													{
														g.DrawString(((CDMakeName[((HumanNewCDTime[HumanID]) - 1)]) + "准备"), 114f, (float)(((yyy) + (14)) - (12)));
													}
													else
													{
														g.DrawString("录制", 114f, (float)(((yyy) + (14)) - (12)));
													}
													DrawProcess(g, 114, (((yyy) + (13)) + (3)), 48, HumanNewCDNow[HumanID], HumanNewCDMax[HumanID], 5);
												}
											}
											else
											{
												// With a sales entry, HanbaiTime 1 shows a one-line
												// notice and values of 2 or more draw the weekly
												// chart. Without a sales entry, two fixed labels are
												// drawn.
												if ((((HumanID) >= 0)) && (((HumanHanbai[HumanID]) >= 0)))
												{
													if ((HanbaiTime[HumanHanbai[HumanID]]) == 1)
													{
														g.SetColor(30, 30, 30);
														g.DrawString("下周发售新歌", 210f, (float)((((yyy) + (17)) - (12)) + (4)), 4);
													}
													else
													{
														if ((HanbaiTime[HumanHanbai[HumanID]]) >= 2)
														{
															g.SetColor(192, 192, 192);
															g.FillRect(158f, (float)(((yyy) + (19)) + (4)), 61f, 1f);
															g.FillRect(158f, (float)((((yyy) + (19)) + (4)) - (9)), 61f, 1f);
															g.FillRect(158f, (float)((((yyy) + (19)) + (4)) - (18)), 61f, 1f);
															g.FillRect(158f, (float)(((yyy) + (4)) + (1)), 1f, 18f);
															g.FillRect(178f, (float)(((yyy) + (4)) + (1)), 1f, 18f);
															g.FillRect(198f, (float)(((yyy) + (4)) + (1)), 1f, 18f);
															g.FillRect(218f, (float)(((yyy) + (4)) + (1)), 1f, 18f);
															int max = 0;
															{
																i = 0;
																for (; ((i) < (HanbaiWeekly[0].Length)); i++)
																{
																	if ((max) < (HanbaiWeekly[HumanHanbai[HumanID]][i]))
																	{
																		max = HanbaiWeekly[HumanHanbai[HumanID]][i];
																	}
																}
															}
															// Rounds the largest weekly value up to a scale of
															// 5000, 10000 or 20000. A value above 20000 is used
															// as is, so the tallest bar is never more than 20
															// pixels high.
															if ((max) <= 5000)
															{
																max = 5000;
															}
															else if ((max) <= 10000)
															{
																max = 10000;
															}
															else if ((max) <= 20000)
															{
																max = 20000;
															}
															{
																i = 0;
																for (; ((i) < (HanbaiWeekly[0].Length)); i++)
																{
																	if ((HanbaiWeekly[HumanHanbai[HumanID]][i]) > 0)
																	{
																		// Column i is drawn at x = 214-6*i with height
																		// weekly*20/max. For example, 7500 on a 10000 scale
																		// gives a 15-pixel bar.
																		h = ((HanbaiWeekly[HumanHanbai[HumanID]][i]) * 20) / max;
																		g.DrawImage(imgMain, (float)(((220) - ((6) * (i))) - (6)), (float)((((yyy) + (19)) + (4)) - (h)), 217, 0, 5, h);
																		g.DrawImage(imgMain, (float)(((220) - ((6) * (i))) - (6)), (float)(((yyy) + (19)) + (4)), 217, 0, 5, 1);
																	}
																}
															}
															{
																i = 0;
																for (; ((i) < (HanbaiWeekly[0].Length)); i++)
																{
																	// Ranks 1..100 map linearly to 0..19 pixels below
																	// the chart top, so a better rank draws higher. A
																	// segment joins column i to column i-1, and only for
																	// i >= 2 with a positive rank at i.
																	if (((HanbaiChart[HumanHanbai[HumanID]][i]) > 0) && (((i) >= 2)))
																	{
																		g.SetColor(0, 0, 255);
																		g.DrawLine((float)((((220) - ((6) * (i))) + (1)) - (6)), (float)(((((yyy) + (19)) + (4)) - (19)) + ((HanbaiChart[HumanHanbai[HumanID]][i]) * 19) / 100), (float)(((((220) - ((6) * (i))) + (2)) + (5)) - (6)), (float)(((((yyy) + (19)) + (4)) - (19)) + ((HanbaiChart[HumanHanbai[HumanID]][((i) - 1)]) * 19) / 100), 2f);
																	}
																}
															}
															g.DrawImage(imgMain, 126f, (float)(yyy + 4), 15, 10, 29, 9);
															g.SetColor(30, 30, 30);
															// The rank label uses HanbaiChart[...][1]: 0 shows a
															// dash pair, 101 shows a fixed text, and any other
															// value is printed followed by a suffix.
															if ((HanbaiChart[HumanHanbai[HumanID]][1]) == 0)
															{
																g.DrawString("--", 141f, (float)(((yyy) + (10)) + (4)), 2);
															}
															else
															{
																if ((HanbaiChart[HumanHanbai[HumanID]][1]) == 101)
																{
																	g.DrawString("无信号", 141f, (float)(((yyy) + (10)) + (4)), 2);
																}
																else
																{
																	g.DrawString(((HanbaiChart[HumanHanbai[HumanID]][1]) + "名"), 141f, (float)(((yyy) + (10)) + (4)), 2);
																}
															}
														}
													}
												}
												else
												{
													g.SetColor(60, 100, 200);
													g.DrawString("上课", 130f, (float)(yyy + 3), 1);
													g.DrawString("制作新歌", 224f, (float)((yyy) + (15)), 4);
												}
											}
											g.SetColor(30, 30, 30);
											g.DrawString((UNI("枚", HumanCDUriage[HumanID][0])), 224f, (float)((yyy + 8) + 20), 4);
										}
										else
										{
											// An empty slot with no recruiting in progress shows a
											// prompt. On the idle main screen, it also gets a
											// highlight box and an arrow that shifts by one pixel
											// every 6 ticks of KeyAnimeT. InfoBosyuFlag is set
											// every time such a row is drawn.
											if ((ArtistBosyuNow[InfoList[yy]]) == 0)
											{
												if ((((((MainMode) == 0)) && (((ModeForm) == 0)))) && (((ModeMenu) == 0)))
												{
													g.SetColor(255, 179, 207);
													g.FillRect(60f, (float)((((yyy) + (20)) - (13)) + (4)), 120f, 14f);
													g.DrawImage(imgMain, (float)((178) + (((KeyAnimeT) / 6) % 2)), (float)((((yyy) + (20)) - (10)) + (4)), 66, 0, 16, 10);
												}
												InfoBosyuFlag = 1;
												g.SetColor(30, 30, 30);
												g.DrawString("可以招募新人", 120f, (float)((((yyy) + (21)) - (12)) + (4)), 2);
											}
											else
											{
												int i = yyy;
												int h = 31;
												if ((yyy) <= 200)
												{
													h = (31) - ((200) - (yyy));
													i = ((yyy) + (31)) - (h);
												}
												if ((((yyy) + (31))) > 238)
												{
													h = 238 - yyy;
												}
												// The recruiting scene is clipped to a 132x40 box at
												// the row. PopClip below removes this clip before
												// the label band is drawn.
												g.ClipRect(6f, (float)yyy, 132f, 40f, true);
												g.DrawImage(imgScout, 6f, (float)(yyy));
												int hID = InfoList[yy];
												{
													int j = 0;
													for (; ((j) < (ArtistBosyuMobMax[hID])); j++)
													{
														// Each passer-by walks in from the left (rX = -100 +
														// time) or, when ArtistBosyuMobDirec is 1, in from
														// the right (rX = 232 - time). The frame offset is 3
														// for left and 6 for right, plus WalkAnime stepped
														// every 4 anime ticks. Rows are staggered by j/2
														// pixels.
														int x6 = 3 + WalkAnime[((ArtistBosyuMobAnime[hID][j]) / 4) % 4];
														rX = ((-100) + ((ArtistBosyuMobTime[hID][j]) * 1));
														if ((ArtistBosyuMobDirec[hID][j]) == 1)
														{
															rX = 232 - ((ArtistBosyuMobTime[hID][j]) * 1);
															x6 = 6 + WalkAnime[((ArtistBosyuMobAnime[hID][j]) / 4) % 4];
														}
														rY = ((yyy) + (13)) + ((j) / 2);
														DrawHuman(g, rX, rY, ((int)(ArtistBosyuMobGraph[hID][j])), x6, 0);
													}
												}
												if ((h) >= 1)
												{
													// The figure moves up to 60 pixels as recruiting
													// progresses. For example, Now=30 and Max=120 give
													// w=15, so the figure is at x=29.
													int w = ((ArtistBosyuNow[hID]) * 60) / ArtistBosyuMax[hID];
													// Cycles through 11 poses of 20 FormTime3 ticks
													// each. Poses 0/5/6, 1/2, 3/4, 7/8 and 9/10 each
													// pick a sprite column, so every pose draws
													// something. The figure also bobs 1 pixel every 8
													// ticks.
													int pose = (FormTime3 / 20) % 11;
													if ((((((pose) == 0)) || (((pose) == 5)))) || (((pose) == 6)))
													{
														g.DrawImage(imgYorokobi, (float)(14 + w), (float)(((yyy) + (18)) + ((FormTime3 / 8) % 2)), 0, 0, 17, 30);
													}
													else
													{
														if ((((pose) == 1)) || (((pose) == 2)))
														{
															g.DrawImage(imgYorokobi, (float)(14 + w), (float)(((yyy) + (18)) + ((FormTime3 / 8) % 2)), 160, 0, 18, 30);
														}
														else
														{
															if ((((pose) == 3)) || (((pose) == 4)))
															{
																g.DrawImage(imgYorokobi, (float)(14 + w), (float)(((yyy) + (18)) + ((FormTime3 / 8) % 2)), 178, 0, 18, 30);
															}
															else
															{
																if ((((pose) == 7)) || (((pose) == 8)))
																{
																	g.DrawImage(imgYorokobi, (float)(14 + w), (float)(((yyy) + (18)) + ((FormTime3 / 8) % 2)), 196, 0, 18, 30);
																}
																else
																{
																	if ((((pose) == 9)) || (((pose) == 10)))
																	{
																		g.DrawImage(imgYorokobi, (float)(14 + w), (float)(((yyy) + (18)) + ((FormTime3 / 8) % 2)), 214, 0, 18, 30);
																	}
																}
															}
														}
													}
												}
												g.PopClip();
												// The name label band is clipped to rows 184..203.
												// The normal bar clip is restored right after it.
												g.SetClip(1f, 184f, 238f, 19f);
												g.DrawImage(imgInterface, 0f, (float)((((((yyy) + (21)) - (12)) + (6)) - (20)) - (8)), 22, 157, 119, 19);
												g.SetColor(30, 30, 30);
												// BosyuSyurui 0 and nonzero choose different
												// suffixes after the recruit name.
												if ((BosyuSyurui[ArtistBosyuIndex[hID]]) == 0)
												{
													g.DrawString(((BosyuName[ArtistBosyuIndex[hID]]) + "招募"), 59f, (float)((((((yyy) + (21)) - (12)) + (1)) - (20)) + (2)), 2);
												}
												else
												{
													g.DrawString(((BosyuName[ArtistBosyuIndex[hID]]) + "中"), 59f, (float)((((((yyy) + (21)) - (12)) + (1)) - (20)) + (2)), 2);
												}
												g.SetClip(1f, 194f, 238f, 44f);
												g.SetColor(30, 30, 30);
												g.DrawString("还有", 160f, (float)((((yyy) + (21)) - (12)) + (6)));
												// The days left are the remaining progress divided
												// by TimeDayWidth/7, plus one so the count never
												// shows 0. For example, Max=120, Now=30 and
												// TimeDayWidth=70 give 90/10+1 = 10.
												g.DrawString(((((ArtistBosyuMax[hID]) - (ArtistBosyuNow[hID])) / ((TimeDayWidth) / 7)) + 1) + "天", 220f, (float)((((yyy) + (21)) - (12)) + (6)), 4);
												DrawProcess(g, 160, (((yyy) + (24)) + (6)), 58, ArtistBosyuNow[hID], ArtistBosyuMax[hID], 1);
											}
										}
									}
									// InfoMode 1 rows show goods totals: the amount
									// GoodsMatomeKingaku[2], and the counts GoodsMatomeHanbai[1]
									// and GoodsMatomeHanbai[2].
									if ((InfoMode[yy]) == 1)
									{
										g.SetClip(1f, 194f, 238f, 44f);
										int py = 4;
										g.SetColor(60, 100, 200);
										g.DrawString("出售商品", 10f, (float)((((yyy) + (15)) - (12)) + (py)));
										g.DrawString("销售额", 120f, (float)((((yyy) + (15)) - (12)) + (py)));
										g.DrawString("今年", 120f, (float)(((((yyy) + (15)) + (16)) - (12)) + (py)));
										g.DrawString("本月", 10f, (float)(((((yyy) + (15)) + (16)) - (12)) + (py)));
										g.SetColor(30, 30, 30);
										g.DrawString(((Unit(((long)(GoodsMatomeKingaku[2])))) + "万元"), 222f, (float)((((yyy) + (15)) - (12)) + (py)), 4);
										g.DrawString(((GoodsMatomeHanbai[1]) + "个"), 108f, (float)(((((yyy) + (15)) + (16)) - (12)) + (py)), 4);
										g.DrawString(((GoodsMatomeHanbai[2]) + "个"), 222f, (float)(((((yyy) + (15)) + (16)) - (12)) + (py)), 4);
									}
									// Resets the font size to 0 after each row, so the next row
									// starts from the same state.
									Font_.SetSize(0, true);
									g.SetFont(Font_);
								}
							}
						}
					}
					g.SetOrigin(fX, fY);
					g.ClearClip();
				}
			}
			if ((MainMode) == 3)
			{
				g.SetOrigin(0, 0);
				g.SetColor(30, 30, 30);
				g.FillRect(0f, 0f, 240f, (float)(view_.GetGameHeight()));
				// For the live scene, the strip is 25 pixels of header plus 250 pixels, centred
				// vertically. For example, a height of 400 gives fY = (400-275)/2 = 62.
				fY = ((((view_.GetGameHeight()) - 25) - 250) / 2);
				g.SetOrigin(fX, fY);
				g.SetColor(0, 0, 0);
				g.FillRect(0f, 0f, 240f, 240f);
				int yy = 25;
				g.DrawImage(imgEvent, 0f, (float)(yy), 0, 75, 240, 225);
				g.DrawImage(imgInterface, 0f, 0f, 0, 63, 240, 25);
				// The middle band member bobs one pixel every 5 ticks of FormTime2, and its
				// instrument sprite alternates between two frames in step.
				DrawHuman(g, 112, ((((yy) - 50) + 80) - 8) - ((FormTime2 / 5) % 2), ((int)(ZyuminGraph[BandZyumin[1]])), 3);
				g.DrawImage(imgMain, 98f, (float)(yy + 30), 197, 101 + 27 * ((FormTime2 / 5) % 2), 43, 27);
				// headTbl and ydTbl each have 26 steps, advanced every 4 ticks of FormTime2. The
				// left member is at 30+head and the right member at 192-head, so the two sway as
				// mirror images. Every 15 ticks they switch between pose 3 and pose 28, and the
				// instrument sprite changes row and shifts 1 pixel to match.
				int[] headTbl = {0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 9, 9, 9, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, 0, 0, 0};
				int[] ydTbl = {0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 1, 1, 1, 1, 1, 0, 0, 0};
				int x = 30 + (headTbl[((FormTime2 / 4) % (headTbl).Length)]);
				int y = ((55) - (ydTbl[((FormTime2 / 4) % (ydTbl).Length)]));
				if ((((FormTime2 / 15) % 2)) == 0)
				{
					DrawHuman(g, x, y, ((int)(ZyuminGraph[BandZyumin[0]])), 3);
					g.DrawImage(imgMain, (float)((x) - 2), (float)(((y) + 16) - 1), 131, 196, 23, 10);
				}
				else
				{
					DrawHuman(g, x, y, ((int)(ZyuminGraph[BandZyumin[0]])), 28);
					g.DrawImage(imgMain, (float)((x) - 2), (float)((y) + 16), 131, 206, 23, 10);
				}
				x = 192 - (headTbl[((FormTime2 / 4) % (headTbl).Length)]);
				y = ((55) - (ydTbl[((FormTime2 / 4) % (ydTbl).Length)]));
				if ((((FormTime2 / 15) % 2)) == 0)
				{
					DrawHuman(g, x, y, ((int)(ZyuminGraph[BandZyumin[2]])), 3);
					g.DrawImage(imgMain, (float)((x) - 2), (float)(((y) + 16) - 1), 131, 216, 23, 10);
				}
				else
				{
					DrawHuman(g, x, y, ((int)(ZyuminGraph[BandZyumin[2]])), 28);
					g.DrawImage(imgMain, (float)((x) - 2), (float)((y) + 16), 131, 226, 23, 10);
				}
				yy = 25;
				g.SetClip(0f, 25f, 240f, 120f);
				// When ZyuminService[ArtistIndex][4] is 0, from FormTime3 85 onwards the
				// helicopter follows a Bezier curve whose parameter grows by 81 per tick. Up to
				// tick 100, performer 0 is carried along at the pilot's position.
				if ((((ZyuminService[ArtistIndex][4]) == 0)) && (((FormTime3) >= 85)))
				{
					int[] p = new int[2];
					Graph.Bezier(-(30), -(20), 120, 50, 200, -(20), ((81) * (((FormTime3) - (85)))), p);
					PosX = p[0];
					PosY = p[1];
					g.DrawImage(imgPilot, (float)(PosX + 50), (float)(PosY + 6), 0, 0, 13, 20);
					g.DrawScaledImage(imgHeli, (float)(PosX - 20), (float)(PosY - 5), 97f, 48f, 0, 0, 65, 32);
					if ((FormTime3) <= 100)
					{
						LiveHumanX[0] = PosX + 52;
						LiveHumanX_[0] = LiveHumanX[0];
						LiveHumanY[0] = PosY;
					}
				}
				{
					int i = 0;
					for (; ((i) < (LiveHumanMax)); i++)
					{
						// A performer with Fall 2 that moved right since the previous position is
						// drawn flipped. Flip mode is reset after each performer.
						if ((((Fall[i]) == 2)) && (((LiveHumanX[i]) > (LiveHumanX_[i]))))
						{
							g.SetFlipMode(1);
						}
						int fire = 0;
						// Only performer 0 gets the fire effect, and only when its human's
						// HumanFire is nonzero.
						if (((HumanFire[ZyuminHuman[LiveHumanZyumin[0]]]) != 0) && ((i) == 0))
						{
							fire = HumanFire[ZyuminHuman[(LiveHumanZyumin[i])]];
						}
						DrawHuman(g, LiveHumanX[i], LiveHumanY[i], ((int)(ZyuminGraph[LiveHumanZyumin[i]])), LiveHumanAnime[i], fire, 0, 0, LiveHumanJump[i]);
						g.SetFlipMode(0);
						int ID = LiveHumanFukiIndex[i];
						if ((((ID) >= 0)) && (((LiveHumanFukiTime[i]) > 0)))
						{
							DrawFuki2(g, ((LiveHumanX[i]) + (8)), ((LiveHumanY[i]) - (20)), ID);
						}
					}
				}
				g.ClearClip();
				int f = 0;
				// Curtain offset f: after LiveOpenTime it becomes LiveOpenTime-FormTime, so the
				// top image shrinks by one row per tick. After LiveCloseTime it starts at -75 and
				// climbs back to 0, capped there. With EncoreFlag set, FormTime jumps 3 extra per
				// frame within these windows.
				if ((LiveOpenTime) <= (FormTime))
				{
					f = (-(FormTime)) + (LiveOpenTime);
					if ((((EncoreFlag) == 1)) && (((FormTime) <= 95)))
					{
						FormTime += 3;
					}
				}
				if ((LiveCloseTime) > 0)
				{
					f = (-(75)) + ((FormTime) - (LiveCloseTime));
					if ((f) > 0)
					{
						f = 0;
					}
					if ((((EncoreFlag) == 1)) && (((FormTime) <= 345)))
					{
						FormTime += 3;
					}
				}
				// Draws the remaining 75+f rows starting at source row -f. For example, f=-30
				// draws rows 30..74. Once f reaches -75, nothing is drawn.
				if ((((75) + (f))) > 0)
				{
					g.DrawImage(imgEvent, 0f, (float)(yy), 0, (0) - (f), 240, ((75) + (f)));
				}
				// The same bottom-edge insertion sort as above, applied to the HumanDex actors by
				// HumanDexY. It gives the back-to-front order in DX.
				int[] DX = (new int[((HumanDexX).Length)]);
				{
					int z = 0;
					for (; ((z) < (HumanDexMax)); z++)
					{
						DX[z] = z;
					}
				}
				{
					int z = 0;
					for (; ((z) < (HumanDexMax)); z++)
					{
						f = z;
						for (; ((f) > 0); f--)
						{
							if ((HumanDexY[DX[f]]) < (HumanDexY[DX[((f) - 1)]]))
							{
								int hw = DX[((f) - 1)];
								DX[((f) - 1)] = DX[f];
								DX[f] = hw;
							}
							else
							{
								break;
							}
						}
					}
				}
				// TupDown orders the sign-stall and goods-stall queues. liveHumanStallDraw then
				// uses these orders.
				int[] signStallOrder = TupDown(HumanDexStallX.Length, HumanDexStallY, HumanDexStallMax);
				int[] goodsStallOrder = TupDown(HumanGoodsStallX.Length, HumanGoodsStallY, HumanGoodsStallMax);
				{
					int i = 0;
					for (; ((i) < (HumanDexMax)); i++)
					{
						liveHumanDraw(g, i, x, yy, f, DX, 0);
					}
				}
				DrawHuman(g, 210, 198, ((int)(ZyuminGraph[0])), 6);
				g.DrawScaledImage(imgGoodsStall, 170f, 180f, 70f, 55f, 0, 0, 70, 55);
				// The sign stall and its staff figure appear only when
				// ZyuminService[ArtistIndex][2] is 0.
				if ((ZyuminService[ArtistIndex][2]) == 0)
				{
					DrawHuman(g, 145, 198, ((int)(ZyuminGraph[0])), 6);
					g.DrawScaledImage(imgSignStall, 100f, 180f, 70f, 55f, 0, 0, 70, 55);
				}
				int y8 = 0;
				// The footer goes at y=250 when at least 25 pixels of screen remain below the
				// strip, and at 225 otherwise. For example, height 400 with fY=62 leaves 63, so
				// 250 is used.
				if (((view_.GetGameHeight()) - ((275) + (fY))) >= 25)
				{
					y8 = 250;
				}
				else
				{
					y8 = 225;
				}
				// When LiveKurai for this live is 1, the sign is drawn through a blend at level
				// 128 instead of plainly.
				if ((LiveKurai[LiveIndex]) == 1)
				{
					g.PushBlendMode(1, 0, 0, 0, 128);
					g.DrawImage(imgPaul, 0f, 210f, 0, 0, 62, 15);
					g.PopBlendMode();
				}
				else
				{
					g.DrawImage(imgPaul, 0f, 210f, 0, 0, 62, 15);
				}
				g.SetClip(0f, 160f, 240f, (float)(y8 - 155));
				liveHumanStallDraw(g, HumanDexStallMax, HumanDexStallX, HumanDexStallY, HumanDexStallAnime, HumanDexStallAlpha, HumanDexStallGraph, signStallOrder, 0);
				liveHumanStallDraw(g, HumanGoodsStallMax, HumanGoodsStallX, HumanGoodsStallY, HumanGoodsStallAnime, HumanGoodsStallAlpha, HumanGoodsStallGraph, goodsStallOrder, 1);
				g.SetColor(255, 255, 255);
				g.ClearClip();
				// While ZaikogireTiming is 1, balloon 73 shows and ZaikogireTime counts down once
				// per frame. The frame after it reaches 0, the timing flag is cleared.
				if ((((ZaikogireTiming) == 1)) && (((ZaikogireTime) > 0)))
				{
					DrawFuki2(g, 204, 165, 73);
					ZaikogireTime--;
				}
				else
				{
					if ((((ZaikogireTiming) == 1)) && (((ZaikogireTime) <= 0)))
					{
						ZaikogireTiming = 0;
					}
				}
				g.SetOrigin(fX, fY);
				g.SetColor(0, 0, 0);
				g.FillRect(0f, (float)((y8) + (25)), 240f, (float)((view_.GetGameHeight()) - y8));
				g.DrawImage(imgInterface, 0f, (float)(y8), 0, 88, 240, 25);
				if ((FormUnload) == 1)
				{
					g.SetColor(255, 255, 255);
					g.DrawString("现场直播结束", 120f, (float)(y8 + 30), 2);
				}
				g.SetColor(255, 255, 255);
				// Once the entrant count reaches the capacity in LiveSyuyoMax, a sold-out text
				// replaces the count/capacity line. The progress bar is drawn either way.
				if ((LiveInHumanMax) >= (LiveSyuyoMax[LiveIndex]))
				{
					g.DrawString("SOLD OUT!!", 193f, (float)(y8 + 7), 4);
				}
				else
				{
					g.DrawString("入场者", 31f, (float)(y8 + 7));
					g.DrawString(((((Unit(((long)(LiveInHumanMax)))) + " / ") + (Unit(((long)(LiveSyuyoMax[LiveIndex]))))) + "人"), 209f, (float)(y8 + 7), 4);
				}
				DrawProcess(g, 120, y8 + 20, 92, LiveInHumanMax, LiveSyuyoMax[LiveIndex], 2);
				g.SetOrigin(fX, fY);
				g.SetColor(255, 255, 255);
				g.DrawString(((LiveName[LiveIndex]) + "公演"), 120f, 8f, 2);
				bririlin.unity.surface.GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(1));
				{
					int i = 0;
					// Sign positions are stored in tenths of a pixel. Sign 0 steps through frames
					// 0,1,2 as FormTime%3 goes 0,1,2. Sign 1 uses 38-19*(FormTime%3), which gives
					// source x 38,19,0, so it runs the same three frames backwards.
					for (; ((i) < (SignMem)); i++)
					{
						if ((SignEnabled[i]) == 0)
						{
							continue;
						}
						if ((i) == 0)
						{
							g.DrawImage(imgSign, (float)((SignX[i]) / 10), (float)((SignY[i]) / 10), (((FormTime) % 3) * 19), 0, 19, 15);
						}
						if ((i) == 1)
						{
							g.DrawImage(imgSign, (float)((SignX[i]) / 10), (float)((SignY[i]) / 10), (((-(((FormTime) % 3))) * 19) + 38), 0, 19, 15);
						}
					}
				}
			}
			else
			{
				if ((MainMode) == 4)
				{
					g.SetOrigin(0, 0);
					g.SetColor(0, 0, 0);
					g.FillRect(0f, 0f, 240f, (float)(view_.GetGameHeight()));
					g.SetOrigin(fX, fY);
					g.DrawImage(imgEvent, 0f, 50f, 0, 75, 240, 225);
					g.DrawImage(imgInterface, 0f, 25f, 0, 63, 240, 25);
					g.SetClip(0f, 50f, 240f, 140f);
					int f = 0;
					// DexSpotMode 1: the beam stays 68 pixels tall until DexSpotTime 100, then
					// shrinks one pixel per tick down to 0. Its x sways by sintbl*20/100 around
					// 104. DexSpotMode 2: the beam grows 5 pixels per tick up to 68 and points at
					// the column for DexZyusyoIndex.
					if ((((DexSpotMode) == 1)) || (((DexSpotMode) == 2)))
					{
						int hY = 0;
						if ((DexSpotMode) == 1)
						{
							if ((DexSpotTime) <= 100)
							{
								f = 68;
							}
							else
							{
								f = (68) - ((DexSpotTime) - (100));
								if ((f) <= 0)
								{
									f = 0;
								}
							}
							// The sine index is ((DexSpotDegree+450)*2/3)%240, so it stays within
							// 0..239. For example, degree 0 gives 300%240 = 60.
							hY = 104 + ((sintbl[((((DexSpotDegree) + (90)) + (360)) * 2 / 3) % 240]) * 20) / 100;
						}
						else
						{
							f = (DexSpotTime) * 5;
							if ((f) > 68)
							{
								f = 68;
							}
							hY = ((60 + ((DexZyusyoIndex) * 32)) - 4);
						}
						// With ModeNoAlpha 0, the beam is drawn translucent with weights 200/55
						// and the render mode is reset afterwards. Otherwise it is drawn opaque.
						if ((ModeNoAlpha) == 0)
						{
							int hT = 0;
							hT = 200;
							g.SetRenderMode(1, hT, 255 - hT);
							g.DrawImage(imgSpot, (float)(hY), 50f, 0, 0, 26, f);
							g.SetRenderMode(0, 255, 0);
						}
						else
						{
							g.DrawImage(imgSpot, (float)(hY), 50f, 0, 0, 26, f);
						}
					}
					{
						int i = 0;
						for (; ((i) < (LiveHumanMax)); i++)
						{
							int hID = LiveHumanFukiIndex[i];
							if ((((hID) >= 0)) && (((LiveHumanFukiTime[i]) > 0)))
							{
								DrawFuki2(g, ((LiveHumanX[i]) + (8)), ((LiveHumanY[i]) - (20)), hID);
							}
							// A Y of 0 skips the figure, but its balloon is still drawn.
							// LiveHumanZisya 1 takes the graphic from ZyuminGraph, and any other
							// value takes it from ZyusyoKouhoGraph.
							if ((LiveHumanY[i]) != 0)
							{
								if ((LiveHumanZisya[i]) == 1)
								{
									DrawHuman(g, LiveHumanX[i], LiveHumanY[i], ((int)(ZyuminGraph[LiveHumanZyumin[i]])), LiveHumanAnime[i], 0, ((int)(LiveHumanSmile[i])));
								}
								else
								{
									DrawHuman(g, LiveHumanX[i], LiveHumanY[i], ((int)(ZyusyoKouhoGraph[LiveHumanZyumin[i]])), LiveHumanAnime[i], 0, ((int)(LiveHumanSmile[i])));
								}
							}
						}
					}
					if ((DexToroTime) > 0)
					{
						// The item drops until it is 36 pixels lower and then stays there. Its
						// sprite is picked from a 6-column sheet of 16-pixel cells. For example,
						// graph 8 gives column 2, row 1, at (32,16).
						f = DexToroTime;
						if ((f) >= 36)
						{
							f = 36;
						}
						g.DrawImage(imgToro, (float)((60 + ((DexZyusyoIndex) * 32)) + 2), (float)(62 + (f)), (0 + 16 * ((RecordToroGraph[RecordIndex]) % 6)), (0 + 16 * ((RecordToroGraph[RecordIndex]) / 6)), 16, 16);
					}
					int[] DX = (new int[((HumanDexX).Length)]);
					{
						int i = 0;
						for (; ((i) < (HumanDexMax)); i++)
						{
							DX[i] = i;
						}
					}
					{
						int i = 0;
						for (; ((i) < (HumanDexMax)); i++)
						{
							f = i;
							for (; ((f) > 0); f--)
							{
								if ((HumanDexY[DX[f]]) < (HumanDexY[DX[((f) - 1)]]))
								{
									int hw = DX[((f) - 1)];
									DX[((f) - 1)] = DX[f];
									DX[f] = hw;
								}
								else
								{
									break;
								}
							}
						}
					}
					{
						int i = 0;
						for (; ((i) < (HumanDexMax)); i++)
						{
							{
								// Actor positions are in tenths of a pixel, and the sprite is
								// anchored 9 pixels left of and 30 pixels above that point.
								int xx = HumanDexX[DX[i]] / 10 - 9;
								int yy = HumanDexY[DX[i]] / 10 - 30;
								if ((HumanDexAnime[DX[i]]) < 12)
								{
									// Animations 0..11 map onto a 3-column sheet of 16x30 cells as
									// anim%3 + (anim/6)*3. So 0..5 use row 0 and 6..11 use row 1.
									// For example, anim 7 gives frame 4, which is column 1, row 1.
									f = (HumanDexAnime[DX[i]] % 3) + ((HumanDexAnime[DX[i]]) / 6 * 3);
									g.DrawImage(imgLiveHuman[HumanDexGraph[DX[i]]], (float)(xx), (float)(yy), ((f) % 3) * 16, ((f) / 3) * 30, 16, 30);
								}
								else
								{
									// Animations 12 and 13 alternate a 22-pixel-wide sprite from
									// column 48 and shift it +2 or -1, which makes it jitter.
									// Higher values draw no sprite, but their balloon is still
									// drawn.
									if (((HumanDexAnime[DX[i]] == 12)) || ((HumanDexAnime[DX[i]] == 13)))
									{
										if ((((HumanDexAnime[DX[i]]) % 2)) == 0)
										{
											xx += 2;
										}
										else
										{
											xx--;
										}
										g.DrawImage(imgLiveHuman[HumanDexGraph[DX[i]]], (float)(xx - 3), (float)(yy), 48, ((HumanDexAnime[DX[i]]) % 2) * 30, 22, 30);
									}
								}
								int ID = HumanDexFukiIndex[DX[i]];
								if ((((ID) >= 0)) && (((HumanDexFukiTime[DX[i]]) > 0)))
								{
									DrawFuki2(g, xx + 8, yy - 20, ID);
								}
							}
						}
					}
					g.ClearClip();
					g.DrawImage(imgInterface, 0f, 190f, 0, 88, 240, 25);
					g.SetColor(255, 255, 255);
					if ((DexIndex) == 0)
					{
					}
					else
					{
						// The caption uses (TimeDay/48)+1 as its number, and RecordPoint values 10
						// and 11 leave out the trailing suffix.
						if ((((RecordPoint[RecordIndex]) == 10)) || (((RecordPoint[RecordIndex]) == 11)))
						{
							g.DrawString("第 " + ((TimeDay / 48) + 1) + "次" + RecordName[RecordIndex] + string.Empty, 120f, 33f, 2);
						}
						else
						{
							g.DrawString("第 " + ((TimeDay / 48) + 1) + "次" + RecordName[RecordIndex] + "音乐奖", 120f, 33f, 2);
						}
					}
					int bright = 0;
					g.SetColor(255, 255, 255);
					// The memo fades in from grey 60, gaining 20 per FormTime tick, and is capped
					// at 255 from tick 10 onwards.
					bright = 60 + ((FormTime) * 20);
					if ((bright) > 255)
					{
						bright = 255;
					}
					g.SetColor(bright, bright, bright);
					g.DrawString(HardHappyouMemo, 120f, 197f, 2);
					if ((((DexIndex) == 1)) && (((HardHappyouMode) == 10)))
					{
					}
					else
					{
						// From FormTime 7, with ModeForm 0, the continue arrow shows for 8 ticks
						// and hides for 8. It never shows while DexIndex is 1 with HardHappyouMode
						// 10.
						if (((FormTime) >= 7) && ((ModeForm) == 0) && (((((FormTime) - 7) / 8) % 2) == 0))
						{
							g.DrawImage(imgMain, 224f, 230f, 60, 4, 6, 3);
						}
					}
					bririlin.unity.surface.GameView.AddTouch(2);
				}
			}
			if ((((MainMode) == 0) && ((topBarDrawn) == 1)) || ((MainMode) == 1))
			{
				fX = g.GetOriginX();
				fY = g.GetOriginY();
				g.SetOrigin(0, 0);
				g.DrawImage(imgMain, 196f, 24f, 80, 68, 16, 16);
				int[] SinByKurageMove = {1, 2, 3, 4, 4, 3, 3, 2, 2, 1, 1, 0};
				sbyte[] ofs = (new sbyte[3]);
				int f = 0;
				// ConceptAnime runs a 12-step bounce that lifts the number by up to 4 pixels,
				// clamped to the last step. It advances only while ModeForm is 0, and it returns
				// to 0 after passing 12. For example, a value of 3 lifts the number by 4.
				if ((ConceptAnime) > 0)
				{
					f = ConceptAnime;
					if ((f) >= (((SinByKurageMove).Length) - 1))
					{
						f = ((SinByKurageMove).Length) - 1;
					}
					if ((f) >= 0)
					{
						ofs[0] = ((sbyte)(SinByKurageMove[f]));
					}
					if ((ModeForm) == 0)
					{
						ConceptAnime++;
					}
					if ((ConceptAnime) > (SinByKurageMove.Length))
					{
						ConceptAnime = 0;
					}
				}
				// Form 5 shows ConceptPointNow; every other form shows KaishaData.
				if ((ModeForm) == 5)
				{
					f = ConceptPointNow;
				}
				else
				{
					f = KaishaData;
				}
				DrawYen(g, 237, ((28) - (ofs[0])), f, 0, 1);
				g.SetOrigin(fX, fY);
			}
			fX = g.GetOriginX();
			fY = g.GetOriginY();
			g.SetOrigin(0, 0);
			// Messages are clipped below the 22-pixel top bar, and their stack starts at ADD_Y 38
			// with 18 pixels per row.
			g.SetClip(0f, 22f, 240f, 218f);
			int ADD_Y = 38;
			{
				int i = 0;
				for (; ((i) < (MessageTime.Length)); i++)
				{
					// Timers count down only on MainMode 0. Row 0 always counts down, while later
					// rows stop at 18 and wait. When row 0 reaches 0, every row moves up one slot,
					// null texts become empty, and the last slot is cleared.
					if ((((MessageTime[i]) > 0)) && (((MainMode) == 0)))
					{
						if (((i) > 0) && ((MessageTime[i]) > 18))
						{
							MessageTime[i] -= 1;
						}
						else
						{
							if ((i) == 0)
							{
								MessageTime[i] -= 1;
							}
							if (((i) == 0) && ((MessageTime[i]) == 0))
							{
								{
									int j = 0;
									for (; ((j) < ((MessageTime.Length) - 1)); j++)
									{
										if ((MessageText[(j) + 1]) == null)
										{
											MessageText[(j) + 1] = string.Empty;
										}
										MessageText[j] = MessageText[(j) + 1];
										MessageTime[j] = MessageTime[(j) + 1];
										MessageGraph[j] = MessageGraph[(j) + 1];
									}
								}
								MessageText[MessageTime.Length - 1] = string.Empty;
								MessageTime[MessageTime.Length - 1] = 0;
								MessageGraph[MessageTime.Length - 1] = 0;
							}
						}
						// The sound plays on the first frame after a message is posted, when
						// MaxTime-Time equals 1.
						if (((MessageMaxTime[i]) - (MessageTime[i])) == 1)
						{
							SoundPlay(1, 7);
						}
					}
					// The loop stops at the first row that is not visible, so the rows below it
					// are neither drawn nor counted down in this frame.
					if ((((((MessageTime[i]) > 0)) && ((((MessageMaxTime[i]) - (MessageTime[i]))) > 0))) && (((MainMode) == 0)))
					{
						// As row 0 runs out, the whole stack slides up. For example, a time of 10
						// gives ADD_Y = 38-8 = 30.
						if ((((i) == 0)) && (((MessageTime[i]) < 18)))
						{
							ADD_Y = (38) - ((18) - (MessageTime[i]));
						}
						int w = 0;
						w = 15;
						// Box width is the text width plus 35. For example, text 100 pixels wide
						// gives 135, which fits the single 139-pixel piece. Wider boxes add a
						// second piece from x=141, and a 1-pixel end cap closes the box.
						w += ((Font_.StringWidth(MessageText[i]) + 8) + 12);
						v = 19;
						int ty = ((ADD_Y + ((18) * (i)))) - (14);
						// A row pushed above y=23 is clipped. Its visible height v shrinks by the
						// overshoot.
						if ((ty) < 23)
						{
							v = (19) - ((23) - (ty));
							ty = 23;
						}
						g.SetClip(2f, (float)(ty), 240f, (float)(v));
						if ((ModeNoAlpha) == 0)
						{
							int hT = 0;
							hT = 210;
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(241, 238, 230));
							g.SetRenderMode(1, hT, 255 - hT);
							if ((w) <= 139)
							{
								g.DrawImage(imgInterface, 2f, (float)((ADD_Y + ((18) * (i))) - (14)), 0, 157, w, 19);
							}
							else
							{
								g.DrawImage(imgInterface, 2f, (float)((ADD_Y + ((18) * (i))) - (14)), 0, 157, 139, 19);
								g.DrawImage(imgInterface, 141f, (float)((ADD_Y + ((18) * (i))) - (14)), 24, 157, ((w) - (139)), 19);
							}
							g.DrawImage(imgInterface, (float)((2) + (w)), (float)((ADD_Y + ((18) * (i))) - (14)), 0, 157, 1, 19);
							g.SetRenderMode(0, 255, 0);
						}
						else
						{
							g.SetColor(255, 255, 255);
							g.FillRect(2f, (float)((ADD_Y + ((18) * (i))) - (14)), (float)(((Font_.StringWidth(MessageText[i])) + (w)) + (8)), 17f);
						}
						g.SetColor(30, 30, 30);
						g.DrawString(MessageText[i], (float)((w) - (6)), (float)((((ADD_Y + ((18) * (i))) + 1) - (12)) + 1), 4);
						// MessageGraph 0..99 is drawn as a human figure, and any other value shows
						// a fixed icon.
						if ((((MessageGraph[i]) >= 0)) && (((MessageGraph[i]) < 100)))
						{
							DrawHuman(g, 6, ADD_Y + ((18) * i) - 16, MessageGraph[i], 3);
						}
						else
						{
							g.DrawImage(imgMain, 10f, (float)((ADD_Y + ((18) * (i))) - (12)), 141, 0, 6, 14);
						}
					}
					else
					{
						break;
					}
					g.ClearClip();
				}
			}
			g.SetOrigin(fX, fY);
			g.ClearClip();
			{
				int i = 0;
				for (; ((i) < (OnpuEnabled.Length)); i++)
				{
					// Onpu positions and jump offsets are in tenths of a pixel, and the sprite
					// column is 12*OnpuSyurui.
					if ((OnpuEnabled[i]) == 1)
					{
						g.DrawImage(imgMain, (float)((OnpuX[i]) / 10), (float)(((OnpuY[i]) / 10) + ((OnpuJump[i]) / 10)), ((12) * (OnpuSyurui[i])), 115, 12, 14);
					}
				}
			}
			// These stored values feed the mode-change check that clears the Onpu sprites on the
			// next call.
			ModeFormZenkai = ModeForm;
			MainModeZenkai = MainMode;
		}
	}
}
