/*
 * Handles one frame of key input for the office screens 9 through 18, choosing a branch by
 * MyFormBase.ModeForm. Each branch moves cursors held in static MyFormBase fields through canvas_
 * key checks. On a confirm press it changes shared game state, such as funds through Calcu, artist
 * parameters and lists, and either queues dialogue with AddKaiwa or sets ModeForm to the next
 * screen. Only one branch runs per call, because each branch returns. Screens hand off to one
 * another through ModeForm, ModeFormBack and KaiwaMoforiForm: for example, lesson mode 11 leads to
 * result mode 16 and back, and dialogue mode 14 runs deferred actions through KaiwaNextAction.
 */
using System;

using bririlin.unity.util;

using kfw;
using kfw.panel;

namespace form
{
	public partial class SubForm : MyFormBase
	{

		/// <summary>
		/// Returns true for every mode, including modes it does not handle, except caption 150 in
		/// mode 15, which returns the result of RemoveAllForms.
		/// </summary>
		public bool Update2()
		{
			// Mode 9 is a settings list. frame_ cycles from 0 to 19, and ModeFormZenkai is cleared
			// to -1 on every frame while this screen is open.
			if (MyFormBase.ModeForm == 9) {
				frame_ = (frame_ + 1) % 20;
				MyFormBase.ModeFormZenkai = -1;
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP)) {
					// Adding Length before the modulo keeps the index non-negative, so with 4
					// entries, up from 0 gives (0 - 1 + 4) % 4 = 3.
					select_ = (select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
				}
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN)) {
					select_ = (select_ + 1) % CONFIG_NAMES.Length;
				}

