/*
 * Static drawing and setup helpers shared by the form screens: fan-popularity panels for a
 * resident and for a goods item, form-mode switching with per-mode cursor save and restore,
 * song-title generation, and list builders for the title and goods forms. The popularity grids
 * index every table as [w % 4][w / 4], so w = 0..7 walks four age rows for the male column, then
 * the same rows for the female column. During a result screen (TMode 1), FormTime drives the
 * animation. Up to 40 the pending change NinkiHenka flashes above each cell; after 40 the new
 * totals slide into clipped strips. StartZyusyo and StartLive reset the shared crowd and performer
 * arrays, then switch MainMode, so the per-frame code reads only freshly initialised state.
 */
using System.Collections.Generic ;

using bririlin.unity.ui ;
using bririlin.unity.util ;
using bririlin.unity.form ;
using java.lang ;
using java.util ;

namespace form
{
	public partial class MyFormBase : FormBase
	{

		/// <summary>
		/// Draws a resident's fan panel: the header total, a year-on-year or change line, and eight
		/// bar cells. TMode 1 is the animated after-change view, and FormUnload 1 means the changes
		/// are counted into the displayed values.
		/// </summary>
		public static void  DrawNinki(Graphics g, int TMode, int TZyumin)
		{
			int w;
			int rate;
			
			DrawBox(g, NEWS_FAN2, 85, 219, 195);
			g.SetColor(FALL_TIME, 100, 200);
			if (TMode == 0)
			{
				g.DrawString(ZyuminName[TZyumin] + "的粉丝", 32f, 71f);
			}
			else
			{
				g.DrawString(ZyuminName[TZyumin] + "的粉丝", 32f, 71f);
			}
			g.DrawString("合计", 148f, 71f);
			
			int ninki = 0;
			int ninkiHenkaSum = 0;
			// Sums the eight cells. ninkiHenkaSum always includes the pending changes, while ninki
			// adds them only when FormUnload is 1 in TMode 1.
			for (w = 0; w < 8; w++)
			{
				ninkiHenkaSum += NinkiHenka[w % 4][w / 4];
				
				if (FormUnload == 1 && TMode == 1)
				{
					ninki += ZyuminNinki[TZyumin][w % 4][w / 4] + NinkiHenka[w % 4][w / 4];
				}
				else
				{
					ninki += ZyuminNinki[TZyumin][w % 4][w / 4];
				}
			}
			DrawYen(g, 208, 72, ninki, 0, 1);
			
			// The growth line is drawn only when ZyuminEnabled is 3 for this resident.
			if (ZyuminEnabled[TZyumin] == 3)
			{
				int human = ZyuminHuman[TZyumin];
				if (TMode == 0)
				{
					g.SetColor(FALL_TIME, 100, 200);
					g.DrawString("从去年开始整体的增长", 32f, 199f);
					rate = 0;
					// Growth is a percent against last year's figure. For example, ninki 1200
					// against 1000 gives 20, and 900 gives -10. A zero past value leaves rate at
					// 0, which reaches the branch that prints the plain total.
					if (HumanKakoNinki[human] > 0)
					{
						rate = ninki * 100 / HumanKakoNinki[human] - 100;
					}
					if (rate > 0 && HumanKakoNinki[human] > 0)
					{
						DrawYen(g, 198, 200, rate, 2, 1, 2);
						g.DrawImage(imgNum, 199f, 201f, 109, 55, 9, 9);
					}
					else if (rate < 0 && HumanKakoNinki[human] > 0)
					{
						DrawYen(g, 198, 200, rate, 2, 1, 1);
						g.DrawImage(imgNum, 199f, 201f, 109, 45, 9, 9);
					}
					else if (rate == 0)
					{
						if (HumanKakoNinki[human] == 0)
						{
							DrawYen(g, 208, 200, ninki, 2, 1, 0);
						}
						else
						{
							g.DrawString("相同", 204f, 199f, 4);
						}
					}
				}
				else
				{
					g.SetColor(FALL_TIME, 100, 200);
					g.DrawString("合计的变化", 92f, 199f);
					// The total change appears only after the 40-tick flashing phase. Positive
					// values slide upward from NEWS_FAN3 pixels below and negative ones slide down
					// from 18 above, reaching 0 at FormTime 40+NEWS_FAN3 and 58. The 12-pixel clip
					// hides the part outside the strip.
					if (FormTime > 40)
					{
						int n = 0;
						g.SetClip(0f, 200f, 240f, 12f);
						if (ninkiHenkaSum > 0)
						{
							n = NEWS_FAN3 - (FormTime - 40);
							if (n < 0)
							{
								n = 0;
							}
							DrawYen(g, 198, 200 + n, ninkiHenkaSum, 2, 1, 2);
						}
						else if (ninkiHenkaSum < 0)
						{
							n = -18 + (FormTime - 40);
							if (n > 0)
							{
								n = 0;
							}
							DrawYen(g, 198, 200 + n, -ninkiHenkaSum, 2, 1, 1);
						}
						else
						{
							DrawYen(g, 198, 200 + n, ninkiHenkaSum, 2, 1, 0);
						}
						g.ClearClip();
					}
				}
			}
			
			// The column header art is clipped to the 19-pixel band at y 90.
			g.SetClip(0f, 90f, 240f, 19f);
			g.DrawImage(imgIrai, 80f, 90f, 160, 30, NEWS_SERVICE, NEWS_FAN4);
			g.DrawImage(imgIrai, 148f, 90f, 180, 30, NEWS_SERVICE, NEWS_FAN4);
			g.ClearClip();
			
			g.SetColor(FALL_TIME, 100, 200);
			g.DrawString("男性", 109f, 96f);
			g.SetColor(255, 100, 100);
			g.DrawString("女性", 177f, 96f);
			
			g.SetColor(FALL_TIME, 100, 200);
			g.DrawString("孩子", 32f, 117f);
			g.DrawString("年轻人", 32f, 135f);
			g.DrawString("中年", 32f, 153f);
			g.DrawString("年长", 32f, 171f);
			
			for (w = 0; w < 8; w++)
			{
				int FanPoint = 0;
				
				// In the first 40 ticks only the change itself is shown, and only inside the two
				// FormTime windows, so it blinks on, off and on again. Cells with no change draw
				// nothing here.
				if (FormTime <= 40 && TMode == 1)
				{
					if (NinkiHenka[w % 4][w / 4] != 0)
					{
						if (FormTime >= 6 && FormTime <= NEWS_100MAN || FormTime >= NEWS_SIGNNAGE && FormTime <= 40)
						{
							if (NinkiHenka[w % 4][w / 4] > 0)
							{
								DrawYen(g, 98 + (w / 4) * 68, 128 + NEWS_FAN3 * (w % 4) - 10, NinkiHenka[w % 4][w / 4], 2, 1, 2);
							}
							else if (NinkiHenka[w % 4][w / 4] < 0)
							{
								DrawYen(g, 98 + (w / 4) * 68, 128 + NEWS_FAN3 * (w % 4) - 10, NinkiHenka[w % 4][w / 4], 2, 1, 1);
							}
						}
					}
				}
				else
				{
					// After the flashing phase, the cell's new value (old plus change) slides in
					// from below when it rose and from above when it fell. An unchanged cell is
					// drawn in place with n left at 0.
					int n = 0;
					g.SetClip(0f, (float)(128 + NEWS_FAN3 * (w % 4) - 10), 240f, 12f);
					if (NinkiHenka[w % 4][w / 4] > 0)
					{
						n = NEWS_FAN3 - (FormTime - 40);
						if (n < 0)
						{
							n = 0;
						}
						DrawYen(g, 98 + (w / 4) * 68, 128 + NEWS_FAN3 * (w % 4) - 10 + n, ZyuminNinki[TZyumin][w % 4][w / 4] + NinkiHenka[w % 4][w / 4], 0, 1, 2);
					}
					else if (NinkiHenka[w % 4][w / 4] < 0)
					{
						n = -18 + (FormTime - 40);
						if (n > 0)
						{
							n = 0;
						}
						DrawYen(g, 98 + (w / 4) * 68, 128 + NEWS_FAN3 * (w % 4) - 10 + n, -(ZyuminNinki[TZyumin][w % 4][w / 4] + NinkiHenka[w % 4][w / 4]), 0, 1, 1);
					}
					else
					{
						DrawYen(g, 98 + (w / 4) * 68, 128 + NEWS_FAN3 * (w % 4) - 10 + n, ZyuminNinki[TZyumin][w % 4][w / 4] + NinkiHenka[w % 4][w / 4], 0, 1, 0);
					}
					g.ClearClip();
				}
				
				if (FormUnload == 1 && TMode == 1)
				{
					FanPoint = ZyuminNinki[TZyumin][w % 4][w / 4] + NinkiHenka[w % 4][w / 4];
				}
				else
				{
					FanPoint = ZyuminNinki[TZyumin][w % 4][w / 4];
				}
				
				// The bar width is piecewise, with a steeper first segment. For example, FanPoint
				// 400 gives NEWS_KUTIPAKU + 3, and 999 gives 30 + 8 = 38. A positive value that
				// rounds down to 0 is forced to 1 so any fan shows.
				int barWidth = 0;
				if (FanPoint < 300)
				{
					barWidth = NEWS_KUTIPAKU * FanPoint / 300;
				}
				else if (FanPoint < 500)
				{
					barWidth = NEWS_KUTIPAKU + 6 * (FanPoint - 300) / 200;
				}
				else
				{
					barWidth = 30 + 8 * (FanPoint - 500) / 499;
				}
				if (barWidth == 0 && FanPoint > 0)
				{
					barWidth = 1;
				}
				if (barWidth > 0)
				{
					// The same source column is drawn twice from different rows, and then a
					// 1-pixel end cap is placed at x + barWidth.
					g.DrawImage(imgProcess, (float)(101 + (w / 4) * 68), (float)(128 + NEWS_FAN3 * (w % 4) - 8), 0, 10, barWidth, 8);
					g.DrawImage(imgProcess, (float)(101 + (w / 4) * 68), (float)(128 + NEWS_FAN3 * (w % 4) - 8), 0, NEWS_FAN3, barWidth, 8);
					g.DrawImage(imgProcess, (float)(101 + (w / 4) * 68 + barWidth), (float)(128 + NEWS_FAN3 * (w % 4) - 8), 0, 10, 1, 8);
				}
				
				// Once the slide has finished plus 5 ticks, this draws an indicator whose height
				// alternates between 0 and 3 every 8 ticks, which makes it blink.
				if (TMode == 1 && NEWS_FAN3 - (FormTime - 40) < -5)
				{
					g.DrawImage(imgMain, 212f, 206f, FALL_TIME, 0, 6, 3 * (FormTime / 8 % 2));
				}
			}
		}
		
