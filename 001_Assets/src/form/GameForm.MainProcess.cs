/*
 * Advances the game by one frame. It ticks frame counters and then branches on MainMode. When
 * MainMode is 0 or 1, with no form, menu or panel open and no queued events, it steps the in-game
 * hour and handles each day change: per-day, per-4-day and per-48-day bookkeeping, the daily chart
 * ranking, customer purchases, CD sales ticks, scheduled notices, a move-and-act state machine for
 * every enabled human, and per-artist song creation, stamina and business-offer checks. MainMode 3
 * runs a live concert: audience inflow, goods stall sales, hearts, speech bubbles and the encore
 * restart. MainMode 4 runs the award announcement animation. After the mode branches it counts
 * down shared timers, calls DoEvent, queues help and bonus dialogues, and rebuilds ArtistMax,
 * LessonKeiyakuMax and the info rows from KaishaOffice; next frame's loops read those values. Many
 * one-shot notices rely on flag arrays (HelpTalk, NewsTalk, EventCall) that are set to 1 before
 * AddEvent so the same notice is not queued twice.
 */
using System;
using bririlin.common.cfg;
using bririlin.unity.math;

namespace form
{
    public partial class GameForm : MyFormBase
    {

        //===================================================================================
        //
        // メイン
        //
        //===================================================================================
        public void MainProcess(int frameCount)
        {

            //===================================================================================
            // デバッグ機能
            //===================================================================================
            if (Config.DEBUG && kiryokuDebug == 1) {
                // Debug-only refill: while Config.DEBUG is on and kiryokuDebug is 1, every entry
                // of HumanKiryokuNow is reset to its matching HumanKiryokuMax on every frame, so
                // stamina spent anywhere never shows as lower.
                for (int ka = 0; ka < HumanKiryokuNow.Length; ka++) {
                    HumanKiryokuNow[ka]=HumanKiryokuMax[ka];
                }
            }
            //===================================================================================
            
            //==========================
            // フレームの初期化
            //==========================
            if (frameCount==0)
            {
                // RunKey runs only on the first frame of a batch, where frameCount is 0. On any
                // later frameCount in the same batch, input is not polled again.
                RunKey();
            }

            //============
            // バグ潰し一時しのぎ
            //============
            if (Shikin >= 1999999999) {
                // Caps Shikin at 1,999,999,999 on every frame. That leaves about 147 million of
                // room below int.MaxValue (2,147,483,647) before an int addition to Shikin would
                // wrap negative.
                Shikin = 1999999999;
            }
            //============


            //==========================
            // 時間経過
            //==========================
            KeyAnimeT++;
            // KeyAnimeT wraps at 100000. Walk and idle animations read it as KeyAnimeT/10%2 and
            // KeyAnimeT/8%2, and 100000 divides evenly by both 20 and 16. As a result the
            // alternation keeps its phase across the wrap instead of skipping a frame.
            KeyAnimeT %= 100000;
            // FormTime, FormTime2 and FormTime3 count up without a wrap. The live scene resets
            // FormTime for the encore, winds it back by one during the landing entrance, and
            // resets it when the award is announced. FormTime3 paces that entrance, and FormTime2
            // is reset when the entrance ends.
            FormTime++;
            FormTime2++;
            FormTime3++;
            KeyAnimeFire++;
            KeyAnimeFire %= 100000;
            // SceneFukiTime counts down to 0 and stays there. ChosenTime, below, works the other
            // way: it only counts up once something has set it above 0, so 0 means inactive.
            if (SceneFukiTime>0)
            {
                SceneFukiTime--;
            }
            // OnpuAnime runs every frame, whatever MainMode is, so its animation keeps moving in
            // every scene.
            OnpuAnime();
            if (ChosenTime > 0)
            {
                ChosenTime++;
            }

            //==========================
            // オブジェクト表示演出
            //==========================
            if (MainMode <= 1)
            {
                // ObjecUpDown maps each draw-order position t to an object index. The
                // speech-bubble timer is therefore advanced for objects in draw order, and each
                // object is visited once.
                for (int t = 0; t < ObjecMax; t++)
                {
                    // A bubble's timer advances only when the object is enabled and visible, is
                    // inside the 240 by 240 view, has a running bubble and no form or menu is
                    // open. The view test lets an object count while any part of its box overlaps.
                    // Example: ObjecX = -10 and ObjecWX = 16 gives -10 + 16 = 6 >= 0, so it
                    // counts.
                    if (ObjecEnabled[ObjecUpDown[t]] == 1 && ObjecVisible[ObjecUpDown[t]] == 1 && ObjecX[ObjecUpDown[t]] + ObjecWX[ObjecUpDown[t]] >= 0 && ObjecX[ObjecUpDown[t]] < 240 && ObjecY[ObjecUpDown[t]] + ObjecWY[ObjecUpDown[t]] >= 0 && ObjecY[ObjecUpDown[t]] < 240 && ObjecFukidasiTime[ObjecUpDown[t]] > 0 && ModeForm == 0 && ModeMenu == 0)
                    {
                        ObjecFukidasiTime[ObjecUpDown[t]]++;
                        // Bubble modes 0, 2 and 3 end themselves after 50 frames by resetting the
                        // timer to 0. Bubbles in any other mode keep counting here and must be
                        // ended by other code.
                        if (ObjecFukidasiMode[ObjecUpDown[t]] == 0 && ObjecFukidasiTime[ObjecUpDown[t]] >= 50)
                        {
                            ObjecFukidasiTime[ObjecUpDown[t]] = 0;
                        }
                        if (ObjecFukidasiMode[ObjecUpDown[t]] == 2 && ObjecFukidasiTime[ObjecUpDown[t]] >= 50)
                        {
                            ObjecFukidasiTime[ObjecUpDown[t]] = 0;
                        }
                        if (ObjecFukidasiMode[ObjecUpDown[t]] == 3 && ObjecFukidasiTime[ObjecUpDown[t]] >= 50)
                        {
                            ObjecFukidasiTime[ObjecUpDown[t]] = 0;
                        }
                    }
                }
            }

            //==========================
            // 時間経過
            //==========================
            if (MainMode <= 1 && ModeForm == 0 && ModeMenu == 0 && PanelMode == 0 && TimeBarTime != 0 && TimeBarTime > 0)
            {
                // The time bar counts down only while the simulation is idle (no form, menu or
                // panel). It stops at 0, because the condition requires a positive value.
                TimeBarTime--;
            }
            // The in-game clock and everything inside this block advance only while no form, menu
            // or panel is open and EventMax is 0. Any queued event therefore pauses time, daily
            // bookkeeping, human movement and sales until it has been handled.
            if (MainMode <= 1 && ModeForm == 0 && ModeMenu == 0 && PanelMode == 0 && EventMax == 0)
            {
                // HelpTalk[12] guards a one-time catch-up. SyogoEnabled and ThemaLevel are raised
                // to the values kept in KirokuSyogoEnabled and KirokuThemaLevel. Entries already
                // above those values are left as they are, so nothing is lowered.
                if (HelpTalk[12] == 0)
                {
                    HelpTalk[12] = 1;
                    for (int t = 0; t < SyogoMax; t++)
                    {
                        if (SyogoEnabled[t] < KirokuSyogoEnabled[t])
                        {
                            SyogoEnabled[t] = KirokuSyogoEnabled[t];
                        }
                    }
                    for (int t = 0; t < ThemaMax; t++)
                    {
                        if (ThemaLevel[t] < KirokuThemaLevel[t])
                        {
                            ThemaLevel[t] = KirokuThemaLevel[t];
                        }
                    }
                }

                // The first help dialogue (event 14, variant 0) is queued the first time the idle
                // simulation runs. HelpTalk[0] is set before queuing so it is not queued again.
                if (HelpTalk[0] == 0)
                {
                    HelpTalk[0] = 1;
                    AddEvent(14, 0, 0);
                }

                // InfoTime counts down only while there is at least one info row. InfoMax is
                // rebuilt at the very end of every frame, so this test reads the count left by the
                // previous frame.
                if (InfoMax > 0 && InfoTime > 0)
                {
                    InfoTime--;
                }

                // Counts the filled artist slots, where a negative ArtistHuman value means the
                // slot is empty. One or more filled slots triggers help event 14 variant 3, once,
                // under HelpTalk[3].
                int newArtist = 0;
                for (int t = 0; t < ArtistMax; t++)
                {
                    if (ArtistHuman[t] >= 0)
                    {
                        newArtist++;
                    }
                }

                if (newArtist > 0 && HelpTalk[3] == 0)
                {
                    HelpTalk[3] = 1;
                    AddEvent(14, 3, 0);
                }

                // One frame of idle simulation is one in-game hour. A day therefore lasts
                // TimeDayWidth frames, after which the day-change block resets TimeHour to 0.
                TimeHour++;

                // Sold-out flags raised elsewhere are reported here as a message naming the goods
                // item and then cleared. Each sell-out is therefore announced only once.
                for (int i = 0; i < GoodsMax; i++)
                {
                    if (GoodsUrikireFlag[i] == 1)
                    {
                        AddMessage(GoodsName[i] + "已经出售完毕", -2);
                        GoodsUrikireFlag[i] = 0;
                    }
                }

                // Event 3 is queued in the last hour of any day where TimeDay % 12 is 11. Examples
                // are days 11, 23 and 35. This uses TimeDay directly, not the TimeDay/4 month
                // value used for seasons.
                if (TimeHour == (TimeDayWidth - 1) && TimeDay % 12 + 1 == 12)
                {
                    AddEvent(3, 0, 0);
                }
                // Day change. Everything inside runs once per in-game day, in the frame where
                // TimeHour reaches TimeDayWidth.
                if (TimeHour >= TimeDayWidth)
                {
                    TimeHour = 0;
                    TimeDay++;
                    // notHttyuZiki is a countdown in days. -1 means idle. It is decremented while
                    // it is 0 or more, so after reaching 0 it drops to -1 on the next day change.
                    if (notHttyuZiki >= 0) {
                        notHttyuZiki--;
                    }

                    // HanbaiTime 1 marks a release waiting for its first day. On this day change
                    // it becomes 2 (selling), a bubble is shown and a release message is queued.
                    // If this is the artist's first CD (ZyuminCDMax is 1), three business-offer
                    // waits are also primed to 3, 6 and 8 days.
                    for (int t = 0; t < HanbaiHuman.Length; t++)
                    {
                        if (HanbaiHuman[t] >= 0)
                        {
                            if (HanbaiTime[t] == 1)
                            {
                                if (ZyuminCDMax[HumanZyumin[HanbaiHuman[t]]] == 1)
                                {
                                    HumanEigyoWait[HanbaiHuman[t]][EigyoPointIndex[7]] = 3;
                                    HumanEigyoWait[HanbaiHuman[t]][EigyoPointIndex[8]] = 6;
                                    HumanEigyoWait[HanbaiHuman[t]][EigyoPointIndex[9]] = 8;
                                }
                                CallFuki(0, 9, 75, 0, HumanObjec[HanbaiHuman[t]]);

                                AddMessage(HumanCDName[HanbaiHuman[t]][0] + " 发售", ZyuminGraph[HumanZyumin[HanbaiHuman[t]]]);

                                HanbaiTime[t] = 2;

                            }
                            // Slots with HanbaiTime 0 to 2 shift their sales history and rank
                            // history one place toward older entries. The oldest value is dropped
                            // and slot 0 is cleared for the new day. Example with length 5:
                            // [a,b,c,d,e] becomes [0,a,b,c,d]. After the shift, entry 1 holds
                            // yesterday's rank. The row length comes from HanbaiWeekly[0], so all
                            // rows are taken to have the same length.
                            if (HanbaiTime[t] <= 2)
                            {
                                // The copy runs from the newest position backward. Each value is
                                // moved before the position it came from is overwritten, so
                                // nothing is lost in the shift.
                                for (int z = 0; z < (HanbaiWeekly[0].Length - 1); z++)
                                {
                                    HanbaiWeekly[t][HanbaiWeekly[t].Length - z - 1] = HanbaiWeekly[t][HanbaiWeekly[t].Length - z - 2];
                                    HanbaiChart[t][HanbaiWeekly[t].Length - z - 1] = HanbaiChart[t][HanbaiWeekly[t].Length - z - 2];
                                }
                                HanbaiWeekly[t][0] = 0;
                                HanbaiChart[t][0] = 0;
                            }
                        }
                    }
                    // Index 2 of the third dimension of SyusiList, and entry 0 of
                    // GoodsMatomeKingaku and GoodsMatomeHanbai, are the per-day totals, so they
                    // are cleared on every day change. Wider totals are cleared only when the day
                    // number is a multiple of 4 or 48, further down.
                    for (int i = 0; i < SyusiList.Length; i++)
                    {
                        SyusiList[i][0][2] = 0;
                        SyusiList[i][1][2] = 0;
                    }
                    GoodsMatomeKingaku[0] = 0;
                    GoodsMatomeHanbai[0] = 0;

                    // A month is 4 days and a year is 12 months (48 days). Example: TimeDay 20
                    // gives 20/4 = 5, 5 % 12 = 5, plus 1 = month 6, which is GameSeason 1. Months
                    // 12, 1 and 2 give 3, months 3 to 5 give 0, and months 9 to 11 give 2.
                    int season = TimeDay / 4 % 12 + 1;
                    if (season <= 2 || season >= 12)
                    {
                        GameSeason = 3;
                    }
                    else if (season >= 3 && season <= 5)
                    {
                        GameSeason = 0;
                    }
                    else if (season >= 6 && season <= 8)
                    {
                        GameSeason = 1;
                    }
                    else if (season >= 9 && season <= 11)
                    {
                        GameSeason = 2;
                    }

                    // Start of each 4-day month. It requests an autosave, clears the monthly
                    // totals (SyusiList index 1 and GoodsMatome entry 1), clears monthly goods
                    // sales and revenue, and, while BonusEventFlag is 1, queues the monthly bonus
                    // event 24.
                    if (TimeDay % 4 == 0)
                    {
                        autoSave_ = true;

                        for (int t = 0; t < SyusiList.Length; t++)
                        {
                            SyusiList[t][0][1] = 0;
                            SyusiList[t][1][1] = 0;
                        }
                        for (int t = 0; t < GoodsMax; t++)
                        {
                            GoodsHanbai[t][0] = 0;
                            GoodsUriage[t][0] = 0;
                        }
                        GoodsMatomeKingaku[1] = 0;
                        GoodsMatomeHanbai[1] = 0;

                        if (BonusEventFlag == 1) {
                            AddEvent(24, 0, 0);
                        }

                        // Each enabled human with a Zyumin gains one month of membership and loses
                        // HumanYarukiNow by an amount that grows with tenure: 1 for months 1 to 4,
                        // 2 up to 12, 3 up to 60, and 4 after that. Example: month 13 costs 3. The
                        // per-human loop further down clamps the result to 0 through 100.
                        for (int t = 0; t < HumanMax; t++)
                        {
                            if (HumanZyumin[t] >= 0 && HumanEnabled[t] > 0)
                            {
                                ZyuminSyozokuMonth[HumanZyumin[t]]++;

                                if (ZyuminSyozokuMonth[HumanZyumin[t]] <= 4)
                                {
                                    HumanYarukiNow[t]--;
                                }
                                else if (ZyuminSyozokuMonth[HumanZyumin[t]] <= 12)
                                {
                                    HumanYarukiNow[t] -= 2;
                                }
                                else if (ZyuminSyozokuMonth[HumanZyumin[t]] <= 60)
                                {
                                    HumanYarukiNow[t] -= 3;
                                }
                                else
                                {
                                    HumanYarukiNow[t] -= 4;
                                }
                            }
                        }

                        // GoodsMonthHanbai keeps 12 monthly values per goods type, and
                        // GoodsMonthHanbaiSave mirrors them in one flat array with a stride of 12.
                        // The loop runs from index 10 down to 0 so each value moves to the next
                        // slot before it is overwritten, and the value in slot 11 is discarded.
                        // The finished month's total from GoodsMonthHanbai_ then goes into slot 0,
                        // and the accumulator is cleared.
                        for (int type = 0; type < GoodsMax; type++)
                        {
                            for (int i = 10; i >= 0; i--)
                            {
                                GoodsMonthHanbaiSave[type * 12 + (i + 1)] = GoodsMonthHanbaiSave[type * 12 + i];
                                GoodsMonthHanbai[type][i + 1] = GoodsMonthHanbai[type][i];
                            }
                            GoodsMonthHanbaiSave[type * 12] = GoodsMonthHanbai_[type];
                            GoodsMonthHanbai[type][0] = GoodsMonthHanbai_[type];
                            GoodsMonthHanbai_[type] = 0;
                        }
                    }

                    // Sold-out watch, active only while notHttyuFlag2 is 0, so it stops once the
                    // warning has been shown. It checks the goods slots of each artist up to
                    // ArtistVal(); index 0 is skipped when ArtistVal2() is 3. Empty slots hold -1
                    // and are skipped. Any goods item with no stock sets soldOut.
                    if (TimeDay % 1 == 0 && notHttyuFlag2 == 0) {
                        int soldOut = 0;
                        for (int i = 0; i < ArtistVal(); i++)
                        {
                            if (ArtistVal2() == 3 && i == 0)
                            {
                                continue;
                            }
                            // ZyuminIndex is a form-wide field. This loop leaves it pointing at
                            // the last artist's Zyumin, and later readers in the same method (the
                            // live goods stall and the lip-sync dialogues) will see that value.
                            ZyuminIndex = HumanZyumin[ArtistHuman[i]];
                            for (int j = 0; j < ZyuminSlot[ZyuminIndex]; j++)
                            {
                                int goodsId = ZyuminGoods[ZyuminIndex][j];

                                if (goodsId == -1) {
                                    continue;
                                }

                                if (GoodsZaiko[ZyuminGoods[ZyuminIndex][j]] <= 0)
                                {
                                    soldOut = 1;
                                }
                            }
                        }

                        // When something is sold out and no countdown is running, a 24-day
                        // countdown starts. When nothing is sold out, notHttyuFlag is set to 1 and
                        // the countdown is cancelled. Trace: the countdown is set to 24 on day D.
                        // If stock stays empty, it reaches 0 on day D+24, notHttyuFlag drops to 0,
                        // and the warning dialogue below is shown once.
                        if (soldOut == 1 && notHttyuZiki == -1) {
                            notHttyuZiki = 24;
                        } else if (soldOut == 0) {
                            notHttyuFlag = 1;
                            notHttyuZiki = -1;
                        }
                    }
                    if (notHttyuZiki == 0) {
                        notHttyuFlag = 0;
                    }
                    // The warning is shown once because notHttyuFlag2 is set to 1 first. That also
                    // switches off the sold-out watch above for good.
                    if (notHttyuFlag == 0 && notHttyuFlag2 == 0) {
                        notHttyuFlag2 = 1;
                        AddKaiwa("成套的商品还没有订购，依然是售罄的状态。/这会影响销售额，资金富裕时可以考虑订购一些吧。", ModeForm);
                    }

                    // Every 96 days (two 48-day years), news 7 is queued, but only the first time,
                    // because NewsTalk[7] is set.
                    if (TimeDay % 96 == 0 && NewsTalk[7] == 0)
                    {
                        NewsTalk[7] = 1;
                        AddEvent(21, 7, 0);
                    }

                    // Counts records whose RecordZyusyoMax is above 0. The else-if chain queues at
                    // most one news item per day, and the lower threshold is tested first.
                    // Example: with 10 qualifying records and no flags set, news 26 fires on the
                    // first day, 27 on the next and 28 on the one after.
                    int recordRank = 0;
                    for (int i = 0; i < RecordMax; i++)
                    {
                        if (RecordZyusyoMax[i] > 0)
                        {
                            recordRank++;
                        }
                    }
                    if (recordRank >= 3 && NewsTalk[26] == 0)
                    {
                        NewsTalk[26] = 1;
                        AddEvent(21, 26, 0);
                    }
                    else if (recordRank >= 5 && NewsTalk[27] == 0)
                    {
                        NewsTalk[27] = 1;
                        AddEvent(21, 27, 0);
                    }
                    else if (recordRank >= 10 && NewsTalk[28] == 0)
                    {
                        NewsTalk[28] = 1;
                        AddEvent(21, 28, 0);
                    }

                    // News 25 fires once, the first day any UnitZyumin entry for the shared
                    // HumanIndex is 0 or more. Negative entries count as empty.
                    if (NewsTalk[25] == 0)
                    {
                        bool e = false;
                        for (int ichiran = 0; ichiran < UnitZyumin[HumanIndex].Length; ichiran++)
                        {
                            if (UnitZyumin[HumanIndex][ichiran] >= 0)
                            {
                                e = true;
                            }

                        }
                        if (e)
                        {
                            NewsTalk[25] = 1;
                            AddEvent(21, 25, 0);
                        }
                    }

                    // Start of each 48-day year. It clears the yearly totals (SyusiList index 0,
                    // GoodsMatome entry 2 and goods sales entry 1). For each enabled human it
                    // increases ZyuminAge, clears HumanYearUriage and adds the year's popularity
                    // to HumanKakoNinki.
                    if (TimeDay % 48 == 0)
                    {
                        GoodsMatomeKingaku[2] = 0;
                        GoodsMatomeHanbai[2] = 0;
                        for (int t = 0; t < HumanMax; t++)
                        {
                            if (HumanZyumin[t] >= 0 && HumanEnabled[t] > 0)
                            {
                                ZyuminAge[HumanZyumin[t]]++;

                                HumanYearUriage[t] = 0;

                                // The 8 popularity values form a 4 by 2 grid: j % 4 selects the
                                // row and j / 4 the column. So j = 0 to 3 cover column 0 and j = 4
                                // to 7 cover column 1. The same sum is used for customer purchases
                                // and CD sales.
                                for (int i = 0; i < 8; i++)
                                {
                                    HumanKakoNinki[t] += ZyuminNinki[HumanZyumin[t]][i % 4][i / 4];
                                }
                            }
                        }
                        for (int i = 0; i < SyusiList.Length; i++)
                        {
                            SyusiList[i][0][0] = 0;
                            SyusiList[i][1][0] = 0;
                        }
                        for (int t = 0; t < ZyuminMax; t++)
                        {
                            if (ZyuminEnabled[t] > 0)
                            {
                                ZyuminLiveYearAll[t] = 0;
                            }
                        }
                        for (int i = 0; i < GoodsMax; i++)
                        {
                            GoodsHanbai[i][1] = 0;
                            GoodsUriage[i][1] = 0;
                        }
                    }

                    // Once the current year (TimeDay/48 + 1) is past GameEndYear, the end event 15
                    // is queued once under EventCall[13]. Example: with GameEndYear 10, day 480 is
                    // year 11, so it fires.
                    if (GameEndYear < TimeDay / 48 + 1 && EventCall[13] == 0)
                    {
                        EventCall[13] = 1;
                        AddEvent(15, 0, 0);
                    }

                }

                //==========================
                // CD売上計算
                //==========================
                if (TimeHour == TimeDayWidth - 1)
                {
                    TListMax = 0;

                    for (int i = 0; i < HanbaiHuman.Length; i++)
                    {
                        if (HanbaiHuman[i] >= 0 && HanbaiTime[i] <= 2 && HanbaiWeekly[i][0] > 0)
                        {
                            TList[TListMax++] = i;
                        }
                    }
                    // Insertion sort, highest sales first. The inner loop stops at the first pair
                    // already in order. Because the swap needs strictly greater sales, equal sales
                    // keep their slot order.
                    for (int sortI = 0; sortI < TListMax; sortI++)
                    {
                        for (int sortJ = sortI; sortJ > 0; sortJ--)
                        {
                            if (HanbaiWeekly[TList[sortJ]][0] > HanbaiWeekly[TList[sortJ - 1]][0])
                            {
                                int Temp = (int)TList[sortJ - 1];
                                TList[sortJ - 1] = TList[sortJ];
                                TList[sortJ] = (short)Temp;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // Converts today's sales into a chart position with a piecewise linear table,
                    // where more sales give a smaller number. Sales of 2,500 or less keep 101, one
                    // past the table's top value of 100. Example: 20,000 sales gives 75 - (5000 ×
                    // 12 / 15000) = 75 - 4 = 71. Above 400,000 sales the position is 1.
                    int lastValue = 0;
                    for (int i = 0; i < TListMax; i++)
                    {
                        int Temp = HanbaiWeekly[TList[i]][0];
                        int c = 101;

                        if (Temp <= 2500)
                        {
                        }
                        else if (Temp <= 15000)
                        {
                            c = 100 - (Temp - 2500) * 25 / 12500;
                        }
                        else if (Temp <= 30000)
                        {
                            c = 75 - (Temp - 15000) * 12 / 15000;
                        }
                        else if (Temp <= 40000)
                        {
                            c = 63 - (Temp - 30000) * 13 / 10000;
                        }
                        else if (Temp <= 60000)
                        {
                            c = 50 - (Temp - 40000) * 20 / 20000;
                        }
                        else if (Temp <= 80000)
                        {
                            c = 30 - (Temp - 60000) * 10 / 20000;
                        }
                        else if (Temp <= 100000)
                        {
                            c = 20 - (Temp - 80000) * 10 / 20000;
                        }
                        else if (Temp <= 150000)
                        {
                            c = 10 - (Temp - 100000) * 7 / 50000;
                        }
                        else if (Temp <= 300000)
                        {
                            c = 4 - (Temp - 150000) * 2 / 150000;
                        }
                        else if (Temp <= 400000)
                        {
                            c = 2;
                        }
                        else
                        {
                            c = 1;
                        }

                        //同順位は後者が繰り下げ
                        if (c <= lastValue)
                        {
                            c = lastValue + 1;
                            if (c > 100)
                            {
                                c = 101;
                            }
                        }
                        lastValue = c;

                        // Today's position goes into entry 0. After the next day change it moves
                        // to entry 1, where bubbles and business offers read it.
                        HanbaiChart[TList[i]][0] = c;

                        // Best-ever position for the Zyumin and for the human's CD: a smaller
                        // number is better, and 0 means no position yet. The largest value, 101,
                        // fits the sbyte cast of ZyuminTopRank.
                        if (HanbaiChart[TList[i]][0] < ZyuminTopRank[HumanZyumin[HanbaiHuman[TList[i]]]] || ZyuminTopRank[HumanZyumin[HanbaiHuman[TList[i]]]] == 0)
                        {
                            ZyuminTopRank[HumanZyumin[HanbaiHuman[TList[i]]]] = (sbyte)HanbaiChart[TList[i]][0];
                        }
                        if (HanbaiChart[TList[i]][0] < HumanCDTopChart[HanbaiHuman[TList[i]]][0] || HumanCDTopChart[HanbaiHuman[TList[i]]][0] == 0)
                        {
                            HumanCDTopChart[HanbaiHuman[TList[i]]][0] = HanbaiChart[TList[i]][0];
                        }
                        // On the release day itself (TimeDay equals the human's CD day), event 11
                        // is queued with the sales slot index.
                        if (TimeDay - HumanCDDay[HanbaiHuman[TList[i]]][0] == 0)
                        {
                            AddEvent(11, TList[i], 0);
                        }
                    }
                }

                //==========================
                // 指名客
                //==========================
                if (TimeHour % (TimeDayWidth / 10) == 0)
                {
                    for (int i = 0; i < ArtistMax; i++)
                    {
                        if (ArtistHuman[i] >= 0)
                        {
                            int ninkiValue = 0;
                            for (int j = 0; j < 8; j++)
                            {
                                ninkiValue += ZyuminNinki[HumanZyumin[ArtistHuman[i]]][j % 4][j / 4];
                            }
                            for (int j = 0; j < GoodsMax; j++)
                            {
                                // A candidate goods item must have GoodsEnabled 4, be in stock,
                                // have an id below 22, and pass a roll of Rndm(100) against
                                // GoodsProb[j].
                                if (GoodsEnabled[j] == 4 && GoodsZaiko[j] > 0 && Rndm(100) < GoodsProb[j] && j < 22)
                                {
                                    int goodsNum = 0;
                                    // The artist's total popularity must be more than ten times
                                    // GoodsHiyou. The smaller the surplus, the larger the divisor
                                    // in Rndm(buyOdds), so a purchase is less likely. Example:
                                    // popularity 500 against GoodsHiyou 20 gives a surplus of 300,
                                    // so buyOdds is 10.
                                    if (ninkiValue > GoodsHiyou[j] * 10)
                                    {
                                        int sa = 0;
                                        int buyOdds = 0;
                                        sa = ninkiValue - GoodsHiyou[j] * 10;
                                        if (sa < 100)
                                        {
                                            buyOdds = 12;
                                        }
                                        else if (sa < 400)
                                        {
                                            buyOdds = 10;
                                        }
                                        else if (sa < 800)
                                        {
                                            buyOdds = 9;
                                        }
                                        else
                                        {
                                            buyOdds = 8;
                                        }
                                        if (Rndm(buyOdds) == 0)
                                        {
                                            goodsNum = Rndm(3);
                                            if (Rndm(4) == 0)
                                            {
                                                goodsNum += 1 + Rndm(3);

                                            }
                                        }
                                    }

                                    // GoodsBuy is called for every candidate that passed the gate,
                                    // including ones whose quantity stayed 0 because the
                                    // popularity or odds tests failed.
                                    GoodsBuy(j, goodsNum, 1);
                                }
                            }
                        }
                    }
                }


                //==========================
                // 新曲の発売導入
                //==========================
                if (TimeHour % (TimeDayWidth / TimeWeekHanbai) == 0)
                {
                    for (int t = 0; t < HanbaiHuman.Length; t++)
                    {
                        if (HanbaiHuman[t] >= 0 && HanbaiTime[t] == 2)
                        {
                            // Units sold this tick come from long-term popularity with its square
                            // term, the bonus, the peak popularity, the label's popularity
                            // percentage and a popularity multiplier. Example: ninkiLong 100,
                            // bonus 0, NinkiMax 200, recordNinki 100 and Ninki2 500 give 100×10 +
                            // 1000 + 20 = 2020, then ×200/100 = 4040, then ×100/100 = 4040, then
                            // ×141/100 = 5696.
                            int Uriage = 0;
                            int ninkiLong = HanbaiNinkiLong[t];
                            if (ninkiLong < 1)
                            {
                                ninkiLong = 1;
                            }
                            Uriage = ninkiLong + HanbaiBonus[t] * 2;
                            Uriage *= 10;
                            Uriage += ninkiLong * ninkiLong / 10;

                            Uriage += HanbaiNinkiMax[t] / 10;
                            Uriage = Uriage * HanbaiNinkiMax[t] / 100;

                            int recordNinki = RecordNinki[HumanRecord[HanbaiHuman[t]]];
                            Uriage = Uriage * recordNinki / 100;

                            int Ninki2 = 0;
                            for (int j = 0; j < 8; j++)
                            {
                                Ninki2 += ZyuminNinki[HumanZyumin[HanbaiHuman[t]]][j % 4][j / 4];
                            }
                            int Kingaku2 = 0;
                            // Kingaku2 is a percentage multiplier from the artist's total
                            // popularity. It runs from 100 at 0 up through 270 at 5,000,
                            // continuing after that. Example: 500 gives 120 + 200×75/700 = 141.
                            if (Ninki2 < 300)
                            {
                                Kingaku2 = 100 + Ninki2 * 20 / 300;
                            }
                            else if (Ninki2 < 1000)
                            {
                                Kingaku2 = 120 + (Ninki2 - 300) * 75 / 700;
                            }
                            else if (Ninki2 < 2000)
                            {
                                Kingaku2 = 140 + (Ninki2 - 1000) * 75 / 1000;
                            }
                            else if (Ninki2 < 3000)
                            {
                                Kingaku2 = 180 + (Ninki2 - 2000) * 50 / 1000;
                            }
                            else if (Ninki2 < 5000)
                            {
                                Kingaku2 = 230 + (Ninki2 - 3000) * 75 / 2000;
                            }
                            else
                            {
                                Kingaku2 = 270 + (Ninki2 - 5000) * 75 / 5000;
                            }
                            Uriage = Uriage * Kingaku2 / 100;

                            // Once remaining sale life HanbaiLong falls below 25, sales are
                            // divided by 25 - HanbaiLong. At 24 the divisor is 1, at 20 it is 5,
                            // and at 0 it is 25. Because HanbaiLong only decreases while positive,
                            // the divisor never exceeds 25.
                            if (HanbaiLong[t] < 25)
                            {
                                Uriage /= 25 - HanbaiLong[t];
                            }

                            // Each tick sells at least one unit, and HanbaiBonus decays by one per
                            // tick until it reaches 0.
                            if (Uriage < 1)
                            {
                                Uriage = 1;
                            }

                            if (HanbaiBonus[t] > 0)
                            {
                                HanbaiBonus[t]--;
                            }

                            HumanCDUriage[HanbaiHuman[t]][0] += Uriage;
                            HumanYearUriage[HanbaiHuman[t]] += Uriage;

                            ZyuminCDAllHanbai[HumanZyumin[HanbaiHuman[t]]] += Uriage;

                            // RoyalMedia1 is cleared when the running CD total is still 0 or below
                            // before this tick's units are added. RoyalCDMoney is then recomputed
                            // from the whole total with a three-band rate. Example: 500,000 gives
                            // 4500 + 200,000×10/1000 = 6500. The bands meet at 4,500 and 11,500,
                            // so the amount has no jumps.
                            if (RoyalCDMax <= 0)
                            {
                                RoyalMedia1 = 0;
                            }
                            RoyalCDMax += Uriage;

                            if (RoyalCDMax <= 300000)
                            {
                                RoyalCDMoney = RoyalCDMax * 15 / 1000;
                            }
                            else if (RoyalCDMax <= 1000000)
                            {
                                RoyalCDMoney = 4500 + (RoyalCDMax - 300000) * 10 / 1000;
                            }
                            else
                            {
                                RoyalCDMoney = 11500 + (RoyalCDMax - 1000000) * 4 / 1000;
                            }

                            // Units go into today's sales entry, which the last-hour chart ranking
                            // reads.
                            HanbaiWeekly[t][0] += Uriage;
                            // Long-term popularity drops by one per tick unless Rndm(42) returns
                            // 0. It is then raised back to at least 10, so every later tick starts
                            // from 10 or more.
                            if (HanbaiNinkiLong[t] > 0)
                            {
                                if (Rndm(42) == 0)
                                {

                                }
                                else
                                {
                                    HanbaiNinkiLong[t]--;
                                }
                            }
                            if (HanbaiNinkiLong[t] < 10)
                            {
                                HanbaiNinkiLong[t] = 10;
                            }

                            // Remaining sale life drops once per tick. When it reaches 0 the sale
                            // ends: a bubble and a message are shown, and HanbaiTime becomes 3,
                            // which takes the slot out of the history shift and ranking. For human
                            // 0 or 1 the matching karaoke flag and RoyalMedia counter are also
                            // reset.
                            if (HanbaiLong[t] > 0)
                            {
                                HanbaiLong[t]--;
                                if (HanbaiLong[t] <= 0)
                                {
                                    CallFuki(0, 14, 75, 0, HumanObjec[HanbaiHuman[t]]);

                                    AddMessage(HumanCDName[HanbaiHuman[t]][0] + "的销售结束", ZyuminGraph[HumanZyumin[HanbaiHuman[t]]]);

                                    HanbaiTime[t] = 3;

                                    if (HanbaiHuman[t] == 0)
                                    {
                                        KaraokeNinkiFlag1 = 0;
                                        RoyalMedia1 = 0;
                                    }
                                    else if (HanbaiHuman[t] == 1)
                                    {
                                        KaraokeNinkiFlag2 = 0;
                                        RoyalMedia2 = 0;
                                    }
                                }
                            }

                            // Company-wide CD milestones at 50k, 100k, 300k, 500k, 1M, 3M, 5M,
                            // 10M, 20M and 50M units. Each fires once under its own EventCall
                            // entry. Because the checks are separate ifs, one large tick can queue
                            // several in the same frame.
                            if (EventCall[1] == 0 && HumanCDUriage[HanbaiHuman[t]][0] >= 50000)
                            {
                                EventCall[1] = 1;
                                AddEvent(17, HanbaiHuman[t], 1);
                            }
                            if (EventCall[2] == 0 && HumanCDUriage[HanbaiHuman[t]][0] >= 100000)
                            {
                                EventCall[2] = 1;
                                AddEvent(17, HanbaiHuman[t], 2);
                            }
                            if (EventCall[3] == 0 && HumanCDUriage[HanbaiHuman[t]][0] >= 300000)
                            {
                                EventCall[3] = 1;
                                AddEvent(17, HanbaiHuman[t], 3);
                            }
                            if (EventCall[4] == 0 && HumanCDUriage[HanbaiHuman[t]][0] >= 500000)
                            {
                                // Before milestones 4, 5 and 7 are queued, the shared ZyuminIndex
                                // is pointed at this human's Zyumin. A negative human index is
                                // logged instead.
                                if (HanbaiHuman[t] >= 0)
                                {
                                    ZyuminIndex = HumanZyumin[HanbaiHuman[t]];
                                }
                                else
                                {
                                    LogD("HanbaiHuman[t]の値が-1 修正が必要");
                                }
                                EventCall[4] = 1;
                                AddEvent(17, HanbaiHuman[t], 4);
                            }
                            if (EventCall[5] == 0 && HumanCDUriage[HanbaiHuman[t]][0] >= 1000000)
                            {
                                if (HanbaiHuman[t] >= 0)
                                {
                                    ZyuminIndex = HumanZyumin[HanbaiHuman[t]];
                                }
                                else
                                {
                                    LogD("HanbaiHuman[t]の値が-1 修正が必要");
                                }
                                EventCall[5] = 1;
                                AddEvent(17, HanbaiHuman[t], 5);
                            }
                            if (EventCall[6] == 0 && HumanCDUriage[HanbaiHuman[t]][0] >= 3000000)
                            {
                                EventCall[6] = 1;
                                AddEvent(17, HanbaiHuman[t], 6);
                            }
                            if (EventCall[7] == 0 && HumanCDUriage[HanbaiHuman[t]][0] >= 5000000)
                            {
                                if (HanbaiHuman[t] >= 0)
                                {
                                    ZyuminIndex = HumanZyumin[HanbaiHuman[t]];
                                }
                                else
                                {
                                    LogD("HanbaiHuman[t]の値が-1 修正が必要");
                                }
                                EventCall[7] = 1;
                                AddEvent(17, HanbaiHuman[t], 7);
                            }
                            if (EventCall[8] == 0 && HumanCDUriage[HanbaiHuman[t]][0] >= 10000000)
                            {
                                EventCall[8] = 1;
                                AddEvent(17, HanbaiHuman[t], 8);
                            }
                            if (EventCall[9] == 0 && HumanCDUriage[HanbaiHuman[t]][0] >= 20000000)
                            {
                                EventCall[9] = 1;
                                AddEvent(17, HanbaiHuman[t], 9);
                            }
                            if (EventCall[10] == 0 && HumanCDUriage[HanbaiHuman[t]][0] >= 50000000)
                            {
                                EventCall[10] = 1;
                                AddEvent(17, HanbaiHuman[t], 10);
                            }


                            //==========================
                            // アーティスト最高記録管理
                            //==========================
                            int bestMax = 0;
                            // The company top-ten table is read as filled from entry 0 up to the
                            // first entry whose project is -1. bestNum collects those entry
                            // indices and is then sorted by units, highest first, with the same
                            // insertion sort as the chart.
                            int[] bestNum = new int[10];


                            for (int j = 0; j < 10; j++)
                            {
                                if (KaishaBestProject[j] == -1)
                                {
                                    break;
                                }
                                bestNum[bestMax++] = j;
                            }
                            for (int sortI = 0; sortI < bestMax; sortI++)
                            {
                                for (int sortJ = sortI; sortJ > 0; sortJ--)
                                {
                                    if (KaishaBestHonsu[bestNum[sortJ]] > KaishaBestHonsu[bestNum[sortJ - 1]])
                                    {
                                        int Temp = (int)bestNum[sortJ - 1];
                                        bestNum[sortJ - 1] = bestNum[sortJ];
                                        bestNum[sortJ] = Temp;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // With an empty table, this CD goes into entry 0.
                            if (bestMax == 0) {
                                KaishaBestCDName[0] = HumanCDName[HanbaiHuman[t]][0];
                                KaishaBestZyuminName[0] = ZyuminName[HumanZyumin[HanbaiHuman[t]]];
                                KaishaBestHonsu[0] = HumanCDUriage[HanbaiHuman[t]][0];
                                KaishaBestProject[0] = HanbaiProject[t];
                            } else {
                                // If an entry already holds this CD's project, that entry is
                                // updated with the cumulative units (with duplicates, the last
                                // match wins). Otherwise a free entry is used. When all 10 are
                                // taken, bestNum[9], the entry with the fewest units, is
                                // overwritten.
                                int sameindex = -1;
                                for (int j = 0; j < bestMax; j++)
                                {
                                    if (KaishaBestProject[bestNum[j]]==HanbaiProject[t])
                                    {
                                        sameindex=bestNum[j];
                                    }
                                }
                                if (sameindex==-1)
                                {
                                    if (bestMax >= 10)
                                    {
                                        sameindex=bestNum[9];
                                    }
                                    else
                                    {
                                        sameindex=bestMax;
                                    }
                                }

                                KaishaBestCDName[sameindex] = HumanCDName[HanbaiHuman[t]][0];
                                KaishaBestZyuminName[sameindex] = ZyuminName[HumanZyumin[HanbaiHuman[t]]];
                                KaishaBestHonsu[sameindex] = HumanCDUriage[HanbaiHuman[t]][0];
                                KaishaBestProject[sameindex] = HanbaiProject[t];
                            }
                            

                            // A new company record is always stored. The message is shown only the
                            // first time for this slot and only when KaishaProjectMax is above 1.
                            // Setting HanbaiEvent[t][1] here as well stops the artist-record
                            // message below from also appearing for the same record.
                            if (KaishaBestCD < HumanCDUriage[HanbaiHuman[t]][0])
                            {
                                KaishaBestCD = HumanCDUriage[HanbaiHuman[t]][0];
                                if (HanbaiEvent[t][0] == 0)
                                {
                                    HanbaiEvent[t][0] = 1;
                                    HanbaiEvent[t][1] = 1;
                                    if (KaishaProjectMax > 1) AddMessage("事务所最高出售数量已更新", ZyuminGraph[HumanZyumin[HanbaiHuman[t]]]);
                                }
                            }
                            if (HumanCDMax[HanbaiHuman[t]] < HumanCDUriage[HanbaiHuman[t]][0])
                            {
                                HumanCDMax[HanbaiHuman[t]] = HumanCDUriage[HanbaiHuman[t]][0];
                                if (HanbaiEvent[t][1] == 0)
                                {
                                    HanbaiEvent[t][1] = 1;
                                    if (KaishaProjectMax > 1) AddMessage(ZyuminName[HumanZyumin[HanbaiHuman[t]]] + "的贩卖数量更新", ZyuminGraph[HumanZyumin[HanbaiHuman[t]]]);
                                }
                            }
                            // KirokuSuzi[0] keeps the highest cumulative units of any CD together
                            // with its name. KirokuTouroku[0] is reset to 0 whenever the record
                            // changes.
                            if (KirokuSuzi[0] < HumanCDUriage[HanbaiHuman[t]][0])
                            {
                                KirokuName[0] = HumanCDName[HanbaiHuman[t]][0];
                                KirokuSuzi[0] = HumanCDUriage[HanbaiHuman[t]][0];
                                KirokuTouroku[0] = 0;
                            }

                            // A one-time bubble per sales slot when that CD passes 1,000,000
                            // units, latched by HanbaiEvent[t][2].
                            if (HumanCDUriage[HanbaiHuman[t]][0] >= 1000000 && HanbaiEvent[t][2] == 0)
                            {
                                HanbaiEvent[t][2] = 1;
                                CallFuki(0, 69, 75, 0, HumanObjec[HanbaiHuman[t]]);
                            }
                        }
                    }
                }

                //==========================
                // LIVE告知
                //==========================
                if (TimeHour == TimeDayWidth * 30 / 100)
                {
                    // At 30% of the day, on the first day of month 6, from year 2 on, the live
                    // notice event 4 is queued. Example: TimeDay 68 is year 68/48+1 = 2, month 17
                    // - 12 + 1 = 6 and day 68%4+1 = 1, so it fires.
                    if (TimeDay / 48 + 1 >= 2 && TimeDay / 4 - TimeDay / 48 * 12 + 1 == 6 && TimeDay % 4 + 1 == 1)
                    {
                        AddEvent(4, 0, 0);
                    }
                }

                //==========================
                // 体力
                //==========================
                if (TimeHour == TimeDayWidth * 45 / 100)
                {
                    // At 45% of the day, tenure and motivation checks run for each enabled human.
                    // At 0 motivation event 18 variant 0 is queued every day. At 13 or less
                    // variant 1 is queued once, and at 26 or less variant 2 once. Otherwise 98
                    // months queues variant 3 once. From 108 months on, variant 0 comes up at
                    // random, more often with longer tenure. Example: 125 months uses 1 in
                    // Rndm(3).
                    for (int i = 0; i < HumanMax; i++)
                    {
                        if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0)
                        {
                            if (HumanYarukiNow[i] <= 0)
                            {
                                AddEvent(18, i, 0);
                            }
                            else if (HumanYarukiNow[i] <= 13)
                            {
                                if (HumanPara[i][3] == 0)
                                {
                                    HumanPara[i][3] = 1;
                                    AddEvent(18, i, 1);
                                }
                            }
                            else if (HumanYarukiNow[i] <= 26)
                            {
                                if (HumanPara[i][4] == 0)
                                {
                                    HumanPara[i][4] = 1;
                                    AddEvent(18, i, 2);
                                }
                            }
                            else if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 98 && HumanPara[i][2] == 0)
                            {
                                HumanPara[i][2] = 1;
                                AddEvent(18, i, 3);
                            }
                            else if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 108)
                            {
                                int retireOdds = 10;

                                if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 131)
                                {
                                    retireOdds = 1;
                                }
                                else if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 122)
                                {
                                    retireOdds = 3;
                                }
                                else
                                {
                                    retireOdds = 8;
                                }

                                if (Rndm(retireOdds) == 0)
                                {
                                    AddEvent(18, i, 0);
                                }
                            }
                        }
                    }
                }

                //==========================
                // 課題曲
                //==========================
                if (TimeHour == TimeDayWidth * 46 / 100 && TimeDay % 4 + 1 == 4)
                {
                    // On the last day of each month, at 46% of the day, event 22 is queued once
                    // when membership reaches 48 months and once more at 84 months, each latched
                    // in HumanPara.
                    for (int i = 0; i < HumanMax; i++)
                    {
                        if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0)
                        {
                            if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 48 && HumanPara[i][0] == 0)
                            {
                                HumanPara[i][0] = 1;
                                AddEvent(22, i, 0);
                            }
                            if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 84 && HumanPara[i][1] == 0)
                            {
                                HumanPara[i][1] = 1;
                                AddEvent(22, i, 0);
                            }
                        }
                    }
                }

