/*
 * Draws one frame of the sub form, choosing what to draw by the value of ModeForm. The screens are
 * the artist menus, the two-page artist info card, a concert goods-slot editor, concert services
 * with a cost total, a song picker, a goods purchase list, goods level-up screens and
 * confirmations, a member level-up confirmation, new-song setup, inspiration point allocation, a
 * system menu and help pages. Each block is a plain `if` on a value that nothing inside the method
 * reassigns, so at most one screen is drawn per call. Besides drawing, each screen registers touch
 * rectangles through surface.GameView.AddTouch, mostly with ids of the form 131072 | row, so input
 * handling can map a touch back to a row. Several screens also write shared state that other code
 * reads, such as ZyuminIndex, HumanIndex, ArtistIndex, GoodsIndex, index, GoodsCombiHidden,
 * GoodsZaiko, GoodsHatyu, ServiceEnabled, ServiceHiyouSum and TSubMenuY.
 */
using System.Collections.Generic;
using bririlin.unity;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        private void _draw3(Graphics g)
        {
            // One font object is fetched for the whole frame. Screens that change its size call
            // SetSize and then SetFont again, and most of them set size 0 back before finishing,
            // so later text in the same screen returns to the normal size.
            Font font = g.GetFont((Font)null);
            g.GetOriginX();
            g.GetOriginY();
            int idx;
            int count;
            int posX;
            int posY;
            // Artist slot menu. There is one entry per slot up to ArtistMax. A negative
            // ArtistHuman value marks an empty slot, and that slot gets a recruiting label instead
            // of a name, so the menu length is always ArtistMax.
            if (ModeForm == 2)
            {
                string[] names = new string[ArtistMax];
                for (idx = 0; idx < ArtistMax; idx++)
                {
                    if (ArtistHuman[idx] >= 0)
                    {
                        // The name is reached through three lookups: slot, then human index
                        // through ArtistHuman, then resident index through HumanZyumin, then
                        // ZyuminName.
                        names[idx] = ZyuminName[HumanZyumin[ArtistHuman[idx]]];
                    }
                    else
                    {
                        names[idx] = "新人招募";
                    }
                }
                // DrawMenu receives StatusY as the highlighted row, so the cursor row is whatever
                // the input code last stored there.
                DrawMenu(g, names, TSubMenuX, TSubMenuY, StatusY);
            }
            // Group-core picker. The first pass counts the occupied slots, and the second fills a
            // name array of exactly that length, so an empty slot adds no entry to the menu.
            if (ModeForm == 78)
            {
                int artistCount = 0;
                idx = 0;
                while (idx < ArtistMax)
                {
                    if (ArtistHuman[idx] >= 0)
                    {
                        artistCount++;
                    }
                    idx++;
                }
                string[] memberNames = new string[artistCount];
                idx = 0;
                while (idx < artistCount)
                {
                    // For a slot marked -1 the name is taken from the next slot (idx + 1), and the
                    // cursor state is changed: TalentStatusY is set to the occupied count and
                    // StatusY to 0. For an occupied slot TalentStatusY is set to 0. For example,
                    // slots [3, 5, -1] give a count of 2, both names come from slots 0 and 1, and
                    // TalentStatusY ends at 0.
                    if (ArtistHuman[idx] == -1 && artistCount >= 1)
                    {
                        memberNames[idx] = ZyuminName[HumanZyumin[ArtistHuman[idx + 1]]];
                        TalentStatusY = artistCount;
                        StatusY = 0;
                    }
                    else if (ArtistHuman[idx] >= 0)
                    {
                        memberNames[idx] = ZyuminName[HumanZyumin[ArtistHuman[idx]]];
                        TalentStatusY = 0;
                    }
                    idx++;
                }
                // With no occupied slot the array would be empty, so a conversation message is
                // shown instead of the menu.
                if (artistCount == 0)
                {
                    AddKaiwa(g, "没有一名艺人能成为组合的核心", 0);
                }
                else
                {
                    DrawMenu(g, memberNames, TSubMenuX, TSubMenuY, StatusY);
                }
            }
            // Artist info card. FormX_ counts two pages per artist: FormX_ / 2 picks the artist
            // from ZyuminList and FormX_ % 2 picks the page. For example, FormX_ = 5 means the
            // third listed artist, second page, and the title reads "6/" followed by twice the
            // occupied slot count.
            if (ModeForm == 3)
            {
                // The scroll offset is reset to 0 every frame while this card is open.
                scrollValue_ = 0;
                int ninkiSum = 0;
                int artistCount = 0;
                idx = 0;
                while (idx < ArtistMax)
                {
                    if (ArtistHuman[idx] >= 0)
                    {
                        artistCount++;
                    }
                    idx++;
                }
                DrawWindow(g, 220, 176, 11, "艺人情报" + (FormX_ + 1) + "/" + artistCount * 2);
                // Left and right page arrows. KeyAnimeT / 4 % 3 moves each arrow by 0 to 2 pixels,
                // in opposite directions, so both appear to pulse outward.
                surface.GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 51, apdat_.resCom_.seb[0], 3, 16);
                surface.GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 51, apdat_.resCom_.seb[0], 1, 18);
                // These three assignments are shared state. The other artist screens and the input
                // code read ZyuminIndex, HumanIndex and ArtistIndex to know which artist is being
                // handled.
                ZyuminIndex = ZyuminList[FormX_ / 2];
                HumanIndex = ZyuminHuman[ZyuminIndex];
                ArtistIndex = FormX_ / 2;
                idx = 0;
                // Adds up the 4×2 popularity grid of this artist: idx % 4 walks the first
                // dimension and idx / 4 the second, which covers all 8 cells.
                while (idx < 8)
                {
                    ninkiSum += ZyuminNinki[HumanZyumin[HumanIndex]][idx % 4][idx / 4];
                    idx++;
                }
                g.SetColor(60, 100, 200);
                g.DrawString(ZyuminName[ZyuminIndex] + " " + ZyuminAge[ZyuminIndex] + "岁", 28f, 67f);
                g.DrawImage(imgMotiIcon, 154f, 62f, 0, 0, 17, 19);
                g.DrawImage(imgMotiBar, 168f, 66f, 0, 0, 49, 15);
                // The motivation bar fill is rounded down to tens and then scaled so that 100
                // fills the 49-pixel bar. For example, a value of 87 becomes 80, and 80 * 49 / 100
                // = 39 pixels.
                g.DrawImage(imgMotiBar, 168f, 66f, 0, 15, HumanYarukiNow[HumanIndex] / 10 * 10 * 49 / 100, 15);
                DrawBox(g, 17, 82, 219, 182);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24f, 93f, 0, 0, 48, 78);
                int page = 0;
                page = FormX_ % 2;
                int pose = 0;
                // Page 0 uses poses based on 6 and page 1 uses poses based on 3. WalkAnime
                // supplies the offset, and KeyAnimeT / 6 % 4 steps through its four entries once
                // every six ticks.
                pose = ((page != 0) ? (3 + WalkAnime[KeyAnimeT / 6 % 4]) : (6 + WalkAnime[KeyAnimeT / 6 % 4]));
                int blink = 0;
                // The eyes close (blink = 3) only when KeyAnimeT / 2 % 21 is 0, which is two ticks
                // out of every 42.
                if (KeyAnimeT / 2 % 21 == 0)
                {
                    blink = 3;
                }
                // Below the TiredAll energy threshold a bubble is drawn and pose 25 replaces the
                // walking pose. The same check is repeated on the goods-slot screen.
                if (HumanKiryokuNow[HumanIndex] < TiredAll)
                {
                    DrawFuki2(g, 48, 106, 2);
                    pose = 25;
                }
                DrawHuman(g, 40, 130, ZyuminGraph[ZyuminIndex], pose, HumanFire[HumanIndex], blink);
                count = 0;
                idx = 0;
                // Counts the sales activities whose maximum is non-zero. The count appears in the
                // page 0 activities label.
                while (idx < EigyoMax)
                {
                    if (HumanEigyoMax[HumanIndex][idx] != 0)
                    {
                        count++;
                    }
                    idx++;
                }
                g.SetColor(255, 179, 207);
                // Highlight bar for the cursor row. Its top is 90 + 16 * (1 + StatusY) - 13, so
                // row 0 starts at y 93 and each further row is 16 pixels lower. The arrow next to
                // it moves by 0 or 1 pixel every six ticks.
                g.FillRect(76f, 90 + 16 * (1 + StatusY) - 12 - 1, 138f, 14f);
                g.DrawImage(imgMain, 212 + KeyAnimeT / 6 % 2, 90 + 16 * (1 + StatusY) - 12 - 1 + 3, 66, 0, 16, 10);
                // Five touch rows are registered on both pages, with ids 131072 | 0 to 4. Since
                // 131072 is 2^17, this equals 131072 plus the row number.
                for (idx = 0; idx < 5; idx++)
                {
                    surface.GameView.AddTouch(g, 3, 76, 90 + 16 * (1 + idx) - 12 - 1, 138, 14, 131072 | idx);
                }
                g.SetColor(30, 30, 30);
                if (page == 0)
                {
                    g.DrawString("课程", 78f, 94f);
                    g.DrawString("经营活动 (" + count + "件)", 78f, 110f);
                    // The new-song label turns red in three cases: a release countdown between 1
                    // and 3, a running sale whose first CD is no older than NewCDStopDay days, or
                    // energy below TiredNewCD. Otherwise it stays dark.
                    if (HumanNewCDTime[HumanIndex] > 0 && HumanNewCDTime[HumanIndex] <= 3)
                    {
                        g.SetColor(196, 30, 30);
                    }
                    else if (HumanHanbai[HumanIndex] >= 0 && TimeDay - HumanCDDay[HumanIndex][0] <= NewCDStopDay)
                    {
                        g.SetColor(196, 30, 30);
                    }
                    else if (HumanKiryokuNow[HumanIndex] < TiredNewCD)
                    {
                        g.SetColor(196, 30, 30);
                    }
                    else
                    {
                        g.SetColor(30, 30, 30);
                    }
                    g.DrawString("新曲制作", 78f, 126f);
                    // The concert label is red when energy is below TiredLive or when the artist
                    // has no song yet (ZyuminCDMax is 0).
                    if (HumanKiryokuNow[HumanIndex] < TiredLive || ZyuminCDMax[ZyuminIndex] == 0)
                    {
                        g.SetColor(196, 30, 30);
                    }
                    else
                    {
                        g.SetColor(30, 30, 30);
                    }
                    g.DrawString("举办演唱会", 78f, 142f);
                    g.SetColor(30, 30, 30);
                    g.DrawString("更改出售的商品", 78f, 158f);
                }
                else if (page == 1)
                {
                    g.DrawString("更改演艺道路", 78f, 94f);
                    g.DrawString("唱片公司专辑", 78f, 110f);
                    g.DrawString("过去发表的作品", 78f, 126f);
                    g.DrawString("改名", 78f, 142f);
                    g.DrawString("退职", 78f, 158f);
                }
                // The footer follows the cursor. On page 0, row 2 shows the previous CD and total
                // sales, and row 3 shows attendance. On page 1, row 0 shows the career path. Every
                // other combination shows the six parameters.
                if (page == 0 && StatusY == 2)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("前作 " + HumanCDName[HumanIndex][0], 28f, 185f);
                    g.DrawString("累计出售数", 28f, 201f);
                    g.SetColor(30, 30, 30);
                    g.DrawString(Unit(HumanCDUriage[HumanIndex][0]) + "枚", 212f, 185f, 4);
                    g.DrawString(Unit(ZyuminCDAllHanbai[ZyuminIndex]) + "枚", 212f, 201f, 4);
                }
                else if (page == 0 && StatusY == 3)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("今年动员数", 28f, 185f);
                    g.DrawString("累计动员数", 28f, 201f);
                    g.SetColor(30, 30, 30);
                    // The all-time attendance figure goes on the lower line (y 201) and this
                    // year's figure on the upper line (y 185), matching the labels drawn just
                    // above.
                    g.DrawString(Unit(ZyuminLiveAll[ZyuminIndex]) + "人", 212f, 201f, 4);
                    g.DrawString(Unit(ZyuminLiveYearAll[ZyuminIndex]) + "人", 212f, 185f, 4);
                }
                else if (page == 1 && StatusY == 0)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("演艺道路", 28f, 185f);
                    posX = 124;
                    posY = 185;
                    count = 0;
                    // Five star frames are drawn, and a filled star is laid over every position
                    // below the current path level. A level above 5 adds an extra mark over the
                    // fifth star, at posX + 52 (13 × 4).
                    while (count < 5)
                    {
                        g.DrawImage(imgMain, posX + 13 * count, posY, 180, 76, 11, 12);
                        if (count < ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]])
                        {
                            g.DrawImage(imgMain, posX + 13 * count, posY, 192, 76, 11, 12);
                        }
                        count++;
                    }
                    if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] > 5)
                    {
                        g.DrawImage(imgMain, posX + 52, posY, 204, 76, 11, 12);
                    }
                    g.SetColor(30, 30, 30);
                    // SyogoName row index 5 holds the path's own name. Level - 1 selects the rank
                    // name, so levels 1 to 5 map to entries 0 to 4. This relies on the level being
                    // at least 1.
                    g.DrawString(SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5], 28f, 201f);
                    g.DrawString(SyogoName[ZyuminSyogoIndex[ZyuminIndex]][ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] - 1], 124f, 201f);
                }
                else
                {
                    // The six parameters are laid out in three columns 64 pixels apart (idx / 2)
                    // and two rows 16 pixels apart (idx % 2). For example, idx 3 lands in column
                    // 1, row 1.
                    for (idx = 0; idx < 6; idx++)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(ParaName[idx] + string.Empty, (float)(30 + 64 * (idx / 2)), (float)(197 + 16 * (idx % 2) - 12));
                        DrawYen(g, 30 + 64 * (idx / 2) + 50, 197 + 16 * (idx % 2) - 10, CallZyuminParaNow(ZyuminIndex, idx), 0, 1);
                    }
                }
            }
            // Editor for the goods this artist sells at concerts. It selects the artist again from
            // FormX_ / 2, in the same way as the info card.
            if (ModeForm == 65)
            {
                DrawWindow(g, 220, 158, 11, ZyuminName[ZyuminIndex] + "的商品更改");
                int ninkiSum = 0;
                int artistCount = 0;
                idx = 0;
                while (idx < ArtistMax)
                {
                    if (ArtistHuman[idx] >= 0)
                    {
                        artistCount++;
                    }
                    idx++;
                }
                ZyuminIndex = ZyuminList[FormX_ / 2];
                HumanIndex = ZyuminHuman[ZyuminIndex];
                idx = 0;
                while (idx < 8)
                {
                    ninkiSum += ZyuminNinki[HumanZyumin[HumanIndex]][idx % 4][idx / 4];
                    idx++;
                }
                // Shifts the origin so that a 210-pixel-tall layout is vertically centred. The
                // origin stays in effect for the rest of this screen.
                g.SetOrigin(0, view_.GetGameHeight() / 2 - 105);
                g.SetColor(60, 100, 200);
                posX = 134;
                posY = 67;
                count = 0;
                while (count < 5)
                {
                    g.DrawImage(imgMain, posX + 13 * count, posY, 180, 76, 11, 12);
                    if (count < ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]])
                    {
                        g.DrawImage(imgMain, posX + 13 * count, posY, 192, 76, 11, 12);
                    }
                    count++;
                }
                // The path name (SyogoName entry 5) is drawn beside the star row, reusing the star
                // layout from the info card's path footer.
                g.DrawString(SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5], 28f, posY);
                int offsetY = 0;
                DrawBox(g, 17, 82 + offsetY, 219, 182 + offsetY);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24f, 93 + offsetY, 0, 0, 48, 78);
                int pose = 0;
                pose = 6 + WalkAnime[KeyAnimeT / 6 % 4];
                int blink = 0;
                if (KeyAnimeT / 2 % 21 == 0)
                {
                    blink = 3;
                }
                if (HumanKiryokuNow[HumanIndex] < TiredAll)
                {
                    DrawFuki2(g, 48, 106 + offsetY, 2);
                    pose = 25;
                }
                DrawHuman(g, 40, 130 + offsetY, ZyuminGraph[ZyuminIndex], pose, HumanFire[HumanIndex], blink);
                count = 0;
                idx = 0;
                while (idx < EigyoMax)
                {
                    if (HumanEigyoMax[HumanIndex][idx] != 0)
                    {
                        count++;
                    }
                    idx++;
                }
                g.SetColor(255, 179, 207);
                // The cursor highlight uses a 17-pixel row step from y 103, the same spacing as
                // the goods rows drawn below.
                g.FillRect(76f, 103 + 17 * (1 + StatusY) - 12 - 1 + offsetY, 138f, 16f);
                g.DrawImage(imgMain, 212 + KeyAnimeT / 6 % 2, 106 + 16 * (1 + StatusY) - 12 - 1 + 3 + offsetY, 66, 0, 16, 10);
                // GoodsIndex is taken from List at StatusX and left in shared state for the input
                // code.
                GoodsIndex = List[StatusX];
                g.SetColor(60, 100, 200);
                g.DrawString("名字", 111f, 88 + offsetY);
                g.DrawString("契合度", 172f, 88 + offsetY);
                idx = 0;
                // One row per goods slot of this artist, up to ZyuminSlot. A slot value of -1
                // means empty and is drawn as a grey "none".
                while (idx < ZyuminSlot[ZyuminIndex])
                {
                    int goodsNo = ZyuminGoods[ZyuminIndex][idx];
                    g.SetColor(60, 100, 200);
                    if (goodsNo != -1)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(GoodsName[goodsNo], 100f, (float)(121 + 17 * idx - 12 + offsetY));
                        // The goods sheet is a grid six icons wide with 40-pixel cells. GoodsGraph
                        // n maps to column n % 6 and row n / 6, so n = 13 reads from (40, 80). The
                        // icon is shrunk to 16×16.
                        g.DrawScaledImage(imgGoodsGraph, 76f, (float)(119 + 17 * idx - 12 + offsetY), 16f, 16f, 40 * (GoodsGraph[goodsNo] % 6), 40 * (GoodsGraph[goodsNo] / 6), 40, 40);
                        // The level badge is drawn at 0.7 scale. PushMatrix/PopMatrix and
                        // BeginLocalCoordination/EndLocalCoordination must stay paired, or later
                        // drawing keeps the scaled transform.
                        g.PushMatrix(Matrix.Scale(0.7f, 0.7f, 0f, 0f));
                        int x = 76;
                        int y = 118 + 17 * idx + offsetY;
                        g.BeginLocalCoordination(ref x, ref y);
                        g.DrawImage(apdat_.resOther_.img[15], x, y, 0, 0, 9, 7);
                        apdat_.DrawNumImage(g, 23, GoodsLevel[goodsNo], x + 9, y, 0, 1);
                        // The level-up-ready badge flashes (10 frames on, 10 off through FormTime
                        // % 20) only when the experience has reached the next threshold in
                        // nextExpTable_ and the level is not 10.
                        if (GoodsExp[goodsNo] >= nextExpTable_[GoodsLevel[goodsNo]] && FormTime % 20 < 10 && GoodsLevel[goodsNo] != 10)
                        {
                            g.DrawImage(imgMax, x + 10, y + 1);
                        }
                        g.EndLocalCoordination();
                        g.PopMatrix();
                        int syogo = ZyuminSyogoIndex[ZyuminIndex];
                        string text = string.Empty;
                        // The compatibility value maps to five labels from 2 (best) down to -2
                        // (worst). Any other value leaves the text empty and the label undrawn.
                        if (GoodsCombi[goodsNo][syogo] == 2)
                        {
                            text = "最好";
                        }
                        else if (GoodsCombi[goodsNo][syogo] == 1)
                        {
                            text = "好";
                        }
                        else if (GoodsCombi[goodsNo][syogo] == 0)
                        {
                            text = "普通";
                        }
                        else if (GoodsCombi[goodsNo][syogo] == -1)
                        {
                            text = "差";
                        }
                        else if (GoodsCombi[goodsNo][syogo] == -2)
                        {
                            text = "最差";
                        }
                        // Showing a known compatibility here records it in GoodsCombiHidden. The
                        // purchase list reads that flag to decide whether to print the rating or a
                        // dash, so a rating only shows up there after this screen has displayed
                        // it.
                        if (text != string.Empty)
                        {
                            GoodsCombiHidden[goodsNo][syogo] = 1;
                        }
                        g.SetColor(60, 100, 200);
                        g.DrawString(text, 185f, (float)(121 + 17 * idx - 12 + offsetY), 2);
                    }
                    else
                    {
                        g.SetColor(160, 160, 160);
                        g.DrawString("无", 111f, (float)(121 + 17 * idx - 12 + offsetY));
                    }
                    // Touch rows step 16 pixels, starting one pixel above each goods row, with ids
                    // 131072 | slot.
                    surface.GameView.AddTouch(g, 3, 76, 121 + 16 * idx - 12 - 1 + offsetY, 138, 14, 131072 | idx);
                    idx++;
                }
                g.SetColor(60, 100, 200);
                g.DrawString("选择在演唱会中出售的商品", 120f, 185 + offsetY, 2);
            }
            // Concert service options. The window is raised 16 pixels through offsetY, and baseY
            // (18 + offsetY = 2) positions every row below the title.
            if (ModeForm == 82)
            {
                int offsetY = -16;
                DrawWindow(g, 220, 176, 11 + offsetY, ZyuminName[ZyuminIndex] + "的演唱会服务");
                int ninkiSum = 0;
                int artistCount = 0;
                idx = 0;
                while (idx < ArtistMax)
                {
                    if (ArtistHuman[idx] >= 0)
                    {
                        artistCount++;
                    }
                    idx++;
                }
                EventGChange(2, 7);
                g.DrawImage(imgEvent, 26f, 63 + offsetY);
                ZyuminIndex = ZyuminList[FormX_ / 2];
                HumanIndex = ZyuminHuman[ZyuminIndex];
                idx = 0;
                while (idx < 8)
                {
                    ninkiSum += ZyuminNinki[HumanZyumin[HumanIndex]][idx % 4][idx / 4];
                    idx++;
                }
                int baseY = 18 + offsetY;
                posX = 134;
                posY = 67;
                g.SetColor(255, 179, 207);
                g.DrawImage(imgMain, 30f, 100 + baseY, 61, 115, 13, 14);
                // Row 0 is the final-song selector. Its touch id is plain 131072 with option 256,
                // and the services below use ids starting at 131072 | 1.
                surface.GameView.AddTouch(g, 3, 84, 99 + baseY, 130, 16, 131072, TouchOption.Create(256));
                if (StatusY == 0)
                {
                    g.FillRect(84f, 99 + baseY, 130f, 16f);
                }
                g.SetColor(60, 100, 200);
                g.DrawString("选曲名", 45f, 101 + baseY);
                g.SetColor(30, 30, 30);
                // LiveSelectSong for this artist picks which of the artist's CD names is shown as
                // the chosen song.
                g.DrawString(HumanCDName[HumanIndex][LiveSelectSong[ArtistIndex]], 148f, 101 + baseY, 2);
                DrawBox(g, 17, 117 + baseY, 219, 182 + baseY);
                int pose = 0;
                pose = 6 + WalkAnime[KeyAnimeT / 6 % 4];
                count = 0;
                idx = 0;
                while (idx < EigyoMax)
                {
                    if (HumanEigyoMax[HumanIndex][idx] != 0)
                    {
                        count++;
                    }
                    idx++;
                }
                // Converts the grid cursor to a service number. Rows from 1 hold two services
                // each, so StatusY = 2 and StatusX = 1 gives 2 * 2 + 1 - 2 = 3. Row 0 is the song
                // row, where the formula would go negative, so it is forced to 0.
                int selectedService = StatusY * 2 + StatusX - 2;
                if (StatusY == 0)
                {
                    selectedService = 0;
                }
                g.SetColor(30, 30, 30);
                int recordCount = 0;
                // Counts the records whose first day is positive. Services 2 and 5 use their
                // ServiceEnabled value as a threshold on this running count. Once the count
                // reaches it, the entry is set to 0, and a value of 0 is treated below as
                // available. Because the write persists, an unlocked service stays unlocked.
                for (int recordNo = 0; recordNo < RecordMax; recordNo++)
                {
                    if (RecordZyusyoDay[recordNo][0] > 0)
                    {
                        recordCount++;
                    }
                    if (recordCount >= ServiceEnabled[2])
                    {
                        ServiceEnabled[2] = 0;
                    }
                    if (recordCount >= ServiceEnabled[5])
                    {
                        ServiceEnabled[5] = 0;
                    }
                }
                for (int serviceNo = 0; serviceNo < ServiceMax; serviceNo++)
                {
                    // All other services unlock when their threshold is at or below KaishaStar.
                    // Services 2 and 5 are excluded because they depend on the record count
                    // instead.
                    if (ServiceEnabled[serviceNo] <= KaishaStar && serviceNo != 2 && serviceNo != 5)
                    {
                        ServiceEnabled[serviceNo] = 0;
                    }
                    // Services form two columns 100 pixels apart and rows 18 pixels apart. Because
                    // `+` binds tighter than `|`, the id is 131072 | (serviceNo + 1), which keeps
                    // 0 free for the song row.
                    surface.GameView.AddTouch(g, 3, 35 + 100 * (serviceNo % 2), 122 + 18 * (serviceNo / 2) + baseY, 65, 20, 131072 | serviceNo + 1);
                    // A non-zero ServiceEnabled means locked. The service is drawn only as a grey
                    // dash, with no name and no checkbox.
                    if (ServiceEnabled[serviceNo] != 0)
                    {
                        g.SetColor(150, 150, 150);
                        font.SetSize(11, true);
                        g.SetFont(font);
                        if (serviceNo % 2 == 0)
                        {
                            g.DrawString("－", 60 + 100 * (serviceNo % 2), 126 + 18 * (serviceNo / 2) + baseY);
                        }
                        else
                        {
                            g.DrawString("－", 50 + 100 * (serviceNo % 2), 126 + 18 * (serviceNo / 2) + baseY);
                        }
                    }
                    else
                    {
                        g.SetColor(30, 30, 30);
                        font.SetSize(11, true);
                        g.SetFont(font);
                        if (serviceNo % 2 == 0)
                        {
                            g.DrawString(ServiceName[serviceNo], 35 + 100 * (serviceNo % 2), 126 + 18 * (serviceNo / 2) + baseY);
                        }
                        else
                        {
                            g.DrawString(ServiceName[serviceNo], 25 + 100 * (serviceNo % 2), 126 + 18 * (serviceNo / 2) + baseY);
                        }
                        font.SetSize(0, true);
                        g.SetFont(font);
                        // A ZyuminService entry of 0 selects checkbox image 1 and any other value
                        // selects image 0.
                        int checkState = (ZyuminService[ArtistIndex][serviceNo] == 0) ? 1 : 0;
                        g.SetColor(60, 100, 200);
                        g.DrawImage(imgCheckBox[checkState], 90 + 100 * (serviceNo % 2), 124 + 18 * (serviceNo / 2) + baseY);
                    }
                }
                if (StatusY == 0)
                {
                    g.DrawImage(imgMain, 210 + KeyAnimeT / 6 % 2, 103 + baseY, 66, 0, 16, 10);
                }
                else
                {
                    // In the grid the arrow's column comes from StatusX % 2 and its row from
                    // StatusY - 1, because the service rows start one cursor row below the song
                    // row.
                    g.DrawImage(imgMain, 105 + 100 * (StatusX % 2) + KeyAnimeT / 6 % 2, 126 + 18 * (StatusY - 1) + baseY, 66, 0, 16, 10);
                }
                g.SetColor(60, 100, 200);
                font.SetSize(11, true);
                g.SetFont(font);
                // The help line is empty for a locked service, shows the service memo for an
                // available one, and shows the song prompt when the cursor is on row 0.
                if (ServiceEnabled[selectedService] != 0)
                {
                    g.DrawString(string.Empty, 120f, 185 + baseY, 2);
                }
                else if (StatusY != 0)
                {
                    g.DrawString(ServiceMemo[selectedService], 120f, 185 + baseY, 2);
                }
                else
                {
                    g.DrawString("选择演唱演唱会最后要唱的歌曲", 120f, 185 + baseY, 2);
                }
                font.SetSize(0, true);
                g.SetFont(font);
                ServiceHiyouSum = 0;
                idx = 0;
                // Recomputed every frame. Each of the six services whose ZyuminService is not 1
                // adds its base cost, plus LiveHiyou / 50, plus ArtistPara / 7, and the running
                // total is cut down to a multiple of 10 after each addition. For example, 30 +
                // 500/50 + 70/7 = 50, so two such services total 100, while a running total of 57
                // would drop to 50.
                while (idx < 6)
                {
                    if (ZyuminService[ArtistIndex][idx] != 1)
                    {
                        ServiceHiyouSum += ServiceHiyou[idx] + LiveHiyou[LiveIndex] / 50 + ArtistPara(ArtistIndex) / 7;
                        ServiceHiyouSum /= 10;
                        ServiceHiyouSum *= 10;
                    }
                    idx++;
                }
                // The button sits 10 pixels higher when the game view is shorter than 272 pixels,
                // and 6 pixels higher otherwise.
                offsetY = ((272 > view_.GetGameHeight()) ? (-10) : (-6));
                ButtonDraw(g, 31, 222 + offsetY, 178, 28, ButtonFlag);
                // A total of zero shows a "do nothing" label instead of the cost sentence.
                if (ServiceHiyouSum == 0)
                {
                    g.DrawString("什么也不实施", 120f, 230 + offsetY, 2);
                }
                else
                {
                    g.DrawString("合计" + ServiceHiyouSum + "万元用来实施", 120f, 230 + offsetY, 2);
                }
                // The confirm button registers touch type 2 with no id.
                surface.GameView.AddTouch(g, 2, 41, 222 + offsetY, 160, 22);
            }
            // Song picker for the concert, six songs per page. The page count is (ListMax - 1) / 6
            // + 1, so 13 songs make 3 pages. The arrows are registered only when there are at
            // least two pages.
            if (ModeForm == 84)
            {
                DrawWindow(g, 220, 170, 11, "直播选曲" + (FormX + 1) + "/" + ((ListMax - 1) / 6 + 1));
                if ((ListMax - 1) / 6 + 1 >= 2)
                {
                    surface.GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
                    surface.GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
                }
                DrawBox(g, 17, 85, 224, 195);
                g.SetColor(60, 100, 200);
                g.DrawString("主题", 28f, 70f);
                g.DrawString("销量", 212f, 70f, 4);
                g.DrawString("最高", 180f, 198f, 4);
                g.DrawString("主题", 26f, 198f);
                // The index into List is the page times 6 plus the cursor row.
                int selected = FormX * 6 + StatusY;
                g.SetColor(30, 30, 30);
                // The chart value is shown as a rank when it is between 1 and 100, as dashes when
                // it is 0, and as "not charted" for anything else.
                count = HumanCDTopChart[HumanIndex][List[selected]];
                if (selected < ListMax)
                {
                    if (count >= 1 && count <= 100)
                    {
                        g.DrawString(count + "位", 216f, 198f, 4);
                    }
                    else if (count == 0)
                    {
                        g.DrawString("--位", 216f, 198f, 4);
                    }
                    else
                    {
                        g.DrawString("未入围", 216f, 198f, 4);
                    }
                    g.SetColor(216, 255, 216);
                    g.FillRect(68f, 197f, 76f, 14f);
                    g.SetColor(30, 30, 30);
                    g.DrawString(ThemaName[HumanCDThemaIndex[HumanIndex][List[selected]]], 95f, 198f, 2);
                    // A theme level below 10 shows the beginner label. Otherwise the level divided
                    // by 10 is drawn after an icon, so 37 shows 3.
                    if (HumanCDThemaLevel[HumanIndex][List[selected]] < 10)
                    {
                        g.SetColor(255, 30, 30);
                        g.DrawString("初级", 135f, 198f, 4);
                    }
                    else
                    {
                        g.DrawImage(imgNum, 118f, 199f, 118, 34, 12, 10);
                        DrawYen(g, 132, 199, HumanCDThemaLevel[HumanIndex][List[selected]] / 10, 0, 0);
                    }
                }
                g.SetColor(255, 179, 207);
                g.FillRect(24f, 106 + 16 * StatusY - 13, 190f, 14f);
                g.DrawImage(imgMain, 212 + KeyAnimeT / 6 % 2, 106 + 16 * StatusY - 10, 66, 0, 16, 10);
                // Filled rows get a 190-pixel touch area with option 16 and side margins. Rows
                // past the end of the list still get a wider, plain touch area with the same row
                // id, so taps there are still reported.
                for (idx = 0; idx < 6; idx++)
                {
                    if (FormX * 6 + idx < ListMax)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(HumanCDName[HumanIndex][List[FormX * 6 + idx]], 28f, (float)(106 + 16 * idx - 12));
                        g.DrawString(Unit(HumanCDUriage[HumanIndex][List[FormX * 6 + idx]]) + "枚", 212f, (float)(106 + 16 * idx - 12), 4);
                        surface.GameView.AddTouch(g, 11, 24, 106 + 16 * idx - 13 - 1, 190, 18, 131072 | idx, TouchOption.Create(16).Margin(20, 20, 0, 0));
                        continue;
                    }
                    surface.GameView.AddTouch(g, 11, 24, 106 + 16 * idx - 13 - 1, 220, 18, 131072 | idx);
                }
            }
            // Goods purchase list. A pending KaiwaFlag of ModeForm + 100 means stock is full, and
            // ModeForm + 101 means there are not enough funds. Each case posts its message, clears
            // the flag so it is shown only once, and returns before anything else is drawn.
            if (ModeForm == 66)
            {
                if (KaiwaFlag == ModeForm + 100)
                {
                    AddKaiwa(g, "库存已达到上限。|升级库存可以提高储存数，先去增加销售量吧！！", ModeForm);
                    KaiwaFlag = 0;
                    return;
                }
                if (KaiwaFlag == ModeForm + 101)
                {
                    AddKaiwa(g, "资金不足", ModeForm);
                    KaiwaFlag = 0;
                    return;
                }
                // The origin is shifted to centre a 260-pixel-tall layout, and the shift stays in
                // effect for the rest of this screen.
                g.SetOrigin(0, view_.GetGameHeight() / 2 - 130);
                DrawWindow(g, 220, 182, 11, "选择商品" + (FormX + 1) + "/" + ((ListMax - 1) / 6 + 1));
                DrawBox(g, 17, 79, 224, 201);
                if ((ListMax - 1) / 6 + 1 >= 2)
                {
                    surface.GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 47, apdat_.resCom_.seb[0], 3, 16);
                    surface.GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 47, apdat_.resCom_.seb[0], 1, 18);
                }
                font.SetSize(11, true);
                g.SetFont(font);
                g.SetColor(60, 100, 200);
                g.DrawString("契合度", 138f, 64f, 4);
                g.DrawString("库存", 168f, 64f, 4);
                g.DrawString("销售额", 216f, 64f, 4);
                g.SetColor(255, 179, 207);
                g.FillRect(44f, 90 + 18 * StatusY - 1, 174f, 14f);
                g.DrawImage(imgMain, 215 + KeyAnimeT / 6 % 2, 88 + 18 * StatusY + 3, 66, 0, 16, 10);
                // The goods under the cursor, used for the memo line and the order line below.
                int selectedGoods = List[FormX * 6 + StatusY];
                for (idx = 0; idx < 6; idx++)
                {
                    if (FormX * 6 + idx < ListMax)
                    {
                        int markOffset = 0;
                        int goodsNo = List[FormX * 6 + idx];
                        // Goods already placed in one of the current artist's slots get a mark at
                        // the left of the row, and the icon moves 4 pixels right to make room for
                        // it.
                        for (int slot = 0; slot < ZyuminSlot[ZyuminIndex]; slot++)
                        {
                            if (ZyuminGoods[ZyuminIndex][slot] == List[FormX * 6 + idx])
                            {
                                g.DrawImage(imgMain, 19f, 88 + 18 * idx, 192, 76, 11, 12);
                                markOffset = 4;
                            }
                        }
                        g.DrawScaledImage(imgGoodsGraph, 26 + markOffset, (float)(94 + 18 * idx - 2 - 5), 16f, 16f, 40 * (GoodsGraph[goodsNo] % 6), 40 * (GoodsGraph[goodsNo] / 6), 40, 40);
                        g.PushMatrix(Matrix.Scale(0.7f, 0.7f, 0f, 0f));
                        int x = 26 + markOffset;
                        int y = 95 + 18 * idx + 3;
                        g.BeginLocalCoordination(ref x, ref y);
                        g.DrawImage(apdat_.resOther_.img[15], x, y, 0, 0, 9, 7);
                        apdat_.DrawNumImage(g, 23, GoodsLevel[goodsNo], x + 9, y, 0, 1);
                        if (GoodsExp[goodsNo] >= nextExpTable_[GoodsLevel[goodsNo]] && FormTime % 20 < 10 && GoodsLevel[goodsNo] != 10)
                        {
                            g.DrawImage(imgMax, x + 10, y + 1);
                        }
                        g.EndLocalCoordination();
                        g.PopMatrix();
                        // GoodsEnabled values 2 and 3 draw the name in grey. Value 2 also prints a
                        // "can be made" note in the sales column. When the cursor is on such a
                        // row, a note below explains that goods not yet on sale cannot be paired.
                        if (GoodsEnabled[goodsNo] == 2 || GoodsEnabled[goodsNo] == 3)
                        {
                            g.SetColor(160, 160, 160);
                            g.DrawString(GoodsName[goodsNo], 48f, 88 + 18 * idx + 2);
                            if (GoodsEnabled[goodsNo] == 2)
                            {
                                g.DrawString("可以制作", 216f, 88 + 18 * idx + 2, 4);
                            }
                            g.SetColor(30, 30, 30);
                            if (StatusY == idx)
                            {
                                g.DrawString("未出售的商品无法配套", view_.GetGameWidth() / 2, 206f, 2);
                            }
                        }
                        else
                        {
                            g.SetColor(30, 30, 30);
                            g.DrawString(GoodsName[goodsNo], 48f, 88 + 18 * idx + 2);
                        }
                        // Rows with value 2 skip the compatibility, stock and sales columns
                        // entirely.
                        if (GoodsEnabled[goodsNo] != 2)
                        {
                            font.SetSize(10, true);
                            g.SetFont(font);
                            g.SetColor(60, 100, 200);
                            string combiText = string.Empty;
                            // The compatibility rating appears only after the goods-slot screen
                            // has marked it as seen in GoodsCombiHidden. Until then a dash is
                            // shown.
                            if (GoodsCombiHidden[goodsNo][ZyuminSyogoIndex[ZyuminIndex]] == 1)
                            {
                                if (GoodsCombi[goodsNo][ZyuminSyogoIndex[ZyuminIndex]] == 2)
                                {
                                    combiText = "最好";
                                }
                                else if (GoodsCombi[goodsNo][ZyuminSyogoIndex[ZyuminIndex]] == 1)
                                {
                                    combiText = "好";
                                }
                                else if (GoodsCombi[goodsNo][ZyuminSyogoIndex[ZyuminIndex]] == 0)
                                {
                                    combiText = "普通";
                                }
                                else if (GoodsCombi[goodsNo][ZyuminSyogoIndex[ZyuminIndex]] == -1)
                                {
                                    combiText = "差";
                                }
                                else if (GoodsCombi[goodsNo][ZyuminSyogoIndex[ZyuminIndex]] == -2)
                                {
                                    combiText = "最差";
                                }
                            }
                            else
                            {
                                combiText = "－";
                            }
                            g.DrawString(combiText, 127f, 88 + 18 * idx + 2, 2);
                            g.SetColor(30, 30, 30);
                            font.SetSize(11, true);
                            g.SetFont(font);
                            // Stock above the GoodsJougen limit is clamped, and the clamped value
                            // is written back into GoodsZaiko, not only displayed.
                            int limit = GoodsJougen(goodsNo);
                            if (GoodsZaiko[goodsNo] >= limit)
                            {
                                GoodsZaiko[goodsNo] = limit;
                            }
                            g.DrawString(GoodsZaiko[goodsNo] + string.Empty, 168f, 88 + 18 * idx + 2, 4);
                            g.DrawString(GoodsUriage[goodsNo][1] + "万", 216f, 88 + 18 * idx + 2, 4);
                        }
                        surface.GameView.AddTouch(g, 11, 24, 88 + 18 * idx, 192, 18, 131072 | idx, TouchOption.Create(16).Margin(20, 20, 0, 0));
                    }
                    else
                    {
                        surface.GameView.AddTouch(g, 11, 24, 88 + 18 * idx, 232, 18, 131072 | idx);
                    }
                }
                font.SetSize(0, true);
                g.SetFont(font);
                g.SetColor(60, 100, 200);
                string memo = ((FormX * 6 + StatusY >= ListMax) ? string.Empty : GoodsMemo[selectedGoods]);
                g.DrawString(memo, 120f, 204f, 2);
                // The order starts at 50 units and is capped so that stock plus order does not
                // exceed the limit. ordered stays 0 here, so the cap is simply limit minus stock.
                // For example, a limit of 120 and stock of 90 give an order of 30, and stock at
                // 120 gives 0, which prints the "stock full" text.
                int ordered = 0;
                if (FormX * 6 + StatusY < ListMax)
                {
                    GoodsHatyu[selectedGoods] = 50;
                    int limit = GoodsJougen(selectedGoods);
                    if (GoodsZaiko[selectedGoods] >= limit)
                    {
                        GoodsZaiko[selectedGoods] = limit;
                    }
                    if (GoodsZaiko[selectedGoods] + ordered + GoodsHatyu[selectedGoods] >= limit)
                    {
                        GoodsHatyu[selectedGoods] = limit - (GoodsZaiko[selectedGoods] + ordered);
                    }
                    ButtonDraw(g, 33, 228, 174, 28, ButtonFlag);
                    g.SetColor(60, 100, 200);
                    if (FormX * 6 + StatusY >= ListMax)
                    {
                        g.DrawString(string.Empty, 120f, 236f, 2);
                    }
                    else if (GoodsHatyu[selectedGoods] == 0)
                    {
                        g.DrawString(LT("库存已达上限"), 120f, 236f, 2);
                    }
                    else
                    {
                        // LT receives the template and one string holding the cost from
                        // CallGoodsSeisan and the quantity, joined by a tab, in the order of the
                        // <0> and <1> markers.
                        g.DrawString(LT("用<0>万元订购<1>个", CallGoodsSeisan(selectedGoods, GoodsHatyu[selectedGoods]) + "\t" + GoodsHatyu[selectedGoods]), 120f, 236f, 2);
                    }
                    surface.GameView.AddTouch(g, 2, 53, 228, 135, 22);
                }
            }
            // Result screen after a goods level-up, driven by FormTime. The gains are rebuilt
            // every frame. The level always rises by 1. When (level - 1) is even, for example at
            // level 3, the price rises by half of GoodsRiekiDefa. Otherwise, for example at level
            // 4, the growth grid is copied into NinkiHenka and GoodsNinkiSum(2, index) gives the
            // popularity gain.
            if (ModeForm == 67)
            {
                DrawWindow(g, 220, 153, 11, "升级商品");
                DrawBox(g, 17, 94, 224, 180);
                index = List[FormX * 6 + GoodsIndex];
                g.SetColor(30, 30, 30);
                g.DrawString(GoodsName[index], 120f, 77f, 2);
                g.DrawImage(imgGoodsGraph, 30f, 111f, 40 * (GoodsGraph[index] % 6), 40 * (GoodsGraph[index] / 6), 40, 40);
                g.DrawString("Lv.", 92f, 102f);
                g.DrawString("价格", 92f, 120f);
                g.DrawString("人气", 92f, 138f);
                for (int k = 0; k < GoodsUpVal_.Length; k++)
                {
                    GoodsUpVal_[k] = 0;
                }
                GoodsUpVal_[0] = 1;
                if ((GoodsLevel[index] - 1) % 2 == 0)
                {
                    GoodsUpVal_[1] = GoodsRiekiDefa[index] / 2;
                }
                else
                {
                    for (int k = 0; k < 8; k++)
                    {
                        NinkiHenka[k % 4][k / 4] = GoodsNinkiGrowth[index][k % 4][k / 4];
                    }
                    GoodsUpVal_[2] = GoodsNinkiSum(2, index);
                }
                // frame_ climbs in steps of 2 and stops changing once it exceeds 100.
                if (frame_ <= 100)
                {
                    frame_ = (frame_ + 2) % 2147483647;
                }
                // The clip rectangle starts at y 95, and its height equals FormTime, so the
                // message near the bottom is uncovered gradually as frames pass. ClearClip removes
                // the clip before anything else is drawn.
                g.SetClip(0f, 95f, 240f, FormTime);
                g.DrawString("拓展了库存上限！！", view_.GetGameWidth() / 2, 161f, 2);
                g.ClearClip();
                int valueX = 174;
                // The gain amounts blink: they are drawn during frames 6 to 14 and again during
                // frames 21 to 40.
                if (FormTime >= 6 && FormTime <= 14 || FormTime >= 21 && FormTime <= 40)
                {
                    if (GoodsUpVal_[0] > 0)
                    {
                        DrawYen(g, valueX, 104, GoodsUpVal_[0], 2, 1, 2);
                    }
                    if (GoodsUpVal_[1] > 0)
                    {
                        DrawYen(g, valueX, 122, GoodsUpVal_[1], 6, 1, 2);
                    }
                    if (GoodsUpVal_[2] > 0)
                    {
                        DrawYen(g, valueX, 140, GoodsUpVal_[2], 2, 1, 2);
                    }
                }
                // For each stat, the old value (level, price or popularity sum) plus its gain is
                // drawn in a 12-pixel clipped row. slide = 18 - (FormTime - 40), floored at 0,
                // pushes the number below the clip until frame 40 and then raises it into place by
                // frame 58. For example, FormTime 49 gives a slide of 9. Stats with no gain are
                // drawn in place with style 0.
                int slide = 0;
                for (int k = 0; k < GoodsUpVal_.Length; k++)
                {
                    int baseValue = 0;
                    if (k == 0)
                    {
                        baseValue = GoodsLevel[index];
                    }
                    else if (k == 1)
                    {
                        baseValue = GoodsRieki[index];
                    }
                    else if (k == 2)
                    {
                        baseValue = GoodsNinkiSum(0, index);
                    }
                    g.SetClip(0f, 104 + 18 * k, 240f, 12f);
                    if (GoodsUpVal_[k] > 0)
                    {
                        slide = 18 - (FormTime - 40);
                        if (slide < 0)
                        {
                            slide = 0;
                        }
                        // While the slide is still above 18 the number lies outside the clip. The
                        // price row uses format 6 in that state and format 5 once it is moving.
                        if (slide > 18)
                        {
                            if (k == 0)
                            {
                                DrawYen(g, valueX, 104 + 18 * k + slide, GoodsUpVal_[k] + baseValue, 0, 1, 2);
                            }
                            else if (k == 1)
                            {
                                DrawYen(g, valueX, 104 + 18 * k + slide, GoodsUpVal_[k] + baseValue, 6, 1, 2);
                            }
                            else if (k == 2)
                            {
                                DrawYen(g, valueX, 104 + 18 * k + slide, GoodsUpVal_[k] + baseValue, 0, 1, 2);
                            }
                        }
                        else if (k == 0)
                        {
                            DrawYen(g, valueX, 104 + 18 * k + slide, GoodsUpVal_[k] + baseValue, 0, 1, 2);
                        }
                        else if (k == 1)
                        {
                            DrawYen(g, valueX, 104 + 18 * k + slide, GoodsUpVal_[k] + baseValue, 5, 1, 2);
                        }
                        else if (k == 2)
                        {
                            DrawYen(g, valueX, 104 + 18 * k + slide, GoodsUpVal_[k] + baseValue, 0, 1, 2);
                        }
                    }
                    else if (k == 0)
                    {
                        DrawYen(g, valueX, 104 + 18 * k, GoodsUpVal_[k] + baseValue, 0, 1, 0);
                    }
                    else if (k == 1)
                    {
                        DrawYen(g, valueX, 104 + 18 * k, GoodsUpVal_[k] + baseValue, 5, 1, 0);
                    }
                    else if (k == 2)
                    {
                        DrawYen(g, valueX, 104 + 18 * k, GoodsUpVal_[k] + baseValue, 0, 1, 0);
                    }
                }
                g.ClearClip();
                // The sound plays exactly once, at frame 80. From then on the effect animation
                // advances one frame per two ticks. From frame 86 the confirm command and touch id
                // 2 are shown.
                if (FormTime == 80)
                {
                    SoundPlay(1, 0);
                }
                if (FormTime >= 80)
                {
                    apdat_.resEffect_.seb[0].DrawFrame(g, 50f, 131f, apdat_.resEffect_.img, (FormTime - 80) / 2, -1);
                }
                if (FormTime >= 86)
                {
                    apdat_.DrawCommand(g, "了解", view_.GetGameWidth() / 2, 188f, 2, true, 12, true, this, loopCounter_);
                    surface.GameView.AddTouch(2);
                }
            }
            // Yes/no confirmation for a goods level-up, showing goodsLvUpCost. StatusX 0 or 1
            // moves the highlight 96 pixels between the two choices, whose touch ids are 131072
            // (yes) and 131073 (no).
            if (ModeForm == 68)
            {
                DrawWindow(g, 220, 153, 11, "升级商品");
                DrawBox(g, 17, 94, 224, 180);
                index = List[FormX * 6 + GoodsIndex];
                g.SetColor(30, 30, 30);
                g.DrawString(GoodsName[index], 120f, 77f, 2);
                g.DrawString("要升级商品吗？", 120f, 122f, 2);
                g.DrawString("費用：" + goodsLvUpCost + "万元", 120f, 140f, 2);
                g.SetColor(255, 179, 207);
                g.FillRect(42 + 96 * StatusX - 2, 187f, 64f, 14f);
                g.DrawImage(imgMain, 102 + 96 * StatusX - 2 + KeyAnimeT / 6 % 2, 190f, 66, 0, 16, 10);
                surface.GameView.AddTouch(g, 3, 34, 184, 72, 16, 131072);
                surface.GameView.AddTouch(g, 3, 134, 184, 72, 16, 131073);
                g.SetColor(30, 30, 30);
                g.DrawString("是", 72f, 188f, 2);
                g.DrawString("否", 168f, 188f, 2);
            }
            // Confirmation for raising a member's level. It uses the same yes/no layout and touch
            // ids as the goods confirmation.
            if (ModeForm == 85)
            {
                DrawWindow(g, 220, 153, 11, "信息");
                g.SetColor(60, 100, 200);
                g.DrawString(ZyuminName[ZyuminIndex] + " " + ZyuminAge[ZyuminIndex] + "岁", 28f, 78f);
                g.DrawImage(imgMain, 190f, 80f, 73, 84, 12, 10);
                // Only the last digit (% 10) of parameter 8 is drawn, and it is read for the entry
                // ZyuminRetirement selects at FormX.
                g.DrawImage(imgNum, 206f, 79f, 10 * (CallZyuminParaNow(ZyuminRetirement[FormX], 8) % 10), 0, 10, 11);
                DrawBox(g, 17, 94, 224, 180);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24f, 98f, 0, 0, 48, 78);
                int pose = 0;
                pose = 6 + WalkAnime[KeyAnimeT / 6 % 4];
                int blink = 0;
                if (KeyAnimeT / 2 % 21 == 0)
                {
                    blink = 3;
                }
                DrawHuman(g, 41, 134, ZyuminGraph[ZyuminIndex], pose, HumanFire[HumanIndex], blink);
                index = List[FormX * 6 + GoodsIndex];
                // The required inspiration is looked up in the LevelUp table by the current
                // artist's parameter 8. It is stored in unitLvUpCost for the input code and drawn
                // below.
                unitLvUpCost = LevelUp[CallZyuminParaNow(ZyuminIndex, 8)];
                g.SetColor(30, 30, 30);
                g.DrawString(ZyuminName[ZyuminIndex] + "要将", 85f, 110f, 1);
                g.DrawString("升级吗？", 85f, 128f, 1);
                g.SetColor(60, 100, 200);
                g.DrawString("必要的灵感", 85f, 150f, 1);
                g.DrawImage(imgMain, 180f, 148f, 80, 68, 16, 16);
                DrawYen(g, 213, 151, unitLvUpCost, 0, 1);
                g.SetColor(255, 179, 207);
                g.FillRect(42 + 96 * StatusX - 2, 187f, 64f, 14f);
                g.DrawImage(imgMain, 102 + 96 * StatusX - 2 + KeyAnimeT / 6 % 2, 190f, 66, 0, 16, 10);
                surface.GameView.AddTouch(g, 3, 34, 184, 72, 16, 131072);
                surface.GameView.AddTouch(g, 3, 134, 184, 72, 16, 131073);
                g.SetColor(30, 30, 30);
                g.DrawString("是", 72f, 188f, 2);
                g.DrawString("否", 168f, 188f, 2);
            }
            // New-song setup. The pose switches between 3 and 30 every 12 frames of FormTime.
            if (ModeForm == 4)
            {
                DrawWindow(g, 220, 170, 11, ZyuminName[ZyuminIndex] + "的新曲制作");
                DrawBox(g, 17, 93, 223, 187);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24f, 101f, 0, 0, 48, 78);
                int pose = 3 + 27 * (FormTime / 12 % 2);
                int blink = 0;
                if (KeyAnimeT / 2 % 21 == 0)
                {
                    blink = 3;
                }
                DrawHuman(g, 40, 138, ZyuminGraph[ZyuminIndex], pose, HumanFire[HumanIndex], blink);
                g.SetColor(30, 30, 30);
                if (ZyuminCDMax[ZyuminIndex] == 0)
                {
                    g.DrawString("制作出道歌曲", 120f, 74f, 2);
                }
                else
                {
                    // Concatenation runs left to right, so ZyuminCDMax + 1 is added as numbers
                    // before the text is attached. A value of 2 gives "3" in front of the label.
                    g.DrawString(ZyuminCDMax[ZyuminIndex] + 1 + "曲目新曲制作", 120f, 74f, 2);
                }
                // The edit controls appear only when StatusX is 0. There are three field rows,
                // with ids 131072 to 131074, and a bottom button with id 131075.
                if (StatusX == 0)
                {
                    g.SetColor(216, 255, 216);
                    g.FillRect(136f, 125f, 76f, 14f);
                    g.FillRect(136f, 145f, 76f, 14f);
                    g.FillRect(136f, 165f, 76f, 14f);
                    surface.GameView.AddTouch(g, 3, 136, 125, 76, 14, 131072);
                    surface.GameView.AddTouch(g, 3, 136, 145, 76, 14, 131073);
                    surface.GameView.AddTouch(g, 3, 136, 165, 76, 14, 131074);
                    surface.GameView.AddTouch(g, 3, 46, 197, 148, 14, 131075);
                    g.SetColor(255, 179, 207);
                    // Cursor rows 0 to 2 sit 20 pixels apart starting at y 125. Any higher StatusY
                    // highlights the bottom button instead.
                    if (StatusY == 0)
                    {
                        g.FillRect(136f, 130 + 20 * StatusY - 12 - 1 + 8, 76f, 14f);
                        g.DrawImage(imgMain, 210 + KeyAnimeT / 6 % 2, 130 + 20 * StatusY - 12 + 2 + 8, 66, 0, 16, 10);
                    }
                    else if (StatusY >= 1 && StatusY <= 2)
                    {
                        g.FillRect(136f, 130 + 20 * StatusY - 12 - 1 + 8, 76f, 14f);
                        g.DrawImage(imgMain, 210 + KeyAnimeT / 6 % 2, 130 + 20 * StatusY - 12 + 2 + 8, 66, 0, 16, 10);
                    }
                    else
                    {
                        g.FillRect(46f, 197f, 148f, 14f);
                        g.DrawImage(imgMain, 192 + KeyAnimeT / 6 % 2, 200f, 66, 0, 16, 10);
                    }
                    g.SetColor(60, 100, 200);
                    g.DrawString("演艺道路", 82f, 106f);
                    g.DrawString("歌曲主题", 82f, 126f);
                    g.DrawString("作词", 82f, 146f);
                    g.DrawString("作曲", 82f, 166f);
                    // A theme index of -1 means no theme is chosen and is shown in red. A level
                    // below 10 shows the beginner mark, and otherwise the level divided by 10 is
                    // shown.
                    if (HumanNewCDThemaIndex[HumanIndex] == -1)
                    {
                        g.SetColor(255, 30, 30);
                        g.DrawString("未设定", 162f, 126f, 2);
                    }
                    else
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(ThemaName[HumanNewCDThemaIndex[HumanIndex]], 162f, 126f, 2);
                        if (HumanNewCDThemaLevel[HumanIndex] < 10)
                        {
                            g.SetColor(255, 30, 30);
                            g.DrawString("初", 201f, 126f, 4);
                        }
                        else
                        {
                            g.DrawImage(imgNum, 188f, 127f, 118, 34, 12, 10);
                            DrawYen(g, 201, 127, HumanNewCDThemaLevel[HumanIndex] / 10, 0, 0);
                        }
                    }
                    g.SetColor(30, 30, 30);
                    g.DrawString(SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5], 174f, 106f, 2);
                    // The lyricist (entry 0) and composer (entry 1) come from HumanNewCDZyumin.
                    // Each head is drawn through a 16×18 clip, and the clip is then reset to the
                    // full 240×240 area before the name is written.
                    for (idx = 0; idx < 2; idx++)
                    {
                        g.SetClip(108f, 150 + 20 * idx - 17 + 8, 16f, 18f);
                        DrawHuman(g, 110, 150 + 20 * idx - 18 + 8, ZyuminGraph[HumanNewCDZyumin[HumanIndex][idx]], 3);
                        g.SetClip(0f, 0f, 240f, 240f);
                        g.SetColor(30, 30, 30);
                        g.DrawString(ZyuminName[HumanNewCDZyumin[HumanIndex][idx]] + string.Empty, 138f, (float)(150 + 20 * idx + 8 - 12));
                    }
                }
                g.SetColor(30, 30, 30);
                g.DrawString(Unit(CallNewCDHiyou()) + "万元用来制作", 120f, 198f, 2);
            }
            // Inspiration point allocation. Eight concepts sit in two columns (idx / 4) of four
            // rows (idx % 4), with a start button below them.
            if (ModeForm == 5)
            {
                DrawWindow(g, 220, 220, 0, "分配灵感");
                int blink = 0;
                if (KeyAnimeT / 2 % 21 == 0)
                {
                    blink = 3;
                }
                DrawHuman(g, 28, 29, ZyuminGraph[ZyuminIndex], 3, 0, blink);
                DrawBox(g, 17, 49, 224, 209);
                g.SetColor(216, 255, 216);
                g.FillRect(140f, 33f, 76f, 14f);
                g.SetColor(30, 30, 30);
                g.DrawString(ThemaName[HumanNewCDThemaIndex[HumanIndex]], 178f, 34f, 2);
                g.SetColor(60, 100, 200);
                g.DrawString("歌曲主题", 70f, 34f);
                g.DrawImage(imgMain, 29f, 188f, 80, 68, 16, 16);
                g.SetColor(60, 100, 200);
                g.DrawString("剩余灵感", 50f, 190f);
                // The remaining points are drawn as two digits, and the tens digit only appears
                // from 10 up. Values of 100 or more would show only their last two digits.
                if (ConceptPointNow >= 10)
                {
                    g.DrawImage(imgNum, 138f, 191f, 10 * (ConceptPointNow / 10 % 10), 0, 10, 11);
                }
                g.DrawImage(imgNum, 148f, 191f, 10 * (ConceptPointNow % 10), 0, 10, 11);
                g.DrawString("点数", 210f, 190f, 4);
                if (StatusY <= 7)
                {
                    g.SetColor(255, 179, 207);
                    g.FillRect(69 + 104 * (StatusY / 4) - 30 - 12, 108 + 32 * (StatusY % 4) - 10 - 22 + 12 - 12 - 4, 84f, 18f);
                }
                g.SetColor(60, 100, 200);
                for (idx = 0; idx < 8; idx++)
                {
                    g.DrawString(ConceptName[idx], 26 + 92 * (idx / 4), (float)(108 + 32 * (idx % 4) - 16 - 22 - 11));
                    g.DrawScaledImage(imgMain, 73f + 104f * (float)(idx / 4) - 30f, (float)(108 + 32 * (idx % 4) - 10 - 22 + 12 - 12), 52f, 10f, 131, 186, 40, 10);
                    int shake = 0;
                    if (StatusY == idx)
                    {
                        shake = KeyAnimeT / 6 % 2;
                    }
                    // Each bar has two segments: ConceptTuikaPoint first, then ConceptPoint placed
                    // right after it. Each point takes 4 source pixels and is drawn at 130%, so 5
                    // points become 20 source pixels and 26 screen pixels.
                    g.DrawScaledImage(imgMain, 73f + 104f * (float)(idx / 4) - 30f, (float)(108 + 32 * (idx % 4) - 10 - 22 + 12 - 12), 4 * ConceptTuikaPoint[idx] * 130 / 100, 10f, 131, 166, 4 * ConceptTuikaPoint[idx], 10);
                    g.DrawScaledImage(imgMain, 73f + 104f * (float)(idx / 4) - 30f + (float)(4 * ConceptTuikaPoint[idx] * 130 / 100), (float)(108 + 32 * (idx % 4) - 10 - 22 + 12 - 12), 4 * ConceptPoint[idx] * 130 / 100, 10f, 131, 176, 4 * ConceptPoint[idx], 10);
                    // Every row gets a minus arrow (type 28) and a plus arrow (type 27) that
                    // jiggle on the cursor row. The left and right columns use different touch
                    // margins and the same 131072 | idx ids.
                    if (idx < 4)
                    {
                        surface.GameView.AddTouch(g, 28, 73 + 104 * (idx / 4) - 30 - 7 - shake, 108 + 32 * (idx % 4) - 10 - 22 + 12 - 13, 0, 10, 131072 | idx, TouchOption.Create().ExtendValues(65552).Margin(25, 35, 15, 10));
                        surface.GameView.AddTouch(g, 27, 73 + 104 * (idx / 4) - 30 + 2 + shake + 54, 108 + 32 * (idx % 4) - 10 - 22 + 12 - 13, 0, 10, 131072 | idx, TouchOption.Create().ExtendValues(65554).Margin(30, 20, 15, 10));
                    }
                    else
                    {
                        surface.GameView.AddTouch(g, 28, 73 + 104 * (idx / 4) - 30 - 7 - shake, 108 + 32 * (idx % 4) - 10 - 22 + 12 - 13, 0, 10, 131072 | idx, TouchOption.Create().ExtendValues(65552).Margin(15, 35, 15, 10));
                        surface.GameView.AddTouch(g, 27, 73 + 104 * (idx / 4) - 30 + 2 + shake + 54, 108 + 32 * (idx % 4) - 10 - 22 + 12 - 13, 0, 10, 131072 | idx, TouchOption.Create().ExtendValues(65554).Margin(30, 30, 15, 10));
                    }
                }
                // StatusY values above 7 select the start button. Its id 131080 equals 131072 | 8,
                // one past the last concept row.
                if (StatusY > 7)
                {
                    g.SetColor(255, 179, 207);
                    g.FillRect(88f, 212f, 64f, 14f);
                    g.DrawImage(imgMain, 148 + KeyAnimeT / 6 % 2, 215f, 66, 0, 16, 10);
                }
                surface.GameView.AddTouch(g, 3, 88, 212, 64, 14, 131080);
                g.SetColor(30, 30, 30);
                g.DrawString("制作开始", 120f, 213f, 2);
            }
            // System menu. TSubMenuY is pulled up, and the new value is stored, so that five items
            // at 27 pixels each fit within the game height.
            if (ModeForm == 6)
            {
                string[] menuItems = new string[5] { "保存", "更改设定", "玩法", "高分", "游戏结束" };
                if (TSubMenuY + menuItems.Length * 27 > view_.GetGameHeight())
                {
                    TSubMenuY = view_.GetGameHeight() - menuItems.Length * 27;
                }
                DrawMenu(g, menuItems, TSubMenuX, TSubMenuY, StatusY);
            }
            // Help pages. There are THelpString.Length text pages plus one final about page, so
            // the counter shows HelpX + 1 out of Length + 1.
            if (ModeForm == 7)
            {
                DrawWindow(g, 180, 180, 0, "玩法" + (HelpX + 1) + "/" + (THelpString.Length + 1));
                DrawBox(g, 37, 55, 203, 202);
                surface.GameView.AddTouch(g, 1, 40 - KeyAnimeT / 4 % 3, 38, apdat_.resCom_.seb[0], 3, 16);
                surface.GameView.AddTouch(g, 1, 196 + KeyAnimeT / 4 % 3, 38, apdat_.resCom_.seb[0], 1, 18);
                g.SetColor(0, 0, 60);
                count = 0;
                int[] aboutGraphs = new int[41]
                {
                    0, 2, 3, 4, 5, 6, 7, 8, 9, 10,
                    11, 12, 13, 14, 15, 16, 17, 18, 19, 20,
                    21, 22, 23, 24, 25, 26, 27, 28, 29, 30,
                    31, 32, 33, 34, 35, 36, 38, 40, 41, 42,
                    43
                };
                // Runs only when the page has changed since the previous frame. It clears every
                // OnpuEnabled note and picks one random character graphic from aboutGraphs, which
                // then stays fixed while that page is shown.
                if (HelpaZenkaiX != HelpX)
                {
                    HelpaZenkaiX = HelpX;
                    idx = 0;
                    while (idx < OnpuEnabled.Length)
                    {
                        OnpuEnabled[idx] = 0;
                        idx++;
                    }
                    HelpaAboutGraph = aboutGraphs[Rndm(aboutGraphs.Length)];
                }
                // About page. The figures switch between two poses every 15 ticks. The conductor
                // cycles through four poses, each held for 10 frames of FormTime.
                if (HelpX == THelpString.Length)
                {
                    g.DrawString("关于本游戏", 120f, 67f, 2);
                    int conductorPose = 0;
                    posX = 56;
                    posY = 114;
                    if (KeyAnimeT / 15 % 2 == 0)
                    {
                        DrawHuman(g, posX, posY, HelpaAboutGraph, 22);
                    }
                    else
                    {
                        DrawHuman(g, posX, posY, HelpaAboutGraph, 23);
                    }
                    posX = 80;
                    posY = 110;
                    if (KeyAnimeT / 15 % 2 == 0)
                    {
                        DrawHuman(g, posX, posY, 23, 3);
                        g.DrawImage(imgMain, posX - 2, posY + 16 - 1, 131, 216, 23, 10);
                    }
                    else
                    {
                        DrawHuman(g, posX, posY, 23, 28);
                        g.DrawImage(imgMain, posX - 2, posY + 16, 131, 226, 23, 10);
                    }
                    posX = 142;
                    posY = 110;
                    if (KeyAnimeT / 15 % 2 == 0)
                    {
                        DrawHuman(g, posX, posY, 37, 19);
                    }
                    else
                    {
                        DrawHuman(g, posX, posY, 37, 29);
                    }
                    posX = 166;
                    posY = 114;
                    if (KeyAnimeT / 15 % 2 == 0)
                    {
                        DrawHuman(g, posX, posY, 1, 12);
                    }
                    else
                    {
                        DrawHuman(g, posX, posY, 1, 13);
                    }
                    if (FormTime / 10 % 4 == 0)
                    {
                        conductorPose = 22;
                    }
                    else if (FormTime / 10 % 4 == 1)
                    {
                        conductorPose = 23;
                    }
                    else if (FormTime / 10 % 4 == 2)
                    {
                        conductorPose = 12;
                    }
                    else if (FormTime / 10 % 4 == 3)
                    {
                        conductorPose = 13;
                    }
                    // A note is spawned every 10 frames. Its horizontal speed is -15 + 31 *
                    // Rndm(2), which is -15 or 16 when Rndm(2) yields 0 or 1.
                    if (FormTime % 10 == 0)
                    {
                        AddOnpu(115, 96, -15 + 31 * Rndm(2), -30, Rndm(4), 25);
                    }
                    DrawHuman(g, 111, 106, 39, conductorPose);
                    g.DrawString("百万进行曲♪", 120f, 157f, 2);
                    g.DrawString("(C)星河工作室", 120f, 175f, 2);
                }
                else
                {
                    if (THelpString.Length > HelpX)
                    {
                        // A new layout object is built every frame from manualTexts_ at HelpX.
                        // Flush is called before the layout is drawn at the end of the page.
                        textLay_ = new TextLayout();
                        textLay_.SetSize(152f, 124f);
                        textLay_.SetLineSpace(6);
                        textLay_.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        textLay_.SetText(main.AppData.manualTexts_[HelpX]);
                        textLay_.Flush();
                        // Pages whose help string contains this marker get an extra animation of
                        // three fire sprites and three characters.
                        if (THelpString[HelpX].IndexOf("出现灵气") >= 0)
                        {
                            g.DrawImage(imgFire, 64f, 72f, 0 + 33 * (KeyAnimeFire / 4 % 6), 0, 33, 50);
                            g.DrawImage(imgFire, 104f, 72f, 0 + 33 * (KeyAnimeFire / 4 % 6), 50, 33, 50);
                            g.DrawImage(imgFire, 144f, 72f, 0 + 33 * (KeyAnimeFire / 4 % 6), 100, 33, 50);
                            DrawHuman(g, 73, 88, 0, 3 + 27 * (FormTime / 12 % 2));
                            DrawHuman(g, 113, 88, 5, 3 + 27 * (FormTime / 12 % 2));
                            DrawHuman(g, 153, 88, 11, 3 + 27 * (FormTime / 12 % 2));
                        }
                    }
                    if (THelpString.Length > HelpX)
                    {
                        // Pages containing this marker get four animated characters in a row along
                        // the bottom. The text layout is drawn after them on every text page.
                        if (THelpString[HelpX].IndexOf("秘密") >= 0)
                        {
                            posX = 64;
                            posY = 158;
                            if (KeyAnimeT / 15 % 2 == 0)
                            {
                                DrawHuman(g, posX, posY, 37, 19);
                            }
                            else
                            {
                                DrawHuman(g, posX, posY, 37, 29);
                            }
                            posX = 96;
                            posY = 158;
                            if (KeyAnimeT / 15 % 2 == 0)
                            {
                                DrawHuman(g, posX, posY, 35, 19);
                            }
                            else
                            {
                                DrawHuman(g, posX, posY, 35, 29);
                            }
                            posX = 128;
                            posY = 158;
                            if (KeyAnimeT / 15 % 2 == 0)
                            {
                                DrawHuman(g, posX, posY, 24, 19);
                            }
                            else
                            {
                                DrawHuman(g, posX, posY, 24, 29);
                            }
                            posX = 160;
                            posY = 158;
                            if (KeyAnimeT / 15 % 2 == 0)
                            {
                                DrawHuman(g, posX, posY, 38, 19);
                            }
                            else
                            {
                                DrawHuman(g, posX, posY, 38, 29);
                            }
                        }
                        textLay_.Draw(g, 47f, 67f);
                    }
                }
            }
        }
    }
}