		/// <summary>
		/// Returns a goods item's summed popularity over the eight cells, using the same FormUnload
		/// rule as the panels. TMode 2 instead returns only the summed pending change.
		/// </summary>
		public static int GoodsNinkiSum(int TMode, int TGoods)
		{
			int w;
			int ninki = 0;
			int ninkiHenkaSum = 0;
			for (w = 0; w < 8; w++)
			{
				ninkiHenkaSum += NinkiHenka[w % 4][w / 4];
				
				if(FormUnload == 1 && TMode == 1){
					ninki += GoodsNinki[ TGoods ][ w % 4 ][ w / 4 ] + NinkiHenka[ w % 4 ][ w / 4 ];
				}else{
					ninki += GoodsNinki[ TGoods ][ w % 4 ][ w / 4 ];
				}
			}
			
			if (TMode == 2)
			{
				ninki = ninkiHenkaSum;
			}
			return ninki;
		}
		
		
		/// <summary>
		/// Goods version of the popularity panel. The frame and change line appear only in TMode 1,
		/// and the title row moves from y 71 to 64 otherwise. The cells use DrawProcess bars
		/// against a maximum of 100, and the numbers are shifted right by NEWS_FAN4.
		/// </summary>
		public static void  DrawGoodsNinki(Graphics g, int TMode, int TGoods)
		{
			int w;
			if (TMode == 1)
			{
				DrawBox(g, NEWS_FAN2, 85, 219, 195);
			}
			g.SetColor(FALL_TIME, 100, 200);
			
			int titleY = 0;

			if (TMode == 1)
			{
				titleY = 71;
			}
			else
			{
				titleY = 64;
			}
			
			g.DrawString("人气合计", 128f, (float)titleY);
			
			int ninki = 0;
			int ninkiHenkaSum = 0;
			for (w = 0; w < 8; w++)
			{
				ninkiHenkaSum += NinkiHenka[w % 4][w / 4];
				
				if (FormUnload == 1 && TMode == 1)
				{
					ninki += GoodsNinki[TGoods][w % 4][w / 4] + NinkiHenka[w % 4][w / 4];
				}
				else
				{
					ninki += GoodsNinki[TGoods][w % 4][w / 4];
				}
			}
			DrawYen(g, 208, titleY + 1, ninki, 0, 1);
			
			if (TMode == 1)
			{
				g.SetColor(FALL_TIME, 100, 200);
				g.DrawString("合计的变化", 92f, 199f);
				g.SetClip(0f, 200f, 240f, 12f);
				// Unlike the resident panel, this line always slides up from below and is drawn
				// without a colour style.
				int n = NEWS_FAN3 - (FormTime - 40);
				if (n < 0)
				{
					n = 0;
				}
				DrawYen(g, 198, 200 + n, ninkiHenkaSum, 2, 1, 0);
				g.ClearClip();
			}
			
			g.SetClip(0f, 90f, 240f, 19f);
			g.DrawImage(imgIrai, 80f, 90f, 160, 30, NEWS_SERVICE, NEWS_FAN4);
			g.DrawImage(imgIrai, 148f, 90f, 180, 30, NEWS_SERVICE, NEWS_FAN4);
			g.ClearClip();
		
			g.SetColor(FALL_TIME, 100, 200);
			g.DrawString("男性", 109f, 96f);
			g.SetColor(255, 100, 100);
			g.DrawString("女性", 177f, 96f);
			
			g.SetColor(FALL_TIME, 100, 200);
			g.DrawString("孩子", 32f, 117f);
			g.DrawString("年轻人", 32f, 135f);
			g.DrawString("中年", 32f, 153f);
			g.DrawString("年长", 32f, 171f);
			
			for (w = 0; w < 8; w++)
			{
				int FanPoint = 0;
				
				if (FormUnload == 1 && TMode == 1)
				{
					FanPoint = GoodsNinki[TGoods][w % 4][w / 4] + NinkiHenka[w % 4][w / 4];
				}
				else
				{
					FanPoint = GoodsNinki[TGoods][w % 4][w / 4];
				}
				
				// The bar is drawn before the numbers so the sliding values overlay it.
				DrawProcess(g, 65 + (w / 4) * 68 + NEWS_FAN4, 120 + NEWS_FAN3 * (w % 4), 50, FanPoint, 100, 6);
				
				if (FormTime <= 40 && TMode == 1)
				{
					if (NinkiHenka[w % 4][w / 4] != 0)
					{
						if (FormTime >= 6 && FormTime <= NEWS_100MAN || FormTime >= NEWS_SIGNNAGE && FormTime <= 40)
						{
							if (NinkiHenka[w % 4][w / 4] > 0)
							{
								DrawYen(g, 98 + (w / 4) * 68 + NEWS_FAN4, 128 + NEWS_FAN3 * (w % 4) - 10, NinkiHenka[w % 4][w / 4], 2, 1, 2);
							}
							else if (NinkiHenka[w % 4][w / 4] < 0)
							{
								DrawYen(g, 98 + (w / 4) * 68 + NEWS_FAN4, 128 + NEWS_FAN3 * (w % 4) - 10, NinkiHenka[w % 4][w / 4], 2, 1, 1);
							}
						}
					}
				}
				else
				{
					int n = 0;
					g.SetClip(0, 128 + NEWS_FAN3 * (w % 4) - 10, 240, 12);
					if (NinkiHenka[w % 4][w / 4] > 0)
					{
						n = NEWS_FAN3 - (FormTime - 40);
						if (n < 0)
						{
							n = 0;
						}
						DrawYen(g, 98 + (w / 4) * 68 + NEWS_FAN4, 128 + NEWS_FAN3 * (w % 4) - 10 + n, GoodsNinki[TGoods][w % 4][w / 4] + NinkiHenka[w % 4][w / 4], 0, 1, 2);
					}
					else if (NinkiHenka[w % 4][w / 4] < 0)
					{
						n = -18 + (FormTime - 40);
						if (n > 0)
						{
							n = 0;
						}
						DrawYen(g, 98 + (w / 4) * 68 + NEWS_FAN4, 128 + NEWS_FAN3 * (w % 4) - 10 + n, -(GoodsNinki[TGoods][w % 4][w / 4] + NinkiHenka[w % 4][w / 4]), 0, 1, 1);
					}
					else
					{
						DrawYen(g, 98 + (w / 4) * 68 + NEWS_FAN4, 128 + NEWS_FAN3 * (w % 4) - 10 + n, GoodsNinki[TGoods][w % 4][w / 4] + NinkiHenka[w % 4][w / 4], 0, 1, 0);
					}
					g.ClearClip();
				}
				
				if (TMode == 1 && NEWS_FAN3 - (FormTime - 40) < -5)
				{
					g.DrawImage(imgMain, 212f, 206f, FALL_TIME, 0, 6, 3 * (FormTime / 8 % 2));
				}
			}
		}
		