				// Reads the stored value with a default of 0. For reversed entries, (x + 1) % 2
				// swaps 0 and 1, so editing works on the inverted sense. This assumes reversed
				// entries only hold 0 or 1.
				int prevValue = GetTouchValue(CONFIG_VALUES[select_], 0);
				if (CONFIG_VALUE_REVERSE[select_]) {
					prevValue = (prevValue + 1) % 2;
				}
				// _Value keeps the value before editing, so SetTouchValue is called only when left
				// or right actually changed it.
				int _Value = prevValue;
				// The speed entry can be changed only while sysSave_.ints[11] is nonzero. Every
				// other entry can always be changed.
				if (select_ != CONFIG_SPEED || 0 != apdat_.sysSave_.ints[11]) {
					if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT)) {
						// Wraps within 0 to MAX-1. For example, with MAX 3, left from 0 gives (0 -
						// 1 + 3) % 3 = 2.
						prevValue = (prevValue - 1 + CONFIG_VALUE_MAX[select_]) % CONFIG_VALUE_MAX[select_];
					}
					if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT)) {
						prevValue = (prevValue + 1) % CONFIG_VALUE_MAX[select_];
					}
				}
				if (_Value != prevValue) {
					// Flips the value back before storing it, so the stored value keeps its
					// original sense.
					if (CONFIG_VALUE_REVERSE[select_]) {
						prevValue = (prevValue + 1) % 2;
					}
					SetTouchValue(CONFIG_VALUES[select_], prevValue);
				}
				// Saves the system data and returns to mode 0. A failed save is only logged, and
				// only when Config.PRINT is set, so it does not stop the screen from closing.
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2)) {
					try {
						apdat_.SaveSystem();
					} catch (Exception e) {
						if (bririlin.common.cfg.Config.PRINT)
							Log.Info(e);
					}
					MyFormBase.ModeForm = 0;
					return true;
				}
				return true;
			}
			// Mode 10 moves FormY within 0 to 2, clamping at the ends instead of wrapping.
			if (MyFormBase.ModeForm == 10) {
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP)) {
					MyFormBase.FormY--;
					if (MyFormBase.FormY < 0)
						MyFormBase.FormY = 0;
				}
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN)) {
					MyFormBase.FormY++;
					if (MyFormBase.FormY > 2)
						MyFormBase.FormY = 2;
				}
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON3)) {
				}
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && 0 == MyFormBase.FormY) {
				}

				return true;
			}
			// Mode 11 is the lesson grid with 5 rows per column. StatusY wraps from 0 to 4, and
			// FormX wraps over (ListMax - 1) / 5 + 1 columns. For example, ListMax 12 gives
			// columns 0 to 2.
			if (MyFormBase.ModeForm == 11) {
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP)) {
					MyFormBase.StatusY--;
					if (MyFormBase.StatusY < 0)
						MyFormBase.StatusY = 4;
				}
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN)) {
					MyFormBase.StatusY++;
					if (MyFormBase.StatusY > 4)
						MyFormBase.StatusY = 0;
				}
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT)) {
					MyFormBase.FormX++;
					// With ListMax 12, moving right from column 2 gives 3 > (12 - 1) / 5 = 2,
					// which wraps to 0.
					if (MyFormBase.FormX > (MyFormBase.ListMax - 1) / 5)
						MyFormBase.FormX = 0;
				}
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT)) {
					MyFormBase.FormX--;
					if (MyFormBase.FormX < 0)
						MyFormBase.FormX = (MyFormBase.ListMax - 1) / 5;
				}
				// Softkey 2 goes back to mode 3 and restores that screen's saved state through
				// LoadForm.
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2)) {
					MyFormBase.ModeForm = 3;
					MyFormBase.LoadForm(MyFormBase.ModeForm);
				}
				// The cell index is FormX * 5 + StatusY, and it must address a list entry. With
				// ListMax 12, cell (2, 3) gives 13, so the press is ignored. SaveForm stores mode
				// 11's state so that mode 16 can restore it later.
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && MyFormBase.FormX * 5 + MyFormBase.StatusY < MyFormBase.ListMax) {
					MyFormBase.SaveForm(MyFormBase.ModeForm);
					MyFormBase.LessonIndex = MyFormBase.List[MyFormBase.FormX * 5 + MyFormBase.StatusY];
					// Funds are checked first, then kiryoku. Failing either check only queues
					// dialogue and changes no state. Rndm(2) picks one of the two tired lines.
					if (MyFormBase.Shikin < MyFormBase.LessonHiyou[MyFormBase.LessonIndex]) {
						MyFormBase.AddKaiwa("资金不足", MyFormBase.ModeForm);
					} else {
						if (MyFormBase.HumanKiryokuNow[MyFormBase.HumanIndex] < MyFormBase.LessonKiryoku[MyFormBase.LessonIndex]) {
							if (MyFormBase.Rndm(2) == 0) {
								MyFormBase.AddKaiwa("气力不足请稍作休息。", MyFormBase.ModeForm, 1, 14, 4, MyFormBase.ZyuminName[MyFormBase.ZyuminIndex],
										MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex]);
							} else {
								MyFormBase.AddKaiwa("有点累了。|想要休息一下", MyFormBase.ModeForm, 1, 14, 4, MyFormBase.ZyuminName[MyFormBase.ZyuminIndex],
										MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex]);
							}
						} else {
							// On success, the lesson cost is paid through Calcu with mode 0, the
							// human's play counters are reset, and the lesson's kiryoku is
							// deducted, with a floor of 1.
							MyFormBase.Calcu(- MyFormBase.LessonHiyou[MyFormBase.LessonIndex], 0);
							MyFormBase.HumanPlayMode[MyFormBase.HumanIndex] = 0;
							MyFormBase.HumanPlayTime[MyFormBase.HumanIndex] = 0;
							MyFormBase.HumanPlayNow[MyFormBase.HumanIndex] = 0;
							MyFormBase.HumanKiryokuNow[MyFormBase.HumanIndex] -= MyFormBase.LessonKiryoku[MyFormBase.LessonIndex];
							if (MyFormBase.HumanKiryokuNow[MyFormBase.HumanIndex] < 1) {
								MyFormBase.HumanKiryokuNow[MyFormBase.HumanIndex] = 1;
							}
							int i;
							int[] number = new int[6];
							for (i = 0; i < 6; i++) {
								number[i] = MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminIndex, i);
							}
							for (i = 0; i < 6; i++) {
								MyFormBase.ParaUp[i] = 0;
							}
							MyFormBase.LogD(MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] + " " + MyFormBase.LessonName[MyFormBase.LessonIndex] + "开始");
							MyFormBase.SceneKekka = 0;
							int superChance = 0;
							int dai = 0;
							// && binds tighter than ||. superChance is set when super uses remain
							// and a Rndm(7) roll gives 0, or whenever HumanFire is positive.
							if (MyFormBase.ZyuminSuperMax[MyFormBase.ZyuminIndex] > 0 && MyFormBase.Rndm(7) == 0 || MyFormBase.HumanFire[MyFormBase.HumanIndex] > 0) {
								superChance = 1;
							}
							MyFormBase.LogD("名字\t\t内部\t内部最大\t显示");
							for (i = 0; i < 6; i++) {
								MyFormBase.LogD(MyFormBase.ParaName[i] + "\t\t" + MyFormBase.ZyuminParaNow[MyFormBase.ZyuminIndex][i] + "\t" + MyFormBase.ZyuminParaMax[MyFormBase.ZyuminIndex][i] + "\t"
										+ MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminIndex, i));
							}
							// Only parameters with a nonzero LessonParaUp are processed. The cap v
							// is the lesson maximum, where 0 means 999, clamped to the artist's
							// own maximum. HumanFire levels 1 to 4 then raise it by 30 to 60
							// percent. Because that boost comes after the clamp, v can exceed the
							// artist's maximum.
							for (i = 0; i < 6; i++) {
								if (MyFormBase.LessonParaUp[MyFormBase.LessonIndex][i] != 0) {
									int v = MyFormBase.LessonParaMax[MyFormBase.LessonIndex][i];
									if (MyFormBase.LessonParaMax[MyFormBase.LessonIndex][i] == 0)
										v = 999;
									if (v > MyFormBase.ZyuminParaMax[MyFormBase.ZyuminIndex][i])
										v = MyFormBase.ZyuminParaMax[MyFormBase.ZyuminIndex][i];
									if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 1) {
										v = v * 130 / 100;
									} else if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 2) {
										v = v * 140 / 100;
									} else if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 3) {
										v = v * 150 / 100;
									} else if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 4) {
										v = v * 160 / 100;
									}
									// v2 is the remaining headroom below the cap. A v2 of 0 or
									// less leaves ParaUp at 0 from the reset.
									int v2 = v - MyFormBase.ZyuminParaNow[MyFormBase.ZyuminIndex][i];
									if (v2 > 0) {
										// Headroom above 23 gives the full lesson value plus
										// Rndm(half) plus Rndm(2). For example, with up 10 this is
										// 10 + Rndm(5) + Rndm(2). The > 0 guard skips Rndm when
										// half rounds to 0.
										if (v2 > 23) {
											MyFormBase.LogD("还不够");
											MyFormBase.ParaUp[i] = MyFormBase.LessonParaUp[MyFormBase.LessonIndex][i] * 100 / 100;
											if (MyFormBase.LessonParaUp[MyFormBase.LessonIndex][i] * 50 / 100 > 0) {
												MyFormBase.ParaUp[i] += MyFormBase.Rndm(MyFormBase.LessonParaUp[MyFormBase.LessonIndex][i] * 50 / 100);
											}
											MyFormBase.ParaUp[i] += MyFormBase.Rndm(2);
										} else if (v2 > 8) {
											MyFormBase.LogD("还差一点");
											MyFormBase.ParaUp[i] = MyFormBase.LessonParaUp[MyFormBase.LessonIndex][i] * 40 / 100;
											if (MyFormBase.LessonParaUp[MyFormBase.LessonIndex][i] * 20 / 100 > 0) {
												MyFormBase.ParaUp[i] += MyFormBase.Rndm(MyFormBase.LessonParaUp[MyFormBase.LessonIndex][i] * 20 / 100);
											}
											MyFormBase.ParaUp[i] += MyFormBase.Rndm(2);
										} else {
											// Headroom from 1 to 8 ignores the lesson value and
											// gives only Rndm(2).
											MyFormBase.LogD("接近上限");
											MyFormBase.ParaUp[i] = MyFormBase.Rndm(2);
										}
									}
									// A negative lesson value replaces the tiered result only when
									// HumanFire is 0.
									if (MyFormBase.HumanFire[MyFormBase.HumanIndex] == 0 && MyFormBase.LessonParaUp[MyFormBase.LessonIndex][i] < 0) {
										MyFormBase.ParaUp[i] = MyFormBase.LessonParaUp[MyFormBase.LessonIndex][i];
									}
									// Keeps the internal value from going below 0. For example, a
									// value of 3 with ParaUp -5 becomes ParaUp -3.
									if (MyFormBase.ZyuminParaNow[MyFormBase.ZyuminIndex][i] + MyFormBase.ParaUp[i] < 0) {
										MyFormBase.ParaUp[i] = 0 - MyFormBase.ZyuminParaNow[MyFormBase.ZyuminIndex][i];
									}
									// On a super chance, positive gains are multiplied by (160 +
									// Rndm(70)) / 100, which is at least 1.6 times, and losses are
									// cancelled. dai records that at least one gain was boosted.
									if (superChance == 1) {
										if (MyFormBase.ParaUp[i] > 0) {
											MyFormBase.ParaUp[i] = MyFormBase.ParaUp[i] * (160 + MyFormBase.Rndm(70)) / 100;
											dai = 1;
										}
										if (MyFormBase.ParaUp[i] < 0) {
											MyFormBase.ParaUp[i] = 0;
										}
									}
									MyFormBase.LogD(MyFormBase.ParaName[i] + "\t" + v + "\t到达上限" + v2 + "\tL_Up "
											+ MyFormBase.LessonParaUp[MyFormBase.LessonIndex][i] + "\tL_Max "
											+ MyFormBase.LessonParaMax[MyFormBase.LessonIndex][i] + "\t最终" + MyFormBase.ParaUp[i]);
								}
								// Adds the raw gain to the internal value. The displayed value
								// comes from CallZyuminParaNow and can differ from it.
								MyFormBase.ZyuminParaNow[MyFormBase.ZyuminIndex][i] += MyFormBase.ParaUp[i];
							}
							for (i = 0; i < 6; i++) {
								// After these two lines, number holds the displayed value after
								// minus before. For example, 40 before and 43 after gives 3.
								number[i] -= MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminIndex, i);
								number[i] = -number[i];
							}
							// ParaUp is rewritten as the displayed change. SceneKekka becomes 1 if
							// any value changed, and c sums only the positive changes for
							// OnpuTime.
							int c = 0;
							for (i = 0; i < 6; i++) {
								MyFormBase.ParaUp[i] = number[i];
								if (MyFormBase.ParaUp[i] != 0)
									MyFormBase.SceneKekka = 1;
								if (MyFormBase.ParaUp[i] > 0)
									c += MyFormBase.ParaUp[i];
							}
							// A boosted result uses up one super and sets SceneKekka to 2. The
							// bubble is shown only when HumanFire is positive.
							if (dai == 1) {
								if (MyFormBase.HumanFire[MyFormBase.HumanIndex] > 0) {
									MyFormBase.SceneFukiTime = 30;
									MyFormBase.SceneFukiIndex = 13;
								}
								MyFormBase.ZyuminSuperMax[MyFormBase.ZyuminIndex]--;
								MyFormBase.SceneKekka = 2;
							}
							MyFormBase.LogD("剩余大成功" + MyFormBase.ZyuminSuperMax[MyFormBase.ZyuminIndex] + "次");
							// The result scene's length comes from the lesson. FormTime is reset
							// and mode 16 shows the result.
							MyFormBase.SceneTimeMax = MyFormBase.LessonTimeMax[MyFormBase.LessonIndex];

							dai = 1;
							MyFormBase.OnpuTime = 0;
							if (MyFormBase.SceneKekka == 1 || MyFormBase.SceneKekka == 2) {
								MyFormBase.OnpuTime = c;
							}
							MyFormBase.FormTime = 0;
							MyFormBase.ModeForm = 16;
						}
					}
				}
				return true;
			}

			// Mode 12 is a scrolled recruit list. StatusY is the visible row from 0 to 4, and
			// FormY is the top offset, so the entry is FormY + StatusY. Left and right toggle
			// FormX between 0 and 1.
			if (MyFormBase.ModeForm == 12) {
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT) || canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT)) {
					MyFormBase.FormX++;
					MyFormBase.FormX %= 2;
				}
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP)) {
					MyFormBase.StatusY--;
					// Moving up past the top row scrolls the list. Moving up past the list start
					// wraps to the last window, with FormY = ListMax - 5 (at least 0) and StatusY
					// 4.
					if (MyFormBase.StatusY < 0) {
						MyFormBase.StatusY = 0;
						MyFormBase.FormY--;
						if (MyFormBase.FormY < 0) {
							MyFormBase.StatusY = 4;
							MyFormBase.FormY = MyFormBase.ListMax - 4 - 1;
							if (MyFormBase.FormY < 0)
								MyFormBase.FormY = 0;
						}
					}
				}
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN)) {
					MyFormBase.StatusY++;
					// Moving down past row 4 scrolls the list. With ListMax 8, FormY can reach 3,
					// and one more step past it resets both values to 0.
					if (MyFormBase.StatusY > 4) {
						MyFormBase.StatusY = 4;
						MyFormBase.FormY++;
						if (MyFormBase.FormY > MyFormBase.ListMax - 4 - 1) {
							MyFormBase.StatusY = 0;
							MyFormBase.FormY = 0;
						}
					}
				}
				// The entry index must be below ListMax. The cost is checked against BosyuHiyou
				// before anything changes.
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && MyFormBase.FormY + MyFormBase.StatusY < MyFormBase.ListMax) {
					if (MyFormBase.Shikin < MyFormBase.BosyuHiyou[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]]) {
						MyFormBase.AddKaiwa("资金不足", MyFormBase.ModeForm);
					} else {
						// Pays with Calcu mode 6 and records which recruitment this artist slot
						// runs, starting its progress at 1.
						MyFormBase.Calcu(- MyFormBase.BosyuHiyou[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]], 6);
						MyFormBase.ArtistBosyuIndex[MyFormBase.ArtistIndex] = MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY];
						MyFormBase.ArtistBosyuNow[MyFormBase.ArtistIndex] = 1;
						// BosyuStar picks how many leading ZyuminGraph entries the passer-by
						// graphics are drawn from, so it must be 0 to 5. Each slot's start time is
						// spread out by 30 per slot plus Rndm(30).
						int[] zyuminMax = new[] {16, 27, 42, 48, 53, 81};
						int zMax = zyuminMax[MyFormBase.BosyuStar[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]]];
						for (int i = 0; i < MyFormBase.ArtistBosyuMobTime[MyFormBase.ArtistIndex].Length; i++) {
							MyFormBase.ArtistBosyuMobAnime[MyFormBase.ArtistIndex][i] = MyFormBase.Rndm(20);
							MyFormBase.ArtistBosyuMobTime[MyFormBase.ArtistIndex][i] = MyFormBase.Rndm(30) + i * 30;
							MyFormBase.ArtistBosyuMobGraph[MyFormBase.ArtistIndex][i] = MyFormBase.ZyuminGraph[MyFormBase.Rndm(zMax)];
							MyFormBase.ArtistBosyuMobDirec[MyFormBase.ArtistIndex][i] = MyFormBase.Rndm(50) % 2;
						}
						MyFormBase.ArtistBosyuMobMax[MyFormBase.ArtistIndex] = MyFormBase.BosyuHumanVal[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]];
						// Kind 0 runs for 14 * TimeDayWidth / 7 and other kinds run for 21 *
						// TimeDayWidth / 7. For example, a width of 7 gives 14 or 21.
						if (MyFormBase.BosyuSyurui[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]] == 0) {
							MyFormBase.ArtistBosyuMax[MyFormBase.ArtistIndex] = 14 * MyFormBase.TimeDayWidth / 7;
						} else {
							MyFormBase.ArtistBosyuMax[MyFormBase.ArtistIndex] = 21 * MyFormBase.TimeDayWidth / 7;
						}
						string S_kaiwa = string.Empty;
						// The announcement text depends on the recruitment kind, and closing it
						// returns to mode 0.
						if (MyFormBase.BosyuSyurui[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]] == 0) {
							S_kaiwa += "事务所的优秀员工们开始去" + MyFormBase.BosyuName[MyFormBase.ArtistBosyuIndex[MyFormBase.ArtistIndex]]
									+ "物色人才了。/想必过一段时间后就能找到不错的人才了!!";
						} else {
							S_kaiwa += "事务所的优秀员工们开始进行" + MyFormBase.BosyuName[MyFormBase.ArtistBosyuIndex[MyFormBase.ArtistIndex]]
									+ "了。/想必过一段时间后就能找到不错的人才了!!";
						}
						MyFormBase.AddKaiwa(S_kaiwa, 0);
					}
				}
				return true;
			}

			// Mode 13 toggles FormY between 0 and 1. Down is checked first, so it wins when both
			// keys repeat in the same frame.
			if (MyFormBase.ModeForm == 13) {
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN)) {
					if (MyFormBase.FormY <= 0)
						MyFormBase.FormY++;
				} else if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP)) {
					if (MyFormBase.FormY >= 1)
						MyFormBase.FormY--;
				}
				return true;
			}

			if (MyFormBase.ModeForm == 14) {
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2)) {
					// Mode 14 pages dialogue 4 lines at a time, and KaiwaTime is the number of
					// characters revealed. If the page is not fully shown, a press reveals all of
					// it. The next press moves on.
					if ((java.lang.StringEx.Length(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 4])
							+ java.lang.StringEx.Length(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 4 + 1])
							+ java.lang.StringEx.Length(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 4 + 2]) + java.lang.StringEx
								.Length(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 4 + 3])) > MyFormBase.KaiwaTime) {
						MyFormBase.KaiwaTime = java.lang.StringEx.Length(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 4])
								+ java.lang.StringEx.Length(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 4 + 1])
								+ java.lang.StringEx.Length(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 4 + 2]) + java.lang.StringEx
										.Length(MyFormBase.KaiwaLine[MyFormBase.KaiwaPage * 4 + 3]);
					} else {
						MyFormBase.KaiwaTime = 0;
						// The page count is (KaiwaMax - 1) / 4 + 1. For example, KaiwaMax 6 gives
						// pages 0 and 1. After the last page, control returns to KaiwaMoforiForm
						// and any pending money change is applied once.
						if (MyFormBase.KaiwaPage < (MyFormBase.KaiwaMax - 1) / 4) {
							MyFormBase.KaiwaPage++;
						} else {
							MyFormBase.KaiwaPage = 0;
							MyFormBase.ModeForm = MyFormBase.KaiwaMoforiForm;
							MyFormBase.FormTime = 0;
							if (MyFormBase.KaiwaNextShikin != 0) {
								MyFormBase.Calcu(MyFormBase.KaiwaNextShikin, MyFormBase.KaiwaNextShikinMode);
							}
							MyFormBase.KaiwaNextShikin = 0;
							if (MyFormBase.KaiwaNextAction > 0) {
								// The action is cleared before it is dispatched, so an action that
								// queues new dialogue, such as 6 setting 8, can set a new pending
								// action without it being wiped.
								int flag_1 = MyFormBase.KaiwaNextAction;
								MyFormBase.KaiwaNextAction = 0;
								if (flag_1 == 1) {
									// Action 1 opens the yes/no screen with caption 251, which
									// returns to mode 22 on No.
									MyFormBase.YesNoX = 0;
									MyFormBase.ModeFormBack = 22;
									MyFormBase.ModeCaption = 251;
									MyFormBase.ModeForm = 15;
								}

								if (flag_1 == 2) {
									MyFormBase.SoundBGM = 7;
									SoundPlay(0, MyFormBase.SoundBGM);
									MyFormBase.ModeForm = 24;
								}

								if (flag_1 == 3) {
									MyFormBase.YesNoX = 0;
									// ModeFormBack takes ModeForm, which at this point has already
									// been set to KaiwaMoforiForm.
									MyFormBase.ModeFormBack = MyFormBase.ModeForm;
									MyFormBase.ModeCaption = 253;
									MyFormBase.ModeForm = 15;
								}

								if (flag_1 == 4) {
									MyFormBase.StartRecordIseki();
								}

								if (flag_1 == 5) {
									MyFormBase.SoundBGM = 8;
									SoundPlay(0, MyFormBase.SoundBGM);
									MyFormBase.ModeForm = 31;
								}
								int i;
								// Action 6 lists kind-0 artists whose enabled state is 4 or 5. If
								// any exist, the cursors are reset and the choice opens in mode
								// 38. Otherwise it skips ahead to action 8 after one more line of
								// dialogue.
								if (flag_1 == 6) {
									MyFormBase.ZyuminListMax = 0;
									for (i = 0; i < MyFormBase.ZyuminMax; i++) {
										if (MyFormBase.ZyuminSyurui[i] == 0) {
											if (MyFormBase.ZyuminEnabled[i] == 4 || MyFormBase.ZyuminEnabled[i] == 5) {
												MyFormBase.ZyuminList[MyFormBase.ZyuminListMax++] = i;
											}
										}
									}
									if (MyFormBase.ZyuminListMax > 0) {
										MyFormBase.StatusX = 0;
										MyFormBase.StatusY = 0;
										MyFormBase.FormX = 0;
										MyFormBase.FormY = 0;
										MyFormBase.FormPageNow = 1;
										MyFormBase.AddKaiwa(MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] + "想要继承谁的能力呢？", 38);
									} else {
										MyFormBase.AddKaiwa(MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] + "要朝哪个演艺道路前进呢？", 0);
										MyFormBase.KaiwaNextAction = 8;
									}
								}

								// Action 7 stops the music and sets MainMode to 0. The award event
								// in mode 25 follows only when LiveHumanZisya is 1.
								if (flag_1 == 7) {
									SoundPlay(0, -1);
									MyFormBase.MainMode = 0;
									if (MyFormBase.LiveHumanZisya[MyFormBase.DexZyusyoIndex] == 1) {
										MyFormBase.ZyuminIndex = MyFormBase.LiveHumanZyumin[MyFormBase.DexZyusyoIndex];
										MyFormBase.HumanIndex = MyFormBase.ZyuminHuman[MyFormBase.ZyuminIndex];
										SoundPlay(1, 1);
										string S_kaiwa = "在获奖的影响下，今后|CD的销售量和演唱会的动员数|都会大幅提升!!";
										MyFormBase.AddKaiwa(S_kaiwa, 0, 0, 14, 3);
										MyFormBase.EventActionMode = 2;
										MyFormBase.EventStringCenter = -1;
										MyFormBase.EventGraphic = 0;
										MyFormBase.EventGChange(2, MyFormBase.EventGraphic);
										MyFormBase.EventModoriForm = 0;
										MyFormBase.ModeForm = 25;
									}
								}

								if (flag_1 == 8) {
									MyFormBase.FormPageNow = 1;
									MyFormBase.StartChangeSyogo();
								}

								if (flag_1 == 9) {
									MyFormBase.StartScene(8);
								}

								if (flag_1 == 10) {
									MyFormBase.DelHuman(MyFormBase.HumanIndex);
								}

								// Action 11 shows a bubble only when LiveHakkenConcept is
								// positive.
								if (flag_1 == 11 && MyFormBase.LiveHakkenConcept > 0) {
									MyFormBase.CallFuki(2, 0, MyFormBase.LiveHakkenConcept, 50, MyFormBase.HumanObjec[MyFormBase.HumanIndex]);
									MyFormBase.BonusConceptFlag = 0;
								}

								if (flag_1 == 12) {
									// CallSyogoThema results 1, 2 and 3 choose the dialogue and
									// event graphics 0, 1 and 9. A sound plays only for results 1
									// and 2. Any other result leaves ModeForm at the return form.
									i = MyFormBase.CallSyogoThema(MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex], MyFormBase.HumanNewCDThemaIndex[MyFormBase.HumanIndex]);
									if (i == 1) {
										SoundPlay(1, 1);
										MyFormBase.AddKaiwa("演艺道路和主题的|契合度很棒啊!!|很令人期待哦。", 0, 0, 14, 3);
										MyFormBase.EventGraphic = 0;
										MyFormBase.EventGChange(2, MyFormBase.EventGraphic);
										MyFormBase.EventStringCenter = -1;
										MyFormBase.EventModoriForm = 0;
										MyFormBase.ModeForm = 25;
									} else if (i == 2) {
										SoundPlay(1, 2);
										MyFormBase.AddKaiwa("演艺道路和主题的|契合度的欠佳|利用制作来挽回吧", 0, 0, 14, 3);
										MyFormBase.EventGraphic = 1;
										MyFormBase.EventGChange(2, MyFormBase.EventGraphic);
										MyFormBase.EventStringCenter = -1;
										MyFormBase.EventModoriForm = 0;
										MyFormBase.ModeForm = 25;
									} else if (i == 3) {
										MyFormBase.AddKaiwa("演艺道路和主题的|契合度很是绝妙|事态会朝什么方向转变呢？", 0, 0, 14, 3);
										MyFormBase.EventGraphic = 9;
										MyFormBase.EventGChange(2, MyFormBase.EventGraphic);
										MyFormBase.EventStringCenter = -1;
										MyFormBase.EventModoriForm = 0;
										MyFormBase.ModeForm = 25;
									}
								}

								if (flag_1 == 13) {
									// Action 13 lists goods that are not in enabled state 4 or 5,
									// and that are either in state 2 or have a star rating no
									// higher than KaishaStar. The shop closes if nothing was
									// bought or the list is empty. Otherwise it offers more in
									// mode 53.
									MyFormBase.ListMax = 0;
									for (i = 0; i < MyFormBase.GoodsMax; i++) {
										if (MyFormBase.GoodsEnabled[i] != 4 && MyFormBase.GoodsEnabled[i] != 5) {
											if (MyFormBase.GoodsEnabled[i] == 2 || MyFormBase.GoodsStar[i] <= MyFormBase.KaishaStar) {
												MyFormBase.List[MyFormBase.ListMax++] = i;
											}
										}
									}
									if (MyFormBase.ItemKounyuMax == 0 || MyFormBase.ListMax == 0) {
										MyFormBase.AddKaiwa("啊，到了下次经营的时间了。/欢迎|下次光临。", 0, 1, 14, 4, "南瓜商会", -36);
									} else {
										MyFormBase.FormY = 0;
										MyFormBase.StatusY = 0;
										MyFormBase.AddKaiwa("还需要制作其他的吗？", 53, 1, 14, 4, "南瓜商会", -36);
									}
								}

								if (flag_1 == 14) {
									SoundPlay(1, 1);
									MyFormBase.AddKaiwa("全部艺人的体力已经回复", 0, 0, 14, 3);
									MyFormBase.EventGraphic = 0;
									MyFormBase.EventGChange(2, MyFormBase.EventGraphic);
									MyFormBase.EventModoriForm = 0;
									MyFormBase.ModeForm = 25;
								}

								if (flag_1 == 15) {
									MyFormBase.AddKaiwa(MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] + "想退职了，用" + MyFormBase.Unit((long) MyFormBase.EventBonus) + "万元来阻止其退职吗？", 0, 0, 14, 3);
									MyFormBase.EventYesNo = 0;
									MyFormBase.EventActionMode = 1;
									MyFormBase.EventGraphic = 9;
									MyFormBase.EventStringCenter = -1;
									MyFormBase.EventGChange(2, MyFormBase.EventGraphic);
									MyFormBase.EventModoriForm = 0;
									MyFormBase.ModeForm = 25;
								}

								if (flag_1 == 16) {
									MyFormBase.AddMessage(MyFormBase.ZyuminName[MyFormBase.HumanZyumin[MyFormBase.EventSuzi]] + " "
											+ MyFormBase.EigyoName[MyFormBase.EventSuzi2] + "委托",
											MyFormBase.ZyuminGraph[MyFormBase.HumanZyumin[MyFormBase.EventSuzi]]);
								}
							}
							// Reset after the last page of every dialogue, whether or not an
							// action ran.
							MyFormBase.KaiwaNextNews = -1;
						}
					}
				}
				return true;
			}

			if (MyFormBase.ModeForm == 15) {
				// Mode 15 is a yes/no choice, and either left or right toggles YesNoX between 0
				// and 1.
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT) || canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT)) {
					MyFormBase.YesNoX++;
					if (MyFormBase.YesNoX > 1) {
						MyFormBase.YesNoX = 0;
					}
				}
				// Softkey 2 counts only for captions below 150, and button 2 counts for all
				// captions. Yes is taken only for captions of 150 or more, with button 2 held and
				// YesNoX 0. Every other press goes to the No branch.
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2) && MyFormBase.ModeCaption < 150 || canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2)) {
					if (MyFormBase.ModeCaption >= 150 && canvas_.CheckKeyState(MyFormBase.INPUT_BUTTON2) && MyFormBase.YesNoX == 0) {
						if (MyFormBase.ModeCaption == 150) {
							// Caption 150 returns the result of RemoveAllForms, unlike every other
							// path.
							return formMan_.RemoveAllForms();
						} else if (MyFormBase.ModeCaption == 151) {
						} else if (MyFormBase.ModeCaption == 200) {
							MyFormBase.ModeForm = 0;
						} else if (MyFormBase.ModeCaption == 201) {
							// lvupFlag 0 ends a band level-up. Any other value ends a unit
							// level-up.
							if (MyFormBase.lvupFlag == 0)
								CallBandLevelEnd();
							else
								CallUnitLevelEnd();
						} else if (MyFormBase.ModeCaption == 250) {
							MyFormBase.AddKaiwa("谢谢一直以来的照顾。/今后要是能为乐队帮忙或提供乐曲就太好了。", 0, 1, 14, 4, MyFormBase.ZyuminName[MyFormBase.ZyuminIndex],
									MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex]);
							// After the farewell dialogue closes, action 10 deletes the human
							// through DelHuman.
							MyFormBase.KaiwaNextAction = 10;
						} else if (MyFormBase.ModeCaption == 251) {
							// Pays the live cost with Calcu mode 3. If the artist's first service
							// flag is 0, scene 8 plays in mode 83 before the live. Otherwise the
							// live starts at once.
							MyFormBase.Calcu(- MyFormBase.LiveHiyou_, 3);
							if (MyFormBase.ZyuminService[MyFormBase.ArtistIndex][0] == 0) {
								MyFormBase.StartScene(8);
								MyFormBase.ModeForm = 83;
								MyFormBase.PosY = 0;
							} else {
								StartLive();
							}
						} else if (MyFormBase.ModeCaption == 252) {
							// Starts development of the chosen goods with a target of 20, posts a
							// message and returns to mode 0.
							MyFormBase.GoodsKenkyuIndex = MyFormBase.GoodsIndex;
							MyFormBase.GoodsKenkyuNow = 1;
							MyFormBase.GoodsKenkyuMax = 20;
							MyFormBase.AddMessage(MyFormBase.GoodsName[MyFormBase.GoodsIndex] + "的开发开始", - 2);
							MyFormBase.ModeForm = 0;
						} else if (MyFormBase.ModeCaption == 253) {
							// Caption 253 moves the office. It pays the moving cost, sets the
							// office, and resets the mode and timer of every artist slot's human,
							// collecting those slots in TList. One randomly chosen slot gets a
							// bubble.
							MyFormBase.Calcu(- MyFormBase.HikkosiHiyou[MyFormBase.HikkosiIndex], 6);
							MyFormBase.KaishaOffice = MyFormBase.HikkosiIndex;
							CallHikkosi(MyFormBase.KaishaOffice, 0);
							SoundPlay(1, 1);
							MyFormBase.TListMax = 0;
							int i;
							int flag_1;
							for (i = 0; i < MyFormBase.ArtistMax; i++) {
								if (MyFormBase.ArtistHuman[i] >= 0) {
									MyFormBase.HumanMode[MyFormBase.ArtistHuman[i]] = 0;
									MyFormBase.HumanTime[MyFormBase.ArtistHuman[i]] = 0;
									MyFormBase.TList[MyFormBase.TListMax++] = i;
								}
							}
							if (MyFormBase.TListMax > 0) {
								flag_1 = MyFormBase.TList[MyFormBase.Rndm(MyFormBase.TListMax)];
								MyFormBase.CallFuki(0, 65, 50, 0, MyFormBase.HumanObjec[flag_1]);
							}
							string S_kaiwa = string.Empty;
							// Office 1 and office 2 each get their own text, and any other office
							// gets the short line.
							if (MyFormBase.KaishaOffice == 1) {
								S_kaiwa += "中坚事务所的搬迁|完成了!!/可雇艺人数|可开设课程数都增加了!!";
							} else if (MyFormBase.KaishaOffice == 2) {
								S_kaiwa += "高级事务所的搬迁|完成了!!/唱片事务所的数量|可开设课程数都增加了!!";
							} else {
								S_kaiwa += "完成了！！";
							}
							MyFormBase.AddKaiwa(S_kaiwa, 0, 0, 14, 3);
							MyFormBase.EventGraphic = 0;
							MyFormBase.EventStringCenter = -1;
							MyFormBase.EventGChange(2, MyFormBase.EventGraphic);
							MyFormBase.EventModoriForm = 0;
							MyFormBase.ModeForm = 25;
						} else if (MyFormBase.ModeCaption == 254) {
							int i;
							int kai = 0;
							int flag_1 = 0;
							// Adds CallLessonKousin for each contracted lesson. TimeDay / 48 + 1
							// is the year, and the fee is charged only from year 2 on.
							for (i = 0; i < MyFormBase.LessonMax; i++) {
								if (MyFormBase.LessonKeiyaku[i] == 1) {
									kai++;
									flag_1 += MyFormBase.CallLessonKousin(i);
								}
							}
							if (MyFormBase.TimeDay / 48 + 1 > 1)
								MyFormBase.Calcu(- flag_1, 0);
							string S_kaiwa = "课程更新完成了。/这们课程今年还得加油啦！！";
							if (MyFormBase.TimeDay / 48 + 1 == 1) {
								// TimeDay / 4 % 12 + 1 gives the month. For example, TimeDay 20
								// gives month 6.
								S_kaiwa += "/还有，明年开始课程更新需要费用了，" + (MyFormBase.TimeDay / 4 % 12 + 1) + "月之前请攒够足够的资金吧!!";
							}
							MyFormBase.AddKaiwa(S_kaiwa, 0);
						} else if (MyFormBase.ModeCaption == 255) {
							// Pays the contract of the artist at the cursor. The band slot's
							// current member is released to state 5 if kind 0, otherwise to state
							// 2. The new member takes state 4, then mode 51 is loaded.
							MyFormBase.Calcu(- MyFormBase.ZyuminKeiyaku[MyFormBase.ZyuminList[MyFormBase.FormY + MyFormBase.StatusY]], 5);
							if (MyFormBase.ZyuminSyurui[MyFormBase.BandZyumin[MyFormBase.BandIndex]] == 0) {
								MyFormBase.ZyuminEnabled[MyFormBase.BandZyumin[MyFormBase.BandIndex]] = 5;
							} else {
								MyFormBase.ZyuminEnabled[MyFormBase.BandZyumin[MyFormBase.BandIndex]] = 2;
							}
							MyFormBase.BandZyumin[MyFormBase.BandIndex] = MyFormBase.ZyuminList[MyFormBase.FormY + MyFormBase.StatusY];
							MyFormBase.ZyuminEnabled[MyFormBase.BandZyumin[MyFormBase.BandIndex]] = 4;
							MyFormBase.ModeForm = 51;
							MyFormBase.LoadForm(MyFormBase.ModeForm);
							string S_kaiwa = string.Empty;
							if (MyFormBase.ZyuminSyurui[MyFormBase.BandZyumin[MyFormBase.BandIndex]] == 0) {
								S_kaiwa = S_kaiwa + "还能回到" + MyFormBase.OfficeName + "我真的是太高兴了!!我会努力去演奏的。";
							} else {
								// A non-kind-0 artist gets one of three thanks lines chosen by
								// Rndm(3).
								int i = MyFormBase.Rndm(3);
								if (i == 0) {
									S_kaiwa += "非常感谢签订契约，我会努力回应您的期待的。";
								} else if (i == 1) {
									S_kaiwa += "感谢录用！我会努力好好演奏的。";
								} else if (i == 2) {
									S_kaiwa = S_kaiwa + MyFormBase.OfficeName + "的旗下艺人能够活跃起来，我们要努力了啊！";
								}
							}
							MyFormBase.AddKaiwa(S_kaiwa, MyFormBase.ModeForm, 1, 14, 4, MyFormBase.ZyuminName[MyFormBase.BandZyumin[MyFormBase.BandIndex]], MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[MyFormBase.BandIndex]]);
						} else if (MyFormBase.ModeCaption == 256) {
							// Caption 256 opens a name panel limited to 12. The callback runs
							// later, so this returns true at once. A null name leaves the mode
							// unchanged, and the same name returns to ModeFormBack.
							MyFormBase.PanelMode = 3;
							MainPanel panel = new MainPanel("新的艺名", MyFormBase.ZyuminName[MyFormBase.ZyuminIndex], 12);
							panel.Show(canvas_, delegate(string name) {
								formMan_.DrawAllForms();
								MyFormBase.PanelMode = 0;
								if (name == null)
									return;
								if (MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] == name) {
									MyFormBase.ModeForm = MyFormBase.ModeFormBack;
								} else {
									int t = 0;
									if (MyFormBase.UnitName[MyFormBase.HumanIndex] == MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] + "全明星") {
										t = 1;
									}
									MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] = name;
									if (t == 1) {
										MyFormBase.UnitName[MyFormBase.HumanIndex] = MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] + "全明星";
									}
									string S_kaiwa = string.Empty;
									S_kaiwa = MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] + "吗|真是个好名字!!/虽然攒到现在的粉丝可能会减少一些今后作为" + MyFormBase.ZyuminName[MyFormBase.ZyuminIndex]
											+ "还要继续努力啊！";
									MyFormBase.AddKaiwa(S_kaiwa, 26, 1, 14, 4, MyFormBase.ZyuminName[MyFormBase.ZyuminIndex],
											MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex]);
									double x = 0;
									MyFormBase.ListMax = 0;
									for (int i = 0; i < MyFormBase.HumanCDDay[MyFormBase.HumanIndex].Length; i++) {
										if (MyFormBase.HumanCDDay[MyFormBase.HumanIndex][i] > 0) {
											MyFormBase.List[MyFormBase.ListMax++] = i;
										}
									}
									// An artist with any released CD loses 30 percent of each fan
									// value, and one with none loses nothing.
									if (MyFormBase.ListMax == 0) {
										x = 0;
									} else {
										x = 0.30;
									}
									for (int i = 0; i < 2 * 4; i++) {
										// Covers a 4 by 2 grid as [i % 4][i / 4]. The loss is
										// truncated toward zero, so 1000 * 0.30 gives -300.
										// HenkaBackForm 3 is the screen the change display returns
										// to.
										MyFormBase.NinkiHenka[i % 4][i / 4] = (int)- (MyFormBase.ZyuminNinki[MyFormBase.ZyuminIndex][i % 4][i / 4] * x);
									}
									MyFormBase.HenkaBackForm = 3;
								}
							});
							return true;
						} else if (MyFormBase.ModeCaption == 257) {
							// Caption 257 renames the unit with a limit of 20, and ZyuminIndex is
							// taken as FormX / 2. A new name opens mode 75, and the same name
							// returns to ModeFormBack.
							MyFormBase.ZyuminIndex = MyFormBase.FormX / 2;
							MyFormBase.PanelMode = 4;
							MainPanel panel = new MainPanel("新的角色名", MyFormBase.UnitName[MyFormBase.HumanIndex], 20);
							panel.Show(canvas_, delegate(string name) {
								formMan_.DrawAllForms();
								MyFormBase.PanelMode = 0;
								if (name == null)
									return;
								if (MyFormBase.UnitName[MyFormBase.HumanIndex] == name) {
									MyFormBase.ModeForm = MyFormBase.ModeFormBack;
								} else {
									MyFormBase.UnitName[MyFormBase.HumanIndex] = name;
									MyFormBase.ModeForm = 75;
								}
							});
							return true;
						}
					} else {
						// On No, caption 253 shows the agent's reply and returns to 0, caption 51
						// goes to mode 0, and every other caption returns to ModeFormBack.
						if (MyFormBase.ModeCaption == 253) {
							MyFormBase.AddKaiwa("是啊你们的经营确实很不错，今后也期待你们的表现了呢。。/过一段时间我还会再来拜访，还请多多指教。", 0, 1, 14, 4, "小熊房地产", 23);
						} else if (MyFormBase.ModeCaption == 51) {
							MyFormBase.ModeForm = 0;
						} else {
							MyFormBase.ModeForm = MyFormBase.ModeFormBack;
						}
					}
					// Set after every handled press in this mode, except the paths that return
					// earlier (captions 150, 256 and 257).
					MyFormBase.KeyNext107 = 1;
				}
				return true;
			}

			if (MyFormBase.ModeForm == 16) {
				// Mode 16 waits until FormUnload is 1, then restores the lesson grid. A help line
				// is shown once, guarded by HelpTalk[8], when the lesson changed nothing.
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && MyFormBase.FormUnload == 1) {
					MyFormBase.FormUnload = 0;
					MyFormBase.ModeForm = 11;
					MyFormBase.LoadForm(MyFormBase.ModeForm);
					if (MyFormBase.SceneKekka == 0 && MyFormBase.HelpTalk[8] == 0) {
						MyFormBase.HelpTalk[8] = 1;
						MyFormBase.AddKaiwa(MyFormBase.ZyuminName[MyFormBase.ZyuminIndex] + "的能力已经达到上限了/通过其他的课程或者使用灵气还有可能继续提升!!", MyFormBase.ModeForm);
					}
				}
				return true;
			}

			if (MyFormBase.ModeForm == 17) {
				// Mode 17 is a two-item menu where StatusY wraps between 0 and 1. Left or softkey
				// 2 closes it.
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_UP)) {
					MyFormBase.StatusY--;
					if (MyFormBase.StatusY < 0) {
						MyFormBase.StatusY = 1;
					}
				}
				if (canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_DOWN)) {
					MyFormBase.StatusY++;
					if (MyFormBase.StatusY > 1) {
						MyFormBase.StatusY = 0;
					}
				}
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_SOFTKEY2) || canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_LEFT)) {
					MyFormBase.ModeForm = 0;
					MyFormBase.KeyPress = 0;
				}
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) || canvas_.CheckKeyRepeat(MyFormBase.INPUT_DPAD_RIGHT)) {
					// Remembers the choice in MenuZenkaiY[2]. Item 0 lists owned items and opens
					// mode 50, or shows a line when there are none. Item 1 opens the goods form.
					MyFormBase.MenuZenkaiY[2] = MyFormBase.StatusY;
					if (MyFormBase.StatusY == 0) {
						MyFormBase.ListMax = 0;
						int i;
						for (i = 0; i < MyFormBase.ItemMax; i++) {
							if (MyFormBase.ItemHave[i] > 0) {
								MyFormBase.List[MyFormBase.ListMax++] = i;
							}
						}
						if (MyFormBase.ListMax == 0) {
							MyFormBase.AddKaiwa("一个道具都没有。", 0);
						} else {
							MyFormBase.FormX = 0;
							MyFormBase.FormY = 0;
							MyFormBase.StatusX = 0;
							MyFormBase.StatusY = 0;
							MyFormBase.FormPageNow = 0;
							MyFormBase.ModeForm = 50;
						}
					} else if (MyFormBase.StatusY == 1) {
						MyFormBase.StartGoodsForm();
					}
					MyFormBase.ModeMenu = 0;
				}
				return true;
			}

			if (MyFormBase.ModeForm == 18) {
				if (canvas_.CheckKeyPulse(MyFormBase.INPUT_BUTTON2) && MyFormBase.FormUnload == 1) {
					MyFormBase.FormUnload = 0;
					// Mode 18 pays the reward with Calcu mode 1. The concept gain is capped so
					// that KaishaData stays at 99 or below. For example, data 95 with a gain of 8
					// adds 4.
					MyFormBase.Calcu(MyFormBase.SceneHousyu + MyFormBase.SceneBonusHousyu, 1);
					if (MyFormBase.KaishaData + MyFormBase.SceneHakkenConcept > 99) {
						MyFormBase.SceneHakkenConcept = 99 - MyFormBase.KaishaData;
					}
					if (MyFormBase.SceneHakkenConcept > 0) {
						MyFormBase.KaishaData += MyFormBase.SceneHakkenConcept;
					}
					int i;
					int flag_1 = 0;
					// Any nonzero fan change opens change screen 26, which returns to 39.
					for (i = 0; i < 2 * 4; i++) {
						if (MyFormBase.NinkiHenka[i % 4][i / 4] != 0)
							flag_1 = 1;
					}
					if (flag_1 == 1) {
						MyFormBase.FormTime = 0;
						MyFormBase.HenkaBackForm = 39;
						MyFormBase.ModeForm = 26;
						// Stops at the matching slot. If there is no match, i ends at Length - 1
						// and that last slot is used.
						for (i = 0; i < MyFormBase.HanbaiHuman.Length - 1; i++) {
							if (MyFormBase.ArtistIndex == MyFormBase.HanbaiHuman[i]) {
								break;
							}
						}
						// When that slot's HanbaiTime is 2, artist 0 adds to RoyalMedia1 and
						// artist 1 adds to RoyalMedia2.
						if (MyFormBase.HanbaiTime[i] == 2 && MyFormBase.ArtistIndex == 0) {
							MyFormBase.RoyalMedia1++;
						} else if (MyFormBase.HanbaiTime[i] == 2 && MyFormBase.ArtistIndex == 1) {
							MyFormBase.RoyalMedia2++;
						}
					} else if (MyFormBase.HelpTalk[6] == 0) {
						MyFormBase.HelpTalk[6] = 1;
						MyFormBase.AddKaiwa("粉丝没有变化看来已经获得了在经营业中可开拓的所有粉丝了。/今后还想要多接受些大活儿来开拓粉丝市场啊!!", 39);
					} else {
						if (MyFormBase.EigyoIndex == 15 || MyFormBase.EigyoIndex == 16) {
							if (MyFormBase.NewsTalk[18] == 0) {
								MyFormBase.NewsTalk[18] = 1;
								MyFormBase.AddEvent(21, 18, 0);
							}
						}
						MyFormBase.ModeForm = 39;
					}
				}
				return true;
			}

			// Modes with no branch here do nothing and still report true.
			return true;
		}
	}
}
