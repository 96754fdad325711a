/*
 * Runs one frame of input handling for a set of debug screens, chosen by ModeForm: 96 moves a
 * cursor over ZyuminList, 97 moves a cursor over List, 98 edits display settings for a debug
 * character view, and 99 is a two-page debug menu. The D-pad moves a row cursor and changes the
 * value of the current row, and button 2 applies that row's action. Rows 10, 11 and 12 of menu
 * page 0 fill ZyuminList or List and reset the shared cursors StatusX, StatusY, FormX and FormY
 * before switching ModeForm. Each path ends by returning true.
 */
using bririlin.unity.ui;
using System.Collections.Generic;
using bririlin;
using UnityEngine;


namespace form {
public partial class SubForm : MyFormBase {

    /// <summary>
    /// Each branch only reads key state from canvas_ and changes fields shared with the rest of the
    /// form. Mode 98 and any ModeForm outside 96 to 99 reach the final return true.
    /// </summary>
    public bool Update6() {

        // Mode 96 is entered from menu row 12 only when ZyuminListMax is above zero, so the modulo
        // on FormX never divides by zero from that path.
        if (ModeForm == 96) {

            // FormY has no wrap or clamp here, unlike FormX.
            if (canvas_.CheckKeyRepeat(INPUT_DPAD_UP) ) {
                FormY--;
            }
            if (canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN) ) {
                FormY++;
            }
            if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                FormX = (FormX + 1) % ZyuminListMax;
            }
            if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                // Adding ZyuminListMax before the modulo keeps the result non-negative. For
                // example, FormX 0 with ZyuminListMax 5 gives (0 - 1 + 5) % 5 = 4.
                FormX = (FormX - 1 + ZyuminListMax) % ZyuminListMax;
            }