		/**
		--画面遷移--
		*/
		public static void  GotoForm(int TModeForm)
		{
			// Resets the cursor, scroll, page and both form timers before switching ModeForm, so
			// the new form starts at its first frame and top-left.
			FormX = 0;
			FormY = 0;
			FormPageNow = 0;
			
			FormTime = 0;
			FormTime2 = 0;
			
			StatusX = 0;
			StatusY = 0;
			
			ModeForm = TModeForm;
		}
		
		/// <summary>
		/// Stores the current cursor, scroll and page under the given mode. The values are cast to
		/// sbyte, so anything outside -128..127 wraps; LoadForm restores them.
		/// </summary>
		public static void  SaveForm(int TModeForm)
		{
			FormBackX[TModeForm] = (sbyte) FormX;
			FormBackY[TModeForm] = (sbyte) FormY;
			StatusBackX[TModeForm] = (sbyte) StatusX;
			StatusBackY[TModeForm] = (sbyte) StatusY;
			FormPageBack[TModeForm] = (sbyte) FormPageNow;
		}
		
		public static void  LoadForm(int TModeForm)
		{
			FormX = FormBackX[TModeForm];
			FormY = FormBackY[TModeForm];
			StatusX = StatusBackX[TModeForm];
			StatusY = StatusBackY[TModeForm];
			FormPageNow = FormPageBack[TModeForm];
		}
		

