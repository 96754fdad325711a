/*
 * Restores the whole game state from a binary save by reading values in sequence from a
 * java.io.InputStream through StreamUtil into GameForm's static fields. The single method walks
 * the sections in one fixed order, so the stream must have been written in exactly that order and
 * with the same value widths (int, short, byte, long, boolean, string). Some loop bounds come from
 * array lengths that are already allocated, and others come from counts read earlier in the same
 * stream. Several record blocks are read only when a flag just read marks the slot as in use.
 * Nothing is returned; the updated static fields are the result.
 */
using bririlin;
using bririlin.unity;
using bririlin.unity.util;
using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// Call this on a stream positioned at the start of a save. It only assigns elements and
        /// never creates arrays, so every array it fills must already be allocated with the sizes
        /// used when the save was written. A single mismatch in width or order shifts every value
        /// that follows.
        /// </summary>
        public static void Deserialize(java.io.InputStream var_is)
        {
            // 版本号
            SaveVersion = StreamUtil.ReadInt(var_is);

            // 游戏速度
            GameSpeed = StreamUtil.ReadInt(var_is);

            // “现在”时刻
            // 日
            TimeDay = StreamUtil.ReadInt(var_is);

            // 时
            TimeHour = StreamUtil.ReadInt(var_is);

            // 役职的基本
            OfficeName = StreamUtil.ReadString(var_is);
            KaishaOffice = StreamUtil.ReadInt(var_is);
            KaishaStar = StreamUtil.ReadInt(var_is);

            // 公司的数据
            KaishaData = StreamUtil.ReadInt(var_is);
            UnitFlag = StreamUtil.ReadInt(var_is);

            // 粉丝的记录
            for (int i = 0; i < KaishaFan.Length; i++)
            {
                // The row length of row 0 is used for every row, so all rows of KaishaFan are
                // assumed to be equally long. For example, 3 rows of 12 read 36 ints, all of row 0
                // first.
                for (int j = 0; j < KaishaFan[0].Length; j++)
                {
                    KaishaFan[i][j] = StreamUtil.ReadInt(var_is);
                }
            }

            // 报告的数据
            for (int i = 0; i < MessageFlag.Length; i++)
            {
                // The four values for one index are interleaved in the stream as a boolean
                // followed by three ints. MessageFlag.Length sets the count, so
                // GoodsMonthHanbaiSave, MessageID and MessageVal need at least that many elements.
                MessageFlag[i] = StreamUtil.ReadBoolean(var_is);
                GoodsMonthHanbaiSave[i] = StreamUtil.ReadInt(var_is);
                MessageID[i] = StreamUtil.ReadInt(var_is);
                MessageVal[i] = StreamUtil.ReadInt(var_is);
            }

            // 提交的数据
            KaishaBestCD = StreamUtil.ReadInt(var_is);
            KaishaProjectMax = StreamUtil.ReadInt(var_is);

            for (int i = 0; i < KaishaNewCDMaxPara.Length; i++)
            {
                // The count here is the allocated array length, not a value from the stream, so
                // the writer must have used the same length.
                KaishaNewCDMaxPara[i] = StreamUtil.ReadInt(var_is);
            }

            for (int i = 0; i < KaishaBestHonsu.Length; i++)
            {
                // The loop is bounded by KaishaBestHonsu.Length but fills four arrays per index:
                // two strings, then two ints. The two name arrays and KaishaBestProject must be at
                // least that long.
                KaishaBestCDName[i] = StreamUtil.ReadString(var_is);
                KaishaBestZyuminName[i] = StreamUtil.ReadString(var_is);
                KaishaBestHonsu[i] = StreamUtil.ReadInt(var_is);
                KaishaBestProject[i] = StreamUtil.ReadInt(var_is);
            }

            // 皇室提交的数据
            RoyalCDMax = StreamUtil.ReadInt(var_is);
            RoyalCDMoney = StreamUtil.ReadInt(var_is);
            RoyalMedia1 = StreamUtil.ReadInt(var_is);
            RoyalMedia2 = StreamUtil.ReadInt(var_is);
            KaraokeNinkiFlag1 = StreamUtil.ReadInt(var_is);
            KaraokeNinkiFlag2 = StreamUtil.ReadInt(var_is);
            RoyalKaraoke = StreamUtil.ReadInt(var_is);

            // 记录
            RecordMax = StreamUtil.ReadInt(var_is);
            // RecordMax comes from the stream rather than from an array size. A saved count larger
            // than the length of RecordEnabled makes the element store throw
            // IndexOutOfRangeException. The inner bound still uses the fixed row length of
            // RecordZyusyoZyumin.
            for (int i = 0; i < RecordMax; i++)
            {
                RecordEnabled[i] = StreamUtil.ReadInt(var_is);
                RecordZyusyoMax[i] = StreamUtil.ReadInt(var_is);
                for (int j = 0; j < RecordZyusyoZyumin[0].Length; j++)
                {
                    // Zyumin and Day values alternate, so a row of n entries takes 2n ints.
                    RecordZyusyoZyumin[i][j] = StreamUtil.ReadInt(var_is);
                    RecordZyusyoDay[i][j] = StreamUtil.ReadInt(var_is);
                }
            }

            // 道具保存的数据
            ItemMax = StreamUtil.ReadInt(var_is);
            // This loop follows the same pattern as the records: the count read just above bounds
            // the loop and must not exceed the length of ItemHave.
            for (int i = 0; i < ItemMax; i++)
            {
                ItemHave[i] = StreamUtil.ReadInt(var_is);
            }

            // 宣传保存的数据
            SendenMax = StreamUtil.ReadInt(var_is);
            for (int i = 0; i < SendenMax; i++)
            {
                SendenEnabled[i] = StreamUtil.ReadInt(var_is);
            }

            // 组合的数据
            SyogoMax = StreamUtil.ReadInt(var_is);
            // ThemaMax is read here, before the combination loop, because it bounds the inner loop
            // below and the theme section further down. Moving this read would change which bytes
            // become which value.
            ThemaMax = StreamUtil.ReadInt(var_is);

            for (int i = 0; i < SyogoMax; i++)
            {
                SyogoEnabled[i] = StreamUtil.ReadInt(var_is);
                for (int j = 0; j < ThemaMax; j++)
                {
                    // Each combination entry is a single byte, unlike the int fields around it, so
                    // a row of ThemaMax entries takes ThemaMax bytes.
                    KumiSyogoThemaKako[i][j] = StreamUtil.ReadByte(var_is);
                }
            }

            // 主题的等级数据
            for (int i = 0; i < ThemaLevel.Length; i++)
            {
                ThemaLevel[i] = StreamUtil.ReadInt(var_is);
            }

            // 课程的数据
            LessonKeiyakuMax = StreamUtil.ReadInt(var_is);
            LessonMax = StreamUtil.ReadInt(var_is);
            // Only LessonMax bounds this loop. Each slot holds two ints.
            for (int i = 0; i < LessonMax; i++)
            {
                LessonEnabled[i] = StreamUtil.ReadInt(var_is);
                LessonKeiyaku[i] = StreamUtil.ReadInt(var_is);
            }

            // 现场的记录
            LiveMax = StreamUtil.ReadInt(var_is);
            // Each live slot holds four ints in the order enabled, max, goods, taibo.
            for (int i = 0; i < LiveMax; i++)
            {
                LiveEnabled[i] = StreamUtil.ReadInt(var_is);
                LiveKankyakuMax[i] = StreamUtil.ReadInt(var_is);
                LiveGoodsOK[i] = StreamUtil.ReadInt(var_is);
                LiveTaibo[i] = StreamUtil.ReadInt(var_is);
            }

            // 年奖励的记录
            for (int i = 0; i < LiveBonusClearYear.Length; i++)
            {
                for (int j = 0; j < LiveBonusClearYear[0].Length; j++)
                {
                    LiveBonusClearYear[i][j] = StreamUtil.ReadInt(var_is);
                    LiveBonusClearHuman[i][j] = StreamUtil.ReadInt(var_is);
                }
                // Within each index i, all Year/Human pairs come first and then all reward
                // categories. Per index the stream therefore holds 2×n1 + n2 ints, where n1 and n2
                // are the row lengths of the two arrays.
                for (int j = 0; j < LiveBonusRewardCategory[0].Length; j++)
                {
                    LiveBonusRewardCategory[i][j] = StreamUtil.ReadInt(var_is);
                }
            }

            // 营业保存的数据
            EigyoMax = StreamUtil.ReadInt(var_is);
            for (int i = 0; i < EigyoMax; i++)
            {
                EigyoEnabled[i] = StreamUtil.ReadInt(var_is);
            }

            // 募集保存的数据
            BosyuMax = StreamUtil.ReadInt(var_is);
            for (int i = 0; i < BosyuMax; i++)
            {
                BosyuEnabled[i] = StreamUtil.ReadInt(var_is);
            }

            // 主题的数据
            for (int i = 0; i < ThemaMax; i++)
            {
                // This loop reuses the ThemaMax read in the combination section, so that value
                // must already be set when this point is reached.
                ThemaEnabled[i] = StreamUtil.ReadInt(var_is);
                ThemaHave[i] = StreamUtil.ReadInt(var_is);
            }

            // 物品的数据
            GoodsMax = StreamUtil.ReadInt(var_is);
            GoodsKenkyuIndex = StreamUtil.ReadInt(var_is);
            GoodsKenkyuNow = StreamUtil.ReadInt(var_is);
            GoodsKenkyuMax = StreamUtil.ReadInt(var_is);

            for (int i = 0; i < GoodsMatomeKingaku.Length; i++)
            {
                GoodsMatomeKingaku[i] = StreamUtil.ReadInt(var_is);
                GoodsMatomeHanbai[i] = StreamUtil.ReadInt(var_is);
            }

            // GoodsMax is read from the stream, while GoodsMatomeKingaku above uses its allocated
            // length. The two sections are sized differently.
            for (int i = 0; i < GoodsMax; i++)
            {
                GoodsEnabled[i] = StreamUtil.ReadInt(var_is);
                GoodsLevel[i] = StreamUtil.ReadInt(var_is);
                GoodsZaiko[i] = StreamUtil.ReadInt(var_is);
                // For each goods entry the stream holds three ints, then the full GoodsNinki grid,
                // then two ints, then interleaved sales pairs, then the hidden-combination row.
                // The grid is sized from element [0] and [0][0], so a 4×7 grid takes 28 ints.
                for (int j = 0; j < GoodsNinki[0].Length; j++)
                {
                    for (int k = 0; k < GoodsNinki[0][0].Length; k++)
                    {
                        GoodsNinki[i][j][k] = StreamUtil.ReadInt(var_is);
                    }
                }
                GoodsRieki[i] = StreamUtil.ReadInt(var_is);
                GoodsExp[i] = StreamUtil.ReadInt(var_is);
                for (int j = 0; j < GoodsHanbai[0].Length; j++)
                {
                    GoodsHanbai[i][j] = StreamUtil.ReadInt(var_is);
                    GoodsUriage[i][j] = StreamUtil.ReadInt(var_is);
                }
                for (int j = 0; j < GoodsCombiHidden[0].Length; j++)
                {
                    GoodsCombiHidden[i][j] = StreamUtil.ReadInt(var_is);
                }
            }

            // 对话的保存
            for (int i = 0; i < HelpTalk.Length; i++)
            {
                // HelpTalk and NewsTalk entries are shorts, while EventCall entries are ints.
                HelpTalk[i] = StreamUtil.ReadShort(var_is);
            }

            for (int i = 0; i < NewsTalk.Length; i++)
            {
                NewsTalk[i] = StreamUtil.ReadShort(var_is);
            }
            for (int i = 0; i < EventCall.Length; i++)
            {
                EventCall[i] = StreamUtil.ReadInt(var_is);
            }

            // 事件的数据
            EventMax = StreamUtil.ReadInt(var_is);
            for (int i = 0; i < EventMode.Length; i++)
            {
                // A mode of zero means this slot stores no temp values. EventTemp and EventTemp2
                // are then not touched and keep whatever they held before this call, so the next
                // read belongs to slot i+1.
                EventMode[i] = StreamUtil.ReadShort(var_is);
                if (EventMode[i] != 0)
                {
                    EventTemp[i] = StreamUtil.ReadInt(var_is);
                    EventTemp2[i] = StreamUtil.ReadInt(var_is);
                }
            }

            // 剩余金额的数据
            Shikin = StreamUtil.ReadInt(var_is);

            // 收支的数据
            for (int i = 0; i < SyusiList.Length; i++)
            {
                for (int j = 0; j < SyusiList[0].Length; j++)
                {
                    for (int k = 0; k < SyusiList[0][0].Length; k++)
                    {
                        // All three dimensions come from the first row and first column, so
                        // SyusiList must be a uniform cuboid. For example, 2×12×5 reads 120 ints
                        // with the last index changing fastest.
                        SyusiList[i][j][k] = StreamUtil.ReadInt(var_is);
                    }
                }
            }

            // 销售的数据
            for (int i = 0; i < HanbaiHuman.Length; i++)
            {
                HanbaiHuman[i] = StreamUtil.ReadInt(var_is);
                // Only slots whose HanbaiHuman is 0 or more carry the rest of the record. A
                // negative value such as -1 means the next value read belongs to slot i+1. Skipped
                // slots keep their previous contents.
                if (HanbaiHuman[i] >= 0)
                {
                    HanbaiTime[i] = StreamUtil.ReadInt(var_is);
                    HanbaiBonus[i] = StreamUtil.ReadInt(var_is);
                    HanbaiLong[i] = StreamUtil.ReadInt(var_is);
                    HanbaiMaxLong[i] = StreamUtil.ReadInt(var_is);
                    HanbaiNinkiLong[i] = StreamUtil.ReadInt(var_is);
                    HanbaiNinkiMax[i] = StreamUtil.ReadInt(var_is);
                    HanbaiRieki[i] = StreamUtil.ReadInt(var_is);
                    HanbaiProject[i] = StreamUtil.ReadInt(var_is);

                    // The weekly, chart and event values are interleaved per week, so each row
                    // length of HanbaiWeekly costs three ints.
                    for (int j = 0; j < HanbaiWeekly[0].Length; j++)
                    {
                        HanbaiWeekly[i][j] = StreamUtil.ReadInt(var_is);
                        HanbaiChart[i][j] = StreamUtil.ReadInt(var_is);
                        HanbaiEvent[i][j] = StreamUtil.ReadInt(var_is);
                    }
                }
            }

            // 乐队的住民数据
            for (int i = 0; i < BandZyumin.Length; i++)
            {
                BandZyumin[i] = StreamUtil.ReadInt(var_is);
            }

            // 队伍的住民数据
            for (int i = 0; i < UnitZyumin.Length; i++)
            {
                // Unlike most loops here, this one uses the row's own length, so UnitZyumin rows
                // may differ in size. Each row is followed by its name string.
                for (int j = 0; j < UnitZyumin[i].Length; j++)
                {
                    UnitZyumin[i][j] = StreamUtil.ReadInt(var_is);
                }
                UnitName[i] = StreamUtil.ReadString(var_is);
            }

            // 居民保存的数据
            ZyuminMax = StreamUtil.ReadInt(var_is);
            ZyuminRetirementMax = StreamUtil.ReadInt(var_is);

            // ZyuminMax from the stream bounds this loop. The field widths vary between byte,
            // short, int and long, and each width must match what was written.
            for (int i = 0; i < ZyuminMax; i++)
            {
                ZyuminName[i] = StreamUtil.ReadString(var_is);

                ZyuminHuman[i] = StreamUtil.ReadByte(var_is);
                ZyuminEnabled[i] = StreamUtil.ReadByte(var_is);
                ZyuminRetirement[i] = StreamUtil.ReadInt(var_is);
                ZyuminAge[i] = StreamUtil.ReadShort(var_is);
                ZyuminSuperMax[i] = StreamUtil.ReadByte(var_is);
                ZyuminGoodsVal[i] = StreamUtil.ReadInt(var_is);
                ZyuminCDMax[i] = StreamUtil.ReadShort(var_is);
                // These three fields are read as 64-bit longs, eight bytes each, unlike the
                // shorter counters around them.
                ZyuminCDAllHanbai[i] = StreamUtil.ReadLong(var_is);
                ZyuminLiveAll[i] = StreamUtil.ReadLong(var_is);
                ZyuminZisseki[i] = StreamUtil.ReadLong(var_is);
                ZyuminLiveYearAll[i] = StreamUtil.ReadInt(var_is);
                ZyuminSyozokuMonth[i] = StreamUtil.ReadShort(var_is);
                ZyuminTopRank[i] = StreamUtil.ReadByte(var_is);

                // Now and Tuika values alternate per index.
                for (int j = 0; j < ZyuminParaNow[0].Length; j++)
                {
                    ZyuminParaNow[i][j] = StreamUtil.ReadInt(var_is);
                    ZyuminParaTuika[i][j] = StreamUtil.ReadInt(var_is);
                }
                for (int j = 0; j < ZyuminGoods[0].Length; j++)
                {
                    ZyuminGoods[i][j] = StreamUtil.ReadInt(var_is);
                }
                ZyuminSyogoIndex[i] = StreamUtil.ReadInt(var_is);
                for (int j = 0; j < ZyuminSyogoLevel[0].Length; j++)
                {
                    ZyuminSyogoLevel[i][j] = StreamUtil.ReadInt(var_is);
                }
                for (int j = 0; j < ZyuminToroRecord[0].Length; j++)
                {
                    ZyuminToroRecord[i][j] = StreamUtil.ReadInt(var_is);
                }
                for (int j = 0; j < ZyuminConceptMoto[0].Length; j++)
                {
                    ZyuminConceptMoto[i][j] = StreamUtil.ReadInt(var_is);
                }
                for (int j = 0; j < ZyuminConceptAllNow[0].Length; j++)
                {
                    ZyuminConceptAllNow[i][j] = StreamUtil.ReadInt(var_is);
                }

                // The popularity grid is present only for enabled states 3 to 6. For any other
                // value, for example 1, the next read is the following entry's name, and
                // ZyuminNinki[i] is left as it was.
                if (ZyuminEnabled[i] == 3 ||
                    ZyuminEnabled[i] == 4 ||
                    ZyuminEnabled[i] == 5 ||
                    ZyuminEnabled[i] == 6
                    )
                {
                    for (int j = 0; j < ZyuminNinki[0].Length; j++)
                    {
                        for (int k = 0; k < ZyuminNinki[0][0].Length; k++)
                        {
                            ZyuminNinki[i][j][k] = StreamUtil.ReadShort(var_is);
                        }
                    }
                }
            }

            // 理念值
            ConceptPointMax = StreamUtil.ReadInt(var_is);
            // ConceptPointMax is a single int, and the ConceptPoint array length sets how many
            // values follow.
            for (int i = 0; i < ConceptPoint.Length; i++)
            {
                ConceptPoint[i] = StreamUtil.ReadInt(var_is);
            }

            // 艺人的保存
            ArtistMax = StreamUtil.ReadInt(var_is);
            // This loop is bounded by ArtistBosyuIndex.Length. Each slot stores its own mob count,
            // which is read just before the inner loop that it bounds.
            for (int i = 0; i < ArtistBosyuIndex.Length; i++)
            {
                ArtistBosyuIndex[i] = StreamUtil.ReadInt(var_is);
                ArtistHuman[i] = StreamUtil.ReadInt(var_is);
                ArtistBosyuNow[i] = StreamUtil.ReadInt(var_is);
                ArtistBosyuMax[i] = StreamUtil.ReadInt(var_is);
                ArtistBosyuMobMax[i] = StreamUtil.ReadInt(var_is);
                // A count of 0 reads no mob data. A count larger than the row length of the four
                // mob arrays throws on the store.
                for (int j = 0; j < ArtistBosyuMobMax[i]; j++)
                {
                    ArtistBosyuMobAnime[i][j] = StreamUtil.ReadInt(var_is);
                    ArtistBosyuMobTime[i][j] = StreamUtil.ReadInt(var_is);
                    ArtistBosyuMobGraph[i][j] = StreamUtil.ReadInt(var_is);
                    ArtistBosyuMobDirec[i][j] = StreamUtil.ReadInt(var_is);
                }
            }

            // 人物的保存
            HumanMax = StreamUtil.ReadInt(var_is);
            for (int i = 0; i < HumanMax; i++)
            {
                HumanEnabled[i] = StreamUtil.ReadInt(var_is);
                // A HumanEnabled value of 0 or below stores nothing further for that slot. For
                // example, slots enabled 1, 0, 2 read a full record, then one int, then another
                // full record.
                if (HumanEnabled[i] > 0)
                {
                    HumanDegree[i] = StreamUtil.ReadInt(var_is);
                    HumanKakoNinki[i] = StreamUtil.ReadShort(var_is);

                    for (int j = 0; j < HumanLiveMax[0].Length; j++)
                    {
                        HumanLiveMax[i][j] = StreamUtil.ReadInt(var_is);
                    }
                    HumanRecord[i] = StreamUtil.ReadByte(var_is);
                    HumanFire[i] = StreamUtil.ReadByte(var_is);
                    HumanNewCDTime[i] = StreamUtil.ReadShort(var_is);

                    HumanNewCDNow[i] = StreamUtil.ReadShort(var_is);
                    HumanNewCDMax[i] = StreamUtil.ReadShort(var_is);
                    HumanNewCDKitai[i] = StreamUtil.ReadShort(var_is);
                    HumanNewCDThemaIndex[i] = StreamUtil.ReadShort(var_is);
                    HumanNewCDThemaLevel[i] = StreamUtil.ReadShort(var_is);
                    for (int j = 0; j < HumanNewCDZyumin[0].Length; j++)
                    {
                        HumanNewCDZyumin[i][j] = StreamUtil.ReadShort(var_is);
                    }
                    for (int j = 0; j < HumanNewCDPara[0].Length; j++)
                    {
                        HumanNewCDPara[i][j] = StreamUtil.ReadShort(var_is);
                    }
                    for (int j = 0; j < HumanNewCDConcept[0].Length; j++)
                    {
                        HumanNewCDConcept[i][j] = StreamUtil.ReadShort(var_is);
                    }
                    for (int j = 0; j < HumanNewCDZenkaiThema[0].Length; j++)
                    {
                        HumanNewCDZenkaiThema[i][j] = StreamUtil.ReadShort(var_is);
                    }
                    // This loop uses the EigyoMax read in the sales section above, so that section
                    // must come first. Each step reads one byte and then two shorts.
                    for (int j = 0; j < EigyoMax; j++)
                    {
                        HumanEigyoMax[i][j] = StreamUtil.ReadByte(var_is);
                        HumanEigyoNew[i][j] = StreamUtil.ReadShort(var_is);
                        HumanEigyoWait[i][j] = StreamUtil.ReadShort(var_is);
                    }
                    HumanHanbai[i] = StreamUtil.ReadInt(var_is);
                    HumanZenkaiLive[i] = StreamUtil.ReadInt(var_is);
                    HumanYearUriage[i] = StreamUtil.ReadInt(var_is);
                    HumanDataYoyaku[i] = StreamUtil.ReadInt(var_is);

                    HumanCDMax[i] = StreamUtil.ReadInt(var_is);
                    // All CD rows are read regardless of HumanCDMax, because the bound is the row
                    // length of HumanCDName. Each row is a string and six ints, followed by the
                    // HumanCDPara entries.
                    for (int j = 0; j < HumanCDName[0].Length; j++)
                    {
                        HumanCDName[i][j] = StreamUtil.ReadString(var_is);
                        HumanCDUriage[i][j] = StreamUtil.ReadInt(var_is);
                        HumanCDRieki[i][j] = StreamUtil.ReadInt(var_is);
                        HumanCDThemaIndex[i][j] = StreamUtil.ReadInt(var_is);
                        HumanCDThemaLevel[i][j] = StreamUtil.ReadInt(var_is);
                        HumanCDDay[i][j] = StreamUtil.ReadInt(var_is);
                        HumanCDTopChart[i][j] = StreamUtil.ReadInt(var_is);
                        for (int k = 0; k < HumanCDPara[0][0].Length; k++)
                        {
                            HumanCDPara[i][j][k] = StreamUtil.ReadInt(var_is);
                        }
                    }

                    HumanTime[i] = StreamUtil.ReadInt(var_is);
                    HumanStop[i] = StreamUtil.ReadInt(var_is);
                    HumanWalkLong[i] = StreamUtil.ReadInt(var_is);
                    HumanAnime[i] = StreamUtil.ReadByte(var_is);
                    HumanTempAnime[i] = StreamUtil.ReadByte(var_is);
                    HumanMeetMode[i] = StreamUtil.ReadInt(var_is);

                    HumanNowPoint[i] = StreamUtil.ReadInt(var_is);
                    HumanGoalPoint[i] = StreamUtil.ReadInt(var_is);
                    HumanX[i] = StreamUtil.ReadInt(var_is);
                    HumanY[i] = StreamUtil.ReadInt(var_is);
                    HumanGoOn[i] = StreamUtil.ReadInt(var_is);
                    HumanGoalX[i] = StreamUtil.ReadInt(var_is);
                    HumanGoalY[i] = StreamUtil.ReadInt(var_is);
                    HumanMode[i] = StreamUtil.ReadShort(var_is);
                    // X and Y averages alternate, so a row of n positions takes 2n ints.
                    for (int j = 0; j < HumanAverageX[0].Length; j++)
                    {
                        HumanAverageX[i][j] = StreamUtil.ReadInt(var_is);
                        HumanAverageY[i][j] = StreamUtil.ReadInt(var_is);
                    }

                    // These widths change from field to field (byte, byte, short, int) and must
                    // match the writer exactly.
                    HumanZyumin[i] = StreamUtil.ReadByte(var_is);
                    HumanGraph[i] = StreamUtil.ReadByte(var_is);
                    HumanObjec[i] = StreamUtil.ReadShort(var_is);
                    HumanPlayMode[i] = StreamUtil.ReadInt(var_is);

                    HumanPlayTime[i] = StreamUtil.ReadInt(var_is);
                    HumanPlayStop[i] = StreamUtil.ReadInt(var_is);
                    HumanPlayNow[i] = StreamUtil.ReadInt(var_is);
                    HumanSyurui[i] = StreamUtil.ReadInt(var_is);
                    HumanKiryokuNow[i] = StreamUtil.ReadInt(var_is);
                    HumanKiryokuMax[i] = StreamUtil.ReadInt(var_is);
                    HumanYarukiNow[i] = StreamUtil.ReadInt(var_is);
                    HumanMuzukasiMax[i] = StreamUtil.ReadInt(var_is);
                    HumanDirec[i] = StreamUtil.ReadByte(var_is);
                    HumanZenkaiDirec[i] = StreamUtil.ReadByte(var_is);
                    HumanPNow[i] = StreamUtil.ReadByte(var_is);
                    HumanPMax[i] = StreamUtil.ReadByte(var_is);
                    HumanPX[i] = StreamUtil.ReadInt(var_is);
                    HumanPY[i] = StreamUtil.ReadInt(var_is);
                    HumanZenkaiFireDay[i] = StreamUtil.ReadInt(var_is);
                    // HumanPara closes each enabled human record. The next value read is the
                    // HumanEnabled of the following slot.
                    for (int j = 0; j < HumanPara[0].Length; j++)
                    {
                        HumanPara[i][j] = StreamUtil.ReadInt(var_is);
                    }
                }
            }

            // 对象的保存
            ObjecMax = StreamUtil.ReadInt(var_is);
            // ObjecMax from the stream bounds this loop. A zero ObjecEnabled byte ends that slot
            // after one byte; otherwise 18 more values of mixed width follow.
            for (int i = 0; i < ObjecMax; i++)
            {
                ObjecEnabled[i] = StreamUtil.ReadByte(var_is);
                if (ObjecEnabled[i] > 0)
                {
                    ObjecUpDown[i] = StreamUtil.ReadShort(var_is);
                    ObjecHuman[i] = StreamUtil.ReadShort(var_is);
                    ObjecSyurui[i] = StreamUtil.ReadByte(var_is);
                    ObjecBill[i] = StreamUtil.ReadInt(var_is);
                    ObjecX[i] = StreamUtil.ReadInt(var_is);
                    ObjecY[i] = StreamUtil.ReadInt(var_is);
                    ObjecCX[i] = StreamUtil.ReadShort(var_is);
                    ObjecCY[i] = StreamUtil.ReadShort(var_is);
                    ObjecTX[i] = StreamUtil.ReadShort(var_is);
                    ObjecTY[i] = StreamUtil.ReadShort(var_is);
                    ObjecWX[i] = StreamUtil.ReadShort(var_is);
                    ObjecWY[i] = StreamUtil.ReadShort(var_is);
                    ObjecSY[i] = StreamUtil.ReadShort(var_is);
                    ObjecVisible[i] = StreamUtil.ReadByte(var_is);
                    ObjecFukidasiMode[i] = StreamUtil.ReadByte(var_is);
                    ObjecFukidasiIndex[i] = StreamUtil.ReadByte(var_is);
                    ObjecFukidasiTime[i] = StreamUtil.ReadShort(var_is);
                    ObjecFukidasiPlus[i] = StreamUtil.ReadInt(var_is);
                }
            }

            // 奖励保存的数据
            BonusEventFlag = StreamUtil.ReadInt(var_is);
            BonusStrFlag = StreamUtil.ReadInt(var_is);
            BonusEigyo = StreamUtil.ReadInt(var_is);

            // Info保存的数据
            InfoIndex = StreamUtil.ReadInt(var_is);
            RoyalRecordCDMax = StreamUtil.ReadInt(var_is);
            RoyalRecordCDMoney = StreamUtil.ReadInt(var_is);
            RoyalRecordMedia = StreamUtil.ReadInt(var_is);
            RoyalRecordKaraoke = StreamUtil.ReadInt(var_is);
            RoyalRecordAll = StreamUtil.ReadInt(var_is);
            notHttyuFlag = StreamUtil.ReadInt(var_is);
            notHttyuZiki = StreamUtil.ReadInt(var_is);

            // This line is reached only after every read above has returned without throwing.
            LogD("读取游戏存档完成");
        }
    }
}
