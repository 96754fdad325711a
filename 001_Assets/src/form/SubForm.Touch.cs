/*
 * Handles touch input for this form and draws its pop-up menu. GetTouchValue and SetTouchValue
 * read and write form state through packed touch values. The high 16 bits pick the kind of value,
 * such as a row selection, a scroll position, a tab or a yes/no choice. DrawMenu registers one
 * touch region per row with the row-selection kind. OnTouchEvent plays button effects and then
 * hands the event to one handler chosen by ModeForm, and drag events go to OnTouchCamera.
 * UnitCheck, UnitCheck_ and BonusCheck are lookups over the unit and live-bonus tables.
 */
using System;

using bririlin;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;

using main;
using surface;
using bririlin.unity.m3d4;
using bririlin.unity.m3d4.util3d;

namespace form {
	public partial class SubForm : MyFormBase {
		//=========================================================

		//= Operational variable =====
		//= User Interface ===========


		//=========================================================
		// event処理
		//=========================================================

		public override int GetTouchValue(int type, int index) {
			// Only the high 16 bits are kept, so 0x20003 becomes 0x20000; kinds not listed here go
			// to the base class with the masked type.
			type &= unchecked( (int) 0xffff0000 );
			switch (type) {
				case 0x10000:
					return 0;
				case 0x20000:
					return select_;
				case 0xc0000:
					return MenuSubY;
				case 0xd0000:
					return YesNoX;
				case 0xe0000:
					return EventYesNo;
				case 0xf0000:
					return StatusX;
				case 0x40000:
					return scrollValue_;
				case 0x50000:
					return FormX;
				case 0x120000:
					// The flag lives on the game form and is reported as 1 or 0.
					return (apdat_.frmGame_.bottomBarScrollMode_ ? 1 : 0);
			}
			return base.GetTouchValue(type, index);
		}
		public void DrawMenu(Graphics g, string[] T_Menu, int tx, int ty, int TStatusY) {
			int i;
			// Each row is drawn at 130% of its source size, so the 22-pixel source height becomes
			// 22*130/100 = 28 pixels, on a row pitch of 27.
			int ratio = 130;

			// The origin is reset to 0,0 while drawing and restored at the end, so callers pass
			// absolute coordinates.
			int ox = g.GetOriginX();
			int oy = g.GetOriginY();
			g.SetOrigin(0, 0);

			// Filtering is switched off for the row backgrounds and text, and the saved setting is
			// restored before the cursor image is drawn.
			bool linearFilterEnable = canvas_.IsLinearFilterEnable();
			canvas_.SetLinearFilterEnable(false);

			Font oldFont = g.GetFont(null);

			// MenuSubTime counts up once per draw and stops at 3; SetTouchValue resets it to 0
			// when a sub menu is chosen.
			MenuSubTime++;
			if (MenuSubTime > 3) {
				MenuSubTime = 3;
			}

			// The row width is the widest label's pixel width, but never less than 60.
			int max = 60;
			for (i = 0; i < T_Menu.Length; i++) {
				if (max < oldFont.StringWidth(T_Menu[i])) {
					max = oldFont.StringWidth(T_Menu[i]);
				}
			}

			int ax = 75 + (max - 54);
			if (ax < 75) {
				ax = 75;
			}

			for (i = 0; i < T_Menu.Length; i++) {
				// Each row's touch region has the same rectangle as its background, tagged 0x20000
				// | i; that is the row-selection kind decoded by SetTouchValue.
				g.DrawScaledImage(imgInterface, tx + 1, (ty + 20 - 22) + (i * 27), (max * ratio) / 100, (22 * ratio) / 100, 66, 135, 75, 22);
				surface.GameView.AddTouch(g, 9, (tx + 1), (ty + 20 - 22) + (i * 27), (max * ratio / 100), (22 * ratio) / 100, (int) (0x20000 | i));
			}

			// The highlight uses the source strip at y 113 instead of 135 and is drawn over row
			// TStatusY.
			g.DrawScaledImage(imgInterface, (tx + 1), (ty + 20 - 22) + (27 * TStatusY), max * ratio / 100, (22 * ratio) / 100, 66, 113, 75, 22);
			g.SetColor(0x17, 0x28, 0x5b);
			for (i = 0; i < T_Menu.Length; i++) {
				// The offsets add up to ty + 7 + 27*i.
				g.DrawString(T_Menu[i], (tx + 10), (ty + 20 - 22) + (27 * i) + 12 + 5 - 12 + 1 + 3);
			}
			// ww is how far the widest label runs past 54 pixels, and it pushes the cursor right
			// by that amount.
			int ww = 0;
			if (max > 54) {
				ww = (max - 54);
			}

			canvas_.SetLinearFilterEnable(linearFilterEnable);
			// The cursor sits at x = tx + 70 + ww and moves one pixel right while (KeyAnimeT/6)%2
			// is 1, that is for 6 of every 12 ticks; its y is ty + 5 + 27*TStatusY.
			g.DrawImage(imgMain, (tx - 52) + 122 + ww + ((KeyAnimeT / 6) % 2), ((ty + 20 - 22) + (TStatusY * 27)) + 4 + 3, 66, 0, 16, 10);
			g.SetOrigin(ox, oy);
		}

