/*
 * Handles one frame of key input for a group of sub-screens chosen by the shared ModeForm value.
 * These cover goods purchase and toggling, stat point allocation, promotion purchase, unit member
 * assignment, the multi-step ChosenData screen and several message screens. Update5 tests ModeForm
 * against each case in turn and returns from the first matching block, so only one screen reacts
 * per call. Shared fields such as StatusX, StatusY, FormX, FormY, List and ListMax hold cursor and
 * list state. A screen change is made by writing ModeForm, often keeping the old value in
 * ModeFormBack and setting ModeCaption before switching to screen 15. Update in SubForm.cs calls
 * this only when the earlier UpdateN calls left ModeForm unchanged, and it ignores the returned
 * value.
 */
using System.Collections.Generic;
using bririlin;
using bririlin.unity;
using bririlin.unity.ui;


namespace form
{
/// <summary>
/// メイン画面
/// </summary>
public partial class SubForm : MyFormBase 
{
	// 道具屋商品選択
    public bool Update5()
    {
		// wA1 is used only by screen 64 to hold a flat list index; wS0 collects dialogue text on
		// several screens.
		int wA1;
		string wS0;
		
		// ＯＰ道具屋商品選択
		if (ModeForm == 53) 
		{
			// n is the last cursor row inside the visible window: row 5 normally, row 4 when
			// ListMax is 5 or less.
			int n = 5;
			if (ListMax <= n) 
			{
				n--;
			}
			
			// カーソル上
			if (canvas_.CheckKeyRepeat(Canvas.CK_UP)) 
			{
				// StatusY is the row inside the window and FormY the scroll offset, so the chosen
				// entry is FormY + StatusY. Moving above row 0 scrolls up one, and scrolling above
				// the top wraps to the last window with the cursor on row n. Example: with ListMax
				// 10 and n 5, the wrap sets StatusY 5 and FormY 4, which selects entry 9.
				StatusY--;
				if (StatusY < 0) 
				{
					StatusY = 0;
					FormY--;
					if (FormY < 0) 
					{
						StatusY = n;
						FormY = ListMax - n - 1;
						// When the list is shorter than the window, ListMax - n - 1 is negative,
						// so FormY is held at 0.
						if (FormY < 0) 
						{
							FormY = 0;
						}
					}
				}
			}
			
			// カーソル下
			if (canvas_.CheckKeyRepeat(Canvas.CK_DOWN)) 
			{
				// Moving past row n scrolls down one, and scrolling past the last window wraps to
				// the top. With ListMax 10 and n 5, FormY 4 plus StatusY 5 is the last entry, and
				// one more Down returns to entry 0.
				StatusY++;
				if (StatusY > n) 
				{
					StatusY = n;
					FormY++;
					if (FormY > ListMax - n - 1) 
					{
						StatusY = 0;
						FormY = 0;
					}
				}
			}
			
			// x
			if (canvas_.CheckKeyPulse(Canvas.CK_DEL))
			{
				 // The delete key only queues a dialogue line through AddKaiwa; ModeForm is not
				 // changed in this block.
				 AddKaiwa("非常感谢",0,1,14,4,"南瓜商会",-36);
			}
			
			// 決定
			if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
			{
				// The window can have more rows than the list has entries, so Enter on a row past
				// the end does nothing.
				if (FormY + StatusY < ListMax) 
				{
					GoodsIndex = List[FormY + StatusY];
					// If Shikin is less than CallGoodsKaihatu for the chosen goods, nothing is
					// charged; ModeForm moves to 15 with caption 52, and ModeFormBack keeps 53.
					if (Shikin < CallGoodsKaihatu(GoodsIndex)) 
					{
						ModeFormBack = ModeForm;
						ModeForm = 15;
						ModeCaption = 52;
					}
					else
					{
						// CallGoodsKaihatu is called again here rather than stored, so it must
						// give the same value as in the check above; Calcu receives it negated,
						// with 4 as the second argument.
						Calcu(- CallGoodsKaihatu(GoodsIndex), 4);

						// The goods get state 4, the same value that screen 540 toggles with 3,
						// and one unit of ItemKounyuMax is used up.
						GoodsEnabled[GoodsIndex] = 4;
						ItemKounyuMax--;
						
						// 会話文
						// 製作完了後の会話
						wS0 = "是，" + GoodsName[GoodsIndex] + "就这个。|";
						// GoodsKouka picks the effect. Kinds 0 to 3 act on every human with
						// HumanZyumin of at least 0 and HumanEnabled above 0, while kinds 4 and 5
						// raise KaishaData instead. Any other value adds no effect text.
						if (GoodsKouka[GoodsIndex] == 0) 
						{
							for (int i = 0;i < HumanMax;i++ ) 
							{
								if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0 ) 
								{
									// Kind 0 refills HumanKiryokuNow up to HumanKiryokuMax.
									HumanKiryokuNow[i] = HumanKiryokuMax[i];
								}
							}
							wS0 += "这次的制作使得旗下的艺人气力全都回复了";
						}
						else if (GoodsKouka[GoodsIndex] == 1) 
						{
							for (int i = 0;i < HumanMax;i++ ) 
							{
								if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0 ) 
								{
									// Kind 1 raises HumanKiryokuMax by 40 for each qualifying
									// human.
									HumanKiryokuMax[i] += 40;
								}
							}
							wS0 += "这次的制作使得旗下的艺人最大气力提升了4点。";
						}
						else if (GoodsKouka[GoodsIndex] == 2) 
						{
							for (int i = 0;i < HumanMax;i++ ) 
							{
								if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0 ) 
								{
									// Kind 2 adds 5 to HumanYarukiNow for each qualifying human.
									HumanYarukiNow[i] += 5;
								}
							}
							wS0 += "这次的制作使得旗下的艺人动力提升了一些。";
						}
						else if (GoodsKouka[GoodsIndex] == 3) 
						{
							for (int i = 0;i < HumanMax;i++ ) 
							{
								// Kind 3 writes only to humans whose HumanFire is still 0, so
								// existing values are kept; the new value is 1 + Rndm(4).
								if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0 && HumanFire[i] == 0 ) 
								{
									HumanFire[i] = (sbyte)(1 + Rndm(4));
								}
							}
							wS0 += "这次的制作使得旗下的艺人出现了灵气。";
						}
						else if (GoodsKouka[GoodsIndex] == 4) 
						{
							// Kinds 4 and 5 add 20 or 40 to KaishaData, capped at 99. For example,
							// 85 plus 20 gives 105, which is stored as 99.
							KaishaData += 20;
							if (KaishaData > 99) 
							{
								KaishaData = 99;
							}
							wS0 += "这次的制作使得旗下的艺人灵感点数增加了20点。";
						}
						else if (GoodsKouka[GoodsIndex] == 5) 
						{
							KaishaData += 40;
							if (KaishaData > 99) 
							{
								KaishaData = 99;
							}
							wS0 += "这次的制作使得旗下的艺人灵感点数增加了40点。";
						}
						wS0 += "";
						// The finished line goes to AddKaiwa, and KaiwaNextAction is set to 13
						// after it.
						AddKaiwa(wS0,0,1,14,4,"南瓜商会",-36);
						KaiwaNextAction = 13;
					}
				}
			}
			
			return true;
		}
		
		// ＯＰ道具屋人物選択
		if (ModeForm == 540) 
		{
			// カーソル右
			if (canvas_.CheckKeyRepeat(Canvas.CK_RIGHT)) 
			{
				// Screen 540 shows the goods in a single row, and StatusX wraps between 0 and
				// ListMax - 1 in both directions.
				StatusX++;
				if (StatusX > ListMax - 1) 
				{
					StatusX = 0;
				}
			}
			
			// カーソル左
			if (canvas_.CheckKeyRepeat(Canvas.CK_LEFT)) 
			{
				StatusX--;
				if (StatusX < 0) 
				{
					StatusX = ListMax - 1;
				}
			}
			
			// x
			if (canvas_.CheckKeyPulse(Canvas.CK_DEL))
			{
				// DEL returns to screen 53 and also calls LoadForm for it; most other screens here
				// only set ModeForm.
				ModeForm = 53;
				LoadForm(ModeForm);
			}
			
			// 決定
			if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
			{
				// Enter switches the goods between states 4 and 3 and shows screen 15 with caption
				// 100 or 101. State 2 instead opens caption 252 with YesNoX 0, and other states do
				// nothing. StatusX is used as an index into List without a bound check, so ListMax
				// must be at least 1 here.
				GoodsIndex = List[StatusX];
				if (GoodsEnabled[GoodsIndex] == 4) 
				{
					GoodsEnabled[GoodsIndex] = 3;
					ModeFormBack = ModeForm;
					ModeForm = 15;
					ModeCaption = 100;
				}
				else if (GoodsEnabled[GoodsIndex] == 3) 
				{
					GoodsEnabled[GoodsIndex] = 4;
					ModeFormBack = ModeForm;
					ModeForm = 15;
					ModeCaption = 101;
				}
				else if (GoodsEnabled[GoodsIndex] == 2) 
				{
					YesNoX = 0;
					ModeFormBack = ModeForm;
					ModeCaption = 252;
					ModeForm = 15;
				}
			}
			
			return true;
		}
		
		// 経験値上げ
		if (ModeForm == 55) 
		{
			// wA2a is the parameter id for row 0: 9 when lvupFlag is 0, otherwise 2. Rows 1 to 3
			// use ids 10, 4 and 5, and these ids are passed to CallZyuminParaNow.
			int wA2a = 0;
			if (lvupFlag == 0) 
			{
				wA2a = 9;
			}
			else
			{
				wA2a = 2;
			}

			int[] wA0 = new int[]{wA2a, 10, 4, 5};
			// scrollValue_ is reset on every frame while this screen is active.
			scrollValue_ = 0;
			
			// Rows 0 to 3 are parameters and row 4 is the confirm row, so left and right only act
			// on rows 0 to 3.
			if (StatusY < 4)
			{
				// カーソル右
				if (canvas_.CheckKeyRepeat(Canvas.CK_RIGHT)) 
				{
					// Right moves one point from the BandUpParaMax pool into this row's
					// BandUpParaNow. This happens only while the pool is positive and the current
					// value plus the points already added is below 999. Example: at 997 with 1
					// added, the sum 998 allows one more point, giving 999, and after that Right
					// stops.
					if (CallZyuminParaNow(ZyuminIndex , wA0[StatusY]) + BandUpParaNow[StatusY] < 999 && BandUpParaMax > 0) 
					{
						BandUpParaMax--;
						BandUpParaNow[StatusY]++;
					}
				}
				
				// カーソル左
				if (canvas_.CheckKeyRepeat(Canvas.CK_LEFT))
				{
					// Left returns a point to the pool, so BandUpParaMax plus all BandUpParaNow
					// entries stays constant.
					if (BandUpParaNow[StatusY] > 0)
					{
						BandUpParaNow[StatusY]--;
						BandUpParaMax++;
					}
				}
				
			}
			
			// カーソル上
			if (canvas_.CheckKeyRepeat(Canvas.CK_UP)) 
			{
				// Up and down wrap over the five rows 0 to 4.
				StatusY--;
				if (StatusY < 0) 
				{
					StatusY = 4;
				}
			}
			
			// カーソル下
			if (canvas_.CheckKeyRepeat(Canvas.CK_DOWN)) 
			{
				StatusY++;
				if (StatusY > 4) 
				{
					StatusY = 0;
				}
			}
			
			// 決定
			if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
			{
				// Enter on a parameter row jumps to the confirm row. On the confirm row, unspent
				// points lead to screen 15 with caption 201 and YesNoX 1. With no points left,
				// lvupFlag chooses between CallBandLevelEnd and CallUnitLevelEnd.
				if (StatusY < 4)
				{
					StatusY = 4;
				}
				else if (StatusY == 4)
				{
					if (BandUpParaMax > 0)
					{
						YesNoX = 1;
						ModeFormBack = ModeForm;
						ModeForm = 15;
						ModeCaption = 201;
					}
					else if (lvupFlag == 0)
					{
						CallBandLevelEnd();
					}
					else
					{
						CallUnitLevelEnd();
					}
				}
			}
			
			return true;
		}

		// ＯＰ宣伝活動選択
		if (ModeForm == 56) 
		{
			// カーソル上
			if (canvas_.CheckKeyRepeat(Canvas.CK_UP)) 
			{
				// Screen 56 scrolls the same way as screen 53, but its last row is fixed at 5,
				// giving six visible rows.
				StatusY--;
				if (StatusY < 0) 
				{
					StatusY = 0;
					FormY--;
					if (FormY < 0) 
					{
						StatusY = 5;
						FormY = ListMax - 5 -1;
						if (FormY < 0) 
						{
							FormY = 0;
						}
					}
				}
			}
			
			// カーソル下
			if (canvas_.CheckKeyRepeat(Canvas.CK_DOWN)) 
			{
				StatusY++;
				if (StatusY > 5) 
				{
					StatusY = 5;
					FormY++;
					if (FormY > ListMax - 5 - 1) 
					{
						StatusY = 0;
						FormY = 0;
					}
				}
			}
			
			// 決定
			if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
			{
				// SendenIndex keeps the chosen entry. When Shikin covers SendenHiyou, that amount
				// is charged through Calcu with 4; otherwise screen 15 opens with caption 52.
				if (FormY + StatusY < ListMax) 
				{
					SendenIndex = List[FormY + StatusY];
					if (Shikin < SendenHiyou[SendenIndex]) 
					{
						ModeFormBack = ModeForm;
						ModeForm = 15;
						ModeCaption = 52;
					}
					else
					{
						Calcu(- SendenHiyou[SendenIndex],4);
					}
				}
			}
			
			return true;
		}
		
		// 人材派遣
		if (ModeForm == 57) 
		{
			// カーソル上
			if (canvas_.CheckKeyRepeat(Canvas.CK_UP)) 
			{
				// Three rows wrap from 0 to 2. Enter copies the row to StatusX, resets StatusY and
				// moves to screen 51.
				StatusY--;
				if (StatusY < 0) 
				{
					StatusY = 2;
				}
			}
			
			// カーソル下
			if (canvas_.CheckKeyRepeat(Canvas.CK_DOWN)) 
			{
				StatusY++;
				if (StatusY > 2) 
				{
					StatusY = 0;
				}
			}

			// 決定
			if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
			{
				StatusX = StatusY;
				StatusY = 0;
				ModeForm = 51;
			}

			return true;
		}
		
		// ＯＰ組合名変更
		if (ModeForm == 75)
		{
			// wA2 is the slot count and the modulus for UnitStatusX, so StatusMax must return a
			// positive value or the % below throws.
			int wA2 = StatusMax(4,4,0);
			
			if (canvas_.CheckKeyRepeat(Canvas.CK_LEFT))
			{
				// Adding wA2 before the % keeps the result non-negative. With wA2 4 and
				// UnitStatusX 0, Left gives (-1 + 4) % 4 = 3.
				UnitStatusX = ((UnitStatusX - 1) + wA2) % wA2;
			}
			if (canvas_.CheckKeyRepeat(Canvas.CK_RIGHT))
			{
				UnitStatusX = (UnitStatusX + 1) % wA2;
			} 
			
			if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
			{
				// Screen 77 sets ButtonFlag_ on Enter. While it is set, the next Enter here only
				// clears it.
				if (!ButtonFlag_) 
				{
					StatusY = 0;
					// When the member in the chosen slot passes UnitCheck, FormX is set to that
					// member's position among the first ZyuminRetirementMax entries of List, and
					// the last match wins. Screen 77 then opens with EventModoriForm 75, so DEL
					// there returns here.
					if (UnitCheck(UnitZyumin[HumanIndex][UnitStatusX]) != -1) 
					{
						for (int i = 0; i < ZyuminRetirementMax;i++ )
						{
							if (UnitZyumin[HumanIndex][UnitStatusX] == List[i])
							{
								FormX = i;
							}
						}
						ModeForm = 77;
						EventModoriForm = 75;
						UnitStatusFlag = 1;
						StatusX = 1;
					}
					else
					{
						// If ListMax is 0 or less, a message is queued and false is returned. The
						// note is appended once for each retired entry whose ZyuminEnabled is 4. A
						// non-empty list opens the picker on screen 76.
						wS0 = "没有一名能够加入组合的艺人";
						if (ListMax <= 0)
						{
							for (int i = 0; i < ZyuminRetirementMax;i++)
							{
								if (ZyuminEnabled[ZyuminRetirement[i]] == 4)
								{
									wS0 += "/现在退职的艺人已经加入乐队了，如果想要加入组合，就必须要让其从乐队中离开。";
								}
							}
							AddKaiwa(wS0,ModeForm);
							ButtonFlag_ = false;
							return false;
						}
						else
						{
							ModeForm = 76;
						}
					}
				}
				ButtonFlag_ = false;
			}

			// Button 3 prepares caption 257 with YesNoX 1. The first time, HelpTalk[16] is set and
			// a help line is queued instead of switching to screen 15.
			if (canvas_.CheckKeyPulse(INPUT_BUTTON3))
			{
				YesNoX = 1;
				ModeFormBack = ModeForm;
				ModeCaption = 257;
				if (HelpTalk[16] == 0)
				{
					 HelpTalk[16] = 1;
					 AddKaiwa("在这里可以更改组合的名字",15);
				}
				else
				{
					ModeForm = 15;
				}
			}
			return true;
		}
		
		// ＯＰ組合擬定り
		if (ModeForm == 76) 
		{
			// カーソル右
			if (canvas_.CheckKeyRepeat(Canvas.CK_RIGHT)) 
			{
				// Screen 76 shows the list in pages of six, and FormX is the page number, wrapping
				// over 0 to (ListMax - 1) / 6. With ListMax 13, the pages are 0, 1 and 2.
				FormX++;
				if (FormX > (ListMax - 1) / 6) 
				{
					FormX = 0;
				}
			}
			
			// カーソル左
			if (canvas_.CheckKeyRepeat(Canvas.CK_LEFT)) 
			{
				FormX--;
				if (FormX < 0) 
				{
					FormX = (ListMax - 1) / 6;
				}
			}

			// StatusY is the row within the page, from 0 to 5, and wraps with the same modulo
			// method as screen 75.
			int wA2 = 6;

			// カーソル上
			if (canvas_.CheckKeyRepeat(Canvas.CK_UP)) 
			{
				StatusY = ((StatusY - 1) + wA2) % wA2;
			} 
			
			// カーソル下
			if (canvas_.CheckKeyRepeat(Canvas.CK_DOWN)) 
			{
				StatusY = (StatusY + 1) % wA2;
			} 
			
			// 戻る
			if (canvas_.CheckKeyPulse(Canvas.CK_DEL))
			{
				// DEL returns to screen 75 and resets the cursor, scroll and select fields.
				ModeForm = 75;
				StatusY = 0;
				StatusX = 0;
				scrollValue_ = 0;
				select_ = 0;
			}
			
			if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
			{
				// The flat index is FormX * 6 + StatusY. Page 2, row 1 gives 13, which is past the
				// end when ListMax is 13, so Enter returns false and changes nothing.
				if (FormX * wA2 + StatusY >= ListMax)
				{
					return false;
				}
				// On screen 77, FormX holds the flat index; DEL there splits it back into page and
				// row.
				FormX = FormX * wA2 + StatusY;
				TalentStatusY = StatusY;
				EventModoriForm = 76;
				ModeForm = 77;
				StatusX = 1;
			}
			
			return true;
		}
		
		// ＯＰ組合登録
		if (ModeForm == 77) 
		{
			// カーソル右
			if (canvas_.CheckKeyRepeat(Canvas.CK_RIGHT)) 
			{
				// On screen 77, FormX is a flat list index that wraps over ListMax, so ListMax
				// must be positive for the % to work.
				FormX = (FormX + 1) % (ListMax);
			}
			
			// カーソル左
			if (canvas_.CheckKeyRepeat(Canvas.CK_LEFT)) 
			{
				FormX = ((FormX - 1) + (ListMax)) % ListMax;
			}
			
			// カーソル上
			if (canvas_.CheckKeyRepeat(Canvas.CK_UP)) 
			{
				FormY--;
				if (FormY < 0) 
				{
					FormY = 0;
				}
			}
			
			// カーソル下
			if (canvas_.CheckKeyRepeat(Canvas.CK_DOWN)) 
			{
				FormY++;
				// FormY is clamped, not wrapped, to the range 0 to 2 + SyogoListMax / 6.
				if (FormY > 2 + SyogoListMax / 6) 
				{
					FormY = 2 + SyogoListMax / 6;
				}
			}

			// 戻る
			if (canvas_.CheckKeyPulse(Canvas.CK_DEL))
			{
				// DEL returns to whichever screen opened this one, either 75 or 76. It turns the
				// flat index back into row FormX % 6 and page FormX / 6; for example, 13 gives row
				// 1 of page 2.
				ModeForm = EventModoriForm;
				StatusY = FormX % 6;
				scrollValue_ = 0;
				select_ = 0;
				FormX /= 6;
			}

			// 決定
			if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
			{
				// wA3 is UnitCheck's result for ZyuminIndex and is used as a slot index. If the
				// chosen slot already holds ZyuminIndex, slot wA3 is cleared. If wA3 is above -1,
				// that slot is cleared and ZyuminIndex is put in the chosen slot. Otherwise
				// ZyuminIndex is simply placed in the chosen slot.
				int wA3 = UnitCheck(ZyuminIndex);
				ButtonFlag_ = true;
				if (UnitZyumin[HumanIndex][UnitStatusX] == ZyuminIndex)
				{
				    UnitZyumin[HumanIndex][wA3] = -1;
				}
				else if (wA3 > -1 )
				{
					UnitZyumin[HumanIndex][wA3] = -1;
					UnitZyumin[HumanIndex][UnitStatusX] = ZyuminIndex;
				}
				else
				{ 
				    UnitZyumin[HumanIndex][UnitStatusX] = ZyuminIndex;
				}
				// Control goes back to screen 75 with ButtonFlag_ still true, so the next Enter
				// there is absorbed.
				ModeForm = 75;
				StatusY = FormX % 6;
				scrollValue_ = 0;
				StatusX = 0;
				select_ = 0;
				FormX = 0;
				ButtonFlag = false;
			}
			return true;
		}
		
		// 支社情報
		if (ModeForm == 59) 
		{
			// 戻る
			if (canvas_.CheckKeyPulse(Canvas.CK_DEL))
			{
				// Screen 59 only waits for DEL, which leads to screen 13.
				ModeForm = 13;
			}

			return true;
		}


		// 保護者への挨拶
		if (ModeForm == 60) 
		{

			if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
			{
				// Enter acts only while FormUnload is 1, and then queues the closing line.
				if (FormUnload == 1) 
				{
					wS0 = "今后还请多多指教了。";
					AddKaiwa(wS0,0);
				}
			}

			return true;
		}
		
		
		
		// ＯＰ照明灵气的开发
		if (ModeForm == 61)
		{
			// [看板制作ページ]
			if (FormPageNow == 0)
			{
				// カーソル左右
				if (canvas_.CheckKeyRepeat(Canvas.CK_RIGHT) || canvas_.CheckKeyRepeat(Canvas.CK_LEFT) ) 
				{
					// Page 0 is a two-choice prompt, and either arrow key toggles StatusX between
					// 0 and 1.
					StatusX++;
					StatusX %= 2;
				}

				// 決定
				if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
				{
				    if (StatusX == 0) // はい
				    {
				        // Choice 0 requires a non-zero KaishaData and Shikin of at least
				        // ChosenHiyou. ChosenData then starts at 20, or at KaishaData when that is
				        // smaller, and page 1 opens with StatusX 1. Choice 1 goes to ModeForm 0.
				        if (KaishaData == 0) 
				        {
					           AddKaiwa("没有灵感",ModeForm);
        
				        }
				        else if (Shikin < ChosenHiyou) 
				        {
					           AddKaiwa("资金不足",ModeForm);
			
				        }
				        else 
				        {
						    // スタート
						    ChosenData = 20;
						    if (ChosenData > KaishaData)
						    {
						    	ChosenData = KaishaData;
						    }
						    StatusX = 1;
				            FormPageNow = 1;
				        }
				    }
				    else //いいえ
				    {
				        ModeForm = 0;
				    }
				}
			}
            else if (FormPageNow == 1)
            {
				// カーソル右
				if(canvas_.CheckKeyRepeat(Canvas.CK_RIGHT))
				{
					// On page 1, StatusX sets the step size: 0 for 1, 1 for 10 and 2 for 100.
					// Right lowers StatusX and Left raises it, and both wrap over 0 to 2.
					StatusX--;
					if (StatusX < 0)
					{
						StatusX = 2;
					}
				}
				// カーソル左
				if(canvas_.CheckKeyRepeat(Canvas.CK_LEFT)) 
				{
					StatusX++;
					if (StatusX > 2)
					{
						StatusX = 0;
					}
				}
				// DEL returns to page 0 only while ChosenTime is still 0.
				if (canvas_.CheckKeyPulse(Canvas.CK_DEL) && ChosenTime == 0 ) 
				{
					StatusX = 0;
					FormPageNow = 0;
				}

				// カーソル上下
				if(canvas_.CheckKeyRepeat(Canvas.CK_UP))
				{
					    if (StatusX == 0)
					    {
						    ChosenData++;
					    }
					    else if (StatusX == 1)
					    {
						    ChosenData += 10;
					    }
					    else if (StatusX == 2)
					    {
						    ChosenData += 100;
					    }
				}

				if (canvas_.CheckKeyRepeat(Canvas.CK_DOWN)) 
				{
					    if (StatusX == 0)
					    {
						    ChosenData--;
					    }
					    else if (StatusX == 1)
					    {
						    ChosenData -= 10;
					    }
					    else if (StatusX == 2)
					    {
						    ChosenData -= 100;
					    }
				}
				// ChosenData is clamped to 1 through KaishaData on every frame. The upper clamp
				// runs first, so when KaishaData is below 1, ChosenData ends at 1.
				if (ChosenData > KaishaData)
				{
					ChosenData = KaishaData;
				}
				if (ChosenData < 1)
				{
					ChosenData = 1;
				}

				// 決定
				if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
				{
					// With ChosenTime 0, Enter spends ChosenHiyou through Calcu and takes
					// ChosenData from KaishaData. It then rolls the success flag and ChosenPoint
					// and sets ChosenTime to 1. A later Enter, once FormUnload is 1, resets
					// ChosenTime and leaves to ModeForm 0.
					if (ChosenTime == 0) 
					{
					    Calcu(- ChosenHiyou,6);
                        KaishaData -= ChosenData;
					    // The -5 + Rndm(11) shift is added to the ChosenSuccessPer field itself,
					    // so it carries over to later runs.
					    ChosenSuccessPer += - 5 + Rndm(11);
						if(Rndm(100) < ChosenSuccessPer)
						{
							ChosenSuccessOK = 1;
						}
						else
						{
							ChosenSuccessOK = 0;
						}
						// Points gain ChosenData / 2, up to 20 once ChosenData reaches 40, plus -5
						// + Rndm(11). When Rndm(5) returns 0, the total is then multiplied by 130
						// / 100 in integer math. Example: from 0 with ChosenData 30, the gain is
						// 15; noise of +2 gives 17, and the boost gives 17 * 130 / 100 = 22.
						if (ChosenData >= 40 ) 
						{
							ChosenPoint += 20;
						}
						else
						{
							ChosenPoint += ChosenData / 2;
						}
						ChosenPoint += - 5 + Rndm(11);
						if (Rndm(5) == 0 ) 
						{
							ChosenPoint = ChosenPoint * 130 / 100;
						}
						// A total below 12 is replaced by 11 + Rndm(6). A failed roll with a total
						// of 18 or more is replaced by 18 + Rndm(5).
						if (ChosenPoint < 12) 
						{
							ChosenPoint = 11 + Rndm(6);
						}
						if (ChosenSuccessOK == 0 && ChosenPoint >= 18 )
						{
							ChosenPoint = 18 + Rndm(5);
						}
						ChosenTime = 1;
						// A ModeFormZenkai of -1 differs from ModeForm, so the default type's
						// _draw calls DrawAllForms on its next pass.
						ModeFormZenkai = -1;
					}
					else 
					{
						if (FormUnload == 1)
						{
							FormUnload = 0;
							ChosenTime = 0;
							ModeForm = 0;
						}
					}
				}
            }
            return true;
        }
        // ＯＰ考え中
        if (ModeForm == 62) 
        {
	        // ＣＤ制作会話表示
	        // 決定
	        if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
	        {
	            // Once FormUnload is 1, Enter leaves to ModeForm 0; in SceneMode 8 it also calls
	            // StartZyusyo with RecordIndex.
	            if (FormUnload == 1)
	            {
		            FormUnload = 0;
		            ModeForm = 0;

		            if (SceneMode == 8 )
		            {
		                StartZyusyo(RecordIndex);
		            }
			
	            }
	        }
            return true;
        }
        // ＣＤ制作完了会話表示
        if (ModeForm == 63) 
        {
	        if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
	        {
		        // Screen 63 queues the closing line on each Enter and does not change ModeForm
		        // itself.
		        wS0 = "继续以刷新最高销售纪录为目标努力制作CD吧!!";
		        AddKaiwa(wS0,0);
	        }     
             return true;
        }
        // ＯＰＣＤ制作目標を設定
        if (ModeForm == 64) 
        {
			// ＯＰＣＤ制作_小目标
			
			// カーソル上
			if (canvas_.CheckKeyRepeat(Canvas.CK_UP)) 
			{
				// Screen 64 shows a grid of three rows by two columns per page, and StatusY wraps
				// from 0 to 2.
				StatusY--;
				if (StatusY < 0) 
				{
					StatusY = 2;
				}
			}
			
			// カーソル下
			if (canvas_.CheckKeyRepeat(Canvas.CK_DOWN)) 
			{
				StatusY++;
				if (StatusY > 2) 
				{
					StatusY = 0;
				}
			}
			
			// カーソル右
			if (canvas_.CheckKeyRepeat(Canvas.CK_RIGHT)) 
			{
				// Moving right past column 1 goes to the next page, wrapping to page 0 after page
				// (ZyuminAllListMax - 1) / 6. Moving left past column 0 goes to column 1 of the
				// previous page.
				StatusX++;
				if (StatusX > 1) 
				{
					FormX++;
					if (FormX > (ZyuminAllListMax - 1) / 6) 
					{
						FormX = 0;
					}
					StatusX = 0;
				}
			}
			
			// カーソル左
			if (canvas_.CheckKeyRepeat(Canvas.CK_LEFT)) 
			{
				StatusX--;
				if (StatusX < 0) 
				{
					FormX--;
					if (FormX < 0) 
					{
						FormX = (ZyuminAllListMax - 1) / 6;
					}
					StatusX = 1;
				}
			}

			// 決定
			if (canvas_.CheckKeyPulse(Canvas.CK_ENTER))
			{
				// The flat index is FormX * 6 + StatusY * 2 + StatusX; for example, page 1, row 2,
				// column 1 gives 6 + 4 + 1 = 11.
				wA1 = FormX * 6 + StatusY * 2 + StatusX;
				if (wA1 < ZyuminAllListMax) 
				{
					// Only entries with ZyuminEnabled 3, 4 or 5 and ZyuminSyurui 0 or 2 are
					// accepted. The current screen is saved with SaveForm before GotoForm opens
					// screen 38.
					if (ZyuminEnabled[ZyuminAllList[wA1]] == 3 || ZyuminEnabled[ZyuminAllList[wA1]] == 4 || ZyuminEnabled[ZyuminAllList[wA1]] == 5) 
					{
						if (ZyuminSyurui[ZyuminAllList[wA1]] == 0 || ZyuminSyurui[ZyuminAllList[wA1]] == 2) 
						{
							SaveForm(ModeForm);
							GotoForm(ModeForm = 38);
							// StatusX becomes the entry's position in ZyuminList; the last match
							// wins, and StatusX is left as it was if there is no match.
							for(int i = 0;i < ZyuminListMax;i++) 
							{
								if (ZyuminList[i] == ZyuminAllList[wA1]) 
								{
									StatusX = i;
								}
							}
						}
					}
				}
			}

			return true;
		}

		// ＯＰ看板制作_危険
		// 挑戦をやめる
		if (ModeForm == 91) 
		{
			// カーソル上下
			if (canvas_.CheckKeyRepeat(Canvas.CK_UP) || canvas_.CheckKeyRepeat(Canvas.CK_DOWN) ) 
			{
				// Screen 91 toggles StatusY with up or down and StatusX with left or right. DEL
				// leaves to ModeForm 0 with StatusY set to 1.
				StatusY++;
				StatusY %= 2;
			}
			
			// カーソル左右
			if (canvas_.CheckKeyRepeat(Canvas.CK_LEFT) || canvas_.CheckKeyRepeat(Canvas.CK_RIGHT) ) 
			{
				StatusX++;
				StatusX %= 2;
			}

			// 戻る
			if (canvas_.CheckKeyPulse(Canvas.CK_DEL))
			{
				ModeForm = 0;
				StatusY = 1;
			}

			return true;
		}
		// Any other ModeForm value reaches this line and also returns true.
		return true;
	}
}
}
