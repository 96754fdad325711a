/*
 * Drives one frame of a live stage show and handles the events around it. Dance2 runs each dancer
 * through a fixed timeline of poses, a swaying walk, music-note effects and a jump, and calls fall
 * for every dancer so it can stumble and walk back to place. SeasonFuki picks a seasonal
 * speech-balloon index from the calendar. NinkiCustomer finds the audience group with the highest
 * popularity total. KaraokeEvent announces a karaoke boom and switches the form to the event
 * screen.
 */
using UnityEngine;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		private int Dance2(int TTime)
		{
			// Index 0 is the leader and indices 1 up are band members, packed in the order of
			// their non-empty unit slots.
			int[] humanTime = new int[5];
			int elapsed = 0;
			int step = 0;
			int result = 0;
			int[] memberPower = new int[5];
			int memberCount = 1;
			int[] memberSlot = new int[5];
			// Only occupied slots get an entry, so memberSlot[j] holds the slot number (1-4) and
			// memberSlot[0] stays 0.
			for (int i = 1; i < 5; i++)
			{
				if (UnitZyumin[HumanIndex][i - 1] != -1)
				{
					// Power is stat 2 times 0.75 plus stat 10 divided by 4; for example 60 and 40
					// give 45 + 10 = 55.
					memberPower[memberCount] = (int)((float)CallZyuminParaNow(UnitZyumin[HumanIndex][i - 1], 2) * 0.75f) + CallZyuminParaNow(UnitZyumin[HumanIndex][i - 1], 10) / 4;
					memberSlot[memberCount] = i;
					memberCount++;
				}
			}
			for (int j = 0; j < LiveHumanMax; j++)
			{
				int delay = 0;
				if (heliFlag == 0)
				{
					humanTime[j] = LiveOpenTime + FormTime;
				}
				// Late in the timeline, outer slots 1 and 4 lag by 4 ticks and inner slots 2 and 3
				// by 2, so the group moves out of step.
				if (humanTime[j] >= 404)
				{
					if (memberSlot[j] == 1 || memberSlot[j] == 4)
					{
						delay = 4;
					}
					else if (memberSlot[j] == 2 || memberSlot[j] == 3)
					{
						delay = 2;
					}
					else
					{
						delay = 0;
					}
				}
				humanTime[j] -= delay;
				int power = 0;
				if (j != 0)
				{
					power = memberPower[j];
				}
				if (j == 0)
				{
					power = (int)((float)CallZyuminParaNow(ZyuminIndex, 2) * 0.75f) + CallZyuminParaNow(ZyuminIndex, 10) / 4;
				}
				int[] jumpTable = new int[]
				{
					2,
					4,
					6,
					7,
					8,
					9,
					10,
					10,
					9,
					8,
					7,
					6,
					5,
					4,
					3,
					2,
					1,
					0,
					-1
				};
				int noteInterval = 12;
				int jumpNoteInterval = 4;
				// The power tier sets the note frequency and jump height: up to 50 is weakest (and
				// members also lag 2 more ticks), up to 100 is middle, and above that a note every
				// 8 ticks with a jump up to 20.
				if (power <= 50)
				{
					if (j != 0)
					{
						humanTime[j] -= 2;
					}
					noteInterval = 12;
					jumpNoteInterval = 4;
					jumpTable = new int[]
					{
						2,
						4,
						6,
						7,
						8,
						9,
						10,
						10,
						9,
						8,
						7,
						6,
						5,
						4,
						3,
						2,
						1,
						0,
						-1
					};
				}
				else if (power <= 100)
				{
					noteInterval = 10;
					jumpNoteInterval = 3;
					jumpTable = new int[]
					{
						3,
						6,
						9,
						11,
						13,
						14,
						15,
						15,
						14,
						13,
						12,
						11,
						10,
						8,
						6,
						4,
						2,
						0,
						-1
					};
				}
				else
				{
					noteInterval = 8;
					jumpNoteInterval = 2;
					jumpTable = new int[]
					{
						4,
						8,
						12,
						15,
						17,
						19,
						20,
						20,
						18,
						16,
						14,
						12,
						10,
						8,
						6,
						4,
						2,
						0,
						-1
					};
				}
				// During the helicopter entrance the pose is held from timeline 60 onward,
				// whatever the dancer's own time.
				if ((humanTime[j] >= 60 && humanTime[j] <= 110) || (heliFlag == 1 && FormTime + LiveOpenTime >= 60))
				{
					LiveHumanAnime[j] = 22;
					// The method returns 1 while any dancer's time is in 72..95, the window the
					// caller checks.
					if (humanTime[j] >= 72 && humanTime[j] <= 95)
					{
						result = 1;
					}
				}
				// The target x drifts left for 30 calls and right for the next 30, so it ends
				// where it started.
				if (TTime >= 130 && TTime < 160)
				{
					LiveHumanX_[j]--;
				}
				if (TTime >= 160 && TTime < 190)
				{
					LiveHumanX_[j]++;
				}
				// A fallen dancer keeps its drawn x while the target moves on; fall later walks it
				// back.
				if (Fall[j] == 0)
				{
					LiveHumanX[j] = LiveHumanX_[j];
				}
				if (humanTime[j] >= 130 && humanTime[j] < 190)
				{
					elapsed = humanTime[j] - 130;
					// The pose changes every 10 ticks over four frames; time 155 gives elapsed 25,
					// 25/10 = 2, so DanceAnim[2].
					if (elapsed / 10 % 4 == 0)
					{
						LiveHumanAnime[j] = DanceAnim[0];
					}
					else if (elapsed / 10 % 4 == 1)
					{
						LiveHumanAnime[j] = DanceAnim[1];
					}
					else if (elapsed / 10 % 4 == 2)
					{
						LiveHumanAnime[j] = DanceAnim[2];
					}
					else
					{
						LiveHumanAnime[j] = DanceAnim[3];
					}
					if (humanTime[j] % noteInterval == 0 && Fall[j] == 0)
					{
						if (j == 0)
						{
							AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, -10 + 30 * Rndm (2) - 2 + Rndm (3) * 2, -30, Rndm (4), 25);
						}
						else if (memberSlot[j] <= 2)
						{
							AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, -12 + Rndm (3) * 2, -30, Rndm (4), 25);
						}
						else if (memberSlot[j] >= 3)
						{
							AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, 18 + Rndm (3) * 2, -30, Rndm (4), 25);
						}
					}
				}
				if (humanTime[j] >= 204 && humanTime[j] < 224)
				{
					LiveHumanAnime[j] = DanceAnim[21];
				}
				// Steps 0..20 run past the 19-entry table, so the last steps clamp to index 18,
				// the closing -1 entry.
				if (humanTime[j] >= 204 && humanTime[j] <= 224 && Fall[j] == 0)
				{
					elapsed = humanTime[j] - 204;
					step = elapsed;
					if (step >= jumpTable.Length)
					{
						step = jumpTable.Length - 1;
					}
					LiveHumanJump[j] = jumpTable[step];
					if (humanTime[j] >= 210 && humanTime[j] % jumpNoteInterval == 0)
					{
						// The leader has memberSlot 0, so it passes both tests and sends notes to
						// both sides; at time 214 the spread is 4, giving offsets -14 and 14 with
						// rise -34.
						if (memberSlot[j] <= 2)
						{
							AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, -10 - (humanTime[j] - 210), -30 - (humanTime[j] - 210), Rndm (4), 25);
						}
						if (j == 0 || memberSlot[j] >= 3)
						{
							AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, 10 + (humanTime[j] - 210), -30 - (humanTime[j] - 210), Rndm (4), 25);
						}
					}
				}
				if (humanTime[j] == 223)
				{
					LiveHumanAnime[j] = 23;
					HumanFire[ZyuminHuman[LiveHumanZyumin[j]]] = 0;
				}
				if (humanTime[j] == 236)
				{
					LiveHumanAnime[j] = 19;
				}
				if (humanTime[j] == 250)
				{
					LiveHumanAnime[j] = 3;
				}
				if (humanTime[j] == 259)
				{
					FormTime3 = 0;
				}
				if (humanTime[j] >= 260)
				{
					if (FormTime3 / 14 % 2 == 0)
					{
						LiveHumanAnime[j] = 12;
					}
					else
					{
						LiveHumanAnime[j] = 22;
					}
				}
				fall(j, TTime, power, 180);
			}
			// The leader's closing balloon picks one of three lines; the third depends on the
			// gender value of the leader's graphic.
			if (humanTime[0] == 270)
			{
				step = Rndm(3);
				if (step == 0)
				{
					LiveHumanFukiIndex[0] = 24;
				}
				else if (step == 1)
				{
					LiveHumanFukiIndex[0] = 25;
				}
				else if (step == 2)
				{
					if (CallGraphSeibetu(ZyuminGraph[LiveHumanZyumin[0]]) == 0)
					{
						LiveHumanFukiIndex[0] = 26;
					}
					else
					{
						LiveHumanFukiIndex[0] = 23;
					}
				}
				LiveHumanFukiTime[0] = PINCH_SACLE_PADDING;
			}
			return result;
		}
		
		private void fall(int t, int TTime, int para, int endTime)
		{
			bool fallen = false;
			// A stumble is only rolled on even FormTime frames, and never when the show's dance
			// value is at or below the dancer's power.
			int chance = para + FallRate - LiveIndex * 30;
			if (Rndm(chance) == 0 && FormTime % 2 == 0)
			{
				fallen = true;
			}
			if (LiveDance[LiveIndex] <= para)
			{
				fallen = false;
			}
			// The leader (t 0) never stumbles, and new stumbles only start inside the TTime
			// window; each costs satisfaction.
			if (t != 0 && fallen && Fall[t] == 0 && TTime >= 140 && TTime <= endTime - 60)
			{
				FallFlag = 1;
				Fall[t] = 1;
				FallVar[t]++;
				LiveManzoku -= ((Fall[t] != 3) ? 2 : 4);
			}
			// Three stumbles make Fall 3. The reset branch below excludes that state, so the
			// dancer stays down here.
			if (FallVar[t] >= 3)
			{
				Fall[t] = 3;
			}
			if (Fall[t] == 3)
			{
				if (FallCount[t] <= 2)
				{
					LiveHumanAnime[t] = 25;
				}
				else
				{
					LiveHumanAnime[t] = 26;
				}
				FallCount[t] += 1;
			}
			// A normal stumble lies down for about 60 calls and stands at 58. The next call resets
			// the counter and sets Fall 2, walking back.
			if (Fall[t] == 1 && FallCount[t] <= 60)
			{
				if (FallCount[t] <= 2)
				{
					LiveHumanAnime[t] = 25;
				}
				else
				{
					LiveHumanAnime[t] = 25;
				}
				if (FallCount[t] >= 58)
				{
					LiveHumanAnime[t] = 3;
				}
				FallCount[t] += 1;
			}
			else if (FallCount[t] >= 60 && Fall[t] != 3)
			{
				Fall[t] = 2;
				FallCount[t] = 0;
			}
			if (Fall[t] == 2)
			{
				if (LiveHumanX[t] == LiveHumanX_[t])
				{
					Fall[t] = 0;
				}
				else
				{
					FallCount[t]++;
					if (FallCount[t] % 12 <= 2)
					{
						LiveHumanAnime[t] = 15;
					}
					else if (FallCount[t] % 12 <= 5)
					{
						LiveHumanAnime[t] = 3;
					}
					else if (FallCount[t] % 12 <= 8)
					{
						LiveHumanAnime[t] = 20;
					}
					else
					{
						LiveHumanAnime[t] = 3;
					}
					// The dancer walks back up to 2 pixels per call and clears the fall state on
					// reaching the target x.
					for (int i = 0; i < 2; i++)
					{
						if (LiveHumanX[t] > LiveHumanX_[t])
						{
							LiveHumanX[t]--;
						}
						if (LiveHumanX[t] < LiveHumanX_[t])
						{
							LiveHumanX[t]++;
						}
						if (LiveHumanX[t] == LiveHumanX_[t])
						{
							FallCount[t] = 0;
							Fall[t] = 0;
							break;
						}
					}
				}
			}
		}
		
		public int SeasonFuki(int t)
		{
			// Month is TimeDay/4 % 12 + 1 and week is TimeDay % 4 + 1. TimeDay 47 gives month 12,
			// week 4, so 48. The checks run in order, so an earlier match wins.
			if (TimeDay / 4 % 12 + 1 == 12 && TimeDay % 4 + 1 == 4)
			{
				HumanDataYoyaku[t] = 1;
				return 48;
			}
			if ((TimeDay / 4 % 12 + 1 == 7 || TimeDay / 4 % 12 + 1 == 8))
			{
				return 46;
			}
			if ((TimeDay / 4 % 12 + 1 == 12 || TimeDay / 4 % 12 + 1 == 1))
			{
				return 47;
			}
			if (TimeDay / 4 % 12 + 1 == 2)
			{
				return 50;
			}
			if (TimeDay / 4 % 12 + 1 == 8)
			{
				return 74;
			}
			if (TimeDay / 4 % 12 + 1 == 9)
			{
				HumanDataYoyaku[t] = 1;
				return 75;
			}
			if (TimeDay / 4 % 12 + 1 == 10)
			{
				return 76;
			}
			if (TimeDay / 4 % 12 + 1 == 11)
			{
				return 77;
			}
			if (TimeDay / 4 % 12 + 1 == 3)
			{
				return 78;
			}
			if (TimeDay / 4 % 12 + 1 == 5)
			{
				return 79;
			}
			// Months with no check above (4 and 6) fall through to this default and also set the
			// reservation flag.
			HumanDataYoyaku[t] = 1;
			return 53;
		}
		
		public int NinkiCustomer(int index)
		{
			int result = 0;
			int best = 0;
			// Only a strictly larger total replaces the best, so ties keep the lower index and
			// all-zero totals return 0.
			for (int i = 0; i < 4; i++)
			{
				int total = ZyuminNinki[index][i][0] + ZyuminNinki[index][i][1];
				if (best < total)
				{
					best = total;
					result = i;
				}
			}
			return result;
		}
		
		public void KaraokeEvent(int media, int val, int human)
		{
			// Runs only once media reaches the karaoke threshold. A val outside 0-3 leaves the age
			// group empty.
			if (media >= KaraokeNinkiVal && val >= 0)
			{
				string ageGroup = string.Empty;
				switch (val)
				{
					case 0:
					{
						ageGroup = "孩子";
						break;
					}
					case 1:
					{
						ageGroup = "年轻人";
						break;
					}
					case 2:
					{
						ageGroup = "中年人";
						break;
					}
					case 3:
					{
						ageGroup = "年长者";
						break;
					}
				}
				string message = HumanCDName[human][0] + "在" + ageGroup + "之间|掀起了巨浪!!|在卡拉OK中也很受欢迎!!";
				SoundPlay(1, 1);
				AddKaiwa(message, 0, 0, 14, 3);
				EventGraphic = 0;
				EventStringCenter = -1;
				EventGChange(2, EventGraphic);
				EventModoriForm = 0;
				ModeForm = 25;
				// The flag is set to -1 after the announcement.
				KaraokeNinkiFlag1 = -1;
			}
		}
	}
}
