/*
 * Shared base code for the game's forms. Static methods fill fixed-size static arrays by taking
 * the first free slot, and compute costs, popularity changes and screen positions from static game
 * tables. AddKaiwa word-wraps a marked-up string into KaiwaLine pages and, when asked, switches
 * ModeForm to the dialog screen, with KaiwaMoforiForm holding the form to return to. The level-end
 * and office-move methods first change stats or targets, then build text and pass it to AddKaiwa.
 * The instance part wires the form to the app singletons in Init, wraps sound, dialogs and
 * shadowed drawing, and formats numbers and money for the current language and currency setting.
 */
namespace form {
using System;

using java.lang;
using java.util;

using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.form;
using bririlin.unity.util;

using surface;
using main;

public partial class MyFormBase : FormBase {				//共通化

	/// <summary>
	/// Stores an event in the first slot whose EventMode is 0; when every slot is taken the event
	/// is dropped with no signal. A mode of 0 would leave the slot looking free, so a later call
	/// could overwrite it.
	/// </summary>
	public static
	void AddEvent(int T_Mode,int T_Temp,int T_Temp2) {
		for(int i = 0;i<EventMode.Length;i++) {
			if(EventMode[i] == 0) {
				EventMode[i] = (short)(T_Mode);
				EventTemp[i] = T_Temp;
				EventTemp2[i] = T_Temp2;
				break;
			}
		}
	}

    public static
	void AddMessage(String TText) {
		AddMessage(TText,-1);
	}

    /// <summary>
    /// Fills the first slot whose MessageTime is 0, so a zero time marks a free slot; a new message
    /// starts at 96 and MessageMaxTime keeps that starting value. If no slot is free the message is
    /// not stored.
    /// </summary>
    public static
    void AddMessage(String TText,int TGraph) {
		for(int i = 0;i < MessageTime.Length;i++) {
			if(MessageTime[i] == 0) {
				MessageText[i] = TText;
				MessageTime[i] = 96;
				MessageMaxTime[i] = MessageTime[i];
				MessageGraph[i] = TGraph;
				break;
			}
		}
    }

    /// <summary>
    /// Stores text and graphic the same way as the overload above.
    /// </summary>
    public static
	void AddMessage(String TText,int TGraph,int wait) {
		for(int i = 0;i < MessageTime.Length;i++) {
			if(MessageTime[i] == 0) {
				MessageText[i] = TText;
				MessageTime[i] = 96;
				MessageMaxTime[i] = MessageTime[i];
				MessageGraph[i] = TGraph;
				break;
			}
		}
	}

    /// <summary>
    /// Claims the first slot whose OnpuEnabled is 0 and returns its index, or -1 when every slot is
    /// in use, so callers must check before indexing.
    /// </summary>
    public static
    int AddOnpu(int x,int y,int TPowerX,int TPowerY,int TSyurui,int TZyumyo) {
		int i;
		int R = -1;
		for(i = 0;i < OnpuEnabled.Length;i++) {
			if(OnpuEnabled[i] == 0) {
				R = i;
				break;
			}
		}
		if(R >= 0) {
			OnpuEnabled[R] = 1;
			OnpuJump[R] = 0;
			// Positions are stored times ten, so x = 12 becomes 120; the power values are stored
			// unscaled.
			OnpuX[R] = x*10;
			OnpuY[R] = y*10;
			OnpuPowerX[R] = TPowerX;
			OnpuPowerY[R] = TPowerY;
			OnpuSyurui[R] = TSyurui;
			OnpuZyumyo[R] = TZyumyo;
		}
		return R;
	}

    /// <summary>
    /// Shortest form: opens the dialog window (TWindow 1) with NEWS_100MAN width, four lines per
    /// page, the name marker "-2" and face -2.
    /// </summary>
    public static
    void AddKaiwa(String TK,int TModori) {
		AddKaiwa(TK,TModori,1,NEWS_100MAN,4,"-2",-2);
	}

    public static
	void AddKaiwa(String TK,int TModori,int TWindow,int TWidth,int THeight) {
		AddKaiwa(TK,TModori,TWindow,TWidth,THeight,String.Empty,-1);
	}

    public static
	void AddKaiwa(String TK,int TModori,int TWindow,int TWidth,int THeight,String TName) {
		AddKaiwa(TK,TModori,TWindow,TWidth,THeight,TName,-1);
	}

