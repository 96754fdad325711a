/*
 * Advances the sub form by one tick: it bumps shared counters, runs whichever blocks match
 * ModeForm, and ends with OnpuAnime. Every mode block reads and writes fields shared with the rest
 * of the partial class, and most end by setting FormUnload to 1 when their timeline runs out.
 * Several blocks use FormX as a phase index and reset FormTime to 0 on each phase change, so the
 * next phase counts from zero. Mode 24 spawns notes through AddOnpu and adds each note's value
 * into HumanNewCDPara when it reaches x 126. Modes 0x3E and 0x53 walk scene characters toward
 * target points.
 */
using bririlin;
using bririlin.common.cfg;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Every timer in this method advances by one per call, so durations below such as 60, 190
        /// or 0x4B are counted in calls to MainProcess.
        /// </summary>
        public void MainProcess()
        {
            // When Config.DEBUG is on and kiryokuDebug is 1, every entry of HumanKiryokuNow is
            // refilled from HumanKiryokuMax at the start of each call.
            if (Config.DEBUG && kiryokuDebug == 1)
            {
                for (int i = 0; i < HumanKiryokuNow.Length; i++)
                {
                    HumanKiryokuNow[i] = HumanKiryokuMax[i];
                }
            }
            KeyAnimeT++;
            // The modulo keeps KeyAnimeT below 100000, so the counter wraps instead of growing
            // without bound; KeyAnimeFire is wrapped the same way.
            KeyAnimeT %= 100000;
            // FormTime and FormTime2 are not wrapped; the mode blocks compare them against fixed
            // thresholds and reset FormTime themselves when a phase changes.
            FormTime++;
            FormTime2++;
            KeyAnimeFire++;
            KeyAnimeFire %= 100000;
            InfoTime = 0;
            // SceneFukiTime counts down and stops at zero, while ChosenTime counts up only once
            // something else has set it above zero, so zero means idle for both.
            if (SceneFukiTime > 0)
            {
                SceneFukiTime--;
            }
            if (ChosenTime > 0)
            {
                ChosenTime++;
            }
            // Modes 16 and 18 turn fire off for the current human only on the tick where FormTime
            // equals SceneTimeMax exactly; mode 18 also restarts FormTime2 at that point.
            if (ModeForm == 16 && FormTime == SceneTimeMax)
            {
                CallHumanFireOff(HumanIndex);
            }
            if (ModeForm == 18 && FormTime == SceneTimeMax)
            {
                CallHumanFireOff(HumanIndex);
                FormTime2 = 0;
            }
            if (ModeForm == 24)
            {
                // OnpuMakeTime counts ticks spent in mode 24; on its first tick (value 1) the four
                // note arrays are cleared, so an OnpuMakeX of 0 marks a free slot from then on.
                OnpuMakeTime++;
                if (OnpuMakeTime == 1)
                {
                    int j = 0;
                    while (j < OnpuMakeX.Length)
                    {
                        OnpuMakeX[j] = 0;
                        OnpuMakeY[j] = 0;
                        OnpuMakeJump[j] = 0;
                        OnpuMakeSyurui[j] = 0;
                        j++;
                    }
                }
                // While OnpuMakeItemUse is 1, the item's duration depends on the human's fire
                // level: 1 gives 40 ticks, 2 gives 46, 3 gives 52, and 4 or any other value gives
                // 60. When OnpuMakeFireTime reaches that target, the state moves to 2, the timer
                // resets, and fire is turned off.
                if (OnpuMakeItemUse == 1)
                {
                    OnpuMakeFireTime++;
                    int fireTimeTarget = 60;
                    if (HumanFire[HumanIndex] == 1)
                    {
                        fireTimeTarget = 40;
                    }
                    else if (HumanFire[HumanIndex] == 2)
                    {
                        fireTimeTarget = 46;
                    }
                    else if (HumanFire[HumanIndex] == 3)
                    {
                        fireTimeTarget = 52;
                    }
                    else if (HumanFire[HumanIndex] == 4)
                    {
                        fireTimeTarget = 60;
                    }
                    if (OnpuMakeFireTime >= fireTimeTarget)
                    {
                        OnpuMakeItemUse = 2;
                        OnpuMakeFireTime = 0;
                        // HumanNewCDTime is used as a 1-based step number here and in the spawn
                        // code below, so it must be at least 1 while mode 24 runs. The human whose
                        // fire is turned off is found through ZyuminHuman from the zyumin of the
                        // current step.
                        CallHumanFireOff(ZyuminHuman[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]]);
                    }
                }
                // Spawning starts on tick 5 and continues while OnpuMakeTime is at most 200. After
                // tick 200 it continues only while OnpuMakeFireTime is nonzero, and once neither
                // condition holds, OnpuMakeEnd is set to 1.
                if (OnpuMakeTime >= 5)
                {
                    if (OnpuMakeTime <= 200 || OnpuMakeFireTime > 0)
                    {
                        // OnpuMakeNext is a countdown between notes. When it reaches zero, one
                        // note is attempted and the countdown is reloaded from next at the end of
                        // this block.
                        OnpuMakeNext--;
                        if (OnpuMakeNext <= 0)
                        {
                            int onpuOK = -1;
                            int start = 0;
                            int next = 10;
                            int syurui = 0;
                            int j3 = 0;
                            int q = 0;
                            // The first slot whose OnpuMakeX is 0 becomes onpuOK. If every slot is
                            // busy, onpuOK stays -1, no note is added, but the countdown is still
                            // reloaded.
                            while (q < OnpuMakeX.Length)
                            {
                                if (OnpuMakeX[q] == 0)
                                {
                                    onpuOK = q;
                                    break;
                                }
                                q++;
                            }
                            // num4 blends two stats of the current step's zyumin. Step 1 uses
                            // stats 4 and 2 at 75/25 with syurui 0, step 2 uses stats 5 and 2 at
                            // 75/25 with syurui 1, and step 3 uses stats 0 and 1 at 55/45 with
                            // syurui 3. Example for step 1 with stats 80 and 40: 80*75/100 +
                            // 40*25/100 = 60 + 10 = 70. Any other step value leaves num4 and
                            // syurui at 0.
                            int num4 = 0;
                            if (HumanNewCDTime[HumanIndex] == 1)
                            {
                                num4 = CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 4) * 75 / 100 + CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 2) * 25 / 100;
                                syurui = 0;
                            }
                            if (HumanNewCDTime[HumanIndex] == 2)
                            {
                                num4 = CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 5) * 75 / 100 + CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 2) * 25 / 100;
                                syurui = 1;
                            }
                            if (HumanNewCDTime[HumanIndex] == 3)
                            {
                                num4 = CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 0) * 55 / 100 + CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 1) * 45 / 100;
                                syurui = 3;
                            }
                            start = 1;
                            // CallSyogoThema's result picks a possible random scaling of num4.
                            // Result 1 scales it to 120% when Rndm(7) returns 0, result 2 to 80%
                            // when Rndm(6) returns 0, and result 3 to 140% when Rndm(10) returns
                            // 0. Other results leave num4 unchanged.
                            int num6 = CallSyogoThema(ZyuminSyogoIndex[ZyuminIndex], HumanNewCDThemaIndex[HumanIndex]);
                            if (num6 == 1)
                            {
                                if (Rndm(7) == 0)
                                {
                                    num4 = num4 * 120 / 100;
                                }
                            }
                            else if (num6 == 2)
                            {
                                if (Rndm(6) == 0)
                                {
                                    num4 = num4 * 80 / 100;
                                }
                            }
                            else if (num6 == 3)
                            {
                                if (Rndm(10) == 0)
                                {
                                    num4 = num4 * 140 / 100;
                                }
                            }
                            num6 = 0;
                            // j3, the note's value, is built from Rndm(num4/11, floored at 1),
                            // plus Rndm(6) - 2, plus an extra Rndm(5) when another Rndm(5) returns
                            // 0. The result is then clamped to 1..9. With num4 70, num6 is 6.
                            num6 = num4 / 11;
                            if (num6 < 1)
                            {
                                num6 = 1;
                            }
                            j3 = Rndm(num6);
                            j3 += -2 + Rndm(6);
                            if (Rndm(5) == 0)
                            {
                                j3 += Rndm(5);
                            }
                            if (j3 < 1)
                            {
                                j3 = 1;
                            }
                            if (j3 > 9)
                            {
                                j3 = 9;
                            }
                            // The gap before the next note grows as num4 falls. num6 = 150 - num4,
                            // floored at 20, and next = 10 + Rndm((num6 + 1) / 6). Example with
                            // num4 70: num6 is 80, num7 is 13, so next is 10 + Rndm(13).
                            num6 = 150 - num4;
                            if (num6 < 20)
                            {
                                num6 = 20;
                            }
                            int num7 = (num6 + 1) / 6;
                            if (num7 < 1)
                            {
                                num7 = 1;
                            }
                            next = 10 + Rndm(num7);
                            int x = 0;
                            // num6 becomes 250 minus (70% of the gap value above plus 30% of stat
                            // 3 of the zyumin), and the bands below turn it into x from 1 to 8.
                            // Example with gap value 80 and stat 50: 250 - (56 + 15) = 179, which
                            // falls in the band below 180, so x is 4.
                            num6 = 250 - (num6 * 70 / 100 + ZyuminParaNow[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]][3] * 30 / 100);
                            x = 8;
                            if (num6 < 20)
                            {
                                x = 1;
                            }
                            else if (num6 < 150)
                            {
                                x = 2;
                            }
                            else if (num6 < 170)
                            {
                                x = 3;
                            }
                            else if (num6 < 180)
                            {
                                x = 4;
                            }
                            else if (num6 < 200)
                            {
                                x = 5;
                            }
                            else if (num6 < 200)
                            {
                                x = 6;
                            }
                            else if (num6 < 230)
                            {
                                x = 7;
                            }
                            // When Rndm(x + 1) returns 0, the note becomes syurui 2 and the gap is
                            // shortened to 8 + Rndm(2).
                            if (Rndm(x + 1) == 0)
                            {
                                syurui = 2;
                                next = 8 + Rndm(2);
                            }
                            // start is always 1 by this point, so only a free slot decides whether
                            // a note is added. num9 rounds j3 up to 3, 6 or 9, and that size sets
                            // AddOnpu's third and fourth arguments. Example with j3 5: num9 is 6,
                            // giving 12 + (8 - 3) = 17 and -31 - 2*5 = -41. j3 is then stored in
                            // OnpuUp at the index AddOnpu returns.
                            if (start == 1 && onpuOK >= 0)
                            {
                                int num9 = 0;
                                if (j3 <= 3)
                                {
                                    num9 = 3;
                                }
                                else if (j3 <= 6)
                                {
                                    num9 = 6;
                                }
                                else
                                {
                                    num9 = 9;
                                }
                                int num10 = AddOnpu(0x2c, 0x7d, 12 + (8 - num9 / 2), -31 - 2 * (num9 - 1), syurui, 60);
                                OnpuUp[num10] = j3;
                            }
                            // While the item is in use, the gap is replaced by 2 + Rndm(4),
                            // overriding even the short syurui 2 gap.
                            if (OnpuMakeItemUse == 1)
                            {
                                next = 2 + Rndm(4);
                            }
                            OnpuMakeNext = next;
                        }
                    }
                    else
                    {
                        OnpuMakeEnd = 1;
                    }
                }
                // After spawning stops, this waits until every OnpuMakeX slot is 0, then requests
                // unload. OnpuMakeEnd moves to 2 so the check does not run again.
                if (OnpuMakeEnd == 1)
                {
                    int num11 = 0;
                    int k = 0;
                    while (k < OnpuMakeX.Length)
                    {
                        if (OnpuMakeX[k] != 0)
                        {
                            num11++;
                        }
                        k++;
                    }
                    if (num11 == 0)
                    {
                        FormUnload = 1;
                        OnpuMakeEnd = 2;
                    }
                }
                // Each occupied slot moves right by 3 per tick and is clamped at 126. On arrival
                // it starts a jump, flags NewCDParaJump for its syurui, and adds OnpuMakeY into
                // HumanNewCDPara for the current human. The add happens once, because OnpuMakeJump
                // is nonzero from then on. Example: from X 120, the slot reaches 123 on the next
                // tick and arrives at 126 on the tick after.
                int l = 0;
                while (l < OnpuMakeX.Length)
                {
                    if (OnpuMakeX[l] > 0)
                    {
                        if (OnpuMakeJump[l] == 0)
                        {
                            if (OnpuMakeX[l] < 126)
                            {
                                OnpuMakeX[l] += 3;
                            }
                            if (OnpuMakeX[l] >= 126)
                            {
                                OnpuMakeX[l] = 126;
                                OnpuMakeJump[l] = 1;
                                NewCDParaJump[OnpuMakeSyurui[l]] = 1;
                                HumanNewCDPara[HumanIndex][OnpuMakeSyurui[l]] += (short)OnpuMakeY[l];
                            }
                        }
                        else if (OnpuMakeJump[l] > 0)
                        {
                            // The jump counts from 1 to 20. At 20 the slot's X and Y are zeroed,
                            // which frees the slot for the search above.
                            OnpuMakeJump[l]++;
                            if (OnpuMakeJump[l] >= 20)
                            {
                                OnpuMakeJump[l] = 0;
                                OnpuMakeX[l] = 0;
                                OnpuMakeY[l] = 0;
                            }
                        }
                    }
                    l++;
                }
                // Each NewCDParaJump flag set by an arriving note counts up from 1 and returns to
                // 0 at 0x10 (16), so a flag lasts 15 ticks.
                int m = 0;
                while (m < NewCDParaJump.Length)
                {
                    if (NewCDParaJump[m] > 0)
                    {
                        NewCDParaJump[m]++;
                        if (NewCDParaJump[m] >= 0x10)
                        {
                            NewCDParaJump[m] = 0;
                        }
                    }
                    m++;
                }
            }
            // In mode 0x19, EventTextTime advances 1 per tick, or 50 per tick when (KaiwaMax - 1)
            // / 3 is at most 1 and EventYesNo is not negative. Example: KaiwaMax 7 gives 2, so the
            // normal speed applies; KaiwaMax 6 gives 1, so the fast speed applies.
            if (ModeForm == 0x19)
            {
                if (((KaiwaMax - 1) / 3 <= 1) && (EventYesNo >= 0))
                {
                    EventTextTime += 49;
                }
                EventTextTime++;
            }
            DebugCode = 0x2710;
            if (ModeForm == 0x1a)
            {
                // On the first tick of mode 0x1A, the 8 NinkiHenka entries, indexed as [i % 4][i /
                // 4] to cover a 4 by 2 grid, are clamped so that adding them to the human's
                // zyumin's ZyuminNinki stays within 0..999. Example: current value 950 and change
                // 80 gives a change of 49. The sign of the clamped total then picks sound 0 or
                // sound 6.
                if (FormTime == 1)
                {
                    int i2 = 0;
                    while (i2 < 8)
                    {
                        if ((NinkiHenka[i2 % 4][i2 / 4] + ZyuminNinki[HumanZyumin[HumanIndex]][i2 % 4][i2 / 4]) > 999)
                        {
                            NinkiHenka[i2 % 4][i2 / 4] = 999 - ZyuminNinki[HumanZyumin[HumanIndex]][i2 % 4][i2 / 4];
                        }
                        if ((NinkiHenka[i2 % 4][i2 / 4] + ZyuminNinki[HumanZyumin[HumanIndex]][i2 % 4][i2 / 4]) < 0)
                        {
                            NinkiHenka[i2 % 4][i2 / 4] = -ZyuminNinki[HumanZyumin[HumanIndex]][i2 % 4][i2 / 4];
                        }
                        i2++;
                    }
                    int num12 = 0;
                    int j = 0;
                    while (j < 8)
                    {
                        num12 += NinkiHenka[j % 4][j / 4];
                        j++;
                    }
                    if (num12 >= 0)
                    {
                        SoundPlay(1, 0);
                    }
                    else
                    {
                        SoundPlay(1, 6);
                    }
                }
                // 18 - (FormTime - 40) drops below zero once FormTime exceeds 58, so this mode
                // unloads from FormTime 59 on.
                if ((18 - (FormTime - 40)) < 0)
                {
                    FormUnload = 1;
                }
            }
            if (ModeForm == 0x21)
            {
                // Mode 0x21 resets TAnime to 3 and TSmile to 0 every tick, and the FormX phases
                // override them. Anything not set in a phase shows the default pose.
                TAnime = 3;
                TSmile = 0;
                if (FormX == 0)
                {
                    // In phase 0, ticks 60 to 94 hold pose 22, ticks 95 to 159 alternate 22 and 23
                    // every 5 ticks, and ticks 160 to 179 hold 22. Ticks 180 to 189 fall back to
                    // the defaults.
                    if ((FormTime >= 60) && (FormTime < 0x5f))
                    {
                        TAnime = 22;
                        TSmile = 2;
                    }
                    if ((FormTime >= 0x5f) && (FormTime < 160))
                    {
                        if (((FormTime / 5) % 2) == 0)
                        {
                            TAnime = 22;
                        }
                        else
                        {
                            TAnime = 23;
                        }
                        TSmile = 2;
                    }
                    if ((FormTime >= 160) && (FormTime < 180))
                    {
                        TAnime = 22;
                        TSmile = 2;
                    }
                    if ((FormTime >= 190) && (FormTime <= 230))
                    {
                        // From tick 190 to 230, the walk frame cycles through WalkAnime every 4
                        // ticks, offset by 6. HumanDexX[0] moves from 110 to 40 and Y from 118 to
                        // 130 over 40 ticks. Example at tick 210: X is 110 - 1400/40 = 75 and Y is
                        // 118 + 240/40 = 124.
                        TAnime = (char)(6 + WalkAnime[(FormTime / 4) % 4]);
                        HumanDexX[0] = 110 - ((70 * (FormTime - 190)) / 40);
                        HumanDexY[0] = 118 - ((-12 * (FormTime - 190)) / 40);
                    }
                    // At FormTime 0xEB (235), the form switches to phase 1 and FormTime restarts
                    // from 0.
                    if (FormTime >= 0xeb)
                    {
                        FormX = 1;
                        FormTime = 0;
                    }
                }
                else if (FormX == 1)
                {
                    // Phase 1 holds pose 3 for 10 ticks, then smiles and shows pose 22 on even
                    // tens, and unloads from tick 70. Phase 2 has no exit here and keeps looping
                    // pose 24.
                    if (FormTime < 10)
                    {
                        TAnime = 3;
                    }
                    else
                    {
                        TSmile = 2;
                        if (((FormTime / 10) % 2) == 0)
                        {
                            TAnime = 22;
                        }
                    }
                    if (FormTime >= 70)
                    {
                        FormUnload = 1;
                    }
                }
                else if (FormX == 2)
                {
                    TSmile = 2;
                    if (((FormTime / 10) % 2) == 0)
                    {
                        TAnime = 24;
                    }
                }
            }
            // Mode 0x24 follows the same timeline as 0x21 with two HumanDex figures instead of
            // TAnime. num15 and num16 are only local to this block.
            if (ModeForm == 0x24)
            {
                int num15 = 3;
                int num16 = 0;
                if (FormX == 0)
                {
                    int index = 0;
                    // In phase 0, both figures alternate animation 0x16 and 0x17 every 5 ticks.
                    // Between ticks 60 and 109 they step 1 pixel per tick toward each other, and
                    // from tick 110 the second figure is placed at x 250.
                    while (index < 2)
                    {
                        if (((FormTime / 5) % 2) == 0)
                        {
                            HumanDexAnime[index] = 0x16;
                        }
                        else
                        {
                            HumanDexAnime[index] = 0x17;
                        }
                        index++;
                    }
                    if ((FormTime >= 60) && (FormTime < 0x6e))
                    {
                        HumanDexX[0]++;
                        HumanDexX[1]--;
                    }
                    if (FormTime >= 0x6e)
                    {
                        HumanDexX[1] = 250;
                    }
                    // From tick 150 to 190, the first figure walks the same 110 to 40 and 118 to
                    // 130 path as mode 0x21, overriding the alternating animation. Because the
                    // phase switch is tested afterwards, tick 190 still draws the end of the walk.
                    if ((FormTime >= 150) && (FormTime <= 190))
                    {
                        HumanDexAnime[0] = (byte)(6 + WalkAnime[(FormTime / 4) % 4]);
                        HumanDexX[0] = 110 - ((70 * (FormTime - 150)) / 40);
                        HumanDexY[0] = 118 - ((-12 * (FormTime - 150)) / 40);
                    }
                    if (FormTime == 190)
                    {
                        FormX = 1;
                        FormTime = 0;
                    }
                }
                else if (FormX == 1)
                {
                    if (FormTime < 10)
                    {
                        HumanDexAnime[0] = 3;
                    }
                    else
                    {
                        // num18 counts from the end of the 10-tick pause, so the blink between
                        // 0x16 and 3 starts on 0x16. This phase unloads only on FormTime exactly
                        // 70.
                        int num18 = FormTime - 10;
                        num16 = 2;
                        if (((num18 / 10) % 2) == 0)
                        {
                            HumanDexAnime[0] = 0x16;
                        }
                        else
                        {
                            HumanDexAnime[0] = 3;
                        }
                    }
                    if (FormTime == 70)
                    {
                        FormUnload = 1;
                    }
                }
                else if (FormX == 2)
                {
                    num16 = 2;
                    if (((FormTime / 10) % 2) == 0)
                    {
                        HumanDexAnime[0] = 0x18;
                    }
                    else
                    {
                        HumanDexAnime[0] = 3;
                    }
                }
            }
            if (ModeForm == 0x50)
            {
                // Mode 0x50 selects goods from List[FormX * 6 + GoodsIndex], so FormX acts as a
                // page of six entries here. Example: FormX 2 with GoodsIndex 3 reads List[15]. The
                // clamp and timing match mode 0x1A, but against GoodsNinki, and the negative total
                // plays sound 12.
                int index18 = List[((FormX * 6) + GoodsIndex)];
                if (FormTime == 1)
                {
                    int num19 = 0;
                    while (num19 < 8)
                    {
                        if ((NinkiHenka[num19 % 4][num19 / 4] + GoodsNinki[index18][num19 % 4][num19 / 4]) > 999)
                        {
                            NinkiHenka[num19 % 4][num19 / 4] = 999 - GoodsNinki[index18][num19 % 4][num19 / 4];
                        }
                        if ((NinkiHenka[num19 % 4][num19 / 4] + GoodsNinki[index18][num19 % 4][num19 / 4]) < 0)
                        {
                            NinkiHenka[num19 % 4][num19 / 4] = -GoodsNinki[index18][num19 % 4][num19 / 4];
                        }
                        num19++;
                    }
                    int num20 = 0;
                    int j = 0;
                    while (j < 8)
                    {
                        num20 += NinkiHenka[j % 4][j / 4];
                        j++;
                    }
                    if (num20 >= 0)
                    {
                        SoundPlay(1, 0);
                    }
                    else
                    {
                        SoundPlay(1, 12);
                    }
                }
                if ((18 - (FormTime - 40)) < 0)
                {
                    FormUnload = 1;
                }
            }
            // Mode 0x1F has four phases. Phase 0 is a 20-tick lead-in that can show bubble 13 when
            // the human has fire. Phase 1 plays actions, phase 2 counts audience points, and phase
            // 3 waits 60 ticks before unloading.
            if (ModeForm == 0x1f)
            {
                if (FormX == 0)
                {
                    if ((FormTime == 0) && (HumanFire[HumanIndex] > 0))
                    {
                        SceneFukiTime = 20;
                        SceneFukiIndex = 13;
                    }
                    if (FormTime == 20)
                    {
                        FormX = 1;
                        FormTime = 0;
                    }
                }
                if (FormX == 1)
                {
                    // ActionPlay with selector 4 returning 1 ends the current action.
                    // HumanPlayMode then steps 0 to 1 to 2, each step restarting HumanPlayTime,
                    // and the end of mode 2 moves to phase 2 and turns the human's fire off.
                    if (ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 4) == 1)
                    {
                        HumanPlayTime[HumanIndex] = 0;
                        if (HumanPlayMode[HumanIndex] == 0)
                        {
                            HumanPlayMode[HumanIndex] = 1;
                            HumanPlayNow[HumanIndex] = 1;
                        }
                        else if (HumanPlayMode[HumanIndex] == 1)
                        {
                            HumanPlayMode[HumanIndex] = 2;
                            HumanPlayNow[HumanIndex] = 1;
                        }
                        else if (HumanPlayMode[HumanIndex] == 2)
                        {
                            FormX = 2;
                            FormTime = 0;
                            HumanPlayMode[HumanIndex] = 0;
                            HumanPlayNow[HumanIndex] = 0;
                            CallHumanFireOff(HumanIndex);
                        }
                    }
                    // Notes spawn on play ticks 1, 19, 21, 46 and 54. Each note is positioned at
                    // (60, 132) plus the ActionPlay offsets for selectors 0 and 1, with a random
                    // third argument, a random syurui from Rndm(4), and a final argument of 0x19.
                    if (((((HumanPlayTime[HumanIndex] == 1) || (HumanPlayTime[HumanIndex] == 0x13)) || (HumanPlayTime[HumanIndex] == 0x15)) || (HumanPlayTime[HumanIndex] == 0x2e)) || (HumanPlayTime[HumanIndex] == 0x36))
                    {
                        AddOnpu(
                            (56 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 0)) + 4,
                            (142 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 1)) - 10,
                            (-8 + ((0x11 * Rndm(2)) - 2)) + (Rndm(3) * 2), -30, Rndm(4), 0x19);
                    }
                    HumanPlayTime[HumanIndex]++;
                }
                if (FormX == 2)
                {
                    // Points are only considered after 10 + Rndm(3) ticks and while below
                    // AudiPointMax. Up to 10 points, a window w = 25 - ticks since the last point
                    // - 120% of the remaining points is computed. If w is at least 1, a point
                    // comes when Rndm(w) returns 0; otherwise a point comes at once. Example: max
                    // 8, now 3, 4 ticks since last: 25 - 4 - 6 = 15, so Rndm(15) is used.
                    if ((FormTime >= (10 + Rndm(3))) && (AudiPointNow < AudiPointMax))
                    {
                        int num22 = 0;
                        if (AudiPointNow <= 10)
                        {
                            if (((FormTime - AudiPointZenkaiTime) >= 0) && (((0x19 - (FormTime - AudiPointZenkaiTime)) - ((AudiPointMax - AudiPointNow) * 120 / 100)) >= 1))
                            {
                                if (Rndm((0x19 - (FormTime - AudiPointZenkaiTime)) - ((AudiPointMax - AudiPointNow) * 120 / 100)) == 0)
                                {
                                    num22 = 1;
                                }
                            }
                            else if ((FormTime - AudiPointZenkaiTime) >= 0)
                            {
                                num22 = 1;
                            }
                        }
                        else if ((AudiPointNow >= 11) && ((FormTime - AudiPointZenkaiTime) >= 5))
                        {
                            num22 = 1;
                        }
                        if (num22 == 1)
                        {
                            AudiPointNow++;
                            SoundPlay(1, 3);
                            AudiPointZenkaiTime = FormTime;
                            // Reaching exactly 10 moves AudiPointZenkaiTime 25 ticks ahead. The
                            // elapsed time is then negative, so no point is added during that
                            // pause before the 11th.
                            if (AudiPointNow == 10)
                            {
                                AudiPointZenkaiTime += 0x19;
                            }
                        }
                    }
                    // The count finishes once the max is reached and 0x23 (35) ticks have passed
                    // since the last point for totals up to 10, or 5 ticks for larger totals. The
                    // form then enters phase 3, and sound 1 or 2 is chosen by whether the total
                    // reached 11.
                    if ((((AudiPointNow <= 10) && (AudiPointNow >= AudiPointMax)) && ((AudiPointZenkaiTime + 0x23) <= FormTime)) || (((AudiPointNow >= 11) && (AudiPointNow >= AudiPointMax)) && ((AudiPointZenkaiTime + 5) <= FormTime)))
                    {
                        AudiPointNow = AudiPointMax;
                        FormTime = 0;
                        FormX = 3;
                        if (AudiPointNow >= 11)
                        {
                            SoundPlay(1, 1);
                        }
                        else
                        {
                            SoundPlay(1, 2);
                        }
                    }
                }
                if ((FormX == 3) && (FormTime >= 60))
                {
                    FormUnload = 1;
                }
            }
            if ((ModeForm == 0x53) && (serviceEffect == 1))
            {
                // While the service effect runs in mode 0x53, frame2_ grows by 2 per tick. PosY
                // follows frame2_ - 20 only while frame_ is between 10 and 20.
                frame2_ += 2;
                if ((frame_ >= 10) && (frame_ <= 20))
                {
                    PosY = frame2_ - 20;
                }
                int index = 0;
                string url = string.Empty;
                switch (serviceType)
                {
                    case 0:
                    case 1:
                    case 2:
                        // For types 0 to 2, index is serviceVal / 3, minus 1 when serviceVal is 9
                        // or more. So 0-2 gives 0, 3-5 gives 1, 6-11 give 2 and 12-14 give 3. Type
                        // 3 shows serviceVal as a percentage, and any other type leaves the text
                        // empty.
                        index = (serviceVal >= 9) ? ((serviceVal / 3) - 1) : (serviceVal / 3);
                        url = serviceTypeStr[serviceType] + " " + serviceUpStr[index] + "提升";
                        break;

                    case 3:
                        index = serviceVal;
                        url = serviceTypeStr[serviceType] + " +" + index + "％";
                        break;
                }
                // The text is written to the static MyFormBase.FanService on every tick of the
                // effect.
                MyFormBase.FanService = url;
            }
            if ((ModeForm == 0x3e) || (ModeForm == 0x53))
            {
                int num11 = 0;
                // Modes 0x3E and 0x53 share this walk-on scene. Positions here are in tenths of a
                // pixel, as the /10 in the checks below shows.
                SceneTime++;
                if (SceneTimeNow > 0)
                {
                    SceneTimeNow++;
                }
                // On the first scene tick in SceneMode 8, the memo text is built from the record
                // name, with a different suffix when RecordPoint is 10 or 11. Mode 0x53 replaces
                // the text entirely.
                if ((SceneTime == 1) && (SceneMode == 8))
                {
                    SceneStringTime = -1;
                    SceneStringMode = 0;
                    string str2 = string.Empty;
                    if ((RecordPoint[RecordIndex] == 10) || (RecordPoint[RecordIndex] == 11))
                    {
                        str2 = str2 + RecordName[RecordIndex] + "";
                    }
                    else
                    {
                        str2 = str2 + RecordName[RecordIndex] + "音乐大奖的";
                    }
                    str2 = str2 + "|进入会场";
                    if (ModeForm == 0x53)
                    {
                        str2 = "进入直播会场";
                    }
                    SceneStringMemo = str2;
                    HumanSceneMax = 0;
                    int num12 = 0;
                    while (num12 < 4)
                    {
                        // A walker is made for each of the 4 LiveHumanZisya slots equal to 1. Mode
                        // 0x53 makes exactly one walker, using the graph of ZyuminIndex, and
                        // stops. Walker n starts at x (220 + 40n) * 10, so the second walker
                        // starts at 2600, and y 0x528, with its target equal to its start.
                        if ((LiveHumanZisya[num12] == 1) || (ModeForm == 0x53))
                        {
                            HumanSceneX[HumanSceneMax] = (220 + (HumanSceneMax * 40)) * 10;
                            HumanSceneY[HumanSceneMax] = 0x528;
                            HumanScenePX[HumanSceneMax] = HumanSceneX[HumanSceneMax];
                            HumanScenePY[HumanSceneMax] = HumanSceneY[HumanSceneMax];
                            if (ModeForm == 0x53)
                            {
                                HumanSceneGraph[HumanSceneMax] = ZyuminGraph[ZyuminIndex];
                            }
                            else
                            {
                                HumanSceneGraph[HumanSceneMax] = ZyuminGraph[LiveHumanZyumin[num12]];
                            }
                            HumanSceneWalk[HumanSceneMax] = 0;
                            HumanSceneMax++;
                            if (ModeForm == 0x53)
                            {
                                break;
                            }
                        }
                        num12++;
                    }
                }
                if (SceneStringTime > 0)
                {
                    SceneStringTime--;
                }
                int num13 = 0;
                while (num13 < HumanSceneMax)
                {
                    num11 = 0;
                    // A new walker in mode 0 is moved to mode 1 and its timer started before
                    // anything else runs.
                    if (HumanSceneMode[num13] == 0)
                    {
                        HumanSceneMode[num13] = 1;
                        HumanSceneTime[num13] = 0;
                    }
                    HumanSceneTime[num13]++;
                    // SceneMode 8 reapplies speed 6 and facing override 4 every tick, so the speed
                    // 8 set after moving never applies in that scene mode.
                    if (SceneMode == 8)
                    {
                        HumanSceneSpeed[num13] = 6;
                        HumanSceneDirecAnime[num13] = 4;
                    }
                    // When a speech bubble's countdown reaches zero, its mode and plus values are
                    // cleared.
                    if (HumanSceneFukiTime[num13] > 0)
                    {
                        HumanSceneFukiTime[num13]--;
                        if (HumanSceneFukiTime[num13] == 0)
                        {
                            HumanSceneFukiMode[num13] = 0;
                            HumanSceneFukiPlus[num13] = 0;
                        }
                    }
                    int num14 = 0;
                    // Within 30 units (3 pixels) of its target, a walker snaps to the target.
                    // Because each walker starts on its target, the first tick immediately moves
                    // mode 1 to mode 2 and targets x 0x460 (112 pixels). Arriving there sets mode
                    // 3 and targets x -200 (-20 pixels), which is off the visible range.
                    if (Distan(HumanSceneX[num13], HumanSceneY[num13], HumanScenePX[num13], HumanScenePY[num13]) <= 30)
                    {
                        HumanSceneX[num13] = HumanScenePX[num13];
                        HumanSceneY[num13] = HumanScenePY[num13];
                        if (SceneMode == 8)
                        {
                            if (HumanSceneMode[num13] == 1)
                            {
                                HumanSceneMode[num13] = 2;
                                HumanScenePX[num13] = 0x460;
                                HumanScenePY[num13] = 0x528;
                            }
                            else if (HumanSceneMode[num13] == 2)
                            {
                                HumanSceneMode[num13] = 3;
                                HumanScenePX[num13] = -200;
                                HumanScenePY[num13] = 0x528;
                            }
                        }
                    }
                    else if (HumanSceneSpeed[num13] > 0)
                    {
                        num14 = 1;
                        if (num14 == 1)
                        {
                            int num15 = Atan2(HumanSceneX[num13], HumanSceneY[num13], HumanScenePX[num13], HumanScenePY[num13]);
                            int num16 = (HumanSceneDegree[num13] + 360) % 360;
                            int num17 = (num15 + 360) % 360;
                            int num18 = 0;
                            if (num16 < num17)
                            {
                                num16 += 360;
                                num18 = num16 - num17;
                            }
                            if (num16 > num17)
                            {
                                num17 += 360;
                                num18 = num17 - num16;
                            }
                            int num19 = 0;
                            int num20 = HumanSceneDegree[num13];
                            int num21 = 0;
                            if (num18 < 180)
                            {
                                num19 = num18 / 3;
                                if (num19 >= HumanRange)
                                {
                                    num19 = HumanRange;
                                }
                                num20 += num19;
                            }
                            else
                            {
                                num19 = (360 - num18) / 3;
                                if (num19 >= HumanRange)
                                {
                                    num19 = HumanRange;
                                }
                                num21 = -num19;
                            }
                            num20 += num21;
                            if (num20 < -90)
                            {
                                num20 += 360;
                            }
                            else if (num20 >= 270)
                            {
                                num20 -= 360;
                            }
                            // The heading is set straight to the Atan2 direction toward the
                            // target, normalized into 0..359.
                            HumanSceneDegree[num13] = num15;
                            HumanSceneDegree[num13] = (HumanSceneDegree[num13] + 360) % 360;
                            // The sine and cosine tables have 240 entries for 360 degrees, so the
                            // heading plus 90 is scaled by 2/3 and wrapped into 0..239. Example:
                            // heading 0 gives (0 + 90 + 360) * 2 / 3 = 300, which wraps to 60.
                            // Each table value times speed / 100 gives this tick's step.
                            int num22 = sintbl[((((HumanSceneDegree[num13] + 90) + 360) * 2) / 3) % 240] * HumanSceneSpeed[num13] / 100;
                            int num23 = costbl[((((HumanSceneDegree[num13] + 90) + 360) * 2) / 3) % 240] * HumanSceneSpeed[num13] / 100;
                            // Horizontal steps are snapped to fixed sizes: 10-14 becomes 10, 15-24
                            // becomes 20, and the negative ranges are mirrored to -10 and -20.
                            if ((num22 >= 10) && (num22 < 15))
                            {
                                num22 = 10;
                            }
                            if ((num22 >= 15) && (num22 < 0x19))
                            {
                                num22 = 20;
                            }
                            if ((num22 > -15) && (num22 <= -10))
                            {
                                num22 = -10;
                            }
                            if ((num22 > -25) && (num22 <= -15))
                            {
                                num22 = -20;
                            }
                            // In mode 0x53, while the walker is at x 120 pixels or less and frame_
                            // is at most 0x23, horizontal motion stops and frame_ advances
                            // instead. Vertical motion still applies.
                            if ((((HumanSceneX[num13] / 10) <= 120) && (frame_ <= 0x23)) && (ModeForm == 0x53))
                            {
                                frame_++;
                            }
                            else
                            {
                                HumanSceneX[num13] += num22;
                            }
                            HumanSceneY[num13] += num23;
                            HumanSceneSpeed[num13] = 8;
                            // Facing overrides 1 to 4 set the heading to 135, 45, 315 and 225
                            // degrees for the pose chosen below. The override is cleared after
                            // this tick.
                            if (HumanSceneDirecAnime[num13] == 1)
                            {
                                HumanSceneDegree[num13] = 0x87;
                            }
                            else if (HumanSceneDirecAnime[num13] == 2)
                            {
                                HumanSceneDegree[num13] = 0x2d;
                            }
                            else if (HumanSceneDirecAnime[num13] == 3)
                            {
                                HumanSceneDegree[num13] = 0x13b;
                            }
                            else if (HumanSceneDirecAnime[num13] == 4)
                            {
                                HumanSceneDegree[num13] = 0xe1;
                            }
                            // This check sees frame_ after its increment, so the tick where frame_
                            // goes from 35 to 36 already falls through to the walking pose. During
                            // the stop, frame_ 2, 5, 8, 11, 14, 17 and 20 set poses, and frame_ 2
                            // also calls serviceEffectSelect.
                            if ((((HumanSceneX[num13] / 10) <= 120) && (frame_ <= 0x23)) && (ModeForm == 0x53))
                            {
                                serviceEffect = 1;
                                if (frame_ == 2)
                                {
                                    HumanSceneAnime[num13] = 9;
                                    serviceEffectSelect();
                                }
                                else if (frame_ == 5)
                                {
                                    HumanSceneAnime[num13] = 0;
                                }
                                else if (frame_ == 8)
                                {
                                    HumanSceneAnime[num13] = 3;
                                }
                                else if (frame_ == 11)
                                {
                                    HumanSceneAnime[num13] = 6;
                                }
                                else if (frame_ == 14)
                                {
                                    HumanSceneAnime[num13] = 9;
                                }
                                else if (frame_ == 0x11)
                                {
                                    HumanSceneAnime[num13] = 0;
                                }
                                else if (frame_ == 20)
                                {
                                    HumanSceneAnime[num13] = 0x13;
                                }
                            }
                            else if (num11 == 0)
                            {
                                HumanSceneWalk[num13]++;
                                if (HumanSceneWalk[num13] >= 0x10)
                                {
                                    HumanSceneWalk[num13] = 0;
                                }
                                HumanSceneAnime[num13] = (byte)(WalkAnime[HumanSceneWalk[num13] / 4] + (((360 - HumanSceneDegree[num13]) + 90) % 360) / 90 * 3);
                            }
                            HumanSceneDirecAnime[num13] = 0;
                        }
                    }
                    num13++;
                }
                // Walkers whose x in pixels lies within 0..220 count as visible. In SceneMode 8,
                // once none are visible and FormTime has reached 0x4B (75), the form unloads.
                int visibleCount = 0;
                int j = 0;
                while (j < HumanSceneMax)
                {
                    if (((HumanSceneX[j] / 10) >= 0) && ((HumanSceneX[j] / 10) <= 220))
                    {
                        visibleCount++;
                    }
                    j++;
                }
                if (((SceneMode == 8) && (visibleCount == 0)) && (FormTime >= 0x4b))
                {
                    FormUnload = 1;
                }
            }
            // OnpuAnime runs at the end of every call, after all mode blocks, whatever ModeForm
            // is.
            OnpuAnime();
        }
    }
}