		/// <summary>
		/// Picks a title template by TSyogo, a random level slot and one of two variants. It then
		/// merges in one of two theme candidates through Replace. TLevel bounds the random slot, so
		/// it must not exceed the candidate table's size.
		/// </summary>
		public static string  MakeSongTitle(int TSyogo, int TLevel, int TThema)
		{
			string Title = string.Empty;
			
			bririlin.unity.util.Log.Print("TLevel=" + TLevel);
			
			Title = SyogoTitleKouho[TSyogo][Rndm(TLevel)][Rndm(2)];
			
			Title = Replace(Title, ThemaTitleKouho[TThema][Rndm(2)]);
			
			return Title;
		}
		
		/// <summary>
		/// Builds List from every title whose SyogoEnabled is at least 2 and places the cursor on
		/// the resident's current title. More than five rows scroll: a current title at list
		/// position 7 gives FormY 3 with cursor row 4.
		/// </summary>
		public static void  StartChangeSyogo()
		{
			StatusX = 0;
			StatusY = 0;
			FormX = 0;
			FormY = 0;
			
			ListMax = 0;
			
			for (int i = 0; i < SyogoMax; i ++)
			{
				if(SyogoEnabled[i] >= 2)
				{
					if(ZyuminSyogoIndex[ZyuminIndex] == i)
					{
						StatusY = ListMax;
					}
					
					List[ListMax ++] = i;
				}
			}
			
			
			if(StatusY > 4)
			{
				FormY = StatusY - 4;
				StatusY = 4;
			}
			
			ModeForm = 28;
		}
		