                // The lesson notice comes one month (4 days) before the renewal day, and the
                // renewal event 10 on the day itself. Both follow the 48-day year. Example:
                // LessonKousinDay 10 gives the notice on days 6, 54, … and the event on days 10,
                // 58, ….
                if (TimeHour == TimeDayWidth * 50 / 100 && (TimeDay + 4) % 48 == LessonKousinDay)
                {
                    AddMessage("下个月的课程更新");
                }
                if (TimeHour == TimeDayWidth * 50 / 100 && TimeDay % 48 == LessonKousinDay)
                {   //レッスン契約更新イベント追加
                    AddEvent(10, 0, 0);
                }

                // At 60% of the day, guide candidates are gathered: annaiNo marks which NewsTalk
                // entries may be shown and annaiVal holds each one's argument. At most one new
                // entry is queued per day.
                if (TimeHour == TimeDayWidth * 60 / 100)
                {
                    //==========================
                    // 事務所案内
                    //==========================
                    int annaiDone = 0;
                    int zyusyoRecordCount = 0;
                    int goods4 = 0;
                    int[] annaiNo = new int[NewsTalk.Length];
                    int[] annaiVal = new int[NewsTalk.Length];
                    for (int i = 0; i < RecordMax; i++)
                    {
                        if (RecordZyusyoMax[i] > 0)
                        {
                            zyusyoRecordCount++;
                        }
                    }
                    for (int i = 0; i < GoodsMax; i++) {
                        if (GoodsEnabled[i] == 4) {
                            goods4++;
                        }
                    }

                    if (TimeDay >= 13)
                    {
                        annaiNo[0] = 1;
                    }

                    if (TimeDay % 4 + 1 == 3 && KaishaOffice >= 1)
                    {
                        annaiNo[2] = 1;
                    }
                    if (goods4 >= 10)
                    {   //グッズが10種類以上になったら印刷所の案内をする
                        annaiNo[3] = 1;
                    }

                    // Any enabled human marks guide 16 once KaishaProjectMax reaches 3. The
                    // argument is the index of the last human in the loop that qualifies.
                    for (int i = 0; i < HumanMax; i++)
                    {   //人数増えたら
                        if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0)
                        {
                            if (KaishaProjectMax >= 3)
                            {
                                annaiNo[16] = 1;
                                annaiVal[16] = i;
                            }
                            else if (KaishaProjectMax >= 8)
                            {
                                annaiNo[17] = 1;
                                annaiVal[17] = i;
                            }
                        }
                    }
                    if (RecordZyusyoMax[RecordPointIndex[10]] > 0)
                    {
                        annaiNo[4] = 1;
                    }

