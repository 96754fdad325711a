/*
 * Runs the end-of-concert wrap-up and several helpers for the sub form. LiveEnd records attendance
 * highs, computes the inspiration points found (LiveHakkenConcept) and builds a result message for
 * AddKaiwa. It then sets the doubt flag, queues at most one news event and clears services. The
 * helpers count bonus and service entries, lay out text and its page count, apply a member
 * level-up, size list pages, gather selectable lives and format a bonus row.
 */
using bririlin.unity;
using bririlin.unity.ui;
namespace form
{
    public partial class SubForm : MyFormBase
    {
        private void LiveEnd()
        {
			int num;
			string text = string.Empty;
			
			
			num = LiveTicketSales + LiveGoodsSales;
			// Calcu receives the combined ticket and goods sales.
			Calcu(num, 3);
			int num2 = 0;
			LiveHakkenConcept = 0;
			// num2 becomes 1 only when this run beats the stored record for this human and live,
			// and also reaches LiveSyuyoMax; that path is the sell-out message with a +20 bonus.
			if (HumanLiveMax[HumanIndex][LiveIndex] < LiveInHumanMax)
			{
				
				HumanLiveMax[HumanIndex][LiveIndex] = LiveInHumanMax;
				if (LiveSyuyoMax[LiveIndex] <= LiveInHumanMax)
				{
					num2 = 1;
				}
			}
			if (LiveKankyakuMax[LiveIndex] < LiveInHumanMax)
			{
				LiveKankyakuMax[LiveIndex] = LiveInHumanMax;
			}
			
			LiveHakkenConcept = 0;
			// Base points rise with LiveEnsoMax and meet at 140: 70 gives 3+490/140=6, 140 gives
			// 10, 240 gives 10+100*5/100=15.
			if (LiveEnsoMax <= 140)
			{
				LiveHakkenConcept = 3 + LiveEnsoMax * 7 / 140;
			}
			else
			{
				LiveHakkenConcept = 10 + (LiveEnsoMax - 140) * 5 / 100;
			}
			// BonusClearCheck counts nonzero entries, so num3 can never exceed num5, and num3 >=
			// num5 means every entry is set; an empty array also passes. num6 is 3 when all are
			// set and BonusCheck is nonzero, 2 when all are set but BonusCheck is zero, and
			// otherwise 1.
			int num3 = BonusClearCheck(LiveIndex);
			int num4 = BonusCheck();
			int num5 = LiveBonusClearYear[LiveIndex].Length;
			int num6 = 0;
			if (num3 >= num5 && num4 != 0)
			{
				num6 = 3;
			}
			else if (num3 >= num5 && num4 == 0)
			{
				num6 = 2;
			}
			else
			{
				num6 = 1;
			}
			if (num2 == 1)
			{
				
				LiveHakkenConcept += 20;
				if (num6 == 3)
				{
					text = "终于销售一空，100%达成了奖励！！/灵感方面也发现了" + LiveHakkenConcept + "大量的点数。/今后请继续努力！！";
				}
				else if (num6 == 2)
				{
					text = "终于销售一空！！/灵感方面也发现了" + LiveHakkenConcept + "大量的点数。/今后请继续努力！！";
				}
				else if (num6 == 1)
				{
					text = "终于销售一空！！/灵感方面也发现了" + LiveHakkenConcept + "大量的点数。/今后请为100%达成奖励而努力！！";
				}
				AddKaiwa(text, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
			}
			else
			{
				
				
				LiveHakkenConcept += Rndm(1 + LivePoint[LiveIndex]);
				// A random amount is added first, then the points are dropped to zero once
				// KaishaData reaches a threshold; with LivePoint 2 that is 46 on a sell-out and 34
				// otherwise.
				if (LiveInHumanMax >= LiveSyuyoMax[LiveIndex])
				{
					if (KaishaData >= 26 + LivePoint[LiveIndex] * 10)
					{
						LiveHakkenConcept = 0;
					}
				}
				else if (KaishaData >= 26 + LivePoint[LiveIndex] * 4)
				{
					LiveHakkenConcept = 0;
				}
				
				// Attendance percentage picks the message tier; 30 of 100 seats gives 30, which
				// lands in the "<= 50" branch.
				num = LiveInHumanMax * 100 / LiveSyuyoMax[LiveIndex];
				text = string.Empty;
				if (num6 == 3)
				{
					if (LiveInHumanMax >= LiveSyuyoMax[LiveIndex])
					{
						if (Rndm(2) == 0)
						{
							text = "顺利销售一空，奖励100%达成！！/";
						}
						else
						{
							text = "这一次也是平安无事地销售一空，奖励100%达成了！！/";
						}
					}
					else if (num <= 25)
					{
						text = "即使都是空座也可以100%达成奖励！/";
					}
					else if (num <= 50)
					{
						text = "虽然空座有些明显，不过奖励100%达成！/";
					}
					else if (num <= 85)
					{
						text = "真是令人感动的演唱会。奖励也100%达成！/";
					}
					else
					{
						text = "虽然很可惜没有销售一空，不过奖励100%达成！/";
					}
				}
				else if (num6 != 3)
				{
					if (LiveInHumanMax >= LiveSyuyoMax[LiveIndex])
					{
						if (Rndm(2) == 0)
						{
							text = "完美地销售一空！！/";
						}
						else
						{
							text = "这次也平安无事地销售一空了！！/";
						}
					}
					else if (num <= 25)
					{
						text = "虽然这次有很多空座不过依然向来到现场的粉丝表示感谢！！/";
					}
					else if (num <= 50)
					{
						text = "这次的空座有些明显，下次要努力提高上座率。/";
					}
					else if (num <= 85)
					{
						text = "真是令人感动的演唱会。我们也元气满满了。/";
					}
					else
					{
						text = "虽然很可惜没有销售一空，但这是一次很棒的演唱会。/";
					}
					// The first fall always shows this hint and sets HelpTalk[20]; later falls
					// show it only when Rndm(8) is 0. It replaces the seat message chosen above.
					if ((FallFlag == 1 && Rndm(8) == 0) || (HelpTalk[20] == 0 && FallFlag == 1))
					{
						HelpTalk[20] = 1;
						text = "演唱会中出现了好几次跌倒事故升级成员来提高他们的舞蹈力吧。/";
					}
				}
				int num7 = 0;
				// The upgrade hint appears if any equipped goods slot, ignoring -1, has reached
				// the experience needed for its next level.
				for (int i = 0; i < ZyuminSlot[ZyuminIndex]; i++)
				{
					int num8 = ZyuminGoods[ZyuminIndex][i];
					if (num8 != -1 && GoodsExp[num8] >= nextExpTable_[GoodsLevel[num8]])
					{
						num7 = 1;
					}
				}
				if (num7 == 1)
				{
					text += "升级周边，或许销量会有所提升。/";
				}
				if (LiveHakkenConcept == 0)
				{
					text += "还没有发现灵感，";
				}
				else
				{
					string text2 = text;
					text = text2 + "发现了" + LiveHakkenConcept + "点的灵感点数";
				}
				// Only num6 == 1 combined with Rndm(3) == 0 gets the achievement-rate phrase;
				// every other case, including num6 == 2, ends with the same "next live" phrase.
				if (Rndm(3) == 0 && num6 != 3)
				{
					if (num6 == 2)
					{
						text += "下一场演唱会也要加油。";
					}
					if (num6 == 1)
					{
						text += "为提升达成率而继续努力。";
					}
				}
				else
				{
					text += "下一场演唱会也要加油。";
				}
				AddKaiwa(text, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
			}
			// With LiveDoubt at 5 or more, LiveDoubtFlag is 2 when Rndm(5) is 0 and 1 otherwise;
			// below 5 it is left unchanged.
			if (LiveDoubt >= 5)
			{
				if (Rndm(5) == 0)
				{
					LiveDoubtFlag = 2;
				}
				else
				{
					LiveDoubtFlag = 1;
				}
			}
			// Only the first matching branch fires per call, and each sets its NewsTalk flag so
			// that event is queued once. ServiceReset runs after these checks read ZyuminService.
			if (ZyuminService[ArtistIndex][0] == 0 && NewsTalk[20] == 0)
			{
				NewsTalk[20] = 1;
				AddEvent(21, 20, 0);
			}
			else if (ZyuminService[ArtistIndex][1] == 0 && NewsTalk[21] == 0)
			{
				NewsTalk[21] = 1;
				AddEvent(21, 21, 0);
			}
			else if (ZyuminService[ArtistIndex][2] == 0 && NewsTalk[22] == 0)
			{
				NewsTalk[22] = 1;
				AddEvent(21, 22, 0);
			}
			else if (ZyuminService[ArtistIndex][3] == 0 && NewsTalk[23] == 0)
			{
				NewsTalk[23] = 1;
				AddEvent(21, 23, 0);
			}
			else if (ZyuminService[ArtistIndex][4] == 0 && NewsTalk[6] == 0)
			{
				NewsTalk[6] = 1;
				AddEvent(21, 6, 0);
			}
			else if (ZyuminService[ArtistIndex][5] == 0 && NewsTalk[24] == 0)
			{
				NewsTalk[24] = 1;
				AddEvent(21, 24, 0);
			}
			else if (LiveIndex == 6 && NewsTalk[19] == 0)
			{
				NewsTalk[19] = 1;
				AddEvent(21, 19, 0);
			}
			ServiceReset();
			if (BonusConceptFlag == 0)
			{
				KaiwaNextAction = 11;
			}
			
        }
        private int BonusClearCheck(int index)
		{
			int num = 0;
			for (int i = 0; i < LiveBonusClearYear[index].Length; i++)
			{
				if (LiveBonusClearYear[index][i] != 0)
				{
					num++;
				}
			}
			return num;
		}
        /// <summary>
        /// Returns how many of the member's service entries are 0.
        /// </summary>
        private int ServiceCheck(int index)
		{
			int num = 0;
			for (int i = 0; i < ZyuminService[index].Length; i++)
			{
				if (ZyuminService[index][i] == 0)
				{
					num++;
				}
			}
			return num;
		}
        private void serviceEffectSelect()
		{
			serviceType = Rndm(4);
			// Rndm(10)+1 keeps serviceVal from being 0 because of the added 1.
			serviceVal = Rndm(10) + 1;
		}
        private void TextLayoutSet(int size1, int size2, int fsize, int space, int color1, int color2, int color3, string text)
		{
			textLay_ = new TextLayout();
			textLay_.SetSize((float)size1, (float)size2);
			textLay_.SetFontSize(fsize);
			textLay_.SetLineSpace(space);
			textLay_.SetColor(Graphics.GetColorOfRGB(color1, color2, color3));
			textLay_.SetText(text);
			textLay_.Flush();
		}
        /// <summary>
        /// Same layout as TextLayoutSet, but also resets _page and derives _pagesNum from the
        /// laid-out height using integer division: height 100 gives (106/18+5)/6=1, height 200
        /// gives (11+5)/6=2.
        /// </summary>
        private void NewsTextLayoutSet(int size1, int size2, int fsize, int space, int co1, int co2, int co3, string text)
		{
			textLay_ = new TextLayout();
			textLay_.SetSize((float)size1, (float)size2);
			textLay_.SetFontSize(fsize);
			textLay_.SetLineSpace(space);
			textLay_.SetColor(Graphics.GetColorOfRGB(co1, co2, co3));
			textLay_.SetText(text);
			textLay_.Flush();
			_page = 0;
			_pagesNum = (textLay_.GetHeight() + 6) / 18 + 5;
			_pagesNum /= 6;
		}
        private void lvupSet()
		{
			
			// SaveForm(77) runs before any check, so it happens whether or not the level-up
			// succeeds.
			SaveForm(77);
			// Parameter 8 is the level, capped at 5; lvupFlag selects whether the refusal is
			// spoken by the band member at StatusX or the current member.
			if (CallZyuminParaNow(ZyuminIndex, 8) >= 5)
			{
				string name = string.Empty;
				sbyte graph = 0;
				if (lvupFlag == 0)
				{
					name = ZyuminName[BandZyumin[StatusX]];
					graph = ZyuminGraph[BandZyumin[StatusX]];
				}
				else
				{
					name = ZyuminName[ZyuminIndex];
					graph = ZyuminGraph[ZyuminIndex];
				}
				AddKaiwa("已经达到上限Lv。请提升其他成员的等级吧。", ModeForm, 1, 14, 4, name, (int)graph);
			}
			else if (KaishaData < LevelUp[CallZyuminParaNow(ZyuminIndex, 8)])
			{
				AddKaiwa("升级需要的灵感点数不足", ModeForm);
			}
			else
			{
				
				SoundPlay(1, 0);
				SoundBGM = 8;
				SoundPlay(0, SoundBGM);
				// On success the cost LevelUp[oldLevel] is deducted, the level rises and
				// BandUpParaMax is set from the new level: level 3 gives 16+Rndm(6), and level 5
				// adds 16 more. The cursor is then reset and the form switches to mode 55.
				KaishaData -= LevelUp[CallZyuminParaNow(ZyuminIndex, 8)];
				ZyuminParaNow[ZyuminIndex][8]++;
				for (int i = 0; i < BandUpParaNow.Length; i++)
				{
					BandUpParaNow[i] = 0;
				}
				BandUpParaMax = 10 + (ZyuminParaNow[ZyuminIndex][8] - 2) * 6 + Rndm(6);
				if (ZyuminParaNow[ZyuminIndex][8] == 5)
				{
					BandUpParaMax += 16;
				}
				FormTime = 0;
				StatusX = 0;
				StatusY = 0;
				FormX = 0;
				FormY = 0;
				ModeForm = 55;
			}
        }
        /// <summary>
        /// Returns (i+1)/2 for the last index whose entry is 0, or 0 if none is; a last zero at
        /// index 4 gives 2, and one at index 0 also gives 0.
        /// </summary>
        private int serviceEnabledCheck()
		{
			int result = 0;
			for (int i = 0; i < ServiceEnabled.Length; i++)
			{
				if (ServiceEnabled[i] == 0)
				{
					result = (i + 1) / 2;
				}
			}
			return result;
		}
        /// <summary>
        /// Gives the item count on page form with page size max. For list 23 and max 10, page 0
        /// gives 10 and page 2 gives 3. With list 20, page 1 gives 10 and page 2 gives 0.
        /// </summary>
        private int StatusMax(int list, int max, int form)
		{
			int num = 0;
			num = (list - form * max) / max;
			if (num == 0)
			{
				num = (list - form * max) % max;
			}
			else
			{
				num = max;
			}
			return num;
		}
        private void LiveListSet()
		{
			ListMax = 0;
			for (int i = 0; i < LiveMax; i++)
			{
				// A live is listed if LiveEnabled is at least 3 or its star requirement is within
				// KaishaStar; ListMax ends as the count.
				if (LiveEnabled[i] >= 3 || LiveStar[i] <= KaishaStar)
				{
					List[ListMax++] = i;
				}
			}
		}
        private string BonusTextSet(Graphics g, int i, int y)
        {
            string text = string.Empty;
            // Rows are built as markup from FormX's bonus data, except in the default case with
            // Val1 == -1: that case draws the raw label directly at y 97+i*18+y and returns an
            // empty string.
            switch (LiveBonusType[FormX][i])
            {
                case 0:
                    text = Replace(LiveBonus[FormX][i], LiveBonusStr[FormX][i] + "\t<po=m><co=3c64c8>" + LiveBonusVal1[FormX][i] + "</co>");
                    break;
                case 1:
                    text = Replace(LiveBonus[FormX][i], LiveBonusVal1[FormX][i] + "\t<po=m><co=3c64c8>" + LiveBonusVal2[FormX][i] + "</co>");
                    break;
                case 2:
                    if (LiveBonusStr[FormX][i] != string.Empty)
                    {
                        text = Replace(LiveBonus[FormX][i], LiveBonusStr[FormX][i] + "\t<po=m><co=3c64c8>" + LiveBonusVal1[FormX][i] + "</co>");
                    }
                    else
                    {
                        text = Replace(LiveBonus[FormX][i], "<po=m><co=3c64c8>" + LiveBonusVal1[FormX][i] + "</co>");
                    }
                    break;
                default:
                    if (LiveBonusVal1[FormX][i] != -1)
                    {
                        text = Replace(LiveBonus[FormX][i], "<po=m><co=3c64c8>" + LiveBonusVal1[FormX][i] + "</co>");
                    }
                    else
                    {
                        text = string.Empty;
                        g.SetColor(30, 30, 30);
                        g.DrawString(LiveBonus[FormX][i], (float)28, (float)(97 + i * 18 + y));
                    }
                    break;
                case 4:
                    text = Replace(LiveBonus[FormX][i], "<po=m><co=3c64c8>" + LiveBonusVal1[FormX][i] + "</co>");
                    break;
                case 5:
                    text = Replace(LiveBonus[FormX][i], "<po=m><co=3c64c8></co>" + LiveBonusStr[FormX][i]);
                    break;
            }
            return text;
        }
    }
}