		public override void SetTouchValue(int type, int value) {
			type &= unchecked( (int) 0xffff0000 );
			switch (type) {
				case 0x10000:
					// Kind 0x10000 turns value into a key bit, so value 4 sends key mask 16.
					canvas_.KeyClick(1 << value);
					break;
				case 0x20000:
					select_ = value;

					// When type_ is 1, the index is stored in select_ and the cursor fields are
					// left alone.
					if (type_ == 1) {
						break;
					}

					// The index is decoded by layout. Modes 85, 64 and 68 are two-column grids, so
					// select_ 5 gives StatusX 1 and StatusY 2. Modes 84 and 51 are single columns.
					switch (ModeForm) {
						case 85:
						case 64:
						case 68:
							StatusX = select_%2;
							StatusY = select_/2;
							break;
						case 84:
						case 51:
							StatusY = select_;
							break;
						case 49:
							// Mode 49 toggles the column on every row tap and ignores the index.
							StatusX = (StatusX + 1)%2;
							break;
						case 75:
							// In mode 75 a set UnitStatusFlag swallows this tap: the flag is
							// cleared and the cursor does not move.
							if (UnitStatusFlag == 0) {
								UnitStatusX = select_%UnitZyumin[HumanIndex].Length;
							} else {
								UnitStatusFlag = 0;
							}
							break;
						case 82:
							// Mode 82 is offset by one cell: select_ 0 gives column 1 row 0, and
							// select_ 1 gives column 0 row 1.
							StatusX = (select_ + 1)%2;
							StatusY = (select_ + 1)/2;
							break;
						default:
							// The row becomes relative to the scroll position, so select_ 7 with
							// scrollValue_ 5 gives StatusY 2 and FormY 5.
							StatusY = (select_ - scrollValue_);
							FormY = scrollValue_;
							break;
					}
					break;
				case 0xc0000:
					// Picking a sub menu restarts the menu timer and returns ModeForm to 0.
					MenuSubY = value;
					MenuSubTime = 0;
					ModeForm = 0;
					break;
				case 0xd0000:
					YesNoX = value;
					break;
				case 0xe0000:
					EventYesNo = value;
					break;
				case 0xf0000:
					StatusX = value;
					break;
				case 0x40000:
					scrollValue_ = value;
					// Mode 1 scrolls two cells per step. With select_ 9 and scroll 3 the offset is
					// 9 - 6 = 3, which gives column 1, row 1 and FormPageNow 3.
					if (ModeForm == 1) {
						FormY = 1;
						StatusX = (select_ - (scrollValue_ * 2))%2;
						StatusY = (select_ - (scrollValue_ * 2))/2;
						FormPageNow = scrollValue_;
					} else {
						StatusY = (select_ - scrollValue_);
						FormY = scrollValue_;
					}
					break;
				case 0x50000:
					FormX = value;
					break;
				case 0x120000:
					// Only the value 1 turns the mode on; any other value turns it off.
					apdat_.frmGame_.bottomBarScrollMode_ = (value == 1);
					break;
				default:
					base.SetTouchValue(type, value);
					break;
			}
		}