		/// <summary>
		/// Prepares the award scene: it clears the dex and spotlight state and the performer slots,
		/// then sets four performers. It fills 56 audience members at spots equal to their index.
		/// Positions are stored at ten times LiveHumanDexX/Y, and the previous-position copies
		/// match so no movement starts. The BGM and MainMode 4 are set last.
		/// </summary>
		public void  StartZyusyo(int TIndex)
		{
			RecordIndex = TIndex;
			FormTime = 0;
			
			//--------------------------------
			HardHappyouMode = 0;
			DexPanelMode = 0;
			DexPanelTime = 0;
			HardHappyouMemo = "大家好";
			DexSpotDegree = 0;
			DexSpotTime = 0;
			DexSpotMode = 0;
			DexToroTime = 0;
			DexIndex = 1;
			
			LiveHumanMax = 0;
			int i = 0;
			for (; i < LiveHumanX.Length; i ++)
			{
				LiveHumanX[i] = 0;
				LiveHumanY[i] = 0;
				LiveHumanAnime[i] = 0;
				LiveHumanSmile[i] = 0;
				LiveHumanJump[i] = 0;
				LiveHumanActionMode[i] = 0;
				LiveHumanActionTime[i] = 0;
				LiveHumanFukiIndex[i] = 0;
				LiveHumanFukiTime[i] = 0;
				LiveHumanMode[i] = 0;
				LiveHumanTime[i] = 0;
			}
			i = 0;
			// The loop just counts up to 4, which leaves LiveHumanMax at 4.
			for (; i < 4; i ++)
			{
				LiveHumanMax ++;
			}
			
			HumanDexMax = 56;
			
			i = 0;
			for (; i < HumanDexTime.Length; i ++)
			{
				HumanDexMode[i] = 0;
				HumanDexTime[i] = 0;
			}
			i = 0;
			for (; i < HumanDexX.Length; i ++)
			{
				HumanDexSpot[i] = -1;
			}
			for (i = 0; i < HumanDexTime.Length; i++)
			{
				HumanDexSpot[i] = i;
			}
			for (i = 0; i < HumanDexX.Length; i++)
			{
				HumanDexX[i] = LiveHumanDexX(HumanDexSpot[i]) * 10;
				HumanDexY[i] = LiveHumanDexY(HumanDexSpot[i]) * 10;
				HumanDexPX[i] = HumanDexX[i];
				HumanDexPY[i] = HumanDexY[i];
				HumanDexAnime[i] = (HumanDexSpot[i] % NEWS_100MAN / 7) * 6;
				HumanDexGraph[i] = NEWS_SIGNNAGE;
			}

			SoundBGM = 8;
			SoundPlay(0, SoundBGM);
			
			EventGChange(1, 5);
			
			MainMode = 4;
		}
		