            return true;

        } else if (ModeForm == 97) {

            // Mode 97 moves StatusX around the List entries filled by menu row 11, wrapping
            // between 0 and ListMax - 1.
            if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                StatusX++;
                if (StatusX > ListMax - 1) {
                    StatusX = 0;
                }
            }
            if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                StatusX--;
                if (StatusX < 0) {
                    // The cast to sbyte is needed because StatusX is assigned a byte-sized value
                    // here, while ListMax - 1 is an int.
                    StatusX = (sbyte) (ListMax - 1);
                }
            }

            return true;

        } else if (ModeForm == 98) {

            // Mode 98 has six rows, 0 to 5. Up and down wrap the row cursor, and left and right
            // change only the value of the selected row.
            if (canvas_.CheckKeyRepeat(INPUT_DPAD_UP) ) {
                DebugStatusY--;
                if (DebugStatusY < 0) {
                    DebugStatusY = 5;
                }
            }
            if (canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN) ) {
                DebugStatusY++;
                if (DebugStatusY > 5) {
                    DebugStatusY = 0;
                }
            }
            if (DebugStatusY == 0) {
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                    // DebugGraphIndex cycles through 0 to DDHumanMax - 1 in both directions.
                    DebugGraphIndex++;
                    if (DebugGraphIndex >= DDHumanMax) {
                        DebugGraphIndex = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                    DebugGraphIndex--;
                    if (DebugGraphIndex < 0) {
                        DebugGraphIndex = DDHumanMax - 1;
                    }
                }
            }
            if (DebugStatusY == 1) {
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                    // DebugHumanSmile cycles through five values, 0 to 4.
                    DebugHumanSmile++;
                    if (DebugHumanSmile >= 5) {
                        DebugHumanSmile = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                    DebugHumanSmile--;
                    if (DebugHumanSmile < 0) {
                        DebugHumanSmile = 4;
                    }
                }
            }
            if (DebugStatusY == 2) {
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                    // DebugHumanMask has two values, so left and right both end up flipping it
                    // between 0 and 1.
                    DebugHumanMask++;
                    if (DebugHumanMask >= 2) {
                        DebugHumanMask = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                    DebugHumanMask--;
                    if (DebugHumanMask < 0) {
                        DebugHumanMask = 1;
                    }
                }
            }
            if (DebugStatusY == 3) {
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                    // DebugHumanDirec cycles through four values, 0 to 3.
                    DebugHumanDirec++;
                    if (DebugHumanDirec >= 4) {
                        DebugHumanDirec = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                    DebugHumanDirec--;
                    if (DebugHumanDirec < 0) {
                        DebugHumanDirec = 3;
                    }
                }
            }
            if (DebugStatusY == 4) {
                // Either direction toggles DebugVisKage between 0 and 1. The || also means the
                // right press is checked first, and a true result skips the left check.
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                    DebugVisKage++;
                    if (DebugVisKage >= 2) {
                        DebugVisKage = 0;
                    }
                }
            }
            if (DebugStatusY == 5) {
                // DebugVisNumber is toggled by either direction, like the row above.
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                    DebugVisNumber++;
                    if (DebugVisNumber >= 2) {
                        DebugVisNumber = 0;
                    }
                }
            }

        } else if (ModeForm == 99) {

            // While DebugFormY is 99, mode 99 ignores all input, including the exit key checked at
            // the end.
            if (DebugFormY == 99) {
                return true;
            }

            // The menu has rows 0 to 12 on each page, and DebugFormY selects the page, 0 or 1.
            // Moving up past row 0 goes to row 12 of the previous page. On page 0 the page is
            // clamped at 0, so the cursor wraps to row 12 of the same page.
            if (canvas_.CheckKeyRepeat(INPUT_DPAD_UP) ) {
                DebugStatusY--;
                if (DebugStatusY < 0) {
                    DebugStatusY = 12;
                    DebugFormY--;
                    if (DebugFormY < 0) {
                        DebugStatusY = 12;
                        DebugFormY = 0;
                    }
                }
            }
            // Moving down past row 12 goes to row 0 of the next page. On page 1 the page is
            // clamped at 1, so the cursor returns to row 0 of page 1.
            if (canvas_.CheckKeyRepeat(INPUT_DPAD_DOWN) ) {
                DebugStatusY++;
                if (DebugStatusY > 12) {
                    DebugStatusY = 0;
                    DebugFormY++;
                    if (DebugFormY > 1) {
                        DebugFormY = 1;
                    }
                }
            }
            if (DebugFormY == 0) {
                // Rows 1 and 2 toggle DM_On[0] and DM_On[1], so the index is the row minus one.
                // Rows 3 and 4 use DM_On[3] and DM_On[4], where the index equals the row.
                if (DebugStatusY >= 1 && DebugStatusY <= 2) {
                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) || canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT)) {
                        DM_On[DebugStatusY - 1]++;
                        if (DM_On[DebugStatusY - 1] > 1) {
                            DM_On[DebugStatusY - 1] = 0;
                        }
                    }
                }
                if (DebugStatusY == 3) {
                    // DM_On[3] selects a BGM from 0 to DDBGM inclusive. Value 0 means silence, and
                    // any other value n plays track n - 1 when confirmed.
                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                        DM_On[DebugStatusY]++;
                        if (DM_On[DebugStatusY] > DDBGM) {
                            DM_On[DebugStatusY] = 0;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                        DM_On[DebugStatusY]--;
                        if (DM_On[DebugStatusY] < 0) {
                            DM_On[DebugStatusY] = DDBGM;
                        }
                    }
                }
                if (DebugStatusY == 4) {
                    // DM_On[4] selects a sound effect from 0 to DDSE inclusive, with 0 meaning
                    // silence, the same way as the BGM row.
                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                        DM_On[DebugStatusY]++;
                        if (DM_On[DebugStatusY] > DDSE) {
                            DM_On[DebugStatusY] = 0;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                        DM_On[DebugStatusY]--;
                        if (DM_On[DebugStatusY] < 0) {
                            DM_On[DebugStatusY] = DDSE;
                        }
                    }
                }
                if (DebugStatusY == 5) {
                    // DebugZougakuX picks one of 25 cheat actions, numbered 0 to 24. Button 2
                    // carries out the chosen action.
                    int JUMAX; JUMAX = 25;
                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                        DebugZougakuX++;
                        if (DebugZougakuX > JUMAX - 1) {
                            DebugZougakuX = 0;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                        DebugZougakuX--;
                        if (DebugZougakuX < 0) {
                            DebugZougakuX = JUMAX - 1;
                        }
                    }
                }
                if (DebugStatusY == 9) {
                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                        // DebugAddEigyoPoint wraps over 0 to EigyoMax - 1. At confirm it is mapped
                        // through EigyoPointIndex.
                        DebugAddEigyoPoint++;
                        if (DebugAddEigyoPoint > EigyoMax - 1) {
                            DebugAddEigyoPoint = 0;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                        DebugAddEigyoPoint--;
                        if (DebugAddEigyoPoint < 0) {
                            DebugAddEigyoPoint = EigyoMax - 1;
                        }
                    }
                }
                if (DebugStatusY == 6) {
                    // DebugEventX has 17 positions, but button 2 handles only 0 and 1. Any other
                    // position leaves the form in mode 99.
                    int EVMAX; EVMAX = 17;

                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                        DebugEventX++;
                        if (DebugEventX > EVMAX - 1) {
                            DebugEventX = 0;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                        DebugEventX--;
                        if (DebugEventX < 0) {
                            DebugEventX = EVMAX - 1;
                        }
                    }
                }

                // Button 2 applies the current row. Afterwards, the check at the end of this block
                // returns to DebugBackForm, except for rows that stay in the menu or set their own
                // ModeForm.
                if (canvas_.CheckKeyPulse(INPUT_BUTTON2) ) {
                    if (DebugStatusY == 3) {
                        // A muted BGM volume is raised to 3 so that the selected track can be
                        // heard. Choosing 0 then forces the volume back to 0. For example,
                        // DM_On[3] = 1 sets SoundBGM to 0 and plays track 0.
                        if (SoundVolume[(int) SoundType.BGM] == 0) {
                            SoundVolume[(int) SoundType.BGM] = 3;
                        }
                        if (DM_On[DebugStatusY] == 0) {
                            SoundVolume[(int) SoundType.BGM] = 0;
                        }
                        SoundBGM = DM_On[DebugStatusY] - 1;
                        SoundPlay((int) SoundType.BGM, DM_On[DebugStatusY] - 1);
                    }
                    if (DebugStatusY == 4) {
                        // The sound-effect test works the same way, with 4 as the volume used when
                        // SE is muted.
                        if (SoundVolume[(int) SoundType.SE] == 0) {
                            SoundVolume[(int) SoundType.SE] = 4;
                        }
                        if (DM_On[4] == 0) {
                            SoundVolume[(int) SoundType.SE] = 0;
                        }
                        SoundPlay((int) SoundType.SE, DM_On[4] - 1);
                    }
                    if (DebugStatusY == 5) {
                        // Action 0 adds 1000000 to Shikin. Actions 1 to 3 queue event 9 with
                        // arguments 0 to 2.
                        if (DebugZougakuX == 0) {
                            Shikin += 1000000;
                        } else if (DebugZougakuX >= 1 && DebugZougakuX <= 3) {
                            AddEvent(9, DebugZougakuX - 1, 0);
                        } else if (DebugZougakuX == 4) {
                            for (int l = 0; l < RecordMax; l++) {
                                RecordEnabled[l] = 3;
                            }
                        } else if (DebugZougakuX == 5) {
                            for (int l = 0; l < LiveMax; l++) {
                                LiveEnabled[l] = 3;
                            }
                        } else if (DebugZougakuX == 6) {
                            // Only slots whose ArtistHuman entry is a human index, 0 or more, are
                            // changed. Within each, only HumanEigyoMax entries that are already 0
                            // or more are set to 5, so negative entries are left as they are.
                            for (int l = 0; l < ArtistHuman.Length; l++) {
                                if (ArtistHuman[l] >= 0) {
                                    for (int e = 0; e < EigyoMax; e++) {
                                        if (HumanEigyoMax[ArtistHuman[l]][e] >= 0) {
                                            HumanEigyoMax[ArtistHuman[l]][e] = 5;
                                        }
                                    }
                                }
                            }
                        } else if (DebugZougakuX == 7) {
                            KaishaData = 99;
                        } else if (DebugZougakuX == 8) {
                            for (int t = 0; t < SendenMax; t++) {
                                SendenEnabled[t] = 3;
                            }
                        } else if (DebugZougakuX == 9) {
                            for (int l = 0; l < ArtistMax; l++) {
                                if (ArtistHuman[l] >= 0) {
                                    AddEvent(7, ArtistHuman[l], 0);
                                }
                            }
                        } else if (DebugZougakuX == 10) {
                            AddEvent(4, 0, 0);
                        } else if (DebugZougakuX == 11) {
                            // Action 11 raises each ThemaLevel that is still 0 to 1, while action
                            // 12 below sets every level to 50.
                            for (int r = 0; r < ThemaMax; r++) {
                                if (ThemaLevel[r] == 0) {
                                    ThemaLevel[r] = 1;
                                }
                            }
                        } else if (DebugZougakuX == 12) {
                            for (int r = 0; r < ThemaMax; r++) {
                                ThemaLevel[r] = 50;
                            }
                        } else if (DebugZougakuX == 13) {
                            AddEvent(10, 0, 0);
                        } else if (DebugZougakuX == 14) {
                            for (int l = 0; l < GoodsMax; l++) {
                                GoodsEnabled[l] = 4;
                            }
                        } else if (DebugZougakuX == 15) {
                            AddEvent(12, 0, 0);
                        } else if (DebugZougakuX == 16) {
                            AddEvent(15, 0, 0);
                        } else if (DebugZougakuX == 17) {
                            // SyogoEnabled entries at 1 are moved to 2. Then, for each entry, the
                            // loop logs its point and name, followed by one tab-indented line for
                            // every entry r where SyogoNewSyogoP[l][SyogoPointIndex[r]] equals 1.
                            for (int r = 0; r < SyogoMax; r++) {
                                if (SyogoEnabled[r] == 1) {
                                    SyogoEnabled[r] = 2;
                                }
                            }
                            for (int l = 0; l < SyogoMax; l++) {
                                LogD(SyogoPoint[l] + SyogoName[l][5] + " ");
                                for (int r = 0; r < SyogoMax; r++) {
                                    if (SyogoNewSyogoP[l][SyogoPointIndex[r]] == 1) {
                                        LogD("\t" + SyogoPoint[r] + SyogoName[r][5] + "需要此道具");
                                    }
                                }
                            }
                        } else if (DebugZougakuX == 18) {
                            for (int l = 0; l < RecordMax; l++) {
                                if (RecordEnabled[l] > 0) {
                                    // g counts the enabled humans whose HumanRecord is this
                                    // record. One event 16 is queued for each enabled record with
                                    // at least one such human.
                                    int g; g = 0;
                                    for (int r = 0; r < HumanMax; r++) {
                                        if (HumanEnabled[r] > 0 && HumanRecord[r] == l) {
                                            g++;
                                        }
                                    }
                                    if (g > 0) {
                                        AddEvent(16, l, 0);
                                    }
                                }
                            }
                        } else if (DebugZougakuX == 19) {
                            if (KaishaOffice >= 0) {
                                // While KaishaOffice is 0 or more, one event 16 is queued for each
                                // enabled human. Every one of them uses RecordPointIndex[10] as
                                // its argument.
                                for (int r = 0; r < HumanMax; r++) {
                                    if (HumanEnabled[r] > 0) {
                                        AddEvent(16, RecordPointIndex[10], 0);
                                    }
                                }
                            }
                        } else if (DebugZougakuX == 20) {
                            for (int l = 0; l < BosyuMax; l++) {
                                BosyuEnabled[l] = 3;
                            }
                        } else if (DebugZougakuX == 21) {
                            for (int l = 0; l < SyogoMax; l++) {
                                for (int r = 0; r < ThemaMax; r++) {
                                    KumiSyogoThemaKako[l][r] = 1;
                                }
                            }
                        } else if (DebugZougakuX == 22) {
                            // Queues event 22 once for each enabled human, passing the human
                            // index.
                            for (int r = 0; r < HumanMax; r++) {
                                if (HumanEnabled[r] > 0) {
                                    AddEvent(22, r, 0);
                                }
                            }
                        } else if (DebugZougakuX == 23) {
                            UnitFlag = 1;
                        }
                    }
                    if (DebugStatusY == 6) {
                        if (DebugEventX == 0) {
                            // Plays a sound effect and queues a test dialogue. It then sets the
                            // event graphic and switches to mode 25, with EventModoriForm 0 as the
                            // form to return to.
                            SoundPlay((int) SoundType.SE, 1);
                            AddKaiwa("喜びイベントの表示テストです!!/２ページ目", 0, 0, 14, 3);
                            EventGraphic = 0;
                            EventGChange(2, EventGraphic);
                            EventModoriForm = 0;
                            ModeForm = 25;
                        } else if (DebugEventX == 1) {
                            // This is the same as case 0, but with sound effect 2, its own text
                            // and event graphic 1.
                            SoundPlay((int) SoundType.SE, 2);
                            AddKaiwa("悲しみイベントの表示テストです…/２ページ目", 0, 0, 14, 3);
                            EventGraphic = 1;
                            EventGChange(2, EventGraphic);
                            EventModoriForm = 0;
                            ModeForm = 25;
                        }
                    }
                    // Row 7 opens the mode 98 viewer with its row cursor reset. It returns at
                    // once, so the return to DebugBackForm below is skipped.
                    if (DebugStatusY == 7) {
                        DebugStatusY = 0;
                        ModeForm = 98;
                        return true;
                    }
                    if (DebugStatusY == 8) {
                        // Calls CallHumanFireOn with argument 4 for each human slot from 0 to
                        // HumanMax - 1. It does not check HumanEnabled.
                        for (int l = 0; l < HumanMax; l++) {
                            CallHumanFireOn((int) l, 4);
                        }
                    }
                    if (DebugStatusY == 9) {
                        // Queues event 5 for the current HumanIndex, using the point chosen on row
                        // 9.
                        AddEvent(5, HumanIndex, EigyoPointIndex[DebugAddEigyoPoint]);
                    }
                    if (DebugStatusY == 10) {
                        int t;
                        // Fills ZyuminList with every index from 0 to ZyuminMax - 1. It resets the
                        // shared cursors before switching to mode 43.
                        ZyuminListMax = 0;
                        for (t = 0; t < ZyuminMax; t++) {
                            ZyuminList[ZyuminListMax++] = t;
                        }
                        StatusX = 0;
                        StatusY = 0;
                        FormX = 0;
                        FormY = 0;
                        ModeForm = 43;
                    }
                    if (DebugStatusY == 11) {
                        int q;
                        StatusX = 0;
                        StatusY = 0;
                        FormX = 0;
                        FormY = 0;
                        ListMax = 0;
                        // Fills List with 0 to EigyoMax - 1. This sets ListMax, which bounds
                        // StatusX in mode 97.
                        for (q = 0; q < EigyoMax; q++) {
                            List[ListMax++] = q;
                        }
                        ModeForm = 97;
                    }
                    if (DebugStatusY == 12) {
                        int t;
                        StatusX = 0;
                        StatusY = 0;
                        FormX = 0;
                        FormY = 0;
                        ZyuminListMax = 0;
                        // Collects HumanZyumin of each enabled human that has a value of 0 or
                        // more. When none qualify, the form stays in mode 99.
                        for (t = 0; t < HumanMax; t++) {
                            if (HumanZyumin[t] >= 0 && HumanEnabled[t] > 0) {
                                ZyuminList[ZyuminListMax++] = HumanZyumin[t];
                            }
                        }
                        if (ZyuminListMax > 0) {
                            ModeForm = 96;
                        }
                    }
                    // These rows either stay in the menu or have already set ModeForm themselves.
                    // Every other row returns to DebugBackForm after its action.
                    if (DebugStatusY != 3 && DebugStatusY != 4 && DebugStatusY != 6 && DebugStatusY != 7 &&
                        DebugStatusY != 10 && DebugStatusY != 11 && DebugStatusY != 12 ) {
                        ModeForm = DebugBackForm;
                    }
                }
            } else if (DebugFormY == 1) {
                // Page 1 uses row 0 to pick one of 28 news entries, DebugNewsX. Row 1 flips
                // kiryokuDebug between 0 and 1.
                int NEMAX; NEMAX = 28;

                if (canvas_.CheckKeyRepeat(INPUT_DPAD_RIGHT) ) {
                    if (DebugStatusY == 0) {
                        DebugNewsX = (DebugNewsX + 1) % NEMAX;
                    } else if (DebugStatusY == 1) {
                        kiryokuDebug = (kiryokuDebug + 1) % 2;
                    }
                }
                if (canvas_.CheckKeyRepeat(INPUT_DPAD_LEFT) ) {
                    if (DebugStatusY == 0) {
                        DebugNewsX = (DebugNewsX - 1 + NEMAX) % NEMAX;
                    } else if (DebugStatusY == 1) {
                        // The left press also adds 1, which for a two-value toggle has the same
                        // effect as the right press.
                        kiryokuDebug = (kiryokuDebug + 1) % 2;
                    }
                }

                // On page 1, button 2 on row 0 sets DebugModeFlag and queues event 21 with the
                // chosen news index. Any row then returns to DebugBackForm.
                if (canvas_.CheckKeyPulse(INPUT_BUTTON2) ) {
                    if (DebugStatusY == 0) {
                        DebugModeFlag = 1;
                        AddEvent(21, DebugNewsX, 0);
                    }
                    ModeForm = DebugBackForm;
                }
            }

            // On either page, a pulse of this key code sets ModeForm to 0. It is checked after the
            // page's own handling in the same frame.
            if (canvas_.CheckKeyPulse(4194304 )) {
                ModeForm = 0;
            }
        }

        return true;
    }

}
}
