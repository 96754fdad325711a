/*
 * Handles one frame of key input for a sub-menu and the artist, goods, song and live screens
 * reached from it. Which screen runs is chosen by the shared ModeForm and ModeMenu fields. Update1
 * reads key pulses and repeats from canvas_, moves shared cursor fields such as StatusY, StatusX,
 * FormX and FormX_, and assigns ModeForm to switch screens. Each screen's block ends in a return,
 * so input is handled for only one screen per call. Screens often call SaveForm before leaving and
 * LoadForm or a direct assignment on the way back. Candidate lists built into List and ListMax are
 * read by the screen they lead to.
 */
using System;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Returns false only in two cases: screen 65 when GoodsInfoFlag2 was set, and screen 84
		/// when the cursor is past the end of the list. Every other path returns true.
		/// </summary>
		public bool Update1()
		{
			// While the top menu is open, every form is drawn through formMan_ before any input is
			// read.
			if(ModeMenu == 1) {
				formMan_.DrawAllForms();
			}
			// Because && binds tighter than ||, this runs when the menu is open on the top level
			// or when ModeForm is any positive value. Otherwise the call falls straight to the
			// final return with no input handled.
			if(ModeForm == 0 && ModeMenu == 1 || ModeForm > 0) {
				// For any ModeForm not in this list, a SOFTKEY2 pulse closes both the screen and
				// the menu and returns at once, before the screen's own block runs. For example,
				// screens 2, 7, 57 and 78 are not listed, so SOFTKEY2 there always goes back to
				// the top with ModeMenu 0. Listed screens must handle SOFTKEY2 themselves or
				// ignore it.
				if(!(ModeForm == 0 || ModeForm == 1 || ModeForm == 3 || ModeForm == 4 || ModeForm == 5 || ModeForm == 6 || ModeForm == 8 || ModeForm == 9 || ModeForm == 11 || ModeForm == 14 || ModeForm == 15 || ModeForm == 16 || ModeForm == 17 || ModeForm == 18 || ModeForm == 19 || ModeForm == 21 || ModeForm == 22 || ModeForm == 23 || ModeForm == 24 || ModeForm == 25 || ModeForm == 26 || ModeForm == 27 || ModeForm == 28 || ModeForm == 29 || ModeForm == 30 || ModeForm == 31 || ModeForm == 32 || ModeForm == 33 || ModeForm == 34 || ModeForm == 35 || ModeForm == 36 || ModeForm == 38 || ModeForm == 39 || ModeForm == 40 || ModeForm == 41 || ModeForm == 43 || ModeForm == 46 || ModeForm == 47 || ModeForm == 49 || ModeForm == 50 || ModeForm == 51 || ModeForm == 52 || ModeForm == 53 || ModeForm == 54 || ModeForm == 55 || ModeForm == 59 || ModeForm == 60 || ModeForm == 61 || ModeForm == 62 || ModeForm == 63 || ModeForm == 65 || ModeForm == 66 || ModeForm == 68 || ModeForm == 76 || ModeForm == 77 || ModeForm == 82 || ModeForm == 83 || ModeForm == 84 || ModeForm == 85 || ModeForm == 99 || ModeForm == 91)) {
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)) {
						ModeForm = 0;
						ModeMenu = 0;
						return true;
					}
				}
				
				// Top menu. Up and down move MenuSubY over the rows of T_Menu. The row is wrapped
				// back into range only after the confirm handling below.
				if(ModeMenu == 1 && ModeForm == 0) {
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						MenuSubY--;
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						MenuSubY++;
					}
					// Closes the menu but leaves ModeForm at 0.
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)) {
						ModeMenu = 0;
						KeyPress = 0;
					}
					// Quick save. KirokuLoad is set and the high score saved first. The switch to
					// caption screen 15 (caption 51, with the current form kept in ModeFormBack)
					// happens only if SaveGame does not throw. On an exception the screen stays as
					// it is and the error is logged only when Config.PRINT is set.
					if(canvas_.CheckKeyPulse(INPUT_BUTTON3)) {
						KirokuLoad = 1;
						GameForm.HiScoreSave();
						try {
							apdat_.SaveGame();
							LogD("完成保存");
							ModeFormBack = ModeForm;
							ModeForm = 15;
							ModeCaption = 51;
						} catch(Exception ex) {
							if(bririlin.common.cfg.Config.PRINT)Log.Info(ex);
						}
					}
					// Confirm. StatusY is restored from MenuZenkaiY for this row, so a submenu
					// reopens at its last cursor; submenus write back to MenuZenkaiY[1], [3] and
					// [5]. The case is chosen by the row's label text in T_Menu, not by its index.
					// A label with no matching case leaves ModeForm unchanged.
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2) || canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)) {
						MenuSubTime = 0;
						StatusY = MenuZenkaiY[MenuSubY];
						switch(T_Menu[MenuSubY]) {
						case "在职":
							ModeForm = 2;
							break;
						case "乐队":
							StatusX = 0;
							StatusY = 0;
							FormX = 0;
							FormY = 0;
							ModeForm = 57;
							ModeMenu = 0;
							// Each HelpTalk entry is a once-only flag. It is set before the help
							// dialog is queued, so this text appears the first time only.
							if(HelpTalk[9] == 0) {
								HelpTalk[9] = 1;
								AddKaiwa("在该画面中可以查看乐队成员的构成。/演奏和胆量的能力越高，演唱会时的观众也会越多。/使用灵感点数可以提高能力，还可以更换成员。", ModeForm);
							}
							break;
						case "商品":
							ModeForm = 17;
							break;
						case "信息":
							ModeForm = 8;
							break;
						case "系统":
							ModeForm = 6;
							break;
						case "好友":
							// The FriendForm argument is 0 when the first friSave_ string,
							// converted through SecureString.ToString, has length zero, and 2
							// otherwise.
							Push(new system.form.FriendForm(bririlin.unity.io.SecureString.ToString(system.friend.MyFriend.GetInstance().friSave_.strs[0]).Length == 0 ? 0 : 2));
							break;
						// StatusY is reset to 0 here, which overrides the value restored from
						// MenuZenkaiY above.
						case "组合":
							ModeForm = 78;
							StatusY = 0;
							break;
						}
					}
					// Wraps the menu row. For a T_Menu of 7 entries, -1 becomes 6 and 7 becomes 0.
					if(MenuSubY<0){
						MenuSubY = T_Menu.Length - 1;
					}else if(MenuSubY>T_Menu.Length - 1){
						MenuSubY = 0;
					}
					return true;
				}
				
				// Screen 1 takes no input; it only consumes the frame.
				if(ModeForm == 1) {
					return true;
				}
				
				// Artist list. StatusY cycles over 0..ArtistMax-1, so with ArtistMax 3, up from 0
				// gives 2.
				if(ModeForm == 2) {
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY--;
						if(StatusY<0) {
							StatusY = ArtistMax - 1;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY++;
						if(StatusY > ArtistMax - 1) {
							StatusY = 0;
						}
					}
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)) {
						ModeForm = 0;
						KeyPress = 0;
					}
					// The cursor is kept in MenuZenkaiY[1] for reopening. FormX_ is set for screen
					// 3, which gives each artist two page positions (page = FormX_ % 2). StatusY 2
					// therefore gives FormX_ 4, the first page of that artist, or 0 when
					// ArtistHuman[0] is -1. ModeForm itself is not assigned in this block.
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2) || canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)) {
						MenuZenkaiY[1] = StatusY;
						if(ArtistHuman[0] == -1) {
							FormX_ = 0;
						} else {
							FormX_ = StatusY * 2;
						}
						CallArtist(StatusY);
						ModeMenu = 0;
					}
					return true;
				}
				
				// Group screen. The cursor wraps exactly as on screen 2.
				if(ModeForm == 78) {
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY--;
						if(StatusY<0) {
							StatusY = ArtistMax - 1;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY++;
						if(StatusY > ArtistMax - 1) {
							StatusY = 0;
						}
					}
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)) {
						ModeForm = 0;
						KeyPress = 0;
					}
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2) || canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)) {
						// HumanIndex follows the cursor, but falls back to slot 1 when the chosen
						// slot has no HumanZyumin entry (-1) and slot 1 has one.
						HumanIndex = StatusY;
						if(HumanZyumin[StatusY] == -1 && HumanZyumin[1] >= 0) {
							HumanIndex = 1;
						}
						MenuZenkaiY[1] = StatusY;
						CallArtist(StatusY);
						StatusX = 0;
						StatusY = 0;
						FormX = 0;
						FormY = 0;
						ModeForm = 75;
						ModeMenu = 0;
						ListMax = 0;
						// List collects retired entries in ZyuminRetirement order, leaving out any
						// whose ZyuminEnabled status is 4.
						for(int n = 0; n < ZyuminRetirementMax; n++) {
							if(ZyuminEnabled[ZyuminRetirement[n]] != 4) {
								List[ListMax++] = ZyuminRetirement[n];
							}
						}
						if(HelpTalk[15] == 0) {
							HelpTalk[15] = 1;
							AddKaiwa("在该画面中可以设定组合的构成。/点击空白部分，可以追加到目前为止退职的艺人为组合成员。/可以和追加的成员一起召开演唱会，一起来组合自己的组合吧！！", ModeForm);
						}
						ModeMenu = 0;
					}
					return true;
				}
				
				// Artist detail screen: two pages of five rows for each artist counted below.
				if(ModeForm == 3) {
					// FormX_ is bounded by the number of ArtistHuman slots that are >= 0. With 3
					// artists, FormX_ runs 0..5 and left from 0 wraps to 5. With no artists, right
					// keeps FormX_ at 0.
					int artistCount = 0;
					for(int n = 0; n < ArtistMax; n++) {
						if(ArtistHuman[n] >= 0) {
							artistCount ++;
						}
					}
					if(canvas_.CheckKeyPulse(INPUT_DPAD_RIGHT)) {
						FormX_++;
						if(FormX_ >= artistCount * 2) {
							FormX_ = 0;
						}
					}
					if(canvas_.CheckKeyPulse(INPUT_DPAD_LEFT)) {
						FormX_--;
						if(FormX_<0) {
							FormX_ = artistCount * 2 - 1;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY--;
						if(StatusY<0) {
							StatusY = 4;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY++;
						if(StatusY > 4) {
							StatusY = 0;
						}
					}
					// The assignment inside the call passes the new value 41 to LoadForm, after
					// screen 3's state has been saved.
					if(canvas_.CheckKeyPulse(INPUT_BUTTON3)){
						SaveForm(ModeForm);
						LoadForm(ModeForm = 41);
					}
					// Screen 3 is in the list at the top, so SOFTKEY2 is handled here instead. It
					// goes back to screen 0 and resets both FormX and FormX_, but does not touch
					// ModeMenu.
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)){
						ModeForm = 0;
						FormX = 0;
						FormX_ = 0;
					}
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						// Even FormX_ values show the first page and odd values the second. FormX_
						// 5 is the second page of the third artist.
						int page = 0;
						page = FormX_ % 2;
						if(page == 0) {
							// Lesson choice. List holds the lesson indices whose LessonKeiyaku is
							// 1, and the cursor state is zeroed before screen 11 opens.
							if(StatusY == 0) {
								SaveForm(ModeForm);
								page = 0;
								FormX = 0;
								FormXBack = 0;
								FormY = 0;
								StatusY = 0;
								StatusX = 0;
								ListMax = 0;
								for(int n = 0; n < LessonMax; n++) {
									if(LessonKeiyaku[n] == 1) {
										List[ListMax++] = n;
									}
								}
								ModeForm = 11;
							} else if(StatusY == 1) {
								// List takes the indices with a nonzero HumanEigyoMax entry. When
								// there are none, a message is shown and the screen stays at 3.
								SaveForm(ModeForm);
								ListMax = 0;
								for(int n = 0; n < EigyoMax; n++) {
									if(HumanEigyoMax[HumanIndex][n] != 0) {
										List[ListMax++] = n;
									}
								}
								if(ListMax == 0) {
									AddKaiwa("目前没有可以进行的经营", ModeForm);
								} else {
									FormPageNow = 1;
									FormX = 0;
									FormY = 0;
									StatusY = 0;
									StatusX = 0;
									ModeForm = 39;
								}
							} else if(StatusY == 2) {
								// New-song checks run in order, and the first one that fails shows
								// its message and keeps screen 3. A HumanNewCDTime of 1 to 3
								// counts as a song in production and wins over all later checks.
								// The next check blocks when HumanHanbai is >= 0 and the days
								// since HumanCDDay[..][0] are within NewCDStopDay.
								if(HumanNewCDTime[HumanIndex] > 0 && HumanNewCDTime[HumanIndex] <= 3) {
									AddKaiwa("新曲正在制作中。|敬请期待。", ModeForm);
								} else if(HumanHanbai[HumanIndex] >= 0 && TimeDay - HumanCDDay[HumanIndex][0] <= NewCDStopDay) {
									AddKaiwa("不久前新曲刚发售，下一步新曲制作请稍等片刻。", ModeForm);
								} else if(HumanKiryokuNow[HumanIndex] < TiredNewCD) {
									AddKaiwa("气力不足请稍作休息。", ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
								} else if(KaishaData == 0) {
									AddKaiwa("没有灵感点数/请静待艺人灵感的发现。", ModeForm);
								} else if(HumanRecord[HumanIndex] == -1) {
									SaveForm(ModeForm);
									AddKaiwa(ZyuminName[ZyuminIndex] + "还没有进入唱片公司。/请在出道前先入职一家唱片公司吧！！", 0);
									KaiwaNextAction = 4;
								} else {
									// On the first CD, both creator slots 0 and 1 default to the
									// artist; slot 2 is always the artist. A previously chosen
									// theme is kept only while its ThemaLevel is positive, and its
									// level is copied at that point; otherwise the theme is
									// cleared to -1.
									SaveForm(ModeForm);
									StatusX = 0;
									StatusY = 0;
									if(ZyuminCDMax[ZyuminIndex] == 0) {
										HumanNewCDZyumin[HumanIndex][0] = (short)ZyuminIndex;
										HumanNewCDZyumin[HumanIndex][1] = (short)ZyuminIndex;
									}
									HumanNewCDZyumin[HumanIndex][2] = (short)ZyuminIndex;
									if(HumanNewCDThemaIndex[HumanIndex] >= 0) {
										if(ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] <= 0) {
											HumanNewCDThemaIndex[HumanIndex] = -1;
										} else {
											HumanNewCDThemaLevel[HumanIndex] = (short)ThemaLevel[HumanNewCDThemaIndex[HumanIndex]];
										}
									}
									ModeForm = 4;
								}
							} else if(StatusY == 3) {
								// A live needs at least one released CD and HumanKiryokuNow of at
								// least TiredLive.
								if(ZyuminCDMax[ZyuminIndex] == 0) {
									AddKaiwa("还没有发售任何作品，举办演唱会还太仓促了", ModeForm);
								} else if(HumanKiryokuNow[HumanIndex] < TiredLive) {
									AddKaiwa("气力不足请稍作休息。", ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
								} else {
									EventGChange(2, 4);
									SaveForm(ModeForm);
									StatusX = 0;
									StatusY = 0;
									FormX = 0;
									LiveListSet();
									// Days since the last live pick the warning. For example, 2
									// days gives the first message and 5 days the second. In both
									// cases the message carries 22 as its form and ModeForm stays
									// 3 for now. Only after 8 or more days does screen 22 open
									// directly.
									if(TimeDay - HumanZenkaiLive[HumanIndex] <= 3) {
										AddKaiwa(ZyuminName[ZyuminIndex] + "才刚举办过演唱会，可能观众参加率不会太高", 22);
									} else if(TimeDay - HumanZenkaiLive[HumanIndex] <= 7) {
										AddKaiwa(ZyuminName[ZyuminIndex] + "在不久前才举行过演唱会，可能会影响到观众参加率", 22);
									} else {
										ModeForm = 22;
										LiveListSet();
									}
								}
							} else if(StatusY == 4) {
								// For each goods slot that is not empty (-1), the GoodsCombiHidden
								// flag for SyogoIndex is raised from 0 to 1 before screen 65
								// opens.
								for(int i = 0; i < ZyuminSlot[ArtistIndex]; i++) {
									if(ZyuminGoods[ZyuminIndex][i] == -1) {
										continue;
									}
									if(GoodsCombiHidden[ZyuminGoods[ZyuminIndex][i]][SyogoIndex] == 0) {
										GoodsCombiHidden[ZyuminGoods[ZyuminIndex][i]][SyogoIndex] = 1;
									}
								}
								SaveForm(ModeForm);
								ModeForm = 65;
								StatusY = 0;
								if(HelpTalk[19] == 0) {
									HelpTalk[19] = 1;
									AddKaiwa("可以在该画面中更改演唱会要发售的商品。/调整好的商品会在演唱会中发售，销量也会大幅提升。/艺人和商品的契合度也会影响到销售情况，请确认后再进行设置！！", ModeForm);
								}
							}
						} else if(page == 1) {
							// Second page of the artist screen. Each row saves the form before
							// starting its action.
							if(StatusY == 0) {
								SaveForm(ModeForm);
								FormPageNow = 0;
								StartChangeSyogo();
							} else if(StatusY == 1) {
								SaveForm(ModeForm);
								StartRecordIseki();
							} else if(StatusY == 2) {
								// List holds the CD positions whose HumanCDDay is positive. With
								// none, a message names the artist and the screen stays.
								SaveForm(ModeForm);
								ListMax = 0;
								for(int n = 0; n < HumanCDDay[HumanIndex].Length; n++) {
									if(HumanCDDay[HumanIndex][n] > 0) {
										List[ListMax++] = n;
									}
								}
								if(ListMax == 0) {
									AddKaiwa(" " + ZyuminName[HumanZyumin[HumanIndex]] + "还未发售一首歌曲。", ModeForm);
								} else {
									StatusX = 0;
									StatusY = 0;
									FormX = 0;
									FormY = 0;
									ModeForm = 47;
								}
							} else if(StatusY == 3) {
								// Rows 3 and 4 open caption screen 15 (caption 256 or 250) with
								// YesNoX 1 and this form in ModeFormBack. The message text depends
								// on whether any CD has been released.
								YesNoX = 1;
								ModeFormBack = ModeForm;
								ModeCaption = 256;
								string message = string.Empty;
								if(ZyuminCDMax[ZyuminIndex] == 0) {
									message = "出道后改名的话，可能粉丝量会减少，所以现在赶紧改名吧。";
								} else {
									message = "现在的名字已经积累了一定的粉丝改名后可能粉丝量会减少。";
								}
								AddKaiwa(message, 15);
							} else if(StatusY == 4) {
								YesNoX = 1;
								ModeFormBack = ModeForm;
								ModeCaption = 250;
								string message = string.Empty;
								if(ZyuminCDMax[ZyuminIndex] == 0) {
									message = "CD还没有上市就要退职，请好好考虑一下啊！！";
								} else {
									message = "还是再努力一下吧";
								}
								AddKaiwa(message, 15, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
							}
						}
					}
					return true;
				}
				
				// Goods slot screen. The cursor wraps over ZyuminSlot[ZyuminIndex] slots.
				if(ModeForm == 65) {
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY--;
						if(StatusY<0) {
							StatusY = ZyuminSlot[ZyuminIndex] - 1;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY++;
						if(StatusY > ZyuminSlot[ZyuminIndex] - 1) {
							StatusY = 0;
						}
					}
					
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)){
						ModeForm = 3;
						LoadForm(ModeForm);
					}
					
					// While GoodsInfoFlag2 is set, a BUTTON2 press only clears the flag and
					// returns false.
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						if(GoodsInfoFlag2 == 1){
							GoodsInfoFlag2 = 0;
							return false;
						}
						// The slot is remembered in ItemStatusY, which screen 66 restores on
						// SOFTKEY2. The search finds the equipped item's position in the rebuilt
						// List: an empty slot stops at 0, and an item not found ends at
						// List.Length. The position is split into a grid of 6 rows, so position 14
						// gives FormX 2 and StatusY 2.
						ItemStatusY = StatusY;
						GoodsList();
						int position = 0;
						for(position = 0; position < List.Length; position++) {
							if(ZyuminGoods[ZyuminIndex][StatusY]  == -1) {
								break;
							}
							if(List[position] == ZyuminGoods[ZyuminIndex][StatusY]) {
								break;
							}
						}
						FormX = position / 6;
						StatusY = position % 6;
						ModeForm = 66;
					}
					return true;
				}
				
				// Live setup uses a 4-row by 2-column grid. Adding the size before % keeps the
				// result nonnegative, so up from row 0 gives (0-1+4)%4 = 3.
				if(ModeForm == 82) {
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY = (StatusY - 1 + 4) % 4;
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY = (StatusY + 1) % 4;
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)) {
						StatusX = (StatusX - 1 + 2) % 2;
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)) {
						StatusX = (StatusX + 1) % 2;
					}
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)) {
						ModeForm = 22;
						StatusY = 0;
						StatusX = 0;
						LiveListSet();
					}
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						// Row 0 is song choice. Rows 1 to 3 map to services 0 to 5; for example,
						// StatusY 2 and StatusX 1 give 3. On row 0 the value is negative but is
						// not used.
						var service = StatusY*2+StatusX-2;
						if(StatusY==0){
							// Song choice: SelectMusic gets the name of the currently chosen song,
							// and List is rebuilt from the CD positions with a positive
							// HumanCDDay.
							ModeForm = 84;
							ListMax = 0;
							StatusX = 0;
							SelectMusic(HumanIndex,HumanCDName[HumanIndex][LiveSelectSong[ArtistIndex]]);
							for(int n = 0; n < HumanCDDay[HumanIndex].Length; n++) {
								if(HumanCDDay[HumanIndex][n] > 0) {
									List[ListMax++] = n;
								}
							}
						}else if(ServiceEnabled[service]==0){
							// The service flag toggles between 0 and 1, but only when its
							// ServiceEnabled entry is 0.
							ZyuminService[ArtistIndex][service] = (ZyuminService[ArtistIndex][service] + 1) % 2;
						}
					}
					return true;
				}
				// BUTTON2 starts the live only once FormUnload is 1. The flag is cleared first, so
				// the live starts once for each time it is set.
				if(ModeForm == 83){
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)){
						if(FormUnload == 1) {
							FormUnload = 0;
							StartLive();
							serviceEffect = 0;
						}
					}
					return true;
				}
				if(ModeForm == 84){
					// The song grid has 6 rows, and its column count (held in row) is ListMax
					// divided by 6 rounded up, at least 1. ListMax 13 gives 3 columns, so FormX
					// wraps over 0..2.
					int row = (ListMax + 5) / 6;
					if(row < 1) row = 1;
					int col = 6;
					
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY = (StatusY - 1 + col) % col;
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY = (StatusY + 1) % col;
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)) {
						FormX = (FormX + 1) % row;
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)) {
						FormX = (FormX - 1 + row) % row;
					}
					// Going back restores FormX from FormXBack.
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)) {
						ModeForm = 82;
						StatusY = 0;
						FormX = FormXBack;
					}
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						// The cell index is FormX*6+StatusY. Cells past ListMax return false, and
						// a valid cell stores that grid position in LiveSelectSong.
						if(FormX * 6 + StatusY >= ListMax){
							return false;
						}
						SaveForm(ModeForm);
						ModeForm  = 82;
						LiveSelectSong[ArtistIndex] = StatusY+FormX*6;
						FormX = FormXBack;
						StatusY = 0;
					}
					return true;
				}
				// Goods grid. FormX runs over 0..(ListMax-1)/6, so ListMax 13 gives columns 0..2.
				if(ModeForm == 66){
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)) {
						FormX++;
						if(FormX > (ListMax - 1) / 6) FormX = 0;
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)) {
						FormX--;
						if(FormX < 0) FormX = (ListMax - 1) / 6;
					}
					int col = 6;
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY = (StatusY - 1 + col) % col;
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY = (StatusY + 1) % col;
					}
					
					// BUTTON3 empties only the first slot that holds the highlighted goods, then
					// returns. If no slot holds it, nothing changes.
					if(canvas_.CheckKeyPulse(INPUT_BUTTON3)){
						for(int n = 0; n < ZyuminSlot[ZyuminIndex]; n++) {
							if(ZyuminGoods[ZyuminIndex][n] == List[FormX * 6 + StatusY]) {
								ZyuminGoods[ZyuminIndex][n] = -1;
								return true;
							}
						}
					}
					
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)) {
						ModeForm = 65;
						StatusY = ItemStatusY;
					}
					
					// GoodsIndex gets the grid position of a valid cell before screen 49 opens
					// with StatusX 1 and GoodsInfoFlag set.
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						if(StatusY + FormX * 6 < ListMax) {
							GoodsIndex = StatusY + FormX * 6;
							SaveForm(ModeForm);
							GotoForm(ModeForm = 49);
							StatusX = 1;
							GoodsInfoFlag = 1;
						}
						return true;
					}
					return true;
				}
				// The press takes effect only once FormTime has reached 90. Level and profit are
				// raised by GoodsUpVal_[0] and [1]. A nonzero GoodsUpVal_[2] goes through screen
				// 80, which returns to HenkaBackForm 49.
				if(ModeForm == 67){
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						if(FormTime >= 90) {
							GoodsLevel[index] += GoodsUpVal_[0];
							GoodsRieki[index] += GoodsUpVal_[1];
							if(GoodsUpVal_[2] == 0) {
								LoadForm(ModeForm);
								ModeForm = 49;
							} else {
								FormTime = 0;
								HenkaBackForm = 49;
								LoadForm(ModeForm);
								ModeForm = 80;
							}
							// At level 10 and above, GoodsExp takes the nextExpTable_ entry for
							// the new level; below 10 it is reset to 0.
							if(GoodsLevel[index] >= 10) {
								GoodsExp[index] = nextExpTable_[GoodsLevel[index]];
							} else {
								GoodsExp[index] = 0;
							}
							frame_ = 0;
						}
						return true;
					}
					return true;
				}
				// Yes/no dialog. StatusX 0 pays goodsLvUpCost from Shikin when it is enough;
				// StatusX 1 goes back to 49. LoadForm then runs with whatever ModeForm resulted,
				// which stays 68 when funds fall short.
				if(ModeForm == 68){
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)){
						StatusX++;
						if(StatusX > 1) {
							StatusX = 0;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)){
						StatusX--;
						if(StatusX < 0) {
							StatusX = 1;
						}
					}
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)){
						ModeForm = 49;
						LoadForm(ModeForm);
					}
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						if(StatusX == 0) {
							if(Shikin < goodsLvUpCost) {
								AddKaiwa("资金不足", ModeForm);
							} else {
								Shikin -= goodsLvUpCost;
								ModeForm = 67;
							}
						}
						if(StatusX == 1) {
							ModeForm = 49;
						}
						LoadForm(ModeForm);
						return true;
					}
					return true;
				}
				// Level-up dialog. StatusX 0 checks KaishaData against the LevelUp entry picked by
				// CallZyuminParaNow(ZyuminIndex, 8). lvupDialogFlag is cleared after every press,
				// so a press made while it is set only clears it.
				if(ModeForm == 85){
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)){
						StatusX++;
						if(StatusX > 1) {
							StatusX = 0;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)){
						StatusX--;
						if(StatusX < 0) {
							StatusX = 1;
						}
					}
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)){
						ModeForm = 77;
						StatusX = 0;
					}
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						if(StatusX == 0 && lvupDialogFlag == 0) {
							if(KaishaData < LevelUp[CallZyuminParaNow(ZyuminIndex, 8)]) {
								AddKaiwa("升级所需的灵感点数不足", ModeForm);
							} else {
								lvupSet();
							}
						}
						lvupDialogFlag = 0;
						if(StatusX == 1) {
							ModeForm = 77;
						}
						StatusX = 0;
						return true;
					}
					return true;
				}
				// After FormUnload is seen, the 4x2 NinkiHenka table is added into this goods
				// entry's GoodsNinki and then zeroed. n%4 picks the row and n/4 the column, so n 5
				// is [1][1].
				if(ModeForm == 80){
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)){
						int goodsIdx = List[FormX * 6 + GoodsIndex];
						if(FormUnload == 1) {
							FormUnload = 0;
							for(int n = 0; n < 8; n++) {
								GoodsNinki[goodsIdx][n%4][n/4] += (short)NinkiHenka[n%4][n/4];
								NinkiHenka[n%4][n/4] = 0;
							}
							ModeForm = HenkaBackForm;
						}
					}
					return true;
				}
				// New-song setup. Rows 0 to 3 cover theme, the two creators, and confirm.
				if(ModeForm == 4) {
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY--;
						if(StatusY<0) {
							StatusY = 3;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY++;
						if(StatusY>3) {
							StatusY = 0;
						}
					}
					
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)){
						ModeForm = 3;
						LoadForm(ModeForm);
					}
					
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						if(StatusY == 0) {
							SaveForm(ModeForm);
							// List holds the themes with ThemaEnabled >= 2 and a positive
							// ThemaLevel. The cursor is preset to the current theme's cell, so
							// list position 8 gives FormX 1 and StatusY 2.
							ListMax = 0;
							for(int n = 0; n < ThemaMax; n++) {
								if(ThemaEnabled[n] >= 2 && ThemaLevel[n] > 0) {
									if(HumanNewCDThemaIndex[HumanIndex] == n) {
										StatusY = ListMax % 6 ;
										FormX = ListMax / 6;
									}
									List[ListMax++] = n;
								}
							}
							if(ListMax == 0) {
								AddKaiwa("新曲的主题还没出现还请稍等", ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
							} else {
								ModeForm = 46;
							}
						} else if(StatusY >= 1 && StatusY <= 2) {
							SaveForm(ModeForm);
							ListMax = 0;
							int[] listed = new int[ZyuminMax];
							List[ListMax++] = ZyuminIndex;
							listed[ZyuminIndex] = 1;
							for(int n = 0; n < ZyuminMax; n++) {
								if(ZyuminEnabled[n] == 3 || ZyuminEnabled[n] == 4 || ZyuminEnabled[n] == 5) {
									if(listed[n] == 0) {
										List[ListMax++] = n;
									}
								}
							}
							FormPageNow = StatusY - 1;
							for(int n = 0; n < ListMax; n++) {
								if(HumanNewCDZyumin[HumanIndex][FormPageNow] == List[n]) {
									StatusX = n;
									break;
								}
							}
							StatusY = 0;
							FormX = 0;
							FormY = 0;
							ModeForm = 23;
							if(HelpTalk[11] == 0) {
								HelpTalk[11] = 1;
								AddKaiwa("在该画面中选择制作歌曲的人。/如果委托本人成为原创歌手的话，更容易获得人气。/如果委托伴奏乐队的话，会提高新曲的灵感度，更容易贯彻所选的演艺道路。", ModeForm);
							}
						} else if(StatusY == 3) {
							// Confirm needs enough Shikin for CallNewCDHiyou and a chosen theme.
							// The cost is taken from Shikin at the end of this block.
							if(Shikin < CallNewCDHiyou()) {
								AddKaiwa("资金不足", ModeForm);
							} else if(HumanNewCDThemaIndex[HumanIndex] == -1) {
								AddKaiwa("请选择歌曲主题", ModeForm);
							} else {
								StatusX = 0;
								StatusY = 0;
								ModeForm = 5;
								ConceptPointMax = KaishaData;
								int[] concept = new int[8];
								// A first CD starts from fixed targets on concepts 0, 1 and 5.
								// Later CDs reuse the previous song's concept values as targets.
								if(ZyuminCDMax[ZyuminIndex] == 0) {
									concept[0] = 3;
									concept[1] = 2;
									concept[5] = 2;
								} else {
									for(int n = 0; n < 8; n++) {
										concept[n] = HumanNewCDConcept[HumanIndex][n];
									}
								}
								for(int n = 0; n < 8; n++) {
									ConceptTuikaPoint[n] = 0;
									ConceptPoint[n] = 0;
								}
								// ConceptTuikaPoint sums the concept values of creator slots 0 and
								// 1, capped at 10 each, skipping a slot that holds the artist. If
								// both slots hold the same other creator, that creator is counted
								// twice.
								for(int n = 0; n < 2; n++) {
									int creator = HumanNewCDZyumin[HumanIndex][n];
									if(ZyuminIndex == creator) {
										continue;
									}
									for(int m = 0; m < ConceptName.Length; m++) {
										ConceptTuikaPoint[m] += ZyuminConceptMoto[creator][m];
										if(ConceptTuikaPoint[m] > 10) {
											ConceptTuikaPoint[m] = 10;
										}
									}
								}
								// Round-robin allocation: each pass gives one point to every
								// concept still below its target, until the pool runs out or a
								// pass adds nothing. With 5 points and targets 3,2,0,0,0,2,0,0 and
								// no bonus, pass 1 gives concepts 0, 1 and 5 one point each, and
								// pass 2 gives 0 and 1 one more, leaving 2,2,0,0,0,1,0,0.
								int nokoriPoint = KaishaData;
								int allocDone = 0;
								while(allocDone == 0) {
									int addedCount = 0;
									for(int n = 0; n < 8; n++) {
										if(ConceptTuikaPoint[n] + ConceptPoint[n] < concept[n] && nokoriPoint > 0) {
											addedCount ++;
											ConceptPoint[n]++;
											nokoriPoint --;
										}
									}
									if(nokoriPoint <= 0 || addedCount == 0) {
										allocDone = 1;
									}
								}
								int pointSum = 0;
								for(int n = 0; n < 8; n++) {
									pointSum += ConceptPoint[n];
								}
								// Each concept's points are cut so that bonus plus points is at
								// most 10. ConceptPointNow then holds what is left of the pool.
								for(int n = 0; n < 8; n++) {
									if(ConceptTuikaPoint[n] + ConceptPoint[n] > 10) {
										ConceptPoint[n] = 10 - ConceptTuikaPoint[n];
									}
								}
								pointSum = 0;
								for(int n = 0; n < 8; n++) {
									pointSum += ConceptPoint[n];
								}
								ConceptPointNow = ConceptPointMax - pointSum;
								Shikin -= CallNewCDHiyou();
								if(HelpTalk[16] == 0) {
									HelpTalk[16] = 1;
									AddKaiwa("在下一画面中对新曲进行灵感分配。/虽然分配了给新曲的灵感点数，|但是灵感点数储存到歌手身上可以让演艺道路升级。", ModeForm);
								}
							}
						}
					}
					return true;
				}
				// Allocation screen. Rows 0 to 7 are concepts and row 8 confirms.
				if(ModeForm == 5) {
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY--;
						if(StatusY<0) {
							StatusY = 8;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY++;
						if(StatusY>8) {
							StatusY = 0;
						}
					}
					if(canvas_.CheckKeyPulse(INPUT_BUTTON3)) {
						CallSyogoHint();
					}
					// Cancel refunds the cost taken on entering, so leaving this screen never
					// loses money.
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2)){
						Shikin += CallNewCDHiyou();
						StatusX = 0;
						StatusY = 3;
						ModeForm = 4;
					}
					// Left and right move one point between the pool and the concept, keeping
					// bonus plus points at 10 or less. ZenkaiForm and ModeFormZenkai are reset to
					// -1.
					if(StatusY <= 7) {
						if(canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)) {
							ZenkaiForm = -1;
							ModeFormZenkai = -1;
							if(ConceptTuikaPoint[StatusY] + ConceptPoint[StatusY] < 10 && ConceptPointNow > 0) {
								ConceptPointNow--;
								ConceptPoint[StatusY]++;
							}
						}
						if(canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)) {
							ZenkaiForm = -1;
							ModeFormZenkai = -1;
							if(ConceptPoint[StatusY] > 0) {
								ConceptPoint[StatusY]--;
								ConceptPointNow++;
							}
						}
					}
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						if(StatusY == 8) {
							// On confirm, unspent points go back to KaishaData. The provisional
							// deduction is added back and Calcu is then called with the negative
							// cost and category 2.
							KaishaData = ConceptPointNow;
							Shikin += CallNewCDHiyou();
							Calcu(-CallNewCDHiyou(), 2);
							for(int n = 0; n < 8; n++) {
								HumanNewCDConcept[HumanIndex][n] = (short)(ConceptPoint[n] + ConceptTuikaPoint[n]);
							}
							// Shifts this artist's theme history one place toward the end,
							// dropping the last entry. It works from the end so no entry is
							// overwritten before it is copied; with length 3, [2] takes [1] and
							// [1] takes [0]. Row 0's length is used for every artist.
							for(int n = 0; n < HumanNewCDZenkaiThema[0].Length - 1; n++) {
								HumanNewCDZenkaiThema[HumanIndex][HumanNewCDZenkaiThema[0].Length - n - 1] = HumanNewCDZenkaiThema[HumanIndex][HumanNewCDZenkaiThema[0].Length - n - 2];
							}
							HumanNewCDZenkaiThema[HumanIndex][0] = HumanNewCDThemaIndex[HumanIndex];
							string message = string.Empty;
							if(ZyuminCDMax[ZyuminIndex] == 0) {
								message = "出道歌曲的主题是『" + ThemaName[HumanNewCDThemaIndex[HumanIndex]] + "』！！为了做出超棒的作品加油吧。";
							} else {
								message = "以『" + ThemaName[HumanNewCDThemaIndex[HumanIndex]] + "』作为主题" + (ZyuminCDMax[ZyuminIndex] + 1) + "开始制作歌曲！";
							}
							AddKaiwa(message, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
							KaiwaNextAction = 12;
							// Production starts at HumanNewCDTime 1, which is inside the 1 to 3
							// range checked on screen 3. The length is 150% of TimeDayWidth, so 20
							// gives 30.
							HumanNewCDTime[HumanIndex] = 1;
							HumanNewCDNow[HumanIndex] = 0;
							HumanNewCDMax[HumanIndex] = (short)(TimeDayWidth * 150 / 100);
							// Expectation is 20 plus the number of CDs plus Rndm(5), then adjusted
							// by theme match: 1 adds 15, 2 takes 10, and 3 takes 10 on a first
							// Rndm(3) of 0 or otherwise adds 10 on a second, separate Rndm(3) of
							// 0. The result is clamped to 20..80. With 4 CDs, a random 3 and match
							// 1, it gives 42.
							HumanNewCDKitai[HumanIndex] = (short)(20 + ZyuminCDMax[ZyuminIndex]);
							HumanNewCDKitai[HumanIndex] += (short)Rndm(5);
							int themaMatch = CallSyogoThema(ZyuminSyogoIndex[ZyuminIndex], HumanNewCDThemaIndex[HumanIndex]);
							if(themaMatch == 1) {
								HumanNewCDKitai[HumanIndex] += 15;
							}else if(themaMatch == 2) {
								HumanNewCDKitai[HumanIndex] -= 10;
							} else if(themaMatch == 3) {
								if(Rndm(3) == 0) {
									HumanNewCDKitai[HumanIndex] -= 10;
								} else if(Rndm(3) == 0) {
									HumanNewCDKitai[HumanIndex] += 10;
								}
							}
							if(HumanNewCDKitai[HumanIndex] <= 20) {
								HumanNewCDKitai[HumanIndex] = 20;
							}
							if(HumanNewCDKitai[HumanIndex] >= 80) {
								HumanNewCDKitai[HumanIndex] = 80;
							}
							// The use count for this title and theme pair wraps with % 99, so it
							// stays in 0..98 and 98 plus 1 becomes 0.
							KumiSyogoThemaKako[ZyuminSyogoIndex[HumanZyumin[HumanIndex]]][HumanNewCDThemaIndex[HumanIndex]] += 1;
							KumiSyogoThemaKako[ZyuminSyogoIndex[HumanZyumin[HumanIndex]]][HumanNewCDThemaIndex[HumanIndex]] %= 99;
							for(int n = 0; n < 4; n++) {
								HumanNewCDPara[HumanIndex][n] = 0;
							}
							// On first use a theme's level is raised to 10. After that, for each
							// of up to three required concepts (index >= 0) while level/10 is 4 or
							// less, the points spent on that concept, without the bonus, are added
							// to ThemaHave. ThemaHave is capped at ThemaNextLevel for the tier, so
							// level 25 uses ThemaNextLevel[2].
							if(ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] < 10) {
								ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] = 10;
							} else {
								for(int n = 0; n < 3; n++) {
									if(ThemaNeedConceptIndex[HumanNewCDThemaIndex[HumanIndex]][n] >= 0 && ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] / 10 <= 4) {
										ThemaHave[HumanNewCDThemaIndex[HumanIndex]] += (short)ConceptPoint[ThemaNeedConceptIndex[HumanNewCDThemaIndex[HumanIndex]][n]];
										if(ThemaHave[HumanNewCDThemaIndex[HumanIndex]] > ThemaNextLevel[ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] / 10]) {
											ThemaHave[HumanNewCDThemaIndex[HumanIndex]] = (short)ThemaNextLevel[ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] / 10];
										}
									}
								}
							}
						}else{
							StatusY = 8;
						}
					}
					return true;
				}
				// System menu. Six rows, and the cursor is kept in MenuZenkaiY[5].
				if(ModeForm == 6) {
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY--;
						if(StatusY<0) {
							StatusY = 5;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY++;
						if(StatusY > 5) {
							StatusY = 0;
						}
					}
					if(apdat_.IsPushSoftLabel(11)) {
						Canvas.OpenBrowser(bririlin.common.cfg.Config.URL_SITE);
					}
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)) {
						ModeForm = 0;
						KeyPress = 0;
					}
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2) || canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)) {
						MenuZenkaiY[5] = StatusY;
						// Row 0 saves exactly as the top menu's BUTTON3 does. Row 4 opens caption
						// 150 with ModeFormBack 0, so the screen goes back to the top afterwards.
						if(StatusY == 0) {
							KirokuLoad = 1;
							GameForm.HiScoreSave();
							try {
								apdat_.SaveGame();
								LogD("保存完成");
								ModeFormBack = ModeForm;
								ModeForm = 15;
								ModeCaption = 51;
							} catch(Exception ex) {
								if(bririlin.common.cfg.Config.PRINT)Log.Info(ex);
							}
						} else if(StatusY == 1) {
							StatusY = 0;
							ModeForm = 9;
						} else if(StatusY == 2) {
							HelpX = 0;
							ModeForm = 7;
						} else if(StatusY == 3) {
							GameForm.HiScoreSave();
							imgEvent = apdat_.resEvent_.img[0];
							ModeForm = 91;
							StatusX = 0;
							StatusY = 0;
						} else if(StatusY == 4) {
							YesNoX = 1;
							ModeFormBack = 0;
							ModeForm = 15;
							ModeCaption = 150;
						}else if (StatusY == 5) {
							LogD("分享按钮");
							SocialConnector.Share("你好示例君","http://www.studio.example");
						}
						ModeMenu = 0;
					}
					return true;
				}
				
				// HelpX runs from 0 to THelpString.Length inclusive and wraps, so with length 5, 6
				// becomes 0 and -1 becomes 5. Screen 7 has no exit key of its own; it leaves
				// through the SOFTKEY2 check at the top.
				if(ModeForm == 7) {
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) || canvas_.CheckKeyPulse(INPUT_BUTTON2)) {
						HelpX++;
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)) {
						HelpX--;
					}
					if(HelpX > THelpString.Length) {
						HelpX = 0;
					}
					if(HelpX < 0) {
						HelpX = THelpString.Length;
					}
					return true;
				}
				
				// Info menu. Four rows, and the cursor is kept in MenuZenkaiY[3].
				if(ModeForm == 8) {
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_UP)) {
						StatusY--;
						if(StatusY<0) {
							StatusY = 3;
						}
					}
					if(canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN)) {
						StatusY++;
						if(StatusY>3) {
							StatusY = 0;
						}
					}
					if(canvas_.CheckKeyPulse(INPUT_SOFTKEY2) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)) {
						ModeForm = 0;
						KeyPress = 0;
					}
					if(canvas_.CheckKeyPulse(INPUT_BUTTON2) || canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT)) {
						MenuZenkaiY[3] = StatusY;
						if(StatusY == 0) {
							// BestListMax counts KaishaBestProject entries up to the first -1, at
							// most 10.
							BestListMax = 0;
							for(int n = 0; n < 10; n++) {
								if(KaishaBestProject[n] == -1) {
									break;
								}
								BestListMax++;
							}
							ModeForm = 13;
						} else if(StatusY == 1) {
							StatusX = 0;
							StatusY = 0;
							FormX = 0;
							FormY = 0;
							ListMax = 0;
							for(int n = 0; n < RecordMax; n++) {
								// A record is listed if any of the three tests holds:
								// RecordEnabled of at least 3, RecordStar no higher than
								// KaishaStar, or a positive RecordZyusyoMax.
								if(RecordEnabled[n] >= 3 || RecordStar[n] <= KaishaStar || RecordZyusyoMax[n] > 0) {
									List[ListMax++] = n;
								}
							}
							ModeForm = 37;
						} else if(StatusY == 2) {
							// ZyuminList takes entries with status 3, 4 or 5, and ZyuminAllList
							// takes any status of 2 or more. Both keep only ZyuminSyurui 0 or 2,
							// before screen 64 opens.
							ZyuminListMax = 0;
							for(int n = 0; n < ZyuminMax; n++) {
								if(ZyuminEnabled[n] == 3 || ZyuminEnabled[n] == 4 || ZyuminEnabled[n] == 5) {
									if(ZyuminSyurui[n] == 0 || ZyuminSyurui[n] == 2) {
										ZyuminList[ZyuminListMax++] = n;
									}
								}
							}
							ZyuminAllListMax = 0;
							for(int n = 0; n < ZyuminMax; n++) {
								if(ZyuminEnabled[n] >= 2) {
									if(ZyuminSyurui[n] == 0 || ZyuminSyurui[n] == 2) {
										ZyuminAllList[ZyuminAllListMax++] = n;
									}
								}
							}
							GotoForm(ModeForm = 64);
						} else if(StatusY == 3) {
							StatusX = 0;
							StatusY = 0;
							FormX = 0;
							FormY = 0;
							ModeForm = 48;
						}
						ModeMenu = 0;
					}
					return true;
				}
			}
			// Reached only when the condition at the top fails, so nothing was handled this frame.
			return true;
		}
	}
}
