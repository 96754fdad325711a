/*
 * Routes one frame of key input for the game screen according to the current main mode. RunKey
 * first lets a debug key swap the form into mode 99 and back. It then handles exactly one of main
 * modes 0, 1, 3 and 4, and only while ModeForm and ModeMenu are both 0. Each branch moves a
 * cursor, starts another form, resolves merchandise sales after a live, or steps through the
 * award-ceremony script. Each branch ends in a return, so later branches are never reached in the
 * same call.
 */
namespace form {
	using System;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using bririlin.common.cfg;

	public partial class GameForm : MyFormBase {
		public void RunKey() {
			// The debug key is checked before the mode branches, so it works from any form.
			// Entering form 99 stores the current form in DebugBackForm and resets both debug
			// scroll positions, and a second press restores the stored form.
			if (canvas_.CheckKeyPulse(KeyCode.デバッグ)) {
				if (ModeForm == 99) {
					ModeForm = DebugBackForm;
				}
				else {
					DebugBackForm = ModeForm;
					DebugFormY = 0;
					DebugStatusY = 0;
					ModeForm = 99;
				}
			}
			// The main list clamps at both ends instead of wrapping. InfoKeyFlag records the
			// direction, 1 for up and 3 for down, and is set only when the index actually changed.
			if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0) {
				if (canvas_.CheckKeyRepeat(KeyCode.上)) {
					int prevIndex = InfoIndex;
					InfoIndex--;
					if (InfoIndex < 0) {
						InfoIndex = 0;
					}
					if (prevIndex != InfoIndex) {
						InfoKeyFlag = 1;
						InfoTime = 10;
						// The pointer is cleared first and re-aimed only when the new row is an
						// artist entry (InfoMode 0) whose artist has a human, with a timer of 60.
						PointerObjec = -1;
						if (InfoMode[InfoIndex] == 0 && ArtistHuman[InfoList[InfoIndex]] >= 0) {
							PointerObjec = HumanObjec[ArtistHuman[InfoList[InfoIndex]]];
							PointerTime = 60;
						}
					}
				}
				if (canvas_.CheckKeyRepeat(KeyCode.下)) {
					int prevIndex = InfoIndex;
					InfoIndex++;
					if (InfoIndex > InfoMax - 1) {
						InfoIndex = InfoMax - 1;
					}
					if (prevIndex != InfoIndex) {
						InfoKeyFlag = 3;
						InfoTime = 10;
						PointerObjec = -1;
						if (InfoMode[InfoIndex] == 0 && ArtistHuman[InfoList[InfoIndex]] >= 0) {
							PointerObjec = HumanObjec[ArtistHuman[InfoList[InfoIndex]]];
							PointerTime = 60;
						}
					}
				}
				// This catches InfoMax of 0: a down press sets InfoIndex to InfoMax - 1 = -1, and
				// this resets it to 0.
				if (InfoIndex < 0) {
					InfoIndex = 0;
				}
				if (!canvas_.CheckKeyRepeat(KeyCode.右) && canvas_.CheckKeyRepeat(KeyCode.左)) {
				}
				if (canvas_.CheckKeyPulse(KeyCode.キャンセル)) {
					BottomBerScroll(0, 0);
				}
				// Opening the menu resets its first timer and sets ModeMenu, which blocks every
				// branch below on the next call.
				if (canvas_.CheckKeyPulse(KeyCode.メニュー)) {
					MenuTime[0] = 0;
					ModeMenu = 1;
				}
				if (canvas_.CheckKeyPulse(KeyCode.決定)) {
					// Row kind 0 opens either the status form (ModeForm 20) or the artist dialog,
					// and kind 1 opens the goods form. Both artist paths clear StatusXFlag.
					if (InfoMode[InfoIndex] == 0) {
						if (view_.StatusXFlag == 1 && ArtistHuman[InfoIndex] >= 0 && HumanHanbai[ArtistHuman[InfoIndex]] >= 0) {
							HumanIndex = ArtistHuman[InfoIndex];
							ZyuminIndex = HumanZyumin[ArtistHuman[InfoIndex]];
							// StatusX starts at the second-to-last weekly column; with 10 columns
							// it becomes 8.
							StatusX = HanbaiWeekly[0].Length - 1 - 1;
							ModeForm = 20;
							view_.StatusXFlag = 0;
						}
						else {
							CallArtist(InfoIndex);
							view_.StatusXFlag = 0;
						}
					}
					else {
						if (InfoMode[InfoIndex] == 1) {
							StartGoodsForm();
						}
					}
				}
				return;
			}
			// In main mode 1, MainSubY picks one of three rows for each artist. Stepping past a
			// row edge moves to the neighbouring artist, and the artist index wraps at both ends.
			if (MainMode == 1 && ModeForm == 0 && ModeMenu == 0) {
				if (canvas_.CheckKeyRepeat(KeyCode.上)) {
					MainSubY--;
					if (MainSubY < 0) {
						// Pressing up from row 0 of artist 0 lands on row 2 of artist ArtistMax -
						// 1.
						MainSubY = 2;
						MainSubArtistIndex--;
						if (MainSubArtistIndex < 0) {
							MainSubArtistIndex = ArtistMax - 1;
						}
					}
				}
				if (canvas_.CheckKeyRepeat(KeyCode.下)) {
					MainSubY++;
					if (MainSubY > 2) {
						MainSubY = 0;
						MainSubArtistIndex++;
						if (MainSubArtistIndex > ArtistMax - 1) {
							MainSubArtistIndex = 0;
						}
					}
				}
				if (canvas_.CheckKeyRepeat(KeyCode.左) || canvas_.CheckKeyRepeat(KeyCode.右)) {
					int i;
					
					// Left or right jumps back to main mode 0 with the cursor on the first info
					// entry for this artist. If no entry matches, InfoIndex keeps its old value.
					for (i = 0; i < InfoMax; i++) {
						if (InfoMode[i] == 0 && InfoList[i] == MainSubArtistIndex) {
							InfoIndex = i;
							break;
						}

					}
					
					MainMode = 0;
				}
				if (canvas_.CheckKeyPulse(KeyCode.キャンセル)) {
					// Cancel saves the high score and the game. The form switches to 15 only if
					// SaveGame returns normally. On an exception the form is unchanged, and the
					// error is logged only when Config.PRINT is set.
					KirokuLoad = 1;
					HiScoreSave();
					try {
						apdat_.SaveGame();
						LogD("保存完成");
						ModeFormBack = ModeForm;
						ModeForm = 15;
						ModeCaption = 51;
					}
					catch (Exception ex) {
						if (Config.PRINT) {
							Log.Info(ex);
						}
					}
				}
				if (canvas_.CheckKeyPulse(KeyCode.メニュー)) {
					MenuTime[0] = 0;
					ModeMenu = 1;
				}
				if (canvas_.CheckKeyPulse(KeyCode.決定)) {
					// Both ArtistIndex and HumanIndex are set before branching, so the called
					// forms see the selected artist. Rows 1 and 2 do nothing when the artist has
					// no human (index below 0).
					ArtistIndex = MainSubArtistIndex;
					HumanIndex = ArtistHuman[ArtistIndex];
					// 依頼相談
					if (MainSubY == 0) {
						CallArtist(ArtistIndex);
					}
					else {
						// 出資
						if (MainSubY == 1) {
							if (HumanIndex >= 0) {
								ZyuminIndex = HumanZyumin[HumanIndex];
								StatusX = HanbaiWeekly[0].Length - 1 - 1;
								ModeForm = 20;
							}
						}
						else {
							// 受賞歴
							if (MainSubY == 2 && HumanIndex >= 0) {
								ZyuminIndex = HumanZyumin[HumanIndex];
								CallSyogoHint();
							}
						}
					}
				}
				return;
			}
			// In main mode 3, the arrow keys move a test note position by 4 units per repeat.
			if (MainMode == 3 && ModeForm == 0 && ModeMenu == 0) {
				if (canvas_.CheckKeyRepeat(KeyCode.上)) {
					TEMPLiveOnpuY -= 4;
				}
				if (canvas_.CheckKeyRepeat(KeyCode.下)) {
					TEMPLiveOnpuY += 4;
				}
				if (canvas_.CheckKeyRepeat(KeyCode.右)) {
					TEMPLiveOnpuX += 4;
				}
				if (canvas_.CheckKeyRepeat(KeyCode.左)) {
					TEMPLiveOnpuX -= 4;
				}
				if (canvas_.CheckKeyRepeat(KeyCode.決定)) {
				}
				if (canvas_.CheckKeyPulse(KeyCode.決定)) {
					// Sales are resolved only while FormUnload is 1, and it is cleared at once, so
					// one press settles one live.
					if (FormUnload == 1) {
						FormUnload = 0;
						// Ticket sales scale the attendance by the ticket price over 10000; for
						// example, 500 attendees at 2000 gives 100.
						LiveTicketSales = LiveInHumanMax * LiveTicket[LiveIndex] / 10000;
						ZyuminLiveAll[ZyuminIndex] += LiveInHumanMax;
						ZyuminLiveYearAll[ZyuminIndex] += LiveInHumanMax;
						int divisor = LiveIndex * 13 + 20;
						// The buy count is divided by a divisor that grows with the live index.
						// With LiveIndex 0 the divisor is 20, so sales 100 and LiveEnsoMax 200
						// give 300 / 20 = 15 plus Rndm(200 / 4) = Rndm(50).
						int buyCount = (LiveTicketSales + LiveEnsoMax) / divisor + Rndm(LiveEnsoMax / (divisor / 5));
						LogD("商品" + LiveTicketSales + ":" + LiveEnsoMax + ":" + LiveEnsoMax + ":" + (LiveEnsoMax / (divisor / 5)));
						int goodsCount = 0;
						
						for (int slot = 0; slot < ZyuminSlot[ZyuminIndex]; slot++) {
							if (ZyuminGoods[ZyuminIndex][slot] != -1) {
								goodsCount++;
							}
						}
						
						// This keeps 70% of the count and adds a tenth for each stocked slot
						// beyond the first. A count of 60 with 2 stocked slots gives 42 + 6 = 48,
						// and with 0 slots it gives 42 - 6 = 36.
						buyCount = (((int)(buyCount * 0.7))) + (buyCount / 10 * (goodsCount - 1));
						if (ZyuminService[ArtistIndex][2] == 0) {
							// When the service flag is 0, a fifth is added; 48 becomes 57.
							buyCount += buyCount / 5;
						}
						// TList is filled with goods whose GoodsEnabled is 4, but the loop below
						// reads only TListMax. With no such goods the loop ends after one pass
						// without picking anything.
						TListMax = 0;
						for (int goods = 0; goods < GoodsMax; goods++) {
							if (GoodsEnabled[goods] == 4) {
								TList[TListMax++] = goods;
							}
						}
						// The slot goods are copied here. The copy holds at most four entries, so
						// no zyumin may have more than four stocked slots.
						int[] slotGoods = new int[4];
						LogD(buyCount + "个");
						int goodsId = -1;
						int done = 0;
						int prob = 0;
						// Each pass picks one stocked slot at random and spends one attempt,
						// whether or not the item sells. The loop stops when attempts run out,
						// when no slot is stocked, or when TListMax is 0.
						for (; done == 0;) {
							goodsId = -1;
							int count = 0;
							bool sold = false;
							if (TListMax > 0) {
								for (int slot = 0; slot < ZyuminSlot[ZyuminIndex]; slot++) {
									if (ZyuminGoods[ZyuminIndex][slot] != -1) {
										slotGoods[count] = ZyuminGoods[ZyuminIndex][slot];
										count++;
									}
								}
								if (count == 0) {
									done = 1;
									break;
								}
								int pick = Rndm(count);
								goodsId = slotGoods[pick];
								if (goodsId != -1) {
									// The chance is GoodsProb times 100, plus a quarter of that
									// for each combination point with the current title. For
									// example, GoodsProb 20 with one point gives 2000 + 500 =
									// 2500, tested against Rndm(10000).
									prob = (GoodsProb[goodsId] * 100) + (GoodsCombi[goodsId][SyogoIndex] * (GoodsProb[goodsId] * 100 / 4));
								}
								if (Rndm(10000) < prob) {
									sold = true;
								}
								if (sold) {
									LogD("已出售" + prob);
								} else {
									LogD("未出售" + prob);
								}
							}
							// A sale goes through only when stock remains, so a sold-out pick
							// still uses up an attempt.
							if (goodsId >= 0 && GoodsZaiko[goodsId] > 0 && sold) {
								GoodsBuy(goodsId, 1, 0);
							}
							if (goodsId >= 0) {
								buyCount--;
							}
							if (TListMax == 0 || buyCount <= 0) {
								done = 1;
							}
						}
						SoundPlay(0, -1);
						MainMode = 0;
						StatusX = 0;
						StatusY = 0;
						FormTime = 0;
						ModeForm = 30;
						// Only the first stocked slot is tested for news, because the loop breaks
						// after it. Each NewsTalk flag makes its event fire only once.
						for (int slot = 0; slot < ZyuminSlot[ZyuminIndex]; slot++) {
							if (ZyuminGoods[ZyuminIndex][slot] == -1) {
								continue;
							}
							goodsId = ZyuminGoods[ZyuminIndex][slot];
							if (GoodsCombi[ZyuminGoods[ZyuminIndex][slot]][SyogoIndex] >= 1 && GoodsLive[goodsId] >= 50 && NewsTalk[5] == 0) {
								newsGoods = GoodsName[ZyuminGoods[ZyuminIndex][slot]];
								NewsTalk[5] = 1;
								AddEvent(21, 5, 0);
							}
							if (goodsId == 22 && GoodsLive[goodsId] >= 1 && NewsTalk[8] == 0) {
								NewsTalk[8] = 1;
								AddEvent(21, 8, 0);
							}
							if (goodsId == 23 && GoodsLive[goodsId] >= 1 && NewsTalk[9] == 0) {
								NewsTalk[9] = 1;
								AddEvent(21, 9, 0);
							}
							break;
						}
					}
				}
				return;
			}
			if (MainMode == 4 && ModeForm == 0 && ModeMenu == 0) {
				if (canvas_.CheckKeyPulse(KeyCode.決定)) {
					int next = 0;
					// In main mode 4, a press advances the script only after the current step's
					// wait is over. Steps 4–7 need FormTime 10, step 10 needs DexSpotMode 2, step
					// 11 needs PINCH_SACLE_PADDING, step 13 needs DexToroTime 36, and the rest
					// need 7.
					if (HardHappyouMode == 4 || HardHappyouMode == 5 || HardHappyouMode == 6 || HardHappyouMode == 7) {
						if (FormTime >= 10) {
							next = 1;
						}
					}
					else {
						if (HardHappyouMode == 10) {
							if (DexSpotMode == 2) {
								next = 1;
							}
						}
						else {
							if (HardHappyouMode == 11) {
								if (FormTime >= PINCH_SACLE_PADDING) {
									next = 1;
								}
							}
							else {
								if (HardHappyouMode == 13) {
									if (DexToroTime >= 36) {
										next = 1;
									}
								}
								else {

									if (FormTime >= 7) {
										next = 1;
									}
								}
							}
						}
					}
					if (next == 1) {
						FormTime = 0;
						HardHappyouMode++;
						// DexIndex 0 runs a short five-line script. Any other value runs the award
						// ceremony, which ends at step 18.
						if (DexIndex == 0) {
							if (HardHappyouMode == 1) {
								HardHappyouMemo = "今天我公司将发表最新硬件";
							}
							if (HardHappyouMode == 2) {
								HardHappyouMemo = "！！";
							}
							if (HardHappyouMode == 3) {
								HardHappyouMemo = "我们会继续为大家制作有趣的游戏，";
							}
							if (HardHappyouMode == 4) {
								HardHappyouMemo = "还请拭目以待吧!!";
							}
							if (HardHappyouMode == 5) {
								HardHappyouMemo = "初次计划的出售台数" + Unit(100) + "万台";
							}
						} else {
							if (HardHappyouMode == 1) {
								DexTaisyoMode = 0;
								DexPanelMode = 1;
								if (RecordPoint[RecordIndex] == 10 || RecordPoint[RecordIndex] == 11) {
									HardHappyouMemo = RecordName[RecordIndex] + "的发表仪式";
								}
								else {
									HardHappyouMemo = RecordName[RecordIndex] + "音乐大奖的颁奖仪式。";
								}
							}
							if (HardHappyouMode == 2) {
								DexPanelMode = 2;
								HardHappyouMemo = "在经过激烈的选拔之后进入比赛的";
							}
							if (HardHappyouMode == 3) {
								HardHappyouMemo = "是这边这4位！";
							}
							if (HardHappyouMode == 4 || HardHappyouMode == 5 || HardHappyouMode == 6 || HardHappyouMode == 7) {
								// Steps 4 to 7 present nominees 0 to 3 at x = 60, 92, 124 and 156.
								// A different sound and name source are used for the player's own
								// nominees (LiveHumanZisya 1) than for rivals.
								int idx = HardHappyouMode - 4;
								LiveHumanX[idx] = 60 + (idx * 32);
								LiveHumanY[idx] = 84;
								LiveHumanAnime[idx] = 22;
								LiveHumanMode[idx] = 1;
								LiveHumanTime[idx] = 0;
								if (LiveHumanZisya[idx] == 1) {
									SoundPlay(1, 0);
									HardHappyouMemo = OfficeName + " " + ZyuminName[LiveHumanZyumin[idx]] + " ";
								}
								else {
									SoundPlay(1, 7);
									HardHappyouMemo = CallDexRecordName(LiveHumanZyumin[idx]) + " " + ZyusyoKouhoName[LiveHumanZyumin[idx]] + " ";
								}
								TListMax = 0;
								for (int i = 0; i < HumanDexMax; i++) {
									// Audience members on the listed spots are skipped. From the
									// rest, one without an active bubble is chosen at random and
									// given a 50-tick reaction.
									if (HumanDexSpot[i] == 5 || HumanDexSpot[i] == 6 || HumanDexSpot[i] == 7 || HumanDexSpot[i] == 8 || HumanDexSpot[i] == 0 || HumanDexSpot[i] == 12 || HumanDexSpot[i] == 13 || HumanDexSpot[i] == 14 || HumanDexSpot[i] == 27 || HumanDexSpot[i] == 28 || HumanDexSpot[i] == 41 || HumanDexSpot[i] == 42 || HumanDexSpot[i] == 55) {
										continue;
									}
									if (HumanDexFukiTime[i] == 0 && HumanDexSpot[i] >= 0) {
										TList[TListMax++] = i;
									}
								}
								if (TListMax > 0) {
									int target = TList[Rndm(TListMax)];
									HumanDexFukiTime[target] = 50;
									int kind = Rndm(5);
									if (kind == 0) {
										HumanDexFukiIndex[target] = 16;
									}
									else {
										if (kind == 1) {
											HumanDexFukiIndex[target] = 17;
										}
										else {
											if (kind == 2) {
												HumanDexFukiIndex[target] = 18;
											}
											else {
												if (kind == 3) {
													HumanDexFukiIndex[target] = 56;
												}
												else {
													if (kind == 4) {
														// The fifth kind splits evenly between bubble 27 and
														// a choice of 22 or 30 based on CallGraphSeibetu of
														// the current nominee's graphic.
														if (Rndm(2) == 0) {
															HumanDexFukiIndex[target] = 27;
														}
														else {
															int graph = 0;
															if (LiveHumanZisya[idx] == 1) {
																graph = ZyuminGraph[LiveHumanZyumin[idx]];
															}
															else {
																graph = ZyusyoKouhoGraph[LiveHumanZyumin[idx]];
															}
															if (CallGraphSeibetu(graph) == 0) {
																HumanDexFukiIndex[target] = 22;
															}
															else {
																HumanDexFukiIndex[target] = 30;
															}
														}
													}
												}
											}
										}
									}
								}
							}
							if (HardHappyouMode == 8) {
								HardHappyouMemo = "到底是谁会摘得桂冠呢？";
							}
							if (HardHappyouMode == 9) {
								HardHappyouMemo = "终于要公布了！";
							}
							if (HardHappyouMode == 10) {
								if (RecordPoint[RecordIndex] == 10 || RecordPoint[RecordIndex] == 11) {
									HardHappyouMemo = "今年的" + RecordName[RecordIndex] + "是";
								}
								else {
									HardHappyouMemo = "今年的" + RecordName[RecordIndex] + "音乐大奖是";
								}
								// Step 10 starts the spotlight, and step 10 then waits until
								// DexSpotMode reaches 2 before it can advance.
								DexSpotDegree = 0;
								DexSpotTime = 1;
								DexSpotMode = 1;
							}
							if (HardHappyouMode == 12) {
								string name = string.Empty;
								// The winner's name comes from the player's roster or the rival
								// roster, depending on its LiveHumanZisya flag.
								if (LiveHumanZisya[DexZyusyoIndex] == 1) {
									name = ZyuminName[LiveHumanZyumin[DexZyusyoIndex]];
								}
								else {
									name = ZyusyoKouhoName[LiveHumanZyumin[DexZyusyoIndex]];
								}
								HardHappyouMemo = name + "的奖金是" + Unit(RecordSyokin[RecordIndex]) + "万元和";
							}
							if (HardHappyouMode == 13) {
								DexToroTime = 1;
								if (RecordPoint[RecordIndex] == 10 || RecordPoint[RecordIndex] == 11) {
									LiveHumanAnime[DexZyusyoIndex] = 29;
									
									HardHappyouMemo = "授予了超赞的奖杯";
								}
								else {
									LiveHumanAnime[DexZyusyoIndex] = 19;
									
									HardHappyouMemo = "授予了超赞的奖杯";
								}
							}
							if (HardHappyouMode == 14) {
								HardHappyouMemo = "还赠与了作为副赏的灵感" + RecordZyusyoConcept[RecordIndex] + "点数!!";
							}
							if (HardHappyouMode == 15) {
								HardHappyouMemo = "真是太感动了";
							}
							if (HardHappyouMode == 16) {
								HardHappyouMemo = "那么下回";
							}
							if (HardHappyouMode == 17) {
								HardHappyouMemo = "也祝你有很好的表现啊";
							}
							if (HardHappyouMode == 18) {
								// FormTime is set to 999 so that later presses find the wait
								// already met.
								FormTime = 999;
								string memo;
								if (LiveHumanZisya[DexZyusyoIndex] == 1) {
									// Prize money and concept points are granted only when the
									// winner is the player's own nominee, with KaishaData capped
									// at 99.
									Calcu(RecordSyokin[RecordIndex], 6);
									KaishaData += RecordZyusyoConcept[RecordIndex];
									if (KaishaData > 99) {
										KaishaData = 99;
									}
									memo = "干的漂亮" + ZyuminName[LiveHumanZyumin[DexZyusyoIndex]] + " |";
									// For a RecordPoint 9 award, a venue whose enabled state is 2
									// or lower is raised to 3.
									if (RecordPoint[RecordIndex] == 9 && LiveEnabled[LivePointIndex[12]] <= 2) {
										LiveEnabled[LivePointIndex[12]] = 3;
										LogD("现在开罗影剧院");
									}
									if (RecordPoint[RecordIndex] == 10 || RecordPoint[RecordIndex] == 11) {
										memo = memo + RecordName[RecordIndex] + "获得了!!";
									}
									else {
										memo = memo + RecordName[RecordIndex] + "获得了音乐大奖！！";
									}
								}
								else {
									memo = "很遗憾和大奖失之交臂，下回再努力吧！";
								}
								// Only the player's own nominees react. The winner gets bubble 62
								// and a HumanFire of 4 if it was 0, and each loser randomly gets
								// bubble 66 or 67.
								for (int i = 0; i < 4; i++) {
									if (LiveHumanZisya[i] == 1) {
										if (i == DexZyusyoIndex) {
											CallFuki(0, 62, 50, 0, HumanObjec[ZyuminHuman[LiveHumanZyumin[i]]]);
											if (HumanFire[ZyuminHuman[LiveHumanZyumin[i]]] == 0) {
												HumanFire[ZyuminHuman[LiveHumanZyumin[i]]] = 4;
											}
										}
										else {
											if (Rndm(2) == 0) {
												CallFuki(0, 66, 50, 0, HumanObjec[ZyuminHuman[LiveHumanZyumin[i]]]);
											}
											else {
												CallFuki(0, 67, 50, 0, HumanObjec[ZyuminHuman[LiveHumanZyumin[i]]]);
											}
										}
									}
								}
								// The result message is queued as dialogue, and KaiwaNextAction 7
								// names what follows once it is dismissed.
								AddKaiwa(memo, 0);
								KaiwaNextAction = 7;
							}
						}
					}
				}
				return;
			}
		}
	}
}