                    //==========================
                    // 事務所案内発生
                    //==========================
                    if (EventCall[12] > 0)
                    {
                        EventCall[12]--;
                    }
                    if (EventCall[12] == 0)
                    {
                        if ((KaishaStar >= 2 && KaishaOffice == 0 && HikkosiHiyou[1] * 120 / 100 <= Shikin) || (KaishaStar >= 4 && KaishaOffice == 1 && HikkosiHiyou[2] * 120 / 100 <= Shikin))
                        {
                            AddEvent(9, KaishaOffice + 1, 0);
                            EventCall[12] = 22;
                        }
                    }

                    // The business event 12 is queued on every day its star level and award-count
                    // condition holds. There is no latch here.
                    int gyoumu = 0;

                    if (KaishaStar == 1 && zyusyoRecordCount >= 1)
                    {
                        gyoumu = 1;
                    }
                    if (KaishaStar == 2 && zyusyoRecordCount >= 3 && KaishaOffice >= 1)
                    {
                        gyoumu = 1;
                    }
                    if (KaishaStar == 3 && zyusyoRecordCount >= 5)
                    {
                        gyoumu = 1;
                    }
                    if (KaishaStar == 4 && zyusyoRecordCount >= 6)
                    {
                        if (RecordZyusyoMax[RecordPointIndex[6]] > 0 || RecordZyusyoMax[RecordPointIndex[7]] > 0 || RecordZyusyoMax[RecordPointIndex[8]] > 0)
                        {
                            gyoumu = 1;
                        }
                    }
                    if (gyoumu == 1)
                    {
                        AddEvent(12, 0, 0);
                    }

