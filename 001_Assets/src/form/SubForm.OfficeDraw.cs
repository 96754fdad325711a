/*
 * Draws one of several sub-form screens of a partial form class, picked by ModeForm: menus, a
 * settings window, a lesson list, a recruit list, two office info pages, a dialogue box that types
 * its text out, a message or yes/no box, and the animated lesson and work scenes. Each branch
 * paints with Graphics and registers tap regions through GameView.AddTouch, tagging them with row
 * or value data so that input code can map a tap back to what was drawn. Drawing is not free of
 * side effects. Some branches write shared state such as select_, scrollValue_, List, ListMax,
 * KaiwaTime, HumanPlayTime, OnpuTime and FormUnload, and some play sounds or spawn notes. Timers
 * such as FormTime, KeyAnimeT and loopCounter_ are only read here, and the scene branches compare
 * them against SceneTimeMax to pick their animation phase.
 */
using bririlin.unity.ui;
using bririlin.unity.surface;
using java.lang;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Each ModeForm check is a separate if, not an else-if. No branch changes ModeForm, so at
        /// most one branch runs per call.
        /// </summary>
        private void _draw4(Graphics g)
        {
            // Scratch text shared by the message box (mode 15) and the discovery pop-ups of the
            // work scene (mode 18).
            string str;
            // The same font object is resized on the ranking page of mode 13 and measured in mode
            // 18, so changes to it are visible to later drawing in this call.
            Font font = g.GetFont();
            if (ModeForm == 8)
            {
                string[] menu = new string[]{"事务所", "获奖奖杯", "艺人图鉴", "收支一览"};
                // Mode 8 draws a four-entry menu at the sub-menu position, and StatusY is passed
                // in as the current row.
                DrawMenu(g, menu, TSubMenuX, TSubMenuY, StatusY);
            }
            if (ModeForm == 9)
            {
                // Mode 9 is the settings window with four rows. Each row is 24 px tall and holds
                // either a volume value or a two-choice option.
                DrawWindow(g, 210, 169, 0, "更改设定");
                DrawBox(g, 21, 62, 219, 166);
                // This literal rectangle is read only through the WNDRET_BOX_* indices. It is not
                // tied to the DrawBox call above, so moving one does not move the other.
                int[] box = new int[]{43, 225, 213, 15, 200, 200, 63, 221, 164, 19};
                int left = box[WNDRET_BOX_LEFT] + 10;
                int y = box[WNDRET_BOX_TOP] + 10;
                // The value column starts 65 px to the right of the label column.
                int valueLeft = (left + 0) + 65;
                int valueRight = box[WNDRET_BOX_RIGHT] - 15;
                for (int row = 0; row < 4; row++)
                {
                    // Label width matters only for the selected-row highlight in Jp(). The BGM and
                    // SE labels get the wider 54 px.
                    int labelWidth = 36;
                    if (row == CONFIG_BGM || row == CONFIG_SE)
                    {
                        labelWidth = 54;
                    }
                    if (select_ == row)
                    {
                        g.SetColor(159, 189, 255);
                        if (Jp()) { g.FillRect((float)(left - 1), (float)(y - 1), (float)(labelWidth + 2), 14f); } else { g.FillRect((float)(left - 1), (float)(y - 1), 56f, 14f); }
                    }
                    int touchLeft = left + 30;
                    // This region starts at x -120 and is 120 + touchLeft wide, so its right edge
                    // lands exactly on touchLeft. It covers everything left of the value area and
                    // is tagged with the row.
                    GameView.AddTouch(g, 6, -120, y - 6, 120 + touchLeft, 24, 131072 | row);
                    g.SetColor(30, 30, 30);
                    g.DrawString(CONFIG_NAMES[row], (float)left, (float)y);
                    // Reads the row's current setting, with 0 as the default.
                    int touchValue = GetTouchValue(CONFIG_VALUES[row], 0);
                    if (CONFIG_VALUE_REVERSE[row])
                    {
                        // Reversed rows flip the stored value before display: 0 becomes 1 and 1
                        // becomes 0.
                        touchValue = (touchValue + 1) % 2;
                    }
                    if (row == CONFIG_BGM || row == CONFIG_SE)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        // Volume rows show the number just left of the value area.
                        g.DrawString(touchValue, (float)(valueLeft - 12), (float)y, 4);
                        // The volume row gets three regions. The first is a left area from
                        // touchLeft to valueLeft + 20, and the second is a right area from
                        // valueRight - 20. The third is a drag strip between valueLeft + 25 and
                        // valueRight - 25. For example, with valueLeft 100 and valueRight 200, the
                        // strip spans 125 to 175, which is 50 px.
                        GameView.AddTouch(g, 21, touchLeft, y - 6, (valueLeft + 20) - touchLeft, 24, 131072 | row, TouchOption.Create().ExtendValues(65552));
                        GameView.AddTouch(g, 20, valueRight - 20, y - 6, 240, 24, 131072 | row, TouchOption.Create().ExtendValues(65554));
                        // The drag region is given its own origin-adjusted left edge and width, so
                        // it lines up with the strip drawn here even when g has a translated
                        // origin.
                        GameView.AddTouch(g, 19, valueLeft + 25, y - 6, ((valueRight - valueLeft) - 25) - 25, 24, CONFIG_VALUES[row], TouchOption.Drag(g.GetOriginX() + valueLeft + 25, g.GetOriginY(), ((valueRight - valueLeft) - 25) - 25, 0, 6, 0).Flag(4).ExtendValues(131072 | row));
                    }
                    else
                    {
                        // Two-choice rows split the value area into two equal cells, one per entry
                        // in CONFIG_VALUE_NAMES[row].
                        for (int option = 0; option < CONFIG_VALUE_NAMES[row].Length; option++)
                        {
                            // area[0] and area[1] are used as the left and right edges of cell
                            // `option`. Their midpoint centres both the label and the highlight.
                            int[] area = apdat_.GetEvenlyDivisionArea(valueLeft, valueRight, 2, option, 2);
                            bool selected = false;
                            if (touchValue == option)
                            {
                                selected = true;
                            }
                            if (selected)
                            {
                                g.SetColor(159, 189, 255);
                                // The highlight is 54 px wide starting 27 px left of the cell
                                // centre, so it is centred on the option label.
                                g.FillRect((float)((area[0] + ((area[1] - area[0]) / 2)) - 26 - 1), (float)(y - 1), 54f, 14f);
                            }
                            g.SetColor(30, 30, 30);
                            // While sysSave_.ints[11] is 0, option 0 of the speed row is drawn
                            // grey. This pairs with the red footer line shown when that row is
                            // selected.
                            if (row == CONFIG_SPEED && option == 0 && apdat_.sysSave_.ints[11] == 0)
                            {
                                g.SetColor(128, 128, 128);
                            }
                            g.DrawString(CONFIG_VALUE_NAMES[row][option], (float)(area[0] + ((area[1] - area[0]) / 2)), (float)y, 2);
                            int optionValue = option;
                            if (CONFIG_VALUE_REVERSE[row])
                            {
                                // The value a tap stores goes through the same flip as the
                                // displayed value, so tapping the highlighted option stores what
                                // is already set.
                                optionValue = (optionValue + 1) % 2;
                            }
                            if (row == CONFIG_SPEED && option == 0 && apdat_.sysSave_.ints[11] == 0)
                            {
                                // For the greyed speed option the stored value is forced to 0,
                                // whatever the reversal says.
                                optionValue = 0;
                            }
                            if (option == 0)
                            {
                                // The first option's region reaches left to touchLeft, so a tap
                                // between the label and the first cell picks option 0.
                                GameView.AddTouch(g, 6, touchLeft, y - 6, (area[1] + 2) - touchLeft, 24, Tv(CONFIG_VALUES[row], optionValue), TouchOption.Create().ExtendValues(131072 | row));
                            }
                            else
                            {
                                // Later options start 2 px left of their cell and run 240 px,
                                // which covers the rest of the row to the right.
                                GameView.AddTouch(g, 6, area[0] - 2, y - 6, 240, 24, Tv(CONFIG_VALUES[row], optionValue), TouchOption.Create().ExtendValues(131072 | row));
                            }
                        }
                        // Both arrows bob outward: (loopCounter_ % 20) / 5 steps through 0 to 3,
                        // changing every 5 counts. The left arrow moves left by that amount and
                        // the right arrow moves right.
                        apdat_.resCom_.DrawSeb(g, (float)((valueLeft - 7) - ((loopCounter_ % 20) / 5)), (float)(y + 4), 0, 3);
                        apdat_.resCom_.DrawSeb(g, (float)(valueRight + ((loopCounter_ % 20) / 5)), (float)(y + 4), 0, 1);
                    }
                    y += 24;
                }
                // Help text sits 3 px below the footer line of the box.
                int footerY = GetBoxFooterY(box[WNDRET_BOX_BOTTOM]) + 3;
                // Only the quality, speed and volume rows have help text. For any other selection
                // the footer stays empty.
                if (select_ == CONFIG_QUALITY)
                {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("根据优先速度，可以消除", (float)(box[WNDRET_BOX_LEFT] + 15), (float)footerY, 17);
                    g.DrawString("一部分的演出和显示", (float)(box[WNDRET_BOX_LEFT] + 15), (float)(footerY + 16), 17);
                }
                else if (select_ == CONFIG_SPEED)
                {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("更改游戏的速度", (float)(box[WNDRET_BOX_LEFT] + 15), (float)footerY, 17);
                    g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
                    // The second speed line is red and explains when the setting becomes
                    // changeable.
                    g.DrawString("通关之后可以进行变更", (float)(box[WNDRET_BOX_LEFT] + 15), (float)(footerY + 16));
                }
                else if (select_ == CONFIG_BGM || select_ == CONFIG_SE)
                {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("设置游戏中的音量", (float)(box[WNDRET_BOX_LEFT] + 15), (float)footerY, 17);
                    g.DrawString("音量", (float)(box[WNDRET_BOX_LEFT] + 15), (float)(footerY + 16), 17);
                }
            }
            if (ModeForm == 11)
            {
                // Mode 11 lists lessons 5 per page. The title shows page FormX + 1 of ((ListMax -
                // 1) / 5) + 1. For ListMax 12 that gives (11 / 5) + 1 = 3 pages. For ListMax 0, C#
                // truncates -1 / 5 to 0, which still gives 1 page.
                DrawWindow(g, 220, 176, 11, "课程一览" + (FormX + 1) + "/" + (((ListMax - 1) / 5) + 1));
                // Page arrows appear only when there are two or more pages. (KeyAnimeT / 4) % 3
                // moves each arrow 0 to 2 px outward.
                if (((ListMax - 1) / 5) + 1 >= 2)
                {
                    GameView.AddTouch(g, 1, 24 - ((KeyAnimeT / 4) % 3), 53, apdat_.resCom_.seb[0], 3, 16);
                    GameView.AddTouch(g, 1, 216 + ((KeyAnimeT / 4) % 3), 53, apdat_.resCom_.seb[0], 1, 18);
                }
                DrawBox(g, 17, 82, 219, 182);
                // EventGChange must run before imgEvent is drawn, because the next line draws
                // whatever graphic it selected.
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24f, 93f, 0, 0, 48, 78);
                // The face alternates between 3 and 30 every 12 FormTime steps.
                int face = 3 + 27 * ((FormTime / 12) % 2);
                int eye = 0;
                // The eye closes for one 4-step slot out of every 21. For example, FormTime 0 to 3
                // and 84 to 87 show eye 3.
                if ((FormTime / 4) % 21 == 0)
                {
                    eye = 3;
                }
                // Below TiredAll the character shows a balloon and face 25. This overrides the
                // alternating face chosen above.
                if (HumanKiryokuNow[HumanIndex] < TiredAll)
                {
                    DrawFuki2(g, 48, 106, 2);
                    face = 25;
                }
                DrawHuman(g, 40, 130, ZyuminGraph[ZyuminIndex], face, HumanFire[HumanIndex], eye);
                // Gauge of current versus maximum kiryoku for the character at HumanIndex.
                DrawProcess(g, 32, 173, 30, HumanKiryokuNow[HumanIndex], HumanKiryokuMax[HumanIndex], 0);
                g.SetColor(255, 179, 207);
                // The highlight for row StatusY sits at 106 + 16 * StatusY - 13. That is one pixel
                // above the text top of the same row, which is 106 + 16 * row - 12.
                g.FillRect(76f, (float)((106 + (16 * StatusY)) - 13), 138f, 14f);
                g.SetColor(60, 100, 200);
                g.DrawString("气力", 78f, 67f);
                g.SetColor(30, 30, 30);
                // Kiryoku is shown divided by 10 with integer division, so 95 shows as 9.
                g.DrawString((HumanKiryokuNow[HumanIndex] / 10) + "", 108f, 67f);
                g.SetColor(60, 100, 200);
                g.DrawString("费用", 206f, 67f, 4);
                // The selected lesson is List[FormX * 5 + StatusY]. The check skips the cost when
                // the cursor sits on an empty slot of the last page.
                if (((FormX * 5) + StatusY) < ListMax)
                {
                    g.SetColor(255, 30, 30);
                    // The lesson's kiryoku cost is shown in red as a negative number, also scaled
                    // by 10.
                    g.DrawString("-" + (LessonKiryoku[List[(FormX * 5) + StatusY]] / 10), 126f, 67f);
                }
                // The six parameters are laid out in 3 columns and 2 rows. The column is para / 2
                // at a 64 px pitch and the row is para % 2 at a 16 px pitch. For example, para 3
                // lands at x 30 + 64 = 94 and y 197 + 16 - 12 = 201.
                int para = 0;
                while (para < 6)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString(ParaName[para] + "", (float)(30 + ((para / 2) * 64)), (float)((197 + ((para % 2) * 16)) - 12));
                    // Each parameter's current value is drawn 50 px right of its name.
                    DrawYen(g, 30 + ((para / 2) * 64) + 50, 197 + ((para % 2) * 16) - 10, CallZyuminParaNow(ZyuminIndex, para), 0, 1);
                    para++;
                }
                // An up or down marker appears next to each parameter the selected lesson raises
                // or lowers. A zero entry gets no marker.
                if (((FormX * 5) + StatusY) < ListMax)
                {
                    for (int paraIndex = 0; paraIndex < 6; paraIndex++)
                    {
                        if (LessonParaUp[List[(FormX * 5) + StatusY]][paraIndex] > 0)
                        {
                            g.DrawImage(imgNum, (float)(30 + ((paraIndex / 2) * 64) + 51), (float)((197 + ((paraIndex % 2) * 16)) - 9), 92, 65, 8, 9);
                        }
                        else if (LessonParaUp[List[(FormX * 5) + StatusY]][paraIndex] < 0)
                        {
                            g.DrawImage(imgNum, (float)(30 + ((paraIndex / 2) * 64) + 51), (float)((197 + ((paraIndex % 2) * 16)) - 9), 92, 45, 8, 9);
                        }
                    }
                }
                // All five rows get a touch region even when empty. The tag carries the row on the
                // page, not the index into List.
                int row = 0;
                while (row < 5)
                {
                    if (((FormX * 5) + row) < ListMax)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(LessonName[List[(FormX * 5) + row]], 78f, (float)((106 + (row * 16)) - 12));
                        g.DrawString(Unit(LessonHiyou[List[(FormX * 5) + row]]) + "万", 212f, (float)((106 + (row * 16)) - 12), 4);
                        // Filled rows get a wider tap margin.
                        GameView.AddTouch(g, 11, 76, ((106 + (row * 16)) - 13) - 1, 138, 16, 131072 | row, TouchOption.Create(16).Margin(20, 20, 0, 0));
                    }
                    else
                    {
                        GameView.AddTouch(g, 11, 136, ((106 + (row * 16)) - 13) - 1, 138, 16, 131072 | row);
                    }
                    row++;
                }
            }
            if (ModeForm == 12)
            {
                // Mode 12 rebuilds List on every draw. It keeps recruit entries whose BosyuSyurui
                // matches the tab in FormX and that are either enabled at level 3 or above or need
                // no more stars than KaishaStar. ListMax is reset first, so stale entries past the
                // new count are ignored.
                ListMax = 0;
                for (int index = 0; index < BosyuMax; index++)
                {
                    if (BosyuSyurui[index] == FormX)
                    {
                        if (BosyuEnabled[index] >= 3 || BosyuStar[index] <= KaishaStar)
                        {
                            List[ListMax++] = index;
                        }
                    }
                }
                // If filtering shrank the list and the scrolled selection now points past the end,
                // the selection jumps back to the top. For example, with ListMax 3, FormY 2 and
                // StatusY 1, 2 + 1 >= 3, so both reset to 0. This does not happen when FormY is
                // already 0.
                if (FormY > 0 && FormY + StatusY >= ListMax)
                {
                    FormY = 0;
                    StatusY = 0;
                }
                // The title shows the tab as FormX + 1 of a fixed 2.
                DrawWindow(g, 220, 154, 11, "新人艺人招募" + (FormX + 1) + "/2");
                GameView.AddTouch(g, 1, 24 - ((KeyAnimeT / 4) % 3), 62, apdat_.resCom_.seb[0], 3, 16);
                GameView.AddTouch(g, 1, 216 + ((KeyAnimeT / 4) % 3), 62, apdat_.resCom_.seb[0], 1, 18);
                DrawBox(g, 17, 93, 219, 187);
                // FormY (scroll) and StatusY (row on screen) take priority. Whenever scrollValue_
                // or select_ disagree with them, they are recomputed, with select_ as the absolute
                // index StatusY + FormY.
                if (StatusY != select_ - scrollValue_ || FormY != scrollValue_)
                {
                    scrollValue_ = FormY;
                    select_ = StatusY + scrollValue_;
                }
                // Scroll bar region fed with the list length, 5 visible rows and the base tag.
                GameView.AddTouch(g, 12, 220, 94, 3, 91, 262144, TouchOption.Create(new int[]{ListMax, 5, 131072}).Flag(4));
                g.SetColor(255, 179, 207);
                // This layout sits 8 px lower than mode 11, so the highlight and every row
                // position carry an extra + 8.
                g.FillRect(76f, (float)((106 + (16 * StatusY)) - 13 + 8), 138f, 14f);
                // The cursor icon next to the selected row blinks 1 px right and left on a 12-step
                // cycle of KeyAnimeT.
                g.DrawImage(imgMain, (float)(212 + ((KeyAnimeT / 6) % 2)), (float)(((90 + (16 * (1 + StatusY))) - 10) + 8), 66, 0, 16, 10);
                g.SetColor(60, 100, 200);
                // The subtitle depends on which tab is shown.
                if (FormX == 0)
                {
                    g.DrawString("在城镇中物色", 28f, 78f);
                }
                else
                {
                    g.DrawString("通过海选来物色", 28f, 78f);
                }
                g.SetColor(60, 100, 200);
                g.DrawString("費用", 206f, 78f, 4);
                // The memo under the box belongs to the selected recruit at absolute index FormY +
                // StatusY.
                if (FormY + StatusY < ListMax)
                {
                    g.DrawString(BosyuMemo[List[FormY + StatusY]], 120f, 190f, 2);
                }
                // Each tab picks its own background graphic before imgEvent is drawn.
                if (FormX == 0)
                {
                    EventGChange(4, 0);
                }
                else
                {
                    EventGChange(4, 3);
                }
                g.DrawImage(imgEvent, 24f, 101f, 0, 0, 48, 78);
                // Steps through an 11-frame cycle of 20 FormTime steps each. Frames 0, 5 and 6 use
                // the first cell, and each later pair uses one of the 18 px cells. For example,
                // FormTime 130 gives 130 / 20 = 6, so the first cell is used.
                int frame = (FormTime / 20) % 11;
                if (frame == 0 || frame == 5 || frame == 6)
                {
                    g.DrawImage(imgYorokobi, 32f, 146f, 0, 0, 17, 30);
                }
                else if (frame == 1 || frame == 2)
                {
                    g.DrawImage(imgYorokobi, 32f, 146f, 160, 0, 18, 30);
                }
                else if (frame == 3 || frame == 4)
                {
                    g.DrawImage(imgYorokobi, 32f, 146f, 178, 0, 18, 30);
                }
                else if (frame == 7 || frame == 8)
                {
                    g.DrawImage(imgYorokobi, 32f, 146f, 196, 0, 18, 30);
                }
                else if (frame == 9 || frame == 10)
                {
                    g.DrawImage(imgYorokobi, 32f, 146f, 214, 0, 18, 30);
                }
                g.DrawImage(imgMain, 28f, 130f, 131, 21, 40, 15);
                // Rows are offset by the scroll value FormY.
                for (int row = 0; row < 5; row++)
                {
                    if (FormY + row < ListMax)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(BosyuName[List[FormY + row]], 78f, (float)(((106 + (row * 16)) + 8) - 12));
                        // A cost above Shikin is drawn red. The colour is reset at the start of
                        // each row, so the red does not carry on.
                        if (BosyuHiyou[List[FormY + row]] > Shikin)
                        {
                            g.SetColor(255, 30, 30);
                        }
                        g.DrawString(Unit(BosyuHiyou[List[FormY + row]]) + "万", 212f, (float)(((106 + (row * 16)) + 8) - 12), 4);
                        // Unlike mode 11, these tags carry the absolute index scrollValue_ + row.
                        GameView.AddTouch(g, 11, 76, (((106 + (row * 16)) - 13) + 8) - 1, 138, 16, 131072 | (scrollValue_ + row), TouchOption.Create(16).Margin(20, 20, 0, 0));
                    }
                    else
                    {
                        GameView.AddTouch(g, 11, 136, (((106 + (row * 16)) - 13) + 8) - 1, 138, 16, 131072 | (scrollValue_ + row));
                    }
                }
            }
            if (ModeForm == 13)
            {
                // Mode 13 shows office information on two pages selected by FormY, using the same
                // scroll sync as mode 12.
                DrawWindow(g, 220, 190, 11, "事务所信息");
                if (StatusY != select_ - scrollValue_ || FormY != scrollValue_)
                {
                    scrollValue_ = FormY;
                    select_ = StatusY + scrollValue_;
                }
                // Scroll region for two pages with one shown at a time.
                GameView.AddTouch(g, 12, 220, 76, 3, 127, 262144, TouchOption.Create(new int[]{2, 1, 131072}).Flag(2));
                if (FormY == 0)
                {
                    g.DrawImage(imgYorokobi, 198f, 56f, 16, 0, 16, 29);
                    g.DrawImage(imgYorokobi, 179f, 56f, 16, 29, 16, 29);
                    // drawn packs the portraits to the left at 19 px spacing, so empty artist
                    // slots (negative ArtistHuman) leave no gaps.
                    int drawn = 0;
                    for (int artist = 0; artist < ArtistMax; artist++)
                    {
                        if (ArtistHuman[artist] >= 0)
                        {
                            DrawHuman(g, 24 + (drawn * 19), 56, ZyuminGraph[HumanZyumin[ArtistHuman[artist]]], 3);
                            drawn++;
                        }
                    }
                    DrawBox(g, 17, 75, 219, 205);
                    g.SetColor(60, 100, 200);
                    g.DrawString(OfficeName + "", 120f, 60f, 2);
                    g.DrawString("规模", 34f, 96f);
                    g.DrawString("旗下艺人", 28f, 115f);
                    g.DrawString("过去累积", 118f, 115f);
                    g.DrawString("商品数", 118f, 134f);
                    g.DrawString("发售", 28f, 134f);
                    g.DrawString("最高销量", 28f, 153f);
                    g.SetColor(30, 30, 30);
                    // Expects KaishaStar to be at least 1, because StarName is indexed from 0.
                    g.DrawString(StarName[KaishaStar - 1], 180f, 96f, 2);
                    // memberTotal counts characters of types 0 or 2 with enabled state 3 or 5.
                    // memberNow counts only state 3, so state 5 adds to the total alone.
                    int memberTotal = 0;
                    int memberNow = 0;
                    for (int zyumin = 0; zyumin < ZyuminMax; zyumin++)
                    {
                        if (ZyuminEnabled[zyumin] == 3 || ZyuminEnabled[zyumin] == 5)
                        {
                            if (ZyuminSyurui[zyumin] == 0 || ZyuminSyurui[zyumin] == 2)
                            {
                                memberTotal++;
                            }
                        }
                        if (ZyuminEnabled[zyumin] == 3)
                        {
                            if (ZyuminSyurui[zyumin] == 0 || ZyuminSyurui[zyumin] == 2)
                            {
                                memberNow++;
                            }
                        }
                    }
                    g.DrawString(memberNow + "人", 112f, 115f, 4);
                    g.DrawString(memberTotal + "人", 212f, 115f, 4);
                    g.DrawString(KaishaProjectMax + "作", 112f, 134f, 4);
                    // Insertion sort of indices by KaishaBestHonsu, largest first. The inner loop
                    // stops as soon as a value is not greater than the one before it, so ties keep
                    // their original order. For example, values 5, 9, 7 give order 1, 2, 0. The
                    // buffer has 10 slots.
                    int[] order = new int[10];
                    for (int n = 0; n < BestListMax; n++)
                    {
                        order[n] = n;
                    }
                    for (int pass = 0; pass < BestListMax; pass++)
                    {
                        int pos = pass;
                        while (pos > 0)
                        {
                            if (KaishaBestHonsu[order[pos]] <= KaishaBestHonsu[order[pos - 1]])
                            {
                                break;
                            }
                            int tmp = order[pos - 1];
                            order[pos - 1] = order[pos];
                            order[pos] = tmp;
                            pos--;
                        }
                    }
                    // order[0] is the best seller. When BestListMax is 0, order keeps its zero
                    // default, so entry 0 is read.
                    g.DrawString(Unit(KaishaBestHonsu[order[0]]) + "枚", 212f, 172f, 4);
                    // The artist and CD names are shown only when the best count is above 0.
                    if (KaishaBestHonsu[order[0]] > 0)
                    {
                        g.DrawString(KaishaBestZyuminName[order[0]] + "\u3000", 82f, 153f);
                        g.DrawString(KaishaBestCDName[order[0]] + "", 28f, 172f);
                    }
                    // Counts goods enabled at level 3 or above.
                    int goodsCount = 0;
                    for (int goods = 0; goods < GoodsMax; goods++)
                    {
                        if (GoodsEnabled[goods] >= 3)
                        {
                            goodsCount++;
                        }
                    }
                    g.DrawString(goodsCount + "品", 212f, 134f, 4);
                    g.DrawString(StarName[KaishaStar - 1], 180f, 96f, 2);
                    // Draws five empty star frames 13 px apart and fills the first KaishaStar of
                    // them.
                    for (int star = 0; star < 5; star++)
                    {
                        g.DrawImage(imgMain, (float)(76 + (star * 13)), 96f, 180, 76, 11, 12);
                        if (star < KaishaStar)
                        {
                            g.DrawImage(imgMain, (float)(76 + (star * 13)), 96f, 192, 76, 11, 12);
                        }
                    }
                }
                else if (FormY == 1)
                {
                    g.SetColor(60, 100, 200);
                    // The second page ranks up to ten past sales, using the same descending
                    // insertion sort as page 0.
                    g.DrawString("历代销量top10", 120f, 60f, 2);
                    DrawBox(g, 17, 75, 219, 217);
                    int[] order = new int[10];
                    for (int n = 0; n < BestListMax; n++)
                    {
                        order[n] = n;
                    }
                    for (int pass = 0; pass < BestListMax; pass++)
                    {
                        int pos = pass;
                        while (pos > 0)
                        {
                            if (KaishaBestHonsu[order[pos]] <= KaishaBestHonsu[order[pos - 1]])
                            {
                                break;
                            }
                            int tmp = order[pos - 1];
                            order[pos - 1] = order[pos];
                            order[pos] = tmp;
                            pos--;
                        }
                    }
                    // The list uses font size 11. Size 0 is set back before the branch ends so the
                    // smaller size does not reach other drawing through this font object.
                    font.SetSize(11, true);
                    g.SetFont(font);
                    int top = 82;
                    g.SetColor(30, 30, 30);
                    // An empty ranking shows a single placeholder word.
                    if (BestListMax == 0)
                    {
                        g.DrawString("无", 54f, (float)top);
                    }
                    // All ten rank labels are always drawn. Names, counts and the thin separator
                    // line appear only for ranks below BestListMax, at a 13 px row pitch.
                    for (int rank = 0; rank < 10; rank++)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString((rank + 1) + "位", 48f, (float)(top + (13 * rank)), 4);
                        if (rank < BestListMax)
                        {
                            g.SetColor(220, 220, 255);
                            g.FillRect(28f, (float)((top + (13 * rank)) + 11), 184f, 1f);
                            g.SetColor(30, 30, 30);
                            g.DrawString(KaishaBestCDName[order[rank]] + "", 54f, (float)(top + (13 * rank)));
                            // A count of 0 or less shows the name without a number.
                            if (KaishaBestHonsu[order[rank]] > 0)
                            {
                                g.DrawString(Unit(KaishaBestHonsu[order[rank]]) + "枚", 212f, (float)(top + (13 * rank)), 4);
                            }
                        }
                    }
                    font.SetSize(0, true);
                    g.SetFont(font);
                }
            }
            if (ModeForm == 14)
            {
                // Mode 14 clears both artist button flags on every draw of the dialogue.
                ButtonArtistFlag1 = 0;
                ButtonArtistFlag2 = 0;
                // Typewriter effect: KaiwaTime grows by 3 characters per draw until it reaches the
                // combined length of the page's four lines. The next check clamps any overshoot.
                // For example, with a total of 10, KaiwaTime goes 0, 3, 6, 9, then 12, which is
                // clamped to 10.
                if (KaiwaTime < StringEx.Length(KaiwaLine[KaiwaPage * 4] + KaiwaLine[(KaiwaPage * 4) + 1] + KaiwaLine[(KaiwaPage * 4) + 2] + KaiwaLine[(KaiwaPage * 4) + 3]))
                {
                    KaiwaTime += 3;
                }
                if (KaiwaTime > StringEx.Length(KaiwaLine[KaiwaPage * 4] + KaiwaLine[(KaiwaPage * 4) + 1] + KaiwaLine[(KaiwaPage * 4) + 2] + KaiwaLine[(KaiwaPage * 4) + 3]))
                {
                    KaiwaTime = StringEx.Length(KaiwaLine[KaiwaPage * 4] + KaiwaLine[(KaiwaPage * 4) + 1] + KaiwaLine[(KaiwaPage * 4) + 2] + KaiwaLine[(KaiwaPage * 4) + 3]);
                }
                DrawWindow(g, 204, 132, 0, "对话窗口");
                DrawBox(g, 25, 81, 214, 158);
                // A non-negative KaiwaFaceG is a character graphic drawn with a blink. -2 is a
                // fixed icon. -3 and below pick a cell from imgIrai, and -1 draws no face.
                if (KaiwaFaceG >= 0)
                {
                    int eye = 0;
                    if ((KeyAnimeT / 4) % 21 == 0)
                    {
                        eye = 3;
                    }
                    DrawHuman(g, 182, 150, KaiwaFaceG, 6, 0, eye);
                }
                else if (KaiwaFaceG == -2)
                {
                    g.DrawImage(imgMain, 180f, 161f, 78, 191, 31, 21);
                }
                else if (KaiwaFaceG <= -3)
                {
                    // The imgIrai sheet is a grid of 20x28 cells, 12 per row. For example, -15
                    // gives 15, which is column 3 and row 1, so the source is 60, 28.
                    g.DrawImage(imgIrai, 178f, 152f, 20 * ((-KaiwaFaceG) % 12), 28 * ((-KaiwaFaceG) / 12), 20, 28);
                }
                g.DrawImage(imgMain, 170f, 155f, 115, 0, 7, 6);
                // Spreads KaiwaTime across the four lines in order, filling each before the next
                // starts. For example, with line lengths 5, 4, 6, 3 and KaiwaTime 11, the counts
                // are 5, 4, 2, 0.
                int[] shown = new int[4];
                if (KaiwaTime <= StringEx.Length(KaiwaLine[KaiwaPage * 4]))
                {
                    shown[0] = KaiwaTime;
                }
                else if (KaiwaTime <= StringEx.Length(KaiwaLine[KaiwaPage * 4]) + StringEx.Length(KaiwaLine[(KaiwaPage * 4) + 1]))
                {
                    shown[0] = StringEx.Length(KaiwaLine[KaiwaPage * 4]);
                    shown[1] = KaiwaTime - StringEx.Length(KaiwaLine[KaiwaPage * 4]);
                }
                else if (KaiwaTime <= ((StringEx.Length(KaiwaLine[KaiwaPage * 4]) + StringEx.Length(KaiwaLine[(KaiwaPage * 4) + 1])) + StringEx.Length(KaiwaLine[(KaiwaPage * 4) + 2])))
                {
                    shown[0] = StringEx.Length(KaiwaLine[KaiwaPage * 4]);
                    shown[1] = StringEx.Length(KaiwaLine[(KaiwaPage * 4) + 1]);
                    shown[2] = (KaiwaTime - StringEx.Length(KaiwaLine[KaiwaPage * 4])) - StringEx.Length(KaiwaLine[(KaiwaPage * 4) + 1]);
                }
                else
                {
                    shown[0] = StringEx.Length(KaiwaLine[KaiwaPage * 4]);
                    shown[1] = StringEx.Length(KaiwaLine[(KaiwaPage * 4) + 1]);
                    shown[2] = StringEx.Length(KaiwaLine[(KaiwaPage * 4) + 2]);
                    shown[3] = ((KaiwaTime - StringEx.Length(KaiwaLine[KaiwaPage * 4])) - StringEx.Length(KaiwaLine[(KaiwaPage * 4) + 1])) - StringEx.Length(KaiwaLine[(KaiwaPage * 4) + 2]);
                }
                g.SetColor(30, 70, 170);
                for (int line = 0; line <= 3; line++)
                {
                    // Each line shows only its first shown[line] characters.
                    g.DrawString(StringEx.SubstringJ(KaiwaLine[(KaiwaPage * 4) + line], 0, shown[line]), 36f, (float)((102 + (16 * line)) - 12));
                }
                // Once the whole page is out, the next-page mark blinks. Its height switches
                // between 0 and 3 every 8 KeyAnimeT steps.
                if (StringEx.Length(KaiwaLine[KaiwaPage * 4] + KaiwaLine[(KaiwaPage * 4) + 1] + KaiwaLine[(KaiwaPage * 4) + 2] + KaiwaLine[(KaiwaPage * 4) + 3]) <= KaiwaTime)
                {
                    g.DrawImage(imgMain, 197f, 149f, 60, 0, 6, 3 * ((KeyAnimeT / 8) % 2));
                }
                g.SetColor(60, 100, 200);
                g.DrawString(KaiwaName, 104f, 166f, 2);
                // The same single-argument touch call ends modes 15 (below 150), 16 and 18.
                GameView.AddTouch(2);
            }
            if (ModeForm == 15)
            {
                // Mode 15 is the message box. ModeCaption picks the text, and its range also picks
                // the buttons further down.
                DrawWindow(g, 200, 110, 0, "信息");
                DrawBox(g, 26, 90, 213, 148);
                g.SetColor(30, 30, 30);
                if (ModeCaption == 1)
                {
                    g.DrawString("这些数据已经", 120f, 105f, 2);
                    g.DrawString("登录上了", 120f, 121f, 2);
                }
                if (ModeCaption == 2)
                {
                    g.DrawString("请先登录进", 120f, 105f, 2);
                    g.DrawString("排行榜", 120f, 121f, 2);
                }
                if (ModeCaption == 3)
                {
                    g.DrawString("请确认", 120f, 105f, 2);
                    g.DrawString("信号是否正常", 120f, 121f, 2);
                }
                if (ModeCaption == 4)
                {
                    g.DrawString("无可加载的", 120f, 105f, 2);
                    g.DrawString("数据", 120f, 121f, 2);
                }
                if (ModeCaption == 5)
                {
                    // Caption 5 announces either a news issue or a fan letter, depending on
                    // NewsType of the current event.
                    if (NewsType[EventSuzi] != 1)
                    {
                        g.DrawString("音乐通信最新号", 120f, 105f, 2);
                        g.DrawString("已经发行了", 120f, 121f, 2);
                    }
                    else
                    {
                        g.DrawString("粉丝慕名信送到", 120f, 113f, 2);
                    }
                    // The news layout is built only while textLay_ is null, not on every draw.
                    if (textLay_ == null)
                    {
                        string replacement = "";
                        // A non-zero DebugModeFlag leaves the replacement empty for one build and
                        // is then cleared.
                        if (DebugModeFlag == 0)
                        {
                            replacement = NewsTextSet(EventSuzi);
                        }
                        DebugModeFlag = 0;
                        // If the replacement equals the stored news text, it is used as is.
                        // Otherwise it is substituted into NewsText by Replace.
                        if (replacement == NewsText[EventSuzi])
                        {
                            str = replacement;
                        }
                        else
                        {
                            str = Replace(NewsText[EventSuzi], replacement);
                        }
                        // Lays out the news text in a 159x106 area with the given size, line and
                        // colour settings.
                        NewsTextLayoutSet(159, 106, 12, 6, 30, 30, 30, str);
                    }
                }
                if (ModeCaption == 50)
                {
                    g.DrawString("保存游戏中", 120f, 113f, 2);
                }
                if (ModeCaption == 51)
                {
                    g.DrawString("保存完成", 120f, 113f, 2);
                }
                if (ModeCaption == 52)
                {
                    g.DrawString("资金不足", 120f, 113f, 2);
                }
                if (ModeCaption == 58)
                {
                    g.DrawString("0枚无法登录", 120f, 113f, 2);
                }
                if (ModeCaption == 59)
                {
                    g.DrawString("0万元无法登录", 120f, 113f, 2);
                }
                if (ModeCaption == 100)
                {
                    g.DrawString("商品『" + GoodsName[GoodsIndex] + "』", 120f, 105f, 2);
                    g.DrawString("的发售已停止", 120f, 123f, 2);
                }
                if (ModeCaption == 101)
                {
                    g.DrawString("商品『" + GoodsName[GoodsIndex] + "』", 120f, 105f, 2);
                    g.DrawString("重新发售", 120f, 123f, 2);
                }
                if (ModeCaption == 150)
                {
                    g.DrawString("结束游戏", 120f, 114f, 2);
                }
                if (ModeCaption == 151)
                {
                    g.DrawString("结束游戏", 120f, 105f, 2);
                    g.DrawString("继续星海公园", 120f, 123f, 2);
                }
                if (ModeCaption == 200)
                {
                    g.DrawString("停止发觉新人", 120f, 114f, 2);
                }
                if (ModeCaption == 201)
                {
                    g.DrawString("还有多余点数", 120f, 105f, 2);
                    g.DrawString("停止分配", 120f, 123f, 2);
                }
                if (ModeCaption == 250)
                {
                    g.DrawString(ZyuminName[ZyuminIndex] + "\u3000", 120f, 105f, 2);
                    g.DrawString("真的要退职了吗", 120f, 123f, 2);
                }
                if (ModeCaption == 251)
                {
                    g.DrawString(LiveName[LiveIndex] + "这里", 120f, 105f, 2);
                    g.DrawString("举行演唱会", 120f, 123f, 2);
                }
                if (ModeCaption == 252)
                {
                    g.DrawString("新周边『" + GoodsName[GoodsIndex] + "』", 120f, 105f, 2);
                    g.DrawString(Unit(CallGoodsKaihatu(GoodsIndex)) + "万元用作开发", 120f, 123f, 2);
                }
                if (ModeCaption == 253)
                {
                    g.DrawString("要转移事务所吗", 120f, 105f, 2);
                    g.DrawString("费用" + Unit(HikkosiHiyou[HikkosiIndex]) + "万元", 120f, 123f, 2);
                }
                if (ModeCaption == 254)
                {
                    // Counts lessons under contract and sums their renewal costs from
                    // CallLessonKousin.
                    int lessonCount = 0;
                    int cost = 0;
                    for (int lesson = 0; lesson < LessonMax; lesson++)
                    {
                        if (LessonKeiyaku[lesson] == 1)
                        {
                            lessonCount++;
                            cost += CallLessonKousin(lesson);
                        }
                    }
                    // (TimeDay / 48) + 1 > 1 holds only when TimeDay is 48 or more. For TimeDay 47
                    // this gives 1, so just the count line is shown, centred at y 114.
                    if (((TimeDay / 48) + 1) > 1)
                    {
                        g.DrawString(lessonCount + "个课程进行更新", 120f, 105f, 2);
                        g.DrawString("費用" + Unit(cost) + "万元", 120f, 123f, 2);
                    }
                    else
                    {
                        g.DrawString(lessonCount + "个课程进行更新", 120f, 114f, 2);
                    }
                }
                if (ModeCaption == 255)
                {
                    // Uses the absolute selection FormY + StatusY in ZyuminList, so it matches the
                    // scrolled list the player picked from.
                    g.DrawString(ZyuminName[ZyuminList[FormY + StatusY]] + "和", 120f, 105f, 2);
                    g.DrawString(Unit(ZyuminKeiyaku[ZyuminList[FormY + StatusY]]) + "万元用作达成契约", 120f, 123f, 2);
                }
                if (ModeCaption == 256)
                {
                    g.DrawString(ZyuminName[ZyuminIndex] + "\u3000", 120f, 105f, 2);
                    g.DrawString("要改名吗", 120f, 123f, 2);
                }
                if (ModeCaption == 257)
                {
                    g.DrawString("要更改组合名吗", 120f, 114f, 2);
                }
                // Captions below 150 get a single acknowledge button. Captions of 150 and above
                // are questions with yes and no.
                if (ModeCaption < 150)
                {
                    g.SetColor(255, 179, 207);
                    g.FillRect(101f, 155f, 38f, 14f);
                    g.SetColor(0, 0, 0);
                    g.DrawString("了解", 120f, 156f, 2);
                    GameView.AddTouch(2);
                }
                else
                {
                    g.SetColor(255, 179, 207);
                    // The highlight x is YesNoX * 72 + 59, which is 59 for yes and 131 for no.
                    // Each sits 6 px left of its tap region at 65 or 137.
                    g.FillRect((YesNoX * 72) + 59, 154f, 50f, 16f);
                    // The yes and no regions carry tags one apart.
                    GameView.AddTouch(g, 3, 65, 155, 38, 14, 851968);
                    GameView.AddTouch(g, 3, 137, 155, 38, 14, 851969);
                    g.SetColor(0, 0, 0);
                    // In Jp() both words are packed into one centred string with full-width
                    // spaces. Otherwise they are drawn at the two button centres.
                    if (Jp()) { g.DrawString("是 \u3000\u3000\u3000\u3000否", 120f, 156f, 2); }
                    else { g.DrawString("是", 84f, 156f, 2); g.DrawString("否", 156f, 156f, 2); }
                }
            }
            if (ModeForm == 16)
            {
                // Mode 16 is the lesson scene. FormTime runs up to SceneTimeMax for the action,
                // and the result phase follows.
                DrawWindow(g, 220, 176, 11, "上课中");
                DrawBox(g, 17, 82, 219, 182);
                // The background comes from the lesson's own graphic.
                EventGChange(4, LessonGraph[LessonIndex]);
                g.DrawImage(imgEvent, 24f, 93f, 0, 0, 48, 78);
                g.SetColor(60, 100, 200);
                g.DrawString(ZyuminName[ZyuminIndex] + " ", 120f, 67f, 2);
                g.DrawString(LessonName[LessonIndex] + "中", 148f, 112f, 2);
                int pose = 3;
                int effect = 0;
                int mouth = 0;
                // The action is driven only until SceneTimeMax - 20. ActionPlay channel 4
                // returning 1 ends the current action. Time then restarts, the play mode advances
                // and the lesson's action takes over.
                if (FormTime < SceneTimeMax - 20)
                {
                    HumanPlayTime[HumanIndex]++;
                    if (ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 4) == 1)
                    {
                        HumanPlayTime[HumanIndex] = 0;
                        HumanPlayMode[HumanIndex]++;
                        HumanPlayNow[HumanIndex] = LessonAction[LessonIndex];
                    }
                    // Channels 2 and 3 give pose and mouth. Channels 0 and 1 give the x and y
                    // offsets used in DrawHuman below.
                    pose = ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 2);
                    mouth = ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 3);
                    // A small mark blinks every 10 steps while the lesson runs.
                    if ((FormTime / 10) % 2 == 0)
                    {
                        g.DrawImage(imgMain, 53f, 128f, 141, 15, 6, 5);
                    }
                }
                else
                {
                    // The result phase picks a pose by SceneKekka. For 0, pose 25 shows from +10
                    // to +24 and pose 26 from +25, measured from SceneTimeMax. For 1, pose 22 and
                    // 3 alternate every 11 steps from SceneTimeMax. For 2, effect 2 is shown and
                    // 22 and 23 alternate every 5 steps.
                    if (SceneKekka == 0)
                    {
                        if (FormTime >= SceneTimeMax + 10 && FormTime < SceneTimeMax + 25)
                        {
                            pose = 25;
                        }
                        if (FormTime >= SceneTimeMax + 25)
                        {
                            pose = 26;
                        }
                    }
                    if (SceneKekka == 1)
                    {
                        if (FormTime >= SceneTimeMax && ((FormTime - SceneTimeMax) / 11) % 2 == 0)
                        {
                            pose = 22;
                        }
                        else
                        {
                            pose = 3;
                        }
                    }
                    if (SceneKekka == 2 && FormTime >= SceneTimeMax)
                    {
                        effect = 2;
                        if (((FormTime - SceneTimeMax) / 5) % 2 == 0)
                        {
                            pose = 22;
                        }
                        else
                        {
                            pose = 23;
                        }
                    }
                }
                // After driving stops, HumanPlayTime stays frozen, so the offsets hold the last
                // values.
                DrawHuman(g, 40 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 0), 130 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 1), ZyuminGraph[ZyuminIndex], pose, HumanFire[HumanIndex], effect, 0, mouth);
                // The bar fills from 0 to SceneTimeMax - 20 and stays full until SceneTimeMax -
                // 10. Nothing is drawn in this spot between then and SceneTimeMax. For example,
                // with SceneTimeMax 100, it fills over 0 to 80, stays full until 89, and is blank
                // from 90 to 99.
                int progress = FormTime;
                if (progress > SceneTimeMax - 20)
                {
                    progress = SceneTimeMax - 20;
                }
                if (FormTime < SceneTimeMax - 10)
                {
                    DrawProcess(g, 114, 140, 70, progress, SceneTimeMax - 20, 1);
                }
                else if (FormTime >= SceneTimeMax)
                {
                    if (FormTime == SceneTimeMax)
                    {
                        // The sound plays exactly once, on the first result frame.
                        SoundPlay(1, 0);
                    }
                    // Notes are spent from the OnpuTime budget, one every 5 steps on a great
                    // success and one every 10 otherwise, with a randomised sideways speed.
                    if (OnpuTime != 0)
                    {
                        if ((SceneKekka == 2 && FormTime % 5 == 0) || (SceneKekka != 2 && FormTime % 10 == 0))
                        {
                            OnpuTime--;
                            AddOnpu(44, 120, -6 + (13 * Rndm(2)) - 2 + (Rndm(3) * 2), -30, Rndm(4), 25);
                        }
                    }
                    if (SceneKekka == 0)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString("无变化", 149f, 140f, 2);
                    }
                    else if (SceneKekka == 2)
                    {
                        g.SetColor(0, 0, 255);
                        g.DrawString("大成功!!", 149f, 140f, 2);
                    }
                    else
                    {
                        g.DrawString("结束", 149f, 140f, 2);
                    }
                    // On a great success a balloon appears after 45 steps into the result.
                    if (SceneKekka == 2 && FormTime > SceneTimeMax + 45)
                    {
                        DrawFuki2(g, 48, 106, 3);
                    }
                }
                if (SceneFukiTime > 0)
                {
                    DrawFuki2(g, 48, 106, SceneFukiIndex);
                }
                // elapsed counts steps past SceneTimeMax. Before 0 only the parameter names are
                // drawn.
                int elapsed = FormTime - SceneTimeMax;
                for (int para = 0; para < 6; para++)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString(ParaName[para] + "", (float)(30 + ((para / 2) * 64)), (float)((197 + ((para % 2) * 16)) - 12));
                    if (elapsed >= 0)
                    {
                        int offset = 0;
                        int state = 0;
                        int value = 0;
                        // During the first 40 steps the change amount is shown. It is hidden for
                        // elapsed 12 to 19, which makes it blink once. Parameters with no change
                        // show nothing.
                        if (elapsed < 40)
                        {
                            if ((elapsed >= 0 && elapsed < 12) || elapsed >= 20)
                            {
                                if (ParaUp[para] != 0)
                                {
                                    value = ParaUp[para];
                                    state = 1;
                                }
                            }
                        }
                        else
                        {
                            // From step 40 the current value is shown. Changed values slide 15 px
                            // into place, rising from below for gains and dropping from above for
                            // losses, one pixel per step, and settle at step 55. For example, a
                            // gain at elapsed 45 gives offset 15 - 5 = 10.
                            value = CallZyuminParaNow(ZyuminIndex, para);
                            state = 2;
                            if (ParaUp[para] == 0)
                            {
                                offset = 0;
                            }
                            else if (ParaUp[para] < 0)
                            {
                                offset = -(15 - (elapsed - 40));
                                if (offset > 0)
                                {
                                    offset = 0;
                                }
                            }
                            else if (ParaUp[para] > 0)
                            {
                                offset = 15 - (elapsed - 40);
                                if (offset < 0)
                                {
                                    offset = 0;
                                }
                            }
                        }
                        // Clips to the 16 px band of this parameter's row so the sliding number is
                        // cut off outside it. The full 240x240 clip is restored right after.
                        g.SetClip(0f, (float)(((194 + ((para % 2) * 16)) - 10) - 2), 240f, 16f);
                        if (state == 1)
                        {
                            if (ParaUp[para] == 0)
                            {
                                DrawYen(g, 30 + ((para / 2) * 64) + 50, 197 + ((para % 2) * 16) - 10 + offset, value, 2, 1);
                            }
                            else
                            {
                                DrawYen(g, 30 + ((para / 2) * 64) + 50, 197 + ((para % 2) * 16) - 10 + offset, value, 2, 1, 2);
                            }
                        }
                        if (state == 2)
                        {
                            if (ParaUp[para] > 0)
                            {
                                DrawYen(g, 30 + ((para / 2) * 64) + 50, 197 + ((para % 2) * 16) - 10 + offset, value, 0, 1, 2);
                            }
                            else if (ParaUp[para] < 0)
                            {
                                DrawYen(g, 30 + ((para / 2) * 64) + 50, 197 + ((para % 2) * 16) - 10 + offset, -value, 0, 1, 2);
                            }
                            else
                            {
                                DrawYen(g, 30 + ((para / 2) * 64) + 50, 197 + ((para % 2) * 16) - 10 + offset, value, 0, 1);
                            }
                        }
                        g.SetClip(0f, 0f, 240f, 240f);
                        // Sixty steps into the result the scene may be dismissed.
                        if (elapsed > 60)
                        {
                            FormUnload = 1;
                        }
                    }
                }
                // A blinking mark shows that the scene can be closed.
                if (FormUnload == 1 && ((KeyAnimeT / 6) % 2) == 0)
                {
                    g.DrawImage(imgMain, 216f, 209f, 60, 0, 6, 3);
                }
                GameView.AddTouch(2);
            }
            if (ModeForm == 17)
            {
                // Mode 17 is a two-entry menu.
                string[] menu = new string[]{"道具一览", "发售周边"};
                DrawMenu(g, menu, TSubMenuX, TSubMenuY, StatusY);
            }
            if (ModeForm == 18)
            {
                // Mode 18 is the work scene. Here the action advances on every draw. When an
                // action ends before SceneTimeMax, it moves on to action 2. After SceneTimeMax the
                // mode and action go back to 0.
                HumanPlayTime[HumanIndex]++;
                if (ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 4) == 1)
                {
                    HumanPlayTime[HumanIndex] = 0;
                    if (FormTime < SceneTimeMax)
                    {
                        HumanPlayMode[HumanIndex]++;
                        HumanPlayNow[HumanIndex] = 2;
                    }
                    else
                    {
                        HumanPlayMode[HumanIndex] = 0;
                        HumanPlayNow[HumanIndex] = 0;
                    }
                }
                DrawWindow(g, 220, 170, 11, "经营中");
                DrawBox(g, 17, 85, 219, 179);
                // The background depends on the work's inside graphic.
                EventGChange(4, EigyoInsideGraph[EigyoIndex]);
                g.DrawImage(imgEvent, 24f, 93f, 0, 0, 48, 78);
                g.SetColor(60, 100, 200);
                g.DrawString(ZyuminName[ZyuminIndex] + "\u3000", 120f, 70f, 2);
                g.DrawString(EigyoName[EigyoIndex] + "的工作", 148f, 112f, 2);
                // Inside graphics 15 and 16 clip drawing to a band 61 or 56 px tall from y 93.
                // Both branches below restore the full clip after drawing the character.
                if (EigyoInsideGraph[EigyoIndex] == 15)
                {
                    g.SetClip(0f, 93f, 240f, 61f);
                }
                if (EigyoInsideGraph[EigyoIndex] == 16)
                {
                    g.SetClip(0f, 93f, 240f, 56f);
                }
                // While working, the character follows all ActionPlay channels and a mark blinks
                // every 10 steps.
                if (FormTime < SceneTimeMax)
                {
                    if ((FormTime / 10) % 2 == 0)
                    {
                        g.DrawImage(imgMain, 53f, 128f, 141, 15, 6, 5);
                    }
                    DrawHuman(g, 40 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 0), 130 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 1), ZyuminGraph[ZyuminIndex], ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 2), HumanFire[HumanIndex], 0, 0, ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 3));
                    g.SetClip(0f, 0f, 240f, 240f);
                }
                else
                {
                    int pose = 3;
                    int effect = 0;
                    // SceneKekka 4 and 3 play the same sound at +30 and switch to pose 19. From
                    // +50 they differ only in the balloon shown.
                    if (SceneKekka == 4)
                    {
                        if (FormTime == SceneTimeMax + 30)
                        {
                            SoundPlay(1, 8);
                        }
                        if (FormTime >= SceneTimeMax + 30)
                        {
                            pose = 19;
                        }
                        if (FormTime >= SceneTimeMax + 50)
                        {
                            DrawFuki2(g, 48, 106, 3);
                        }
                    }
                    else if (SceneKekka == 3)
                    {
                        if (FormTime == SceneTimeMax + 30)
                        {
                            SoundPlay(1, 8);
                        }
                        if (FormTime >= SceneTimeMax + 30)
                        {
                            pose = 19;
                        }
                        if (FormTime >= SceneTimeMax + 50)
                        {
                            DrawFuki2(g, 48, 106, 15);
                        }
                    }
                    else if (SceneKekka == 2)
                    {
                        // On a great success, five notes are spawned on steps +20, +22, +24, +26
                        // and +28, alternating direction. From +20, poses 22 and 23 alternate
                        // every 5 steps with effect 2.
                        if (FormTime >= SceneTimeMax + 20)
                        {
                            if (FormTime == SceneTimeMax + 20)
                            {
                                AddOnpu(44, 120, -8, -30, 0, 25);
                            }
                            else if (FormTime == SceneTimeMax + 22)
                            {
                                AddOnpu(44, 120, 8, -30, 1, 25);
                            }
                            else if (FormTime == SceneTimeMax + 24)
                            {
                                AddOnpu(44, 120, -8, -30, 2, 25);
                            }
                            else if (FormTime == SceneTimeMax + 26)
                            {
                                AddOnpu(44, 120, 8, -30, 3, 25);
                            }
                            else if (FormTime == SceneTimeMax + 28)
                            {
                                AddOnpu(44, 120, 8, -30, 0, 25);
                            }
                            if (FormTime >= SceneTimeMax + 50)
                            {
                                DrawFuki2(g, 48, 106, 6);
                            }
                            effect = 2;
                            if (((FormTime - (SceneTimeMax + 20)) / 5) % 2 == 0)
                            {
                                pose = 22;
                            }
                            else
                            {
                                pose = 23;
                            }
                        }
                    }
                    else if (FormTime >= SceneTimeMax + 20 && ((FormTime - (SceneTimeMax + 20)) / 11) % 2 == 0)
                    {
                        pose = 22;
                    }
                    else
                    {
                        pose = 3;
                    }
                    DrawHuman(g, 40, 130, ZyuminGraph[ZyuminIndex], pose, HumanFire[HumanIndex], effect);
                    g.SetClip(0f, 0f, 240f, 240f);
                }
                if (SceneFukiTime > 0)
                {
                    DrawFuki2(g, 48, 106, SceneFukiIndex);
                }
                // The bar fills to SceneTimeMax and is drawn until +10. During that time notes are
                // spent from OnpuTime every 10 steps.
                int progress = FormTime;
                if (progress > SceneTimeMax)
                {
                    progress = SceneTimeMax;
                }
                if (FormTime < SceneTimeMax + 10)
                {
                    if ((FormTime % 10 == 0) && OnpuTime != 0)
                    {
                        OnpuTime--;
                        AddOnpu(44, 120, -6 + (13 * Rndm(2)) - 2 + (Rndm(3) * 2), -30, Rndm(4), 25);
                    }
                    DrawProcess(g, 114, 140, 70, progress, SceneTimeMax, 1);
                }
                else if (FormTime >= SceneTimeMax + 20)
                {
                    // Only results 0 to 2 play the result sound at +20. Results 3 and 4 play
                    // theirs at +30 above.
                    if (FormTime == SceneTimeMax + 20)
                    {
                        if (SceneKekka == 0 || SceneKekka == 1 || SceneKekka == 2)
                        {
                            SoundPlay(1, 0);
                        }
                    }
                    g.SetColor(30, 30, 30);
                    // With a bonus, the base reward is shown first and the bonus counts up over 15
                    // steps, starting 10 steps later. For example, a bonus of 30 at 6 steps in
                    // shows 30 * 6 / 15 = 12.
                    if (SceneBonusHousyu > 0)
                    {
                        g.DrawString("大好评", 101f, 132f);
                        g.DrawString(SceneHousyu + "万元", 197f, 132f, 4);
                        g.SetColor(30, 30, 255);
                        if (FormTime - (SceneTimeMax + 20) >= 10)
                        {
                            g.DrawString("奖励", 101f, 148f);
                            int bonusStep = FormTime - (SceneTimeMax + 20) - 10;
                            if (bonusStep > 15)
                            {
                                bonusStep = 15;
                            }
                            progress = (SceneBonusHousyu * bonusStep) / 15;
                            g.DrawString("+ " + progress + "万元", 197f, 148f, 4);
                        }
                    }
                    else
                    {
                        g.DrawString("报酬" + SceneHousyu + "万元", 149f, 140f, 2);
                    }
                }
                if (SceneHakkenConcept > 0 && FormTime >= SceneTimeMax + 25)
                {
                    // Bounce table that eases from 20 px down to 0. Steps advance one per draw and
                    // clamp at the last entry, so the text settles.
                    int[] bounce = new int[]{20, 18, 16, 14, 12, 10, 8, 6, 5, 4, 3, 2, 2, 1, 1, 0};
                    int step = (FormTime - (SceneTimeMax + 25)) * 1;
                    if (step > bounce.Length - 1)
                    {
                        step = bounce.Length - 1;
                    }
                    int offset = bounce[step];
                    // The band from y 188 is 16 px tall, so the text and icon slide up into view
                    // from below.
                    g.SetClip(0f, 188f, 240f, 16f);
                    g.SetColor(30, 30, 30);
                    str = "发现了" + SceneHakkenConcept + "点数发现！！";
                    // The icon sits left of the measured text, which is centred on x 130.
                    g.DrawImage(imgMain, (float)((120 - (font.StringWidth(str) / 2)) - 20 + 10), (float)((190 + offset) - 2), 80, 68, 16, 16);
                    g.DrawString(str, 130f, (float)(((202 + offset) - 12) + 0), 2);
                    g.SetClip(0f, 0f, 240f, 240f);
                }
                // A new theme discovery uses the same bounce and band as the point discovery
                // above, with its own icon.
                if (SceneThemaIndex >= 0 && FormTime >= SceneTimeMax + 25)
                {
                    int[] bounce = new int[]{20, 18, 16, 14, 12, 10, 8, 6, 5, 4, 3, 2, 2, 1, 1, 0};
                    int step = (FormTime - (SceneTimeMax + 25)) * 1;
                    if (step > bounce.Length - 1)
                    {
                        step = bounce.Length - 1;
                    }
                    int offset = bounce[step];
                    g.SetClip(0f, 188f, 240f, 16f);
                    g.SetColor(30, 30, 30);
                    str = "新主题『" + ThemaName[SceneThemaIndex] + "』发现！";
                    g.DrawImage(imgMain, (float)((120 - (font.StringWidth(str) / 2)) - 20 + 10), (float)((190 + offset) - 2), 96, 68, 16, 16);
                    g.DrawString(str, 130f, (float)(((202 + offset) - 12) + 0), 2);
                    g.SetClip(0f, 0f, 240f, 240f);
                }
                // Results 2 and above allow closing only 45 steps past SceneTimeMax. Lower results
                // allow it at +20.
                if (SceneKekka >= 2)
                {
                    if (FormTime >= (SceneTimeMax + 20) + 25)
                    {
                        FormUnload = 1;
                    }
                }
                else if (FormTime >= SceneTimeMax + 20)
                {
                    FormUnload = 1;
                }
                // Blinking mark shown once the scene can be closed.
                if (FormUnload == 1 && ((KeyAnimeT / 6) % 2) == 0)
                {
                    g.DrawImage(imgMain, 216f, 206f, 60, 0, 6, 3);
                }
                GameView.AddTouch(2);
            }
            if (ModeForm == 19)
            {
                // Mode 19 is a one-entry menu.
                string[] menu = new string[]{"伴奏乐队"};
                DrawMenu(g, menu, TSubMenuX, TSubMenuY, StatusY);
            }
        }
    }
}
