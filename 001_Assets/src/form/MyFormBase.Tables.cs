/*
 * Builds the game's static data tables and runs a few per-frame and lookup helpers, all on static
 * arrays shared across the MyFormBase partial class. Most Add* methods write one record at the
 * slot given by a running counter such as SendenMax, ThemaMax or ZyuminMax, then advance that
 * counter. Many also fill a *PointIndex array that maps the caller's point id back to that slot,
 * and the int-returning ones give back the slot they used. Records therefore land in call order,
 * and every target array must already be allocated large enough. OnpuAnime steps the Onpu entries
 * once per call, CallZyuminParaNow derives a clamped stat from the Zyumin and Syogo tables, and
 * CallArtist picks the next ModeForm for a chosen artist slot.
 */
using bririlin.unity.form;

namespace form
{
    public partial class MyFormBase : FormBase
    {
        /// <summary>
        /// Advances every slot whose OnpuEnabled flag is 1. Each call applies optional jitter,
        /// moves X by OnpuPowerX and adds OnpuPowerY to OnpuJump, then counts down the lifetime in
        /// OnpuZyumyo. In NEWS_KUTIPAKU mode a falling entry that reaches its landing height is
        /// converted into a free OnpuMake slot.
        /// </summary>
        public static void OnpuAnime()
        {
            for (int num = 0; num < OnpuEnabled.Length; num++)
            {
                if (OnpuEnabled[num] == 1)
                {
                    // Jitter is applied only while entry 5 of the current artist's ZyuminService
                    // row is 0. AddService initialises each such entry to 1, so jitter stays off
                    // until that entry is cleared. The random value is shifted down by 10 on each
                    // axis.
                    if (ZyuminService[ArtistIndex][5] == 0)
                    {
                        OnpuX[num] += Rndm(NEWS_SERVICE) - 10;
                        OnpuY[num] += Rndm(NEWS_SERVICE) - 10;
                    }
                    // OnpuPowerY is applied before it grows by 3, so the vertical step increases
                    // every call. For example, starting at -30, Jump moves by -30, then -27, then
                    // -24, and the velocity reaches 0 after ten calls.
                    OnpuX[num] += OnpuPowerX[num];
                    OnpuJump[num] += OnpuPowerY[num];
                    OnpuPowerY[num] += 3;
                    // When the lifetime reaches 0 the slot is disabled, but the rest of this
                    // iteration still runs. An expiring entry can therefore still trigger the
                    // landing test below on the same call.
                    OnpuZyumyo[num]--;
                    if (OnpuZyumyo[num] <= 0)
                    {
                        OnpuEnabled[num] = 0;
                    }
                    // The landing test runs only in NEWS_KUTIPAKU mode and only while the entry is
                    // moving downward (OnpuPowerY > 0). Y/10 + Jump/10, each truncated separately,
                    // must reach 119 - 4*(OnpuUp-1) + 8. That threshold is 127 for OnpuUp 1 and
                    // 119 for OnpuUp 3.
                    if (ModeForm == NEWS_KUTIPAKU && OnpuY[num] / 10 + OnpuJump[num] / 10 >= 119 - 4 * (OnpuUp[num] - 1) + 8 && OnpuPowerY[num] > 0)
                    {
                        OnpuEnabled[num] = 0;
                        // Searches for the first OnpuMake slot whose X is 0, which counts as free.
                        // If none is found, i stays -1 and the landed entry is dropped without a
                        // replacement.
                        int i = -1;
                        for (int j = 0; j < OnpuMakeX.Length; j++)
                        {
                            if (OnpuMakeX[j] == 0)
                            {
                                i = j;
                                break;
                            }
                        }
                        if (i >= 0)
                        {
                            // Converts X to the OnpuMake scale as X/10 - 79. For example, X 1200
                            // gives 41, while X 500 gives -29, which is raised to 1. The clamp
                            // also keeps a used slot from reading as 0, which the search above
                            // treats as free.
                            OnpuMakeX[i] = OnpuX[num] / 10 - 78 - 4 + 3;
                            if (OnpuMakeX[i] < 1)
                            {
                                OnpuMakeX[i] = 1;
                            }
                            // Copies OnpuUp and OnpuSyurui into the new OnpuMake slot and restarts
                            // its jump at 0.
                            OnpuMakeY[i] = OnpuUp[num];
                            OnpuMakeJump[i] = 0;
                            OnpuMakeSyurui[i] = OnpuSyurui[num];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the target at the caller's TIndex, but TargetMax counts calls rather than
        /// following TIndex. Writing to an index that is already used still increments it.
        /// </summary>
        public static void AddTarget(int TIndex, int TX, int TY)
        {
            TargetX[TIndex] = TX;
            TargetY[TIndex] = TY;
            TargetMax++;
        }

        /// <summary>
        /// Sets flag THakkenPoint in row TIndex of SyogoNewSyogoP to 1. It touches no counter, so
        /// that row must already be allocated.
        /// </summary>
        public static void AddSyogo(int TIndex, int THakkenPoint)
        {
            SyogoNewSyogoP[TIndex][THakkenPoint] = 1;
        }

        /// <summary>
        /// Registers a Syogo entry at slot SyogoMax and records the point-to-slot mapping in
        /// SyogoPointIndex. TKouka0..6 fill SyogoThemaCateKouka columns 0-6 in argument order, and
        /// SyogoSubIndex is reset to 0 on every registration.
        /// </summary>
        public static void AddSyogo(int TPoint, int TEnabled, int TNinki, int TKouka0, int TKouka1, int TKouka2, int TKouka3, int TKouka4, int TKouka5, int TKouka6, string THint)
        {
            SyogoPointIndex[TPoint] = SyogoMax;
            SyogoPoint[SyogoMax] = TPoint;
            SyogoEnabled[SyogoMax] = TEnabled;
            SyogoNinki[SyogoMax] = TNinki;
            SyogoThemaCateKouka[SyogoMax][0] = TKouka0;
            SyogoThemaCateKouka[SyogoMax][1] = TKouka1;
            SyogoThemaCateKouka[SyogoMax][2] = TKouka2;
            SyogoThemaCateKouka[SyogoMax][3] = TKouka3;
            SyogoThemaCateKouka[SyogoMax][4] = TKouka4;
            SyogoThemaCateKouka[SyogoMax][5] = TKouka5;
            SyogoThemaCateKouka[SyogoMax][6] = TKouka6;
            SyogoHint[SyogoMax] = THint;
            SyogoSubIndex = 0;
            SyogoMax++;
        }
        /// <summary>
        /// Fills rank TRank of Syogo TIndex with eight concept values, six power values and two
        /// title candidates. It uses the caller's indices instead of SyogoMax and advances no
        /// counter. CallZyuminParaNow reads SyogoPower[index][rank][stat] from this table as a
        /// percentage for stats 0-5.
        /// </summary>
        public static void AddSyogo(int TIndex, int TRank, string TName, int TConcep0, int TConcep1, int TConcep2, int TConcep3, int TConcep4, int TConcep5, int TConcep6, int TConcep7, int TPower0, int TPower1, int TPower2, int TPower3, int TPower4, int TPower5, string TTitle1, string TTitle2)
        {
            SyogoName[TIndex][TRank] = TName;
            SyogoConcepPoint[TIndex][TRank][0] = TConcep0;
            SyogoConcepPoint[TIndex][TRank][1] = TConcep1;
            SyogoConcepPoint[TIndex][TRank][2] = TConcep2;
            SyogoConcepPoint[TIndex][TRank][3] = TConcep3;
            SyogoConcepPoint[TIndex][TRank][4] = TConcep4;
            SyogoConcepPoint[TIndex][TRank][5] = TConcep5;
            SyogoConcepPoint[TIndex][TRank][6] = TConcep6;
            SyogoConcepPoint[TIndex][TRank][7] = TConcep7;
            SyogoPower[TIndex][TRank][0] = TPower0;
            SyogoPower[TIndex][TRank][1] = TPower1;
            SyogoPower[TIndex][TRank][2] = TPower2;
            SyogoPower[TIndex][TRank][3] = TPower3;
            SyogoPower[TIndex][TRank][4] = TPower4;
            SyogoPower[TIndex][TRank][5] = TPower5;
            SyogoTitleKouho[TIndex][TRank][0] = TTitle1;
            SyogoTitleKouho[TIndex][TRank][1] = TTitle2;
        }

        /// <summary>
        /// Keeps no point-to-slot index, so the caller can learn the slot only from the return
        /// value, which is SendenMax before the increment.
        /// </summary>
        public static int AddSenden(int TPoint, int TEnabled, int TStar, string TName, int THiyou, int TBonusUpPer, int TKikakuTimeiUp, int TKikakuTimeiMax)
        {
            SendenPoint[SendenMax] = TPoint;
            SendenEnabled[SendenMax] = TEnabled;
            SendenStar[SendenMax] = TStar;
            SendenName[SendenMax] = TName;
            SendenHiyou[SendenMax] = THiyou;
            SendenBonusUpPer[SendenMax] = TBonusUpPer;
            SendenKikakuTimeiUp[SendenMax] = TKikakuTimeiUp;
            SendenKikakuTimeiMax[SendenMax] = TKikakuTimeiMax;
            SendenMax++;
            return SendenMax - 1;
        }
        /// <summary>
        /// CallArtist later shows BosyuName for this slot, looked up through ArtistBosyuIndex,
        /// while an artist slot is still waiting on it.
        /// </summary>
        public static int AddBosyu(int TPoint, string TName, int TEnabled, int TStar, int THakkenMax, int THakkenRank, int TSyurui, int TVal, int THiyou, string TMemo)
        {
            BosyuPointIndex[TPoint] = BosyuMax;
            BosyuPoint[BosyuMax] = TPoint;
            BosyuName[BosyuMax] = TName;
            BosyuEnabled[BosyuMax] = TEnabled;
            BosyuStar[BosyuMax] = TStar;
            BosyuHakkenMax[BosyuMax] = THakkenMax;
            BosyuHakkenRank[BosyuMax] = THakkenRank;
            BosyuSyurui[BosyuMax] = TSyurui;
            BosyuHumanVal[BosyuMax] = TVal;
            BosyuHiyou[BosyuMax] = THiyou;
            BosyuMemo[BosyuMax] = TMemo;
            BosyuMax++;
            return BosyuMax - 1;
        }

        /// <summary>
        /// TCate, TNinki, the Syogo fields and the three required concept indices are narrowed to
        /// sbyte, so values outside -128..127 wrap around.
        /// </summary>
        public static int AddThema(int TPoint, int TCate, string TName, int TEnabled, int THiyou, int TNinki, int TSyogoIndex, int TSyogoLv, int TConcept0, int TConcept1, int TConcept2, string TKouho0, string TKouho1, int pop0_, int pop1_, int pop2_, int pop3_, int pop4_, int pop5_, int pop6_, int pop7_)
        {
            ThemaPointIndex[TPoint] = ThemaMax;
            ThemaPoint[ThemaMax] = TPoint;
            ThemaCate[ThemaMax] = (sbyte)TCate;
            ThemaName[ThemaMax] = TName;
            // A theme passed in with TEnabled 0 is stored as 2 when KirokuThemaLevel for the same
            // slot is already at least 1; any other TEnabled is stored unchanged. KirokuThemaLevel
            // is read at ThemaMax, so it must be filled before the themes are added for this
            // promotion to happen.
            if (KirokuThemaLevel[ThemaMax] >= 1 && TEnabled == 0)
            {
                ThemaEnabled[ThemaMax] = 2;
            }
            else
            {
                ThemaEnabled[ThemaMax] = TEnabled;
            }
            ThemaHiyou[ThemaMax] = THiyou;
            ThemaNinki[ThemaMax] = (sbyte)TNinki;
            ThemaSyogoIndex[ThemaMax] = (sbyte)TSyogoIndex;
            ThemaSyogoLv[ThemaMax] = (sbyte)TSyogoLv;
            ThemaNeedConceptIndex[ThemaMax][0] = (sbyte)TConcept0;
            ThemaNeedConceptIndex[ThemaMax][1] = (sbyte)TConcept1;
            ThemaNeedConceptIndex[ThemaMax][2] = (sbyte)TConcept2;
            ThemaTitleKouho[ThemaMax][0] = TKouho0;
            ThemaTitleKouho[ThemaMax][1] = TKouho1;
            // ThemaHumanPop is indexed with the pop number first and the theme slot second, the
            // reverse of the other per-slot arrays here.
            ThemaHumanPop[0][ThemaMax] = pop0_;
            ThemaHumanPop[1][ThemaMax] = pop1_;
            ThemaHumanPop[2][ThemaMax] = pop2_;
            ThemaHumanPop[3][ThemaMax] = pop3_;
            ThemaHumanPop[4][ThemaMax] = pop4_;
            ThemaHumanPop[5][ThemaMax] = pop5_;
            ThemaHumanPop[6][ThemaMax] = pop6_;
            ThemaHumanPop[7][ThemaMax] = pop7_;
            ThemaMax++;
            return ThemaMax - 1;
        }

        /// <summary>
        /// Registers goods at slot GoodsMax. TRieki is stored twice, as the current GoodsRieki and
        /// as GoodsRiekiDefa, while GoodsLevel starts at 1 and GoodsZaiko at 100.
        /// </summary>
        public static int AddGoods(int TPoint, string TName, int TEnabled, int TGraph, int TStar, int TRieki, int Tprob_, int TKouka, int THiyou, string TMemo, int conbi0, int conbi1, int conbi2, int conbi3, int conbi4, int conbi5, int conbi6, int conbi7, int conbi8, int conbi9, int conbi10, int conbi11, int conbi12, int conbi13, int conbi14, int conbi15, int conbiC0, int conbiC1, int conbiC2, int conbiC3, int conbiC4, int conbiC5, int conbiC6, int conbiC7, int conbiCG0, int conbiCG1, int conbiCG2, int conbiCG3, int conbiCG4, int conbiCG5, int conbiCG6, int conbiCG7)
        {
            GoodsPointIndex[TPoint] = GoodsMax;
            GoodsPoint[GoodsMax] = TPoint;
            GoodsName[GoodsMax] = TName;
            GoodsEnabled[GoodsMax] = TEnabled;
            GoodsGraph[GoodsMax] = TGraph;
            GoodsStar[GoodsMax] = TStar;
            GoodsRieki[GoodsMax] = TRieki;
            GoodsProb[GoodsMax] = Tprob_;
            GoodsRiekiDefa[GoodsMax] = TRieki;
            GoodsLevel[GoodsMax] = 1;
            GoodsKouka[GoodsMax] = TKouka;
            GoodsHiyou[GoodsMax] = THiyou;
            GoodsMemo[GoodsMax] = TMemo;
            GoodsCombi[GoodsMax][0] = conbi0;
            GoodsCombi[GoodsMax][1] = conbi1;
            GoodsCombi[GoodsMax][2] = conbi2;
            GoodsCombi[GoodsMax][3] = conbi3;
            GoodsCombi[GoodsMax][4] = conbi4;
            GoodsCombi[GoodsMax][5] = conbi5;
            GoodsCombi[GoodsMax][6] = conbi6;
            GoodsCombi[GoodsMax][7] = conbi7;
            GoodsCombi[GoodsMax][8] = conbi8;
            GoodsCombi[GoodsMax][9] = conbi9;
            GoodsCombi[GoodsMax][10] = conbi10;
            // Columns for conbi11 to conbi15 are chosen by the NEWS_RANC3, NEWS_RANC5, NEWS_50MAN,
            // NEWS_100MAN and NEWS_500MAN constants, so those constants decide where these five
            // values land.
            GoodsCombi[GoodsMax][NEWS_RANC3] = conbi11;
            GoodsCombi[GoodsMax][NEWS_RANC5] = conbi12;
            GoodsCombi[GoodsMax][NEWS_50MAN] = conbi13;
            GoodsCombi[GoodsMax][NEWS_100MAN] = conbi14;
            GoodsCombi[GoodsMax][NEWS_500MAN] = conbi15;
            // The eight values are taken as two blocks of four: conbiC0-3 fill [0..3][0] and
            // conbiC4-7 fill [0..3][1]. For example, conbiC5 lands at [1][1], and GoodsNinkiGrowth
            // below follows the same layout.
            GoodsNinki[GoodsMax][0][0] = conbiC0;
            GoodsNinki[GoodsMax][1][0] = conbiC1;
            GoodsNinki[GoodsMax][2][0] = conbiC2;
            GoodsNinki[GoodsMax][3][0] = conbiC3;
            GoodsNinki[GoodsMax][0][1] = conbiC4;
            GoodsNinki[GoodsMax][1][1] = conbiC5;
            GoodsNinki[GoodsMax][2][1] = conbiC6;
            GoodsNinki[GoodsMax][3][1] = conbiC7;
            GoodsNinkiGrowth[GoodsMax][0][0] = conbiCG0;
            GoodsNinkiGrowth[GoodsMax][1][0] = conbiCG1;
            GoodsNinkiGrowth[GoodsMax][2][0] = conbiCG2;
            GoodsNinkiGrowth[GoodsMax][3][0] = conbiCG3;
            GoodsNinkiGrowth[GoodsMax][0][1] = conbiCG4;
            GoodsNinkiGrowth[GoodsMax][1][1] = conbiCG5;
            GoodsNinkiGrowth[GoodsMax][2][1] = conbiCG6;
            GoodsNinkiGrowth[GoodsMax][3][1] = conbiCG7;
            GoodsZaiko[GoodsMax] = 100;
            GoodsMax++;
            return GoodsMax - 1;
        }

        /// <summary>
        /// LiveHumanType is indexed type-first like ThemaHumanPop, and THumanType is kept alongside
        /// only as the LiveHumanTypeMemo string.
        /// </summary>
        public static int AddLive(int TPoint, string TName, int TEnabled, int TStar, int TBillGraph, int TInsideGraph, int TKurai, int THiyou, int TTicket, int TGoodsOK, int TDokyo, int TDance, int TSyuyoMax, int ThType0, int ThType1, int ThType2, int ThType3, int ThType4, int ThType5, int ThType6, int ThType7, string THumanType)
        {
            LivePointIndex[TPoint] = LiveMax;
            LivePoint[LiveMax] = TPoint;
            LiveName[LiveMax] = TName;
            LiveEnabled[LiveMax] = TEnabled;
            LiveStar[LiveMax] = TStar;
            LiveBillGraph[LiveMax] = TBillGraph;
            LiveInsideGraph[LiveMax] = TInsideGraph;
            LiveKurai[LiveMax] = TKurai;
            LiveHiyou[LiveMax] = THiyou;
            LiveTicket[LiveMax] = TTicket;
            LiveGoodsOK[LiveMax] = TGoodsOK;
            LiveDokyo[LiveMax] = TDokyo;
            LiveDance[LiveMax] = TDance;
            LiveSyuyoMax[LiveMax] = TSyuyoMax;
            LiveHumanType[0][LiveMax] = ThType0;
            LiveHumanType[1][LiveMax] = ThType1;
            LiveHumanType[2][LiveMax] = ThType2;
            LiveHumanType[3][LiveMax] = ThType3;
            LiveHumanType[4][LiveMax] = ThType4;
            LiveHumanType[5][LiveMax] = ThType5;
            LiveHumanType[6][LiveMax] = ThType6;
            LiveHumanType[7][LiveMax] = ThType7;
            LiveHumanTypeMemo[LiveMax] = THumanType;
            LiveMax++;
            return LiveMax - 1;
        }

        /// <summary>
        /// Stores five bonus lines at slot BonusMax. The values of each bonusN group go to column
        /// N-1 of LiveBonus, LiveBonusVal1, LiveBonusVal2, LiveBonusStr and LiveBonusType. Two
        /// reward category/type pairs fill columns 0 and 1.
        /// </summary>
        public static int AddBonus(int TPoint, string bonus1, string bonus2, string bonus3, string bonus4, string bonus5, int bonus1Val1, int bonus1Val2, string bonus1Str, int bonus1type, int bonus2Val1, int bonus2Val2, string bonus2Str, int bonus2type, int bonus3Val1, int bonus3Val2, string bonus3Str, int bonus3type, int bonus4Val1, int bonus4Val2, string bonus4Str, int bonus4type, int bonus5Val1, int bonus5Val2, string bonus5Str, int bonus5type, int rewardCategory1, int rewardType1, int rewardCategory2, int rewardType2)
        {
            LiveBonus[BonusMax][0] = bonus1;
            LiveBonus[BonusMax][1] = bonus2;
            LiveBonus[BonusMax][2] = bonus3;
            LiveBonus[BonusMax][3] = bonus4;
            LiveBonus[BonusMax][4] = bonus5;
            LiveBonusVal1[BonusMax][0] = bonus1Val1;
            LiveBonusVal1[BonusMax][1] = bonus2Val1;
            LiveBonusVal1[BonusMax][2] = bonus3Val1;
            LiveBonusVal1[BonusMax][3] = bonus4Val1;
            LiveBonusVal1[BonusMax][4] = bonus5Val1;
            LiveBonusVal2[BonusMax][0] = bonus1Val2;
            LiveBonusVal2[BonusMax][1] = bonus2Val2;
            LiveBonusVal2[BonusMax][2] = bonus3Val2;
            LiveBonusVal2[BonusMax][3] = bonus4Val2;
            LiveBonusVal2[BonusMax][4] = bonus5Val2;
            LiveBonusStr[BonusMax][0] = bonus1Str;
            LiveBonusStr[BonusMax][1] = bonus2Str;
            LiveBonusStr[BonusMax][2] = bonus3Str;
            LiveBonusStr[BonusMax][3] = bonus4Str;
            LiveBonusStr[BonusMax][4] = bonus5Str;
            LiveBonusType[BonusMax][0] = bonus1type;
            LiveBonusType[BonusMax][1] = bonus2type;
            LiveBonusType[BonusMax][2] = bonus3type;
            LiveBonusType[BonusMax][3] = bonus4type;
            LiveBonusType[BonusMax][4] = bonus5type;
            LiveBonusRewardCategory[BonusMax][0] = rewardCategory1;
            LiveBonusRewardType[BonusMax][0] = rewardType1;
            LiveBonusRewardCategory[BonusMax][1] = rewardCategory2;
            LiveBonusRewardType[BonusMax][1] = rewardType2;
            BonusMax++;
            return BonusMax - 1;
        }

        /// <summary>
        /// Each of the six parameters gets its increase TUpN and its cap TMaxN in the same column N
        /// of LessonParaUp and LessonParaMax.
        /// </summary>
        public static int AddLesson(int TPoint, string TName, int TEnabled, int TStar, int TGraph, int THiyou, int TTimeMax, int TAction, int TKiryoku, int TUp0, int TUp1, int TUp2, int TUp3, int TUp4, int TUp5, int TMax0, int TMax1, int TMax2, int TMax3, int TMax4, int TMax5)
        {
            LessonPointIndex[TPoint] = LessonMax;
            LessonPoint[LessonMax] = TPoint;
            LessonName[LessonMax] = TName;
            LessonEnabled[LessonMax] = TEnabled;
            LessonStar[LessonMax] = TStar;
            LessonGraph[LessonMax] = TGraph;
            LessonHiyou[LessonMax] = THiyou;
            LessonTimeMax[LessonMax] = TTimeMax;
            LessonAction[LessonMax] = TAction;
            LessonKiryoku[LessonMax] = TKiryoku;
            LessonParaUp[LessonMax][0] = TUp0;
            LessonParaMax[LessonMax][0] = TMax0;
            LessonParaUp[LessonMax][1] = TUp1;
            LessonParaMax[LessonMax][1] = TMax1;
            LessonParaUp[LessonMax][2] = TUp2;
            LessonParaMax[LessonMax][2] = TMax2;
            LessonParaUp[LessonMax][3] = TUp3;
            LessonParaMax[LessonMax][3] = TMax3;
            LessonParaUp[LessonMax][4] = TUp4;
            LessonParaMax[LessonMax][4] = TMax4;
            LessonParaUp[LessonMax][5] = TUp5;
            LessonParaMax[LessonMax][5] = TMax5;
            LessonMax++;
            return LessonMax - 1;
        }

        public static int AddItem(int TPoint, int TDevMode, int THeruka, int THiyou, int TData, string TName, string TMemo)
        {
            ItemPointIndex[TPoint] = ItemMax;
            ItemPoint[ItemMax] = TPoint;
            ItemDevMode[ItemMax] = TDevMode;
            ItemHeruka[ItemMax] = THeruka;
            ItemHiyou[ItemMax] = THiyou;
            ItemData[ItemMax] = TData;
            ItemName[ItemMax] = TName;
            ItemMemo[ItemMax] = TMemo;
            ItemMax++;
            return ItemMax - 1;
        }

        public static int AddRecord(int TPoint, string TName, int TEnabled, int TStar, int TGraph, int THiyou, int TNinki, int TMuzukasi, int TToroGraph, int TSenmuG, int TGokakuPara, int TGokakuMin, int TToroUriage, int TToroLiveMax, int TSyokin, int TZyusyoConcept, string TMemo)
        {
            RecordPointIndex[TPoint] = RecordMax;
            RecordPoint[RecordMax] = TPoint;
            RecordName[RecordMax] = TName;
            RecordEnabled[RecordMax] = TEnabled;
            RecordStar[RecordMax] = TStar;
            RecordGraph[RecordMax] = TGraph;
            RecordHiyou[RecordMax] = THiyou;
            RecordNinki[RecordMax] = TNinki;
            RecordMuzukasi[RecordMax] = TMuzukasi;
            RecordToroGraph[RecordMax] = TToroGraph;
            RecordSenmuG[RecordMax] = TSenmuG;
            RecordGokakuPara[RecordMax] = TGokakuPara;
            RecordGokakuMin[RecordMax] = TGokakuMin;
            RecordToroUriage[RecordMax] = TToroUriage;
            RecordToroLiveMax[RecordMax] = TToroLiveMax;
            RecordSyokin[RecordMax] = TSyokin;
            RecordZyusyoConcept[RecordMax] = TZyusyoConcept;
            RecordMemo[RecordMax] = TMemo;
            RecordMax++;
            return RecordMax - 1;
        }
        /// <summary>
        /// t0-t7 become EigyoFanPlus columns 0-7 and t8-t15 become EigyoFanMax columns 0-7, so t10
        /// lands in EigyoFanMax[slot][2]. THakkenCate is narrowed to sbyte.
        /// </summary>
        public static int AddEigyo(int TPoint, string TName, string TClient, int TEnabled, int THakkenCate, int TIraiGraph, int TInsideGraph, int TTimeMax, int THousyu, int TKiryoku, int t0, int t1, int t2, int t3, int t4, int t5, int t6, int t7, int t8, int t9, int t10, int t11, int t12, int t13, int t14, int t15, int TKakuritu, int TBairitu, int TWait, int TChart, int TCDMax, int TSyozoku, int TFanIndex, int TFanHuman, int TSyogoIndex, int TSyogoLevel, int TSyogoMax, string TMemo)
        {
            EigyoPointIndex[TPoint] = EigyoMax;
            EigyoPoint[EigyoMax] = TPoint;
            EigyoName[EigyoMax] = TName;
            EigyoClient[EigyoMax] = TClient;
            EigyoEnabled[EigyoMax] = TEnabled;
            EigyoHakkenCate[EigyoMax] = (sbyte)THakkenCate;
            EigyoIraiGraph[EigyoMax] = TIraiGraph;
            EigyoInsideGraph[EigyoMax] = TInsideGraph;
            EigyoTimeMax[EigyoMax] = TTimeMax;
            EigyoHousyu[EigyoMax] = THousyu;
            EigyoKiryoku[EigyoMax] = TKiryoku;
            EigyoFanPlus[EigyoMax][0] = t0;
            EigyoFanPlus[EigyoMax][1] = t1;
            EigyoFanPlus[EigyoMax][2] = t2;
            EigyoFanPlus[EigyoMax][3] = t3;
            EigyoFanPlus[EigyoMax][4] = t4;
            EigyoFanPlus[EigyoMax][5] = t5;
            EigyoFanPlus[EigyoMax][6] = t6;
            EigyoFanPlus[EigyoMax][7] = t7;
            EigyoFanMax[EigyoMax][0] = t8;
            EigyoFanMax[EigyoMax][1] = t9;
            EigyoFanMax[EigyoMax][2] = t10;
            EigyoFanMax[EigyoMax][3] = t11;
            EigyoFanMax[EigyoMax][4] = t12;
            EigyoFanMax[EigyoMax][5] = t13;
            EigyoFanMax[EigyoMax][6] = t14;
            EigyoFanMax[EigyoMax][7] = t15;
            EigyoZKakuritu[EigyoMax] = TKakuritu;
            EigyoZBairitu[EigyoMax] = TBairitu;
            EigyoZWait[EigyoMax] = TWait;
            EigyoZChart[EigyoMax] = TChart;
            EigyoZCDMax[EigyoMax] = TCDMax;
            EigyoZSyozoku[EigyoMax] = TSyozoku;
            EigyoZFanIndex[EigyoMax] = TFanIndex;
            EigyoZFanHuman[EigyoMax] = TFanHuman;
            EigyoZSyogoIndex[EigyoMax] = TSyogoIndex;
            EigyoZSyogoLevel[EigyoMax] = TSyogoLevel;
            EigyoZSyogoMax[EigyoMax] = TSyogoMax;
            EigyoMemo[EigyoMax] = TMemo;
            EigyoMax++;
            return EigyoMax - 1;
        }
        /// <summary>
        /// Before filling slot ServiceMax, switches the new service on (1) in both ZyuminService
        /// and ZyuminSetService for every Zyumin row, so each row must be long enough to hold that
        /// slot. No point index is kept and no slot is returned.
        /// </summary>
        public static void AddService(int point, string name, int enabled, int kouka, int koukaVal, int hirou, int hiyou, string memo)
        {
            for (int zyuminIndex = 0; zyuminIndex < ZyuminService.Length; zyuminIndex++)
            {
                ZyuminService[zyuminIndex][ServiceMax] = 1;
                ZyuminSetService[zyuminIndex][ServiceMax] = 1;
            }
            ServiceName[ServiceMax] = name;
            ServiceEnabled[ServiceMax] = enabled;
            ServiceKouka[ServiceMax] = kouka;
            ServiceKoukaVal[ServiceMax] = koukaVal;
            ServiceMemo[ServiceMax] = memo;
            ServiceHiyou[ServiceMax] = hiyou;
            ServiceHirou[ServiceMax] = hirou;
            ServiceMax++;
        }
        public static void AddZyusyoKoho(string TName, int TGraph)
        {
            ZyusyoKouhoName[ZyusyoKouhoMax] = TName;
            ZyusyoKouhoGraph[ZyusyoKouhoMax] = TGraph;
            ZyusyoKouhoMax++;
        }
        /// <summary>
        /// Registers a Zyumin at slot ZyuminMax. ZyuminHuman and ZyuminSyogoIndex start at -1, and
        /// CallZyuminParaNow skips the Syogo multiplier while ZyuminSyogoIndex is negative. Rank,
        /// graph, birth month and similar fields are narrowed to sbyte, and age to short.
        /// </summary>
        public static void AddZyumin(int TPoint, int TEnabled, int TStar, int TSyurui, string TName, int TGraph, int TKeiyaku, int TAge, int TBirthMonth, int TSuperMax, int TLevel, int Tslot, int TEnso, int TDokyo, int TPara0, int TPara1, int TPara2, int TPara3, int TPara4, int TPara5, int TPara6, int TPara7, int TEnsoMax, int TDokyoMax, int TParaMax0, int TParaMax1, int TParaMax2, int TParaMax3, int TParaMax4, int TParaMax5, int TCenMoto0, int TCenMoto1, int TCenMoto2, int TCenMoto3, int TCenMoto4, int TCenMoto5, int TCenMoto6, int TCenMoto7, string TFrom, string TMemo)
        {
            ZyuminPointIndex[TPoint] = ZyuminMax;
            ZyuminPoint[ZyuminMax] = TPoint;
            ZyuminHuman[ZyuminMax] = -1;
            ZyuminSyogoIndex[ZyuminMax] = -1;
            ZyuminEnabled[ZyuminMax] = (sbyte)TEnabled;
            ZyuminRank[ZyuminMax] = (sbyte)TStar;
            ZyuminSyurui[ZyuminMax] = (sbyte)TSyurui;
            ZyuminName[ZyuminMax] = TName;
            ZyuminGraph[ZyuminMax] = (sbyte)TGraph;
            ZyuminKeiyaku[ZyuminMax] = TKeiyaku;
            ZyuminAge[ZyuminMax] = (short)TAge;
            ZyuminBirthMonth[ZyuminMax] = (sbyte)TBirthMonth;
            ZyuminSuperMax[ZyuminMax] = (sbyte)TSuperMax;
            // ZyuminParaNow uses column 8 for TLevel, 9 for TEnso, 10 for TDokyo and 0-7 for
            // TPara0-7. ZyuminParaMax below fills only columns 0-5, 9 and 10.
            ZyuminParaNow[ZyuminMax][8] = TLevel;
            ZyuminParaNow[ZyuminMax][9] = TEnso;
            ZyuminParaNow[ZyuminMax][10] = TDokyo;
            ZyuminParaNow[ZyuminMax][0] = TPara0;
            ZyuminParaNow[ZyuminMax][1] = TPara1;
            ZyuminParaNow[ZyuminMax][2] = TPara2;
            ZyuminParaNow[ZyuminMax][3] = TPara3;
            ZyuminParaNow[ZyuminMax][4] = TPara4;
            ZyuminParaNow[ZyuminMax][5] = TPara5;
            ZyuminParaNow[ZyuminMax][6] = TPara6;
            ZyuminParaNow[ZyuminMax][7] = TPara7;
            ZyuminSlot[ZyuminMax] = Tslot;
            ZyuminParaMax[ZyuminMax][9] = TEnsoMax;
            ZyuminParaMax[ZyuminMax][10] = TDokyoMax;
            ZyuminParaMax[ZyuminMax][0] = TParaMax0;
            ZyuminParaMax[ZyuminMax][1] = TParaMax1;
            ZyuminParaMax[ZyuminMax][2] = TParaMax2;
            ZyuminParaMax[ZyuminMax][3] = TParaMax3;
            ZyuminParaMax[ZyuminMax][4] = TParaMax4;
            ZyuminParaMax[ZyuminMax][5] = TParaMax5;
            ZyuminConceptMoto[ZyuminMax][0] = TCenMoto0;
            ZyuminConceptMoto[ZyuminMax][1] = TCenMoto1;
            ZyuminConceptMoto[ZyuminMax][2] = TCenMoto2;
            ZyuminConceptMoto[ZyuminMax][3] = TCenMoto3;
            ZyuminConceptMoto[ZyuminMax][4] = TCenMoto4;
            ZyuminConceptMoto[ZyuminMax][5] = TCenMoto5;
            ZyuminConceptMoto[ZyuminMax][6] = TCenMoto6;
            ZyuminConceptMoto[ZyuminMax][7] = TCenMoto7;
            // ZyuminGoods starts with column 0 set to 0 and columns 1-3 set to -1.
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                    ZyuminGoods[ZyuminMax][i] = 0;
                }
                else
                {
                    ZyuminGoods[ZyuminMax][i] = -1;
                }
            }
            // ZyuminConceptSet starts as a copy of the eight ZyuminConceptMoto values written just
            // above, so it must follow them.
            for (int j = 0; j < 8; j++)
            {
                ZyuminConceptSet[ZyuminMax][j] = ZyuminConceptMoto[ZyuminMax][j];
            }
            ZyuminFrom[ZyuminMax] = TFrom;
            ZyuminMemo[ZyuminMax] = TMemo;
            ZyuminMax++;
        }
        public static void AddNews(string TName, string Text)
        {
            NewsTitle[NewsMax] = TName;
            NewsText[NewsMax] = Text;
            NewsMax++;
        }
        /// <summary>
        /// Fills nextExpTable_ so that entry i holds the requirement for level i+1. It starts at 50
        /// with a step of 50 and raises the step after levels 3, 6 and 9, by NEWS_SERVICE, 40 and
        /// FALL_TIME. Entries 0-2 are therefore 50, 100 and 150, and later steps depend on those
        /// constants.
        /// </summary>
        public static void NextExpTableSet()
        {
            int needExp = 50;
            int addExp = 50;
            for (int i = 0; i < nextExpTable_.Length; i++)
            {
                int lv = i + 1;
                nextExpTable_[i] = needExp;
                if (lv == 3)
                {
                    addExp += NEWS_SERVICE;
                }
                if (lv == 6)
                {
                    addExp += 40;
                }
                if (lv == 9)
                {
                    addExp += FALL_TIME;
                }
                needExp += addExp;
            }
        }
        /// <summary>
        /// Uses the Zyumin's own ZyuminSyogoIndex. Its initial -1 from AddZyumin means no Syogo
        /// scaling.
        /// </summary>
        public static int CallZyuminParaNow(int TZyuminIndex, int TIndex)
        {
            return (CallZyuminParaNow(TZyuminIndex, TIndex, ZyuminSyogoIndex[TZyuminIndex]));
        }

        /// <summary>
        /// Takes the raw ZyuminParaNow value, scales it by a percentage, adds ZyuminParaTuika and
        /// clamps the result to 1..999. The percentage is 100 unless TIndex is below 6 and TSyogo
        /// is non-negative. In that case it is SyogoPower at rank (ZyuminSyogoLevel - 1), and a
        /// level of 0 or below uses rank 0. For example, raw 300 at power 120 with an extra 50
        /// gives 410, while raw 900 at power 150 gives 1350, which is clamped to 999.
        /// </summary>
        public static int CallZyuminParaNow(int TZyuminIndex, int TIndex, int TSyogo)
        {
            int tsp, num, num2;
            tsp = ZyuminParaNow[TZyuminIndex][TIndex];
            num = 100;
            if (TIndex < 6 && TSyogo >= 0)
            {
                num2 = ZyuminSyogoLevel[TZyuminIndex][TSyogo] - 1;
                if (num2 < 0)
                {
                    num2 = 0;
                }
                num = SyogoPower[TSyogo][num2][TIndex];
            }
            // Integer division truncates, so 7 at power 150 gives 1050/100 = 10.
            tsp = (tsp * num) / 100;
            tsp += ZyuminParaTuika[TZyuminIndex][TIndex];
            if (tsp > 999)
            {
                tsp = 999;
            }
            if (tsp < 1)
            {
                tsp = 1;
            }
            return tsp;
        }
        /// <summary>
        /// Sets the Fukidasi fields of object TObjecIndex, narrowing mode and index to sbyte and
        /// TPlus to short, and restarts its timer at 1. ObjecFukidasiPlus keeps the uncapped TPlus.
        /// In mode 2, KaishaData also grows by TPlus, capped at 99 in total, and ConceptAnime is
        /// set only if something was actually added. For example, KaishaData 95 with TPlus 10 adds
        /// 4.
        /// </summary>
        public static void CallFuki(int TMode, int TIndex, int TPlus, int TTime, int TObjecIndex)
        {
            ObjecFukidasiMode[TObjecIndex] = (sbyte)TMode;
            ObjecFukidasiIndex[TObjecIndex] = (sbyte)TIndex;
            ObjecFukidasiPlus[TObjecIndex] = (short)TPlus;
            ObjecFukidasiTime[TObjecIndex] = 1;
            if (TMode == 2)
            {
                if (KaishaData + TPlus > 99)
                {
                    TPlus = 99 - KaishaData;
                }
                if (TPlus > 0)
                {
                    KaishaData += TPlus;
                    ConceptAnime = 1;
                }
            }
        }
        /// <summary>
        /// Makes TIndex the current artist and sets ModeForm from that slot's state. A slot with a
        /// human either goes to NEWS_SERVICE or to form 3 with a rebuilt list. A slot that is still
        /// recruiting only shows a message, and any other slot goes to NEWS_RANC5.
        /// </summary>
        public static void CallArtist(int TIndex)
        {
            ArtistIndex = TIndex;
            if (ArtistHuman[ArtistIndex] >= 0)
            {
                HumanIndex = ArtistHuman[ArtistIndex];
                ZyuminIndex = HumanZyumin[HumanIndex];
                // The NEWS_SERVICE path is taken only when MainStatusX is 1 and the human has a
                // HumanHanbai entry. StatusX is set to the second-to-last column of
                // HanbaiWeekly[0].
                if (MainStatusX == 1 && HumanHanbai[HumanIndex] >= 0)
                {
                    StatusX = HanbaiWeekly[0].Length - 1 - 1;
                    ModeForm = NEWS_SERVICE;
                }
                else
                {
                    FormX = 0;
                    ZyuminListMax = 0;
                    // Rebuilds ZyuminList from every artist slot that has a human, in slot order.
                    // FormX becomes twice the list position of the chosen artist, so it is 4 if
                    // that artist is the third entry. Matching is by human, so if two slots share
                    // one, the later slot sets FormX.
                    for (int artistIndex = 0; artistIndex < ArtistMax; artistIndex++)
                    {
                        if (ArtistHuman[artistIndex] >= 0)
                        {
                            if (ArtistHuman[ArtistIndex] == ArtistHuman[artistIndex])
                            {
                                FormX = ZyuminListMax * 2;
                            }
                            ZyuminList[ZyuminListMax++] = HumanZyumin[ArtistHuman[artistIndex]];
                        }
                    }
                    FormPageNow = 0;
                    FormY = 0;
                    StatusX = 0;
                    StatusY = 0;
                    FormX_ = FormX;
                    ModeForm = 3;
                }
            }
            else if (ArtistBosyuNow[ArtistIndex] > 0)
            {
                // Queues a message through AddKaiwa that names the BosyuName entry this slot is
                // waiting on, and leaves ModeForm unchanged.
                AddKaiwa("现在工作人员" + BosyuName[ArtistBosyuIndex[ArtistIndex]] + "中发掘新人。请稍等一下。", 0);
            }
            else
            {
                // Resets paging, cursor and timer state before switching mode, starting on page 1
                // rather than 0.
                FormTime = 0;
                FormPageNow = 1;
                FormX = 0;
                FormY = 0;
                StatusY = 0;
                StatusX = 0;
                ModeForm = NEWS_RANC5;
            }
        }
    }
}
