/*
 * Handles one frame of input for a group of list, cursor and confirm screens, choosing the branch
 * by the shared MyFormBase.ModeForm value. Held d-pad keys (CheckKeyRepeat) move cursor fields
 * such as StatusX, StatusY, FormX and FormY, which wrap or clamp, while single presses
 * (CheckKeyPulse) of BUTTON2 confirm and SOFTKEY2 backs out. All state is static on MyFormBase and
 * is shared with the drawing code and with the other screens. Confirming usually calls SaveForm
 * while ModeForm still holds the current screen, then switches ModeForm and calls LoadForm or
 * GotoForm, or queues dialogue with AddKaiwa. Every path returns true, so the result never shows
 * whether a mode matched.
 */
namespace form
{
	public partial class SubForm : MyFormBase
	{
		public bool Update4()
		{
			// StatusX cycles through 0..ListMax-1 in both directions. With ListMax 3, pressing
			// right at 2 gives 3, which wraps to 0, and pressing left at 0 gives -1, which wraps
			// to 2.
			if (MyFormBase.ModeForm == 37)
			{
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.StatusX += 1;
					if (MyFormBase.StatusX > (sbyte)(MyFormBase.ListMax - 1))
					{
						MyFormBase.StatusX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.StatusX -= 1;
					if (MyFormBase.StatusX < 0)
					{
						MyFormBase.StatusX = (sbyte)(MyFormBase.ListMax - 1);
					}
				}
				return true;
			}
			if (MyFormBase.ModeForm == 38)
			{
				// FormY clamps instead of wrapping. Its upper bound is 2 + SyogoListMax / 6 with
				// integer division, so SyogoListMax 14 allows rows 0..4.
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP))
				{
					MyFormBase.FormY -= 1;
					if (MyFormBase.FormY < 0)
					{
						MyFormBase.FormY = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN))
				{
					MyFormBase.FormY += 1;
					if (MyFormBase.FormY > (int)(2 + MyFormBase.SyogoListMax / 6))
					{
						MyFormBase.FormY = (int)(2 + MyFormBase.SyogoListMax / 6);
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.StatusX += 1;
					if (MyFormBase.StatusX > (int)(MyFormBase.ZyuminListMax - 1))
					{
						MyFormBase.StatusX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.StatusX -= 1;
					if (MyFormBase.StatusX < 0)
					{
						MyFormBase.StatusX = (sbyte)(MyFormBase.ZyuminListMax - 1);
					}
				}
				// Only page 0 reacts to SOFTKEY2. It switches to mode 64 and loads that screen.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
					if (MyFormBase.FormPageNow == 0)
					{
						MyFormBase.ModeForm = 64;
						MyFormBase.LoadForm(MyFormBase.ModeForm);
					}
					else if (MyFormBase.FormPageNow == 1)
					{
					}
				}
				// Confirming on page 1 copies traits from a source resident into the current
				// artist's resident. Slot 0 of the HumanDex arrays gets the artist's own resident,
				// found through ArtistHuman and then HumanZyumin. Slot 1 gets the resident under
				// StatusX. The X and Y values are the two positions stored for those slots.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && MyFormBase.FormPageNow == 1)
				{
					MyFormBase.ZyuminIndex = MyFormBase.HumanZyumin[MyFormBase.ArtistHuman[MyFormBase.ArtistIndex]];
					MyFormBase.HumanIndex = MyFormBase.ZyuminHuman[MyFormBase.ZyuminIndex];
					MyFormBase.HumanDexX[0] = 60;
					MyFormBase.HumanDexY[0] = 118;
					MyFormBase.HumanDexZyumin[0] = (byte)MyFormBase.ZyuminIndex;
					MyFormBase.HumanDexSmile[0] = 0;
					MyFormBase.HumanDexX[1] = 160;
					MyFormBase.HumanDexY[1] = 118;
					MyFormBase.HumanDexZyumin[1] = MyFormBase.ZyuminList[MyFormBase.StatusX];
					MyFormBase.HumanDexSmile[1] = 0;
					MyFormBase.FormX = 0;
					MyFormBase.FormTime = 0;
					// Marks which syogo indices keep their full level, with 1 meaning inherited.
					// It is sized by SyogoEnabled.Length but indexed up to SyogoMax, so SyogoMax
					// must not exceed that length.
					int[] inherited = new int[MyFormBase.SyogoEnabled.Length];
					MyFormBase.TListMax = 0;
					// Collects in TList every syogo at which the source resident has level 6 or
					// more. TListMax ends as their count.
					for (int i = 0; i < MyFormBase.SyogoMax; i++)
					{
						if (MyFormBase.ZyuminSyogoLevel[MyFormBase.HumanDexZyumin[1]][i] >= 6)
						{
							MyFormBase.TList[MyFormBase.TListMax++] = i;
						}
					}
					// Picks half of those syogo, rounded down, at random without repeats. Each
					// pass rebuilds the candidates that are not yet marked and marks one of them
					// with Rndm(candidateCount). For example, 5 qualifying syogo give 2 passes and
					// 2 marks, and a single one gives none.
					if (MyFormBase.TListMax / 2 > 0)
					{
						for (int i = 0; i < MyFormBase.TListMax / 2; i++)
						{
							int candidateCount = 0;
							int[] candidates = new int[MyFormBase.SyogoEnabled.Length];
							for (int syogo = 0; syogo < MyFormBase.SyogoMax; syogo++)
							{
								if (inherited[syogo] == 0 && MyFormBase.ZyuminSyogoLevel[MyFormBase.HumanDexZyumin[1]][syogo] >= 6)
								{
									candidates[candidateCount++] = syogo;
								}
							}
							if (candidateCount > 0)
							{
								inherited[candidates[MyFormBase.Rndm(candidateCount)]] = 1;
							}
						}
					}
					// Applies the levels to the target. For every syogo where the source is above
					// level 2, the target gets the source level if it was marked and one level
					// less otherwise. Source 6 marked gives 6, and unmarked gives 5. Source 3
					// gives 2. Only level-6 entries can be marked, so levels 3..5 always drop by
					// one, and syogo at level 2 or below leave the target unchanged.
					for (int i = 0; i < MyFormBase.SyogoMax; i++)
					{
						if (MyFormBase.ZyuminSyogoLevel[MyFormBase.HumanDexZyumin[1]][i] > 2)
						{
							if (inherited[i] == 1)
							{
								MyFormBase.ZyuminSyogoLevel[MyFormBase.HumanDexZyumin[0]][i] = MyFormBase.ZyuminSyogoLevel[MyFormBase.HumanDexZyumin[1]][i];
							}
							else
							{
								MyFormBase.ZyuminSyogoLevel[MyFormBase.HumanDexZyumin[0]][i] = MyFormBase.ZyuminSyogoLevel[MyFormBase.HumanDexZyumin[1]][i] - 1;
							}
						}
					}
					// Copies eight Ninki values arranged as [i % 4][i / 4]. i from 0 to 3 fills
					// column 0 and i from 4 to 7 fills column 1. Each value becomes 70% of the
					// source, multiplied before dividing and then truncated, so 155 becomes 1085 /
					// 10 = 108.
					for (int i = 0; i < 8; i++)
					{
						MyFormBase.ZyuminNinki[MyFormBase.HumanDexZyumin[0]][i % 4][i / 4] = (short)(MyFormBase.ZyuminNinki[MyFormBase.HumanDexZyumin[1]][i % 4][i / 4] * 7 / 10);
					}
					// Moves to mode 36 without calling LoadForm.
					MyFormBase.ModeForm = 36;
				}
				return true;
			}
			// Shows the Eigyo list in pages of six rows. StatusY is the row and wraps over 0..5.
			// FormX is the page and wraps over 0..(ListMax-1)/6, so ListMax 13 gives pages 0..2.
			// ListMax 0 gives (-1)/6, which truncates to 0 in C#.
			if (MyFormBase.ModeForm == 39)
			{
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP))
				{
					MyFormBase.StatusY -= 1;
					if (MyFormBase.StatusY < 0)
					{
						MyFormBase.StatusY = 5;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN))
				{
					MyFormBase.StatusY += 1;
					if (MyFormBase.StatusY > 5)
					{
						MyFormBase.StatusY = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.FormX += 1;
					if (MyFormBase.FormX > (MyFormBase.ListMax - 1) / 6)
					{
						MyFormBase.FormX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.FormX -= 1;
					if (MyFormBase.FormX < 0)
					{
						MyFormBase.FormX = (MyFormBase.ListMax - 1) / 6;
					}
				}
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
					MyFormBase.ModeForm = 3;
					MyFormBase.LoadForm(MyFormBase.ModeForm);
				}
				// A row can point past the last entry on a partly filled page, so the absolute
				// index FormX*6+StatusY is checked against ListMax before it is used.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && MyFormBase.FormX * 6 + MyFormBase.StatusY < MyFormBase.ListMax)
				{
					MyFormBase.EigyoIndex = MyFormBase.List[MyFormBase.FormX * 6 + MyFormBase.StatusY];
					// If the human has less current Kiryoku than the action costs, only a message
					// is shown and the screen stays in mode 39.
					if (MyFormBase.HumanKiryokuNow[MyFormBase.HumanIndex] < MyFormBase.EigyoKiryoku[MyFormBase.EigyoIndex])
					{
						MyFormBase.AddKaiwa("气力不足请稍作休息。", MyFormBase.ModeForm, 1, 14, 4, MyFormBase.ZyuminName[MyFormBase.ZyuminIndex], MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex]);
					}
					else
					{
						// HumanEigyoMax counts the remaining uses and is decremented only while
						// positive. A negative count, such as the -1 set when hiring in mode 43,
						// never reaches 0, so that entry stays in the list for good.
						if (MyFormBase.HumanEigyoMax[MyFormBase.HumanIndex][MyFormBase.EigyoIndex] > 0)
						{
							MyFormBase.HumanEigyoMax[MyFormBase.HumanIndex][MyFormBase.EigyoIndex] -= 1;
						}
						// When the uses run out, List is rebuilt from every Eigyo whose count is
						// not 0, and the cursor steps back one row. From row 0 it goes to row 5 of
						// the previous page, clamped at page 0, so FormX 1 with StatusY 0 becomes
						// FormX 0 with StatusY 5.
						if (MyFormBase.HumanEigyoMax[MyFormBase.HumanIndex][MyFormBase.EigyoIndex] == 0)
						{
							MyFormBase.ListMax = 0;
							for (int i = 0; i < MyFormBase.EigyoMax; i++)
							{
								if (MyFormBase.HumanEigyoMax[MyFormBase.HumanIndex][i] != 0)
								{
									MyFormBase.List[MyFormBase.ListMax++] = i;
								}
							}
							MyFormBase.StatusY -= 1;
							if (MyFormBase.StatusY < 0)
							{
								MyFormBase.StatusY = 5;
								MyFormBase.FormX -= 1;
								if (MyFormBase.FormX < 0)
								{
									MyFormBase.FormX = 0;
								}
							}
						}
						// Saves while ModeForm is still 39, before the branch switches it to 18 at
						// the end.
						MyFormBase.SaveForm(MyFormBase.ModeForm);
						// Pays the Kiryoku cost but never leaves less than 1. Kiryoku 10 with cost
						// 10 becomes 0 and is then raised to 1.
						MyFormBase.HumanKiryokuNow[MyFormBase.HumanIndex] -= MyFormBase.EigyoKiryoku[MyFormBase.EigyoIndex];
						if (MyFormBase.HumanKiryokuNow[MyFormBase.HumanIndex] < 1)
						{
							MyFormBase.HumanKiryokuNow[MyFormBase.HumanIndex] = 1;
						}
						MyFormBase.SceneKekka = 1;
						MyFormBase.SceneThemaIndex = -1;
						MyFormBase.TListMax = 0;
						// A theme is a candidate when its category matches the action's
						// EigyoHakkenCate, its ThemaLevel is 0, its ThemaEnabled is 2, and the
						// current resident's level in the theme's required syogo reaches
						// ThemaSyogoLv.
						for (int i = 0; i < MyFormBase.ThemaMax; i++)
						{
							if (MyFormBase.EigyoHakkenCate[MyFormBase.EigyoIndex] == MyFormBase.ThemaCate[i] && MyFormBase.ThemaLevel[i] == 0 && MyFormBase.ThemaEnabled[i] == 2 && MyFormBase.ZyuminSyogoLevel[MyFormBase.ZyuminIndex][MyFormBase.ThemaSyogoIndex[i]] >= MyFormBase.ThemaSyogoLv[i])
							{
								MyFormBase.TList[MyFormBase.TListMax++] = i;
							}
						}
						if (MyFormBase.TListMax > 0 && MyFormBase.Rndm(3) <= 3)
						{
							MyFormBase.SceneThemaIndex = MyFormBase.TList[MyFormBase.Rndm(MyFormBase.TListMax)];
							MyFormBase.ThemaLevel[MyFormBase.SceneThemaIndex] = 1;
							MyFormBase.LogD("发现主题" + MyFormBase.ThemaName[MyFormBase.SceneThemaIndex]);
						}
						MyFormBase.SceneHakkenConcept = 0;
						// A concept roll happens only when no theme was found and KaishaData is at
						// most 30 + 4 × HumanFire, which is 38 at HumanFire 2. A HumanFire above 0
						// skips the Rndm(10) check. HumanFire 1 to 4 each replace the base range 2
						// + Rndm(3) with a range that starts higher as HumanFire grows, and any
						// other value keeps the base range.
						if (MyFormBase.SceneThemaIndex == -1 && MyFormBase.KaishaData <= 30 + MyFormBase.HumanFire[MyFormBase.HumanIndex] * 4 && (MyFormBase.Rndm(10) <= 3 || MyFormBase.HumanFire[MyFormBase.HumanIndex] > 0))
						{
							MyFormBase.SceneHakkenConcept = 2 + MyFormBase.Rndm(3);
							if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 1)
							{
								MyFormBase.SceneHakkenConcept = 2 + MyFormBase.Rndm(2);
							}
							else if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 2)
							{
								MyFormBase.SceneHakkenConcept = 3 + MyFormBase.Rndm(2);
							}
							else if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 3)
							{
								MyFormBase.SceneHakkenConcept = 4 + MyFormBase.Rndm(3);
							}
							else if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 4)
							{
								MyFormBase.SceneHakkenConcept = 5 + MyFormBase.Rndm(3);
							}
						}
						// Sets the result by priority: a concept gives 4, then a theme gives 3,
						// then a random roll gives 2, and otherwise it stays 1. Rndm(10) is called
						// here only when neither a concept nor a theme was found.
						if (MyFormBase.SceneHakkenConcept > 0)
						{
							MyFormBase.SceneKekka = 4;
						}
						else if (MyFormBase.SceneThemaIndex >= 0)
						{
							MyFormBase.SceneKekka = 3;
						}
						else if (MyFormBase.Rndm(10) <= 2)
						{
							MyFormBase.SceneKekka = 2;
						}
						// The bonus applies when the result is 2 or the human has HumanFire. It
						// equals the base reward for HumanFire 0 to 2, double for 3 and triple for
						// 4, so base 500 at HumanFire 3 gives a bonus of 1000. Any other HumanFire
						// value leaves the bonus at 0.
						MyFormBase.SceneHousyu = MyFormBase.EigyoHousyu[MyFormBase.EigyoIndex];
						MyFormBase.SceneBonusHousyu = 0;
						if (MyFormBase.SceneKekka == 2 || MyFormBase.HumanFire[MyFormBase.HumanIndex] > 0)
						{
							if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 0 || MyFormBase.HumanFire[MyFormBase.HumanIndex] == 1 || MyFormBase.HumanFire[MyFormBase.HumanIndex] == 2)
							{
								MyFormBase.SceneBonusHousyu = MyFormBase.EigyoHousyu[MyFormBase.EigyoIndex];
							}
							else if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 3)
							{
								MyFormBase.SceneBonusHousyu = MyFormBase.EigyoHousyu[MyFormBase.EigyoIndex] * 2;
							}
							else if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 4)
							{
								MyFormBase.SceneBonusHousyu = MyFormBase.EigyoHousyu[MyFormBase.EigyoIndex] * 3;
							}
						}
						// Passes the action's fan data as four groups, each in the order plus[k],
						// plus[k+1], max[k], max[k+1], for k = 0, 2, 4 and 6.
						MyFormBase.CallNinkiUp(MyFormBase.HumanIndex, MyFormBase.EigyoFanPlus[MyFormBase.EigyoIndex][0], MyFormBase.EigyoFanPlus[MyFormBase.EigyoIndex][1], MyFormBase.EigyoFanMax[MyFormBase.EigyoIndex][0], MyFormBase.EigyoFanMax[MyFormBase.EigyoIndex][1], MyFormBase.EigyoFanPlus[MyFormBase.EigyoIndex][2], MyFormBase.EigyoFanPlus[MyFormBase.EigyoIndex][3], MyFormBase.EigyoFanMax[MyFormBase.EigyoIndex][2], MyFormBase.EigyoFanMax[MyFormBase.EigyoIndex][3], MyFormBase.EigyoFanPlus[MyFormBase.EigyoIndex][4], MyFormBase.EigyoFanPlus[MyFormBase.EigyoIndex][5], MyFormBase.EigyoFanMax[MyFormBase.EigyoIndex][4], MyFormBase.EigyoFanMax[MyFormBase.EigyoIndex][5], MyFormBase.EigyoFanPlus[MyFormBase.EigyoIndex][6], MyFormBase.EigyoFanPlus[MyFormBase.EigyoIndex][7], MyFormBase.EigyoFanMax[MyFormBase.EigyoIndex][6], MyFormBase.EigyoFanMax[MyFormBase.EigyoIndex][7]);
						MyFormBase.SceneTimeMax = MyFormBase.EigyoTimeMax[MyFormBase.EigyoIndex];
						// Resets the human's play counters and the scene timers before entering
						// mode 18. The 30 / 13 bubble is set only while HumanFire is above 0.
						MyFormBase.HumanPlayNow[MyFormBase.HumanIndex] = 0;
						MyFormBase.HumanPlayMode[MyFormBase.HumanIndex] = 0;
						MyFormBase.HumanPlayTime[MyFormBase.HumanIndex] = 0;
						MyFormBase.OnpuTime = 6;
						if (MyFormBase.HumanFire[MyFormBase.HumanIndex] > 0)
						{
							MyFormBase.SceneFukiTime = 30;
							MyFormBase.SceneFukiIndex = 13;
						}
						MyFormBase.FormX = 0;
						MyFormBase.FormTime = 0;
						MyFormBase.FormTime2 = 0;
						MyFormBase.ModeForm = 18;
					}
				}
				return true;
			}
			// BUTTON2 acts only while FormUnload is 1 and sets it back to 0, so the message is
			// built once each time FormUnload is set. The text depends on the resident's chosen
			// syogo (ZyuminSyogoIndex) and its level. Level 1 uses a different opening line and
			// names entry [0]. Level 6 gets a fixed line. Other levels print the level number and
			// entry [level-1], and level 5 adds one more sentence. Entry [5] names the syogo in
			// the opening line.
			if (MyFormBase.ModeForm == 40)
			{
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && MyFormBase.FormUnload == 1)
				{
					MyFormBase.FormUnload = 0;
					string message = string.Empty;
					if (MyFormBase.ZyuminSyogoLevel[MyFormBase.ZyuminIndex][MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]] == 1)
					{
						message = "决定贯彻『" + MyFormBase.SyogoName[MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]][5] + "』的演艺道路了。";
					}
					else
					{
						message = "更改为『" + MyFormBase.SyogoName[MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]][5] + "』的演艺道路了。";
					}
					if (MyFormBase.ZyuminSyogoLevel[MyFormBase.ZyuminIndex][MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]] == 1)
					{
						message = message + "/首先从|Lv.1「" + MyFormBase.SyogoName[MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]][MyFormBase.ZyuminSyogoLevel[MyFormBase.ZyuminIndex][MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]] - 1] + "」开始吧。努力贯彻这条演艺道路吧!!";
					}
					else if (MyFormBase.ZyuminSyogoLevel[MyFormBase.ZyuminIndex][MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]] == 6)
					{
						message += "/虽然已经贯彻了这条演艺道路了，但还是要更加努力才行啊。";
					}
					else
					{
						string prefix = message;
						message = string.Concat(new object[]
						{
							prefix,
							"/现在是Lv.",
							MyFormBase.ZyuminSyogoLevel[MyFormBase.ZyuminIndex][MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]],
							"「",
							MyFormBase.SyogoName[MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]][MyFormBase.ZyuminSyogoLevel[MyFormBase.ZyuminIndex][MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]] - 1],
							"」。"
						});
						if (MyFormBase.ZyuminSyogoLevel[MyFormBase.ZyuminIndex][MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]] == 5)
						{
							message += "还剩一步就能成功了！";
						}
						else
						{
							message += "为了贯彻这条演艺道路加油吧!!";
						}
					}
					// HelpTalk[14] works as a one-time flag. When it is 1 the extra explanation is
					// appended and the flag is set to 2, so it does not repeat.
					if (MyFormBase.HelpTalk[14] == 1)
					{
						MyFormBase.HelpTalk[14] = 2;
						message += "/一直以来分配的灵感点数会储存到艺人身上。/说不定在以后就能马上朝着目标的演艺道路前进了呢。";
					}
					MyFormBase.AddKaiwa(message, 0);
				}
				return true;
			}
			// FormY cycles over 0..2. Adding 3 before the % keeps the left side from going
			// negative, since the C# remainder takes the sign of the dividend, so 0 goes up to (0
			// - 1 + 3) % 3 = 2.
			if (MyFormBase.ModeForm == 41)
			{
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP))
				{
					MyFormBase.FormY = (MyFormBase.FormY - 1 + 3) % 3;
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN))
				{
					MyFormBase.FormY = (MyFormBase.FormY + 1) % 3;
				}
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
					// The assignment inside the argument sets ModeForm to 3 and then loads that
					// screen.
					MyFormBase.LoadForm(MyFormBase.ModeForm = 3);
				}
				// Only row 2 does something of its own. It lists every CD slot with a positive
				// HumanCDDay and, if there are none, shows a message and stays here. Otherwise it
				// sets FormX to 1 and enters mode 47, whose SOFTKEY2 returns to 41 because of that
				// value. Rows 0 and 1 only reset the cursors.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2))
				{
					if (MyFormBase.FormY == 2)
					{
						MyFormBase.SaveForm(MyFormBase.ModeForm);
						MyFormBase.ListMax = 0;
						for (int i = 0; i < MyFormBase.HumanCDDay[MyFormBase.HumanIndex].Length; i++)
						{
							if (MyFormBase.HumanCDDay[MyFormBase.HumanIndex][i] > 0)
							{
								MyFormBase.List[MyFormBase.ListMax++] = i;
							}
						}
						if (MyFormBase.ListMax == 0)
						{
							MyFormBase.AddKaiwa(" " + MyFormBase.ZyuminName[MyFormBase.HumanZyumin[MyFormBase.HumanIndex]] + "还有一首歌曲没有发售。", MyFormBase.ModeForm);
						}
						else
						{
							MyFormBase.SaveForm(MyFormBase.ModeForm);
							MyFormBase.FormX = 1;
							MyFormBase.ModeForm = 47;
						}
					}
					// The cursors reset after any confirm, including the row-2 path that has
					// already moved to mode 47.
					MyFormBase.StatusX = 0;
					MyFormBase.StatusY = 0;
					MyFormBase.FormY = 0;
				}
				return true;
			}
			if (MyFormBase.ModeForm == 42)
			{
				// StatusX toggles between 0 and 1.
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.StatusX += 1;
					if (MyFormBase.StatusX > 1)
					{
						MyFormBase.StatusX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.StatusX -= 1;
					if (MyFormBase.StatusX < 0)
					{
						MyFormBase.StatusX = 1;
					}
				}
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
				}
				return true;
			}
			// StatusX wraps over the ZyuminList entries, in the same way as in mode 38.
			if (MyFormBase.ModeForm == 43)
			{
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.StatusX += 1;
					if (MyFormBase.StatusX > (int)(MyFormBase.ZyuminListMax - 1))
					{
						MyFormBase.StatusX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.StatusX -= 1;
					if (MyFormBase.StatusX < 0)
					{
						MyFormBase.StatusX = (sbyte)(MyFormBase.ZyuminListMax - 1);
					}
				}
				// Backing out resets YesNoX, records this mode in ModeFormBack, sets caption 200
				// and queues a message that continues to mode 15.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
					MyFormBase.YesNoX = 0;
					MyFormBase.ModeFormBack = MyFormBase.ModeForm;
					MyFormBase.ModeCaption = 200;
					MyFormBase.AddKaiwa("这样啊，那下次就放弃采用吧。", 15);
				}
				// Confirming hires the resident. AddHuman returns the new human index, which is
				// stored in the artist slot as an sbyte and so has to fit in -128..127. The three
				// EigyoPointIndex entries get the count -1, which mode 39 never decrements, so
				// they stay available.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2))
				{
					MyFormBase.HumanIndex = MyFormBase.AddHuman(MyFormBase.ZyuminIndex, 0);
					MyFormBase.ArtistHuman[MyFormBase.ArtistIndex] = (sbyte)MyFormBase.HumanIndex;
					MyFormBase.LiveSelectSong[MyFormBase.ArtistIndex] = 0;
					MyFormBase.HumanEigyoMax[MyFormBase.HumanIndex][MyFormBase.EigyoPointIndex[0]] = -1;
					MyFormBase.HumanEigyoMax[MyFormBase.HumanIndex][MyFormBase.EigyoPointIndex[1]] = -1;
					MyFormBase.HumanEigyoMax[MyFormBase.HumanIndex][MyFormBase.EigyoPointIndex[2]] = -1;
					MyFormBase.HumanGoalPoint[MyFormBase.HumanIndex] = 4;
					MyFormBase.CallFuki(0, 37, 50, 0, MyFormBase.HumanObjec[MyFormBase.HumanIndex]);
					MyFormBase.BosyuSaiyoTime = 0;
					string message = string.Empty;
					// talkPattern chooses among three lines. The lines that use the office name
					// also need talkVariant 0 and KaishaOffice of at least 1, and otherwise fall
					// back to the alternate line.
					int talkPattern = MyFormBase.Rndm(3);
					int talkVariant = MyFormBase.Rndm(2);
					if (talkPattern == 0)
					{
						message = "要好好上课，为了早日出道，加油啊!!";
					}
					else if (talkPattern == 1)
					{
						if (talkVariant == 0 && MyFormBase.KaishaOffice >= 1)
						{
							message = MyFormBase.OfficeName + "，加入这里是我一直以来的梦想！我会好好努力的。";
						}
						else
						{
							message = "谢谢！" + MyFormBase.OfficeName + "这个名字我想要让全国人都知道！";
						}
					}
					else if (talkPattern == 2)
					{
						if (talkVariant == 0 && MyFormBase.KaishaOffice >= 1)
						{
							message = "能进入这么棒的事务所真是好开心啊!一定不会辜负前辈们的期望，我会好好努力的!!";
						}
						else
						{
							message = "啊，真是太开心了。我觉得唯美的歌声可以治愈人心呢。";
						}
					}
					MyFormBase.AddKaiwa(message, 0, 1, 14, 4, MyFormBase.ZyuminName[MyFormBase.ZyuminIndex], MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex]);
					MyFormBase.KaiwaNextAction = 6;
				}
				return true;
			}
			// This is the same paged grid as mode 39, except that StatusY wraps over a fixed 6
			// rows here.
			if (MyFormBase.ModeForm == 45)
			{
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.FormX += 1;
					if (MyFormBase.FormX > (MyFormBase.ListMax - 1) / 6)
					{
						MyFormBase.FormX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.FormX -= 1;
					if (MyFormBase.FormX < 0)
					{
						MyFormBase.FormX = (MyFormBase.ListMax - 1) / 6;
					}
				}
				int rowCount = 6;
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP))
				{
					MyFormBase.StatusY = (MyFormBase.StatusY - 1 + rowCount) % rowCount;
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN))
				{
					MyFormBase.StatusY = (MyFormBase.StatusY + 1) % rowCount;
				}
				// GoodsIndex is stored as an absolute index, row plus page × 6. Mode 49 steps it
				// over 0..ListMax-1 and splits it back into a page and a row when leaving.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && MyFormBase.StatusY + MyFormBase.FormX * 6 < MyFormBase.ListMax)
				{
					MyFormBase.GoodsIndex = MyFormBase.StatusY + MyFormBase.FormX * 6;
					MyFormBase.SaveForm(MyFormBase.ModeForm);
					MyFormBase.GotoForm(MyFormBase.ModeForm = 49);
					MyFormBase.StatusX = 1;
				}
				return true;
			}
			if (MyFormBase.ModeForm == 46)
			{
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.FormX += 1;
					if (MyFormBase.FormX > (MyFormBase.ListMax - 1) / 6)
					{
						MyFormBase.FormX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.FormX -= 1;
					if (MyFormBase.FormX < 0)
					{
						MyFormBase.FormX = (MyFormBase.ListMax - 1) / 6;
					}
				}
				// The row count comes from StatusMax for the current page and is used as the
				// modulus for vertical wrapping, so it must be positive. StatusY is not clamped
				// when the page changes, which is why BUTTON2 checks the index against ListMax.
				int pageRows = StatusMax(MyFormBase.ListMax, 6, MyFormBase.FormX);
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP))
				{
					MyFormBase.StatusY = (MyFormBase.StatusY - 1 + pageRows) % pageRows;
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN))
				{
					MyFormBase.StatusY = (MyFormBase.StatusY + 1) % pageRows;
				}
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
					MyFormBase.ModeForm = 4;
					MyFormBase.LoadForm(MyFormBase.ModeForm);
				}
				// Stores the chosen theme and its current ThemaLevel, both cast to short, as the
				// human's new CD theme, then returns to mode 4.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && MyFormBase.FormX * 6 + MyFormBase.StatusY < MyFormBase.ListMax)
				{
					MyFormBase.SaveForm(MyFormBase.ModeForm);
					MyFormBase.HumanNewCDThemaIndex[MyFormBase.HumanIndex] = (short)MyFormBase.List[MyFormBase.FormX * 6 + MyFormBase.StatusY];
					MyFormBase.HumanNewCDThemaLevel[MyFormBase.HumanIndex] = (short)MyFormBase.ThemaLevel[MyFormBase.List[MyFormBase.FormX * 6 + MyFormBase.StatusY]];
					MyFormBase.ModeForm = 4;
					MyFormBase.LoadForm(MyFormBase.ModeForm);
				}
				return true;
			}
			if (MyFormBase.ModeForm == 47)
			{
				// Here right decrements and left increments. StatusX wraps over 0..31 in both
				// directions.
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.StatusX -= 1;
					if (MyFormBase.StatusX < 0)
					{
						MyFormBase.StatusX = 31;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.StatusX += 1;
					if (MyFormBase.StatusX > 31)
					{
						MyFormBase.StatusX = 0;
					}
				}
				// FormX 0 returns to mode 3 and FormX 1 returns to mode 41, the value set by mode
				// 41. Any other value reloads mode 47 unchanged.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
					if (MyFormBase.FormX == 0)
					{
						MyFormBase.ModeForm = 3;
					}
					else if (MyFormBase.FormX == 1)
					{
						MyFormBase.ModeForm = 41;
					}
					MyFormBase.LoadForm(MyFormBase.ModeForm);
				}
			}
			if (MyFormBase.ModeForm == 48)
			{
				// StatusX cycles over 0..2.
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.StatusX += 1;
					if (MyFormBase.StatusX > 2)
					{
						MyFormBase.StatusX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.StatusX -= 1;
					if (MyFormBase.StatusX < 0)
					{
						MyFormBase.StatusX = 2;
					}
				}
				return true;
			}
			// StatusX picks an entry of List and wraps over 0..ListMax-1. Page 0 uses items and
			// page 1 buys them.
			if (MyFormBase.ModeForm == 50)
			{
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.StatusX += 1;
					if (MyFormBase.StatusX > MyFormBase.ListMax - 1)
					{
						MyFormBase.StatusX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.StatusX -= 1;
					if (MyFormBase.StatusX < 0)
					{
						MyFormBase.StatusX = MyFormBase.ListMax - 1;
					}
				}
				// On page 0, backing out sets ModeForm to 0 without calling LoadForm.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
					if (MyFormBase.FormPageNow == 0)
					{
						MyFormBase.ModeForm = 0;
					}
					else
					{
						MyFormBase.AddKaiwa("非常感谢。", 0, 1, 14, 4, "南瓜商会", -36);
					}
				}
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2))
				{
					MyFormBase.ItemIndex = MyFormBase.List[MyFormBase.StatusX];
					if (MyFormBase.FormPageNow == 0)
					{
						// Only items whose ItemHeruka is 1 lose one from ItemHave when used.
						if (MyFormBase.ItemHeruka[MyFormBase.ItemIndex] == 1)
						{
							MyFormBase.ItemHave[MyFormBase.ItemIndex] = MyFormBase.ItemHave[MyFormBase.ItemIndex] - 1;
						}
						string message = MyFormBase.ItemName[MyFormBase.ItemIndex] + "使用了。";
						if (MyFormBase.ItemPoint[MyFormBase.ItemIndex] == 5)
						{
						}
						else if (MyFormBase.ItemPoint[MyFormBase.ItemIndex] == 6)
						{
							// This item refills Kiryoku to its maximum for every artist slot that
							// holds a human, meaning ArtistHuman is 0 or more.
							for (int i = 0; i < MyFormBase.ArtistMax; i++)
							{
								if (MyFormBase.ArtistHuman[i] >= 0)
								{
									MyFormBase.HumanKiryokuNow[MyFormBase.ArtistHuman[i]] = MyFormBase.HumanKiryokuMax[MyFormBase.ArtistHuman[i]];
								}
							}
							MyFormBase.KaiwaNextAction = 14;
						}
						MyFormBase.AddKaiwa(message, 0);
					}
					else if (MyFormBase.FormPageNow == 1)
					{
						// A purchase is checked in order. Not enough Shikin goes to mode 15 with
						// caption 52 and this mode as the return mode. Holding 99 or more blocks
						// the purchase. Otherwise the cost is passed to Calcu as a negative
						// amount, ItemKounyuMax drops by one and ItemHave rises by one.
						if (MyFormBase.Shikin < MyFormBase.CallItemHiyou(MyFormBase.ItemIndex))
						{
							MyFormBase.ModeFormBack = MyFormBase.ModeForm;
							MyFormBase.ModeForm = 15;
							MyFormBase.ModeCaption = 52;
						}
						else if (MyFormBase.ItemHave[MyFormBase.ItemIndex] >= 99)
						{
							MyFormBase.AddKaiwa("啊，|" + MyFormBase.ItemName[MyFormBase.ItemIndex] + "无法过多拥有了。|抱歉。", MyFormBase.ModeForm, 1, 14, 4, "南瓜商会", -36);
						}
						else
						{
							MyFormBase.Calcu(-MyFormBase.CallItemHiyou(MyFormBase.ItemIndex), 4);
							MyFormBase.ItemKounyuMax -= 1;
							MyFormBase.ItemHave[MyFormBase.ItemIndex] = MyFormBase.ItemHave[MyFormBase.ItemIndex] + 1;
							MyFormBase.AddKaiwa("是，|" + MyFormBase.ItemName[MyFormBase.ItemIndex] + "就这个。|谢谢。", 0, 1, 14, 4, "南瓜商会", -36);
							MyFormBase.KaiwaNextAction = 13;
						}
					}
				}
				return true;
			}
			// FormY clamps to the two rows 0 and 1. Both rows step GoodsIndex modulo ListMax, so
			// ListMax must not be 0. Adding ListMax before the % makes going left from 0 reach
			// ListMax-1.
			if (MyFormBase.ModeForm == 49)
			{
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP))
				{
					MyFormBase.FormY -= 1;
					if (MyFormBase.FormY < 0)
					{
						MyFormBase.FormY = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN))
				{
					MyFormBase.FormY += 1;
					if (MyFormBase.FormY > 1)
					{
						MyFormBase.FormY = 1;
					}
				}
				if (MyFormBase.FormY == 0)
				{
					if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
					{
						MyFormBase.GoodsIndex = (MyFormBase.GoodsIndex + 1) % MyFormBase.ListMax;
					}
					if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
					{
						MyFormBase.GoodsIndex = (MyFormBase.GoodsIndex - 1 + MyFormBase.ListMax) % MyFormBase.ListMax;
					}
					if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2))
					{
						int goodsId = MyFormBase.List[MyFormBase.FormX * 6 + MyFormBase.GoodsIndex];
						// The checks run in order: the level cap of 10, then enough exp and money,
						// which saves and goes to mode 68, then a message for missing exp, then
						// one for missing money. nextExpTable_ is read at the current level, so it
						// needs an entry for every level below 10.
						if (MyFormBase.GoodsLevel[goodsId] >= 10)
						{
							MyFormBase.AddKaiwa("等级无法再继续提升了。", 49);
						}
						else if (MyFormBase.GoodsExp[goodsId] >= MyFormBase.nextExpTable_[MyFormBase.GoodsLevel[goodsId]] && MyFormBase.Shikin >= goodsLvUpCost)
						{
							MyFormBase.SaveForm(MyFormBase.ModeForm);
							MyFormBase.GotoForm(MyFormBase.ModeForm = 68);
						}
						else if (MyFormBase.GoodsExp[goodsId] < MyFormBase.nextExpTable_[MyFormBase.GoodsLevel[goodsId]])
						{
							MyFormBase.AddKaiwa("发售数量不足，等级无法提升", 49);
						}
						else if (MyFormBase.Shikin < goodsLvUpCost)
						{
							MyFormBase.AddKaiwa("资金不足", MyFormBase.ModeForm);
						}
					}
				}
				else if (MyFormBase.FormY == 1)
				{
					if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
					{
						MyFormBase.GoodsIndex = (MyFormBase.GoodsIndex + 1) % MyFormBase.ListMax;
					}
					if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
					{
						MyFormBase.GoodsIndex = (MyFormBase.GoodsIndex - 1 + MyFormBase.ListMax) % MyFormBase.ListMax;
					}
				}
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
					// Returns to mode 45, or to 66 when GoodsInfoFlag is set, and clears the flag
					// afterwards. The absolute GoodsIndex is split into StatusX = index / 6 and
					// StatusY = index % 6, so 13 gives 2 and 1.
					int modeForm = (MyFormBase.GoodsInfoFlag == 0) ? 45 : 66;
					MyFormBase.GotoForm(MyFormBase.ModeForm = modeForm);
					MyFormBase.LoadForm(MyFormBase.ModeForm);
					this.scrollValue_ = 0;
					MyFormBase.StatusX = MyFormBase.GoodsIndex / 6;
					MyFormBase.StatusY = MyFormBase.GoodsIndex % 6;
					MyFormBase.GoodsInfoFlag = 0;
				}
			}
			if (MyFormBase.ModeForm == 51)
			{
				// Either vertical key toggles StatusY between the two actions 0 and 1. StatusX
				// picks one of the three band slots.
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP) || this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN))
				{
					MyFormBase.StatusY += 1;
					MyFormBase.StatusY %= 2;
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					MyFormBase.StatusX += 1;
					if (MyFormBase.StatusX > 2)
					{
						MyFormBase.StatusX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.StatusX -= 1;
					if (MyFormBase.StatusX < 0)
					{
						MyFormBase.StatusX = 2;
					}
				}
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
					// Backing out to mode 57 carries the chosen band slot over in StatusY.
					MyFormBase.ModeForm = 57;
					MyFormBase.StatusY = MyFormBase.StatusX;
				}
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2))
				{
					MyFormBase.SaveForm(MyFormBase.ModeForm);
					MyFormBase.BandIndex = MyFormBase.StatusX;
					MyFormBase.ZyuminIndex = MyFormBase.BandZyumin[MyFormBase.BandIndex];
					// Row 0 starts a level-up through lvupSet with lvupFlag cleared. Row 1 builds
					// the candidate list for mode 52, with the current member first and then every
					// resident that passes the enabled, type and rank filter and for which
					// UnitCheck_ returns -1.
					if (MyFormBase.StatusY == 0)
					{
						MyFormBase.lvupFlag = 0;
						this.lvupSet();
					}
					else if (MyFormBase.StatusY == 1)
					{
						MyFormBase.StatusX = 0;
						MyFormBase.StatusY = 0;
						MyFormBase.FormX = 0;
						MyFormBase.FormY = 0;
						MyFormBase.ZyuminListMax = 0;
						MyFormBase.ZyuminList[MyFormBase.ZyuminListMax++] = MyFormBase.BandZyumin[MyFormBase.BandIndex];
						for (int i = 0; i < MyFormBase.ZyuminMax; i++)
						{
							if ((MyFormBase.ZyuminEnabled[i] == 2 && (MyFormBase.ZyuminSyurui[i] == 1 || MyFormBase.ZyuminSyurui[i] == 2) && MyFormBase.ZyuminRank[i] <= MyFormBase.KaishaStar) || MyFormBase.ZyuminEnabled[i] == 5)
							{
								if (this.UnitCheck_(i) == -1)
								{
									MyFormBase.ZyuminList[MyFormBase.ZyuminListMax++] = i;
								}
							}
						}
						MyFormBase.ModeForm = 52;
					}
				}
				return true;
			}
			if (MyFormBase.ModeForm == 52)
			{
				// This is a scrolling window of up to six rows. StatusY is the row inside the
				// window, FormY is the scroll offset, and the entry is FormY+StatusY. lastRow is
				// min(ZyuminListMax, 6) - 1.
				int lastRow = (int)((MyFormBase.ZyuminListMax <= 6) ? ((short)(MyFormBase.ZyuminListMax - 1)) : 5);
				// Up at the top row scrolls, and moving past the first entry wraps to the end.
				// With 10 entries, lastRow is 5 and FormY becomes 10 - 5 - 1 = 4, so entries 4..9
				// are shown with the cursor on 9.
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP))
				{
					MyFormBase.StatusY -= 1;
					if (MyFormBase.StatusY < 0)
					{
						MyFormBase.StatusY = 0;
						MyFormBase.FormY -= 1;
						if (MyFormBase.FormY < 0)
						{
							MyFormBase.StatusY = (sbyte)lastRow;
							MyFormBase.FormY = MyFormBase.ZyuminListMax - lastRow - 1;
							if (MyFormBase.FormY < 0)
							{
								MyFormBase.FormY = 0;
							}
						}
					}
				}
				// Down at the bottom row scrolls until FormY passes ZyuminListMax-6 and then wraps
				// to the top. With 10 entries FormY stops at 4, and with 3 entries any scroll
				// wraps at once because the limit is negative.
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN))
				{
					MyFormBase.StatusY += 1;
					if (MyFormBase.StatusY > (int)((sbyte)lastRow))
					{
						MyFormBase.StatusY = (sbyte)lastRow;
						MyFormBase.FormY += 1;
						if (MyFormBase.FormY > (int)(MyFormBase.ZyuminListMax - 5 - 1))
						{
							MyFormBase.StatusY = 0;
							MyFormBase.FormY = 0;
						}
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT))
				{
					// StatusX toggles between 0 and 1.
					MyFormBase.StatusX += 1;
					if (MyFormBase.StatusX > 1)
					{
						MyFormBase.StatusX = 0;
					}
				}
				if (this.canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT))
				{
					MyFormBase.StatusX -= 1;
					if (MyFormBase.StatusX < 0)
					{
						MyFormBase.StatusX = 1;
					}
				}
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2))
				{
					MyFormBase.ModeForm = 51;
					MyFormBase.LoadForm(MyFormBase.ModeForm);
					this.scrollValue_ = 0;
				}
				// Picking the current member only shows a message. If Shikin is below the contract
				// cost, the screen goes to mode 15 with caption 52, the same as a failed item
				// purchase. Otherwise it goes to mode 15 with caption 255 and YesNoX reset, and in
				// both cases this mode is kept in ModeFormBack.
				if (this.canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && MyFormBase.FormY + MyFormBase.StatusY < MyFormBase.ZyuminListMax)
				{
					if (MyFormBase.ZyuminList[MyFormBase.FormY + MyFormBase.StatusY] == MyFormBase.BandZyumin[MyFormBase.BandIndex])
					{
						MyFormBase.AddKaiwa("现在已经和" + MyFormBase.ZyuminName[MyFormBase.ZyuminList[MyFormBase.FormY + MyFormBase.StatusY]] + "签约中。", MyFormBase.ModeForm);
					}
					else if (MyFormBase.Shikin < MyFormBase.ZyuminKeiyaku[MyFormBase.ZyuminList[MyFormBase.FormY + MyFormBase.StatusY]])
					{
						MyFormBase.ModeFormBack = MyFormBase.ModeForm;
						MyFormBase.ModeForm = 15;
						MyFormBase.ModeCaption = 52;
						this.scrollValue_ = 0;
					}
					else
					{
						MyFormBase.YesNoX = 0;
						MyFormBase.ModeFormBack = MyFormBase.ModeForm;
						MyFormBase.ModeCaption = 255;
						this.scrollValue_ = 0;
						MyFormBase.ModeForm = 15;
					}
				}
				return true;
			}
			// Modes with no branch here, and modes 47 and 49, which do not return inside their
			// blocks, end here.
			return true;
		}
	}
}