    /// <summary>
    /// Splits TK into display lines in KaiwaLine, one page being THeight lines, and resets the
    /// dialog state read elsewhere: KaiwaMax counts real lines, KaiwaPage restarts at 0 and
    /// KeyPress is cleared. The font comes from the Canvas paint context; the Graphics overloads
    /// below do the same work with the caller's font.
    /// </summary>
    public static
	void AddKaiwa(String TK,int TModori,int TWindow,int TWidth,int THeight,String TName,int TFaceG) {
		Canvas gm;
		Graphics g;
		Font f;
		gm = Canvas.GetInstance();
		g = gm.BeginPaint();
		f = g.GetFont(null);
		TK = LT(TK);
		int ti;
		int KOU;
		int i;
		i = 0;
		KaiwaMax = 0;
		KeyPress = 0;
		KaiwaNextNews = -1;
		KaiwaName = TName;
		// The marker "-2" swaps in a fixed default speaker name.
		if(KaiwaName.Equals("-2")) {KaiwaName = "秘山秘书";}
		KaiwaFaceG = TFaceG;
		// A fresh 80-entry buffer each call: all real lines, page padding and the THeight trailing
		// blanks must fit in it.
		KaiwaLine = new String[80];
		int TI = 0;
		int TI2 = 0;
		// TI scans one character at a time and TI2 marks where the pending line starts; each
		// branch emits the pending text as a line before moving TI2.
		while(i == 0) {
			// End of text: the remainder becomes the last line, even when it is empty.
			if(TI >= StringEx.Length(TK)) {
				KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK,TI2,TI);
				i = 1;
			}
			else if(StringEx.SubstringJ(TK,TI,TI+1).Equals("|")) {
				// A bar forces a line break; the bar itself is not copied because TI2 moves past
				// it.
				KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK,TI2,TI);
				TI2 = TI+1;
			}
			else if(StringEx.SubstringJ(TK,TI,TI+1).Equals("/")) {
				// A slash ends the page: after emitting the line, blanks are added until KaiwaMax
				// is a multiple of THeight. With THeight 4 and KaiwaMax 2, two blanks bring it to
				// 4, so the next text opens a new page.
				KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK,TI2,TI);
				if(KaiwaMax % THeight != 0) {
					ti=THeight - KaiwaMax % THeight;
					KOU=0;
					for(;KOU<ti;KOU++) {
						KaiwaLine[KaiwaMax++] = String.Empty;
					}
				}
				TI2 = TI+1;
			}
			else if(f.StringWidth(StringEx.SubstringJ(TK,TI2,TI)) >= TWidth*NEWS_RANC5) {
				// Once the pending text reaches TWidth*NEWS_RANC5 in pixels: if it is wider, its
				// last character moves to the next line (TI2 = TI-1); if exactly equal, the break
				// falls at TI.
				if(f.StringWidth(StringEx.SubstringJ(TK,TI2,TI)) > TWidth*NEWS_RANC5) {
					KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK,TI2,TI-1);
					TI2 = TI-1;
				}
				else {
					KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK,TI2,TI);
					TI2 = TI;
				}
			}
			TI++;
		}
		// Appends THeight blanks after the last line without raising KaiwaMax, so a final partial
		// page reads blank lines.
		KOU=0;
		for(;KOU<THeight;KOU++) {
			KaiwaLine[KaiwaMax+KOU] = String.Empty;
		}
		KaiwaPage = 0;
		// The form to return to is kept; TWindow 1 switches the current form to the dialog screen
		// right away.
		KaiwaMoforiForm = TModori;
		if(TWindow == 1) {
			ModeForm = NEWS_100MAN;
		}
	}

    /// <summary>
    /// Same defaults as the Canvas-based overload, but measures with the given Graphics.
    /// </summary>
    public static
    void AddKaiwa(Graphics g,String TK,int TModori) {
		AddKaiwa(g,TK,TModori,1,NEWS_100MAN,4,"-2",-2);
	}

    public static
	void AddKaiwa(Graphics g,String TK,int TModori,int TWindow,int TWidth,int THeight) {
		AddKaiwa(g,TK,TModori,TWindow,TWidth,THeight,String.Empty,-1);
	}

    public static
	void AddKaiwa(Graphics g,String TK,int TModori,int TWindow,int TWidth,int THeight,String TName) {
		AddKaiwa(g,TK,TModori,TWindow,TWidth,THeight,TName,-1);
	}

    /// <summary>
    /// Same wrapping as the Canvas overload above but measures with g's font, for calls made while
    /// drawing; the two bodies must be kept in step.
    /// </summary>
    public static
    void AddKaiwa(Graphics g,String TK,int TModori,int TWindow,int TWidth,int THeight,String TName,int TFaceG) {
		Font f;
		Canvas gm = Canvas.GetInstance();
		f = g.GetFont(null);
		TK = LT(TK);
		int ti;
		int KOU;
		int i;
		i = 0;
		KaiwaMax = 0;
		KeyPress = 0;
		KaiwaNextNews = -1;
		KaiwaName = TName;
		if(KaiwaName.Equals("-2")) {KaiwaName = "秘山秘书";}
		KaiwaFaceG = TFaceG;
		KaiwaLine = new String[80];
		int TI = 0;
		int TI2 = 0;
		while(i == 0) {
			if(TI >= StringEx.Length(TK)) {
				KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK,TI2,TI);
				i = 1;
			}
			else if(StringEx.SubstringJ(TK,TI,TI+1).Equals("|")) {
				KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK,TI2,TI);
				TI2 = TI+1;
			}
			else if(StringEx.SubstringJ(TK,TI,TI+1).Equals("/")) {
				KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK,TI2,TI);
				if(KaiwaMax % THeight != 0) {
					ti=THeight - KaiwaMax % THeight;
					KOU=0;
					for(;KOU<ti;KOU++) {
						KaiwaLine[KaiwaMax++] = String.Empty;
					}
				}
				TI2 = TI+1;
			}
			else if(f.StringWidth(StringEx.SubstringJ(TK,TI2,TI)) >= TWidth*NEWS_RANC5) {
				if(f.StringWidth(StringEx.SubstringJ(TK,TI2,TI)) > TWidth*NEWS_RANC5) {
					KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK,TI2,TI-1);
					TI2 = TI-1;
				}
				else {
					KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK,TI2,TI);
					TI2 = TI;
				}
			}
			TI++;
		}
		KOU=0;
		for(;KOU<THeight;KOU++) {
			KaiwaLine[KaiwaMax+KOU] = String.Empty;
		}
		KaiwaPage = 0;
		KaiwaMoforiForm = TModori;
		if(TWindow == 1) {
			ModeForm = NEWS_100MAN;
		}
	}

    public void CommonCode(int TIndex) {
		CommonCode(TIndex,0,0);
	}

    public void CommonCode(int TIndex,int TPara0,int TPara1) {
	}

    /// <summary>
    /// Finishes a band level: restores the main BGM, adds the four BandUpParaNow gains into
    /// ZyuminParaTuika slots 9, 10, 4 and 5 for ZyuminIndex, and moves to form 51 before building
    /// the thank-you dialog.
    /// </summary>
    public void CallBandLevelEnd() {
		SoundPlay(0,-1);
		int[] upParaIndex = { 9, 10, 4, 5 };
		int n = 0;
		for(;n < 4; n++) {
			ZyuminParaTuika[ZyuminIndex][ upParaIndex[n] ] += BandUpParaNow[n];
		}
		ModeForm = 51;
		LoadForm(ModeForm);
		String C;
		C = "非常感谢!!|以后也会为了"+OfficeName+"而加油的。";
		C += "/我的个人特色|";
		int S2;
		S2 = 0;
		int C0;
		C0=0;
		// Each concept the current member already has above 0 rises by 1+Rndm(2), capped at 10,
		// and its name goes into the text; the first named concept takes one joiner word and every
		// later one the other.
		for(;C0<ConceptName.Length;C0++) {
			if(ZyuminConceptMoto[ZyuminIndex][C0] > 0) {
				ZyuminConceptMoto[ZyuminIndex][C0] += 1+Rndm(2);
				if(ZyuminConceptMoto[ZyuminIndex][C0] > 10) {
					ZyuminConceptMoto[ZyuminIndex][C0] = 10;
				}
				C += ConceptName[C0];
				if(S2 == 0) {
					C += "和";
				}
				else {
					C += "也";
				}
				S2++;
			}
		}
		C += "增长了。还请让我来作词作曲啊。";
		// ModeForm is 51 here, so the dialog returns to the form just loaded.
		AddKaiwa(C,ModeForm,1,NEWS_100MAN,4,ZyuminName[ZyuminIndex],ZyuminGraph[ZyuminIndex]);
	}

    /// <summary>
    /// Unit version of the level end: moves to form 77 and picks one of three closing texts with
    /// Rndm(3); only case 0 raises concept levels, with the same 1+Rndm(2) step and cap of 10 as
    /// the band version.
    /// </summary>
    public void CallUnitLevelEnd() {
		SoundPlay(0,-1);
		int[] upParaIndex = { 2, 10, 4, 5 };
		int n = 0;
		for(;n < 4; n++) {
			if(n == 0) {
				ZyuminParaTuika[ZyuminIndex][2] += BandUpParaNow[0];
			}
			ZyuminParaTuika[ZyuminIndex][ upParaIndex[n] ] += BandUpParaNow[n];
		}
		ModeForm = 77;
		LoadForm(ModeForm);
		String C;
		C = "非常感谢!!|以后也会为了";
		C += OfficeName;
		C += "而加油的。";
		int kaiwaType;
		kaiwaType = Rndm(3);
		switch(kaiwaType) {
		case 0:
			C += "/我的个人特色|";
			int S2;
			S2 = 0;
			int C0;
			C0=0;
			for(;C0<ConceptName.Length;C0++) {
				if(ZyuminConceptMoto[ZyuminIndex][C0] > 0) {
					ZyuminConceptMoto[ZyuminIndex][C0] += 1+Rndm(2);
					if(ZyuminConceptMoto[ZyuminIndex][C0] > 10) {
						ZyuminConceptMoto[ZyuminIndex][C0] = 10;
					}
					C += ConceptName[C0];
					if(S2 == 0) {
						C += "和";
					}
					else {
						C += "也";
					}
					S2++;
				}
			}
			C += "可以获得增加。请指定作词作曲者。";
			break;
		case 1:
			C += "/有效利用该增长，|想在演唱会中展示唯美的舞蹈。";
			break;
		case 2:
			C += "/为了在演唱会中能将自己自豪的舞蹈|一直跳到最后而努力着。";
			break;
		}
		AddKaiwa(C,ModeForm,1,NEWS_100MAN,4,ZyuminName[ZyuminIndex],ZyuminGraph[ZyuminIndex]);
	}

    /// <summary>
    /// Development cost: 50 times GoodsHiyou, plus 700 or 2000 for offices 1 and 2, plus 100 per
    /// goods item whose GoodsEnabled is 4. With GoodsHiyou 10, office 1 and two such items:
    /// 500+700+200 = 1400.
    /// </summary>
    public static
    int CallGoodsKaihatu(int TIndex) {
		//グッズ開発デフォルトのお金を取得
		int i,kaihatuCount;
		int TR = GoodsHiyou[TIndex]*50;
		kaihatuCount=0;
		for(i=0;i<GoodsMax;i++) {
			if(GoodsEnabled[i] == 4) {
				kaihatuCount++;
			}
		}
		if(KaishaOffice == 1) {
			TR += 700;
		}
		else if(KaishaOffice == 2) {
			TR += 2000;
		}
		TR += kaihatuCount*100;
		return TR;
	}

    /// <summary>
    /// Production cost is unit cost times quantity, with no office adjustment.
    /// </summary>
    public static
    int CallGoodsSeisan(int TIndex,int TMax) {
		//グッズ生産デフォルトのお金を取得
		int TR = GoodsHiyou[TIndex] * TMax;
		return TR;
	}

    public static
    int CallTaibo(int THuman,int TLive) {
		int ta = 0;
		if(ta > 100) {ta=100;}
		if(ta < 0) {ta = 0;}
		return (ta);
	}

    /// <summary>
    /// Maps the summed title and theme popularity, scaled by the category effect as a percentage,
    /// to a result code. Bands: below 38 gives 2, 38 to 41 gives 3, 42 to 66 gives 0, 67 to 69
    /// gives 3, 70 and up gives 1. Example: 30+30 = 60 with effect 20 becomes 60*120/100 = 72,
    /// giving 1.
    /// </summary>
    public static
    int CallSyogoThema(int TSyogo,int TThema) {
		//称号と新曲テーマの好み
		int TR = 0;
		int tai = 50;//0-100
		tai = SyogoNinki[TSyogo] + ThemaNinki[TThema];
		//数値化
		tai = tai*(SyogoThemaCateKouka[TSyogo][ThemaCate[TThema]]+100)/100;
		//カテゴリ補正
		if(tai < 38) {
			TR = 2;
		}
		else if(tai < 42) {
			TR = 3;
		}
		else if(tai < 67) {
			TR = 0;
		}
		else if(tai < 70) {
			TR = 3;
		}
		else {
			TR = 1;
		}
		//結果
		return (TR);
	}

    /// <summary>
    /// Lesson fee is LessonHiyou at office 0, 150% at office 1 and 200% at office 2, truncated by
    /// integer division: 75 becomes 112 at office 1.
    /// </summary>
    public static
    int CallLessonKousin(int TIndex) {
		//レッスン講師依頼費用
		int TR = LessonHiyou[TIndex];
		if(KaishaOffice == 1) {
			TR = LessonHiyou[TIndex]*150/100;
		}
		else if(KaishaOffice == 2) {
			TR = LessonHiyou[TIndex]*200/100;
		}
		return TR;
	}

    /// <summary>
    /// Adds the two request fees from IraiHiyou, 100 for each CD past the second, and the theme
    /// cost when a theme index is set. Example: one own writer, one outside, ZyuminCDMax 4, no
    /// theme: 50+100+200 = 350.
    /// </summary>
    public static
    int CallNewCDHiyou() {
		//新CD費用計算　現在のIndexで計算（不可時は0）
		int TR = 0;
		TR += IraiHiyou( HumanNewCDZyumin[HumanIndex][0], ZyuminIndex );
		TR += IraiHiyou( HumanNewCDZyumin[HumanIndex][1], ZyuminIndex );
		int ta;
		ta = ZyuminCDMax[ZyuminIndex] - 2;
		if(ta < 0) {ta=0;}
		TR += ta * 100;
		if(HumanNewCDThemaIndex[HumanIndex] >= 0) {
			TR += ThemaHiyou[ HumanNewCDThemaIndex[HumanIndex] ];
		}
		return TR;
	}

    /// <summary>
    /// Places spots on a grid: TSpot % NEWS_100MAN picks the column and TSpot / NEWS_100MAN the
    /// row; odd rows shift 8 pixels left to stagger.
    /// </summary>
    public static
	int LiveHumanDexX(int TSpot) {
		//ライブでHumanの登場場所のX
		return 4 + NEWS_FAN3 * (TSpot%NEWS_100MAN)	-8*((TSpot/NEWS_100MAN)%2) + 8;
	}
	
    /// <summary>
    /// Row offset only; the column does not change Y.
    /// </summary>
    public static
    int LiveHumanDexY(int TSpot) {
		//ライブでHumanの登場場所のY
		return 122 + NEWS_500MAN * (TSpot/NEWS_100MAN) + 32;
	}

    /// <summary>
    /// Uses the record name of the linked human when the member's state is 3 and both links are
    /// non-negative; otherwise it picks from DexRecordName by member index, wrapping modulo its
    /// length.
    /// </summary>
    public
    String CallDexRecordName(int TZyuminIndex) {
		String C;
		C = String.Empty;
		if(ZyuminEnabled[TZyuminIndex] == 3 && ZyuminHuman[TZyuminIndex] >= 0 && HumanRecord[ZyuminHuman[TZyuminIndex]] >= 0) {
			C = RecordName[ HumanRecord[ZyuminHuman[TZyuminIndex]] ];
		}
		else {
			C = DexRecordName[TZyuminIndex % DexRecordName.Length];
		}
		return C;
	}

	/// <summary>
	/// Needs the current title level to be at least 1, since level-1 indexes SyogoName; entry 5 of
	/// each SyogoName row serves as the route name. Levels up to 5 show the current title and hint,
	/// higher levels the completion text; both return to ModeForm.
	/// </summary>
	public static
	void CallSyogoHint() {
		if(ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] <= 5) {
			AddKaiwa(ZyuminName[ZyuminIndex]+"|在\u300c"+SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5]
			         +"的路线\u300d的贯彻过程中，现在的称号为|\u300eLv"+ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]]+"."
			         +SyogoName[ZyuminSyogoIndex[ZyuminIndex]][ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]]-1]+"\u300f。"
			         +"/为了贯彻这条路线，"+SyogoHint[ZyuminSyogoIndex[ZyuminIndex]]+"/请加油。",ModeForm);
		}
		else {
			AddKaiwa(ZyuminName[ZyuminIndex]+"|在\u300c"+SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5]
			         +"的路线\u300d得到了贯彻。恭喜。"
			         +"/可以选择新的演艺道路，也可以继续这样\n继续吸引粉丝。",ModeForm);
		}
	}

	/// <summary>
	/// Moving office: sets KaishaOffice, loads its floor graphic, then rebuilds the target list
	/// from zero with thirteen fixed entries for offices 0, 1 and 2; any other office value leaves
	/// the list empty. The main BGM is restored last.
	/// </summary>
	public void CallHikkosi(int TOffice,int TMode) {
		//引っ越し
		KaishaOffice = TOffice;
		EventGChange(0,KaishaOffice);
		TargetMax = 0;
		//その地に応じたターゲット値
		if(KaishaOffice == 0) {
			AddTarget(0,4200,1550);
			AddTarget(1,3850, 250);
			AddTarget(2,4650, 250);
			AddTarget(3,4000, 800);
			AddTarget(4,4800,2100);
			AddTarget(5,2500, 500);
			AddTarget(6,3250,  50);
			AddTarget(7,3050,1950);
			AddTarget(8,4800, 950);
			AddTarget(9,4550,1350);
			AddTarget(10,4400, 600);
			AddTarget(NEWS_RANC3,5000,1500);
			AddTarget(NEWS_RANC5,3100,2150);
		}
		else if(KaishaOffice == 1) {
			AddTarget(0,4200, 650);
			AddTarget(1,4800, 700);
			AddTarget(2,2900,-500);
			AddTarget(3,3000,-300);
			AddTarget(4,2350,1050);
			AddTarget(5,2650,2000);
			AddTarget(6,4000,1750);
			AddTarget(7,4250,1750);
			AddTarget(8,4200,1000);
			AddTarget(9,4800,1450);
			AddTarget(10,4800,2700);
			AddTarget(NEWS_RANC3,4950,1950);
			AddTarget(NEWS_RANC5,2850,1150);
		}
		else if(KaishaOffice == 2) {
			AddTarget(0,3650,2100);
			AddTarget(1,5450,1250);
			AddTarget(2,5450,2550);
			AddTarget(3,2150, 100);
			AddTarget(4,3500,-300);
			AddTarget(5,2550,1650);
			AddTarget(6,3450,2700);
			AddTarget(7,3800,2700);
			AddTarget(8,3650,1250);
			AddTarget(9,4400,1250);
			AddTarget(10,4850,3400);
			AddTarget(NEWS_RANC3,4500,2450);
			AddTarget(NEWS_RANC5,4550, 300);
		}
		SoundPlay(0,-1);
	}

    /// <summary>
    /// Request fee is 50 when the requesting and the making member are the same, otherwise 100.
    /// </summary>
    public static
    int IraiHiyou(int TZyuminIrai,int TZyuminMake) {
		//依頼すると費用がここで変動
		int TR = 50;
		if(TZyuminIrai == TZyuminMake) {
			//同じ事務所の作詞or作曲は50%OFF
		}
		else {
			TR = 100;
		}
		return TR;
	}

    /// <summary>
    /// Sets NinkiHenka rows 0 to 3 to the requested changes, zeroes any change blocked by its
    /// nonzero limit, then adds random jitter. Only NinkiHenka is written; ZyuminNinki of the
    /// human's member is just read for the limit check.
    /// </summary>
    public static
    void CallNinkiUp(int THumanIndex,
                     int TUp00,int TUp01,int TMax00,int TMax01,
                     int TUp10,int TUp11,int TMax10,int TMax11,
                     int TUp20,int TUp21,int TMax20,int TMax21,
                     int TUp30,int TUp31,int TMax30,int TMax31) {
		int i;
		int[][] KeisanMax;
		// Five rows are allocated, but only rows 0 to 3 are filled and read.
		KeisanMax = new int[5][];
		for(int kMK = 0 ; kMK < 5; kMK++) {
			KeisanMax[kMK] = new int[2];
		}
		KeisanMax[0][0] = TMax00;
		KeisanMax[0][1] = TMax01;
		KeisanMax[1][0] = TMax10;
		KeisanMax[1][1] = TMax11;
		KeisanMax[2][0] = TMax20;
		KeisanMax[2][1] = TMax21;
		KeisanMax[3][0] = TMax30;
		KeisanMax[3][1] = TMax31;
		NinkiHenka[0][0] = TUp00;
		NinkiHenka[0][1] = TUp01;
		NinkiHenka[1][0] = TUp10;
		NinkiHenka[1][1] = TUp11;
		NinkiHenka[2][0] = TUp20;
		NinkiHenka[2][1] = TUp21;
		NinkiHenka[3][0] = TUp30;
		NinkiHenka[3][1] = TUp31;
		// i%4 picks the row and i/4 the column, so eight passes cover [0..3][0..1]. A limit of 0
		// means no limit; a rise is cancelled once the current value is at or above its limit, a
		// fall once it is at or below it.
		for(i = 0;i < 8;i++) { //天井、地下の抜け止め
			if(KeisanMax[i%4][i/4] != 0) {
				if(NinkiHenka[i%4][i/4] > 0) {
					if(ZyuminNinki[HumanZyumin[THumanIndex]][i%4][i/4] >= KeisanMax[i%4][i/4]) {
						NinkiHenka[i%4][i/4] = 0;
					}
				}
				else if(NinkiHenka[i%4][i/4] < 0) {
					if(ZyuminNinki[HumanZyumin[THumanIndex]][i%4][i/4] <= KeisanMax[i%4][i/4]) {
						NinkiHenka[i%4][i/4] = 0;
					}
				}
			}
		}
		// Changes of at least NEWS_RANC5 gain Rndm(4) more and, when Rndm(6) is 0, Rndm(5) more;
		// smaller rises shift by -1+Rndm(3). Falls below -10 deepen the same way, smaller falls
		// shift by 1-Rndm(3), and zero stays zero.
		for(i = 0;i < 8;i++) {//上げ下げに半径5までの変化をかける
			if(NinkiHenka[i%4][i/4] >= NEWS_RANC5) {
				NinkiHenka[i%4][i/4] += Rndm(4);
				if(Rndm(6)==0) {
					NinkiHenka[i%4][i/4] += Rndm(5);
				}
			}
			else if(NinkiHenka[i%4][i/4] > 0) {
				NinkiHenka[i%4][i/4] += -1 + Rndm(3);
			}
			else if(NinkiHenka[i%4][i/4] < -10) {
				NinkiHenka[i%4][i/4] -= Rndm(4);
				if(Rndm(6)==0) {
					NinkiHenka[i%4][i/4] -= Rndm(5);
				}
			}
			else if(NinkiHenka[i%4][i/4] < 0) {
				NinkiHenka[i%4][i/4] += 1 - Rndm(3);
			}
		}
	}

    public void SoundPlay(int TIndex,int TSound) {
		SoundPlay(TIndex,TSound,0);
	}

    /// <summary>
    /// TIndex 0 with TSound -1 asks for the main BGM and returns early when SoundZenkai[0] already
    /// holds it; otherwise the new id is stored in SoundBGM. Every other call plays SoundBGM
    /// through PlayBgm before the TIndex 1 branch. Exceptions are logged.
    /// </summary>
    public void SoundPlay(int TIndex,int TSound,int TMode) {
		try {
			if(TIndex == 0 && TSound == -1) {
				if(SoundZenkai[TIndex] == SoundMainBGM()) {
					return;
				}
				SoundBGM = SoundMainBGM();
				TSound = SoundBGM;
			}
			else {
				apdat_.PlayBgm(SoundBGM);
			}
			// Effect ids are offset by 9 into the sound list: the listed ids play as SE, every
			// other id as a jingle.
			if(TIndex == 1) {
				//印象的なＳＥ
				if(TSound == 0 ||TSound == 3 ||TSound == 4 ||TSound == 5 ||TSound == 6 ||
				   TSound == 7 ||TSound == 8 ||TSound == 9 ||TSound == 11) {//0.3.4.5.6.7.8.9.11
				LogD("TSound"+TSound);
				apdat_.PlaySe(9+TSound);
				}
				else {
					LogD("TSound"+TSound);
					LogD("RESSOUND_SND_SE00"+9);
					apdat_.PlayJingle(9+TSound);
				}
			}
		}
		catch (System.Exception e) { Log.Info(e); }
	}

   /// <summary>
   /// Resets the event animation and swaps graphics: mode 0 loads floor image T_1, modes 1 to 5
   /// load imgEvent from the live hall, event, record, inside and again the live hall sets. Any
   /// exception is logged and the remaining steps are skipped.
   /// </summary>
   public static
   void EventGChange(int T_Mode,int T_1) {
		//グラフィック変更
		//フロアグラフィック読み込み
		try {
			EventTime = 0;
			EventTextTime=0;
			// Four jumpers start at Y 1 with no power and staggered anime counters 0, -2, -4, -6;
			// the fifth starts at 0 with power -30.
			for(int c = 0;c < 4;c++) {
				EventJumpY[c] = 1;
				EventJumpPower[c] = 0;
			}
			EventJumpY[4] = 0;
			EventJumpPower[4] = -30;
			EventGraphAnime[0] = 0;
			EventGraphAnime[1] = -2;
			EventGraphAnime[2] = -4;
			EventGraphAnime[3] = -6;
			if(T_Mode == 0) {
				imgFloor = AppData.GetInstance().resFloor_.img[T_1];
			}			
			else if(T_Mode == 1) {
				imgEvent = AppData.GetInstance().resLiveHall_.img[T_1];
			}
			else if(T_Mode == 2) {
				imgEvent = AppData.GetInstance().resEvent_.img[T_1];
			}
			else if(T_Mode == 3) {
				imgEvent = AppData.GetInstance().resRecord_.img[T_1];
			}
			else if(T_Mode == 4) {
				imgEvent = AppData.GetInstance().resInside_.img[T_1];
			}
			else if(T_Mode == 5) {
				imgEvent = AppData.GetInstance().resLiveHall_.img[T_1];
			}
		}
		catch (System.Exception e) { Log.Info(e); }
	}

    /// <summary>
    /// Caches the app, data, canvas, form manager, view and pad singletons, sets result_ to -1 and
    /// detaches touch effects from the view; returns false.
    /// </summary>
    public override
    bool Init() {
        app_ = IApplication.GetCurrentApp();
        apdat_ = AppData.GetInstance();
        canvas_ = Canvas.GetInstance();
        formMan_ = FormManager.GetInstance();

        view_ = SurfaceManager.view_;
        pad_ = SurfaceManager.gpad_;

        result_ = -1;

        canvas_.DecideKeyState();
	TouchEffectManager.GetInstance().RemoveSurface(view_);

        return false;
    }

    public override
    bool Update() {
        // The counter wraps to 0 when update_+1 reaches int.MaxValue, so int.MaxValue-1 is
        // followed by 0 and it never goes negative; draw_ works the same way.
        update_ = (update_ + 1) % int.MaxValue;
        return false;
    }

    public override
    void Draw(Graphics g) {
        draw_ = (draw_ + 1) % int.MaxValue;
    }

    public override
    bool Resume() {
        return true;
    }

    public override
    bool Finish() {
        return false;
    }

    public static
    string Unit(long value) {
        return Unit(value,true);
    }

    /// <summary>
    /// Groups digits of the absolute value in threes from the right when cs is true, then restores
    /// the sign: -1234567 gives "-1,234,567", 999 gives "999".
    /// </summary>
    public static
    string Unit(long value,bool cs) {
        bool neg = value < 0;
        string s = JString.ValueOf(JMath.Abs(value));
        if(cs) {
            string str = s;
            s = string.Empty;
            int c = 0;
            // c counts digits already placed, so a comma goes in before the fourth, seventh and
            // every later third digit from the right.
            for(int i = StringEx.Length(str)-1 ; i >= 0 ; i--) {
                if(c > 0 && c % 3 == 0) {
                    s = ','+s;
                }
                s = StringEx.CharAt(str,i)+s;
                c++;
            }
        }
        if(neg) {
            s = "-"+s;
        }
        return s;
    }

    internal static
    string Comma(long value) {
		return Unit(value,true);
    }

    /// <summary>
    /// Padding wrappers over StringUtil.FormatString; numbers are turned into text first.
    /// </summary>
    internal static
    string Format(string str,int len) {
        return StringUtil.FormatString(str,len);
    }

    internal static
    string Format(string str,int len,char padding) {
        return StringUtil.FormatString(str,len,padding);
    }

    internal static
    string Format(int v,int len) {
        return StringUtil.FormatString(JString.ValueOf(v),len);
    }

    internal static
    string Format(int v,int len,char padding) {
        return StringUtil.FormatString(JString.ValueOf(v),len,padding);
    }

    internal static
    string Format(long v,int len) {
        return StringUtil.FormatString(JString.ValueOf(v),len);
    }

    internal static
    string Format(long v,int len,char padding) {
        return StringUtil.FormatString(JString.ValueOf(v),len,padding);
    }

    public static
    string Replace(string text,string arg) {
        return StringUtil.Replace(text,arg);
    }

    public static
    string Replace(string text,string oldStr,string newStr) {
        return StringUtil.Replace(text,oldStr,newStr);
    }

    internal
    void DrawStringShadow(Graphics g,string str,int x,int y) {
        DrawStringShadow(g,str,x,y,NEWS_FAN2);
    }

    /// <summary>
    /// Draws the text in black one pixel down and right, then restores the caller's colour and
    /// draws it again on top.
    /// </summary>
    internal
    void DrawStringShadow(Graphics g,string str,int x,int y,int anchor) {
        int color = g.GetColor();
        g.SetColor(0,0,0);
        g.DrawString(str,x+1,y+1,anchor);
        g.SetColor(color);
        g.DrawString(str,x,y,anchor);
    }

    internal
    bool Active() {
        return apdat_.IsTopForm(this);
    }

    internal
    bool Push(string text) {
        return base.Push(SubForm.MakeDialog(text));
    }

    /// <summary>
    /// Keeps the dialog in dialog_ before pushing; the text-only overload does not.
    /// </summary>
    internal
    bool Push(string text,string cmds) {
        dialog_ = SubForm.MakeDialog(text,cmds);
        return base.Push(dialog_);
    }

    internal
    bool Push(string text,string cmds,int defaultSelect) {
        dialog_ = SubForm.MakeDialog(text,cmds,defaultSelect);
        return base.Push(dialog_);
    }

    /// <summary>
    /// result_ is set before the pop runs, so the result is in place by then.
    /// </summary>
    internal
    bool Pop(int result) {
        result_ = result;
        return base.Pop();
    }

    internal
    bool Check(int flag,int bit) {
        return (flag & bit) != 0;
    }

    internal
    static bool Jp() {
        return Language.Japanese();
    }

    internal
    static bool En() {
        return Language.English();
    }

    public
    void SetSoftLabel(int left,int right) {
        base.SetSoftLabel(AppData.softLabels_[left],AppData.softLabels_[right],null,null);
    }

    public static
    String YEN(long value) {
		return YEN(value,true);
    }

    public static
    String YEN(long value,bool comma) {
        return YEN("万",value,comma);
    }

    public static
    String YEN(string text, long value) {
        return YEN(text,value,true);
    }

    public static
    String YEN(long value, string text) {
        return YEN(text,value,true);
    }

    /// <summary>
    /// Money text by unit and settings: the dollar flag from sysSave_ switches to dollars,
    /// otherwise non-Japanese output uses a yen sign. For "万" or "万元" with value 5: dollars give
    /// "$500", non-Japanese "¥50K", Japanese falls through to "5万".
    /// </summary>
    public static
    String YEN(string text, long value, bool comma) {
        bool dlr = AppData.GetInstance().sysSave_.ints[NEWS_50MAN] == 1;
        if(text.Equals("万元") || text.Equals("万")) {
            if(dlr) {
                return '$'+(comma ? Comma(value * 100) : "" + value * 100);
            }
            if(!Jp()) {
                return '¥'+(comma ? Comma(value * 10) : "" + value * 10)+"K";
            }
        }
        else if(text.Equals("元")) {
            if(dlr) {
                return '$'+(comma ? Comma(value / 100) : "" + (value / 100));
            }
            if(!Jp()) {
                return '¥'+(comma ? Comma(value) : ""+value);
            }
        }
        else if(text.Equals("\\")) {
            // Backslash unit: Japanese, non-dollar output puts the backslash in front instead of
            // appending it.
            if(dlr) {
                return '$'+(comma ? Comma(value / 100) : "" + (value / 100));
            }
            if(!Jp()) {
                return '¥'+(comma ? Comma(value) : ""+value);
            }
            return '\\'+(comma ? Comma(value) : ""+value);
        }
        // Fall-through: the unit is appended after the number, divided by 100 first under the
        // dollar setting.
        if(dlr) {
            return (comma ? Comma(value / 100) : "" + (value / 100))+text;
        }
        return (comma ? Comma(value) : ""+value)+text;
    }

	public static
	String UNI(String text,long value) {
		return UNI(text,value,true);
	}
	/// <summary>
	/// Number with optional commas followed by text; no currency handling.
	/// </summary>
	public static
	String UNI(String text,long value, bool comma) {
		return JString.ValueOf((comma ? Comma(value) : ""+JString.ValueOf(value)))+text;
	}

    /// <summary>
    /// Only the upper 16 bits of type choose the value, so 0x60005 reads save_.ints[3]; unknown
    /// kinds throw when Config.PRINT is set and otherwise give 0.
    /// </summary>
    public override
    int GetTouchValue(int type,int index) {
        switch(type &= unchecked((int)0xFFFF0000L)) {
        case 0x10000:
            return 0;
        case 0x60000:
            return apdat_.save_.ints[3];
        case 0x70000:
            return apdat_.save_.ints[1];
        case 0x80000:
            return apdat_.sysSave_.ints[2];
        case 0x90000:
            return apdat_.sysSave_.ints[3];
        case 0xA0000:
            return apdat_.sysSave_.ints[NEWS_50MAN];
        case 0xB0000:
            return apdat_.sysSave_.ints[NEWS_RANC5];
        case 0x100000:
            return 0;
        }
        if(Config.PRINT) {
			throw new ArgumentException(
					"getTouchValue() : not found value type ("+type+")");
        }
        return 0;
    }
}
}