		/// <summary>
		/// Returns false for events handled here and true otherwise. The shared effect switch runs
		/// first, and then at most one ModeForm handler runs.
		/// </summary>
		public override bool OnTouchEvent(TouchEvent e) {
			TouchComponent touch = e.component;

			switch (touch.id) {
				case 1:
				case 18: {
					switch (e.type) {
						case 0: {
							// On a press the effect moves at vx 10, or -10 when the value is 16.
							// Its frame argument is 2 when the component's paintFrame is 3, and 3
							// otherwise.
							TouchEffect myObj = view_.AddEffect(0, touch.paintX, touch.paintY, ((touch.paintFrame != 3) ? 3 : 2), touch);
							myObj.vx_ = 10.0f;
							if (touch.value == 16) {
								myObj.vx_ *= -1.0f;
							}
							break;
						}
					}
					break;
				}

				case 27:
				case 28: {
					switch (e.type) {
						case 0: {
							// Ids 27 and 28 draw the effect 2 pixels lower and choose the frame by
							// id: 2 for id 28, 3 for id 27.
							TouchEffect myObj = view_.AddEffect(0, touch.paintX, touch.paintY + 2, ((touch.id != 28) ? 3 : 2), touch);
							myObj.vx_ = 10.0f;
							if (touch.value == 16) {
								myObj.vx_ *= -1.0f;
							}
							break;
						}
					}
					break;
				}
			}

			// Component 17 is the camera area; its events are always reported as handled.
			if (e.component.id == 17) {
				OnTouchCamera(e.type, e.component.value, e);
				return false;
			} else if (ModeForm == 1) {
				bool super_flag = true;
				int add = 0;
				switch (touch.id) {
					case 3:
						// A tab touch of kind 0x50000 becomes a step from the current tab on types
						// 1 and 2. For example, touching tab 2 while on tab 0 gives add = 2.
						if ((touch.value & unchecked( (int) 0xffff0000 )) == 0x50000) {
							if (e.type == 1 || e.type == 2) {
								add = (touch.value & 0xffff) - FormX;
							}
							super_flag = false;
						}
						break;
					case 18:
						// A click on the arrow steps one tab left for value 16 and right
						// otherwise.
						if (e.type == 5) {
							TouchEffect myObj = view_.AddEffect(0, touch.paintX, touch.paintY, ((touch.value == 16) ? 2 : 3), touch);
							if (touch.value == 16) {
								myObj.vx_ = -10f;
								add = -1;
							} else {
								myObj.vx_ = 10f;
								add = 1;
							}
							super_flag = false;
						}
						break;
				}

				if (add != 0) {
					int old = FormX;
					// Tabs wrap over 3 pages, so FormX 0 with add -1 gives (0 - 1 + 3) % 3 = 2.
					// Adding 3 keeps the sum non-negative for steps down to -3.
					FormX = (((FormX + add) + 3)%3);
					// A tab change resets the cursor, page, scroll and selection, so no stale
					// index from the old tab is reused.
					StatusX = 0;
					StatusY = 0;
					FormPageNow = 0;
					scrollValue_ = 0;
					select_ = 0;
					// The effect on the new tab plays only when a component with that tab's value
					// exists.
					TouchComponent cp = view_.GetComponent(3, 0x50000 | FormX);
					if (cp != null) {
						view_.AddEffect(1, cp.paintX, cp.paintY, -1, cp);
					}
				}

				return super_flag;
			} else if (ModeForm == 34) {
				bool flag = true;
				switch (touch.id) {
					case 18:
						switch (e.type) {
							case 0:
								flag = false;
								break;
							case 1:
								flag = false;
								break;
							case 5:
								// A click toggles the contract flag of the absolute row FormY +
								// StatusY between 0 and 1, so 1 becomes 2 % 2 = 0. Rows at or past
								// ListMax are ignored.
								if (touch.value == 16 || touch.value == 18) {
									if (FormY + StatusY < ListMax) {
										LessonKeiyaku[FormY + StatusY]++;
										LessonKeiyaku[FormY + StatusY] %= 2;
									}
								}
								flag = false;
								break;
							default:
								break;
						}
						break;
				}

				return flag;
			} else if (ModeForm == 49) {
				bool flag = true;
				switch (touch.id) {
					case 1:
						switch (e.type) {
							case 0:
								flag = false;
								break;
							case 1:
								flag = false;
								break;
							case 5:
								if (touch.value == 16) {
									// The arrows cycle through the goods with wraparound: with
									// index 0 and ListMax 4, going left gives (0 - 1 + 4) % 4 = 3.
									GoodsIndex = ((GoodsIndex - 1) + ListMax)%ListMax;
								} else if (touch.value == 18) {
									GoodsIndex = (GoodsIndex + 1)%ListMax;
								}
								flag = false;
								break;
							default:
								break;
						}
						break;
					case 2:
						switch (e.type) {
							case 6:
								ButtonFlag = false;
								break;
							case 0:
								// ButtonFlag is set while the button is held and cleared on
								// release or cancel.
								ButtonFlag = true;
								flag = false;
								break;
							case 1:
								ButtonFlag = false;
								flag = false;
								break;
							case 5:
								// The slots are scanned from 0. At the first slot that matches,
								// that slot is emptied (-1), the form returns to mode 65 and the
								// event is reported as unhandled.
								for (int i = 0; i < ZyuminSlot[ZyuminIndex]; i++) {
									if (GoodsEnabled[GoodsIndex] == 2 || GoodsEnabled[GoodsIndex] == 3 ||
										ZyuminGoods[ZyuminIndex][i] == List[GoodsIndex]) {
										GoodsInfoFlag = 0;
										GoodsInfoFlag2 = 1;
										ZyuminGoods[ZyuminIndex][i] = unchecked( (short) (-1) );
										scrollValue_ = 0;
										ModeForm = 65;
										LoadForm(ModeForm);
										StatusY = ItemStatusY;
										ButtonFlag = false;
										return true;
									}
								}
								// Otherwise the goods go into slot ItemStatusY. StatusY is set
								// after LoadForm, so it holds that row once the call returns.
								ZyuminGoods[ZyuminIndex][ItemStatusY] = List[GoodsIndex];
								GoodsInfoFlag = 0;
								GoodsInfoFlag2 = 1;
								scrollValue_ = 0;
								ModeForm = 65;
								LoadForm(ModeForm);
								StatusY = ItemStatusY;

								// The combination marker for the current syogo only goes from 0 to
								// 1 and is never cleared here.
								if (GoodsCombiHidden[ZyuminGoods[ZyuminIndex][ItemStatusY]][SyogoIndex] == 0) {
									GoodsCombiHidden[ZyuminGoods[ZyuminIndex][ItemStatusY]][SyogoIndex] = 1;
								}
								ButtonFlag = false;
								flag = false;
								break;
							default:
								break;
						}
						break;
				}

				return flag;
			} else if (ModeForm == 38) {
				bool flag = true;

				switch (touch.id) {
					case 2:
						switch (e.type) {
							case 6:
								Button2Flag = false;
								ButtonFlag = false;
								break;
							case 0:
								ButtonFlag = true;
								flag = false;
								break;
							case 1:
								Button2Flag = false;
								ButtonFlag = false;
								flag = false;
								break;
							case 5:
								if (FormPageNow == 1) // ok
								{
									// Confirming on page 1 sets up a two-person display. Slot 0 is
									// the artist's zyumin at (60,118) and slot 1 is the zyumin
									// chosen in the list at (160,118).
									ZyuminIndex = HumanZyumin[ArtistHuman[ArtistIndex]];
									HumanIndex = ZyuminHuman[ZyuminIndex];
									HumanDexX[0] = 60;
									HumanDexY[0] = 118;
									HumanDexZyumin[0] = ZyuminIndex;
									HumanDexSmile[0] = 0;

									HumanDexX[1] = 160;
									HumanDexY[1] = 118;
									HumanDexZyumin[1] = ZyuminList[StatusX];
									HumanDexSmile[1] = 0;

									FormX = 0;
									FormTime = 0;

									// inherited marks which of slot 1's syogo entries keep their
									// full level; TList collects every entry at level 6 or higher.
									int[] inherited = new int[SyogoEnabled.Length];
									TListMax = 0;

									for (int j = 0; j < SyogoMax; j++) {
										if (ZyuminSyogoLevel[HumanDexZyumin[1]][j] >= 6) {
											TList[TListMax++] = j;
										}
									}

									// Half of the level-6-plus entries, rounded down, are picked
									// at random without repeats. Each pass rebuilds the candidates
									// that are not yet chosen, so 5 entries give 2 picks.
									if ((TListMax/2) > 0) {
										for (int j = 0; j < (TListMax/2); j++) {
											int num = 0;
											int[] list2 = new int[SyogoEnabled.Length];
											for (int k = 0; k < SyogoMax; k++) {
												if (inherited[k] == 0 && ZyuminSyogoLevel[HumanDexZyumin[1]][k] >= 6) {
													list2[num++] = k;
												}
											}
											if (num > 0) {
												inherited[list2[Rndm(num)]] = 1;
											}
										}
									}
									// Each syogo above level 2 passes to slot 0 at the same level
									// if it was picked and one level lower otherwise: level 7
									// becomes 7 or 6. Entries at level 2 or below are left
									// unchanged.
									for (int j = 0; j < SyogoMax; j++) {
										if (ZyuminSyogoLevel[HumanDexZyumin[1]][j] > 2) {
											if (inherited[j] == 1) {
												ZyuminSyogoLevel[HumanDexZyumin[0]][j] = ZyuminSyogoLevel[HumanDexZyumin[1]][j];
											} else {
												ZyuminSyogoLevel[HumanDexZyumin[0]][j] = ZyuminSyogoLevel[HumanDexZyumin[1]][j] - 1;
											}
										}
									}
									for (int j = 0; j < 8; j++) {
										// j%4 and j/4 walk all 8 cells of the 4x2 popularity
										// table, and each cell copies 70% with integer division,
										// so 15 becomes 10.
										ZyuminNinki[HumanDexZyumin[0]][j%4][j/4] = unchecked( (short) ((ZyuminNinki[HumanDexZyumin[1]][j%4][j/4]*7)/10) );
									}
									int sum = 0;
									for (int j = 0; j < 8; j++) {
										sum += ZyuminNinki[HumanDexZyumin[0]][j%4][j/4];
									}

									ModeForm = 36;
									ButtonFlag = false;
								}
								// The click counts as handled even when the page is not 1.
								flag = false;
								break;
							default:
								break;
						}
						break;
				}

				return flag;
			} else if (ModeForm == 77) {
				bool flag = true;
				switch (touch.id) {
					case 1:
						switch (e.type) {
							case 0:
								// Pressing the arrows moves FormX through ListMax entries with
								// wraparound in both directions.
								if (touch.value == 16) {
									FormX--;
									if (FormX < 0) {
										FormX = ListMax - 1;
									}
									flag = false;
								} else if (touch.value == 18) {
									FormX++;
									FormX %= ListMax;
									flag = false;
								}
								flag = false;
								break;
							case 1:
								flag = false;
								break;
							case 5:
								flag = false;
								break;
							default:
								break;
						}
						break;
					case 2:
						switch (e.type) {
							case 6:
								Button2Flag = false;
								ButtonFlag = false;
								break;
							case 0:
								ButtonFlag = true;
								flag = false;
								break;
							case 1:
								Button2Flag = false;
								ButtonFlag = false;
								flag = false;
								break;
							case 5:
								if (StatusX == 1) {
									// num is the slot that already holds this zyumin in the
									// current unit, or -1.
									int num = UnitCheck(ZyuminIndex);

									ButtonFlag_ = true;

									// If the chosen slot already holds this zyumin, it is removed.
									// If the zyumin sits in another slot, it moves to the chosen
									// slot. Otherwise it is placed there.
									if (UnitZyumin[HumanIndex][UnitStatusX] == ZyuminIndex) {
										UnitZyumin[HumanIndex][num] = unchecked( (short) (-1) );
									} else if (num > -1) {
										UnitZyumin[HumanIndex][num] = unchecked( (short) (-1) );
										UnitZyumin[HumanIndex][UnitStatusX] = (short) ZyuminIndex;
									} else {
										UnitZyumin[HumanIndex][UnitStatusX] = unchecked( (short) (ushort) ZyuminIndex );
									}

									// The form returns to unit mode 75 with the cursor on the
									// entry that was browsed.
									ModeForm = 75;
									StatusY = FormX;
									scrollValue_ = 0;
									select_ = 0;
									ButtonFlag = false;
									FormX = 0;
									flag = false;
									break;
								}
								// Outside unit editing, a value of 5 or more for parameter 8 opens
								// a conversation; otherwise the level-up dialog opens in mode 85.
								if (CallZyuminParaNow(ZyuminIndex, 8) >= 5) {
									KaiwaFlag = 1;
								} else {
									lvupFlag = 1;
									ModeForm = 85;
									lvupDialogFlag = 1;
								}
								ButtonFlag = false;
								flag = false;
								break;
							default:
								break;
						}
						break;
				}

				return flag;
			} else if (ModeForm == 82) {
				bool flag = true;
				switch (touch.id) {
					case 2:
						switch (e.type) {
							case 6:
								ButtonFlag = false;
								break;
							case 0:
								ButtonFlag = true;
								flag = false;
								break;
							case 1:
								ButtonFlag = false;
								flag = false;
								break;
							case 5:
								// Confirming rebuilds the live list and moves to mode 22 with the
								// cursor at the top.
								selectFlag = 1;
								ModeForm = 22;
								LiveListSet();
								StatusY = 0;
								StatusX = 0;
								ButtonFlag = false;
								flag = false;
								break;
							default:
								break;
						}
						break;
				}

				return flag;
			} else if (ModeForm == 45) {
				bool flag = true;
				switch (touch.id) {
					case 2:
						switch (e.type) {
							case 6:
								ButtonFlag = false;
								break;
							case 0:
								ButtonFlag = true;
								flag = false;
								break;
							case 1:
								ButtonFlag = false;
								flag = false;
								break;
							case 5:
								// Pages hold 6 rows, so page 2 row 3 is entry 15; an entry at or
								// past ListMax ends the click without ordering.
								int itemId = List[(FormX*6) + StatusY];
								if ((FormX*6) + StatusY >= ListMax) {
									ButtonFlag = false;
									flag = false;
									break;
								}

								// Ordering applies only to goods in state 4 with at least one
								// artist assigned. A zero order below level 10 sets message
								// ModeForm+100. A shortfall in funds replaces it with
								// ModeForm+101. Otherwise a nonzero order is paid and added to
								// stock.
								if (GoodsEnabled[itemId] == 4) {
									if (ArtistHuman[0] >= 0 || ArtistHuman[1] >= 0) {
										int hatyuCount = GoodsHatyu[itemId];
										int seisanHiyou = CallGoodsSeisan(itemId, hatyuCount);
										bool flag2 = true;

										if (hatyuCount == 0 && GoodsLevel[itemId] != 10) {
											selectFlag = 1;
											ButtonFlag = false;
											KaiwaFlag = ModeForm + 100;
										}
										if (Shikin < seisanHiyou) {
											selectFlag = 1;
											ButtonFlag = false;
											KaiwaFlag = ModeForm + 101;
										} else {
											// A zero order with enough funds leaves selectFlag and
											// ButtonFlag unchanged.
											if (hatyuCount <= 0) {
												flag = false;
												break;
											}
											Calcu(-seisanHiyou, 4);
											GoodsZaiko[itemId] += hatyuCount;
										}
									}
								}

								// With no artist assigned, message ModeForm is set instead of
								// ordering.
								if (ArtistHuman[0] < 0 && ArtistHuman[1] < 0) {
									KaiwaFlag = ModeForm;
								}
								selectFlag = 1;
								ButtonFlag = false;
								flag = false;
								break;
							default:
								break;
						}
						break;
				}

				return flag;
			} else if (ModeForm == 66) {
				bool flag = true;
				switch (touch.id) {
					case 2:
						switch (e.type) {
							case 6:
								ButtonFlag = false;
								break;
							case 0:
								ButtonFlag = true;
								flag = false;
								break;
							case 1:
								ButtonFlag = false;
								flag = false;
								break;
							case 5:
								// The ordering rules match mode 45, except that no message is set
								// when no artist is assigned.
								int itemId = List[FormX*6 + StatusY];
								if ((FormX*6) + StatusY >= ListMax) {
									ButtonFlag = false;
									flag = false;
									break;
								}

								if (GoodsEnabled[itemId] == 4) {
									if (ArtistHuman[0] >= 0 || ArtistHuman[1] >= 0) {
										int hatyuCount = GoodsHatyu[itemId];
										int seisanHiyou = CallGoodsSeisan(itemId, hatyuCount);
										if (hatyuCount == 0 && GoodsLevel[itemId] != 10) {
											selectFlag = 1;
											ButtonFlag = false;
											KaiwaFlag = ModeForm + 100;
										}
										if (Shikin < seisanHiyou) {
											selectFlag = 1;
											ButtonFlag = false;
											KaiwaFlag = ModeForm + 101;
										} else {
											if (hatyuCount <= 0) {
												flag = false;
												break;
											}
											Calcu(-seisanHiyou, 4);
											GoodsZaiko[itemId] += hatyuCount;
										}
									}
								}
								selectFlag = 1;
								ButtonFlag = false;
								flag = false;
								break;
							default:
								break;
						}
						break;
				}

				return flag;
			} else if (ModeForm == 64) {
				bool flag = true;
				switch (touch.id) {
					case 1:
						switch (e.type) {
							case 0:
								if (touch.value == 18) {
									FormX++;
									// Pages of 6 cover ZyuminAllListMax entries, so 13 entries
									// give pages 0 to 2, and paging wraps at both ends.
									if (FormX > (ZyuminAllListMax - 1)/6) {
										FormX = 0;
									}
									flag = false;
								}
								if (touch.value == 16) {
									FormX--;
									if (FormX < 0) {
										FormX = (ZyuminAllListMax - 1)/6;
									}
									flag = false;
								}
								flag = false;
								break;
							case 1:
								flag = false;
								break;
							case 5:
								flag = false;
								break;
							default:
								break;
						}
						break;
				}

				return flag;
			}

			return true;
		}