		public void  StartLive()
		{
			// Sets up a live show. A popularity score (knnk) is built from fans, CDs, stats and
			// trophies, then scaled by days since the last live and by venue overlap. It is mapped
			// into LiveNinkiLong. The method then seeds satisfaction, capacity, performers and the
			// audience before entering MainMode 3.
			EventGChange(1, LiveInsideGraph[LiveIndex]);
			
			int v;
			int w;
			int knnk = 0;
			int m = 0;
			int fj = 0;

			int member;
			
			// Fan score is each of the eight cells divided by NEWS_100MAN. The 180 cap applies
			// only to this part, since later terms are added after it.
			for (v = 0; v < 8; v++)
			{
				m += ZyuminNinki[ZyuminIndex][v % 4][v / 4] / NEWS_100MAN;
			}
			if (LiveIndex == NEWS_RANC5)
			{
				m -= 112;
			}
			knnk += m;
			LogD("粉丝分 " + m);
			if (knnk > 180)
			{
				knnk = 180;
			}
 
			fj = 0;
			// Three points per CD, but only while the resident has 5 or fewer. More CDs add
			// nothing.
			if (ZyuminCDMax[ZyuminIndex] <= 5)
			{
				fj += ZyuminCDMax[ZyuminIndex] * 3;
			}
			knnk += fj;
			LogD("CD分 " + fj);
			
			m = 0;
			
			m += CallZyuminParaNow(ZyuminIndex, 0) / NEWS_SIGNNAGE;
			m += CallZyuminParaNow(ZyuminIndex, 1) / NEWS_SIGNKAI;
			m += CallZyuminParaNow(ZyuminIndex, 2) / NEWS_FAN2;
			m += CallZyuminParaNow(ZyuminIndex, 3) / NEWS_500MAN;
			if (LiveIndex == NEWS_RANC5)
			{
				m -= FALL_TIME;
			}
			knnk += m;
			LogD("能力 " + m);
			
			fj = 0;
			// Eight points per record slot with a trophy, plus 10 more if slot
			// RecordPointIndex[10] has one.
			for (v = 0; v < RecordMax; v++)
			{
				if (ZyuminToroRecord[ZyuminIndex][v] > 0)
				{
					fj += 8;
				}
			}
			if (ZyuminToroRecord[ZyuminIndex][RecordPointIndex[10]] > 0)
			{
				fj += 10;
			}
			
			knnk += fj;
			LogD("奖杯" + fj);
			
			// Recent lives are damped: within 2 days to 30%, within 5 to 50%, within 10 to 80%.
			// For example, 100 points 4 days after the last live give 50. This must run before
			// HumanZenkaiLive is updated below.
			if (TimeDay - HumanZenkaiLive[HumanIndex] <= 2)
			{
				knnk = knnk * 30 / 100;
			}
			else if (TimeDay - HumanZenkaiLive[HumanIndex] <= 5)
			{
				knnk = knnk * 50 / 100;
			}
			else if (TimeDay - HumanZenkaiLive[HumanIndex] <= 10)
			{
				knnk = knnk * 80 / 100;
			}
			
			if (LiveDokyo[LiveIndex] > LiveDokyoMax)
			{
				knnk = knnk * FALL_TIME / 100;
			}
			
			if (knnk < NEWS_SERVICE)
			{
				knnk = NEWS_SERVICE;
			}
			// Maps the score to a length with flatter slopes higher up. For example, 100 gives 80
			// + 20 = 100 and 140 gives 110 + 15 = 125. The result is clamped to 30..300.
			if (knnk < 80)
			{
				m = knnk;
			}
			else if (knnk < 120)
			{
				m = 80 + (knnk - 80) * 40 / 40;
			}
			else if (knnk < 160)
			{
				m = 110 + (knnk - 120) * 30 / 40;
			}
			else if (knnk < 200)
			{
				m = 140 + (knnk - 160) * 30 / 40;
			}
			else if (knnk < 240)
			{
				m = 170 + (knnk - 200) * 30 / 40;
			}
			else
			{
				m = 200 + (knnk - 240) * 40 / FALL_TIME;
			}
			if (m > 300)
			{
				m = 300;
			}
			if (m < 30)
			{
				m = 30;
			}
			LiveNinkiLong = m;
			LiveNinkiPoint = knnk;
			
			ELiveNinkiLong = m;
			ELiveNinkiPoint = knnk / 6;
			
			LogD("tlong=" + m + " tkihon=" + knnk);
			
			// Starting satisfaction depends on whether the venue's LivePoint is 3 or less and on
			// stat 2 plus a random term, capped at 80. Higher LiveIndex values then subtract
			// cumulative penalties; index 12, for example, loses 10 and NEWS_SERVICE. The value is
			// floored at 0.
			LiveManzoku = 25;
			if (LivePoint[LiveIndex] <= 3)
			{
				LiveManzoku = LIVE_MANZOKU_2 + CallZyuminParaNow(ZyuminIndex, 2) / 5 + Rndm(10);
			}
			else
			{
				LiveManzoku = 30 + CallZyuminParaNow(ZyuminIndex, 2) / 6 + Rndm(10);
			}
			if (LiveManzoku > 80)
			{
				LiveManzoku = 80;
			}
			if (LiveIndex >= 5)
			{
				LiveManzoku -= 10;
			}
			if (LiveIndex >= 10)
			{
				LiveManzoku -= NEWS_SERVICE;
			}
			if (LiveIndex >= NEWS_RANC5)
			{
				LiveManzoku -= 10;
			}
			if (LiveManzoku <= 0)
			{
				LiveManzoku = 0;
			}
			
			LiveTimeMax = 480;
			LiveOpenTime = NEWS_SERVICE;
			LiveCloseTime = 0;
			
			LiveTicketSales = 0;
			LiveGoodsSales = 0;
			
			// Admitted crowd is NEWS_500MAN percent of capacity. Crowd rows are 6 at 50000 seats
			// or more, 5 at 10000 or more, and 4 otherwise.
			LiveInHumanMax = LiveSyuyoMax[LiveIndex] * NEWS_500MAN / 100;
			if (LiveSyuyoMax[LiveIndex] >= 50000)
			{
				LiveHumanMaxY = 6;
			}
			else if (LiveSyuyoMax[LiveIndex] >= 10000)
			{
				LiveHumanMaxY = 5;
			}
			else
			{
				LiveHumanMaxY = 4;
			}
			for (v = 0; v < HumanDexTime.Length; v++)
			{
				HumanDexMode[v] = 0;
				HumanDexTime[v] = 0;
				HumanDexHeartTime2[v] = Rndm(HumanDexHeartTiming);
			}
			for (v = 0; v < HumanGoodsStallSpot.Length; v++)
			{
				HumanDexStallMode[v] = 0;
				HumanGoodsStallTime[v] = 0;
			}
			for (v = 0; v < HumanDexStallSpot.Length; v++)
			{
				HumanGoodsStallMode[v] = 0;
				HumanDexStallTime[v] = 0;
			}
			
			//------------
			for (v = 0; v < LiveHumanX.Length; v++)
			{
				LiveHumanX[v] = 0;
				LiveHumanY[v] = 0;
				LiveHumanAnime[v] = 0;
				LiveHumanSmile[v] = 0;
				LiveHumanJump[v] = 0;
				LiveHumanActionMode[v] = 0;
				LiveHumanActionTime[v] = 0;
				LiveHumanFukiIndex[v] = 0;
				LiveHumanFukiTime[v] = 0;
				LiveHumanMode[v] = 0;
				LiveHumanTime[v] = 0;
			}
			
			// Slot 0 is the lead performer at (112, 63). Under service flag 4 it instead starts
			// off-stage at x -30 with heliFlag set and PosY at -20.
			LiveHumanMax = 0;
			LiveHumanX[LiveHumanMax] = 112;
			LiveHumanY[LiveHumanMax] = 63;
			
			if(ZyuminService[ArtistIndex][4] == 0 && LiveHumanMax == 0){
				LiveHumanY[LiveHumanMax]=NEWS_50MAN;
				LiveHumanX[LiveHumanMax] = -30;
				heliFlag = 1;
				PosY=-20;
				PosYFlag=0;
			}
			
			LiveHumanX_[LiveHumanMax] = LiveHumanX[LiveHumanMax];
			LiveHumanZisya[LiveHumanMax] = 0;
			LiveHumanZyumin[LiveHumanMax] = HumanZyumin[HumanIndex];
			LiveHumanMax++;
			
			HumanGoodsBuyCount = 0;
			
			//----------
			int os = LIVE_MANZOKU_2;
			int memberSpacing = 38;
			
			// For a unit, each member not marked -1 takes the next slot. Members 0 and 1 sit at os
			// + 0 and os + 38, and members 2 and 3 at os + 114 and os + 152, leaving one spacing
			// free between them.
			if(UnitFlag == 1){
				for(member = 0; member < UnitZyumin[HumanIndex].Length; member++) {
					if(UnitZyumin[HumanIndex][member] == -1) continue;
					LiveHumanZyumin[LiveHumanMax] = UnitZyumin[HumanIndex][member];
					if(member >= 2){
						LiveHumanX[LiveHumanMax] = os + memberSpacing * (member+1);
						}else{
						LiveHumanX[LiveHumanMax] = os + memberSpacing * member;
					}
					LiveHumanX_[LiveHumanMax] = LiveHumanX[LiveHumanMax];
					LiveHumanY[LiveHumanMax] = 63;
					LiveHumanZisya[LiveHumanMax] = 0;
					LiveHumanMax++;
					}
			}
		
			// Visible audience count is the admitted crowd scaled to the grid size over capacity.
			HumanDexMax = LiveInHumanMax * (LiveHumanMaxX * LiveHumanMaxY) / LiveSyuyoMax[LiveIndex];
			
			for (v = 0; v < HumanDexX.Length; v++)
			{
				HumanDexSpot[v] = -1;
			}
			for (v = 0; v < HumanGoodsStallSpot.Length; v++)
			{
				HumanGoodsStallSpot[v] = -1;
			}
			for (v = 0; v < HumanDexStallSpot.Length; v++)
			{
				HumanDexStallSpot[v] = -1;
			}
			// a2 marks spots already taken so each spot is used once. The first three audience
			// members draw from small fixed spot sets. The rest draw from all free spots, weighted
			// by (LiveHumanMaxY - w / NEWS_100MAN) * 6 copies. For example, with 5 rows, a spot
			// with w / NEWS_100MAN of 0 gets 30 entries and one with 2 gets 18; non-positive
			// weights exclude the spot.
			int[] a2 = new int[HumanDexTime.Length];
			for (v = 0; v < HumanDexTime.Length; v++)
			{
				TListMax = 0;
				
				if(v==0){
					if(a2[4]==0){
						TList[TListMax++]=4;
					}
					
					if(a2[5]==0){
						TList[TListMax++]=5;
					}
					
					if(a2[6]==0){
						TList[TListMax++]=6;
					}
					
				} else if(v==1){
					
					if(a2[4]==0){
						TList[TListMax++]=4;
					}
					
					if(a2[5]==0){
						TList[TListMax++]=5;
					}
					if(a2[6]==0){
						TList[TListMax++]=6;
					}
					
					if(a2[7]==0){
						TList[TListMax++]=7;
					}
					if(a2[8]==0){
						TList[TListMax++]=8;
					}
					
				}else if(v==2){
					
					if(a2[3]==0){
						TList[TListMax++]=3;
					}
					
					if(a2[4]==0){
						TList[TListMax++]=4;
					}
					
					if(a2[5]==0){
						TList[TListMax++]=5;
					}
					if(a2[6]==0){
						TList[TListMax++]=6;
					}
					
					if(a2[7]==0){
						TList[TListMax++]=7;
					}
					
				}else{
					
					for(w=0; w < HumanDexTime.Length; w++)
					{
						if(a2[w]==0)
						{
							for (int e=0; e < (LiveHumanMaxY - (w / NEWS_100MAN)) * 6; ++e)
							{
								TList[TListMax++] = w;
							}
						}
					}
				}
				
				int v2i;
				v2i=TList[Rndm(TListMax)];
				a2[v2i]=1 ;
				HumanDexSpot[v] = v2i ;
			}
			
			for (v = 0; v < HumanDexX.Length; v++)
			{
				// Entry positions lie beside the spot's column, to the left for group 0 and to the
				// right otherwise, and below at y (250 + 0..9) * 10, so the audience walks in.
				if(HumanDexSpot[v] % NEWS_100MAN / 7 == 0)
				{
					HumanDexX[v] = (LiveHumanDexX(HumanDexSpot[v]) - 1 - Rndm(NEWS_SERVICE)) * 10;
				}
				else
				{
					HumanDexX[v] = (LiveHumanDexX(HumanDexSpot[v]) + 1 + Rndm(NEWS_SERVICE)) * 10;
				}
				
				HumanDexY[v] = (220 + Rndm(10) + 30) * 10;
				
				w = 1 + Rndm(50);
				HumanDexType[v] = HumanDexTypeProg();
				HumanDexGraph[v] = HumanDexTypeCheck(HumanDexType[v]);
				
				// Member 55, and every member at a venue whose LivePoint is NEWS_RANC5, is forced
				// to type 1 with graphic NEWS_SERVICE.
				if(v == 55)
				{
					HumanDexGraph[v] = NEWS_SERVICE;
					HumanDexType[v] = 1;
				}
				if(LivePoint[LiveIndex] == NEWS_RANC5)
				{
					HumanDexGraph[v] = NEWS_SERVICE;
					HumanDexType[v] = 1;
				}
			}
				
			for (v = 0; v < HumanDexStallX.Length; v++)
			{
				HumanDexStallX[v] = (100 + Rndm(100)) * 10;
				HumanDexStallY[v] = 3000;
				
				HumanDexStallType[v] = HumanDexTypeProg();
				HumanDexStallGraph[v] = HumanDexTypeCheck(HumanDexStallType[v]);
				
				if(LivePoint[LiveIndex] == NEWS_RANC5)
				{
					HumanDexStallGraph[v] = NEWS_SERVICE;
					HumanDexStallType[v] = 1;
				}
			}
			
			//--グッズ屋台
			goodsStallSwitch1 = 1;
			// Goods stall boxes are laid out in rows of four. The row offset (v / 4) * 50 goes to
			// HumanStallRow, and PY is 2600 plus 100 per row. goodsStallSwitch1 flips at every
			// multiple of 4, so v 0-3 use 0, v 4-7 use 1, and so on.
			for (v = 0; v < HumanGoodsStallX.Length; v++)
			{
				//グッズ箱の初期座標
				
				HumanGoodsStallX[v] = (100 + Rndm(100)) * 10;
				HumanGoodsStallY[v] = 3000;
				
				if (v % 4 == 0 || v % 8 == 0) {
					goodsStallSwitch1 = (goodsStallSwitch1 + 1) % 2;
					}
				HumanGoodsStallPX[v] = HumanStallRow(v, 2070, 4, (v / 4) * 50, goodsStallSwitch1);
				
				HumanGoodsStallPY[v] = 2600 + v / 4 * 100;
				
				HumanGoodsStallType[v] = HumanDexTypeProg();
				
				HumanGoodsStallGraph[v] = HumanDexTypeCheck(HumanGoodsStallType[v]);
				
				
				if(LivePoint[LiveIndex] == NEWS_RANC5)
				{
					HumanGoodsStallGraph[v] = NEWS_SERVICE;
					HumanGoodsStallType[v] = 1;
				}
			}
			

			HumanGoodsFlag = 0;
			
			HumanGoodsStallSorting3 = 0;
			HumanGoodsStallMax = 0;
			
			//--
			for (v = 0; v < HumanDexX.Length; v++)
			{
				if (v < HumanDexMax)
				{
					HumanDexX[v] = LiveHumanDexX(HumanDexSpot[v]) * 10;
					HumanDexY[v] = LiveHumanDexY(HumanDexSpot[v]) * 10;
					HumanDexPX[v] = HumanDexX[v];
					HumanDexPY[v] = HumanDexY[v];
					HumanDexAlpha[v] = 255;
				}
			}
			
			// Records today as the last live day, after the recency damping above has used the old
			// value.
			HumanZenkaiLive[HumanIndex] = TimeDay;
			
			// Stamina starts at NEWS_SERVICE percent of the maximum. The bonus is +50 under
			// service flag 5, or serviceVal * 10 for service type 3 with flag 0.
			if(ZyuminService[ArtistIndex][5] == 0)
			{
				HumanKiryokuNow[HumanIndex] = HumanKiryokuMax[HumanIndex] * NEWS_SERVICE / 100 + 50 ;
			}else if(ZyuminService[ArtistIndex][0] == 0 && serviceType == 3){
				HumanKiryokuNow[HumanIndex] = HumanKiryokuMax[HumanIndex] * NEWS_SERVICE / 100 + serviceVal * 10 ;
			}else{
				HumanKiryokuNow[HumanIndex] =HumanKiryokuMax[HumanIndex] * NEWS_SERVICE / 100;
			}
			
			SoundBGM = 4;
			SoundPlay(0, SoundBGM);
			
			MainMode = 3 ;
			
			ModeForm = 0;
			FormTime = 0;
			FormTime2 = 0;
			FormTime3 = 0;
			EncoreFlag = 0;
			LiveDoubt = 0;
			SignFukiTime = 0;
			FormUnload = 0;
			liveSelectCDFlag = false;
			signStallSwitch = 1;
			goodsStallSwitch1 = 1;
			goodsStallSwitch2 = 0;
			
			LiveGoodsSales = 0;
			HumanDexStallMax = 0;
			
			FallFlag = 0;
			for (v = 0; v < 5; v ++)
			{
				Fall[v] = 0;
				FallVar[v] = 0;
			}
			
			for (v = 0; v < GoodsMax; v ++)
			{
				GoodsLive[v] = 0;
			}
		}
		
		/// <summary>
		/// Opens goods form 45 with the cursor reset and List rebuilt.
		/// </summary>
		public static void  StartGoodsForm()
		{
			FormX = 0;
			FormY = 0;
			StatusX = 0;
			StatusY = 0;
			
			GoodsList();
			
			ModeForm = 45;
		}
		
		/// <summary>
		/// Lists goods whose GoodsEnabled is at least 2, excluding state 5, in index order.
		/// </summary>
		public static void  GoodsList()
		{
			ListMax = 0;
			
			for (int i = 0; i < GoodsMax; i ++)
			{
				if(GoodsEnabled[i] >= 2 && GoodsEnabled[i] != 5)
				{
					List[ListMax ++] = i;
				}
			}
		}
		
	}
}