                    // The lowest-numbered marked guide that has not been shown yet is queued, and
                    // the loop stops there.
                    for (int i = 0; i < annaiNo.Length; i++)
                    {
                        if (annaiDone == 0 && annaiNo[i] == 1 && NewsTalk[i] == 0)
                        {
                            NewsTalk[i] = 1;
                            AddEvent(21, i, annaiVal[i]);
                            annaiDone = 1;
                            break;
                        }
                    }
                }

                // On the award day, event 16 is queued once for each enabled record label that has
                // at least one enabled human signed to it.
                if (TimeHour == TimeDayWidth * 65 / 100 && TimeDay % 48 == OngakusyoDay)
                {
                    for (int i = 0; i < RecordMax; i++)
                    {
                        if (RecordEnabled[i] > 0)
                        {
                            int r = 0;
                            for (int j = 0; j < HumanMax; j++)
                            {
                                if (HumanZyumin[j] >= 0 && HumanEnabled[j] > 0 && HumanRecord[j] == i)
                                {
                                    r++;
                                }
                            }
                            if (r > 0)
                            {
                                AddEvent(16, i, 0);
                            }
                        }
                    }
                }

                // The extra award event on MillionDay needs office level 2 or more, KaishaStar 5
                // or more, and at least one enabled human signed to any label.
                if (TimeHour == TimeDayWidth * 65 / 100 && TimeDay % 48 == MillionDay && KaishaOffice >= 2 && KaishaStar >= 5)
                {
                    int r = 0;
                    for (int j = 0; j < HumanMax; j++)
                    {
                        if (HumanZyumin[j] >= 0 && HumanEnabled[j] > 0 && HumanRecord[j] >= 0)
                        {
                            r = 1;
                        }
                    }
                    if (r == 1)
                    {
                        AddEvent(16, RecordPointIndex[10], 0);
                    }
                }

                // DebugCode is overwritten with a stage number as the frame goes on, so its value
                // shows the last stage the frame reached.
                DebugCode = 3000;

