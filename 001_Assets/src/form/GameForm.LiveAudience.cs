/*
 * Runs the per-frame movement and drawing of the audience figures at a live show, kept as parallel
 * static arrays on MyFormBase for three groups: the main crowd (HumanDex*), a sign-stall queue
 * (HumanDexStall*) and a goods-stall queue (HumanGoodsStall*). Positions are stored in tenths of a
 * pixel and divided by 10 only when drawn. Each update method moves one figure through mode 0
 * (pick a target), mode 1 (walk to it) and mode 2 (arrived, idle, wave or cheer). The draw methods
 * take an index order built by TupDown from the figures' Y values, so nearer figures are painted
 * over farther ones. The goods-stall update writes purchase timers that liveHumanStallDraw reads
 * in mode 1 to show a price popup.
 */
using bririlin.unity;
using bririlin.unity.graph;
using bririlin.unity.ui;
using main;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Draws crowd member TUpDown[t]; the incoming tx, ty and t2 are overwritten before use.
		/// Poses below 12 are standing or walking frames, 12 and 13 are the two wave frames, and
		/// anything else is a cheer frame.
		/// </summary>
		private void liveHumanDraw(Graphics g, int t, int tx, int ty, int t2, int[] TUpDown, int mode)
		{
			// Converts tenths to pixels and moves the 16x30 sprite so its foot sits at the stored
			// point, e.g. HumanDexX 1250 gives tx = 116.
			tx = MyFormBase.HumanDexX[TUpDown[t]] / 10 - 9;
			ty = MyFormBase.HumanDexY[TUpDown[t]] / 10 - 30 - 25;
			if (MyFormBase.HumanDexAnime[TUpDown[t]] < 12)
			{
				// Folds poses 0-11 into frames 0-5: pose 7 gives 7 % 3 + 7 / 6 * 3 = 4, so the
				// source cell is column 1, row 1 of the 3-wide grid.
				t2 = MyFormBase.HumanDexAnime[TUpDown[t]] % 3 + MyFormBase.HumanDexAnime[TUpDown[t]] / 6 * 3;
				// The fade alpha is read at index t itself, while every other field is read at
				// TUpDown[t].
				g.PushRenderMode(1, MyFormBase.HumanDexAlpha[t], 255 - MyFormBase.HumanDexAlpha[t]);
				// LiveKurai for the current live adds a 60-pixel band, picking one of several
				// sheet variants stacked vertically.
				g.DrawImage(MyFormBase.imgLiveHuman[MyFormBase.HumanDexGraph[TUpDown[t]]], tx, ty, t2 % 3 * 16, t2 / 3 * 30 + MyFormBase.LiveKurai[MyFormBase.LiveIndex] * 60, 16, 30);
				g.PopRenderMode();
			}
			else if (MyFormBase.HumanDexAnime[TUpDown[t]] == 12 || MyFormBase.HumanDexAnime[TUpDown[t]] == 13)
			{
				// Pose 12 nudges the figure 2 px right and pose 13 1 px left, giving a sway
				// between the two wave frames.
				if (MyFormBase.HumanDexAnime[TUpDown[t]] % 2 == 0)
				{
					tx += 2;
				}
				else
				{
					tx--;
				}
				g.PushRenderMode(1, MyFormBase.HumanDexAlpha[t], 255 - MyFormBase.HumanDexAlpha[t]);
				// Wave frames are 22 px wide at source x 48, with pose 13 one 30-pixel row below
				// pose 12.
				g.DrawImage(MyFormBase.imgLiveHuman[MyFormBase.HumanDexGraph[TUpDown[t]]], tx - 3, ty, 48, MyFormBase.HumanDexAnime[TUpDown[t]] % 2 * 30 + MyFormBase.LiveKurai[MyFormBase.LiveIndex] * 60, 22, 30);
				g.PopRenderMode();
			}
			else
			{
				// Cheer poses are 20-33 and 40-53, so anime % 20 runs 0-13; values 14-19 match no
				// case and leave both offsets at 0.
				int offsetX = 0;
				int offsetY = 0;
				if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 0)
				{
					offsetX = 8;
					offsetY = -2;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 1)
				{
					offsetX = 4;
					offsetY = -3;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 2)
				{
					offsetX = 0;
					offsetY = -2;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 3)
				{
					offsetX = -4;
					offsetY = 1;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 4)
				{
					offsetX = -7;
					offsetY = 3;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 5)
				{
					offsetX = -8;
					offsetY = 6;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 6)
				{
					offsetX = -7;
					offsetY = 3;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 7)
				{
					offsetX = -4;
					offsetY = 1;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 8)
				{
					offsetX = 0;
					offsetY = -2;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 9)
				{
					offsetX = 4;
					offsetY = -3;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 10)
				{
					offsetX = 8;
					offsetY = -2;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 11)
				{
					offsetX = 12;
					offsetY = 1;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 12)
				{
					offsetX = 13;
					offsetY = 3;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 13)
				{
					offsetX = 12;
					offsetY = 1;
				}
				// Poses below 40 mirror the small overlay horizontally: pose 24 gives % 20 = 4,
				// offset (-7, 3), mirrored to x 15.
				if (MyFormBase.HumanDexAnime[TUpDown[t]] < 40)
				{
					offsetX = -offsetX + 8;
				}
				// The 8x9 overlay from imgMain is drawn outside any render mode, so it does not
				// fade with the figure.
				g.DrawImage(MyFormBase.imgMain, tx + offsetX, ty + offsetY, 73, 10, 8, 9);
				if (MyFormBase.HumanDexAnime[TUpDown[t]] < 40)
				{
					tx += 2;
				}
				else
				{
					tx--;
				}
				t2 = MyFormBase.HumanDexAnime[TUpDown[t]];
				int srcX = 0;
				int srcY = 0;
				// Maps the cheer step to a 22-px column, rising 0, 22, 44, 66 and falling back, so
				// pose 24 uses source x 70 + 44 = 114.
				if (t2 % 20 == 0 || t2 % 20 == 1 || t2 % 20 == 2 || t2 % 20 == 8 || t2 % 20 == 9 || t2 % 20 == 10 || t2 % 20 == 11 || t2 % 20 == 12)
				{
					srcX = 0;
				}
				else if (t2 % 20 == 3)
				{
					srcX = 22;
				}
				else if (t2 % 20 == 4)
				{
					srcX = 44;
				}
				else if (t2 % 20 == 5)
				{
					srcX = 66;
				}
				else if (t2 % 20 == 6)
				{
					srcX = 44;
				}
				else if (t2 % 20 == 7)
				{
					srcX = 22;
				}
				// Poses 40 and up use the second row of cheer frames.
				if (t2 >= 40)
				{
					srcY += 30;
				}
				g.DrawImage(MyFormBase.imgLiveHuman[MyFormBase.HumanDexGraph[TUpDown[t]]], tx - 3, ty, 70 + srcX, srcY + MyFormBase.LiveKurai[MyFormBase.LiveIndex] * 60, 22, 30);
			}
			g.SetColor(255, 255, 255);
			// The bubble is placed from tx after the pose shifts above, so it follows the sway.
			int fukiIndex = MyFormBase.HumanDexFukiIndex[TUpDown[t]];
			if (fukiIndex >= 0 && MyFormBase.HumanDexFukiTime[TUpDown[t]] > 0)
			{
				MyFormBase.DrawFuki2(g, tx + 8, ty - 20, fukiIndex);
			}
			if (MyFormBase.HumanDexHeartTime[TUpDown[t]] > 0)
			{
				// Zero means no x latched yet, so the heart keeps the x where it first appeared
				// even if the figure moves.
				if (MyFormBase.HumanDexHeartX[TUpDown[t]] == 0)
				{
					MyFormBase.HumanDexHeartX[TUpDown[t]] = tx;
				}
				MyFormBase.HumanDexHeartY[TUpDown[t]] = Graph.Easing(0, 20, 10, MyFormBase.HumanDexHeartTime[TUpDown[t]], -100);
				g.PushRenderMode(1, MyFormBase.HumanDexHeartAlpha[TUpDown[t]], 255 - MyFormBase.HumanDexHeartAlpha[TUpDown[t]]);
				g.DrawImage(MyFormBase.imgHeart, MyFormBase.HumanDexHeartX[TUpDown[t]], ty + MyFormBase.HumanDexHeartY[TUpDown[t]] - 26, 0, 0, 15, 14);
				g.PopRenderMode();
				// Fades the heart in by 30 per draw call until it reaches 255.
				if (MyFormBase.HumanDexHeartAlpha[TUpDown[t]] < 255)
				{
					MyFormBase.HumanDexHeartAlpha[TUpDown[t]] += 30;
				}
			}
			// The effect is shown only while no heart is active, and its Y uses whatever
			// HumanDexHeartY was last computed.
			if (MyFormBase.HumanDexEffectEnable[TUpDown[t]] >= 1 && MyFormBase.HumanDexHeartTime[TUpDown[t]] == 0)
			{
				// The modulo sends the counter back to 0 at int.MaxValue instead of letting it
				// turn negative; dividing by 2 advances the animation every second call.
				MyFormBase.HumanDexEffectFrame[TUpDown[t]] = (MyFormBase.HumanDexEffectFrame[TUpDown[t]] + 1) % int.MaxValue;
				form.GameForm.apdat_.resEffect_.seb[0].DrawFrame(g, tx + 8, ty + MyFormBase.HumanDexHeartY[TUpDown[t]] - 22, form.GameForm.apdat_.resEffect_.img, MyFormBase.HumanDexEffectFrame[TUpDown[t]] / 2, -1);
			}
		}

		/// <summary>
		/// Returns figure indices sorted by ascending y for painter's-order drawing. Only the first
		/// max slots are filled; any slots from max to length stay 0, so max must not exceed length
		/// or y.Length. Example: y = {30, 10, 20}, max 3 gives {1, 2, 0}.
		/// </summary>
		private int[] TupDown(int length, int[] y, int max)
		{
			int index = 0;
			int swap = 0;
			int[] order = new int[length];
			for (index = 0; index < max; index++)
			{
				order[index] = index;
			}
			for (index = 0; index < max; index++)
			{
				// Insertion sort: the new index bubbles left while its y is strictly smaller, so
				// equal y values keep their original order.
				for (int i = index; i > 0; i--)
				{
					if (y[order[i]] < y[order[i - 1]])
					{
						swap = order[i - 1];
						order[i - 1] = order[i];
						order[i] = swap;
					}
					else
					{
						break;
					}
				}
			}
			return order;
		}

		/// <summary>
		/// Draws the queue figures in the order given by TUpDown; only standing or walking poses
		/// (below 12) and wave poses (12, 13) are drawn, others are skipped.
		/// </summary>
		private void liveHumanStallDraw(Graphics g, int max, int[] tx, int[] ty, int[] anime, int[] alpha, int[] graph, int[] TUpDown, int mode)
		{
			for (int i = 0; i < max; i++)
			{
				int drawX = tx[TUpDown[i]] / 10 - 9;
				int drawY = ty[TUpDown[i]] / 10 - 30 - 25;
				int frame = 0;
				if (anime[TUpDown[i]] < 12)
				{
					frame = anime[TUpDown[i]] % 3 + anime[TUpDown[i]] / 6 * 3;
					// Push and pop use the same alpha test so the render-mode stack stays
					// balanced; fully opaque figures skip it.
					if (alpha[i] < 255)
					{
						g.PushRenderMode(1, alpha[i], 255 - alpha[i]);
					}
					g.DrawImage(MyFormBase.imgLiveHuman[graph[TUpDown[i]]], drawX, drawY, frame % 3 * 16, frame / 3 * 30 + MyFormBase.LiveKurai[MyFormBase.LiveIndex] * 60, 16, 30);
					g.SetColor(255, 255, 255);
					// In mode 1 a purchase popup is shown from HumanGoodsBuyTime / 2 through
					// HumanGoodsBuyTime, read at slot i rather than TUpDown[i], and is drawn
					// inside the figure's fade.
					if (mode == 1 && MyFormBase.HumanGoodsStallTime[i] >= MyFormBase.HumanGoodsBuyTime / 2 && MyFormBase.HumanGoodsStallTime[i] <= MyFormBase.HumanGoodsBuyTime)
					{
						g.ClearClip();
						// The popup rises as the timer moves through the second half of the
						// purchase wait.
						int rise = Graph.Easing(0, 10, 10, MyFormBase.HumanGoodsStallTime[i] - MyFormBase.HumanGoodsBuyTime / 2, 100);
						if (MyFormBase.HumanGoodsStallSelect[i] != -1)
						{
							// Goods icons are 40x40 cells in a six-column sheet drawn at 20x20;
							// GoodsGraph 8 reads the cell at (80, 40).
							g.DrawScaledImage(MyFormBase.imgGoodsGraph, 188f, (float)(165 - rise), 20f, 20f, 40 * (MyFormBase.GoodsGraph[MyFormBase.HumanGoodsStallSelect[i]] % 6), 40 * (MyFormBase.GoodsGraph[MyFormBase.HumanGoodsStallSelect[i]] / 6), 40, 40);
							MyFormBase.DrawYen(g, 211, 176 - rise, MyFormBase.HumanGoodsStallVar[i], 4, 0);
						}
						else
						{
							// A value of -1 means no item was chosen; instead of a popup the flags
							// ZaikogireTiming and ZaikogireTime are set.
							MyFormBase.ZaikogireTiming = 1;
							MyFormBase.ZaikogireTime = 10;
						}
					}
					if (alpha[i] < 255)
					{
						g.PopRenderMode();
					}
				}
				else if (anime[TUpDown[i]] == 12 || anime[TUpDown[i]] == 13)
				{
					if (anime[TUpDown[i]] % 2 == 0)
					{
						drawX += 2;
					}
					else
					{
						drawX--;
					}
					g.PushRenderMode(1, alpha[i], 255 - alpha[i]);
					g.DrawImage(MyFormBase.imgLiveHuman[graph[TUpDown[i]]], drawX - 3, drawY, 48, anime[TUpDown[i]] % 2 * 30 + MyFormBase.LiveKurai[MyFormBase.LiveIndex] * 60, 22, 30);
					g.PopRenderMode();
				}
			}
		}

		/// <summary>
		/// Advances crowd member t one frame: fade-in, target selection, idle, wave, cheer and
		/// heart logic once arrived, then walking. TKansei == 1 makes waves more frequent, and Mode
		/// == 1 forces pose 9.
		/// </summary>
		private void liveHuman(int t, int TKansei, int Mode)
		{
			int waveChance = 0;
			if (MyFormBase.HumanDexAlpha[t] < 255)
			{
				MyFormBase.HumanDexAlpha[t] += 20;
			}
			// First call only: a spot index gives a fixed target from LiveHumanDexX/Y, otherwise
			// the target is random and the spot is marked -1.
			if (MyFormBase.HumanDexMode[t] == 0)
			{
				MyFormBase.HumanDexMode[t] = 1;
				if (MyFormBase.HumanDexSpot[t] >= 0)
				{
					MyFormBase.HumanDexPX[t] = MyFormBase.LiveHumanDexX(MyFormBase.HumanDexSpot[t]) * 10;
					MyFormBase.HumanDexPY[t] = MyFormBase.LiveHumanDexY(MyFormBase.HumanDexSpot[t]) * 10;
				}
				else
				{
					MyFormBase.HumanDexPX[t] = 0 + MyFormBase.Rndm(240) * 10;
					MyFormBase.HumanDexPY[t] = (180 + MyFormBase.Rndm(23)) * 10;
					MyFormBase.HumanDexSpot[t] = -1;
				}
			}
			if (MyFormBase.HumanDexMode[t] == 2)
			{
				int cheerStart = 0;
				// Picks the show time at which cheering replaces idle waves: 490 when service slot
				// 3 is set, otherwise 1000, or 340 during an encore.
				if (MyFormBase.ZyuminService[MyFormBase.ArtistIndex][3] == 0)
				{
					if (MyFormBase.EncoreFlag == 0)
					{
						cheerStart = 1000;
					}
					else
					{
						cheerStart = 340;
					}
				}
				else
				{
					cheerStart = 490;
				}
				if (MyFormBase.FormTime + MyFormBase.LiveOpenTime > cheerStart)
				{
					int[][] cheerAnime = new int[][]
					{
						new int[]
						{
							20,
							21,
							22,
							23,
							24,
							25,
							25,
							26,
							27,
							28,
							29,
							30,
							31,
							32,
							32,
							33
						},
						new int[]
						{
							47,
							48,
							49,
							50,
							51,
							52,
							52,
							53,
							40,
							41,
							42,
							43,
							44,
							45,
							45,
							46
						}
					};
					// Spot % 14 / 7 picks row 0 for spots 0-6 and row 1 for 7-13; spot -1 also
					// gives row 0 because C# integer division truncates. The column changes every
					// 5 ticks of FormTime2 through the 16-entry loop.
					MyFormBase.HumanDexAnime[t] = cheerAnime[MyFormBase.HumanDexSpot[t] % 14 / 7][MyFormBase.FormTime2 / 5 % cheerAnime[0].Length];
				}
				else if (MyFormBase.HumanDexTime[t] == 0)
				{
					// Starts a wave with chance 1 in Rndm(120), or 1 in Rndm(20) when TKansei is
					// 1.
					waveChance = 120;
					if (TKansei == 1)
					{
						waveChance = 20;
					}
					if (MyFormBase.Rndm(waveChance) == 0)
					{
						MyFormBase.HumanDexTime[t] = 1;
					}
				}
				// Wave timeline: tick 2 sets the wave pose (12 or 13 by row), tick 18 returns to
				// the standing pose (0 or 6), and after 30 the timer resets; it stops once
				// cheering time is reached.
				if (MyFormBase.HumanDexTime[t] > 0 && MyFormBase.FormTime + MyFormBase.LiveOpenTime < cheerStart)
				{
					MyFormBase.HumanDexTime[t]++;
					if (MyFormBase.HumanDexTime[t] > 30)
					{
						MyFormBase.HumanDexTime[t] = 0;
					}
					if (MyFormBase.HumanDexTime[t] == 2)
					{
						MyFormBase.HumanDexAnime[t] = 12 + MyFormBase.HumanDexSpot[t] % 14 / 7;
					}
					else if (MyFormBase.HumanDexTime[t] == 18)
					{
						MyFormBase.HumanDexAnime[t] = MyFormBase.HumanDexSpot[t] % 14 / 7 * 6;
					}
				}
				// A heart is tried only when none is active, once every HumanDexHeartTiming frames
				// (which must be nonzero), while liveSelectCDFlag is set and more than 60 frames
				// remain.
				if (MyFormBase.HumanDexHeartTime[t] <= 0 && MyFormBase.HumanDexHeartTime2[t] % MyFormBase.HumanDexHeartTiming == 0 && MyFormBase.liveSelectCDFlag && MyFormBase.FormTime < MyFormBase.LiveTimeMax - 60)
				{
					int heartChance = 0;
					bool serviceActive = MyFormBase.ZyuminService[MyFormBase.ArtistIndex][0] == 0 && MyFormBase.serviceType == 1;
					if (serviceActive)
					{
						heartChance = 200 - MyFormBase.serviceVal * 2;
					}
					else
					{
						heartChance = 200;
					}
					// Example: popularity 30 gives a bound of 60, so Rndm(200) + 1 must be below
					// 60; an active service with serviceVal 25 narrows the roll to Rndm(150).
					if (MyFormBase.Rndm(heartChance) + 1 < MyFormBase.ThemaHumanPop[MyFormBase.HumanDexType[t]][MyFormBase.LiveSelectSong[MyFormBase.ArtistIndex]] * 2)
					{
						MyFormBase.HeartSet(t);
					}
				}
				MyFormBase.HumanDexHeartTime2[t]++;
			}
			int moving = 0;
			// 40 tenths is 4 px; within that distance the figure snaps onto its target and, on the
			// first arrival, switches to mode 2.
			if (MyFormBase.Distan(MyFormBase.HumanDexX[t], MyFormBase.HumanDexY[t], MyFormBase.HumanDexPX[t], MyFormBase.HumanDexPY[t]) <= 40)
			{
				if (MyFormBase.HumanDexMode[t] == 1)
				{
					MyFormBase.HumanDexX[t] = MyFormBase.HumanDexPX[t];
					MyFormBase.HumanDexY[t] = MyFormBase.HumanDexPY[t];
					MyFormBase.HumanDexMode[t] = 2;
					// Facing from heading: 0 degrees gives (360 - 0 + 90) % 360 / 90 * 3 = 3, and
					// 90 degrees gives 0, so the result is one of 0, 3, 6 or 9.
					MyFormBase.HumanDexAnime[t] = (360 - MyFormBase.HumanDexDegree[t] + 90) % 360 / 90 * 3;
					if (MyFormBase.HumanDexSpot[t] >= 0)
					{
						MyFormBase.HumanDexAnime[t] = MyFormBase.HumanDexSpot[t] % 14 / 7 * 6;
					}
					if (Mode == 1)
					{
						MyFormBase.HumanDexAnime[t] = 9;
					}
				}
			}
			else
			{
				moving = 1;
				if (moving == 1)
				{
					int targetDegree = MyFormBase.Atan2(MyFormBase.HumanDexX[t], MyFormBase.HumanDexY[t], MyFormBase.HumanDexPX[t], MyFormBase.HumanDexPY[t]);
					int currentNorm = (MyFormBase.HumanDexDegree[t] + 360) % 360;
					int targetNorm = (targetDegree + 360) % 360;
					int diff = 0;
					if (currentNorm < targetNorm)
					{
						currentNorm += 360;
						diff = currentNorm - targetNorm;
					}
					if (currentNorm > targetNorm)
					{
						targetNorm += 360;
						diff = targetNorm - currentNorm;
					}
					int turn = 0;
					int newDegree = MyFormBase.HumanDexDegree[t];
					int turnOffset = 0;
					if (diff < 180)
					{
						turn = diff / 3;
						if (turn >= MyFormBase.HumanRange)
						{
							turn = MyFormBase.HumanRange;
						}
						newDegree += turn;
					}
					else
					{
						turn = (360 - diff) / 3;
						if (turn >= MyFormBase.HumanRange)
						{
							turn = MyFormBase.HumanRange;
						}
						turnOffset = -turn;
					}
					newDegree += turnOffset;
					if (newDegree < -90)
					{
						newDegree += 360;
					}
					else if (newDegree >= 270)
					{
						newDegree -= 360;
					}
					// The stored heading is set straight to the target direction and normalized to
					// 0-359.
					MyFormBase.HumanDexDegree[t] = targetDegree;
					MyFormBase.HumanDexDegree[t] = (MyFormBase.HumanDexDegree[t] + 360) % 360;
					// The walk counter cycles 0-15, so WalkAnime[walk / 4] changes step every 4
					// frames.
					MyFormBase.HumanDexWalk[t]++;
					if (MyFormBase.HumanDexWalk[t] >= 16)
					{
						MyFormBase.HumanDexWalk[t] = 0;
					}
					MyFormBase.HumanDexAnime[t] = MyFormBase.WalkAnime[MyFormBase.HumanDexWalk[t] / 4] + (360 - MyFormBase.HumanDexDegree[t] + 90) % 360 / 90 * 3;
					// The sin/cos tables are indexed in 1.5-degree steps over 240 entries: heading
					// 0 gives (450 * 2 / 3) % 240 = 60, and the step moved is table value * 8 /
					// 100 tenths.
					MyFormBase.HumanDexX[t] += MyFormBase.sintbl[(MyFormBase.HumanDexDegree[t] + 90 + 360) * 2 / 3 % 240] * 8 / 100;
					MyFormBase.HumanDexY[t] += MyFormBase.costbl[(MyFormBase.HumanDexDegree[t] + 90 + 360) * 2 / 3 % 240] * 8 / 100;
				}
			}
			// In Mode 1 a figure that is not walking is held on pose 9.
			if (Mode == 1 && moving == 0)
			{
				MyFormBase.HumanDexAnime[t] = 9;
			}
		}

		/// <summary>
		/// Same walk, wave and cheer cycle as liveHuman for sign-stall queue member t, with targets
		/// laid out in rows of 5 from (1250, 2600) tenths and no heart logic.
		/// </summary>
		private void liveHumanSignStall(int t, int TKansei, int Mode)
		{
			int waveChance = 0;
			int baseX = 1250;
			int baseY = 2600;
			if (MyFormBase.HumanDexStallAlpha[t] < 255)
			{
				MyFormBase.HumanDexStallAlpha[t] += 20;
			}
			if (MyFormBase.HumanDexStallMode[t] == 0)
			{
				MyFormBase.HumanDexStallMode[t] = 1;
				int rowOffset = t / 5 * 50;
				// t % 10 == 0 implies t % 5 == 0, so the shared switch flips at the start of each
				// row of five.
				if (t % 5 == 0 || t % 10 == 0)
				{
					MyFormBase.signStallSwitch = (MyFormBase.signStallSwitch + 1) % 2;
				}
				MyFormBase.HumanDexStallPX[t] = HumanStallRow(t, baseX, 5, rowOffset, MyFormBase.signStallSwitch);
				// Each row sits 100 tenths (10 px) lower: t = 7 is in row 1, giving PY 2700 and
				// rowOffset 50.
				MyFormBase.HumanDexStallPY[t] = baseY + t / 5 * 100;
			}
			if (MyFormBase.HumanDexStallMode[t] == 2)
			{
				// Cheering here starts at a fixed 490 and steps with FormTime, not FormTime2.
				if (MyFormBase.FormTime + MyFormBase.LiveOpenTime > 490)
				{
					int[][] cheerAnime = new int[][]
					{
						new int[]
						{
							20,
							21,
							22,
							23,
							24,
							25,
							25,
							26,
							27,
							28,
							29,
							30,
							31,
							32,
							32,
							33
						},
						new int[]
						{
							47,
							48,
							49,
							50,
							51,
							52,
							52,
							53,
							40,
							41,
							42,
							43,
							44,
							45,
							45,
							46
						}
					};
					MyFormBase.HumanDexStallAnime[t] = cheerAnime[MyFormBase.HumanDexStallSpot[t] % 14 / 7][MyFormBase.FormTime / 5 % cheerAnime[0].Length];
				}
				else if (MyFormBase.HumanDexStallTime[t] == 0)
				{
					waveChance = 120;
					if (TKansei == 1)
					{
						waveChance = 20;
					}
					if (MyFormBase.Rndm(waveChance) == 0)
					{
						MyFormBase.HumanDexStallTime[t] = 1;
					}
				}
				// Unlike liveHuman, the wave timer keeps running after cheering begins.
				if (MyFormBase.HumanDexStallTime[t] > 0)
				{
					MyFormBase.HumanDexStallTime[t]++;
					if (MyFormBase.HumanDexStallTime[t] > 30)
					{
						MyFormBase.HumanDexStallTime[t] = 0;
					}
					if (MyFormBase.HumanDexStallTime[t] == 2)
					{
						MyFormBase.HumanDexStallAnime[t] = 12 + MyFormBase.HumanDexStallSpot[t] % 14 / 7;
					}
					else if (MyFormBase.HumanDexStallTime[t] == 18)
					{
						MyFormBase.HumanDexStallAnime[t] = MyFormBase.HumanDexStallSpot[t] % 14 / 7 * 6;
					}
				}
			}
			int moving = 0;
			if (MyFormBase.Distan(MyFormBase.HumanDexStallX[t], MyFormBase.HumanDexStallY[t], MyFormBase.HumanDexStallPX[t], MyFormBase.HumanDexStallPY[t]) <= 40)
			{
				if (MyFormBase.HumanDexStallMode[t] == 1)
				{
					MyFormBase.HumanDexStallX[t] = MyFormBase.HumanDexStallPX[t];
					MyFormBase.HumanDexStallY[t] = MyFormBase.HumanDexStallPY[t];
					MyFormBase.HumanDexStallMode[t] = 2;
					MyFormBase.HumanDexStallAnime[t] = (360 - MyFormBase.HumanDexStallDegree[t] + 90) % 360 / 90 * 3;
					if (MyFormBase.HumanDexStallSpot[t] >= 0)
					{
						MyFormBase.HumanDexStallAnime[t] = MyFormBase.HumanDexStallSpot[t] % 14 / 7 * 6;
					}
					if (Mode == 1)
					{
						MyFormBase.HumanDexStallAnime[t] = 9;
					}
				}
			}
			else
			{
				moving = 1;
				if (moving == 1)
				{
					int targetDegree = MyFormBase.Atan2(MyFormBase.HumanDexStallX[t], MyFormBase.HumanDexStallY[t], MyFormBase.HumanDexStallPX[t], MyFormBase.HumanDexStallPY[t]);
					int currentNorm = (MyFormBase.HumanDexStallDegree[t] + 360) % 360;
					int targetNorm = (targetDegree + 360) % 360;
					int diff = 0;
					if (currentNorm < targetNorm)
					{
						currentNorm += 360;
						diff = currentNorm - targetNorm;
					}
					if (currentNorm > targetNorm)
					{
						targetNorm += 360;
						diff = targetNorm - currentNorm;
					}
					int turn = 0;
					int newDegree = MyFormBase.HumanDexStallDegree[t];
					int turnOffset = 0;
					if (diff < 180)
					{
						turn = diff / 3;
						if (turn >= MyFormBase.HumanRange)
						{
							turn = MyFormBase.HumanRange;
						}
						newDegree += turn;
					}
					else
					{
						turn = (360 - diff) / 3;
						if (turn >= MyFormBase.HumanRange)
						{
							turn = MyFormBase.HumanRange;
						}
						turnOffset = -turn;
					}
					newDegree += turnOffset;
					if (newDegree < -90)
					{
						newDegree += 360;
					}
					else if (newDegree >= 270)
					{
						newDegree -= 360;
					}
					MyFormBase.HumanDexStallDegree[t] = targetDegree;
					MyFormBase.HumanDexStallDegree[t] = (MyFormBase.HumanDexStallDegree[t] + 360) % 360;
					MyFormBase.HumanDexStallWalk[t]++;
					if (MyFormBase.HumanDexStallWalk[t] >= 16)
					{
						MyFormBase.HumanDexStallWalk[t] = 0;
					}
					MyFormBase.HumanDexStallAnime[t] = MyFormBase.WalkAnime[MyFormBase.HumanDexStallWalk[t] / 4] + (360 - MyFormBase.HumanDexStallDegree[t] + 90) % 360 / 90 * 3;
					MyFormBase.HumanDexStallX[t] += MyFormBase.sintbl[(MyFormBase.HumanDexStallDegree[t] + 90 + 360) * 2 / 3 % 240] * 8 / 100;
					MyFormBase.HumanDexStallY[t] += MyFormBase.costbl[(MyFormBase.HumanDexStallDegree[t] + 90 + 360) * 2 / 3 % 240] * 8 / 100;
				}
			}
			if (Mode == 1 && moving == 0)
			{
				// In Mode 1 a stopped sign-stall figure uses pose 0, not 9.
				MyFormBase.HumanDexStallAnime[t] = 0;
			}
		}

		/// <summary>
		/// Moves goods-stall queue member t, laid out four per row from (2070, 2600) tenths. The
		/// figure at the counter waits HumanGoodsBuyTime frames, buys, and walks off while the rest
		/// of the queue moves forward.
		/// </summary>
		private void liveHumanGoodsStall(int t, int TKansei)
		{
			int baseX = 2070;
			int baseY = 2600;
			int perRow = 4;
			int rowOffset = t / perRow * 50;
			if (MyFormBase.HumanGoodsStallAlpha[t] < 255)
			{
				MyFormBase.HumanGoodsStallAlpha[t] += 20;
			}
			if (MyFormBase.HumanGoodsStallMode[t] == 0)
			{
				MyFormBase.HumanGoodsStallMode[t] = 1;
				if (t % perRow == 0 || t % (perRow * 2) == 0)
				{
					MyFormBase.goodsStallSwitch1 = (MyFormBase.goodsStallSwitch1 + 1) % 2;
				}
				MyFormBase.HumanGoodsStallPX[t] = HumanStallRow(t, baseX, perRow, rowOffset, MyFormBase.goodsStallSwitch1);
				MyFormBase.HumanGoodsStallPY[t] = baseY + t / perRow * 100;
			}
			int moving = 0;
			if (MyFormBase.Distan(MyFormBase.HumanGoodsStallX[t], MyFormBase.HumanGoodsStallY[t], MyFormBase.HumanGoodsStallPX[t], MyFormBase.HumanGoodsStallPY[t]) <= 40)
			{
				if (MyFormBase.HumanGoodsStallMode[t] == 1)
				{
					MyFormBase.HumanGoodsStallX[t] = MyFormBase.HumanGoodsStallPX[t];
					MyFormBase.HumanGoodsStallY[t] = MyFormBase.HumanGoodsStallPY[t];
					MyFormBase.HumanGoodsStallMode[t] = 2;
					MyFormBase.HumanGoodsStallAnime[t] = (360 - MyFormBase.HumanGoodsStallDegree[t] + 90) % 360 / 90 * 3;
					if (MyFormBase.HumanGoodsStallSpot[t] >= 0)
					{
						MyFormBase.HumanGoodsStallAnime[t] = MyFormBase.HumanGoodsStallSpot[t] % 14 / 7 * 6;
					}
					// The pose 9 set on arrival is replaced by pose 0 further down in the same
					// call, because moving is still 0.
					MyFormBase.HumanGoodsStallAnime[t] = 9;
				}
			}
			else
			{
				moving = 1;
				if (moving == 1)
				{
					int targetDegree = MyFormBase.Atan2(MyFormBase.HumanGoodsStallX[t], MyFormBase.HumanGoodsStallY[t], MyFormBase.HumanGoodsStallPX[t], MyFormBase.HumanGoodsStallPY[t]);
					int currentNorm = (MyFormBase.HumanGoodsStallDegree[t] + 360) % 360;
					int targetNorm = (targetDegree + 360) % 360;
					int diff = 0;
					if (currentNorm < targetNorm)
					{
						currentNorm += 360;
						diff = currentNorm - targetNorm;
					}
					if (currentNorm > targetNorm)
					{
						targetNorm += 360;
						diff = targetNorm - currentNorm;
					}
					int turn = 0;
					int newDegree = MyFormBase.HumanGoodsStallDegree[t];
					int turnOffset = 0;
					if (diff < 180)
					{
						turn = diff / 3;
						if (turn >= MyFormBase.HumanRange)
						{
							turn = MyFormBase.HumanRange;
						}
						newDegree += turn;
					}
					else
					{
						turn = (360 - diff) / 3;
						if (turn >= MyFormBase.HumanRange)
						{
							turn = MyFormBase.HumanRange;
						}
						turnOffset = -turn;
					}
					newDegree += turnOffset;
					if (newDegree < -90)
					{
						newDegree += 360;
					}
					else if (newDegree >= 270)
					{
						newDegree -= 360;
					}
					MyFormBase.HumanGoodsStallDegree[t] = targetDegree;
					MyFormBase.HumanGoodsStallDegree[t] = (MyFormBase.HumanGoodsStallDegree[t] + 360) % 360;
					MyFormBase.HumanGoodsStallWalk[t]++;
					if (MyFormBase.HumanGoodsStallWalk[t] >= 16)
					{
						MyFormBase.HumanGoodsStallWalk[t] = 0;
					}
					MyFormBase.HumanGoodsStallAnime[t] = MyFormBase.WalkAnime[MyFormBase.HumanGoodsStallWalk[t] / 4] + (360 - MyFormBase.HumanGoodsStallDegree[t] + 90) % 360 / 90 * 3;
					MyFormBase.HumanGoodsStallX[t] += MyFormBase.sintbl[(MyFormBase.HumanGoodsStallDegree[t] + 90 + 360) * 2 / 3 % 240] * 8 / 100;
					MyFormBase.HumanGoodsStallY[t] += MyFormBase.costbl[(MyFormBase.HumanGoodsStallDegree[t] + 90 + 360) * 2 / 3 % 240] * 8 / 100;
				}
			}
			if (moving == 0)
			{
				MyFormBase.HumanGoodsStallAnime[t] = 0;
				// Only the figure that has snapped exactly onto the counter point counts its
				// purchase time.
				if (MyFormBase.HumanGoodsStallX[t] == baseX && MyFormBase.HumanGoodsStallY[t] == baseY)
				{
					MyFormBase.HumanGoodsStallTime[t]++;
					// HumanGoodsBuyCount rises once per purchase, on the frame the timer reaches
					// HumanGoodsBuyTime.
					if (MyFormBase.HumanGoodsStallTime[t] == MyFormBase.HumanGoodsBuyTime)
					{
						MyFormBase.HumanGoodsBuyCount++;
					}
					if (MyFormBase.HumanGoodsStallTime[t] >= MyFormBase.HumanGoodsBuyTime)
					{
						// Moves each later queue slot's target to the previous slot's target, from
						// the back forward so every copy reads a value not yet moved, and sets
						// mode 1 so they walk again. HumanGoodsBuyCount is at least 1 here, so i -
						// 1 stays in range.
						for (int i = MyFormBase.HumanGoodsStallPX.Length - 1; i >= MyFormBase.HumanGoodsBuyCount; i--)
						{
							MyFormBase.HumanGoodsStallSpot[i] = 0;
							MyFormBase.HumanGoodsStallMode[i] = 1;
							int queueIndex = i - MyFormBase.HumanGoodsBuyCount;
							rowOffset = queueIndex / perRow * 50;
							MyFormBase.HumanGoodsStallPX[i] = MyFormBase.HumanGoodsStallPX[i - 1];
							MyFormBase.HumanGoodsStallPY[i] = MyFormBase.HumanGoodsStallPY[i - 1];
						}
						// Set after the shift so it wins over any value the loop copied, sending
						// the buyer off to x 4000 along the counter row.
						MyFormBase.HumanGoodsStallPX[t] = 4000;
						MyFormBase.HumanGoodsStallPY[t] = baseY;
					}
				}
			}
			// After purchase the timer keeps rising every frame so the popup window is not reached
			// again; on the purchase frame it advances twice.
			if (MyFormBase.HumanGoodsStallTime[t] >= MyFormBase.HumanGoodsBuyTime)
			{
				MyFormBase.HumanGoodsStallTime[t]++;
			}
		}
	}
}
