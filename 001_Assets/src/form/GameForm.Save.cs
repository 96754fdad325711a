/*
 * Writes the whole static game state of GameForm to a Java-style OutputStream as one flat,
 * untagged sequence of values through StreamUtil, starting with SaveVersion and ending with a log
 * line. No field names are stored, so the layout is fixed by the order of these calls, the writer
 * used for each value and the loop bounds, and anything that reads the data back must mirror them
 * exactly. Lists are saved in two ways: some write their count first and loop to it, others loop
 * to an array's Length with no count stored. Several per-entry blocks are written only when a gate
 * value, written just before them, allows it.
 */
using UnityEngine;
using java.io;
using java.util;
using bririlin.unity.util;



namespace form
{
    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// Static and reads only static members, so it saves the single shared game state. It
        /// neither flushes nor closes os; that is left to the caller. No exception is caught here,
        /// so a failing write ends the method and propagates.
        /// </summary>
        public static void Serialize(OutputStream os)
        {
            // Written ahead of every other value, so it is the one value a reader can take without
            // knowing anything else about the layout.
            StreamUtil.WriteInt(os, SaveVersion);
            StreamUtil.WriteInt(os, GameSpeed);
            StreamUtil.WriteInt(os, TimeDay);
            StreamUtil.WriteInt(os, TimeHour);
            StreamUtil.WriteString(os, OfficeName);
            StreamUtil.WriteInt(os, KaishaOffice);
            StreamUtil.WriteInt(os, KaishaStar);
            StreamUtil.WriteInt(os, KaishaData);
            StreamUtil.WriteInt(os, UnitFlag);

            // Row-major dump with no dimensions stored: a 2 x 5 table gives 10 ints, all of row 0
            // before row 1. Every row is assumed to be as long as row 0. A shorter row throws
            // IndexOutOfRangeException, and extra items in a longer row are not saved.
            for (int i = 0; i < KaishaFan.Length; i++)
            {
                for (int i_ = 0; i_ < KaishaFan[0].Length; i_++ )
                {
                     StreamUtil.WriteInt(os, KaishaFan[i][i_]);
                }  
            }
            // One loop interleaves four parallel arrays per index, bounded by MessageFlag.Length,
            // so GoodsMonthHanbaiSave, MessageID and MessageVal must be at least that long. Index
            // 0 writes its flag and then its three ints before index 1 starts.
            for (int i = 0; i < MessageFlag.Length; i++)
            {
                StreamUtil.WriteBoolean(os, MessageFlag[i]);
                StreamUtil.WriteInt(os, GoodsMonthHanbaiSave[i]);
                StreamUtil.WriteInt(os, MessageID[i]);
                StreamUtil.WriteInt(os, MessageVal[i]);
            }
            StreamUtil.WriteInt(os, KaishaBestCD);
            StreamUtil.WriteInt(os, KaishaProjectMax);
            // Length is not stored, so the reading side must know the size of KaishaNewCDMaxPara
            // on its own.
            for (int i = 0; i < KaishaNewCDMaxPara.Length; i++)
            {
                StreamUtil.WriteInt(os, KaishaNewCDMaxPara[i]);
            }
            // KaishaBestHonsu.Length bounds four parallel arrays, two of them strings, written as
            // name, name, int, int per index.
            for (int i = 0; i < KaishaBestHonsu.Length; i++)
            {
                StreamUtil.WriteString(os, KaishaBestCDName[i]);
                StreamUtil.WriteString(os, KaishaBestZyuminName[i]);
                StreamUtil.WriteInt(os, KaishaBestHonsu[i]);
                StreamUtil.WriteInt(os, KaishaBestProject[i]);
            }
            StreamUtil.WriteInt(os,RoyalCDMax);
            StreamUtil.WriteInt(os,RoyalCDMoney);
            StreamUtil.WriteInt(os,RoyalMedia1);
            StreamUtil.WriteInt(os,RoyalMedia2);
            StreamUtil.WriteInt(os,KaraokeNinkiFlag1);
            StreamUtil.WriteInt(os,KaraokeNinkiFlag2);
            StreamUtil.WriteInt(os,RoyalKaraoke);

            // Counted list: RecordMax is written ahead of its entries and also bounds the loop, so
            // the stored count always matches the number of entries that follow. RecordEnabled and
            // RecordZyusyoMax must hold at least RecordMax items.
            StreamUtil.WriteInt(os, RecordMax);
            for (int i = 0; i < RecordMax; i++)
            {
                StreamUtil.WriteInt(os, RecordEnabled[i]);
                StreamUtil.WriteInt(os, RecordZyusyoMax[i]);
                // The column count comes from row 0 of RecordZyusyoZyumin and is used for
                // RecordZyusyoDay too. Every entry writes all columns whatever RecordZyusyoMax[i]
                // holds.
                for (int i_ = 0; i_ < RecordZyusyoZyumin[0].Length; i_++)
                {
                    StreamUtil.WriteInt(os, RecordZyusyoZyumin[i][i_]);
                    StreamUtil.WriteInt(os, RecordZyusyoDay[i][i_]);
                }
            }
            // Same count-then-entries pattern as the records, here and for SendenMax below.
            StreamUtil.WriteInt(os, ItemMax);
            for (int i = 0; i < ItemMax; i++)
            {
                StreamUtil.WriteInt(os, ItemHave[i]);
            }

            StreamUtil.WriteInt(os,SendenMax);
            for (int i = 0; i < SendenMax; i++)
            {
                StreamUtil.WriteInt(os, SendenEnabled[i]);
            }

            // Both counts are stored before the loop because each Syogo entry carries a row of
            // ThemaMax bytes from KumiSyogoThemaKako. With SyogoMax 2 and ThemaMax 3 the stream
            // holds 2, 3, and then one int and three bytes per entry.
            StreamUtil.WriteInt(os, SyogoMax);
            StreamUtil.WriteInt(os, ThemaMax);
            for (int i = 0; i < SyogoMax; i++)
            {
                StreamUtil.WriteInt(os, SyogoEnabled[i]);
                for (int i_ = 0; i_ < ThemaMax; i_++)
                {
                    StreamUtil.WriteByte(os, KumiSyogoThemaKako[i][i_]);
                }
            }
            // ThemaLevel uses its own Length rather than ThemaMax, and no count is written for it.
            for (int i = 0; i < ThemaLevel.Length; i++)
            {
                StreamUtil.WriteInt(os, ThemaLevel[i]);
            }

            // LessonKeiyakuMax is a standalone value. Only LessonMax bounds the loop.
            StreamUtil.WriteInt(os, LessonKeiyakuMax);
            StreamUtil.WriteInt(os, LessonMax);
            for (int i = 0; i < LessonMax; i++)
            {
                StreamUtil.WriteInt(os, LessonEnabled[i]);
                StreamUtil.WriteInt(os, LessonKeiyaku[i]);
            }

            StreamUtil.WriteInt(os, LiveMax);
            for (int i = 0; i < LiveMax; i++)
            {
                StreamUtil.WriteInt(os, LiveEnabled[i]);
                StreamUtil.WriteInt(os, LiveKankyakuMax[i]);
                StreamUtil.WriteInt(os, LiveGoodsOK[i]);
                StreamUtil.WriteInt(os, LiveTaibo[i]);
            }

            // For each outer index, LiveBonusClearYear and LiveBonusClearHuman are paired using
            // the column count of LiveBonusClearYear[0], and then the LiveBonusRewardCategory row
            // follows with its own width. All three tables' rows for one index stay together in
            // the stream.
            for (int i = 0; i < LiveBonusClearYear.Length; i++)
            {
                for (int i_ = 0; i_ < LiveBonusClearYear[0].Length; i_++)
                {
                    StreamUtil.WriteInt(os, LiveBonusClearYear[i][i_]);
                    StreamUtil.WriteInt(os, LiveBonusClearHuman[i][i_]);
                }
                for (int i_ = 0; i_ < LiveBonusRewardCategory[0].Length;i_++ )
                {
                    StreamUtil.WriteInt(os, LiveBonusRewardCategory[i][i_]);
                }
            }

            // EigyoMax is stored here and also serves as the column count of the HumanEigyo tables
            // in the human section.
            StreamUtil.WriteInt(os, EigyoMax);
            for (int i = 0; i < EigyoMax; i++)
            {
                StreamUtil.WriteInt(os, EigyoEnabled[i]);
            }

            StreamUtil.WriteInt(os, BosyuMax);
            for (int i = 0; i < BosyuMax; i++)
            {
                StreamUtil.WriteInt(os, BosyuEnabled[i]);
            }
            // No count precedes this loop. It relies on ThemaMax, already written in the Syogo
            // section, to tell how many enabled/have pairs follow.
            for (int i = 0; i < ThemaMax; i++)
            {
                StreamUtil.WriteInt(os, ThemaEnabled[i]);
                StreamUtil.WriteInt(os, ThemaHave[i]);
            }
            // GoodsMax is written with the three research values before the GoodsMatomeKingaku
            // pairs, whose count is not stored. The goods entries after that are bounded by
            // GoodsMax.
            StreamUtil.WriteInt(os, GoodsMax);
            StreamUtil.WriteInt(os, GoodsKenkyuIndex);
            StreamUtil.WriteInt(os, GoodsKenkyuNow);
            StreamUtil.WriteInt(os, GoodsKenkyuMax);
            for (int i = 0; i < GoodsMatomeKingaku.Length; i++)
            {
                StreamUtil.WriteInt(os, GoodsMatomeKingaku[i]);
                StreamUtil.WriteInt(os, GoodsMatomeHanbai[i]);
            }
            for (int i = 0; i < GoodsMax; i++)
            {
                StreamUtil.WriteInt(os, GoodsEnabled[i]);
                StreamUtil.WriteInt(os, GoodsLevel[i]);
                StreamUtil.WriteInt(os, GoodsZaiko[i]);
                // Three-level table flattened per goods entry, with both inner sizes taken from
                // entry 0. If GoodsNinki[0] has 4 rows of 2 columns, each entry writes 8 ints.
                for (int i_ = 0; i_ < GoodsNinki[0].Length; i_++)
                {
                    for (int i__ = 0; i__ < GoodsNinki[0][0].Length; i__++)
                    {
                        StreamUtil.WriteInt(os, GoodsNinki[i][i_][i__]);
                    }
                }
                StreamUtil.WriteInt(os, GoodsRieki[i]);
                StreamUtil.WriteInt(os, GoodsExp[i]);
                // GoodsHanbai and GoodsUriage are paired column by column, using
                // GoodsHanbai[0].Length for both.
                for (int i_ = 0; i_ < GoodsHanbai[0].Length; i_++)
                {
                    StreamUtil.WriteInt(os, GoodsHanbai[i][i_]);
                    StreamUtil.WriteInt(os, GoodsUriage[i][i_]);
                }
                for (int i_ = 0; i_ < GoodsCombiHidden[0].Length; i_++)
                {
                    StreamUtil.WriteInt(os, GoodsCombiHidden[i][i_]);
                }
            }
            // These talk arrays are written by Length with no stored count. They use WriteShort
            // rather than WriteInt, so a matching read must use the short form.
            for (int i = 0; i < HelpTalk.Length; i++)
            {
                StreamUtil.WriteShort(os, HelpTalk[i]);
            }
            for (int i = 0; i < NewsTalk.Length; i++)
            {
                StreamUtil.WriteShort(os, NewsTalk[i]);
            }
            for (int i = 0; i < EventCall.Length; i++)
            {
                StreamUtil.WriteInt(os, EventCall[i]);
            }
            // EventMax is written as a value, but the loop below runs over EventMode.Length.
            StreamUtil.WriteInt(os, EventMax);
            for (int i = 0; i < EventMode.Length; i++)
            {
                StreamUtil.WriteShort(os, EventMode[i]);
                // EventTemp and EventTemp2 are stored only for non-zero modes. A slot with mode 0
                // contributes just its mode, so a reader must check the mode before it reads the
                // two temps.
                if (EventMode[i] != 0)
                {
                    StreamUtil.WriteInt(os, EventTemp[i]);
                    StreamUtil.WriteInt(os, EventTemp2[i]);
                }
            }
            StreamUtil.WriteInt(os, Shikin);
            // Flattened in three nested levels, with every inner size taken from the first
            // element.
            for (int i = 0; i < SyusiList.Length; i++)
            {
                for (int i_ = 0; i_ < SyusiList[0].Length; i_++)
                {
                    for (int i__ = 0; i__ < SyusiList[0][0].Length; i__++)
                    {
                        StreamUtil.WriteInt(os, SyusiList[i][i_][i__]);
                    }
                }
            }
            for (int i = 0; i < HanbaiHuman.Length; i++)
            {
                StreamUtil.WriteInt(os, HanbaiHuman[i]);
                // HanbaiHuman is also the presence flag. A negative value such as -1 writes
                // nothing else for that slot. A value of 0 or more is followed by eight ints and
                // then, for each HanbaiWeekly column, a weekly, chart and event triple.
                if (HanbaiHuman[i] >= 0)
                {
                    StreamUtil.WriteInt(os, HanbaiTime[i]);
                    StreamUtil.WriteInt(os, HanbaiBonus[i]);
                    StreamUtil.WriteInt(os, HanbaiLong[i]);
                    StreamUtil.WriteInt(os, HanbaiMaxLong[i]);
                    StreamUtil.WriteInt(os, HanbaiNinkiLong[i]);
                    StreamUtil.WriteInt(os, HanbaiNinkiMax[i]);
                    StreamUtil.WriteInt(os, HanbaiRieki[i]);
                    StreamUtil.WriteInt(os, HanbaiProject[i]);
                    for (int i_ = 0; i_ < HanbaiWeekly[0].Length; i_++)
                    {
                        StreamUtil.WriteInt(os, HanbaiWeekly[i][i_]);
                        StreamUtil.WriteInt(os, HanbaiChart[i][i_]);
                        StreamUtil.WriteInt(os, HanbaiEvent[i][i_]);
                    }
                }
            }

            for (int i = 0; i < BandZyumin.Length; i++)
            {
                StreamUtil.WriteInt(os, BandZyumin[i]);
            }
            // Unlike the other tables, each row uses its own UnitZyumin[i].Length and no length is
            // stored, so rows of different sizes produce different amounts of data. The unit name
            // follows each row.
            for (int i = 0; i < UnitZyumin.Length; i++)
            {
                for (int i_ = 0; i_ < UnitZyumin[i].Length; i_++)
                {
                    StreamUtil.WriteInt(os, UnitZyumin[i][i_]);
                }
                StreamUtil.WriteString(os, UnitName[i]);
            }
            // ZyuminRetirementMax is stored next to ZyuminMax, but only ZyuminMax bounds the loop.
            StreamUtil.WriteInt(os, ZyuminMax);
            StreamUtil.WriteInt(os, ZyuminRetirementMax);
            for (int i = 0; i < ZyuminMax; i++)
            {
                // Each resident entry mixes byte, short, int and long writes. The writer chosen
                // for each field is part of the layout, so changing one shifts everything after
                // it.
                StreamUtil.WriteString(os, ZyuminName[i]);
                StreamUtil.WriteByte(os, ZyuminHuman[i]);
                StreamUtil.WriteByte(os, ZyuminEnabled[i]);
                StreamUtil.WriteInt(os, ZyuminRetirement[i]);
                StreamUtil.WriteShort(os, ZyuminAge[i]);
                StreamUtil.WriteByte(os, ZyuminSuperMax[i]);
                StreamUtil.WriteInt(os, ZyuminGoodsVal[i]);
                StreamUtil.WriteShort(os, ZyuminCDMax[i]);
                StreamUtil.WriteLong(os, ZyuminCDAllHanbai[i]);
                StreamUtil.WriteLong(os, ZyuminLiveAll[i]);
                StreamUtil.WriteLong(os, ZyuminZisseki[i]);
                StreamUtil.WriteInt(os, ZyuminLiveYearAll[i]);
                StreamUtil.WriteShort(os, ZyuminSyozokuMonth[i]);
                StreamUtil.WriteByte(os, ZyuminTopRank[i]);

                for (int i_ = 0; i_ < ZyuminParaNow[0].Length; i_++)
                {
                    StreamUtil.WriteInt(os, ZyuminParaNow[i][i_]);
                    StreamUtil.WriteInt(os, ZyuminParaTuika[i][i_]);
                }
                for (int i_ = 0; i_ < ZyuminGoods[0].Length; i_++)
                {
                    StreamUtil.WriteInt(os, ZyuminGoods[i][i_]);
                }
                StreamUtil.WriteInt(os, ZyuminSyogoIndex[i]);
                for (int i_ = 0; i_ < ZyuminSyogoLevel[0].Length; i_++)
                {
                    StreamUtil.WriteInt(os, ZyuminSyogoLevel[i][i_]);
                }
                for (int i_ = 0; i_ < ZyuminToroRecord[0].Length; i_++)
                {
                    StreamUtil.WriteInt(os, ZyuminToroRecord[i][i_]);
                }
                for (int i_ = 0; i_ < ZyuminConceptMoto[0].Length; i_++)
                {
                    StreamUtil.WriteInt(os, ZyuminConceptMoto[i][i_]);
                }
                for (int i_ = 0; i_ < ZyuminConceptAllNow[0].Length; i_++)
                {
                    StreamUtil.WriteInt(os, ZyuminConceptAllNow[i][i_]);
                }
                // ZyuminNinki is written only when ZyuminEnabled is 3, 4, 5 or 6. An entry with
                // value 2, for example, ends after its concept arrays. ZyuminEnabled was written
                // earlier in the same entry, so a reader can decide before reaching this point.
                if (ZyuminEnabled[i] == 3 || ZyuminEnabled[i] == 4 || ZyuminEnabled[i] == 5 || ZyuminEnabled[i] == 6)
                {
                    for (int i_ = 0; i_ < ZyuminNinki[0].Length; i_++)
                    {
                        for (int i__ = 0; i__ < ZyuminNinki[0][0].Length; i__++)
                        {
                            StreamUtil.WriteShort(os, ZyuminNinki[i][i_][i__]);
                        }
                    }
                }
            }
            // ConceptPointMax is written as a value, while the loop is bounded by
            // ConceptPoint.Length.
            StreamUtil.WriteInt(os, ConceptPointMax);
            for (int i = 0; i < ConceptPoint.Length; i++)
            {
                StreamUtil.WriteInt(os, ConceptPoint[i]);
            }
            StreamUtil.WriteInt(os, ArtistMax);
            // ArtistMax is written, but the loop follows ArtistBosyuIndex.Length, so every
            // parallel artist array here must be at least that long.
            for (int i = 0; i < ArtistBosyuIndex.Length; i++)
            {
                StreamUtil.WriteInt(os, ArtistBosyuIndex[i]);
                StreamUtil.WriteInt(os, ArtistHuman[i]);
                StreamUtil.WriteInt(os, ArtistBosyuNow[i]);
                StreamUtil.WriteInt(os, ArtistBosyuMax[i]);
                StreamUtil.WriteInt(os, ArtistBosyuMobMax[i]);
                // Variable-length part whose count, ArtistBosyuMobMax[i], is written just above.
                // With a count of 3, three groups of anime, time, graph and direction values
                // follow, and each mob row must hold at least that many items.
                for (int i_ = 0; i_ < ArtistBosyuMobMax[i]; i_++)
                {
                    StreamUtil.WriteInt(os, ArtistBosyuMobAnime[i][i_]);
                    StreamUtil.WriteInt(os, ArtistBosyuMobTime[i][i_]);
                    StreamUtil.WriteInt(os, ArtistBosyuMobGraph[i][i_]);
                    StreamUtil.WriteInt(os, ArtistBosyuMobDirec[i][i_]);
                }
            }

            // HumanMax is stored and bounds the loop. HumanEnabled works as a presence flag: a
            // value of 0 or less writes only that int for the slot.
            StreamUtil.WriteInt(os, HumanMax);
            for (int i = 0; i < HumanMax; i++)
            {
                StreamUtil.WriteInt(os, HumanEnabled[i]);
                if (HumanEnabled[i] > 0)
                {
                    StreamUtil.WriteInt(os, HumanDegree[i]);
                    StreamUtil.WriteShort(os, HumanKakoNinki[i]);
                    for (int i_ = 0; i_ < HumanLiveMax[0].Length; i_++)
                    {
                        StreamUtil.WriteInt(os, HumanLiveMax[i][i_]);
                    }
                    StreamUtil.WriteByte(os, HumanRecord[i]);
                    StreamUtil.WriteByte(os, HumanFire[i]);
                    StreamUtil.WriteShort(os, HumanNewCDTime[i]);
                    StreamUtil.WriteShort(os, HumanNewCDNow[i]);
                    StreamUtil.WriteShort(os, HumanNewCDMax[i]);
                    StreamUtil.WriteShort(os, HumanNewCDKitai[i]);
                    StreamUtil.WriteShort(os, HumanNewCDThemaIndex[i]);
                    StreamUtil.WriteShort(os, HumanNewCDThemaLevel[i]);
                    for (int i_ = 0; i_ < HumanNewCDZyumin[0].Length; i_++)
                    {
                        StreamUtil.WriteShort(os, HumanNewCDZyumin[i][i_]);
                    }
                    for (int i_ = 0; i_ < HumanNewCDPara[0].Length; i_++)
                    {
                        StreamUtil.WriteShort(os, HumanNewCDPara[i][i_]);
                    }
                    for (int i_ = 0; i_ < HumanNewCDConcept[0].Length; i_++)
                    {
                        StreamUtil.WriteShort(os, HumanNewCDConcept[i][i_]);
                    }
                    for (int i_ = 0; i_ < HumanNewCDZenkaiThema[0].Length; i_++)
                    {
                        StreamUtil.WriteShort(os, HumanNewCDZenkaiThema[i][i_]);
                    }
                    // The columns here come from EigyoMax, written much earlier, not from the
                    // arrays' own lengths. Each HumanEigyo row must have at least EigyoMax
                    // entries.
                    for (int i_ = 0; i_ < EigyoMax; i_++)
                    {
                        StreamUtil.WriteByte(os, HumanEigyoMax[i][i_]);
                        StreamUtil.WriteShort(os, HumanEigyoNew[i][i_]);
                        StreamUtil.WriteShort(os, HumanEigyoWait[i][i_]);
                    }
                    StreamUtil.WriteInt(os, HumanHanbai[i]);
                    StreamUtil.WriteInt(os, HumanZenkaiLive[i]);
                    StreamUtil.WriteInt(os, HumanYearUriage[i]);
                    StreamUtil.WriteInt(os, HumanDataYoyaku[i]);
                    StreamUtil.WriteInt(os, HumanCDMax[i]);
                    // For each CD slot, the name and six ints are followed by a run of HumanCDPara
                    // values. Both sizes are taken from human 0.
                    for (int i_ = 0; i_ < HumanCDName[0].Length; i_++)
                    {
                        StreamUtil.WriteString(os, HumanCDName[i][i_]);
                        StreamUtil.WriteInt(os, HumanCDUriage[i][i_]);
                        StreamUtil.WriteInt(os, HumanCDRieki[i][i_]);
                        StreamUtil.WriteInt(os, HumanCDThemaIndex[i][i_]);
                        StreamUtil.WriteInt(os, HumanCDThemaLevel[i][i_]);
                        StreamUtil.WriteInt(os, HumanCDDay[i][i_]);
                        StreamUtil.WriteInt(os, HumanCDTopChart[i][i_]);
                        for (int i__ = 0; i__ < HumanCDPara[0][0].Length; i__++)
                        {
                            StreamUtil.WriteInt(os, HumanCDPara[i][i_][i__]);
                        }
                    }
                    StreamUtil.WriteInt(os, HumanTime[i]);
                    StreamUtil.WriteInt(os, HumanStop[i]);
                    StreamUtil.WriteInt(os, HumanWalkLong[i]);
                    StreamUtil.WriteByte(os, HumanAnime[i]);
                    StreamUtil.WriteByte(os, HumanTempAnime[i]);
                    StreamUtil.WriteInt(os, HumanMeetMode[i]);
                    StreamUtil.WriteInt(os, HumanNowPoint[i]);
                    StreamUtil.WriteInt(os, HumanGoalPoint[i]);
                    StreamUtil.WriteInt(os, HumanX[i]);
                    StreamUtil.WriteInt(os, HumanY[i]);
                    StreamUtil.WriteInt(os, HumanGoOn[i]);
                    StreamUtil.WriteInt(os, HumanGoalX[i]);
                    StreamUtil.WriteInt(os, HumanGoalY[i]);
                    StreamUtil.WriteShort(os, HumanMode[i]);
                    // HumanAverageX and HumanAverageY are interleaved, using
                    // HumanAverageX[0].Length for both.
                    for (int i_ = 0; i_ < HumanAverageX[0].Length; i_++)
                    {
                        StreamUtil.WriteInt(os, HumanAverageX[i][i_]);
                        StreamUtil.WriteInt(os, HumanAverageY[i][i_]);
                    }
                    StreamUtil.WriteByte(os, HumanZyumin[i]);
                    StreamUtil.WriteByte(os, HumanGraph[i]);
                    StreamUtil.WriteShort(os, HumanObjec[i]);
                    StreamUtil.WriteInt(os, HumanPlayMode[i]);
                    StreamUtil.WriteInt(os, HumanPlayTime[i]);
                    StreamUtil.WriteInt(os, HumanPlayStop[i]);
                    StreamUtil.WriteInt(os, HumanPlayNow[i]);
                    StreamUtil.WriteInt(os, HumanSyurui[i]);
                    StreamUtil.WriteInt(os, HumanKiryokuNow[i]);
                    StreamUtil.WriteInt(os, HumanKiryokuMax[i]);
                    StreamUtil.WriteInt(os, HumanYarukiNow[i]);
                    StreamUtil.WriteInt(os, HumanMuzukasiMax[i]);
                    StreamUtil.WriteByte(os, HumanDirec[i]);
                    StreamUtil.WriteByte(os, HumanZenkaiDirec[i]);
                    StreamUtil.WriteByte(os, HumanPNow[i]);
                    StreamUtil.WriteByte(os, HumanPMax[i]);
                    StreamUtil.WriteInt(os, HumanPX[i]);
                    StreamUtil.WriteInt(os, HumanPY[i]);
                    StreamUtil.WriteInt(os, HumanZenkaiFireDay[i]);
                    for (int i_ = 0; i_ < HumanPara[0].Length; i_++)
                    {
                        StreamUtil.WriteInt(os, HumanPara[i][i_]);
                    }
                }
            }
            // Same gate pattern as the humans. ObjecEnabled is written as a byte, and only when it
            // is above 0 do the object's fields follow; otherwise that byte is the whole slot.
            StreamUtil.WriteInt(os, ObjecMax);
            for (int i = 0; i < ObjecMax; i++)
            {
                StreamUtil.WriteByte(os, ObjecEnabled[i]);
                if (ObjecEnabled[i] > 0)
                {
                    StreamUtil.WriteShort(os, ObjecUpDown[i]);
                    StreamUtil.WriteShort(os, ObjecHuman[i]);
                    StreamUtil.WriteByte(os, ObjecSyurui[i]);
                    StreamUtil.WriteInt(os, ObjecBill[i]);
                    StreamUtil.WriteInt(os, ObjecX[i]);
                    StreamUtil.WriteInt(os, ObjecY[i]);
                    StreamUtil.WriteShort(os, ObjecCX[i]);
                    StreamUtil.WriteShort(os, ObjecCY[i]);
                    StreamUtil.WriteShort(os, ObjecTX[i]);
                    StreamUtil.WriteShort(os, ObjecTY[i]);
                    StreamUtil.WriteShort(os, ObjecWX[i]);
                    StreamUtil.WriteShort(os, ObjecWY[i]);
                    StreamUtil.WriteShort(os, ObjecSY[i]);
                    StreamUtil.WriteByte(os, ObjecVisible[i]);
                    StreamUtil.WriteByte(os, ObjecFukidasiMode[i]);
                    StreamUtil.WriteByte(os, ObjecFukidasiIndex[i]);
                    StreamUtil.WriteShort(os, ObjecFukidasiTime[i]);
                    StreamUtil.WriteInt(os, ObjecFukidasiPlus[i]);
                }
            }
            // Trailing values with no count or gate. They end the layout, so data added after them
            // does not shift any earlier field.
            StreamUtil.WriteInt(os, BonusEventFlag);
            StreamUtil.WriteInt(os, BonusStrFlag);
            StreamUtil.WriteInt(os, BonusEigyo);
            StreamUtil.WriteInt(os, InfoIndex);
            StreamUtil.WriteInt(os, RoyalRecordCDMax);
            StreamUtil.WriteInt(os, RoyalRecordCDMoney);
            StreamUtil.WriteInt(os, RoyalRecordMedia);
            StreamUtil.WriteInt(os, RoyalRecordKaraoke);
            StreamUtil.WriteInt(os, RoyalRecordAll);
            StreamUtil.WriteInt(os, notHttyuFlag);
            StreamUtil.WriteInt(os, notHttyuZiki);
            // Reached only after every write has returned without throwing. It logs a message and
            // writes nothing to os.
            LogD("游戏数据保存准备完成");
        }
    }
}