		public void OnTouchCamera(int type, int v, TouchEvent e) {
			TouchComponent touch = e.component;

			int[] Goods = null;

			// tx and ty are measured from the top-left of a 240x240 area centred in the game view.
			int tx = e.x - ((view_.GetGameWidth()/2) - 120);
			int ty = e.y - ((view_.GetGameHeight()/2) - 120);
			int tx_i = e.x;
			int ty_i = e.y;
			float tw_f = e.dx;
			float th_f = e.dy;
			switch (type) {
				case 0:
					// A press resets the drag state, clears the recorded camera points and speed,
					// and starts a camera drag with building drag off.
					TDragOn = 0;
					TDragStart = 0;
					LogD("TYPE_DOWN " + tx + "," + ty);
					touchCameraPoint_.RemoveAllElements();
					touchCameraSpeed_.Set(0.0f, 0.0f, 0.0f);
					touchDragCamera_ = true;
					touchBuildDrag_ = false;
					break;
				case 8:
					LogD("TYPE_GRID_DRAG " + tx + "," + ty + " " + tw_f + "," + th_f);
					if (touchBuildDrag_) {
						// A drag step of 2 or more on either axis marks the build drag as started.
						if (tw_f >= 2.0 || tw_f <= -2.0 || th_f >= 2.0 || th_f <= -2.0) {
							TDragStart = 1;
						}
						if (TDragStart == 1 && tw_f == 0.0f && th_f != 0.0f) {
							break;
						}
					}
					break;
				case 5:
					LogD("TYPE_CLICK " + tx + "," + ty + " " + touchCameraPoint_.Size() + " dx=" + tw_f + "," + th_f);
					if (touchCameraPoint_.Size() == 0) {
					}
					// A click sends key bit 20 only while a build drag is active and no drag
					// movement has started.
					if (TDragStart == 0) {
						if (touchBuildDrag_) {
							canvas_.KeyClick(1 << 20);
						} else {
						}
					} else {
					}
					break;
				case 1:
					LogD("TYPE_UP " + tx + "," + ty + "    " + touchCameraPoint_.Size() + "  dx=" + tw_f + "," + th_f);
					// Release ends the build drag and clears the drag marker for the next press.
					touchBuildDrag_ = false;
					TDragStart = 0;
					break;
				case 12:
					LogD("TYPE_PINCH " + tx + "," + ty);
					break;
			}
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns the slot of num in the current unit, or -1 when num is -1 or is not found.
		/// </summary>
		private int UnitCheck(int num) {
			if (num == -1) {
				return -1;
			}
			for (int i = 0; i < UnitZyumin[HumanIndex].Length; i++) {
				if (UnitZyumin[HumanIndex][i] == num) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Scans every unit; the first match returns its slot when the unit is the current one, and
		/// -2 when it is another unit.
		/// </summary>
		private int UnitCheck_(int num) {
			if (num == -1) {
				return -1;
			}
			for (int i = 0; i < UnitZyumin.Length; i++) {
				for (int j = 0; j < UnitZyumin[i].Length; j++) {
					if (UnitZyumin[i][j] == num) {
						if (i == HumanIndex) {
							return j;
						}
						return -2;
					}
				}
				if (UnitZyumin[HumanIndex][i] == num) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Counts live bonuses newly cleared for the current live and zyumin. The old clear years
		/// are copied to BeforeClearYear before any change.
		/// </summary>
		private int BonusCheck() {
			int num = 0;
			LiveBonusClearYear[LiveIndex].CopyTo(BeforeClearYear, 0);

			bool flag = false;
			for (int i = 0; i < LiveBonus[LiveIndex].Length; i++) {
				// Bonuses already cleared are skipped, so each one is stamped once.
				if (LiveBonusClearYear[LiveIndex][i] != 0) {
					continue;
				}

				flag = false;
				switch (LiveBonusType[LiveIndex][i]) {
					case 0:
						// Type 0 needs an equipped item whose name matches and whose live value is
						// at least Val1; empty slots (-1) are skipped.
						for (int j = 0; j < ZyuminSlot[ZyuminIndex]; j++) {
							if (ZyuminGoods[ZyuminIndex][j] == -1) {
								continue;
							}
							if (GoodsName[ZyuminGoods[ZyuminIndex][j]] == LiveBonusStr[LiveIndex][i] && LiveBonusVal1[LiveIndex][i] <= GoodsLive[ZyuminGoods[ZyuminIndex][j]]) {
								flag = true;
							}
						}
						break;
					case 1: {
						int num3 = 0;
						for (int k = 0; k < UnitZyumin[HumanIndex].Length; k++) {
							if (UnitZyumin[HumanIndex][k] != -1) {
								num3++;
							}
						}
						// Type 1 compares Val1 with the number of filled unit slots plus one, and
						// also needs LiveInHumanMax of at least Val2.
						if (LiveBonusVal1[LiveIndex][i] == num3 + 1) {
							if (LiveBonusVal2[LiveIndex][i] <= LiveInHumanMax) {
								flag = true;
							}
						}
						break;
					}
					case 2:
						if (LiveBonusVal1[LiveIndex][i] <= LiveManzoku) {
							// Type 2 needs satisfaction of at least Val1, and either an empty
							// bonus string or a match with the current syogo's name at its level;
							// level 3 reads name index 2.
							if (LiveBonusStr[LiveIndex][i] != string.Empty && ((SyogoName[ZyuminSyogoIndex[ZyuminIndex]][(ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] - 1)])) == LiveBonusStr[LiveIndex][i]) {
								flag = true;
							} else if (LiveBonusStr[LiveIndex][i] == string.Empty) {
								flag = true;
							}
						}
						break;
					case 3:
						// For type 3, Val1 of -1 drops the month limit; otherwise
						// ZyuminSyozokuMonth must be at most Val1. Both cases need the required
						// attendance.
						if (LiveBonusVal1[LiveIndex][i] != -1) {
							if (LiveBonusVal1[LiveIndex][i] >= ZyuminSyozokuMonth[ZyuminIndex] && LiveInHumanMax >= LiveSyuyoMax[LiveIndex]) {
								flag = true;
							}
						} else if (LiveInHumanMax >= LiveSyuyoMax[LiveIndex]) {
							flag = true;
						}
						break;
					case 4: {
						// For type 4, profit is ticket sales plus goods sales minus cost: 500 +
						// 200 - 300 = 400 meets a Val1 of 400.
						int num4 = (((-LiveHiyou_) + LiveTicketSales) + LiveGoodsSales);
						if (LiveBonusVal1[LiveIndex][i] <= num4) {
							flag = true;
						}
						break;
					}
					case 5:
						if (LiveInHumanMax >= LiveSyuyoMax[LiveIndex] && ((SyogoName[ZyuminSyogoIndex[ZyuminIndex]][(ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] - 1)])) == LiveBonusStr[LiveIndex][i]) {
							flag = true;
						}
						break;
				}
				if (flag) {
					// The stamp is TimeDay/48 + 1, so TimeDay 100 stores 3, with the current
					// zyumin recorded as the one who cleared it.
					LiveBonusClearYear[LiveIndex][i] = TimeDay/48 + 1;
					LiveBonusClearHuman[LiveIndex][i] = ZyuminIndex;
					num++;
				}
			}
			return num;
		}
	}
}
