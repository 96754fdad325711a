/*
 * Handles one frame of key input for the sub-form states selected by ModeForm (19 to 36, plus 79
 * and 81). Each branch reads canvas_ key checks, where CheckKeyRepeat drives cursor fields such as
 * StatusX, StatusY, FormX and FormY and CheckKeyPulse drives confirm (INPUT_BUTTON2) and back
 * (INPUT_SOFTKEY2). Branches move between states by writing ModeForm, sometimes followed by
 * LoadForm, and pass text to AddKaiwa. Several states act only while FormUnload is 1 and reset it
 * to 0, so one press is handled once. Mode 25 hands off to mode 26 whenever NinkiHenka holds
 * changes, and mode 26 applies and clears them.
 */
using System.Collections.Generic;
using bririlin;
using kfw;
using kfw.panel;
using UnityEngine;
using bririlin.common.cfg;
namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Returns true on every path except an early confirm in mode 81; modes without a branch
		/// fall through to the final return.
		/// </summary>
		public bool Update3()
		{
			// StatusY wraps over 0..2. Back and confirm are checked independently, so both can act
			// in the same frame.
			if (ModeForm == 19)
			{
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_UP))
				{
					StatusY--;
					if (StatusY < 0)
					{
						StatusY = 2;
					}
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN))
				{
					StatusY++;
					if (StatusY > 2)
					{
						StatusY = 0;
					}
				}
				if (canvas_.CheckKeyPulse(INPUT_SOFTKEY2) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
				{
					ModeForm = 0;
					KeyPress = 0;
				}
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2) || canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT))
				{
					MenuZenkaiY[1] = StatusY;
					ModeMenu = 0;
				}
				return true;
			}
			// Only moves StatusX around 0..9 with wrap; this state has no exit key.
			if (ModeForm == 20)
			{
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT))
				{
					StatusX++;
					if (StatusX > 9)
					{
						StatusX = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
				{
					StatusX--;
					if (StatusX < 0)
					{
						StatusX = 9;
					}
				}
				return true;
			}
			if (ModeForm == 21)
			{
				// Either direction flips StatusX between 0 and 1.
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
				{
					StatusX++;
					StatusX %= 2;
				}
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (StatusX == 0)
					{
						// PanelMode stays 3 while the panel is open, and the callback resets it to
						// 0.
						PanelMode = 3;
						MainPanel temp = new MainPanel("新曲主题", NewCDNameTemp, 20);
						temp.Show(canvas_, delegate(string name)
						{
							ModeFormZenkai = -1;
							formMan_.DrawAllForms();
							PanelMode = 0;
							// A null name leaves NewCDNameTemp unchanged.
							if (name != null)
							{
								int flag = 0;
								// Scans at most the first 32 entries of HumanCDName[HumanIndex],
								// bounded by ZyuminCDMax[ZyuminIndex]. A duplicate keeps the old
								// name and reports it instead.
								for (int i = 0; i < ZyuminCDMax[ZyuminIndex]; i++)
								{
									if (i >= 32)
									{
										break;
									}
									if (string.CompareOrdinal(HumanCDName[HumanIndex][i], name) == 0)
									{
										flag = 1;
									}
								}
								if (flag == 0)
								{
									NewCDNameTemp = name;
								}
								else
								{
									AddKaiwa("似乎和以前的主题重复了", ModeForm);
								}
							}
						});
						return true;
					}
					if (StatusX == 1)
					{
						StartNewCD();
						AddKaiwa("新曲的发售日是下周。|尽情期待吧！", 0);
						SinkyokuFlag[HumanIndex] = 0;
					}
				}
				return true;
			}
			if (ModeForm == 22)
			{
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT))
				{
					// FormX wraps over the ListMax entries of List, e.g. with ListMax 4, left from
					// 0 gives (0-1+4)%4 = 3.
					FormX = (FormX + 1) % ListMax;
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
				{
					FormX = (FormX - 1 + ListMax) % ListMax;
				}
				// FormY 1 acts as a third stop, and StatusY picks between two rows only while
				// FormY is 0. Tracing up from (FormY 0, StatusY 0) gives (1,1), then (0,1), then
				// (0,0). StatusY keeps its value while FormY is 1 and is still what confirm reads.
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_UP))
				{
					if (FormY == 0)
					{
						StatusY = (StatusY - 1 + 2) % 2;
						if (StatusY == 1)
						{
							FormY = (FormY - 1 + 2) % 2;
						}
					}
					else
					{
						FormY = (FormY - 1 + 2) % 2;
					}
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN))
				{
					if (FormY == 0)
					{
						StatusY = (StatusY + 1) % 2;
						if (StatusY == 0)
						{
							FormY = (FormY + 1) % 2;
						}
					}
					else
					{
						FormY = (FormY + 1) % 2;
					}
				}
				if (canvas_.CheckKeyPulse(INPUT_SOFTKEY2))
				{
					ModeForm = 3;
					LoadForm(ModeForm);
					scrollValue_ = 0;
				}
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					LiveIndex = List[FormX];
					// StatusY 0 opens mode 82 only when selectFlag is clear, and FormXBack records
					// the list position.
					if (StatusY == 0 && selectFlag == 0)
					{
						ModeForm = 82;
						FormXBack = FormX;
					}
					else if (StatusY == 1)
					{
						if (Shikin < LiveHiyou_)
						{
							AddKaiwa("资金不足", ModeForm);
						}
						else
						{
							// The two totals sum parameters 9 and 10 of the three BandZyumin
							// members, and LiveDokyoMax is compared with the venue's LiveDokyo
							// below.
							LiveEnsoMax = 0;
							LiveDokyoMax = 0;
							for (int i = 0; i < 3; i++)
							{
								LiveEnsoMax += CallZyuminParaNow(BandZyumin[i], 9);
								LiveDokyoMax += CallZyuminParaNow(BandZyumin[i], 10);
							}
							string str = string.Empty;
							if (HumanLiveMax[HumanIndex][LiveIndex] == 0)
							{
								str = str + "终于，" + LiveName[LiveIndex] + "的第一次直播开始啦！";
							}
							else
							{
								str = str + LiveName[LiveIndex] + "的直播开始啦！";
							}
							// num counts LiveHumanType rows where both the song theme and the
							// venue score at least 30. For LiveIndex 12, a theme score of 30 or
							// more in row 1 sets num to 2, which meets the threshold on its own.
							int num = 0;
							for (int j = 0; j < LiveHumanType.Length; j++)
							{
								if (LiveIndex == 12 && ThemaHumanPop[1][HumanCDThemaIndex[HumanIndex][LiveSelectSong[ArtistIndex]]] >= 30)
								{
									num = 2;
								}
								else if (ThemaHumanPop[j][HumanCDThemaIndex[HumanIndex][LiveSelectSong[ArtistIndex]]] >= 30 && LiveHumanType[j][LiveIndex] >= 30)
								{
									num++;
								}
							}
							if (num >= 2)
							{
								str += "|会场与主题相符，所以很有信心!!";
							}
							if (LiveDokyo[LiveIndex] > LiveDokyoMax)
							{
								str += "/会场很大，很担心乐队成员们能不能发挥自己原本的实力呢上吧!!";
							}
							else
							{
								str += "/为了将演唱会门票全部出售，要加油啊！!!";
							}
							AddKaiwa(str, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
							// selectFlag is reset after every confirm, whichever row was chosen.
							KaiwaNextAction = 1;
						}
					}
					selectFlag = 0;
				}
				return true;
			}
			if (ModeForm == 23)
			{
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT))
				{
					StatusX++;
					// StatusX wraps over 0..ListMax-1. The same pattern is used in mode 27.
					if (StatusX > (sbyte)(ListMax - 1))
					{
						StatusX = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
				{
					StatusX--;
					if (StatusX < 0)
					{
						StatusX = (sbyte)(ListMax - 1);
					}
				}
				if (canvas_.CheckKeyPulse(INPUT_SOFTKEY2))
				{
					ModeForm = 4;
					LoadForm(ModeForm);
				}
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					// Stores the chosen List entry into the HumanNewCDZyumin slot for page
					// FormPageNow, then returns to mode 4.
					HumanNewCDZyumin[HumanIndex][FormPageNow] = (short)List[StatusX];
					ModeForm = 4;
					LoadForm(ModeForm);
				}
				return true;
			}
			if (ModeForm == 24)
			{
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					if (FormUnload == 0)
					{
						// Indexes with HumanNewCDTime[HumanIndex] - 1, so that counter must be at
						// least 1 here. The action fires only when no item is in use, making has
						// not ended, and the member in that slot has ZyuminEnabled 3 and a
						// positive HumanFire.
						if (OnpuMakeItemUse == 0 && OnpuMakeEnd == 0 && ZyuminEnabled[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]] == 3 && HumanFire[ZyuminHuman[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]]] > 0)
						{
							SoundPlay(1, 0);
							OnpuMakeItemUse = 1;
							OnpuMakeFireTime = 0;
							OnpuMakeNext = 0;
						}
					}
					else if (FormUnload == 1)
					{
						SoundPlay(0, -1);
						FormUnload = 0;
						HumanNewCDNow[HumanIndex] = 0;
						// Each completed step advances HumanNewCDTime, and the fourth completion
						// produces a title while earlier ones return to mode 0.
						HumanNewCDTime[HumanIndex]++;
						SinkyokuFlag[HumanIndex] = 1;
						if (HumanNewCDTime[HumanIndex] == 4)
						{
							NewCDNameTemp = MakeSongTitle(ZyuminSyogoIndex[ZyuminIndex], ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]], HumanNewCDThemaIndex[HumanIndex]);
							// flag 1 means no clash. A clash with an existing name moves it to 2
							// and starts the suffix search.
							int flag = 1;
							for (int i = 0; i < ZyuminCDMax[ZyuminIndex]; i++)
							{
								if (i >= 32)
								{
									break;
								}
								if (string.CompareOrdinal(HumanCDName[HumanIndex][i], NewCDNameTemp) == 0)
								{
									++flag;
									break;
								}
							}
							if (flag > 1)
							{
								for (int i = 0; i < ZyuminCDMax[ZyuminIndex]; i++)
								{
									if (i >= 32)
									{
										break;
									}
									if (string.CompareOrdinal(HumanCDName[HumanIndex][i], NewCDNameTemp + "" + flag) == 0)
									{
										++flag;
										// Setting i to -1 restarts the scan at 0 after the
										// increment, so every suffix is checked against all names.
										// Example: with "X" and "X2" taken, flag goes 2 to 3, no
										// "X3" exists, and the title becomes "X3".
										i = -1;
									}
								}
								NewCDNameTemp += "" + flag;
							}
							string str2 = string.Empty;
							if (ZyuminCDMax[ZyuminIndex] == 0)
							{
								str2 += "出道歌曲完成了!!|题目候选的是『" + NewCDNameTemp + "』。";
							}
							else
							{
								// The count shown is ZyuminCDMax + 1, and the text for the first
								// title is chosen when ZyuminCDMax is 0.
								str2 = str2 + "终于" + (ZyuminCDMax[ZyuminIndex] + 1) + "作曲完成了。题目候选的是『" + NewCDNameTemp + "』。";
							}
							str2 += "准备新的发售吧。";
							// StatusX is preset to 1, which mode 21's confirm reads as StartNewCD,
							// before AddKaiwa is given 21.
							StatusX = 1;
							StatusY = 0;
							AddKaiwa(str2, 21);
						}
						else
						{
							ModeForm = 0;
						}
					}
				}
				return true;
			}
			if (ModeForm == 25)
			{
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
				{
					// (KaiwaMax - 1) / 3 is the last page index, e.g. KaiwaMax 7 gives pages 0..2.
					// The choice toggles only on that page, and only when EventYesNo is not
					// negative (it is reset to -1 below).
					if (KaiwaPage >= (KaiwaMax - 1) / 3 && EventYesNo >= 0)
					{
						EventYesNo++;
						EventYesNo %= 2;
					}
				}
				// Confirm is ignored until EventTextTime reaches 17, and each page turn resets it
				// to 0.
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2) && EventTextTime >= 17)
				{
					if (KaiwaPage < (KaiwaMax - 1) / 3)
					{
						EventTextTime = 0;
						KaiwaPage++;
						// The graphic swaps when the page just reached equals EventNextLoad.
						if (EventNextLoad == KaiwaPage)
						{
							EventGraphic = EventNextGraph;
							EventGChange(2, EventGraphic);
						}
					}
					else
					{
						EventStringCenter = 0;
						EventNextLoad = 0;
						KaiwaPage = 0;
						if (EventNextShikin != 0)
						{
							Calcu(EventNextShikin, EventNextShikinMode);
						}
						EventNextShikin = 0;
						switch (EventActionMode)
						{
						case 0:
							ModeForm = EventModoriForm;
							if (SoundNextBGM > 0)
							{
								SoundBGM = SoundNextBGM;
								SoundNextBGM = 0;
								SoundPlay(0, SoundBGM);
							}
							EventActionMode = 0;
							break;
						case 1:
							if (EventYesNo == 0)
							{
								Shikin -= EventBonus;
								// Rndm(12) selects the text: 0-1, 2-3 and 4-6 pick the first three
								// texts, and any higher value picks the last.
								int num2 = Rndm(12);
								string str5 = string.Empty;
								if (num2 <= 1)
								{
									str5 += "哇，真是太谢谢了!!/我想用获得的奖金给父母买份礼物。/我能入职这么器重我的事务所真是太幸运了!";
								}
								else if (num2 <= 3)
								{
									str5 += "提出了如此任性的要求真的很抱歉/没想到我如此受器重今后我也会继续为事务所奋斗的！";
								}
								else if (num2 <= 6)
								{
									str5 += "太，太感谢了!!没想到我能获奖/我真不应该退职!!给你们添麻烦了，真是抱歉！";
								}
								else
								{
									str5 += "一直以来对我的成绩都非常认可，真的很感谢。/今后我也会努力为大家呈现更多震撼人心的乐曲的。";
								}
								str5 += "/今后也请多多关照!!";
								AddKaiwa(str5, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
								// Accepting costs EventBonus from Shikin and adds 8 to
								// HumanYarukiNow. Declining sets KaiwaNextAction 10 instead.
								HumanYarukiNow[HumanIndex] += 8;
							}
							else
							{
								int num2 = Rndm(12);
								string str6 = string.Empty;
								if (num2 <= 1)
								{
									str6 += "是嘛|这也没办法了啦。/一直以理也承蒙关照了。/";
								}
								else if (num2 <= 3)
								{
									str6 += "提出了这么任性的要求，真的很抱歉/今后想要走向我的新的人生，/";
								}
								else if (num2 <= 6)
								{
									str6 += "一直以来都承蒙您的关照了/我也不是讨厌唱歌啦/";
								}
								else
								{
									str6 += "没能被认可真的很遗憾/一直以来都承蒙您得照顾了。/";
								}
								str6 += "在事务所度过的每一天，都将是我最美好的回忆。/退职后我还是会尽可能帮助事务所的。那先走了。";
								AddKaiwa(str6, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
								KaiwaNextAction = 10;
							}
							break;
						case 2:
							string str;
							// For a record with RecordPoint 10, the entry at RecordPointIndex[9]
							// is raised from 2 to 3 and logged. The award text depends on whether
							// this is the first win (count 1) or a later one.
							if (RecordPoint[RecordIndex] == 10)
							{
								if (RecordEnabled[RecordPointIndex[9]] == 2)
								{
									RecordEnabled[RecordPointIndex[9]] = 3;
									LogD("发现星光唱片");
								}
								if (ZyuminToroRecord[ZyuminIndex][RecordIndex] == 1)
								{
									str = "终于得到了" + RecordName[RecordIndex] + "大奖!!/我真的太开心了!!谢谢!!/今后我也会努力给大家带来更多更好的活动，也请多多关照了!!/我真的太开心了!!";
								}
								else
								{
									str = string.Concat(ZyuminToroRecord[ZyuminIndex][RecordIndex], "次的", RecordName[RecordIndex], "大奖获得了!!/我真的太开心了!!谢谢!!/今后我也会努力给大家带来更多更好的活动，也请多多关照了!!");
								}
							}
							else if (ZyuminToroRecord[ZyuminIndex][RecordIndex] == 1)
							{
								str = "终于" + RecordName[RecordIndex] + "获得了音乐大奖!!/感谢大家能够让我成长至今。/今后我也会努力给大家带来更多更好的活动，也请多多关照了!!";
							}
							else
							{
								str = string.Concat(ZyuminToroRecord[ZyuminIndex][RecordIndex], "次的", RecordName[RecordIndex], "音乐大奖获得了!!/感谢大家能够让我成长至今。/今后我也会努力给大家带来更多更好的活动，也请多多关照了!!");
							}
							AddKaiwa(str, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
							break;
						}
						// The switch has no case 3, so mode 3 is handled here, before
						// EventActionMode is cleared.
						if (EventActionMode == 3)
						{
							ModeForm = 53;
						}
						EventActionMode = 0;
						EventYesNo = -1;
						EventHyouzyou = 0;
						int flag = 0;
						// NinkiHenka is read as a 4x2 table: i%4 selects the row and i/4 the
						// column, so i = 5 is [1][1].
						for (int i = 0; i < 8; i++)
						{
							if (NinkiHenka[i % 4][i / 4] != 0)
							{
								flag = 1;
							}
						}
						if (flag == 1)
						{
							FormTime = 0;
							// HenkaBackForm keeps the destination chosen above, so mode 26 can
							// resume it after applying the changes.
							HenkaBackForm = ModeForm;
							FormX = 0;
							ModeForm = 26;
						}
					}
				}
				return true;
			}
			if (ModeForm == 26)
			{
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2) && FormUnload == 1)
				{
					FormUnload = 0;
					for (int i = 0; i < 8; i++)
					{
						// Applies each pending change to the ZyuminNinki entry of
						// HumanZyumin[HumanIndex] and zeroes it, so the changes are not applied
						// twice.
						ZyuminNinki[HumanZyumin[HumanIndex]][i % 4][i / 4] += (short)NinkiHenka[i % 4][i / 4];
						NinkiHenka[i % 4][i / 4] = 0;
					}
					ModeForm = HenkaBackForm;
					// Only a return to mode 39 reloads its form.
					if (ModeForm == 39)
					{
						LoadForm(ModeForm);
					}
				}
				return true;
			}
			if (ModeForm == 27)
			{
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT))
				{
					StatusX++;
					if (StatusX > (sbyte)(ListMax - 1))
					{
						StatusX = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
				{
					StatusX--;
					if (StatusX < 0)
					{
						StatusX = (sbyte)(ListMax - 1);
					}
				}
				if (canvas_.CheckKeyPulse(INPUT_SOFTKEY2))
				{
					ModeForm = 3;
					LoadForm(ModeForm);
				}
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					RecordIndex = List[StatusX];
					if (HumanRecord[HumanIndex] == RecordIndex)
					{
						AddKaiwa("现在受到这个" + RecordName[RecordIndex] + "的照顾。", ModeForm);
					}
					else if (Shikin < RecordHiyou[RecordIndex])
					{
						AddKaiwa("资金不足", ModeForm);
					}
					else
					{
						StartAudition();
					}
				}
				return true;
			}
			if (ModeForm == 28)
			{
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_UP))
				{
					StatusY--;
					if (StatusY < 0)
					{
						StatusY = 0;
						FormY--;
						if (FormY < 0)
						{
							// Five rows are visible: StatusY (0..4) is the cursor inside the
							// window and FormY is the window's top. Going up from the top wraps to
							// the end, e.g. ListMax 8 gives FormY 3 and StatusY 4, which is item
							// 7. For lists shorter than five, FormY is clamped to 0.
							StatusY = 4;
							FormY = ListMax - 4 - 1;
							if (FormY < 0)
							{
								FormY = 0;
							}
						}
					}
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN))
				{
					StatusY++;
					if (StatusY > 4)
					{
						StatusY = 4;
						FormY++;
						if (FormY > ListMax - 4 - 1)
						{
							// Going down past the last window wraps to the first row.
							StatusY = 0;
							FormY = 0;
						}
					}
				}
				if (canvas_.CheckKeyPulse(INPUT_SOFTKEY2) && FormPageNow == 0)
				{
					ModeForm = 3;
					LoadForm(ModeForm);
					scrollValue_ = 0;
				}
				// The bound check matters because with fewer than five items the cursor can rest
				// on empty rows.
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2) && FormY + StatusY < ListMax)
				{
					SyogoIndex = List[FormY + StatusY];
					if (ZyuminSyogoIndex[ZyuminIndex] == SyogoIndex)
					{
						AddKaiwa("现在我正贯彻着" + SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5] + "这天演艺道路！", ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
					}
					else
					{
						ZyuminSyogoIndex[ZyuminIndex] = SyogoIndex;
						if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] == 0)
						{
							// A newly chosen path starts at level 1 if it had none.
							ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] = 1;
						}
						for (int i = 0; i < 8; i++)
						{
							string str = string.Empty;
							str += ConceptName[i] + "\t" + ZyuminConceptAllNow[ZyuminIndex][i] + "\t→\t";
							// Each of the 8 concept values drops to 70% using integer division,
							// e.g. 45 becomes 31. At level 2 or more, the value is then raised to
							// the threshold for level - 2 if it fell below. Each step is logged.
							ZyuminConceptAllNow[ZyuminIndex][i] = ZyuminConceptAllNow[ZyuminIndex][i] * 70 / 100;
							str = str + ZyuminConceptAllNow[ZyuminIndex][i] + "\t→\t";
							if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] > 1 && ZyuminConceptAllNow[ZyuminIndex][i] < SyogoConcepPoint[ZyuminSyogoIndex[ZyuminIndex]][ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] - 2][i])
							{
								ZyuminConceptAllNow[ZyuminIndex][i] = SyogoConcepPoint[ZyuminSyogoIndex[ZyuminIndex]][ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] - 2][i];
							}
							str = str + "\t最终 " + ZyuminConceptAllNow[ZyuminIndex][i];
							LogD(str);
						}
						FormTime = 0;
						ModeForm = 40;
					}
				}
				return true;
			}
			if (ModeForm == 29)
			{
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2) && FormUnload == 1)
				{
					FormUnload = 0;
					ZyuminParaNow[ZyuminIndex][6] += ConceptPointUp;
					// Parameter 6 is capped at 99 after adding ConceptPointUp.
					if (ZyuminParaNow[ZyuminIndex][6] > 99)
					{
						ZyuminParaNow[ZyuminIndex][6] = 99;
					}
					ModeForm = 0;
				}
				return true;
			}
			if (ModeForm == 30)
			{
				// Confirm is ignored until FormTime reaches 104, and then the flow goes to mode
				// 79.
				if (FormTime >= 104 && canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					ModeForm = 79;
					FormTime = 0;
				}
				return true;
			}
			if (ModeForm == 81)
			{
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					// Returns false for a confirm pressed before FormTime reaches 16.
					if (FormTime < 16) 
						return false;
					int num = BonusClearCheck(LiveIndex);
					// A reward is granted when BonusClearCheck gives 3 or more, or at least Length
					// - 1 for this venue. Slot 0 is used unless the result reaches Length, which
					// selects slot 1. Example: Length 2 with a result of 1 uses slot 0, and a
					// result of 2 uses slot 1.
					if (num >= 3 || num >= LiveBonusClearYear[LiveIndex].Length - 1)
					{
						int num3 = 0;
						if (num >= 3)
						{
							num3 = 0;
						}
						if (num >= LiveBonusClearYear[LiveIndex].Length)
						{
							num3 = 1;
						}
						switch (LiveBonusRewardCategory[LiveIndex][num3])
						{
						case 0:
							BonusStrFlag = 1;
							BonusEigyo = LiveBonusRewardType[LiveIndex][num3];
							EigyoEnabled[LiveBonusRewardType[LiveIndex][num3]] = 1;
							// Setting the category to -1 makes later passes match no case, so each
							// slot pays out once.
							LiveBonusRewardCategory[LiveIndex][num3] = -1;
							break;
						case 1:
							BonusStrFlag = 2;
							if (ThemaEnabled[LiveBonusRewardType[LiveIndex][num3]] != 2)
							{
								ThemaEnabled[LiveBonusRewardType[LiveIndex][num3]] = 2;
								ThemaLevel[LiveBonusRewardType[LiveIndex][num3]] = 1;
							}
							else
							{
								// If the theme is already enabled at 2, only BonusConceptFlag is
								// set.
								BonusConceptFlag = 1;
							}
							LiveBonusRewardCategory[LiveIndex][num3] = -1;
							break;
						case 2:
							BonusEventFlag = 2;
							GoodsEnabled[LiveBonusRewardType[LiveIndex][num3]] = 1;
							LiveBonusRewardCategory[LiveIndex][num3] = -1;
							break;
						}
					}
					// LiveEnd runs whether or not a reward was granted.
					LiveEnd();
				}
				return true;
			}
			if (ModeForm == 79)
			{
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2))
				{
					// The first confirm sets StatusX to 1 and restarts both timers, with FormTime2
					// starting at -20. The second confirm needs nextFlag, and then either ends the
					// live or opens mode 81 when BonusCheck is nonzero.
					if (StatusX == 0)
					{
						StatusX = 1;
						FormTime = 0;
						FormTime2 = -20;
					}
					else if (StatusX == 1 && nextFlag)
					{
						if (BonusCheck() == 0)
						{
							LiveEnd();
						}
						else
						{
							ModeForm = 81;
						}
						FormTime = 0;
						FormTime2 = 0;
						return true;
					}
				}
			}
			if (ModeForm == 31 && canvas_.CheckKeyPulse(INPUT_BUTTON2) && FormUnload == 1)
			{
				FormUnload = 0;
				SoundPlay(0, -1);
				// An AudiPointNow of 11 or more passes.
				if (AudiPointNow >= 11)
				{
					string str7;
					// The motivation bonus is decided before HumanRecord and HumanMuzukasiMax are
					// overwritten. It is +60 when HumanRecord is -1, and +25 when the new record's
					// RecordMuzukasi exceeds the old maximum.
					if (HumanRecord[HumanIndex] == -1)
					{
						HumanYarukiNow[HumanIndex] += 60;
					}
					else if (HumanMuzukasiMax[HumanIndex] < RecordMuzukasi[RecordIndex])
					{
						HumanYarukiNow[HumanIndex] += 25;
					}
					HumanRecord[HumanIndex] = (sbyte)RecordIndex;
					HumanYearUriage[HumanIndex] = 0;
					if (HumanMuzukasiMax[HumanIndex] < RecordMuzukasi[RecordIndex])
					{
						HumanMuzukasiMax[HumanIndex] = RecordMuzukasi[RecordIndex];
					}
					str7 = "恭喜合格了！|我一直在寻找你这样的人才。/今后请和我们公司签署合作契约吧。";
					int num3 = Rndm(3);
					// A record with RecordPoint of 3 or less always gets the first suffix,
					// whatever Rndm(3) returned.
					if (num3 == 0 || RecordPoint[RecordIndex] <= 3)
					{
						str7 += "/为了出道而努力吧。";
					}
					else if (num3 == 1)
					{
						str7 += "/去书写新的传说吧。";
					}
					else if (num3 == 2)
					{
						str7 += "/以百万级销量为目标为奋斗吧。";
					}
					// The second graphic argument is the negated RecordSenmuG value.
					AddKaiwa(str7, 0, 1, 14, 4, RecordName[RecordIndex] + "董事", -RecordSenmuG[RecordIndex]);
					CallFuki(0, 3, 50, 0, HumanObjec[HumanIndex]);
				}
				else
				{
					if (Rndm(2) == 0)
					{
						CallFuki(0, 61, 50, 0, HumanObjec[HumanIndex]);
					}
					else
					{
						CallFuki(0, 66, 50, 0, HumanObjec[HumanIndex]);
					}
					int num3 = Rndm(3);
					string empty = string.Empty;
					if (num3 == 0)
					{
						empty = "地板太滑了，害得我都发挥不出原本的实力，真遗憾/我一定好好上课，总有一天我要大放光彩。";
					}
					else if (num3 == 1)
					{
						empty = "我有点紧张，昨天只睡了3小时。/我还需要再上更多的课程，下一次一定会发挥出我真正的实力的。";
					}
					else if (num3 == 2)
					{
						empty = "这么好的机会啊，唉，真的很抱歉。/希望我变强后能够再来挑战。";
					}
					// When RecordToroHituyo is 1, a line about other companies' trophy counts is
					// added.
					if (RecordToroHituyo == 1)
					{
						empty += "可能与其他公司的奖杯获得数有关系吧";
					}
					AddKaiwa(empty, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
				}
				return true;
			}
			if (ModeForm == 32 && canvas_.CheckKeyPulse(INPUT_BUTTON2) && FormUnload == 1)
			{
				FormUnload = 0;
				// Calcu receives the sum of the three royalty parts with mode 2. Each part and the
				// sum then update their best-ever values before all counters are zeroed.
				int num = RoyalCDMoney + RoyalMediaVal + RoyalKaraoke;
				Calcu(num, 2);
				if (RoyalCDMax > RoyalRecordCDMax)
				{
					RoyalRecordCDMax = RoyalCDMax;
				}
				if (RoyalCDMoney > RoyalRecordCDMoney)
				{
					RoyalRecordCDMoney = RoyalCDMoney;
				}
				if (RoyalMediaVal > RoyalRecordMedia)
				{
					RoyalRecordMedia = RoyalMediaVal;
				}
				if (RoyalKaraoke > RoyalRecordKaraoke)
				{
					RoyalRecordKaraoke = RoyalKaraoke;
				}
				if (num > RoyalRecordAll)
				{
					RoyalRecordAll = num;
				}
				RoyalCDMax = 0;
				RoyalCDMoney = 0;
				RoyalMedia1 = 0;
				RoyalMediaVal = 0;
				RoyalKaraoke = 0;
				ModeForm = 0;
				return true;
			}
			if (ModeForm == 33)
			{
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2) && FormUnload == 1)
				{
					FormUnload = 0;
					// This is a two-step state, and each step needs a fresh FormUnload of 1. Step
					// 1 moves to 2 and restarts FormTime, and step 2 exits to mode 0.
					if (FormX == 1)
					{
						FormX = 2;
						FormTime = 0;
					}
					else if (FormX == 2)
					{
						ModeForm = 0;
						SyogoLvFlag[HumanIndex] = 0;
						// HelpTalk[15] makes the explanation appear only once.
						if (HelpTalk[15] == 0)
						{
							HelpTalk[15] = 1;
							AddKaiwa("恭喜!!|分配在新曲中的灵感点数很合适!!/在贯彻演艺道路的过程中能力得到了稍微提升。/再将这条道路贯彻至极的时候，可能会发现新的道路哦。", ModeForm);
						}
						if (HelpTalk[14] == 0)
						{
							HelpTalk[14] = 1;
						}
					}
				}
				return true;
			}
			if (ModeForm == 34)
			{
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_UP))
				{
					StatusY--;
					if (StatusY < 0)
					{
						StatusY = 0;
						FormY--;
						if (FormY < 0)
						{
							StatusY = 4;
							FormY = ListMax - 4 - 1;
							if (FormY < 0)
							{
								FormY = 0;
							}
						}
					}
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN))
				{
					StatusY++;
					if (StatusY > 4)
					{
						StatusY = 4;
						FormY++;
						if (FormY > ListMax - 4 - 1)
						{
							StatusY = 0;
							FormY = 0;
						}
					}
				}
				// Left or right flips the lesson under the cursor between 0 and 1. The same bound
				// check as mode 28 guards empty rows.
				if (FormY + StatusY < ListMax && (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)))
				{
					LessonKeiyaku[FormY + StatusY]++;
					LessonKeiyaku[FormY + StatusY] %= 2;
				}
				if (canvas_.CheckKeyPulse(INPUT_SOFTKEY2))
				{
					// num4 counts the selected lessons and num5 sums their CallLessonKousin costs.
					int num4 = 0;
					int num5 = 0;
					for (int i = 0; i < LessonMax; i++)
					{
						if (LessonKeiyaku[i] == 1)
						{
							num4++;
							num5 += CallLessonKousin(i);
						}
					}
					if (LessonKeiyakuMax < num4)
					{
						AddKaiwa("现在事务所能签署的课程还有" + LessonKeiyakuMax + "个。/已经超过上限了，还请忍耐一下吧。", ModeForm);
					}
					else if (Shikin > 0 && num4 > 0 && Shikin < num5 && TimeDay / 48 + 1 > 1)
					{
						AddKaiwa("课程更新费用不足/减少能签订契约的课程数量，现在还请忍耐一下吧。", ModeForm);
					}
					else
					{
						// Passes to mode 15, with ModeFormBack holding this mode and ModeCaption
						// set to 254.
						YesNoX = 0;
						ModeFormBack = ModeForm;
						ModeCaption = 254;
						ModeForm = 15;
					}
				}
				return true;
			}
			if (ModeForm == 35)
			{
				var num = 0;
				// Right and confirm are in an else-if chain, so right wins when both are held.
				// Only confirm, or the debug key state 64 when Config.DEBUG_CMD is set, closes the
				// view by wrapping past the last page (num becomes 1).
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT))
				{
					_page++;
					if (_page >= _pagesNum)
					{
						_page = 0;
					}
				}
				else if (canvas_.CheckKeyPulse(INPUT_BUTTON2) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					_page++;
					if (_page >= _pagesNum)
					{
						_page = 0;
						num = 1;
					}
				}
				if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT))
				{
					_page--;
					if (_page < 0)
					{
						_page = _pagesNum - 1;
					}
				}
				if (canvas_.CheckKeyPulse(INPUT_SOFTKEY2) || num == 1)
				{
					// Mode 0 is set only when NewsNextMode is 0 or less.
					if (NewsNextMode <= 0)
					{
						ModeForm = 0;
					}
					NewsMode = 0;
					NewsNextMode = 0;
					_page = 0;
					int num6 = 0;
					int num7 = 0;
					for (int i = 0; i < 8; i++)
					{
						if (NinkiHenka[i % 4][i / 4] != 0)
						{
							// num7 is the net total of the pending changes. A mix that sums to 0,
							// e.g. +3 and -3, takes the "increase" wording.
							num7 += NinkiHenka[i % 4][i / 4];
							num6 = 1;
						}
					}
					if (num6 == 1)
					{
						if (HenkaMode == 0)
						{
							if (num7 < 0)
							{
								SoundPlay(1, 2);
								EventGraphic = 1;
								AddKaiwa("受报道的影响，|" + ZyuminName[ZyuminIndex] + "的粉丝|有减少的趋向", 0, 0, 14, 3);
							}
							else
							{
								SoundPlay(1, 1);
								EventGraphic = 0;
								AddKaiwa("受报道的影响，|" + ZyuminName[ZyuminIndex] + "的粉丝|好像增加了!!", 0, 0, 14, 3);
							}
						}
						else	
						{
							if (HenkaMode == 1)
							{
								if (num7 < 0)
								{
									SoundPlay(1, 2);
									EventGraphic = 1;
									AddKaiwa("各地" + ZyuminName[ZyuminIndex] + "的粉丝|开始减少了", 0, 0, 14, 3);
								}
								else
								{
									SoundPlay(1, 1);
									EventGraphic = 0;
									AddKaiwa("各地" + ZyuminName[ZyuminIndex] + "的粉丝|好像增加了!!", 0, 0, 14, 3);
									// Only the HenkaMode 1 gain branch resets HumanIndex to
									// ArtistIndex.
									HumanIndex = ArtistIndex;
								}
							}
						}
						HenkaMode = 0;
						EventGChange(2, EventGraphic);
						EventModoriForm = 0;
						// NinkiHenka is left untouched here, so when mode 25 finishes it routes to
						// mode 26, which applies the changes. Any HenkaMode other than 0 or 1 adds
						// no text but still goes to mode 25.
						ModeForm = 25;
					}
				}
				return true;
			}
			if (ModeForm == 36)
			{
				if (canvas_.CheckKeyPulse(INPUT_BUTTON2) && FormUnload == 1)
				{
					FormUnload = 0;
					AddKaiwa("粉丝的数量与贯彻的演艺路线已完成继承了!!/继承到目前为止的演艺道路，继续进行更大的挑战吧。/好，接下来" + ZyuminName[ZyuminIndex] + "要朝哪个演艺道路发展呢", 0);
					// KaiwaNextAction 8 is set after the text, with no ModeForm change here.
					KaiwaNextAction = 8;
				}
				return true;
			}
			return true;
		}
	}
}