                //==========================
                // 一般
                //==========================
                for (int human = 0; human < HumanMax; human++)
                {
                    if (HumanEnabled[human] > 0)
                    {
                        int walkEnable = 0;
                        int fukiIndex = 0;

                        //==========================
                        // 必要な体力の補正
                        //==========================
                        if (HumanYarukiNow[human] > 100)
                        {
                            HumanYarukiNow[human] = 100;
                        }
                        if (HumanYarukiNow[human] < 0)
                        {
                            HumanYarukiNow[human] = 0;
                        }


                        //==========================
                        // 移動モード：時間になったら/事務所に来たら/レッスンが終わったら
                        //==========================
                        if (HumanMode[human] == 0)
                        {
                            //==========================
                            // 現在ライブリハしていない娘
                            //==========================
                            int[] miLive = new int[64];
                            for (int i = 0; i < HumanMax; i++)
                            {
                                if (HumanEnabled[i] > 0 && human != i)
                                {
                                    miLive[HumanGoalPoint[i]]++;
                                }
                            }

                            //==========================
                            // 現在地の候補
                            //==========================
                            int targetCount = TargetMax;
                            int iMax = 0;
                            int[] im = new int[64];
                            for (int i = 0; i < targetCount; i++)
                            {
                                if (miLive[i] == 0)
                                {
                                    im[iMax++] = i;
                                }
                            }
                            if (iMax > 0)
                            {
                                HumanGoalPoint[human] = im[Rndm(iMax)];
                            }

                            //==========================
                            // 次の目的地
                            //==========================
                            HumanX[human] = TargetX[HumanGoalPoint[human]];
                            HumanY[human] = TargetY[HumanGoalPoint[human]];
                            HumanMode[human] = 2;
                            HumanTime[human] = 0;
                        }

                        //==========================
                        // 移動モード：目的地に着いたら
                        //==========================
                        if (HumanMode[human] == 2)
                        {
                            HumanTime[human]++;

                            int dataYoyaku = 0;

                            //==========================
                            // 商品の情報をふきだしで表示
                            //==========================
                            if (HumanTime[human] == 1 && HumanHanbai[human] >= 0 && HanbaiTime[HumanHanbai[human]] == 2 && HanbaiChart[HumanHanbai[human]][1] > 0)
                            {
                                CallFuki(3, 0, HanbaiChart[HumanHanbai[human]][1], 0, HumanObjec[human]);
                            }

                            //==========================
                            // 行動パターン
                            //==========================
                            if (KaishaOffice == 0)
                            {
                                if (HumanGoalPoint[human] == 0)
                                {
                                    if (HumanTime[human] == 1)
                                    {
                                        HumanAnime[human] = 3;
                                    }
                                    if (HumanTime[human] == 75)
                                    {
                                        HumanAnime[human] = 6;
                                    }
                                    if (HumanTime[human] == 80)
                                    {
                                        HumanAnime[human] = 3;
                                    }
                                }
                                if (HumanGoalPoint[human] == 1)
                                {
                                    HumanAnime[human] = 0;
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 55;
                                    }
                                }
                                if (HumanGoalPoint[human] == 2)
                                {
                                    HumanAnime[human] = 0;
                                }
                                if (HumanGoalPoint[human] == 3)
                                {
                                    // Spots that alternate between two animation frames use
                                    // KeyAnimeT/10%2, switching every 10 frames.
                                    HumanAnime[human] = (sbyte)(27 + KeyAnimeT / 10 % 2);
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 38;
                                    }
                                }
                                if (HumanGoalPoint[human] == 4)
                                {
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 59;
                                    }
                                    HumanAnime[human] = 16;
                                }
                                if (HumanGoalPoint[human] == 5)
                                {
                                    HumanAnime[human] = 0;
                                    if (HumanTime[human] == 60)
                                    {
                                        // In the smallest office, spot 5 at frame 60 gives bubble
                                        // 51 and reserves data on the first day of month 1, and
                                        // bubble 57 on any other day.
                                        if (TimeDay / 4 % 12 + 1 == 1 && TimeDay % 4 + 1 == 1)
                                        {
                                            fukiIndex = 51;
                                            HumanDataYoyaku[human] = 1;
                                        }
                                        else
                                        {
                                            fukiIndex = 57;
                                        }

                                    }
                                }
                                if (HumanGoalPoint[human] == 6)
                                {
                                    HumanAnime[human] = 16;
                                }
                                if (HumanGoalPoint[human] == 7)
                                {
                                    HumanAnime[human] = 9;
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 45;
                                    }
                                }
                                if (HumanGoalPoint[human] == 8)
                                {
                                    HumanAnime[human] = (sbyte)(17 + KeyAnimeT / 10 % 2);
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 41;
                                    }
                                }
                                if (HumanGoalPoint[human] == 9)
                                {
                                    if (HumanTime[human] < 30)
                                    {
                                        HumanAnime[human] = 6;
                                    }
                                    else
                                    {
                                        HumanAnime[human] = 21;
                                    }
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 75;
                                        HumanDataYoyaku[human] = 1;
                                    }
                                }
                                if (HumanGoalPoint[human] == 10)
                                {
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 33;
                                    }
                                    // HumanTime/5%4 cycles through four states every 5 frames,
                                    // giving animations 3, 15, 3 and 20. Example: frame 12 gives
                                    // 12/5 = 2, so animation 3.
                                    if (HumanTime[human] / 5 % 4 == 0)
                                    {
                                        HumanAnime[human] = 3;
                                    }
                                    else if (HumanTime[human] / 5 % 4 == 1)
                                    {
                                        HumanAnime[human] = 15;
                                    }
                                    else if (HumanTime[human] / 5 % 4 == 2)
                                    {
                                        HumanAnime[human] = 3;
                                    }
                                    else if (HumanTime[human] / 5 % 4 == 3)
                                    {
                                        HumanAnime[human] = 20;
                                    }
                                }
                                if (HumanGoalPoint[human] == 11)
                                {
                                    HumanAnime[human] = 3;
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = SeasonFuki(human);
                                    }
                                }
                                if (HumanGoalPoint[human] == 12)
                                {
                                    HumanAnime[human] = 3;
                                }
                            }
                            else if (KaishaOffice == 1)
                            {
                                if (HumanGoalPoint[human] == 0)
                                {
                                    if (HumanTime[human] == 1)
                                    {
                                        HumanAnime[human] = 0;
                                    }
                                    if (HumanTime[human] == 60)
                                    {
                                        HumanAnime[human] = 21;
                                        fukiIndex = 75;
                                        HumanDataYoyaku[human] = 1;
                                    }
                                }
                                if (HumanGoalPoint[human] == 1)
                                {
                                    HumanAnime[human] = 0;
                                }
                                if (HumanGoalPoint[human] == 2)
                                {
                                    HumanAnime[human] = 0;
                                }
                                if (HumanGoalPoint[human] == 3)
                                {
                                    HumanAnime[human] = (sbyte)(17 + KeyAnimeT / 10 % 2);
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 41;
                                    }
                                }
                                if (HumanGoalPoint[human] == 4)
                                {
                                    HumanAnime[human] = 9;
                                }
                                if (HumanGoalPoint[human] == 5)
                                {
                                    HumanAnime[human] = 9;
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 57;
                                    }
                                }
                                if (HumanGoalPoint[human] == 6)
                                {
                                    HumanAnime[human] = 16;
                                }
                                if (HumanGoalPoint[human] == 7)
                                {
                                    HumanAnime[human] = 16;
                                }
                                if (HumanGoalPoint[human] == 8)
                                {
                                    HumanAnime[human] = (sbyte)(17 + KeyAnimeT / 10 % 2);
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 38;
                                    }
                                }
                                if (HumanGoalPoint[human] == 9)
                                {
                                    HumanAnime[human] = (sbyte)(17 + KeyAnimeT / 10 % 2);
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 41;
                                    }
                                }
                                if (HumanGoalPoint[human] == 10)
                                {
                                    HumanAnime[human] = 6;
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = SeasonFuki(human);
                                    }
                                }
                                if (HumanGoalPoint[human] == 11)
                                {
                                    if (HumanTime[human] == 1)
                                    {
                                        HumanAnime[human] = 0;
                                    }
                                    if (HumanTime[human] == 60)
                                    {
                                        HumanAnime[human] = 21;
                                        fukiIndex = 75;
                                        HumanDataYoyaku[human] = 1;
                                    }
                                }
                                if (HumanGoalPoint[human] == 12)
                                {
                                    if (HumanTime[human] == 1)
                                    {
                                        HumanAnime[human] = 3;
                                    }
                                    if (HumanTime[human] == 75)
                                    {
                                        HumanAnime[human] = 6;
                                    }
                                    if (HumanTime[human] == 80)
                                    {
                                        HumanAnime[human] = 3;
                                    }
                                }
                            }
                            else if (KaishaOffice == 2)
                            {
                                if (HumanGoalPoint[human] == 0)
                                {
                                    if (HumanTime[human] == 1)
                                    {
                                        HumanAnime[human] = 0;
                                    }
                                    if (HumanTime[human] == 60)
                                    {
                                        HumanAnime[human] = 21;
                                        fukiIndex = 75;
                                        HumanDataYoyaku[human] = 1;
                                    }
                                }
                                if (HumanGoalPoint[human] == 1)
                                {
                                    HumanAnime[human] = 0;
                                }
                                if (HumanGoalPoint[human] == 2)
                                {
                                    HumanAnime[human] = 0;
                                }
                                if (HumanGoalPoint[human] == 3)
                                {
                                    HumanAnime[human] = (sbyte)(17 + KeyAnimeT / 10 % 2);
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 41;
                                    }
                                }
                                if (HumanGoalPoint[human] == 4)
                                {
                                    HumanAnime[human] = 9;
                                }
                                if (HumanGoalPoint[human] == 5)
                                {
                                    HumanAnime[human] = 9;
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 57;
                                    }
                                }
                                if (HumanGoalPoint[human] == 6)
                                {
                                    HumanAnime[human] = 16;
                                }
                                if (HumanGoalPoint[human] == 7)
                                {
                                    HumanAnime[human] = 16;
                                }
                                if (HumanGoalPoint[human] == 8)
                                {
                                    HumanAnime[human] = (sbyte)(17 + KeyAnimeT / 10 % 2);
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 38;
                                    }
                                }
                                if (HumanGoalPoint[human] == 9)
                                {
                                    HumanAnime[human] = (sbyte)(17 + KeyAnimeT / 10 % 2);
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = 41;
                                    }
                                }
                                if (HumanGoalPoint[human] == 10)
                                {
                                    HumanAnime[human] = 6;
                                    if (HumanTime[human] == 60)
                                    {
                                        fukiIndex = SeasonFuki(human);
                                    }
                                }
                                if (HumanGoalPoint[human] == 11)
                                {
                                    if (HumanTime[human] == 1)
                                    {
                                        HumanAnime[human] = 6;
                                    }
                                    if (HumanTime[human] == 60)
                                    {
                                        HumanAnime[human] = 21;
                                        fukiIndex = 75;
                                        HumanDataYoyaku[human] = 1;
                                    }
                                }
                                if (HumanGoalPoint[human] == 12)
                                {
                                    if (HumanTime[human] == 1)
                                    {
                                        HumanAnime[human] = 3;
                                    }
                                    if (HumanTime[human] == 75)
                                    {
                                        HumanAnime[human] = 6;
                                    }
                                    if (HumanTime[human] == 80)
                                    {
                                        HumanAnime[human] = 3;
                                    }
                                }
                            }

                            //全事務所共通処理
                            if (HumanTime[human] == 110)
                            {

                                if (HumanDataYoyaku[human] > 0)
                                {
                                    dataYoyaku = HumanDataYoyaku[human];
                                    HumanDataYoyaku[human] = 0;
                                }
                                if (dataYoyaku == 0)
                                {
                                    if (Rndm(10) <= 2)
                                    {
                                        dataYoyaku = 1;
                                    }
                                }

                            }

                            //ふきだしを同時に出しても分からなくなるため（時報でキャンディーふきだし出てしまう）
                            if (ObjecFukidasiTime[HumanObjec[human]] > 0 && ObjecFukidasiMode[HumanObjec[human]] == 2)
                            {
                                //何もしない
                            }
                            //名誉値ふきだし出す
                            else
                            {
                                // Data gain applies only while no song is being made
                                // (HumanNewCDTime 0). Power is half of parameter 3 plus parameters
                                // 4 and 5, then raised by 10%, 15%, 20% or 25% for fire 1 to 4.
                                // Example: 80, 60 and 40 give 40 + 60 + 40 = 140, and fire 2 gives
                                // 140×115/100 = 161.
                                if (HumanNewCDTime[human] == 0)
                                {
                                    //ここに熟練度ボーナス
                                    int conceptPower = (CallZyuminParaNow(HumanZyumin[human], 3) / 2) + CallZyuminParaNow(HumanZyumin[human], 4) + CallZyuminParaNow(HumanZyumin[human], 5);

                                    //bonus extends according to the character's fire property
                                    if (HumanFire[human] == 1 /* Red */)
                                    {
                                        conceptPower = conceptPower * 110 / 100;

                                    } else if (HumanFire[human] == 2 /* Blue */)
                                    {
                                        conceptPower = conceptPower * 115 / 100;

                                    } else if (HumanFire[human] == 3 /* Yellow */)
                                    {
                                        conceptPower = conceptPower * 120 / 100;

                                    } else if (HumanFire[human] == 4 /* Green */)
                                    {
                                        conceptPower = conceptPower * 125 / 100;
                                    }

                                    // The power becomes a data ceiling on a banded scale starting
                                    // at 8. Example: power 161 falls in the 120–240 band, giving
                                    // 18 + 41×7/120 = 20. Awards add 2 or 4, large live totals add
                                    // 2 or 4, and the result is capped at 99.
                                    int conceptJougen = 0;
                                    if (conceptPower <= 60)
                                    {
                                        conceptJougen = 8 + conceptPower * 4 / 60;
                                    }
                                    else if (conceptPower <= 120)
                                    {
                                        conceptJougen = 12 + (conceptPower - 60) * 6 / 60;
                                    }
                                    else if (conceptPower <= 240)
                                    {
                                        conceptJougen = 18 + (conceptPower - 120) * 7 / 120;
                                    }
                                    else if (conceptPower <= 400)
                                    {
                                        conceptJougen = 25 + (conceptPower - 240) * 7 / 160;
                                    }
                                    else
                                    {
                                        conceptJougen = 32 + (conceptPower - 400) * 18 / 600;
                                    }

                                    int zyusyoCount = 0;
                                    for (int i = 0; i < RecordMax; i++)
                                    {
                                        if (ZyuminToroRecord[HumanZyumin[human]][i] > 0)
                                        {
                                            zyusyoCount++;
                                        }
                                    }
                                    if (zyusyoCount >= 3)
                                    {
                                        conceptJougen += 4;
                                    }
                                    else if (zyusyoCount >= 1)
                                    {
                                        conceptJougen += 2;
                                    }
                                    if (ZyuminLiveAll[HumanZyumin[human]] >= 500000)
                                    {
                                        conceptJougen += 4;
                                    }
                                    else if (ZyuminLiveAll[HumanZyumin[human]] >= 100000)
                                    {
                                        conceptJougen += 2;
                                    }

                                    if (conceptJougen >= 99)
                                    {
                                        conceptJougen = 99;
                                    }

                                    // dataYoyaku 1 or 2 sets amari to the same value, and 3 sets
                                    // it to 1 on a Rndm(100) < 50 roll. Without amari no data is
                                    // awarded.
                                    int amari = 0;
                                    if (dataYoyaku == 1)
                                    {
                                        amari = 1;
                                    }
                                    if (dataYoyaku == 2)
                                    {
                                        amari = 2;
                                    }
                                    if (dataYoyaku == 3)
                                    {
                                        if (Rndm(100) < 50)
                                        {
                                            amari = 1;
                                        }
                                    }

                                    int nokori = 0;

                                    if (amari > 0)
                                    {
                                        LogD("計算元 " + conceptPower + "距离极限"+ (conceptJougen - KaishaData) + "");
                                    }

                                    // Below the ceiling, the amount scales with the ceiling band,
                                    // with extra random points early on (KaishaData under 10) and
                                    // for high parameters. A doubled reservation adds up to as
                                    // much again. Within 6 points above the ceiling, a Rndm(5)
                                    // roll can still give Rndm(2).
                                    if (amari > 0 && conceptJougen - KaishaData > 0)
                                    {
                                        if (conceptJougen <= 5)
                                        {
                                            nokori = Rndm(2);
                                        }
                                        else if (conceptJougen <= 15)
                                        {
                                            nokori = 1 + Rndm(2);
                                        }
                                        else if (conceptJougen <= 30)
                                        {
                                            nokori = 2 + Rndm(2);
                                        }
                                        else
                                        {
                                            nokori = 3 + Rndm(3);
                                        }

                                        if (KaishaData < 10)
                                        {
                                            nokori += Rndm(2);
                                        }
                                        if (CallZyuminParaNow(HumanZyumin[human], 4) >= 50 || CallZyuminParaNow(HumanZyumin[human], 5) >= 50)
                                        {
                                            nokori += Rndm(2);
                                        }
                                        else if (CallZyuminParaNow(HumanZyumin[human], 4) >= 100 || CallZyuminParaNow(HumanZyumin[human], 5) >= 100)
                                        {
                                            nokori += 1 + Rndm(2);
                                        }
                                        else if (CallZyuminParaNow(HumanZyumin[human], 4) >= 200 || CallZyuminParaNow(HumanZyumin[human], 5) >= 200)
                                        {
                                            nokori += 1 + Rndm(3);
                                        }
                                        if (dataYoyaku == 2 && nokori > 0)
                                        {
                                            nokori += Rndm(nokori);
                                        }
                                    }
                                    else if (amari > 0 && conceptJougen + 6 - KaishaData > 0)
                                    {
                                        if (Rndm(5) == 0)
                                        {
                                            nokori = Rndm(2);
                                        }
                                    }

                                    // The award is trimmed so KaishaData plus the amount never
                                    // goes past 99. Example: KaishaData 97 with 4 earned gives 2.
                                    if (nokori > 0 && KaishaData + nokori > 99)
                                    {
                                        nokori = 99 - KaishaData;
                                    }

                                    // The amount is handed to a type-2 bubble only after two
                                    // months of membership, and the first time help event 14
                                    // variant 5 is also queued. KaishaData itself is not changed
                                    // in this method.
                                    if (nokori > 0 && ZyuminSyozokuMonth[HumanZyumin[human]] >= 2)
                                    {
                                        if (HelpTalk[5] == 0)
                                        {
                                            HelpTalk[5] = 1;
                                            AddEvent(14, 5, 0);
                                        }

                                        CallFuki(2, 0, nokori, 50, HumanObjec[human]);
                                    }
                                }
                            }

                            //==========================
                            // リセット
                            //==========================
                            if (TimeHour == 1)
                            {
                                HumanTime[human] = 0;
                                HumanMode[human] = 0;
                            }

                            //==========================
                            // ふきだし
                            //==========================
                            if (ObjecFukidasiTime[HumanObjec[human]] == 0 && fukiIndex > 0)
                            {

                                CallFuki(0, fukiIndex, 50, 0, HumanObjec[human]);
                            }
                        }

                        //==========================
                        // ただ歩くだけ
                        //==========================
                        if (HumanStop[human] == 0 && HumanMode[human] == 1)
                        {
                            //==========================
                            // 歩く
                            //==========================
                            if (Distan(HumanX[human], HumanY[human], HumanPX[human], HumanPY[human]) <= HumanWidthDistan)
                            {
                                HumanX[human] = HumanPX[human];
                                HumanY[human] = HumanPY[human];
                            }
                            else
                            {
                                if (Distan(HumanX[human], HumanY[human], HumanPX[human], HumanPY[human]) <= HumanWidthNearDistan)
                                {
                                    if (HumanNowPoint[human] == HumanGoalPoint[human])
                                    {
                                        if (HumanGoalPoint[human] >= 0 && HumanGoalPoint[human] <= 8)
                                        {
                                            walkEnable = 1;
                                        }
                                        else
                                        {
                                            walkEnable = 1;
                                        }
                                    }
                                    else
                                    {
                                        walkEnable = 1;
                                    }
                                }
                                else
                                {
                                    walkEnable = 1;
                                }

                                if (walkEnable == 1)
                                {
                                    // On the first walking frame the heading is set straight to
                                    // the target angle. After that it turns toward the target
                                    // gradually.
                                    int kakudo = Atan2(HumanX[human], HumanY[human], HumanPX[human], HumanPY[human]);

                                    HumanWalkLong[human]++;
                                    if (HumanWalkLong[human] == 1)
                                    {
                                        HumanDegree[human] = kakudo;
                                    }

                                    // Both angles are put into 0 to 359, and diff becomes (target
                                    // - current) mod 360. Example: current 10 and target 100 give
                                    // 90. Current 10 and target 350 give 340.
                                    int kakudo2 = (HumanDegree[human] + 360) % 360;
                                    int mokuteki2 = (kakudo + 360) % 360;

                                    int diff = 0;

                                    if (kakudo2 < mokuteki2)
                                    {
                                        kakudo2 += 360;
                                        diff = kakudo2 - mokuteki2;
                                    }
                                    if (kakudo2 > mokuteki2)
                                    {
                                        mokuteki2 += 360;
                                        diff = mokuteki2 - kakudo2;
                                    }
                                    int dt = 0;
                                    int newDegree = HumanDegree[human];
                                    int turnOffset = 0;
                                    // The human turns a third of the way along the shorter arc
                                    // each frame, at most HumanRange. Example: diff 90 turns +30,
                                    // and diff 340 turns -(20/3) = -6.
                                    if (diff < 180)
                                    {
                                        dt = diff / 3;
                                        if (dt >= HumanRange)
                                        {
                                            dt = HumanRange;
                                        }
                                        newDegree += dt;
                                    }
                                    else
                                    {
                                        dt = (360 - diff) / 3;
                                        if (dt >= HumanRange)
                                        {
                                            dt = HumanRange;
                                        }
                                        turnOffset = -dt;
                                    }
                                    newDegree += turnOffset;
                                    // The heading is kept in -90 to 269, so adding 90 + 360 for
                                    // the table lookup is always positive.
                                    if (newDegree < -90)
                                    {
                                        newDegree += 360;
                                    }
                                    else if (newDegree >= 270)
                                    {
                                        newDegree -= 360;
                                    }
                                    HumanDegree[human] = newDegree;

                                    HumanDegree[human] = HumanDegree[human] % 360;

                                    // The sine and cosine tables have 240 entries covering 360
                                    // degrees, so the index is (degree + 450) × 2/3 mod 240.
                                    // Example: degree 0 gives index 300 mod 240 = 60. Each step
                                    // moves 10% of the table value.
                                    HumanX[human] += sintbl[((HumanDegree[human] + 90 + 360) * 2 / 3) % 240] * 10 / 100;
                                    HumanY[human] += costbl[((HumanDegree[human] + 90 + 360) * 2 / 3) % 240] * 10 / 100;

                                    // In this walking path fukiIndex is reused as a "moved this
                                    // frame" marker, which drives the walk-cycle counter below. No
                                    // bubble is shown from it here.
                                    fukiIndex = 1;
                                }
                            }
                            if (Distan(HumanX[human], HumanY[human], HumanPX[human], HumanPY[human]) <= HumanWidthDistan)
                            {
                                NextPoint(human);
                            }

                            // HumanTempAnime cycles 0 to 15 while moving, and dividing by 4 picks
                            // one of four WalkAnime frames. The facing term divides ((450 -
                            // degree) + 45) % 360 by 90 to give a quarter from 0 to 3, and
                            // multiplies it by 3 frames. Example: degree 0 gives 495 % 360 = 135,
                            // which is quarter 1, offset 3.
                            if (fukiIndex == 1)
                            {
                                HumanTempAnime[human]++;
                                if (HumanTempAnime[human] >= 16)
                                {
                                    HumanTempAnime[human] = 0;
                                }
                            }
                            else
                            {
                                HumanTempAnime[human] = 0;
                            }
                            if (walkEnable == 0)
                            {
                                HumanAnime[human] = (sbyte)((KeyAnimeT / 8 % 2) + (((360 - HumanDegree[human] + 90) + 45) % 360) / 90 * 3);
                            }
                            else
                            {
                                HumanAnime[human] = (sbyte)(WalkAnime[HumanTempAnime[human] / 4] + (((360 - HumanDegree[human] + 90) + 45) % 360) / 90 * 3);
                            }
                        }



                        //==========================
                        // オブジェクトの平均化
                        //==========================
                        if (HumanMode[human] == 1)
                        {
                            for (int i = 0; i < (HumanAverageX[0].Length - 1); i++)
                            {
                                HumanAverageX[human][i] = HumanAverageX[human][i + 1];
                                HumanAverageY[human][i] = HumanAverageY[human][i + 1];
                            }
                            HumanAverageX[human][HumanAverageX[0].Length - 1] = HumanX[human] * 60 / 12 / 100 - HumanY[human] * 60 / 12 / 100 - 8;
                            HumanAverageY[human][HumanAverageX[0].Length - 1] = HumanX[human] * 30 / 12 / 100 + HumanY[human] * 30 / 12 / 100 - 30;

                            // When the newest sample is more than 50 from the previous one in
                            // either axis, the whole history is filled with the new sample. A jump
                            // such as a teleport therefore moves the figure at once instead of
                            // sliding.
                            if (HumanAverageX[human][HumanAverageX[0].Length - 1] - 50 <= HumanAverageX[human][HumanAverageX[0].Length - 2] &&
                                HumanAverageX[human][HumanAverageX[0].Length - 1] + 50 >= HumanAverageX[human][HumanAverageX[0].Length - 2] &&
                                HumanAverageY[human][HumanAverageX[0].Length - 1] - 50 <= HumanAverageY[human][HumanAverageX[0].Length - 2] &&
                                HumanAverageY[human][HumanAverageX[0].Length - 1] + 50 >= HumanAverageY[human][HumanAverageX[0].Length - 2])
                            {

                            }
                            else
                            {

                                for (int i = 0; i < (HumanAverageX[0].Length - 1); i++)
                                {
                                    HumanAverageX[human][i] = HumanAverageX[human][HumanAverageX[0].Length - 1];
                                    HumanAverageY[human][i] = HumanAverageY[human][HumanAverageX[0].Length - 1];
                                }
                            }
                            int avx = 0;
                            int avy = 0;
                            for (int i = 0; i < HumanAverageX[0].Length; i++)
                            {
                                avx += HumanAverageX[human][i];
                                avy += HumanAverageY[human][i];
                            }
                            avx = avx / HumanAverageX[0].Length;
                            avy = avy / HumanAverageY[0].Length;

                            ObjecX[HumanObjec[human]] = avx;
                            ObjecY[HumanObjec[human]] = avy;
                        }
                        else
                        {
                            ObjecX[HumanObjec[human]] = (HumanX[human] * 60 / 12 / 100) - (HumanY[human] * 60 / 12 / 100) - 8;
                            ObjecY[HumanObjec[human]] = (HumanX[human] * 30 / 12 / 100) + (HumanY[human] * 30 / 12 / 100) - 30;
                        }

                        //==========================
                        // コンセプト獲得数の変動（獲得のみ）
                        //==========================
                        if (ZyuminConceptUp[HumanZyumin[human]] > 0)
                        {
                            AddEvent(6, human, ZyuminConceptUp[HumanZyumin[human]]);
                            ZyuminConceptUp[HumanZyumin[human]] = 0;
                        }
                    }
                }
                //==========================
                // アーティストごと
                //==========================
                for (int i = 0; i < ArtistMax; i++)
                {
                    if (ArtistHuman[i] >= 0)
                    {
                        int human = ArtistHuman[i];

                        //==========================
                        // 新曲の作成時間
                        //==========================
                        if (HumanNewCDTime[human] > 0)
                        {

                            HumanNewCDNow[human]++;
                            if (HumanNewCDNow[human] * 100 / HumanNewCDMax[human] >= 75 && NewsTalk[1] == 0)
                            {
                                NewsTalk[1] = 1;
                                AddEvent(21, 1, human);
                            }

                            // While progress is between 60% and 62%, which covers several frames,
                            // themes at levels 10 to 49 with enough points level up by 10. Their
                            // points are set to exactly the threshold. Example: with a maximum of
                            // 500, frames 300 to 314 are in the window.
                            if (HumanNewCDNow[human] * 100 / HumanNewCDMax[human] >= 60 && HumanNewCDNow[human] * 100 / HumanNewCDMax[human] <= 62)
                            {   //任意コンセプトレベルアップ
                                for (int j = 0; j < ThemaMax; j++)
                                {
                                    if (ThemaEnabled[j] >= 1 && ThemaLevel[j] / 10 >= 1 && ThemaLevel[j] / 10 <= 4)
                                    {
                                        if (ThemaHave[j] >= ThemaNextLevel[ThemaLevel[j] / 10])
                                        {
                                            ThemaHave[j] = (short)ThemaNextLevel[ThemaLevel[j] / 10];
                                            LogD(ZyuminName[HumanZyumin[human]] + " " + ThemaName[j] + "升级" + ThemaLevel[j] + " " + ThemaHave[j]);
                                            ThemaLevel[j] += 10;
                                            AddEvent(23, human, j);
                                        }
                                    }
                                }
                            }
                            // At 100% progress is clamped to the maximum and completion event 2 is
                            // queued with the artist slot index.
                            if (HumanNewCDNow[human] >= HumanNewCDMax[human])
                            {
                                HumanNewCDNow[human] = HumanNewCDMax[human];
                                AddEvent(2, i, 0);
                            }
                        }

                        DebugCode = 4020;
                        //==========================
                        // 本人の体力回復
                        //==========================
                        if (TimeHour % 7 == 0)
                        {
                            if (HumanKiryokuNow[human] < 80)
                            {
                                HumanKiryokuNow[human] += 3;
                            }
                            else
                            {
                                HumanKiryokuNow[human] += 2;
                            }
                            if (HumanKiryokuNow[human] >= HumanKiryokuMax[human])
                            {
                                HumanKiryokuNow[human] = HumanKiryokuMax[human];
                                if (HumanPara[human][5] == 0)
                                {
                                    HumanPara[human][5] = 1;
                                    CallFuki(0, 68, 50, 0, HumanObjec[human]);
                                }
                            }
                            else
                            {
                                HumanPara[human][5] = 0;
                            }
                        }

                        // A human without fire can gain it once per day, at hour 5, if at least
                        // two days have passed since the last time. The roll range is 100, or 80
                        // at full stamina. Parameter 3 selects how many low rolls grant fire and
                        // at which level. Example: parameter 3 of 150 with roll 2 gives level 3.
                        if (HumanFire[human] == 0)
                        {
                            if (TimeHour % TimeDayWidth == 5)
                            {

                                if (TimeDay - HumanZenkaiFireDay[human] >= 2)
                                {
                                    int hituyou = -1;
                                    int rint = 100;
                                    if (HumanKiryokuNow[human] >= HumanKiryokuMax[human])
                                    {
                                        rint -= 20;
                                    }
                                    if (HumanZenkaiFireDay[human] - TimeDay >= 24)
                                    {
                                        rint /= 2;
                                    }
                                    if (rint < 1)
                                    {
                                        rint = 1;
                                    }
                                    int kakuritu = Rndm(rint);


                                    if (CallZyuminParaNow(HumanZyumin[human], 3) <= 60)
                                    {
                                        if (kakuritu <= 1)
                                        {
                                            hituyou = 2;
                                        }
                                        else if (kakuritu <= 3)
                                        {
                                            hituyou = 1;
                                        }
                                    }
                                    else if (CallZyuminParaNow(HumanZyumin[human], 3) <= 200)
                                    {
                                        if (kakuritu <= 0)
                                        {
                                            hituyou = 4;
                                        }
                                        else if (kakuritu <= 2)
                                        {
                                            hituyou = 3;
                                        }
                                        else if (kakuritu <= 4)
                                        {
                                            hituyou = 2;
                                        }
                                        else if (kakuritu <= 5)
                                        {
                                            hituyou = 1;
                                        }
                                    }
                                    else
                                    {
                                        if (kakuritu <= 1)
                                        {
                                            hituyou = 4;
                                        }
                                        else if (kakuritu <= 3)
                                        {
                                            hituyou = 3;
                                        }
                                        else if (kakuritu <= 5)
                                        {
                                            hituyou = 2;
                                        }
                                        else if (kakuritu <= 6)
                                        {
                                            hituyou = 1;
                                        }
                                    }
                                    if (hituyou >= 0)
                                    {
                                        CallFuki(0, 5, 75, 0, HumanObjec[human]);
                                        CallHumanFireOn(human, hituyou);
                                    }
                                }
                            }
                        }

                        DebugCode = 4030;
                        // syogoLevelSum totals all syogo levels of this Zyumin, and the
                        // business-offer checks compare it against each offer's requirement.
                        int syogoLevelSum = 0;
                        for (int j = 0; j < SyogoMax; j++)
                        {
                            syogoLevelSum += ZyuminSyogoLevel[HumanZyumin[human]][j];
                        }
                        // With a current syogo at level 1 to 5, the eight concept totals are
                        // checked against that syogo's table row for the current level. When all
                        // eight are met, event 7 is queued on this frame.
                        int iroSyogo = 0;
                        if (ZyuminSyogoIndex[HumanZyumin[human]] != -1 && ZyuminSyogoLevel[HumanZyumin[human]][ZyuminSyogoIndex[HumanZyumin[human]]] >= 1 && ZyuminSyogoLevel[HumanZyumin[human]][ZyuminSyogoIndex[HumanZyumin[human]]] <= 5)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                if (SyogoConcepPoint[ZyuminSyogoIndex[HumanZyumin[human]]][ZyuminSyogoLevel[HumanZyumin[human]][ZyuminSyogoIndex[HumanZyumin[human]]] - 1][j] <= ZyuminConceptAllNow[HumanZyumin[human]][j])
                                {
                                    iroSyogo++;
                                }
                            }
                        }
                        if (iroSyogo >= 8)
                        {
                            AddEvent(7, human, 0);
                        }
                        // Each enabled syogo j becomes available (event 13) unless one of its
                        // prerequisites marked in SyogoNewSyogoP is below level 6. A Zyumin with
                        // no current syogo (-1) skips every prerequisite check.
                        for (int j = 0; j < SyogoMax; j++)
                        {
                            if (SyogoEnabled[j] == 1)
                            {
                                int result = 1;
                                for (int k = 0; k < SyogoMax; k++)
                                {
                                    if (ZyuminSyogoIndex[HumanZyumin[human]] != -1 && SyogoNewSyogoP[j][SyogoPointIndex[k]] == 1)
                                    {
                                        if (ZyuminSyogoLevel[HumanZyumin[human]][k] >= 6)
                                        {

                                        }
                                        else
                                        {
                                            result = 0;
                                        }
                                    }
                                }
                                if (result == 1)
                                {
                                    AddEvent(13, human, j);
                                }
                            }
                        }

                        DebugCode = 4050;
                        //==========================
                        // 営業の引数（一週間マイナス1）
                        //==========================
                        if (TimeHour == TimeDayWidth * 30 / 100)
                        {
                            for (int i2 = 0; i2 < EigyoMax; i2++)
                            {
                                if (HumanEigyoWait[human][i2] > 0)
                                {
                                    HumanEigyoWait[human][i2]--;
                                }
                            }
                        }

                        //==========================
                        // 発売してから順位をはかる
                        //==========================
                        int chart = 0;
                        if (HumanHanbai[human] >= 0 && HanbaiTime[HumanHanbai[human]] == 2 && HanbaiChart[HumanHanbai[human]][1] > 0)
                        {
                            chart = HanbaiChart[HumanHanbai[human]][1];
                        }
                        else
                        {
                            chart = ZyuminTopRank[HumanZyumin[human]];
                        }

                        DebugCode = 4060;
                        //==========================
                        // 営業
                        //==========================
                        if (ZyuminCDMax[HumanZyumin[human]] > 0)
                        {
                            DebugCode = 4070;
                            for (int i2 = 0; i2 < EigyoMax; i2++)
                            {
                                DebugCode = 4071;

                                if (HumanEigyoWait[human][i2] == 0 && HumanEigyoMax[human][i2] >= 0)
                                {
                                    DebugCode = 4072;
                                    HumanEigyoWait[human][i2] = (short)(EigyoZWait[i2] + Rndm(3));
                                    int[] checker = new int[7];
                                    if (HumanEigyoMax[human][i2] >= 0 && Rndm(EigyoZKakuritu[i2] + HumanEigyoMax[human][i2] * EigyoZBairitu[i2]) <= 1)
                                    {
                                        checker[0] = 1;
                                    }
                                    // An EigyoZChart of 0 means no chart requirement. Otherwise
                                    // the position must be ranked and at or inside the limit.
                                    // Example: limit 10 passes position 7 and fails position 12 or
                                    // an unranked 0.
                                    if (EigyoZChart[i2] > 0)
                                    {
                                        if (chart > 0 && chart <= EigyoZChart[i2])
                                        {
                                            checker[1] = 1;
                                        }
                                    }
                                    else
                                    {
                                        checker[1] = 1;
                                    }
                                    if (ZyuminNinki[HumanZyumin[human]][EigyoZFanIndex[i2] % 4][EigyoZFanIndex[i2] / 4] >= EigyoZFanHuman[i2])
                                    {
                                        checker[2] = 1;
                                    }
                                    if (ZyuminCDMax[HumanZyumin[human]] >= EigyoZCDMax[i2])
                                    {
                                        checker[3] = 1;
                                    }
                                    if (HumanRecord[human] >= EigyoZSyozoku[i2])
                                    {
                                        checker[4] = 1;
                                    }
                                    if (syogoLevelSum >= EigyoZSyogoMax[i2])
                                    {
                                        checker[5] = 1;
                                    }
                                    if (ZyuminSyogoLevel[HumanZyumin[human]][EigyoZSyogoIndex[i2]] >= EigyoZSyogoLevel[i2])
                                    {
                                        checker[6] = 1;
                                    }
                                    int failCount = 0;
                                    for (int j = 0; j < checker.Length; j++)
                                    {
                                        if (checker[j] == 0)
                                        {
                                            failCount++;
                                        }
                                    }
                                    // When BonusStrFlag is 3, the first offer that comes due
                                    // queues offer BonusEigyo regardless of the checks, and then
                                    // clears both values. This is how the bonus dialogue near the
                                    // end of the method grants an offer.
                                    if (failCount == 0 && BonusStrFlag != 3)
                                    {
                                        AddEvent(5, human, i2);
                                    }
                                    else if (BonusStrFlag == 3)
                                    {
                                        AddEvent(5, human, BonusEigyo);
                                        BonusStrFlag = 0;
                                        BonusEigyo = 0;
                                    }
                                }
                            }
                        }
                    }

                    DebugCode = 4075;
                    //==========================
                    // 左の人　アーティストレーベルと感覚再開
                    //==========================
                    if (ArtistBosyuNow[i] > 0)
                    {

                        ArtistBosyuNow[i]++;
                        for (int j = 0; j < ArtistBosyuMobMax[i]; j++)
                        {
                            if (ArtistBosyuMobTime[i][j] >= 250)
                            {
                                ArtistBosyuMobTime[i][j] = 80;
                            }
                            ArtistBosyuMobTime[i][j]++;
                            ArtistBosyuMobAnime[i][j]++;
                        }

                        if (ArtistBosyuNow[i] >= ArtistBosyuMax[i])
                        {
                            ArtistBosyuNow[i] = ArtistBosyuMax[i];
                            AddEvent(1, i, 0);
                        }
                    }
                }

                //==========================
                // 研究室
                //==========================
                DebugCode = 5000;

                //==========================
                // グッズ
                //==========================
                DebugCode = 6000;
                // Goods research advances one step every 10 hours while it is running (above 0).
                // When it finishes it goes back to 0 and event 8 is queued for the researched
                // goods item.
                if (GoodsKenkyuNow > 0)
                {
                    if (TimeHour % 10 == 0)
                    {
                        GoodsKenkyuNow++;
                        if (GoodsKenkyuNow >= GoodsKenkyuMax)
                        {
                            GoodsKenkyuNow = 0;
                            AddEvent(8, GoodsKenkyuIndex, 0);
                        }
                    }
                }

            }
            
            //==========================
            // ライブシーン
            //==========================
            if (MainMode == 3)
            {
                // Between 20 frames after opening and 100 before the end, every 10 frames, new
                // audience arrives based on the remaining popularity, which then drops by one.
                // Example: LiveNinkiLong 50 with LiveNinkiPoint 80 gives (500 + 25)×80/100 = 420,
                // plus Rndm(42).
                if (FormTime >= LiveOpenTime + 20 && FormTime <= LiveTimeMax - 100 && FormTime % 10 == 0)
                {
                    int nokori = 0;
                    if (LiveNinkiLong > 0)
                    {
                        nokori = LiveNinkiLong * 10 + LiveNinkiLong * LiveNinkiLong / 100;
                        nokori = nokori * LiveNinkiPoint / 100;
                        if (nokori < 10)
                        {
                            nokori = 1 + Rndm(10);
                        }
                        if (nokori / 10 > 0)
                        {
                            nokori += Rndm(nokori / 10);
                        }
                        LiveNinkiLong--;
                    }
                    //===================================================
                    // ボーナスの確率
                    //===================================================
                    double bonusScout = 1.00;
                    if (ZyuminService[ArtistIndex][0] == 0) //透明アイドルサービス
                    {
                        if (serviceType == 2) //手数料2倍
                        {
                            bonusScout = 1.00 + serviceVal / 100.00; //2倍だが加算で指定する
                        }
                    }
                    double bonusSign = 1.00;
                    if (ZyuminService[ArtistIndex][4] == 0) //早撃ちガンマサービス
                    {
                        bonusSign = 1.10; //10％割増
                    }
                    double bonusFire = 1.00;
                    if (HumanFire[ArtistIndex] != 0) //パッション属性補正
                    {
                        bonusFire = 1.00 + (HumanFire[ArtistIndex] + 3) / 30.0;
                    }
                    // The unit parameter bonus grows in three bands. Any bonus is at least 1.10,
                    // and the final cap is 1.70. Examples: 800 gives 1.05, raised to 1.10. 3200
                    // gives 1.20. 6000 gives 1.42. 12000 gives 1.70.
                    double bonusPara = 1.00;
                    if (UnitPara(0, HumanIndex) <= 5000)
                    {
                        bonusPara = 1.00 + UnitPara(0, HumanIndex) / 16000.00;
                        if (bonusPara > 1.00 && bonusPara < 1.10)
                        {
                            bonusPara = 1.10;
                        }
                        else if (bonusPara >= 1.30)
                        {
                            bonusPara = 1.30;
                        }
                    }
                    else if (UnitPara(0, HumanIndex) <= 10000)
                    {
                        bonusPara = 1.30 + UnitPara(0, HumanIndex) / 50000.00;
                        if (bonusPara >= 1.50)
                        {
                            bonusPara = 1.50; //ここから先めっちゃ渋い
                        }
                    }
                    else
                    {
                        bonusPara = 1.50 + UnitPara(0, HumanIndex) / 60000.00;
                        if (bonusPara >= 1.80)
                        {
                            bonusPara = 1.80;
                        }
                    }
                    if (bonusPara > 1.00 && bonusPara < 1.10)
                    {
                        bonusPara = 1.10;
                    }
                    if (bonusPara >= 1.70)
                    {
                        bonusPara = 1.70;
                    }
                    // The arrivals are halved with integer math first, then multiplied by all the
                    // bonuses and truncated. Example: 420 with sign 1.1 and parameter 1.1 gives
                    // 210 × 1.21 = 254.
                    nokori = (int)(nokori * 50 / 100 * bonusScout * bonusFire * bonusSign * bonusPara);

                    // The audience total never exceeds the venue capacity LiveSyuyoMax[LiveIndex].
                    LiveInHumanMax += nokori;
                    if (LiveInHumanMax > LiveSyuyoMax[LiveIndex])
                    {
                        LiveInHumanMax = LiveSyuyoMax[LiveIndex];
                    }
                }
                // LiveCloseTime is recorded in the exact frame the show reaches LiveTimeMax. 75
                // frames later, the encore (service 3, only if not already played) restarts the
                // clock with a 270-frame show and the encore popularity values. Otherwise
                // FormUnload ends the scene.
                if (FormTime >= LiveTimeMax)
                {
                    if (FormTime == LiveTimeMax)
                    {
                        LiveCloseTime = FormTime;
                    }

                    if (FormTime >= LiveTimeMax + 75)
                    {
                        if (ZyuminService[ArtistIndex][3] == 0 && EncoreFlag == 0)
                        {
                            FormTime = 0;
                            LiveCloseTime = 0;
                            EncoreFlag = 1;
                            LiveTimeMax = 270;

                            liveSelectCDFlag = false;

                            LiveNinkiLong = ELiveNinkiLong;
                            LiveNinkiPoint = ELiveNinkiPoint;
                            for (int i = 0; i < LiveHumanMax; i++)
                            {
                                Fall[i] = 0;
                                FallVar[i] = 0;
                                FallCount[i] = 0;
                            }
                        }
                        else
                        {
                            FormUnload = 1;
                        }
                    }

                }

                // The number of visible audience figures is the audience's share of capacity times
                // 14 × LiveHumanMaxY. Example: 500 of 1000 with 6 rows gives 500×84/1000 = 42.
                // Service 2 shows a quarter of them at the sign stall.
                HumanDexMax = (LiveInHumanMax * (14 * LiveHumanMaxY)) / LiveSyuyoMax[LiveIndex];
                if (ZyuminService[ArtistIndex][2] == 0)
                {
                    HumanDexStallMax = HumanDexMax / 4;
                }

                // Goods stall purchases are rolled once per new figure. Sorting2 is how far rolls
                // have been made, and Sorting3 is where the current batch starts. Example: when
                // the quarter count grows from 10 to 12, figures 10 and 11 are rolled on the next
                // frame, and HumanGoodsFlag then blocks further rolls until the count grows again.
                HumanGoodsStallSorting1 = HumanDexMax / 4;
                if (HumanGoodsFlag == 1 && HumanGoodsStallSorting1 > HumanGoodsStallSorting2)
                {
                    HumanGoodsFlag = 0;
                    HumanGoodsStallSorting3 = HumanGoodsStallSorting2;
                    HumanGoodsStallSorting2 = HumanGoodsStallSorting1;
                }
                if (HumanGoodsFlag == 0)
                {
                    HumanGoodsStallSorting2 = HumanGoodsStallSorting1;
                    int[] slotGoods = new int[4];
                    int goods = -1;
                    int prob = 0;
                    for (int t = HumanGoodsStallSorting3; t < HumanGoodsStallSorting2; t++)
                    {
                        int slotGoodsCount = 0;
                        // The stocked goods come from the shared ZyuminIndex slots, with -1
                        // meaning an empty slot. The 4-entry buffer requires no more than four
                        // filled slots. With none filled, the batch ends early.
                        for (int k = 0; k < ZyuminSlot[ZyuminIndex]; k++)
                        {
                            if (ZyuminGoods[ZyuminIndex][k] != -1)
                            {
                                slotGoods[slotGoodsCount] = ZyuminGoods[ZyuminIndex][k];
                                slotGoodsCount++;
                            }
                        }
                        if (slotGoodsCount == 0)
                        {
                            break;
                        }
                        int pick = Rndm(slotGoodsCount);
                        goods = slotGoods[pick];
                        if (goods != -1)
                        {
                            // The purchase chance is out of 10000: GoodsProb × 100, plus a quarter
                            // of that for each combo point with the current SyogoIndex. Example:
                            // GoodsProb 30 with combo 2 gives 3000 + 2×750 = 4500.
                            prob = GoodsProb[goods] * 100 + GoodsCombi[goods][SyogoIndex] * (GoodsProb[goods] * 100 / 4);
                        }
                        if (Rndm(10000) < prob)
                        {
                            HumanGoodsStallSelect[HumanGoodsStallMax] = goods;

                            int kingaku = (LiveNinkiPoint + GoodsProb[goods]) / 30;
                            kingaku += Rndm(GoodsNinki[goods][HumanGoodsStallType[HumanGoodsStallMax] / 4][HumanGoodsStallType[HumanGoodsStallMax] % 2] / 10);

                            // An out-of-stock pick still takes a stall entry, marked -1. Otherwise
                            // one to about kingaku units are bought, never more than the stock. A
                            // passed satisfaction roll can raise LiveManzoku by 1, capped at 100.
                            if (GoodsZaiko[goods] <= 0)
                            {
                                HumanGoodsStallSelect[HumanGoodsStallMax] = -1;
                            }
                            else
                            {
                                if (Rndm(GoodsNinki[goods][HumanGoodsStallType[HumanGoodsStallMax] / 4][HumanGoodsStallType[HumanGoodsStallMax] % 2] * 10) >= Rndm(LiveSyuyoMax[LiveIndex] / 100))
                                {
                                    if (Rndm(2) == 0)
                                    {
                                        LiveManzoku++;
                                    }
                                    if (LiveManzoku > 100)
                                    {
                                        LiveManzoku = 100;
                                    }
                                }
                                //動物園モード
                                if (ZyuminService[ArtistIndex][0] == 0 && serviceType == 0)
                                {
                                    kingaku += Rndm(serviceVal) + 1;
                                }
                                int kaisuu = Rndm(kingaku) + 1;
                                if (kaisuu >= GoodsZaiko[goods])
                                {
                                    kaisuu = GoodsZaiko[goods];
                                }
                                HumanGoodsStallVar[HumanGoodsStallMax] = kaisuu;
                                GoodsBuy(goods, HumanGoodsStallVar[HumanGoodsStallMax], 0);
                            }
                            HumanGoodsStallMax++;
                        }
                    }
                    HumanGoodsFlag = 1;
                }
                // heliValue passes LiveOpenTime + FormTime to the dance only after the entrance
                // has finished (heliFlag 0). During service 4's entrance, performer 0 is eased
                // down to y 63, and FormTime is held by undoing the frame's increment.
                int SpotNumber = 0;
                int heliValue = 0;

                if (heliFlag == 0)
                {
                    heliValue = LiveOpenTime + FormTime;
                }
                if (ZyuminService[ArtistIndex][4] == 0)
                {
                    if (LiveHumanY[0] <= 61 && FormTime3 >= 100 && heliFlag == 1)
                    {
                        LiveHumanX[0] = 112;
                        LiveHumanX_[0] = LiveHumanX[0];
                        LiveHumanY[0] += bririlin.unity.graph.Graph.Easing(0, 63, 75, FormTime3 - 100, -100);
                        if (LiveHumanY[0] >= 63)
                        {
                            LiveHumanY[0] = 63;
                        }
                        LiveHumanAnime[0] = 24;
                        FormTime--;
                    }
                    else if (LiveHumanY[0] >= 63 && heliFlag == 1)
                    {
                        LiveHumanAnime[0] = 27;
                        FormTime--;
                    }
                    // The entrance ends at FormTime3 140. FormTime2 is reset once, then heliFlag
                    // is cleared.
                    if (FormTime3 >= 140)
                    {
                        if (heliFlag == 1)
                        {
                            FormTime2 = 0;
                        }
                        heliFlag = 0;
                    }
                }
                // The main show calls Dance1, whose result is the spot number passed to every
                // audience figure. The encore calls Dance2 and leaves the spot at 0.
                if (EncoreFlag == 0)
                {
                    SpotNumber = Dance1(heliValue);
                }
                else
                {
                    Dance2(heliValue);
                }

                for (int i = 0; i < HumanDexMax; i++)
                {
                    liveHuman(i, SpotNumber, 0);
                }
                for (int i = 0; i < HumanDexStallMax; i++)
                {
                    //人間の数指定、指定スポット番号、リビングか否か
                    liveHumanSignStall(i, 0, 1);
                }
                for (int i = 0; i < HumanGoodsStallMax; i++)
                {
                    liveHumanGoodsStall(i, 0);
                }


                // TList is rebuilt as the audience figures that can react. They must not stand on
                // the listed spot numbers, must be in mode 2, and must have no bubble and a spot
                // of 0 or more.
                TListMax = 0;
                for (int i = 0; i < HumanDexMax; i++)
                {
                    if (HumanDexSpot[i] == 5 || HumanDexSpot[i] == 6 || HumanDexSpot[i] == 7 || HumanDexSpot[i] == 8 || HumanDexSpot[i] == 0 || HumanDexSpot[i] == 12 || HumanDexSpot[i] == 13 || HumanDexSpot[i] == 14 || HumanDexSpot[i] == 27 || HumanDexSpot[i] == 28 || HumanDexSpot[i] == 41 || HumanDexSpot[i] == 42 || HumanDexSpot[i] == 55)
                    {
                        continue;
                    }
                    if (HumanDexMode[i] == 2 && HumanDexFukiTime[i] == 0 && HumanDexSpot[i] >= 0)
                    {
                        TList[TListMax++] = i;
                    }
                }
                if (TListMax > 0)
                {
                    // The heart target is re-drawn up to 200 times to find a figure with no heart
                    // or effect showing. If none is found, the last draw is used anyway.
                    int fukiTarget = TList[Rndm(TListMax)];
                    int heartTarget = TList[Rndm(TListMax)];

                    for (int attempt = 0; attempt < 200; attempt++)
                    {
                        if (HumanDexHeartTime[heartTarget] == 0 && HumanDexEffectEnable[heartTarget] == 0)
                        {
                            break;
                        }
                        else
                        {
                            heartTarget = TList[Rndm(TListMax)];
                        }
                    }
                    // Hearts appear at random on the LiveHeartTiming beat during the main part,
                    // and on every third entrance frame while performer 0 has landed.
                    if ((FormTime < LiveTimeMax - 60 && FormTime > LiveOpenTime + 60 && FormTime % LiveHeartTiming == 0 && Rndm(liveHeartProg) == 0) || ZyuminService[ArtistIndex][4] == 0 && LiveHumanY[0] >= 63 && heliFlag == 1 && FormTime3 % 3 == 0)
                    {
                        HeartSet(heartTarget);
                    }

                    int fukiX = HumanDexX[heartTarget] / 10 - 9;
                    int fukiY = HumanDexY[heartTarget] / 10 - 30;

                    // While a thrown sign has just landed, the heart and bubble targets are drawn
                    // from figures within the 50 by 50 area around any sign.
                    if (SignFukiTime > 0)
                    {
                        int sf = 0;
                        int[] signPPN = new int[20];
                        for (int i = 0; i < TListMax; i++)
                        {
                            fukiX = HumanDexX[i] / 10 - 9;
                            fukiY = HumanDexY[i] / 10 - 30;
                            for (int j = 0; j < SignMem; j++)
                            {
                                if (BririlinMath.CheckHitPointRect(fukiX, fukiY, SignX[j] / 10 - 20, SignY[j] / 10 - 20, 50, 50))
                                {
                                    signPPN[sf] = i;
                                    sf++;
                                }
                            }
                        }
                        heartTarget = signPPN[Rndm(sf)];
                        fukiTarget = signPPN[Rndm(sf)];
                        HeartSet(heartTarget);
                        if (HumanDexFukiTime[fukiTarget] <= 0)
                        {
                            HumanDexFukiIndex[fukiTarget] = 16 + Rndm(4);
                            HumanDexFukiTime[fukiTarget] = 30;
                        }
                    }
                    // Scripted crowd bubbles play at fixed times after opening and 60 frames
                    // before the end. Encore calls come every 20 frames near the end while an
                    // encore is still available. Each write targets the same fukiTarget, so a
                    // later match in the same frame replaces an earlier one.
                    if (FormTime == LiveOpenTime + 35 || FormTime == LiveOpenTime + 36 || FormTime == LiveOpenTime + 37 || ZyuminService[ArtistIndex][4] == 0 && LiveHumanY[0] >= 63 && heliFlag == 1 && FormTime3 % 3 == 0)
                    {
                        HumanDexFukiIndex[fukiTarget] = 16 + Rndm(4);
                        HumanDexFukiTime[fukiTarget] = 30;
                    }
                    if (ZyuminService[ArtistIndex][3] == 0 && FormTime > LiveTimeMax - 60 && FormTime % 20 == 0 && EncoreFlag == 0)
                    {
                        HumanDexFukiIndex[fukiTarget] = 70;
                        HumanDexFukiTime[fukiTarget] = 30;
                    }
                    if (FormTime == LiveOpenTime + 120)
                    {
                        HumanDexFukiIndex[fukiTarget] = 19;
                        HumanDexFukiTime[fukiTarget] = 30;
                    }
                    if (FormTime == LiveOpenTime + 200 && EncoreFlag == 0)
                    {
                        HumanDexFukiIndex[fukiTarget] = 19;
                        HumanDexFukiTime[fukiTarget] = 30;
                    }
                    if (FormTime == LiveOpenTime + 300 && EncoreFlag == 0)
                    {
                        HumanDexFukiIndex[fukiTarget] = 21;
                        HumanDexFukiTime[fukiTarget] = 30;
                    }
                    if (FormTime == LiveOpenTime + 400 && EncoreFlag == 0)
                    {
                        HumanDexFukiIndex[fukiTarget] = 22;
                        HumanDexFukiTime[fukiTarget] = 30;
                    }
                    if (FormTime == LiveTimeMax - 60)
                    {
                        HumanDexFukiIndex[fukiTarget] = 20;
                        HumanDexFukiTime[fukiTarget] = 30;
                    }
                    // With service 5, a lip-sync suspicion bubble can appear every 10 frames
                    // inside the main or encore window, and each one increases LiveDoubt. A higher
                    // LiveIndex makes the Rndm roll smaller. Any DivideByZeroException raised
                    // inside is logged and the frame goes on.
                    try
                    {
                        if (ZyuminService[ArtistIndex][5] == 0 && FormTime % 10 == 0 && Rndm(10 - LiveIndex / 4) == 0)
                        {
                            if ((EncoreFlag == 0 && FormTime >= 160 && FormTime <= 420) || (EncoreFlag == 1 && FormTime >= 160 && FormTime <= 210))
                            {
                                HumanDexFukiIndex[fukiTarget] = 28;
                                HumanDexFukiTime[fukiTarget] = 30;
                                LiveDoubt++;
                            }
                        }
                    } catch (DivideByZeroException) {
                        LogD("0割が発生");
                    }
                }
                // A sign flies for 30 frames and then lands. Landing sets SignFukiTime to 5, and
                // the countdown at the end of this scene brings it to 4 in the same frame, so the
                // next four frames use the sign-area reactions.
                for (int i = 0; i < SignMem; i++)
                {
                    if (SignEnabled[i] == 1)
                    {
                        SignTime[i]++;
                        if (SignTime[i] >= 30)
                        {
                            SignFukiTime = 5;
                            SignTime[i] = 0;
                            SignEnabled[i] = 0;
                        }
                    }
                }
                for (int i = 0; i < SignMem; i++)
                {
                    if (SignEnabled[i] == 0)
                    {
                        continue;
                    }
                    int[] point = new int[2];
                    // The sign follows a Bezier curve from start to goal through a control point.
                    // The curve parameter grows by 81 each frame, and the result comes back in
                    // point.
                    bririlin.unity.graph.Graph.Bezier(SignSX[i], SignSY[i], SignPX[i], SignPY[i], SignGX[i], SignGY[i], 81 * SignTime[i], point);
                    SignX[i] = point[0];
                    SignY[i] = point[1];
                }
                if (SignFukiTime > 0)
                {
                    SignFukiTime--;
                }

            }
            //==========================
            // 図鑑表示
            //==========================
            DebugCode = 8000;
            if (MainMode == 4)
            {
                // Award scene. Timers run, and while DexSpotMode is 1 the spotlight turns 4 per
                // frame. At spot time 200 the winner (DexZyusyoIndex among four candidates) goes
                // to mode 3 and the others to mode 2. The announcement text is built,
                // HardHappyouMode advances and FormTime restarts.
                DexTime++;

                if (DexMode == 1)
                {

                }

                if (DexToroTime >= 1)
                {
                    DexToroTime++;
                }

                if (DexSpotTime > 0)
                {
                    DexSpotTime++;
                }

                //アイドルルームのスポットライト
                if (DexSpotMode == 1)
                {
                    DexSpotDegree += 4;
                    if (DexSpotTime == 200)
                    {
                        SoundPlay(1, 1);
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == DexZyusyoIndex)
                            {
                                LiveHumanTime[i] = 0;
                                LiveHumanMode[i] = 3;
                            }
                            else
                            {
                                LiveHumanTime[i] = 0;
                                LiveHumanMode[i] = 2;
                            }
                        }
                        DexSpotMode = 2;
                        DexSpotTime = 1;
                        if (LiveHumanZisya[DexZyusyoIndex] == 1)
                        {
                            HardHappyouMemo = OfficeName + " " + ZyuminName[LiveHumanZyumin[DexZyusyoIndex]] + "！";
                        }
                        else
                        {
                            HardHappyouMemo = CallDexRecordName(LiveHumanZyumin[DexZyusyoIndex]) + " " + ZyusyoKouhoName[LiveHumanZyumin[DexZyusyoIndex]] + "！";
                        }
                        HardHappyouMode++;

                        FormTime = 0;
                    }
                }

                // Candidate animations: mode 0 alternates every 12 frames, mode 1 is a short
                // gesture that goes back to mode 0 after 20 frames, mode 2 changes pose at frames
                // 20 and 75, and mode 3 smiles and shows a bubble at frame 21.
                for (int i = 0; i < LiveHumanMax; i++)
                {
                    LiveHumanTime[i]++;
                    if (LiveHumanMode[i] == 0)
                    {
                        LiveHumanAnime[i] = 3 + 27 * (LiveHumanTime[i] / 12 % 2);
                    }
                    if (LiveHumanMode[i] == 1)
                    {
                        if (LiveHumanTime[i] == 10)
                        {
                            LiveHumanAnime[i] = 12;
                        }

                        if (LiveHumanTime[i] >= 20)
                        {
                            LiveHumanTime[i] = 0;
                            LiveHumanMode[i] = 0;
                            LiveHumanAnime[i] = 3;
                        }
                    }
                    if (LiveHumanMode[i] == 2)
                    {
                        if (LiveHumanTime[i] == 20)
                        {
                            LiveHumanAnime[i] = 25;
                        }
                        if (LiveHumanTime[i] == 75)
                        {
                            LiveHumanAnime[i] = 26;
                        }
                    }
                    if (LiveHumanMode[i] == 3)
                    {
                        if (LiveHumanTime[i] == 1)
                        {
                            LiveHumanSmile[i] = 2;
                            LiveHumanAnime[i] = 27;
                        }

                        if (LiveHumanTime[i] == 21)
                        {
                            LiveHumanFukiTime[i] = 50;
                            LiveHumanFukiIndex[i] = 3;
                        }
                    }
                }

                // Audience figures start a 30-frame cheer at random. There are none at
                // HardHappyouMode 10, many at 11 through Rndm(10), and few through Rndm(120)
                // otherwise. (spot % 14)/7 is 0 or 1 and picks the pose set for the figure's half
                // of its 14-wide row.
                for (int i = 0; i < HumanDexMax; i++)
                {
                    if (HumanDexTime[i] == 0)
                    {
                        int rint = 0;
                        if (HardHappyouMode == 10)
                        {
                            rint = 0;
                        }
                        else if (HardHappyouMode == 11)
                        {
                            rint = 10;
                        }
                        else
                        {
                            rint = 120;
                        }

                        if (rint > 0 && Rndm(rint) == 0)
                        {
                            HumanDexTime[i] = 1;
                        }
                    }
                    if (HumanDexTime[i] > 0)
                    {

                        HumanDexTime[i]++;
                        if (HumanDexTime[i] > 30)
                        {
                            HumanDexTime[i] = 0;
                        }
                        if (HumanDexTime[i] == 2)
                        {

                            HumanDexAnime[i] = 12 + (HumanDexSpot[i] % 14) / 7;
                        }
                        else if (HumanDexTime[i] == 18)
                        {

                            HumanDexAnime[i] = (HumanDexSpot[i] % 14) / 7 * 6;
                        }
                    }
                }


            }
            //==========================
            // 必要な時間を経過させるもの
            //==========================
            DebugCode = 9000;
            // Audience bubble and heart timers count down to 0 in every mode. Effects are switched
            // off once their frame passes 8.
            for (int i = 0; i < HumanDexMax; i++)
            {
                if (HumanDexFukiIndex[i] >= 0 && HumanDexFukiTime[i] > 0)
                {
                    HumanDexFukiTime[i]--;
                }
                if (HumanDexHeartTime[i] > 0)
                {
                    HumanDexHeartTime[i]--;
                }
                if (HumanDexEffectFrame[i] > 8)
                {
                    HumanDexEffectFrame[i] = 0;
                    HumanDexEffectEnable[i] = 0;
                }
            }
            for (int i = 0; i < LiveHumanMax; i++)
            {
                if (LiveHumanFukiTime[i] > 0)
                {
                    LiveHumanFukiTime[i]--;
                }
            }


            //==========================
            // ポインタを消去
            //==========================
            if (PointerObjec >= 0 && ObjecEnabled[PointerObjec] == 0)
            {
                PointerObjec = -1;
                PointerTime = 0;
            }
            if (PointerTime > 0)
            {
                PointerTime--;
            }


            //==========================
            // とっておきのイベント
            //==========================
            DoEvent();

            //==========================
            //==========================
            // ヘルプ発見
            //==========================
            //==========================
            int zenbuSeityou = 0;
            for (int i = 0; i < GoodsMax; i++)
            {
                if (GoodsExp[i] >= nextExpTable_[GoodsLevel[i]])
                {
                    zenbuSeityou = 1;
                }
            }
            // Only one of these dialogues is queued per frame. Lip-sync result 1 or 2 comes first:
            // it shows its dialogue, clears the flag and applies the eight DoubtFan values to the
            // shared ZyuminIndex, with zeros filling the argument positions between pairs.
            // Otherwise the goods level-up help comes up once.
            if (LiveDoubtFlag == 1)
            {

                AddKaiwa("本次演唱被发现是假唱了u2026。/虽然保存了体力，但是粉丝可能会减少。", 26, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                LiveDoubtFlag = 0;

                CallNinkiUp(ZyuminIndex, DoubtFan1[0], DoubtFan1[1], 0, 0, DoubtFan1[2], DoubtFan1[3], 0, 0, DoubtFan1[4], DoubtFan1[5], 0, 0, DoubtFan1[6], DoubtFan1[7], 0, 0);

            }
            else if (LiveDoubtFlag == 2)
            {

                AddKaiwa("本次演唱会被发现是假唱u2026。/但是，假唱可以做到那种程度真是厉害啊，赶快给我写信吧。", 26, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                LiveDoubtFlag = 0;

                CallNinkiUp(ZyuminIndex, DoubtFan2[0], DoubtFan2[1], 0, 0, DoubtFan2[2], DoubtFan2[3], 0, 0, DoubtFan2[4], DoubtFan2[5], 0, 0, DoubtFan2[6], DoubtFan2[7], 0, 0);

            }
            else if (HelpTalk[17] == 0 && zenbuSeityou == 1)
            {
                HelpTalk[17] = 1;

                AddKaiwa("随着出售商品数量的增加等级会提升。/前往商品信息界面进行升级吧。", 0);
            }

            //＠　付帯効果による演出
            if (ModeForm == 0)
            {

                // With no form open, a new-goods unlock (EventActionMode 3) or reaching 100% bonus
                // (BonusEventFlag 2) opens form 25. BonusEventFlag moves from 2 to 1, which
                // enables the monthly bonus event, while EventActionMode 3 clears it to 0.
                if (EventActionMode == 3 || BonusEventFlag == 2)
                {
                    String str = string.Empty;
                    if (EventActionMode == 3)
                    {
                        BonusEventFlag = 0;
                        str = "可以制作新商品！！";
                        
                    }
                    else if (BonusEventFlag == 2)
                    {
                        BonusEventFlag = 1;
                        str = "恭喜您！！|奖励达成率|到达100％！！";
                    }
                    SoundPlay(1, 1);

                    AddKaiwa(str, 0, 0, 14, 3);
                    EventGraphic = 0;
                    EventStringCenter = -1;
                    EventGChange(2,EventGraphic);
                    EventModoriForm = 0;
                    ModeForm = 25;
                }
                else if (BonusStrFlag == 1)
                {


                    // BonusStrFlag 1 shows its dialogue, opens form 14 and moves to 3. At 3 the
                    // next business offer that comes due is granted as BonusEigyo.
                    AddKaiwa("随着达成率的提升，我们事务所的人气也会提升!!/这样业务委托也会增加。", 0, 1, 14, 4, "-2", -2);
                    ModeForm = 14;
                    BonusStrFlag = 3;
                }
                else if (BonusStrFlag == 2)
                {

                    // zyouken is indexed by LiveIndex 0 to 12 and gives the concept points a bonus
                    // reward grants. Example: LiveIndex 2 gives 15. HumanIndex becomes the last
                    // human whose Zyumin matches the shared ZyuminIndex.
                    int[] zyouken = new int[]{12,0,15,0,18,0,20,0,22,0,25,30,0};
                    for (int i = 0; i < HumanZyumin.Length; i++)
                    {
                        if (HumanZyumin[i] == ZyuminIndex)
                        {
                            HumanIndex=i;
                        }
                    }
                    string message = Replace("因达成率上升|标题『<0>』解锁!!", ThemaName[LiveBonusRewardType[LiveIndex][0]]);
                    // With BonusConceptFlag 1, the theme-unlock message is replaced by a
                    // concept-points message, KaiwaNextAction is set to 11, and the points are
                    // added to LiveHakkenConcept.
                    if (BonusConceptFlag == 1)
                    {
                        message = "由于达成率上升了|还"+zyouken[LiveIndex]+"发现了灵感点！";
                        KaiwaNextAction = 11;
                        LiveHakkenConcept += zyouken[LiveIndex];
                    }
                    AddKaiwa(message, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                    ModeForm = 14;
                    BonusStrFlag = 0;
                }
            }


            //==========================
            // ロイヤルライブの判定
            //==========================
            if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0)
            {
                // Artist 1 is checked first: the first artist whose RoyalMedia count reaches
                // KaraokeNinkiVal has its karaoke flag latched. KaraokeEvent runs on every idle
                // main-mode frame, including frames with all-zero arguments.
                int ninkiv = 0;
                int ninkip = 0;
                int ninkiu = 0;
                if (RoyalMedia1 >= KaraokeNinkiVal && KaraokeNinkiFlag1 == 0)
                {   //まずアーティスト1が指名数に達した場合
                    ninkiv = RoyalMedia1;
                    ninkip = NinkiCustomer(ArtistHuman[0]);
                    KaraokeNinkiFlag1 = 1;
                    ninkiu = 0;
                }
                else if (RoyalMedia2 >= KaraokeNinkiVal && KaraokeNinkiFlag2 == 0)
                {   //次にアーティスト2が指名数に達した場合
                    ninkiv = RoyalMedia2;
                    ninkip = NinkiCustomer(ArtistHuman[1]);
                    KaraokeNinkiFlag2 = 1;
                    ninkiu = 1;
                }
                KaraokeEvent(ninkiv, ninkip, ninkiu);
            }

            //==========================
            // アーティストの名声ペラップ
            //==========================
            if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0)
            {
                // Star level news items come one per frame through the else-if chain. The CD-unit
                // news items 13 to 15 each fire once while looping over ArtistVal() entries.
                if (KaishaStar >= 2 && NewsTalk[10] == 0)
                {
                    NewsTalk[10] = 1;
                    AddEvent(21, 10, 0);
                }
                else if (KaishaStar >= 3 && NewsTalk[11] == 0)
                {
                    NewsTalk[11] = 1;
                    AddEvent(21, 11, 0);
                }
                else if (KaishaStar >= 5 && NewsTalk[12] == 0)
                {
                    NewsTalk[12] = 1;
                    AddEvent(21, 12, 0);
                }

                for (int i = 0; i < ArtistVal(); i++)
                {
                    if (HumanCDUriage[i][0] >= 500000 && NewsTalk[13] == 0)
                    {
                        NewsTalk[13] = 1;
                        AddEvent(21, 13, 0);
                    }
                    else if (HumanCDUriage[i][0] >= 1000000 && NewsTalk[14] == 0)
                    {
                        NewsTalk[14] = 1;
                        AddEvent(21, 14, 0);
                    }else if (HumanCDUriage[i][0] >= 5000000 && NewsTalk[15] == 0)
                    {
                        NewsTalk[15] = 1;
                        AddEvent(21, 15, 0);
                    } 

                }
            }

            //==========================
            // 情報：アーティスト
            //==========================
            InfoMax = 0;
            if (KaishaOffice == 0)
            {
                ArtistMax = 1;
                LessonKeiyakuMax = 4;
            }
            else if (KaishaOffice == 1)
            {
                ArtistMax = 2;
                LessonKeiyakuMax = 6;
            }
            else if (KaishaOffice == 2)
            {
                ArtistMax = 2;
                LessonKeiyakuMax = 10;
            }
            for (int i = 0; i < ArtistMax; i++)
            {
                InfoMode[InfoMax] = 0;
                InfoList[InfoMax] = i;
                InfoMax++;
            }

            //==========================
            // 情報：日時
            //==========================
            InfoMode[InfoMax] = 1;
            InfoList[InfoMax] = 0;
            InfoMax++;

        }
    }
}
