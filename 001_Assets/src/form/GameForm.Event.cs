/*
 * Runs one queued game event per call: it scans the EventMode slots for the first positive code
 * and uses the paired EventTemp and EventTemp2 values as that event's arguments (EventSuzi,
 * EventSuzi2). Each code has its own block, which updates shared GameForm state, builds message
 * text for AddKaiwa and often sets ModeForm, KaiwaNextAction or the form position fields that
 * other code reads next. While ModeForm is non-zero or MainMode is above 1, nothing is handled and
 * the queue stays as it is. After a handler runs, its slot is cleared, EventMax is recounted and
 * the scan stops, so later events wait for later calls.
 */
using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {

        //==================================================================
        //イベント処理
        public void DoEvent()
        {
            // Scratch variables shared by every handler: a is the queue slot, b and c are loop
            // counters, and e is reused as a random pick, a lookup result or an amount, depending
            // on the block.
            int a, b, c, e;
            string z;
            // Slots are scanned from index 0, so when several are pending the lowest index is
            // handled first.
            for (a = 0; a < EventMode.Length; a++) {
                if (EventMode[a] > 0) {
                    // Neither guard depends on a, so when either one holds, every pending slot is
                    // skipped and all events stay queued until a later call.
                    if (ModeForm != 0) {
                        continue;
                    }
                    if (MainMode > 1) {
                        continue;
                    }
                    // These values are copied into fields rather than locals, so code that runs
                    // after the dialog (through KaiwaNextAction or ModeForm) can still read the
                    // event's arguments.
                    EventSuzi = EventTemp[a];
                    EventSuzi2 = EventTemp2[a];
                    //新人募集完了
                    if (EventMode[a] == 1) {
                        ArtistIndex = EventSuzi;
                        // Clears the recruiting flag for this artist slot before the candidates
                        // are drawn, whatever the outcome.
                        ArtistBosyuNow[ArtistIndex] = 0;
                        // Number of draw attempts: the recruitment's BosyuHakkenMax plus Rndm(2).
                        // For example, a base of 3 gives 3 draws, or 4 if Rndm(2) returns 1.
                        int HaiseiSuu = BosyuHakkenMax[ArtistBosyuIndex[ArtistIndex]] + Rndm(2);
                        // A working copy of ZyuminEnabled in which drawn candidates are marked 3,
                        // so one draw cannot pick the same one again. ZyuminEnabled itself is
                        // never changed here. Only the first ZyuminMax entries are copied, and
                        // those are the only ones read.
                        int[] ZyuminEnabled2 = new int[ZyuminEnabled.Length];
                        for (c = 0; c < ZyuminMax; c++) {
                            ZyuminEnabled2[c] = ZyuminEnabled[c];
                        }
                        int RecordZyusyoJyoukyo = 0; //獲得した受賞の数
                        // Counts the records with at least one win, not the total number of wins.
                        // For example, RecordZyusyoMax values {2, 0, 1} give 2.
                        for (c = 0; c < RecordMax; c++) {
                            if (RecordZyusyoMax[c] > 0) {
                                RecordZyusyoJyoukyo++;
                            }
                        }
                        // Candidates may have a rank up to and including this value, and the
                        // hidden-entry checks below compare against it as well.
                        int BosyuRankNow = BosyuHakkenRank[ArtistBosyuIndex[ArtistIndex]];
                        ZyuminListMax = 0;
                        // Each attempt rebuilds the candidate list from scratch, because the
                        // previous attempt marked its pick in ZyuminEnabled2. An attempt with no
                        // candidates adds nothing, so ZyuminListMax can end up below HaiseiSuu, or
                        // at 0.
                        for (b = 0; b < HaiseiSuu; b++) {
                            TListMax = 0;
                            for (c = 0; c < ZyuminMax; c++) {
                                // A candidate needs a rank within range, a status of 2 in both
                                // arrays (so it is not yet drawn), and a ZyuminSyurui of 0 or 2.
                                if (ZyuminRank[c] <= BosyuRankNow && ZyuminEnabled[c] == 2 && ZyuminEnabled2[c] == 2) {
                                    if (ZyuminSyurui[c] == 0 || ZyuminSyurui[c] == 2) {
                                        TList[TListMax] = c;
                                        TListMax++;
                                    }
                                }
                            }
                            if (TListMax > 0) {
                                // e indexes TList directly, so the Rndm(TListMax) result is used
                                // as a position within the TListMax candidates just collected.
                                e = TList[Rndm(TListMax)];
                                ZyuminEnabled2[e] = 3;
                                ZyuminList[ZyuminListMax] = e;
                                ZyuminListMax++;
                            }
                        }
                        //隠しキャラチェック
                        if (BosyuRankNow >= 4 && ZyuminEnabled[ZyuminPointIndex[94]] == 2 && RecordZyusyoJyoukyo >= 3 && Rndm(4) == 0 && (TimeDay / 48 + 1 >= 10)) {
                            // This fixed entry is appended only when every gate passes: rank at
                            // least 4, its ZyuminEnabled equal to 2, at least 3 won records,
                            // Rndm(4) returning 0, and TimeDay / 48 + 1 >= 10. The last gate holds
                            // from TimeDay 432 onward, since 432 / 48 = 9 and 9 + 1 = 10.
                            ZyuminList[ZyuminListMax] = ZyuminPointIndex[94]; ZyuminListMax++;
                        }
                        // The later hidden entries use the same pattern with stricter gates: rank
                        // 5, more won records, a higher TimeDay / 48 + 1 threshold, and for two of
                        // them a win on a specific record via RecordPointIndex. These are appended
                        // after the random draws, so they add to ZyuminListMax.
                        if (BosyuRankNow >= 5 && ZyuminEnabled[ZyuminPointIndex[95]] == 2 && RecordZyusyoJyoukyo >= 3 && Rndm(4) == 0 && (TimeDay / 48 + 1 >= 11)) {
                            ZyuminList[ZyuminListMax] = ZyuminPointIndex[95]; ZyuminListMax++;
                        }
                        if (BosyuRankNow >= 5 && ZyuminEnabled[ZyuminPointIndex[96]] == 2 && RecordZyusyoJyoukyo >= 4 && Rndm(4) == 0 && (TimeDay / 48 + 1 >= 12)) {
                            ZyuminList[ZyuminListMax] = ZyuminPointIndex[96]; ZyuminListMax++;
                        }
                        if (BosyuRankNow >= 5 && ZyuminEnabled[ZyuminPointIndex[97]] == 2 && RecordZyusyoJyoukyo >= 5 && Rndm(5) == 0 && (TimeDay / 48 + 1 >= 13)) {
                            ZyuminList[ZyuminListMax] = ZyuminPointIndex[97]; ZyuminListMax++;
                        }
                        if (BosyuRankNow >= 5 && ZyuminEnabled[ZyuminPointIndex[98]] == 2 && RecordZyusyoJyoukyo >= 6 && Rndm(5) == 0 && RecordZyusyoMax[RecordPointIndex[7]] > 0 && (TimeDay / 48 + 1 >= 15)) {
                            ZyuminList[ZyuminListMax] = ZyuminPointIndex[98]; ZyuminListMax++;
                        }
                        if (BosyuRankNow >= 5 && ZyuminEnabled[ZyuminPointIndex[99]] == 2 && RecordZyusyoJyoukyo >= 7 && Rndm(5) == 0 && RecordZyusyoMax[RecordPointIndex[10]] > 0 && (TimeDay / 48 + 1 >= 15)) {
                            ZyuminList[ZyuminListMax] = ZyuminPointIndex[99]; ZyuminListMax++;
                        }
                        // The result of Rndm(2) is scaled by 9. A result of 0 or 1 makes the check
                        // below look at ZyuminPointIndex[100] or ZyuminPointIndex[109].
                        int chk = Rndm(2) * 9;
                        if (chk > 109) {
                            chk = 109;
                        }
                        LogD("ind" + chk);
                        if (BosyuRankNow >= 5 && ZyuminEnabled[ZyuminPointIndex[chk + 100]] == 2 && RecordZyusyoJyoukyo >= 9 && Rndm(5) == 0 && RecordZyusyoMax[RecordPointIndex[10]] > 0 && (TimeDay / 48 + 1 >= 15)) {
                            ZyuminList[ZyuminListMax] = ZyuminPointIndex[chk + 100]; ZyuminListMax++;
                        }
                        LogD(BosyuRankNow + " " + RecordZyusyoJyoukyo);
                        // The message opening depends on BosyuSyurui: 0 uses one phrasing and any
                        // other value uses the other. The same split chooses the wording of the
                        // count line below.
                        z = "";
                        if (BosyuSyurui[ArtistBosyuIndex[ArtistIndex]] == 0) {
                            z = z + BosyuName[ArtistBosyuIndex[ArtistIndex]] + "招了新艺人";
                        } else {
                            z = z + "尝试了" + BosyuName[ArtistBosyuIndex[ArtistIndex]] + "选拔";
                        }
                        // With no candidates, the plain message is shown with 0 as its second
                        // argument. The success path below passes 43 instead.
                        if (ZyuminListMax == 0) {
                            z += "/很遗憾没有发现优秀的人才寻找其他方法吧。";
                            AddKaiwa(z, 0);
                        }
                        else {
                            if (BosyuSyurui[ArtistBosyuIndex[ArtistIndex]] == 0) {
                                z += "/ " + ZyuminListMax + "发现了新人!!";
                            } else {
                                z += "/ " + ZyuminListMax + "文件审查通过!!";
                            }
                            z += "选择谁呢";
                            AddKaiwa(z, 43);
                            // Zeroes the status and form positions before the candidate choice
                            // opens, so it does not inherit offsets from an earlier form.
                            StatusX = 0;
                            StatusY = 0;
                            FormX = 0;
                            FormY = 0;
                        }
                    }
                    //新曲制作
                    if (EventMode[a] == 2) {
                        // ArtistHuman maps the artist slot to a human index. A negative value
                        // means nothing below runs except the log line.
                        ArtistIndex = EventSuzi;
                        HumanIndex = ArtistHuman[ArtistIndex];
                        // ZyuminIndex is logged before it is updated, so this line prints the
                        // value left from earlier code.
                        LogD("进行制作" + ArtistIndex + " " + HumanIndex + " " + ZyuminIndex);
                        if (HumanIndex >= 0) {
                            ZyuminIndex = HumanZyumin[HumanIndex];

                            // Resets every OnpuMake counter so the production starts from zero and
                            // does not carry state from an earlier session.
                            OnpuMakeTime = 0;
                            OnpuMakeNext = 0;
                            OnpuMakeEnd = 0;

                            OnpuMakeItemUse = 0;
                            OnpuMakeFireTime = 0;
                            OnpuMakeFireOnpu = 0;

                            z = "";
                            // HumanNewCDTime selects the stage message: 1, 2 and 3 each have one.
                            // With any other value, z stays empty and no dialog is added, but
                            // KaiwaNextAction is still set below.
                            if (HumanNewCDTime[HumanIndex] == 1) {
                                z = ZyuminName[ZyuminIndex] + "进行新歌的作词。";
                                AddKaiwa(z, 24);
                            }
                            else if (HumanNewCDTime[HumanIndex] == 2) {
                                z = ZyuminName[ZyuminIndex] + "进行新歌的作曲。";
                                AddKaiwa(z, 24);
                            }
                            else if (HumanNewCDTime[HumanIndex] == 3) {
                                z = "终于要进行新歌的录制了!!/";
                                //同じテーマチェック
                                HumanOnaziThema[HumanIndex] = 0;
                                // All three stored theme entries must be equal for the
                                // repeat-theme flag. If any one differs, the flag stays at the 0
                                // assigned just before.
                                if (HumanNewCDZenkaiThema[HumanIndex][0] == HumanNewCDZenkaiThema[HumanIndex][1] && HumanNewCDZenkaiThema[HumanIndex][0] == HumanNewCDZenkaiThema[HumanIndex][2]) {
                                    HumanOnaziThema[HumanIndex] = 1;
                                }
                                if (HumanOnaziThema[HumanIndex] == 1) {
                                    z += "虽然会担心用同一个主题会重复但是先唱唱看吧";
                                }
                                else {
                                    // CallSyogoThema compares the artist's current title with the
                                    // chosen theme. Results 0 to 3 each add one line, and any
                                    // other result adds nothing after the recording heading.
                                    e = CallSyogoThema(ZyuminSyogoIndex[ZyuminIndex], HumanNewCDThemaIndex[HumanIndex]);
                                    if (e == 0) {
                                        z += "加油完成一首完美的歌曲吧!!";
                                    }
                                    else if (e == 1) {
                                        z += "演艺道路和主题很一致，尽情歌唱吧!!";
                                    }
                                    else if (e == 2) {
                                        z += "演艺道路和标题不是很一致那就让我用歌声来弥补吧!!";
                                    }
                                    else if (e == 3) {
                                        z += "演艺道路和标题非常匹配也许这首歌能成为经典曲目!!";
                                    }
                                }
                                AddKaiwa(z, 24,
                                    1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                            }
                            // Set for every human found, whichever stage branch ran.
                            KaiwaNextAction = 2;

                        }
                    }
                    //特許イベント
                    if (EventMode[a] == 3) {
                        // The notice appears only when RoyalCDMax or RoyalCDMoney is non-zero.
                        // When both are zero, the event is consumed silently.
                        if (RoyalCDMax == 0 && RoyalCDMoney == 0) {
                        } else {
                            FormTime = 0;
                            // The period is derived from TimeDay + 48, cut down to a multiple of
                            // 12 and taken modulo 48, giving a start index s; the end index is s +
                            // 11. Each index is printed as s / 4 % 12 + 1, then s % 4 + 1. For
                            // example, TimeDay 130 gives 178 / 12 * 12 = 168 and 168 % 48 = 24, so
                            // the start prints 7 and 1 and the end (35) prints 9 and 4.
                            AddKaiwa((((TimeDay + 48) / 12 * 12 % 48) / 4 % 12 + 1) + "月" + (((TimeDay + 48) / 12 * 12 % 48) % 4 + 1) + "周开始" + (((TimeDay + 48) / 12 * 12 % 48 + 11) / 4 % 12 + 1) + "月" + (((TimeDay + 48) / 12 * 12 % 48 + 11) % 4 + 1) + "周的|专利权通知书到了。", 32);
                            ZyuminIndex = HumanZyumin[0];

                            // KaraokeSet runs for every sales slot that currently has a human
                            // assigned (HanbaiHuman >= 0).
                            for (e = 0; e < HanbaiHuman.Length; e++) {
                                if (HanbaiHuman[e] >= 0) {
                                    KaraokeSet(e);
                                }
                            }
                        }
                    }
                    //商品発送イベント
                    if (EventMode[a] == 4) {
                        // Builds the list of offerable goods. Entries with GoodsEnabled 4 or 5 are
                        // always excluded; the rest qualify if they are in state 2 or their
                        // GoodsStar does not exceed the current KaishaStar. The same filter is
                        // repeated in the code 24 block.
                        ItemKounyuMax = 3;
                        ListMax = 0;
                        for (c = 0; c < GoodsMax; c++) {
                            if (GoodsEnabled[c] == 4 || GoodsEnabled[c] == 5) {
                                continue;
                            }
                            if (GoodsEnabled[c] == 2 || GoodsStar[c] <= KaishaStar) {
                                List[ListMax] = c;
                                ListMax++;
                            }
                        }
                        if (ListMax > 0) {
                            // HelpTalk[4] works as a first-time flag: the long introduction is
                            // shown once, and every later visit gets the short greeting.
                            if (HelpTalk[4] == 0) {
                                HelpTalk[4] = 1;
                                z = "您好，我是南瓜商会负责包装明星的工作人员。/我们成立30年以来，在全国车站糕点店的订单首屈一指。/今天是想询问您是不是要为歌手良心定做一首歌曲？/手续非常简便，制作过程中会带给歌手很多不同的体验哦。";
                            }
                            else {
                                z = "您好，/这里是南瓜商会，请问要制作什么商品？";
                            }
                            AddKaiwa(z, 53, 1, 14, 4, "南瓜商会", -36);

                            // If no goods qualify, the event ends silently and none of these page
                            // and position resets happen.
                            FormPageNow = 0;
                            StatusX = 0;
                            StatusY = 0;
                            FormX = 0;
                            FormY = 0;
                        }
                    }
                    //アーティスト契約
                    if (EventMode[a] == 5) {
                        //契約数判定
                        if (HumanEigyoMax[EventSuzi][EventSuzi2] >= 0) {
                            // A negative count is left untouched and only non-negative counts go
                            // up, while HumanEigyoNew below always goes up.
                            HumanEigyoMax[EventSuzi][EventSuzi2]++;
                        }
                        HumanEigyoNew[EventSuzi][EventSuzi2]++;
                        //メッセージ表示
                        if (HumanEigyoNew[EventSuzi][EventSuzi2] == 1) {
                            z = "";
                            // The greeting is picked by Rndm(3). A value outside 0 to 2 would
                            // leave only the memo text.
                            e = Rndm(3);
                            if (e == 0) {
                                z += "您好。/";
                            }
                            else if (e == 1) {
                                z += "您好。我想说一下。/";
                            }
                            else if (e == 2) {
                                z += "承蒙关照。/";
                            }
                            // The template's placeholder is filled with the name of the artist
                            // linked to the human index in EventSuzi. The client name and graph
                            // index come from the EventSuzi2 entry, and the graph index is passed
                            // negated.
                            z += Replace(EigyoMemo[EventSuzi2], ZyuminName[HumanZyumin[EventSuzi]]);
                            AddKaiwa(z, 0,
                                1, 14, 4, EigyoClient[EventSuzi2], -EigyoIraiGraph[EventSuzi2]);
                            KaiwaNextAction = 16;

                            // The first contract ever also calls AddEvent with 14 and 1, which
                            // match the code 14 handler and its EventSuzi == 1 branch below.
                            if (HelpTalk[1] == 0) {
                                HelpTalk[1] = 1;
                                AddEvent(14, 1, 0);
                            }
                        }
                    }
                    //コンセプトポイント
                    if (EventMode[a] == 6) {
                        // No dialog is shown here; the event only stores the human, ConceptPointUp
                        // and form state, and switches ModeForm to 29.
                        HumanIndex = EventSuzi;
                        ZyuminIndex = HumanZyumin[HumanIndex];
                        ConceptPointUp = EventSuzi2;
                        FormTime = 0;
                        ModeForm = 29;
                    }
                    //称号レベルアップ
                    if (EventMode[a] == 7) {
                        HumanIndex = EventSuzi;
                        ZyuminIndex = HumanZyumin[HumanIndex];
                        // The level belongs to the artist's current title (ZyuminSyogoIndex) and
                        // is capped at 6, so repeated events past the cap leave it at 6.
                        ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]]++;
                        if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] >= 6) {
                            ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] = 6;
                        }

                        // Fills 20 entries in two groups of ten: entries 0 to 9 get
                        // OnpuLevelDegree 0 to 324 in steps of 36 with OnpuLevelKyori 130; entries
                        // 10 to 19 are offset by 18 with OnpuLevelKyori 180. For example, c = 13
                        // gives 36 * 3 + 18 * 1 = 126 and 130 + 50 = 180. OnpuLevelSpeed is 10 for
                        // every entry (integer 90 / 9).
                        for (c = 0; c < 20; c++) {
                            OnpuLevelDegree[c] = 36 * (c % 10) + 18 * (c / 10);
                            OnpuLevelSpeed[c] = 90 / 9;
                            OnpuLevelKyori[c] = 130 + (c / 10) * 50;
                        }

                        // Sets a fixed position for entry 0 (440 / 4 = 110, 118) and marks this
                        // human in SyogoLvFlag before ModeForm moves to 33.
                        HumanDexX[0] = 440 / 4;
                        HumanDexY[0] = 118;
                        FormX = 0;
                        FormTime = 0;
                        ModeForm = 33;
                        SyogoLvFlag[HumanIndex] = 1;
                        SoundPlay(1, 1);
                    }
                    //商品データ表示
                    if (EventMode[a] == 8) {
                        GoodsIndex = EventSuzi;
                        // Moves the goods entry to state 3. The goods filter in codes 4 and 24
                        // excludes only states 4 and 5, so this entry can still be listed.
                        GoodsEnabled[GoodsIndex] = 3;
                        z = GoodsName[GoodsIndex] + "的商品完成了!!";
                        AddKaiwa(z, 0);
                    }
                    //事務所引越し
                    if (EventMode[a] == 9) {
                        HikkosiIndex = EventSuzi;
                        z = "";
                        if (HikkosiIndex == 1) {
                            // EventCall[11] only records that the first visit has happened; both
                            // branches build the same greeting.
                            if (EventCall[11] == 0) {
                                EventCall[11] = 1;
                                z = "您好，我是附近的房地产经营者。/";
                            }
                            else {
                                z = "您好，我是附近的房地产经营者。/";
                            }
                            z += "这儿的音乐事务所是不是有点拥挤了呢？/我知道一个不错的地方，如果方便的话我们商量一下搬迁的事情。";
                        }
                        else {
                            z = z + "您好，好久不见。|请多关照" + OfficeName + "期待新歌发行吧。/";
                            z += "终于要搬迁到下一家事务所了，更加努力开拓事业吧。";
                        }
                        // The current ModeForm is passed through as the dialog's second argument,
                        // unlike most blocks, which pass a fixed number.
                        AddKaiwa(z, ModeForm,
                            1, 14, 4, "小熊房地产", 23);
                        KaiwaNextAction = 3;
                    }
                    //レッスン更新
                    if (EventMode[a] == 10) {
                        ListMax = 0;
                        for (c = 0; c < LessonMax; c++) {
                            // A lesson is listed if its LessonEnabled is 3 or more, or if its
                            // LessonStar does not exceed KaishaStar.
                            if (LessonEnabled[c] >= 3 || LessonStar[c] <= KaishaStar) {
                                List[ListMax] = c;
                                ListMax++;
                            }
                        }
                        StatusX = 0;
                        StatusY = 0;
                        FormX = 0;
                        FormY = 0;
                        ModeForm = 34;
                        z = "课程的更新时间已经出来了。/选择今后1年里的课程安排吧。/现在的事务所规模|最大" + LessonKeiyakuMax + "个协议";
                        // The extra line appears only while TimeDay / 48 + 1 equals 1, which means
                        // TimeDay values 0 to 47.
                        if (TimeDay / 48 + 1 == 1) {
                            z += "/因为本次更新有个特别的音乐协会赞助了些补助金，所以不用担心资金问题，请选择吧。";
                        }
                        AddKaiwa(z, 34);
                    }
                    //売上報告
                    if (EventMode[a] == 11) {
                        // EventSuzi is a sales slot index, and the same index is used for
                        // HanbaiHuman, HanbaiWeekly and HanbaiChart below.
                        HumanIndex = HanbaiHuman[EventSuzi];
                        ZyuminIndex = HumanZyumin[HumanIndex];
                        z = ZyuminName[HumanZyumin[HumanIndex]] + "的新曲|「" + HumanCDName[HumanIndex][0] + "」经营额信息到达。第一周的经营、|" + Unit(HanbaiWeekly[EventSuzi][0]) + "枚|音乐排行榜/";
                        // Only the first entry of HanbaiChart for this slot is checked. Places 1,
                        // 2 and 3 get their own text, and then the tiers are tested in rising
                        // order, so the first tier bound at or above the place wins.
                        if (HanbaiChart[EventSuzi][0] == 1) {
                            z += "恭喜获得第一名！！/真期待你能卖出去多少！！";
                        }
                        else if (HanbaiChart[EventSuzi][0] == 2) {
                            z += "恭喜获得第二名！！/很遗憾与第一名失之交臂，真期待你能卖出去多少！！";
                        }
                        else if (HanbaiChart[EventSuzi][0] == 3) {
                            z += "恭喜获得第三名！！/与第一名就差一点！！真期待以后你能卖出去多少！！";
                        }
                        else if (HanbaiChart[EventSuzi][0] <= 10) {
                            // For example, place 12 fails this check and matches the <= 15 branch.
                            // Any value that is not 1, 2 or 3 but is at most 10, including 0 or
                            // less, lands here.
                            z = z + HanbaiChart[EventSuzi][0] + "名！！/恭喜进入前十名！！关注度上升加油销售哦。";
                        }
                        else if (HanbaiChart[EventSuzi][0] <= 15) {
                            z = z + HanbaiChart[EventSuzi][0] + "名。/很可惜没有进入前十名，但是今后的订单会增长一些。";
                        }
                        else if (HanbaiChart[EventSuzi][0] <= 20) {
                            z = z + HanbaiChart[EventSuzi][0] + "名。/继续发展业务，下次争取更好的名次。";
                        }
                        else if (HanbaiChart[EventSuzi][0] <= 30) {
                            z = z + HanbaiChart[EventSuzi][0] + "名。/已经是不错的名次了下次一定要争取更好的名次哦！！";
                        }
                        else if (HanbaiChart[EventSuzi][0] <= 40) {
                            z = z + HanbaiChart[EventSuzi][0] + "名。/表现不错，希望能更加努力取得更好的名次。";
                        }
                        else if (HanbaiChart[EventSuzi][0] <= 60) {
                            z = z + HanbaiChart[EventSuzi][0] + "名。/如果能更好的学习的话，就能制作出更好的哥去了。";
                        }
                        else if (HanbaiChart[EventSuzi][0] <= 70) {
                            z = z + HanbaiChart[EventSuzi][0] + "名。/真是绝好的位置，可以安心开拓业务了。";
                        }
                        else if (HanbaiChart[EventSuzi][0] <= 85) {
                            z = z + HanbaiChart[EventSuzi][0] + "名。/可以定制歌曲了，今后要更加努力取得更好的名次吧。";
                        }
                        else if (HanbaiChart[EventSuzi][0] <= 100) {
                            z = z + HanbaiChart[EventSuzi][0] + "名。/可以定制歌曲了今后要更加努力取得更好的名次吧。";
                        }
                        else {
                            // Every place above 100 gets the not-charted text.
                            z += "没有进入排行榜|不要气馁继续加油吧在制作过程中会涌现灵感的";
                        }
                        AddKaiwa(z, 0);
                        KaiwaNextAction = 18;
                    }
                    //事務所ランクアップ
                    if (EventMode[a] == 12) {
                        // KaishaStar is capped at 5, so further events keep it at 5 but still play
                        // the sound and show the dialog.
                        KaishaStar++;
                        if (KaishaStar > 5) {
                            KaishaStar = 5;
                        }
                        SoundPlay(1, 1);
                        AddKaiwa("事务所的排名|" + KaishaStar + "到达三星！！|恭喜您。", 0, 0, 14, 3);
                        // The same sequence appears in codes 17 and 23 with EventGraphic 0: choose
                        // the graphic, set EventStringCenter to -1, call EventGChange(2, ...), set
                        // EventModoriForm to 0 and switch ModeForm to 25.
                        EventGraphic = 10;
                        EventStringCenter = -1;
                        EventGChange(2, EventGraphic);
                        EventModoriForm = 0;
                        ModeForm = 25;
                    }
                    //称号発見
                    if (EventMode[a] == 13) {
                        HumanIndex = EventSuzi;
                        ZyuminIndex = HumanZyumin[HumanIndex];
                        SyogoIndex = EventSuzi2;
                        // Marks the title found (state 2) before the text is built, so the change
                        // stands even if the dialog is dismissed.
                        SyogoEnabled[SyogoIndex] = 2;
                        TListMax = 0;
                        // Collects every title whose SyogoNewSyogoP flag is 1 for the new title.
                        for (c = 0; c < SyogoMax; c++) {
                            if (SyogoNewSyogoP[SyogoIndex][c] == 1) {
                                TList[TListMax] = c;
                                TListMax++;
                            }
                        }

                        z = ZyuminName[ZyuminIndex] + " |";
                        // Up to three such titles are named one by one; with four or more, a
                        // generic phrase replaces the list. Index 5 of SyogoName is the form used
                        // everywhere in this block.
                        if (TListMax <= 3) {
                            for (c = 0; c < TListMax; c++) {
                                z = z + "『" + SyogoName[TList[c]][5] + "』、|";
                            }
                        }
                        else {
                            z += "不同道路";
                        }
                        z += "达到完美/";
                        z += "新的";
                        z = z + "『" + SyogoName[SyogoIndex][5] + "』道路发现了!!/";
                        // SyogoPoint 14 adds its own line and also the hint below. 15 gets only
                        // its own line. Values under 14 get the generic line plus the hint, and
                        // values over 15 get only the generic line.
                        if (SyogoPoint[SyogoIndex] == 14) {
                            z += "这还是我第一回听到的演艺道路啊能够进行下去吧";
                        }
                        else if (SyogoPoint[SyogoIndex] == 15) {
                            z += "原来还有这条道路啊看来是最后的道路了!!把它进行下去";
                        }
                        else {
                            z += "新的道路谁都可以把它作为目标！";
                        }
                        if (SyogoPoint[SyogoIndex] <= 14) {
                            z += "可能还有其他的隐藏道路吧";
                        }
                        AddMessage(SyogoName[SyogoIndex][5] + "发现");
                        AddKaiwa(z, 0);
                    }
                    //図鑑イベント
                    if (EventMode[a] == 14) {
                        z = "";
                        // EventSuzi selects the help text. Only 0, 1, 2, 3, 5 and 7 set z; any
                        // other value leaves it empty, and AddKaiwa is still called.
                        if (EventSuzi == 0) {
                            z = Replace("您好！！/以后我就是<0>的秘书，秘山密树子。/这里是专为独唱歌手准备的音乐事务所。以后就以日本百万大奖为目标努力吧!!/游戏中有不懂的地方，可以参考菜单「系统」的「教程」。/如果没有明星的话，点击主界面下面的招募新人吧!!", OfficeName);
                        }
                        else if (EventSuzi == 1) {
                            z = "首单生意来啦！！这就是知名度越来越高的标志。/以后会有非常特别的生意，加油行动吧。/经营之后会获得报酬也会增加粉丝！！";
                        }
                        else if (EventSuzi == 2) {
                            z = Replace("<0>出现了灵气!!/出现灵气后下次的课程、唱片等会更加顺利。/灵气一使用就会消失，所以选择合适的时机是很重要的。/颜色按黄⇒红⇒绿⇒？顺序逐渐增强至灵气", ZyuminName[HumanZyumin[EventSuzi2]]);
                        }
                        else if (EventSuzi == 3) {
                            z = Replace("<0>的第一个艺人诞生了！！/赶紧进行课程培训吧，为了出道而加油吧！！/点击事务所里的艺人，进行培训吧。", OfficeName);
                        }
                        else if (EventSuzi == 5) {
                            z = Replace("<0>发现了灵感点！！/灵感点是制作新曲和提升乐队等级的重要点数。/它不仅会在事务所的生活中会出现，在经营的时候也会产生。/艺人能力的不同会影响点数出现的上限，作词作曲能力强的人更容易发现灵感点数。", ZyuminName[HumanZyumin[EventSuzi2]]);
                        }
                        else if (EventSuzi == 7) {
                            // Unlike branches 2 and 5, which treat EventSuzi2 as a human index and
                            // go through HumanZyumin, this branch uses EventSuzi2 directly as the
                            // ZyuminIndex.
                            ZyuminIndex = EventSuzi2;
                            z = Replace("<0>退职了。/不过放心吧。/<0>的路线可以由下一个艺人继承！！/粉丝的数量和演艺道路的称号都可以继承一部分。/另外还可以和现在旗下的艺人组成组合！！/详细情况请参考菜单项目中追加的「组合」。", ZyuminName[ZyuminIndex]);
                        }
                        AddKaiwa(z, 0);
                    }
                    //ずかんストーリー
                    if (EventMode[a] == 15) {
                        // Keeps the higher value of each entry, so earlier results are never
                        // lowered. The loops run over the Kiroku lengths, so SyogoEnabled and
                        // ThemaLevel must be at least as long.
                        for (c = 0; c < KirokuSyogoEnabled.Length; c++) {
                            if (KirokuSyogoEnabled[c] < SyogoEnabled[c]) {
                                KirokuSyogoEnabled[c] = SyogoEnabled[c];
                            }
                        }
                        for (c = 0; c < KirokuThemaLevel.Length; c++) {
                            if (KirokuThemaLevel[c] < ThemaLevel[c]) {
                                KirokuThemaLevel[c] = ThemaLevel[c];
                            }
                        }
                        // Sets system flag 11 and saves at once, so the carried-over records are
                        // stored before the ending dialog is shown.
                        apdat_.sysSave_.ints[11] = 1;
                        apdat_.SaveSystem();

                        z = Replace("终于到第<0>年了。|游戏到此就可以告一段落了。/", GameEndYear + "");
                        z += "下次进行新游戏时，可以继承发现的演艺道路/以及主题等级，这样更容易进行所有的演艺道路。";
                        AddKaiwa(z, 63);
                        FormX = 0;
                        FormTime = 0;
                        FormUnload = 0;

                        // Clears ClearPoint and the matching ClearMax entries. ClearMax must be at
                        // least as long as ClearPoint.
                        for (c = 0; c < ClearPoint.Length; c++) {
                            ClearPoint[c] = 0;
                            ClearMax[c] = 0;
                        }
                    }
                    //受賞イベント
                    if (EventMode[a] == 16) {
                        RecordIndex = EventSuzi;
                        LogD(RecordName[RecordIndex] + "的候补选定");
                        // Four display slots are reset to -1 (empty) with LiveHumanZisya 0.
                        // Nominees are written into them from the back, and random fillers take
                        // the empty ones.
                        for (c = 0; c < 4; c++) {
                            LiveHumanZyumin[c] = -1;
                            LiveHumanZisya[c] = 0;
                        }
                        //デビュー済みの候補者
                        int nomineeMax = 0;
                        // The capacity is fixed at 4, the same as the slot count, so at most four
                        // humans may qualify; nomineeList keeps them in HumanMax order and is not
                        // sorted.
                        int[] nomineeList = new int[4];
                        int[] graphUsed = new int[DDHumanMax];
                        TListMax = 0;
                        for (c = 0; c < HumanMax; c++) {
                            // A human qualifies if it has an artist and HumanEnabled above 0. For
                            // records with RecordPoint under 10, it must also be entered for this
                            // record in HumanRecord; from 10 upward, every active human qualifies.
                            if (HumanZyumin[c] >= 0 && HumanEnabled[c] > 0) {
                                if ((RecordPoint[RecordIndex] < 10 && HumanRecord[c] == RecordIndex)
                                    || RecordPoint[RecordIndex] >= 10) {
                                    LogD("旗下" + ZyuminName[HumanZyumin[c]] + "CD销量" + Unit(HumanYearUriage[c]) + "枚");
                                    TList[TListMax] = c; TListMax++;
                                    nomineeList[nomineeMax] = c; nomineeMax++;
                                    graphUsed[ZyuminGraph[HumanZyumin[c]]] = 1;
                                    // After the increment, 4 - TListMax puts the first nominee in
                                    // slot 3, the second in slot 2, and so on. graphUsed keeps the
                                    // fillers from reusing their graphs.
                                    LiveHumanZisya[4 - TListMax] = 1;
                                    LiveHumanZyumin[4 - TListMax] = HumanZyumin[c];
                                }
                            }
                        }
                        // Default highlight slot: the empty slots are 0 to 3 - TListMax, and this
                        // draw is sized to that count. A winner below replaces it.
                        DexZyusyoIndex = Rndm(4 - TListMax);

                        LogD("候补合计 " + TListMax + "人");
                        for (c = 0; c < TListMax; c++) {
                            LogD("候补" + c + " " + ZyuminName[HumanZyumin[TList[c]]] + " "
                             + HumanYearUriage[TList[c]] + " " + ZyuminLiveYearAll[HumanZyumin[TList[c]]]);
                        }
                        if (TListMax > 0) {
                            // An insertion sort that orders TList by HumanYearUriage, highest
                            // first. For example, sales [100, 300, 200] become [300, 100, 200] at
                            // b = 1, then [300, 200, 100] at b = 2, where the break stops at the
                            // first pair already in order.
                            for (b = 0; b < TListMax; b++) {
                                for (e = b; e > 0; e--) {
                                    if (HumanYearUriage[TList[e]] > HumanYearUriage[TList[e - 1]]) {
                                        int swap = TList[e - 1];
                                        TList[e - 1] = TList[e];
                                        TList[e] = swap;
                                    }
                                    else {
                                        break;
                                    }
                                }
                            }
                            for (c = 0; c < TListMax; c++) {
                                // The first nominee in sales order that meets both the sales
                                // threshold and the live threshold wins, and the break below ends
                                // the search, so at most one human wins each time. If no nominee
                                // meets both thresholds, there is no winner.
                                if (HumanYearUriage[TList[c]] >= RecordToroUriage[RecordIndex]
                                    && ZyuminLiveYearAll[HumanZyumin[TList[c]]] >= RecordToroLiveMax[RecordIndex]) {
                                    LogD(ZyuminName[HumanZyumin[TList[c]]] + "获奖！！");
                                    HumanIndex = TList[c];
                                    ZyuminIndex = HumanZyumin[HumanIndex];
                                    ZyuminToroRecord[ZyuminIndex][RecordIndex]++;
                                    // Shifts this record's history one place toward the end,
                                    // copying from the back so that nothing is overwritten before
                                    // it is moved; the last entry is dropped. With length 3, [A,
                                    // B, C] becomes [A, A, B], and then index 0 takes the new
                                    // winner. Every row's length is taken from row 0.
                                    for (b = 0; b < RecordZyusyoZyumin[0].Length - 1; b++) {
                                        RecordZyusyoZyumin[RecordIndex][RecordZyusyoZyumin[0].Length - b - 1] = RecordZyusyoZyumin[RecordIndex][RecordZyusyoZyumin[0].Length - b - 2];
                                        RecordZyusyoDay[RecordIndex][RecordZyusyoZyumin[0].Length - b - 1] = RecordZyusyoDay[RecordIndex][RecordZyusyoZyumin[0].Length - b - 2];
                                    }
                                    RecordZyusyoZyumin[RecordIndex][0] = ZyuminIndex;
                                    RecordZyusyoDay[RecordIndex][0] = TimeDay;
                                    RecordZyusyoMax[RecordIndex]++;
                                    // The winner's HumanYarukiNow gains 40 with no cap applied
                                    // here.
                                    HumanYarukiNow[HumanIndex] += 40;
                                    // Points the highlight at the display slot that holds the
                                    // winner's artist.
                                    for (b = 0; b < 4; b++) {
                                        if (LiveHumanZyumin[b] == HumanZyumin[TList[c]]) {
                                            DexZyusyoIndex = b;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        // Marks the ZyusyoKouho entries already used, so no two empty slots get
                        // the same filler. It is sized by ZyuminMax but indexed by ZyusyoKouho
                        // indices.
                        int[] ignoreList = new int[ZyuminMax];
                        for (c = 0; c < 4; c++) {
                            if (LiveHumanZyumin[c] == -1) {
                                TListMax = 0;
                                for (b = 0; b < ZyusyoKouhoMax; b++) {
                                    // A filler must be unused and must not share a graph with any
                                    // nominee. Filled slots then hold a ZyusyoKouho index, not an
                                    // artist index; LiveHumanZisya stays 0 for them and 1 for
                                    // nominees.
                                    if (ignoreList[b] == 0 && graphUsed[ZyusyoKouhoGraph[b]] == 0) {
                                        TList[TListMax] = b; TListMax++;
                                    }
                                }
                                if (TListMax > 0) {
                                    // When no filler is left, the slot keeps -1.
                                    LiveHumanZyumin[c] = TList[Rndm(TListMax)];
                                    ignoreList[LiveHumanZyumin[c]] = 1;
                                }
                            }
                        }
                        z = "";
                        // RecordPoint 10 or more selects the top-award introduction, matching the
                        // looser nominee rule above.
                        if (RecordPoint[RecordIndex] >= 10) {
                            z = Replace("今年的最高荣誉|『<0>』的发表日又到了。/<0>在这一年中所有的音乐活动变现得最杰出的歌手/将获得荣誉奖杯。/", RecordName[RecordIndex]);
                        }
                        else {
                            z = Replace("又到了今年各公司举办音乐大奖的时候了。/<0>公司音乐奖将会颁发奖杯给一年中表现最出色的艺人。", RecordName[RecordIndex]);
                        }
                        z += Replace("<0>的获奖者是/", OfficeName);
                        if (nomineeMax > 0) { //受賞者あり
                            z += " ";
                            // Names every nominee in nomineeList order, whether or not any of them
                            // passed the thresholds above.
                            for (c = 0; c < nomineeMax; c++) {
                                if (c == 0) {
                                    z = z + ZyuminName[HumanZyumin[nomineeList[c]]] + " ";
                                }
                                else {
                                    z = z + "和" + ZyuminName[HumanZyumin[nomineeList[c]]] + " ";
                                }
                            }
                            z += "当选！！/之后在帝都酒店「凤凰间」会有发布会召开。/我们马上去做应援吧！！";
                            // KaiwaNextAction 9 is set only when there is a nominee; without one,
                            // the event ends after the message.
                            KaiwaNextAction = 9;
                            AddKaiwa(z, 0);
                        }
                        else {
                            z += "很遗憾很遗憾，没有/希望明年可以得到提名！！";
                            AddKaiwa(z, 0);
                        }
                    }
                    //ゴールドディスク
                    if (EventMode[a] == 17) {
                        SoundPlay(1, 1);
                        HumanIndex = EventSuzi;
                        // Maps EventSuzi2 from 1 to 10 onto 5, 10, 30, 50, 100, 300, 500, 1000,
                        // 2000 and 5000. Any other value leaves 0 in the message.
                        e = 0;
                        if (EventSuzi2 == 1) {
                            e = 5;
                        }
                        else if (EventSuzi2 == 2) {
                            e = 10;
                        }
                        else if (EventSuzi2 == 3) {
                            e = 30;
                        }
                        else if (EventSuzi2 == 4) {
                            e = 50;
                        }
                        else if (EventSuzi2 == 5) {
                            e = 100;
                        }
                        else if (EventSuzi2 == 6) {
                            e = 300;
                        }
                        else if (EventSuzi2 == 7) {
                            e = 500;
                        }
                        else if (EventSuzi2 == 8) {
                            e = 1000;
                        }
                        else if (EventSuzi2 == 9) {
                            e = 2000;
                        }
                        else if (EventSuzi2 == 10) {
                            e = 5000;
                        }
                        // The disc name and the amount are passed as one tab-joined string with a
                        // template that uses the <0> and <1> placeholders.
                        AddKaiwa(Replace("<0>的销量已经突破了|<1>万枚！！|恭喜。/一起期待|最终的销量吧！", HumanCDName[HumanIndex][0] + "\t" + e), 0, 0, 14, 3);
                        EventGraphic = 0;
                        EventStringCenter = -1;
                        EventGChange(2, EventGraphic);
                        EventModoriForm = 0;
                        ModeForm = 25;
                    }
                    //アーティスト退職希望メッセージ
                    if (EventMode[a] == 18) {
                        HumanIndex = EventSuzi;
                        ZyuminIndex = HumanZyumin[HumanIndex];
                        z = "";
                        // Resets KeyDown[5] before the message is queued.
                        KeyDown[5] = 0;
                        // Only 0 is the departure speech with KaiwaNextAction 10. Values 1 to 3
                        // are warnings with no follow-up action, and any other value shows
                        // nothing.
                        if (EventSuzi2 == 0) {
                            z += "社长，一直以来承蒙您关照了托您的福我发挥出了自己的全部实力。/我想我也该退职了，把位子让给年轻人吧";
                            z += "在事务所度过的每一天，都将是我最美好的回忆。/退职后我还是会尽可能帮助事务所的。那先走了。";
                            AddKaiwa(z, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                            KaiwaNextAction = 10;
                        }
                        else if (EventSuzi2 == 1) {
                            AddKaiwa(Replace("社长/看来<0>的动力降低了，看来是真的在考虑退职了在几个月内可能就会做出决定如果将其转籍到大牌的唱片公司，或者演唱会门票售光的话，动力可能会提升！", ZyuminName[ZyuminIndex]), 0);
                        }
                        else if (EventSuzi2 == 2) {
                            AddKaiwa(Replace("社长/看来<0>的动力降低了，看来是真的在考虑退职了/但是目前应该还不会有大动作不过还是应该给他一些新的刺激保持动力啊。", ZyuminName[ZyuminIndex]), 0);
                        }
                        else if (EventSuzi2 == 3) {
                            AddKaiwa(Replace("社长/看来<0>实在考虑退职了。/由于常年在这里工作，已经很满足了。想把之后的事情让年轻人去做了/不过我觉得他短期内应该还不会退职", ZyuminName[ZyuminIndex]), 0);
                        }
                    }
                    //ニュース表示
                    if (EventMode[a] == 21) {
                        z = "";
                        e = 0;
                        HumanIndex = EventSuzi2;
                        string newsArgs = "";
                        // With DebugModeFlag non-zero, NewsTextSet is not called and newsArgs
                        // stays empty.
                        if (DebugModeFlag == 0) {
                            newsArgs = NewsTextSet(EventSuzi);
                        }
                        // If NewsTextSet returns text equal to the template, it is used as is;
                        // otherwise that return value fills the template's placeholders.
                        if (newsArgs == NewsText[EventSuzi]) {
                            z = newsArgs;
                        } else {
                            z = Replace(NewsText[EventSuzi], newsArgs);
                        }
                        // NewsType 1 ties the news to a human: it sets HumanIndex and ZyuminIndex
                        // and runs FanLetterNinkiSet before the dialog. The same type sets
                        // HenkaMode to 1 below.
                        if (NewsType[EventSuzi] == 1) {
                            HumanIndex = EventSuzi2;
                            ZyuminIndex = HumanZyumin[HumanIndex];
                            FanLetterNinkiSet(EventSuzi);
                        }
                        AddKaiwa(z, 0, 0, 13, 6);
                        HenkaMode = 0;
                        if (NewsType[EventSuzi] == 1) {
                            HenkaMode = 1;
                        }
                        for (c = 0; c < 8; c++) {
                            // Walks the 4 by 2 NinkiHenka table as 8 cells, with c % 4 as the
                            // first index and c / 4 as the second; for example, c = 5 is [1][1].
                            // Only positive cells change: they get -2 + Rndm(4) added and are
                            // raised back to 1 if the result falls below 1, so they stay positive.
                            if (NinkiHenka[c % 4][c / 4] != 0 && NinkiHenka[c % 4][c / 4] > 0) {
                                NinkiHenka[c % 4][c / 4] += -2 + Rndm(4);
                                if (NinkiHenka[c % 4][c / 4] < 1) {
                                    NinkiHenka[c % 4][c / 4] = 1;
                                }
                                if (e > 0 && e < ZyuminNinki[ZyuminIndex][c % 4][c / 4]) {
                                    NinkiHenka[c % 4][c / 4] = 0;
                                }
                            }
                        }

                        // ModeFormBack is set to 35 alongside the switch to form 15 and caption 5.
                        ModeFormBack = 35;
                        ModeForm = 15; //ダイアログに戻る
                        ModeCaption = 5;
                    }
                    //入社記念イベント
                    if (EventMode[a] == 22) {
                        HumanIndex = EventSuzi;
                        ZyuminIndex = HumanZyumin[HumanIndex];
                        // The bonus is ZyuminCDAllHanbai / 600 cut to int, capped at 35% of
                        // Shikin. Any result above Shikin or below 300 is then forced to 300. For
                        // example, Shikin 10000 with sales 900000 gives 1500, which is kept. Sales
                        // 60000 give 100, which becomes 300. With Shikin 500, the cap of 175 is
                        // raised to 300.
                        EventBonus = (int)(ZyuminCDAllHanbai[ZyuminIndex] / 600);
                        if (EventBonus >= Shikin * 35 / 100) {
                            EventBonus = Shikin * 35 / 100;
                        }
                        if ((EventBonus > Shikin) || (EventBonus < 300)) {
                            EventBonus = 300;
                        }
                        // The anniversary number is ZyuminSyozokuMonth / 12 + 1; for example, 25
                        // months gives 3.
                        z = Replace("社长。|<0>迎来了入职<1>周年纪念日。/因为已经出演了很多的活动，所以想要借此机会退职了/我们要用奖金来挽留吗？", ZyuminName[ZyuminIndex] + "\t" + (ZyuminSyozokuMonth[ZyuminIndex] / 12 + 1));
                        AddKaiwa(z, 0);
                        KaiwaNextAction = 15;
                    }
                    //テーマレベルアップ
                    if (EventMode[a] == 23) {
                        SoundPlay(1, 1);
                        HumanIndex = EventSuzi;
                        ZyuminIndex = HumanZyumin[HumanIndex];
                        ThemaIndex = EventSuzi2;

                        // The level shown is ThemaLevel / 10 in integer division, so 37 shows as
                        // Lv.3.
                        z = Replace("新曲的灵感与主题非常吻合，|『<0>』升至了Lv.<1>|!!", ThemaName[ThemaIndex] + "\t" + ThemaLevel[ThemaIndex] / 10);
                        AddKaiwa(z, 0, 0, 14, 3);
                        EventGraphic = 0;
                        EventStringCenter = -1;
                        EventGChange(2, EventGraphic);
                        EventModoriForm = 0;
                        ModeForm = 25;
                    }
                    //アイテム更新
                    if (EventMode[a] == 24) {
                        // Uses the same goods filter as code 4, but the dialog also sets
                        // EventActionMode to 3 and has no first-time variant.
                        ItemKounyuMax = 3;
                        ListMax = 0;
                        for (c = 0; c < GoodsMax; c++) {
                            if (GoodsEnabled[c] == 4 || GoodsEnabled[c] == 5) {
                                continue;
                            }
                            if (GoodsEnabled[c] == 2 || GoodsStar[c] <= KaishaStar) {
                                List[ListMax] = c;
                                ListMax++;
                            }
                        }
                        if (ListMax > 0) {
                            z = "您好，/我是制作商品的南瓜商会。/这次我们能够制作新的商品了，您请看一下。";
                            AddKaiwa(z, 0,
                                1, 14, 4, "南瓜商会", -36);
                            FormPageNow = 0;
                            StatusX = 0;
                            StatusY = 0;
                            FormX = 0;
                            FormY = 0;
                            EventActionMode = 3;
                        }
                    }

                    // Only the handled slot is cleared; the others stay queued. EventMax is
                    // rebuilt by counting the positive slots, not by decrementing.
                    EventMode[a] = 0;
                    EventMax = 0;
                    for (c = 0; c < EventMode.Length; c++) {
                        if (EventMode[c] > 0) {
                            EventMax++;
                        }
                    }
                    // Ends the scan after one handled event, so any other pending slot waits for
                    // the next call.
                    break;
                }
            }
        }

    }
}
