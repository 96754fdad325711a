/*
 * Draws one of several sub-screens each frame, chosen by ModeForm: theme choice for a new song, a
 * singer's past CD sales chart, an income and expense summary, goods details, the item list, band
 * member details, member replacement, goods production and a goods detail view. Each branch reads
 * shared state (List and ListMax, the cursor fields StatusX, StatusY, FormX and FormY, and the
 * goods, resident and item tables) to decide which entries to show. It paints them through the
 * Graphics object and helpers such as DrawWindow, DrawBox and DrawYen. It also registers touch
 * regions with GameView.AddTouch, whose ids carry a row or column index for input handling to read
 * back. The KeyAnimeT and FormTime counters drive the small animations, and the scrolling screens
 * resync scrollValue_ and select_ from FormY and StatusY before registering their scroll touch.
 */
using System;
using bririlin.unity.ui;
using bririlin.unity.surface;
using surface;
using GameView = global::surface.GameView;
using System.Collections.Generic;
using form;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Every branch is its own if statement on ModeForm rather than an else-if chain, so the
        /// output depends only on which FORM constants match the current ModeForm. Several branches
        /// also write state while drawing: the scroll fields, GoodsExp, goodsLvUpCost and
        /// GoodsIndex.
        /// </summary>
        private void _draw8(Graphics g)
        {
            Font f = g.GetFont(null);

            // 80. 曲名考案
            int si1;
            // Theme list, six themes per page. FormX is the page and StatusY the highlighted row
            // inside it, so the selected list position is FormX * 6 + StatusY.
            if (ModeForm == (int)FORM.THEMA)
            {
                // Page count is (ListMax - 1) / 6 + 1. With ListMax 13 that is 12 / 6 + 1 = 3
                // pages, and with ListMax 6 it is 1 page. With ListMax 0, C# integer division
                // truncates -1 / 6 to 0, so the title still reads one page.
                DrawWindow(g, 220, 170, 11, "新曲的主题" + (FormX + 1) + "/" + ((ListMax - 1) / 6 + 1));
                // Paging arrows and their touch regions are only added when there are at least two
                // pages.
                if ((ListMax - 1) / 6 + 1 >= 2)
                {
                    // KeyAnimeT / 4 % 3 steps through 0, 1, 2. It is subtracted on the left arrow
                    // and added on the right one, so both arrows bounce outward together.
                    GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
                    GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
                }
                // v1 and v8 become the pose arguments to DrawHuman and are recomputed from
                // FormTime every frame.
                int v1 = 3, v8 = 0;
                // FormTime / 15 % 4 is a four-phase cycle that moves on every 15 ticks. Phases 0
                // and 1 give 21, phase 2 gives 3 and phase 3 gives 30, so one full cycle lasts 60
                // ticks.
                if (FormTime / 15 % 4 <= 1) v1 = 21;
                else if (FormTime / 15 % 4 == 2) v1 = 3;
                else v1 = 30;
                // FormTime / 4 % 21 is 0 for FormTime 0 to 3 of each 84-tick span, so v8 is 3 for
                // four ticks out of every 84.
                if (FormTime / 4 % 21 == 0)
                {
                    v8 = 3;
                }
                DrawHuman(g, 26, 64, ZyuminGraph[ZyuminIndex], v1, HumanFire[HumanIndex], v8);
                DrawBox(g, 17, 85, 223, 195);
                g.SetColor(255, 179, 207);
                // Rows sit 16 pixels apart from a base of 106. The highlight bar for row StatusY
                // starts 13 above that row's base, e.g. StatusY 2 fills from y 125.
                g.FillRect(24, 106 + 16 * StatusY - 13, 192, 14);
                g.DrawImage(imgMain, 212 + KeyAnimeT / 6 % 2, 106 + 16 * StatusY - 10, 66, 0, 16, 10);
                g.SetColor(60, 100, 200);
                g.DrawString("等级   人气   制作费 ", 214, 70, 4);
                // Guards the footer so that a cursor on an empty slot of the last page never
                // indexes List at or past ListMax.
                if (FormX * 6 + StatusY < ListMax)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString(SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5] + "制作 =",
                        26, 198);
                    // KumiSyogoThemaKako is indexed by the current resident's title index and then
                    // the theme id. A value of 0 labels the theme as a first attempt; otherwise
                    // CallSyogoThema's result 0 to 3 picks one of four ratings, and any other
                    // value draws no rating.
                    if (KumiSyogoThemaKako[ZyuminSyogoIndex[ZyuminIndex]][List[FormX * 6 + StatusY]] == 0)
                    {
                        g.SetColor(255, 30, 30);
                        g.DrawString("首次", 214, 198, 4);
                    }
                    else
                    {
                        g.SetColor(30, 30, 30);
                        si1 = CallSyogoThema(ZyuminSyogoIndex[ZyuminIndex],
                            List[FormX * 6 + StatusY]);
                        if (si1 == 0) g.DrawString("普通", 214, 198, 4);
                        else if (si1 == 1) g.DrawString("好", 214, 198, 4);
                        else if (si1 == 2) g.DrawString("坏", 214, 198, 4);
                        else if (si1 == 3) g.DrawString("绝妙", 214, 198, 4);
                    }
                }
                // Slots past ListMax still get a touch region carrying their row index, but it is
                // 232 wide instead of 192 and has no margin option.
                for (int i = 0; i < 6; i++)
                {
                    if (FormX * 6 + i < ListMax)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(ThemaName[List[FormX * 6 + i]],
                            28, 106 + 16 * i - 12);
                        // A level below 10 shows the beginner marker. Otherwise the level is
                        // divided by ten before DrawYen, e.g. ThemaLevel 37 is drawn as 3.
                        if (ThemaLevel[List[FormX * 6 + i]] < 10)
                        {
                            g.SetColor(255, 30, 30);
                            g.DrawString("初", 105, 106 + 16 * i - 12, 4);
                        }
                        else
                        {
                            g.DrawImage(imgNum, 92, 106 + 16 * i - 11, 118, 34, 12, 10);
                            DrawYen(g, 105, 106 + 16 * i - 11, ThemaLevel[List[FormX * 6 + i]] / 10, 0, 0);
                        }

                        // Popularity gauge: a 20-pixel background strip is overlaid by a strip 4 *
                        // (ThemaNinki / 10) wide. Popularity 35 gives 12 pixels and 50 fills the
                        // strip.
                        g.DrawImage(imgMain, 132, 106 + 16 * i - 10, 131, 186, 20, 10);
                        g.DrawImage(imgMain, 132, 106 + 16 * i - 10, 131, 176,
                            4 * (ThemaNinki[List[FormX * 6 + i]] / 10), 10);
                        g.SetColor(30, 30, 30);
                        // Production cost goes through Unit before the currency suffix and is
                        // right-aligned at x 214 (anchor 4), like the header above it.
                        g.DrawString(Unit(ThemaHiyou[List[FormX * 6 + i]]) + "万元", 214, 106 + 16 * i - 12, 4);
                        // 81.考案选择曲名                             
                        GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1, 192, 16, ((int)TOUCH.KOTTEI_BASE | i),
                            TouchOption.Create(16).Margin(20, 20, 0, 0));
                    }
                    else
                    {
                        // 81.考案选择曲名                             
                        GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1, 232, 16, (int)TOUCH.KOTTEI_BASE | i);
                    }
                }
            }

            // 95. 新曲事件
            if (ModeForm == (int)FORM.NEWS_PAPPER)
            {
                // Sales history chart for one singer. Each entry in List is a column 6 pixels
                // wide, drawn right to left from x 210, and StatusX selects the column.
                DrawWindow(g, 220, 188, 11, ZyuminName[HumanZyumin[HumanIndex]] + " 过去的作品");
                DrawBox(g, 17, 157, 223, 203);
                GameView.AddTouch(g, 1, 20 - KeyAnimeT / 4 % 3, 44, apdat_.resCom_.seb[0], 3, 16);
                GameView.AddTouch(g, 1, 220 + KeyAnimeT / 4 % 3, 44, apdat_.resCom_.seb[0], 1, 18);
                g.SetColor(30, 30, 30);
                g.SetColor(255, 255, 255);
                // White chart panel 89 pixels tall with gridlines every 22 pixels. The lines at
                // 62, 106 and 150 are darker than those at 84 and 128.
                g.FillRect(18, 62, 204, 89);
                g.SetColor(192, 192, 192);
                g.FillRect(18, 62, 204, 1);
                g.FillRect(18, 106, 204, 1);
                g.FillRect(18, 150, 204, 1);
                g.SetColor(220, 220, 220);
                g.FillRect(18, 84, 204, 1);
                g.FillRect(18, 128, 204, 1);
                g.SetColor(255, 179, 207);
                // The highlight column follows the same x 210 - 6 * index layout as the bars,
                // shifted one pixel left to frame the 5-pixel bar.
                g.FillRect(210 - 6 * StatusX - 1, 62, 7, 88);
                g.DrawImage(imgMain, 210 - 6 * StatusX - 1, 60 + KeyAnimeT / 6 % 2, 131, 0, 10, 16);

                // max starts at 1, so the scaling below divides by at least 1 even when every sale
                // is zero, and it only grows to the largest HumanCDUriage value among the listed
                // entries.
                var max = 1;
                for (int i = 0; i < ListMax; i++)
                {
                    if (max < HumanCDUriage[HumanIndex][List[i]])
                    {
                        max = HumanCDUriage[HumanIndex][List[i]];
                    }
                }
                for (int i = 0; i < ListMax; i++)
                {
                    // Bar height is sales * 70 / max, with its top at 150 minus that height. Sales
                    // of 500 with a maximum of 1000 give 35 pixels topping out at y 115, and the
                    // best seller reaches 70 pixels.
                    g.DrawImage(imgMain, 210 - 6 * i, 150 - HumanCDUriage[HumanIndex][List[i]] * 70 / max, 217, 0, 5, HumanCDUriage[HumanIndex][List[i]] * 70 / max);
                    // A 1-pixel mark on the baseline at y 150 is drawn for every listed entry, so
                    // a zero-sales column still shows.
                    g.DrawImage(imgMain, 210 - 6 * i, 150, 217, 0, 5, 1);
                }
                // Thirty-two column touch regions are always registered, whatever ListMax is. Each
                // id ORs the column index j into a fixed base value and uses the same x formula as
                // the bars.
                for (int j = 0; j < 32; j++)
                {
                    int d1 = 0;
                    int d2 = 0;
                    // Column 31 (drawn leftmost) adds 20 to the first margin argument and column 0
                    // (drawn rightmost) adds 20 to the second, widening the touch area at the two
                    // outer edges of the chart.
                    if (j == 31)
                    {
                        d1 = 20;
                    }
                    if (j == 0)
                    {
                        d2 = 20;
                    }

                    GameView.AddTouch(g, 29, 210 - 6 * j - 1, 62, 6, 88, 983040 | j,
                    TouchOption.Create().Margin(0 + d1, 0 + d2, 5, 30)
                    );
                }

                g.SetColor(60, 100, 200);
                // Headers for the four CD parameters. Their values come from HumanCDPara[..][0..3]
                // and are drawn on row 186 under the matching labels.
                g.DrawString(NewCDName[0], 26, 184);
                g.DrawString(NewCDName[1], 70, 184);
                g.DrawString(NewCDName[2], 116, 184);
                g.DrawString(NewCDName[3], 166, 184);
                g.DrawString("最高", 24, 206);
                g.DrawString("销量", 126, 206, 4);
                // Details appear only when the selected column holds an entry. Columns past
                // ListMax show the headers alone.
                if (StatusX < ListMax)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString(HumanCDName[HumanIndex][List[StatusX]], 26, 168);
                    g.SetColor(216, 255, 216);
                    g.FillRect(141, 167, 76, 14);
                    g.SetColor(30, 30, 30);
                    g.DrawString(ThemaName[HumanCDThemaIndex[HumanIndex][List[StatusX]]], 167, 168, 2);
                    // Same beginner-or-level/10 rule as the theme list, applied to the theme level
                    // stored with the CD.
                    if (HumanCDThemaLevel[HumanIndex][List[StatusX]] < 10)
                    {
                        g.SetColor(255, 30, 30);
                        g.DrawString("初", 206, 168, 4);
                    }
                    else
                    {
                        g.DrawImage(imgNum, 193, 169, 118, 34, 12, 10);
                        DrawYen(g, 206, 169, HumanCDThemaLevel[HumanIndex][List[StatusX]] / 10, 0, 0);
                    }
                    g.SetColor(60, 100, 200);
                    DrawYen(g, 62, 186, HumanCDPara[HumanIndex][List[StatusX]][0], 0, 1);
                    DrawYen(g, 106, 186, HumanCDPara[HumanIndex][List[StatusX]][1], 0, 1);
                    DrawYen(g, 158, 186, HumanCDPara[HumanIndex][List[StatusX]][2], 0, 1);
                    DrawYen(g, 214, 186, HumanCDPara[HumanIndex][List[StatusX]][3], 0, 1);
                    g.SetColor(30, 30, 30);
                    // A top chart value of 1 to 100 prints as a rank. 0 prints as a dash
                    // placeholder, and anything else, negative or above 100, prints as out of the
                    // ranking.
                    si1 = HumanCDTopChart[HumanIndex][List[StatusX]];
                    if (si1 >= 1 && si1 <= 100)
                        g.DrawString(si1 + "位", 60, 206);
                    else if (si1 == 0) g.DrawString("--位", 60, 206);
                    else g.DrawString("排名外", 60, 206);

                    g.DrawString(Unit(HumanCDUriage[HumanIndex][List[StatusX]]) + "枚", 216, 206, 4);
                }
            }

            // 105. 收支一览
            if (ModeForm == (int)FORM.KANREN)
            {
                // StatusX picks which period column of SyusiList is shown, and the window title
                // names the period. Only 0, 1 and 2 draw a window.
                if (StatusX == 0)
                    DrawWindow(g, 218, 180, 11, " 收支一览（全年）" + (StatusX + 1) + "/3");
                else if (StatusX == 1)
                    DrawWindow(g, 218, 180, 11, " 收支一览（整月）" + (StatusX + 1) + "/3");
                else if (StatusX == 2)
                    DrawWindow(g, 218, 180, 11, " 收支一览（整周）" + (StatusX + 1) + "/3");
                GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 48, apdat_.resCom_.seb[0], 3, 16);
                GameView.AddTouch(g, 1, 214 + KeyAnimeT / 4 % 3, 48, apdat_.resCom_.seb[0], 1, 18);
                DrawBox(g, 18, 79, 222, 201);
                g.SetColor(60, 100, 200);
                g.DrawString("收入", 112, 64);
                g.DrawString("支出", 175, 64);
                g.DrawString("合计", 52, 203);
                // Seven rows 15 pixels apart. SyusiList[i][0] is the income and SyusiList[i][1]
                // the expense for category i, each indexed by the StatusX period.
                for (int i = 0; i < 7; i++)
                {
                    g.SetColor(248, 234, 218);
                    // Thin separator line under each row, 11 pixels below its base.
                    g.FillRect(26, 90 + 15 * i + 11, 185, 1);
                    g.SetColor(30, 30, 230);
                    g.DrawString(Unit(SyusiList[i][0][StatusX]) + "万", 148, 101 + 15 * i - 12, 4);
                    g.SetColor(230, 30, 30);
                    g.DrawString(Unit(SyusiList[i][1][StatusX]) + "万", 211, 101 + 15 * i - 12, 4);
                }
                g.SetColor(60, 100, 200);
                g.DrawString("课程 ", 28, 89);
                g.DrawString("营业", 28, 104);
                g.DrawString("发售CD", 28, 119);
                g.DrawString("演唱会", 28, 134);
                g.DrawString("周边", 28, 149);
                g.DrawString("乐队", 28, 164);
                g.DrawString("其他", 28, 179);
                // The totals sum over SyusiList.Length while the rows above draw exactly seven
                // categories. If the table had more categories, the totals would include ones that
                // are not shown.
                int d1 = 0;
                for (int i = 0; i < SyusiList.Length; i++)
                {
                    d1 += SyusiList[i][0][StatusX];
                }
                g.SetColor(30, 30, 230);
                g.DrawString(Unit(d1) + "万", 148, 203, 4);
                d1 = 0;
                for (int i = 0; i < SyusiList.Length; i++)
                {
                    d1 += SyusiList[i][1][StatusX];
                }
                g.SetColor(230, 30, 30);
                g.DrawString(Unit(d1) + "万", 211, 203, 4);
            }

            // 110. 周边情报
            if (ModeForm == (int)FORM.GOODS)
            {
                // With GoodsInfoFlag 1 the origin is shifted so that content 260 pixels tall,
                // including the extra button at y 228, is centred vertically in the game view.
                if (GoodsInfoFlag == 1)
                {
                    g.SetOrigin(0, view_.GetGameHeight() / 2 - 130);
                }
                DrawWindow(g, 220, 182, 11, "周边情报" + (GoodsIndex + 1) + "/" + ListMax);
                DrawBox(g, 17, 79, 222, 201);

                GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 47, apdat_.resCom_.seb[0], 3, 16);
                GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 47, apdat_.resCom_.seb[0], 1, 18);

                // Keeps select_ - scrollValue_ equal to StatusY. If the cursor or page moved since
                // the last frame, scrollValue_ takes FormY and select_ becomes StatusY + FormY.
                // The same resync runs in the member-replacement and production screens.
                if (StatusY != select_ - scrollValue_ || FormY != scrollValue_)
                {
                    scrollValue_ = FormY;
                    select_ = StatusY + scrollValue_;
                }

                // The scroll touch gets an option array. The member list passes the list length
                // and visible rows first and the production list passes ListMax and 5, while here
                // the first two entries are 2 and 1, matching the two FormY pages of this screen.
                GameView.AddTouch(g,
                        (int)_TOUCH.PARTS_SCROLL,
                        223, 80, 3, 120,
                        262144,
                        TouchOption.Create(new int[] { 2, 1, (int)TOUCH.KOTTEI_BASE })
                        .Flag((int)_TOUCH_OPTION.NO_SROLL));

                // Resolves the displayed goods id through List. GoodsIndex is the position within
                // the list, offset by FormX pages of six.
                int goodsIndex = List[FormX * 6 + GoodsIndex];
                if (FormY == 0)
                {   // 详细
                    g.SetColor(30, 30, 30);
                    g.DrawString(GoodsName[goodsIndex] + " Lv." + GoodsLevel[goodsIndex],
                        120, 64, 2);
                    // Goods art sits in 40x40 cells, six per row. GoodsGraph 8 maps to column 2,
                    // row 1, i.e. source (80, 40).
                    g.DrawImage(imgGoodsGraph, 36, 96, 40 * (GoodsGraph[goodsIndex] % 6),
                        40 * (GoodsGraph[goodsIndex] / 6), 40, 40);
                    g.SetColor(60, 100, 200);
                    g.DrawString("販売価格", 110, 92);
                    g.DrawString("有库存", 110, 110);
                    g.DrawString("销量", 110, 128);
                    // GoodsJougen supplies the stock cap, shown as stock / cap.
                    int jougen = GoodsJougen(goodsIndex);
                    g.SetColor(30, 30, 30);
                    g.DrawString(GoodsRieki[goodsIndex] + "万元", 212, 92, 4);
                    g.DrawString(GoodsZaiko[goodsIndex] + "/" + jougen + "个", 212, 110, 4);
                    g.DrawString(GoodsHanbai[goodsIndex][1] + "个", 212, 128, 4);

                    // Monthly sales chart: a 109x30 box at (27, 162) with twelve bars, 8 pixels
                    // wide on a 9-pixel pitch.
                    int x = 27, y = 162;
                    main.AppData.DrawString(g, "全年销售额", x, 151, main.AppData.DEF_COLOR_BLACK, 1, 9);
                    main.AppData.DrawString(g, GoodsUriage[goodsIndex][1] + "万元", x + 109, 151, main.AppData.DEF_COLOR_BLACK, 4, 9);

                    g.SetColor(230, 240, 255);
                    g.FillRect(x, y, 109, 30);
                    g.SetColor(64, 64, 64);
                    g.FillRect(x, y, 109, 1);
                    g.FillRect(x, y + 15 - 1, 109, 1);
                    g.FillRect(x, y + 30 - 1, 109, 1);
                    // GoodsMonthHanbaiSave is a flat array of twelve months per goods id, so month
                    // i of goods g is at g * 12 + i. max starts at 1 for the same divide guard as
                    // the CD chart.
                    int max = 1;
                    for (int i = 0; i < 12; i++)
                    {
                        if (max < GoodsMonthHanbaiSave[goodsIndex * 12 + i])
                        {
                            max = GoodsMonthHanbaiSave[goodsIndex * 12 + i];
                        }
                    }
                    for (int i = 0; i < 12; i++)
                    {
                        try
                        {
                            int h;
                            h = 30 * max / 50;
                            // Bar height scales the month's sales to 30 pixels, e.g. 40 sales with
                            // a maximum of 120 gives 10 pixels. Zero-height bars are skipped.
                            h = GoodsMonthHanbaiSave[goodsIndex * 12 + i] * 30 / max;
                            if (h > 0)
                            {
                                // The bar image is cut from a source strip that ends at row 100,
                                // so taller bars reveal more of it. The second draw puts a 1-pixel
                                // cap from row 99 on top of each bar.
                                g.DrawImage(imgMain, x + 1 + 9 * i, y + 30 - h,
                                    226, 100 - h, 8, h);
                                g.DrawImage(imgMain, x + 1 + 9 * i, y + 30 - h,
                                    226, 99, 8, 1);
                            }
                        }
                        catch (DivideByZeroException) { }
                    }

                    // 99.周边升级
                    if (GoodsExp[goodsIndex] >= nextExpTable_[GoodsLevel[goodsIndex]])
                        if (GoodsLevel[goodsIndex] >= 10)
                            main.AppData.DrawString(g, "", 204, 168, main.AppData.DEF_COLOR_BLACK, 4, 11);
                        else
                            main.AppData.DrawString(g, "升级 OK", 204, 168, main.AppData.DEF_COLOR_BLACK, 4, 11);
                    else
                    {
                        // Below the experience threshold the screen shows how many releases
                        // remain, which is nextExpTable_ at the current level minus GoodsExp.
                        main.AppData.DrawString(g, "距下一级", 140, 155, main.AppData.DEF_COLOR_BLACK, 1, 11);
                        main.AppData.DrawString(g, "还有", 140, 168, main.AppData.DEF_COLOR_BLACK, 1, 11);
                        main.AppData.DrawString(g,
                            nextExpTable_[GoodsLevel[goodsIndex]] - GoodsExp[goodsIndex] + "个发售",
                            214, 168, main.AppData.DEF_COLOR_BLACK, 4, 11);
                    }
                    // Clamps stored experience to the current threshold. This writes game state
                    // from the draw routine and keeps the progress bar below from exceeding full.
                    if (GoodsExp[goodsIndex] > nextExpTable_[GoodsLevel[goodsIndex]])
                    {
                        GoodsExp[goodsIndex] = nextExpTable_[GoodsLevel[goodsIndex]];
                    }

                    // The progress bar is 46 pixels wide and is filled by GoodsExp out of the
                    // threshold for the current level.
                    DrawProcess(g, 155, 184, 46,
                        GoodsExp[goodsIndex], nextExpTable_[GoodsLevel[goodsIndex]], 1);
                    g.SetColor(255, 179, 207);
                    g.FillRect(60, 203, 120, 14);
                    g.DrawImage(imgMain, 173 + KeyAnimeT / 6 % 2, 206, 66, 0, 16, 10);
                    // At level 10 or above no upgrade touch is registered. Below it, a locked
                    // upgrade registers touch type 3 with id KOTTEI_BASE | 12, and an available
                    // one registers type 11 with the bare base id, so input handling can tell the
                    // two cases apart.
                    if (GoodsLevel[goodsIndex] < 10)
                    {
                        if (GoodsExp[goodsIndex] < nextExpTable_[GoodsLevel[goodsIndex]])
                        {
                            // 102.周边升级提示
                            GameView.AddTouch(g, 3, 60, 199, 120, 20, (int)TOUCH.KOTTEI_BASE | 12);
                        }
                        else
                        {
                            GameView.AddTouch(g, 11, 60, 199, 120, 20, (int)TOUCH.KOTTEI_BASE,
                                TouchOption.Create(16).Margin(20, 20, 0, 0));
                        }
                    }
                    // The text colour starts from the goods state, then is overridden to grey when
                    // the upgrade is locked or capped.
                    if (GoodsEnabled[goodsIndex] == (int)GOODS.SPREAD)
                    {
                        g.SetColor(30, 30, 30);
                    }
                    else if (GoodsEnabled[goodsIndex] == (int)GOODS.KENKYU)
                    {
                        g.SetColor(150, 150, 150);
                    }
                    // The upgrade cost is the sale price times 100 times the level, e.g. price 3
                    // at level 2 gives 600. It is stored in the goodsLvUpCost field rather than a
                    // local, so the value outlives this frame's draw.
                    goodsLvUpCost = GoodsRieki[goodsIndex] * 100 * GoodsLevel[goodsIndex];
                    if (GoodsExp[goodsIndex] < nextExpTable_[GoodsLevel[goodsIndex]]
                        || GoodsLevel[goodsIndex] >= 10)
                        g.SetColor(150, 150, 150);
                    if (GoodsLevel[goodsIndex] >= 10)
                        g.DrawString("已达等级上限", 120, 204, 2);
                    else
                        g.DrawString(goodsLvUpCost + "万元用作升级", 120, 204, 2);
                }
                else if (FormY == 1)
                {       // 详细 SET
                    // Second page (FormY 1): the name shifts left to x 70, and the memo and
                    // DrawGoodsNinki output replace the detail layout.
                    g.SetColor(30, 30, 30);
                    g.DrawString(GoodsName[goodsIndex] + " Lv." + GoodsLevel[goodsIndex],
                        70, 64, 2);
                    g.SetColor(60, 100, 200);
                    g.DrawString(GoodsMemo[goodsIndex],
                        120, 204, 2);
                    DrawGoodsNinki(g, 0, goodsIndex);
                }

                // In the GoodsInfoFlag mode an extra button toggles this goods on or off the
                // current resident. setflag checks only the first ZyuminSlot[ZyuminIndex] entries
                // of ZyuminGoods for the id.
                if (GoodsInfoFlag == 1)
                {
                    ButtonDraw(g, 68, 228, 104, 28, ButtonFlag);
                    bool setflag = false;
                    for (int i = 0; i < ZyuminSlot[ZyuminIndex]; i++)
                    {
                        if (ZyuminGoods[ZyuminIndex][i] == goodsIndex) setflag = true;
                    }
                    g.SetColor(60, 100, 200);
                    if (setflag)
                        g.DrawString("卸下", 120, 236, 2);
                    else
                        g.DrawString("设置", 120, 236, 2);
                    GameView.AddTouch(g, 2, 73, 240, 95, 10);
                }
            }

            // 115. 道具一览
            if (ModeForm == (int)FORM.ITEM)
            {
                // Item browser showing one entry at a time. StatusX indexes List, and the title
                // shows StatusX + 1 of ListMax.
                DrawWindow(g, 208, 138, 11, "道具一览" + (StatusX + 1) + "/" + ListMax);
                g.SetColor(30, 30, 30);
                g.DrawString(ItemName[List[StatusX]], 120, 86, 2);
                DrawBox(g, 23, 101, 215, 179);
                // Left and right arrows bounce by KeyAnimeT / 8 % 3, which is 0 to 2 pixels,
                // moving in opposite directions.
                g.DrawImage(imgMain, 30 - KeyAnimeT / 8 % 3 + 5, 66, 20, 0, 4, 8);
                g.DrawImage(imgMain, 206 + KeyAnimeT / 8 % 3 - 5, 66, 16, 0, 4, 8);
                g.SetColor(0xf1, 0xf8, 0xf0);
                // EventGChange(2, 5) is called right before imgEvent is drawn. Icons are 46x40
                // cells, five per row, so item 7 is read from (92, 40).
                EventGChange(2, 5);
                g.DrawImage(imgEvent, 35, 112,
                    0 + 46 * (List[StatusX] % 5), 0 + 40 * (List[StatusX] / 5), 46, 40);
                // FormPageNow 0 is the use page and 1 the purchase page. They choose both the
                // middle text and the button label at the bottom.
                if (FormPageNow == 0)
                {
                    g.SetColor(255, 63, 171);
                    // Items with a positive CallItemData cost show it, in red when KaishaData is
                    // below that cost. Otherwise a note about use reducing the count is shown.
                    if (CallItemData(List[StatusX]) > 0)
                    {
                        g.DrawImage(imgMain, 30 - KeyAnimeT / 4 % 3 + 5, 66, 20, 0, 4, 8);
                        g.SetColor(30, 30, 30);
                        g.DrawString("消费数据", 119, 158);
                        if (KaishaData < CallItemData(List[StatusX]))
                            g.SetColor(255, 30, 30);
                        else
                            g.SetColor(30, 30, 30);
                        g.DrawString(CallItemData(List[StatusX]) + "",
                            204, 158, 4);
                    }
                    else
                    {
                        g.DrawString("使用会减少数量", 96, 158);
                    }
                }
                else if (FormPageNow == 1)
                {
                    g.SetColor(30, 30, 30);
                    g.DrawString("贷款", 96, 158);
                    g.DrawString(Unit(CallItemHiyou(List[StatusX])) + "万元", 132, 158);
                }
                g.SetColor(30, 30, 30);
                // An ItemHave of 0 shows none. With ItemHeruka 1 the owned count is shown, and any
                // other ItemHeruka shows the completed label.
                if (ItemHave[List[StatusX]] == 0)
                    g.DrawString("无", 83, 158, 4);
                else if (ItemHeruka[List[StatusX]] == 1)
                    g.DrawString(ItemHave[List[StatusX]] + "个", 83, 158, 4);
                else
                    g.DrawString("完成", 83, 158, 4);
                g.SetColor(60, 100, 200);
                g.DrawString("所有", 35, 158);
                int s1 = 0;
                g.SetColor(60, 100, 200);
                // AddKaiwa wraps the item memo into KaiwaLine, and only the first two wrapped
                // lines are drawn.
                AddKaiwa(ItemMemo[List[StatusX]], 0, 0, 15, 2);
                g.DrawString(KaiwaLine[0], 96, 119);
                g.DrawString(KaiwaLine[1], 96, 134);
                g.SetColor(255, 179, 207);
                g.FillRect(94, 181, 52, 14);
                g.DrawImage(imgMain, 144 + KeyAnimeT / 6 % 2, 184, 66, 0, 16, 10);
                g.SetColor(30, 30, 30);
                if (FormPageNow == 0)
                    g.DrawString("使用", 120, 182, 2);
                else if (FormPageNow == 1)
                    g.DrawString("购买", 120, 182, 2);
            }

            // 120. 成员详细
            if (ModeForm == (int)FORM.MEM)
            {
                // Detail page for one of three band members, chosen by StatusX through BandZyumin.
                DrawWindow(g, 220, 170, 11, "成员详情" + (StatusX + 1) + "/3");
                DrawBox(g, 17, 85, 225, 179);
                GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
                GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
                g.SetColor(30, 30, 30);
                g.DrawString(ZyuminName[BandZyumin[StatusX]] + "", 96, 70);
                g.DrawImage(imgMain, 190, 72, 73, 84, 12, 10);
                // Level digit: parameter 8 mod 10 selects a 10-pixel-wide cell of imgNum, so only
                // a single digit is shown.
                g.DrawImage(imgNum, 206, 71, 0 + 10 * (CallZyuminParaNow(BandZyumin[StatusX], 8) % 10), 0,
                    10, 11);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24, 93, 0, 0, 48, 78);
                g.SetColor(60, 100, 200);
                g.DrawString("演奏", 94, 110);
                g.DrawString("胆量", 94, 126);

                // A member at parameter 8 of 5 or more is at the level cap. Below that, LevelUp
                // indexed by the current level gives the cost shown.
                if (CallZyuminParaNow(BandZyumin[StatusX], 8) >= 5)
                {
                    g.DrawString(" 上限Lv达成", 90, 150);
                }
                else
                {
                    g.DrawString(" 升级需灵感", 96, 150);
                    g.DrawImage(imgMain, 82, 148, 80, 68, 16, 16);
                    DrawYen(g, 208, 151, LevelUp[CallZyuminParaNow(BandZyumin[StatusX], 8)], 0, 1);
                }

                DrawYen(g, 144, 111, CallZyuminParaNow(BandZyumin[StatusX], 9), 0, 1);
                DrawYen(g, 144, 127, CallZyuminParaNow(BandZyumin[StatusX], 10), 0, 1);
                // Only parameters 4 and 5 are drawn. 64 * (i / 2) puts both at x 158, and 16 * (1
                // + i % 2) stacks them at y 110 for i 4 and y 126 for i 5.
                for (int i = 4; i < 6; i++)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString(ParaName[i] + "", 30 + 64 * (i / 2), 106 + 16 * (1 + i % 2) - 12);
                    DrawYen(g, 30 + 64 * (i / 2) + 50, 106 + 16 * (1 + i % 2) - 10,
                        CallZyuminParaNow(BandZyumin[StatusX], i), 0, 1);
                }
                // 122. 写作-构想
                int s1 = 0;
                // Lists only the concepts with a positive value, packed 16 pixels apart from y
                // 182, each with a 40-pixel gauge filled 4 pixels per point.
                for (int i = 0; i < ConceptName.Length; i++)
                {
                    if (ZyuminConceptMoto[BandZyumin[StatusX]][i] > 0)
                    {
                        g.DrawString(ConceptName[i], 26, 194 + 16 * s1 - 12);
                        g.DrawImage(imgMain, 81, 194 + 16 * s1 - 10, 131, 186, 40, 10);
                        g.DrawImage(imgMain, 81, 194 + 16 * s1 - 10, 131, 166,
                            4 * ZyuminConceptMoto[BandZyumin[StatusX]][i], 10);
                        s1++;
                    }
                }
                g.SetColor(0xff, 0xb3, 0xcf);
                // StatusY 0 or 1 highlights the level-up or replace button. Their touch ids are
                // KOTTEI_BASE | 0 and | 1, matching that index.
                g.FillRect(134, 181 + StatusY * 16, 72, 14);
                g.DrawImage(imgMain, 203 + KeyAnimeT / 6 % 2, 184 + StatusY * 16, 66, 0, 16, 10);
                GameView.AddTouch(g, 3, 134, 180, 72, 16, (int)TOUCH.KOTTEI_BASE | 0);
                GameView.AddTouch(g, 3, 134, 196, 72, 16, (int)TOUCH.KOTTEI_BASE | 1);
                g.SetColor(30, 30, 30);
                // The level-up label turns red when the member is capped or KaishaData cannot
                // cover LevelUp for the current level.
                if (CallZyuminParaNow(BandZyumin[StatusX], 8) >= 5
                    || KaishaData < LevelUp[CallZyuminParaNow(BandZyumin[StatusX], 8)])
                {
                    g.SetColor(0xff, 30, 30);
                }
                else
                {
                    g.SetColor(30, 30, 30);
                }
                g.DrawString("Lv提升", 140, 182);
                g.SetColor(30, 30, 30);
                g.DrawString("替换", 170, 198, 2);
                // 123. 画像
                int v1 = 0;
                // v1 is 3 for KeyAnimeT 0 to 3 of every 84 ticks and 0 otherwise, and is passed as
                // the last DrawHuman argument.
                if (KeyAnimeT / 4 % 21 == 0)
                {
                    v1 = 3;
                }
                // The instrument is chosen by band slot. Guitar and bass switch the figure and
                // instrument sprite every 15 FormTime ticks. The drummer bobs one pixel and
                // alternates drum frames, rows 101 and 128, every 5 ticks.
                if (StatusX == 0)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("吉他", 30, 70);
                    if (FormTime / 15 % 2 == 0)
                    {
                        DrawHuman(g, 40, 130, ZyuminGraph[BandZyumin[StatusX]], 3, 0, v1);
                        g.DrawImage(imgMain, 38, 145, 131, 196, 23, 10);
                    }
                    else
                    {
                        DrawHuman(g, 40, 130, ZyuminGraph[BandZyumin[StatusX]], 28, 0, v1);
                        g.DrawImage(imgMain, 38, 146, 131, 206, 23, 10);
                    }
                }
                else if (StatusX == 1)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("鼓", 30, 70);
                    DrawHuman(g, 40, 130 - FormTime / 5 % 2, ZyuminGraph[BandZyumin[StatusX]], 3, 0, v1);
                    g.DrawImage(imgMain, 26, 138, 197, 101 + 27 * (FormTime / 5 % 2), 43, 27);
                }
                else if (StatusX == 2)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("贝斯", 30, 70);
                    if (FormTime / 15 % 2 == 0)
                    {
                        DrawHuman(g, 40, 130, ZyuminGraph[BandZyumin[StatusX]], 3, 0, v1);
                        g.DrawImage(imgMain, 38, 145, 131, 216, 23, 10);
                    }
                    else
                    {
                        DrawHuman(g, 40, 130, ZyuminGraph[BandZyumin[StatusX]], 28, 0, v1);
                        g.DrawImage(imgMain, 38, 146, 131, 226, 23, 10);
                    }
                }
            }

            // 125. 成员变更
            if (ModeForm == (int)FORM.MEM_HEN)
            {
                // Member replacement list: six visible rows starting at FormY, and StatusX
                // switches between the name/level/fee columns and the four-stat columns.
                DrawWindow(g, 220, 170, 11, BandName[BandIndex] + "替换成员" + (StatusX + 1) + "/2");
                DrawBox(g, 17, 85, 219, 195);
                GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
                GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);

                if (StatusY != select_ - scrollValue_ || FormY != scrollValue_)
                {
                    scrollValue_ = FormY;
                    select_ = StatusY + scrollValue_;
                }

                GameView.AddTouch(g,
                        (int)_TOUCH.PARTS_SCROLL,
                        220, 86, 3, 107,
                        262144,
                        TouchOption.Create(new int[] { ZyuminListMax, 6, (int)TOUCH.KOTTEI_BASE })
                        .Flag((int)_TOUCH_OPTION.NO_SROLL));

                g.SetColor(60, 100, 200);
                if (StatusX == 0)
                {
                    g.DrawString("名字", 48, 70);
                    g.DrawString("等级   契约金", 132, 70);
                }
                else if (StatusX == 1)
                {
                    g.DrawString("演奏 胆量 作词 作曲", 48, 70);
                }
                g.SetColor(255, 179, 207);
                g.FillRect(24, 106 + 16 * StatusY - 13, 189, 14);
                g.DrawImage(imgMain, 212 + KeyAnimeT / 6 % 2, 106 + 16 * StatusY - 10, 66, 0, 16, 10);
                for (int i = 0; i < 6; i++)
                {
                    // Rows past ZyuminListMax still register a touch, but with the row number i
                    // instead of scrollValue_ + i.
                    if (FormY + i < ZyuminListMax)
                    {
                        // The clip limits the portrait to a 16x18 box in the row, then is reset to
                        // the full 240x240 area so later drawing is not cut off.
                        g.SetClip(27, 94 + 16 * i - 13 + 12 - 4, 16, 18);
                        DrawHuman(g, 27, 90 + 16 * i, ZyuminGraph[ZyuminList[FormY + i]], 3);
                        g.SetClip(0, 0, 240, 240);
                        if (StatusX == 0)
                        {
                            g.SetColor(30, 30, 30);
                            g.DrawString(ZyuminName[ZyuminList[FormY + i]], 48, 106 + 16 * i - 12);
                            g.DrawImage(imgMain, 132, 106 + 16 * i - 10, 73, 84, 12, 10);
                            g.DrawImage(imgNum, 148, 106 + 16 * i - 11,
                                0 + 10 * (CallZyuminParaNow(ZyuminList[FormY + i], 8) % 10), 0, 10, 11);
                            g.SetColor(30, 30, 30);
                            // A resident whose ZyuminEnabled equals KEIYAKU shows the contracted
                            // label instead of a contract fee.
                            if (ZyuminEnabled[ZyuminList[FormY + i]] == (int)ZYUMIN.KEIYAKU)
                            {
                                g.DrawString("签约中", 210, 106 + 16 * i - 12, 4);
                            }
                            else
                            {
                                g.DrawString(
                                    ZyuminKeiyaku[ZyuminList[FormY + i]] + "万", 210, 106 + 16 * i - 12,
                                    4);
                            }
                        }
                        else if (StatusX == 1)
                        {
                            DrawYen(g, 72, 106 + 16 * i - 10,
                                CallZyuminParaNow(ZyuminList[FormY + i], 9), 0, 1);
                            DrawYen(g, 102, 106 + 16 * i - 10,
                                CallZyuminParaNow(ZyuminList[FormY + i], 10), 0, 1);
                            DrawYen(g, 132, 106 + 16 * i - 10,
                                CallZyuminParaNow(ZyuminList[FormY + i], 4), 0, 1);
                            DrawYen(g, 162, 106 + 16 * i - 10,
                                CallZyuminParaNow(ZyuminList[FormY + i], 5), 0, 1);
                        }

                        // The touch id carries scrollValue_ + i, the absolute list index, so a tap
                        // maps to the entry even when the list is scrolled.
                        GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1, 189,
                            16, (int)TOUCH.KOTTEI_BASE | (scrollValue_ + i),
                            TouchOption.Create(16).Margin(20, 20, 0, 0));
                    }
                    else
                    {
                        GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1, 189, 16,
                            (int)TOUCH.KOTTEI_BASE | i);
                    }
                }
                // The highlighted member's concepts are laid out horizontally 98 pixels apart
                // along the footer, using the same positive-value filter as the member detail
                // page.
                if (FormY + StatusY < ZyuminListMax)
                {
                    int s1 = 0;
                    for (int i = 0; i < ConceptName.Length; i++)
                    {
                        if (ZyuminConceptMoto[ZyuminList[FormY + StatusY]][i] > 0)
                        {
                            g.SetColor(30, 30, 30);
                            g.DrawString(ConceptName[i], 24 + 98 * s1, 198);
                            g.DrawImage(imgMain, 75 + 98 * s1, 200, 131, 186, 40, 10);
                            g.DrawImage(imgMain, 75 + 98 * s1, 200, 131, 166,
                                4 * ZyuminConceptMoto[ZyuminList[FormY + StatusY]][i], 10);
                            s1++;
                        }
                    }
                }
            }

            // 126. 周边制作
            if (ModeForm == (int)FORM.GOODS_SIEAG)
            {
                // Goods production list: five rows on a 19-pixel pitch starting at FormY, with the
                // same scroll resync as the other lists.
                DrawWindow(g, 220, 170, 11, "周边制作");
                DrawBox(g, 17, 85, 219, 195);
                if (StatusY != select_ - scrollValue_ || FormY != scrollValue_)
                {
                    scrollValue_ = FormY;
                    select_ = StatusY + scrollValue_;
                }
                GameView.AddTouch(g,
                        (int)_TOUCH.PARTS_SCROLL,
                        220, 86, 3, 107,
                        262144,
                        TouchOption.Create(new int[] { ListMax, 5, (int)TOUCH.KOTTEI_BASE })
                        .Flag((int)_TOUCH_OPTION.NO_SROLL));

                g.SetColor(255, 179, 207);
                g.FillRect(44, 94 + 19 * StatusY - 1, 168, 18);
                g.SetColor(0xff, 0xb3, 0xcf);
                g.DrawImage(imgMain, 212 + KeyAnimeT / 6 % 2, 108 + 19 * StatusY - 10, 66, 0, 16, 10);
                // Counts the goods in the SPREAD state and sums their index-0 sales, index-0
                // revenue and GoodsHiyou into s1, di1, s5 and s6.
                int s1 = 0, di1 = 0, s5 = 0, s6 = 0;
                for (int i = 0; i < GoodsMax; i++)
                {
                    if (GoodsEnabled[i] == (int)GOODS.SPREAD)
                    {
                        di1 += GoodsHanbai[i][0];
                        s5 += GoodsUriage[i][0];
                        s6 += GoodsHiyou[i];
                        s1++;
                    }
                }
                g.SetColor(60, 100, 200);
                g.DrawString("发售价格", 156, 70, 4);
                g.DrawString("制作費", 210, 70, 4);
                for (int i = 0; i < 5; i++)
                {
                    if (FormY + i < ListMax)
                    {
                        g.SetColor(0xd8, 0xd8, 0xff);
                        g.FillRect(28, 93 + 19 * i, 18, 18);
                        // The 40x40 goods art cell is scaled down to 16x16 inside an 18-pixel
                        // tinted square.
                        g.DrawScaledImage(imgGoodsGraph, 29, 94 + 19 * i, 16, 16,
                            40 * (GoodsGraph[List[FormY + i]] % 6),
                            40 * (GoodsGraph[List[FormY + i]] / 6), 40, 40);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GoodsName[List[FormY + i]] + "", 52, 107 + 19 * i - 12);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GoodsRieki[List[FormY + i]] + "万", 156, 107 + 19 * i - 12,
                            4);
                        // The production cost column comes from CallGoodsKaihatu passed through
                        // Unit, while the price column shows GoodsRieki unformatted.
                        g.DrawString(Unit(CallGoodsKaihatu(List[FormY + i])) + "万",
                            210, 107 + 19 * i - 12, 4);
                        // 128. 周边选择
                        GameView.AddTouch(g, 11, 24, 106 + 19 * i - 13 - 1, 189,
                            20, (int)TOUCH.KOTTEI_BASE | (scrollValue_ + i), TouchOption.Create(16).Margin(20, 20, 0, 0));
                    }
                    else
                    {
                        GameView.AddTouch(g, 11, 24, 106 + 19 * i - 13 - 1, 189,
                            20, (int)TOUCH.KOTTEI_BASE | i);
                    }
                }
                g.SetColor(60, 100, 200);
                g.DrawString("效果", 28, 198);
                g.SetColor(30, 30, 30);
                // The effect text is picked by GoodsKouka 0 to 5. Any other value leaves the line
                // blank after the label.
                if (FormY + StatusY < ListMax)
                {
                    if (GoodsKouka[List[FormY + StatusY]] == 0)
                        g.DrawString("所属歌手的气力全部回复", 132, 198, 2);
                    else if (GoodsKouka[List[FormY + StatusY]] == 1)
                        g.DrawString("所属歌手的最大气力提升", 132, 198, 2);
                    else if (GoodsKouka[List[FormY + StatusY]] == 2)
                        g.DrawString("所属歌手的动力提升", 132, 198, 2);
                    else if (GoodsKouka[List[FormY + StatusY]] == 3)
                        g.DrawString("所属歌手散发灵气", 132, 198, 2);
                    else if (GoodsKouka[List[FormY + StatusY]] == 4)
                        g.DrawString("可以入手20个创意点数", 132, 198, 2);
                    else if (GoodsKouka[List[FormY + StatusY]] == 5)
                        g.DrawString("可以入手40个创意点数", 132, 198, 2);
                }
            }

            // 130. 周边发售
            if (ModeForm == (int)FORM.GOODS_OPEN)
            {
            }

            // 150. 周边 CD 选择
            if (ModeForm == ((int)FORM.GOODSCD + (int)FORMTYPE.SELECT))
            {
                // Assigns the GoodsIndex field from the displayed list entry during drawing, so
                // the field tracks whichever goods this screen is showing.
                GoodsIndex = List[StatusX];
                DrawWindow(g, 220, 154, 11, "周边详情" + (StatusX + 1) + "/" + ListMax);
                DrawBox(g, 17, 93, 223, 185);
                g.DrawImage(imgMain, 30 - KeyAnimeT / 8 % 3 + 10, 57, 20, 0, 4, 8);
                g.DrawImage(imgMain, 206 + KeyAnimeT / 8 % 3 - 10, 57, 16, 0, 4, 8);
                g.SetColor(216, 216, 255);
                g.FillRect(54, 114, 18, 18);
                // Icons are 18x18 cells, six per row, indexed by GoodsGraph the same way as the
                // 40x40 art.
                g.DrawImage(imgGoodsIcon, 54, 114, 18 * (GoodsGraph[GoodsIndex] % 6),
                    18 * (GoodsGraph[GoodsIndex] / 6), 18, 18);
                g.SetColor(60, 100, 200);
                g.DrawString(GoodsName[GoodsIndex], 69, 78, 2);
                g.DrawString("效果", 36, 150);
                g.DrawString("每月的生产费用", 36, 166);
                g.SetColor(30, 30, 30);
                g.DrawString(GoodsHiyou[GoodsIndex] + "万元", 204, 166, 4);
                g.DrawString("容易稳定粉丝", 132, 150, 2);
                // The price is shown for goods in the ASIKI or SPREAD state. SPREAD adds this
                // year's sales, and KENKYU shows the development cost instead.
                if (GoodsEnabled[GoodsIndex] == (int)GOODS.ASIKI || GoodsEnabled[GoodsIndex] == (int)GOODS.SPREAD)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("定价", 98, 110);
                    g.SetColor(30, 30, 30);
                    g.DrawString(GoodsRieki[GoodsIndex] + "万元", 204, 110, 4);
                }
                if (GoodsEnabled[GoodsIndex] == (int)GOODS.SPREAD)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("今年发售", 98, 126);
                    g.SetColor(30, 30, 30);
                    g.DrawString(GoodsHanbai[GoodsIndex][1] + "个", 204, 126, 4);
                }
                else if (GoodsEnabled[GoodsIndex] == (int)GOODS.KENKYU)
                {
                    g.DrawImage(imgMain, 150, 114, 15, 19, 18, 8);
                    g.SetColor(60, 100, 200);
                    g.DrawString("研发费用", 98, 110);
                    g.SetColor(30, 30, 30);
                    g.DrawString(CallGoodsKaihatu(GoodsIndex) + "万元", 204, 126, 4);
                }
                g.SetColor(0xff, 0xb3, 0xcf);
                g.FillRect(82, 189, 76, 14);
                g.DrawImage(imgMain, 156 + KeyAnimeT / 6 % 2, 192, 66, 0, 16, 10);
                g.SetColor(30, 30, 30);
                // The button label and status text follow the goods state: SPREAD offers stopping
                // sales, ASIKI offers resuming them, and KENKYU offers new development.
                if (GoodsEnabled[GoodsIndex] == (int)GOODS.SPREAD)
                {
                    g.DrawString("发售停止", 120, 190, 2);
                    g.DrawString("好评发售中", 214, 78, 4);
                }
                else if (GoodsEnabled[GoodsIndex] == (int)GOODS.ASIKI)
                {
                    g.DrawString("发售再开", 120, 190, 2);
                    g.SetColor(255, 30, 30);
                    g.DrawString("停止中", 155, 126, 2);
                }
                else if (GoodsEnabled[GoodsIndex] == (int)GOODS.KENKYU)
                {
                    g.DrawString("新开发", 120, 190, 2);
                }
            }
        }
    }
}
