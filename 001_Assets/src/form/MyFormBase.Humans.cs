/*
 * Prepares the game's screens and keeps human state in step, all through static parallel arrays
 * that share slot indices: HumanIndex for a human, ZyuminIndex for a resident, HanbaiIndex for a
 * sales slot and RecordIndex for a record. The Start methods read these globals rather than taking
 * parameters, so callers must set them first; each method resets its state and then sets ModeForm
 * or queues a dialogue. StartNewCD files a new CD, claims a sales slot and derives the CD's
 * popularity peak and sales length, while StartAudition derives AudiPointMax from parameters and
 * trophies. AddHuman and DelHuman claim and release a human slot together with its drawing object,
 * sales link and unit row. NextPoint, NextTarget, Distan and Atan2 move humans between target
 * points.
 */
using bririlin;
using bririlin.unity;
using bririlin.unity.form;
using UnityEngine;


namespace form {
	public partial class MyFormBase : FormBase {

		/// <summary>
		///  紀要を読む
		/// </summary>
		public static void StartRecordIseki() {

			// 約　%100/2 秒
			EventGChange(2, 4);

			// 初期化
			StatusX = 0;
			// The list is rebuilt on each call, so the cursor and count restart at 0; if the
			// human's current record is not listed, the cursor stays at 0.
			StatusY = 0;
			ListMax = 0;

			int t;
			// A record is listed when RecordEnabled is at least 3 or RecordStar does not exceed
			// KaishaStar, in ascending order. Example: records 0, 2 and 5 qualify and HumanRecord
			// is 5, so List is 0, 2, 5, ListMax is 3 and StatusX is 2.
			for (t = 0; t < RecordMax; t++) {
				// 開放されていれば
				if ((RecordEnabled[t] >= 3) || (RecordStar[t] <= KaishaStar)) {
					// 今のレコード
					if (HumanRecord[HumanIndex] == t) {
						// 現在位置を移動する
						StatusX = ListMax;
					}

					// リストを追加
					List[ListMax] = t;
					ListMax++;
				}
			}

			// 報告を読むモードへ入る
			ModeForm = NEWS_TROPHY5;

		}


		/// <summary>
		///  新曲の企画を開始する
		/// </summary>
		public static void StartNewCD() {

			int t;
			for (t = 0; t < 4; t++) {
				// KaishaNewCDMaxPara only ever rises, keeping the highest value seen for each of
				// the first four CD parameters.
				if ((KaishaNewCDMaxPara[t] < HumanNewCDPara[HumanIndex][t])) {
					// パラメーター基準値を変更する。
					KaishaNewCDMaxPara[t] = HumanNewCDPara[HumanIndex][t];
				}

			}

			// 企画値の進歩
			KaishaProjectMax += 1;

			// 過去のCD
			ZyuminCDMax[ZyuminIndex]++;

			// 過去のデータを移動する
			for (t = 0; t < (HumanCDName[0].Length - 1); t++) {
				// Shifts each history column back one place so slot 0 is free and the last entry
				// is dropped. Copying starts at the end, so each slot is read before it is
				// overwritten: with length 5, t=0 copies 3 to 4, then 2 to 3, 1 to 2 and 0 to 1.
				// Row lengths come from human 0, so all humans' rows must match.
				HumanCDName[HumanIndex][HumanCDName[0].Length - t - 1]	    = HumanCDName[HumanIndex][HumanCDName[0].Length - t - 2];
				HumanCDUriage[HumanIndex][HumanCDName[0].Length - t - 1]	= HumanCDUriage[HumanIndex][HumanCDName[0].Length - t - 2];
				HumanCDRieki[HumanIndex][HumanCDName[0].Length - t - 1]	    = HumanCDRieki[HumanIndex][HumanCDName[0].Length - t - 2];
				HumanCDThemaIndex[HumanIndex][HumanCDName[0].Length - t - 1]	= HumanCDThemaIndex[HumanIndex][HumanCDName[0].Length - t - 2];
				HumanCDThemaLevel[HumanIndex][HumanCDName[0].Length - t - 1]	= HumanCDThemaLevel[HumanIndex][HumanCDName[0].Length - t - 2];
				HumanCDDay[HumanIndex][HumanCDName[0].Length - t - 1]	    = HumanCDDay[HumanIndex][HumanCDName[0].Length - t - 2];
				HumanCDTopChart[HumanIndex][HumanCDName[0].Length - t - 1]	= HumanCDTopChart[HumanIndex][HumanCDName[0].Length - t - 2];

				int c;
				for (c = 0; c < HumanCDPara[0][0].Length; c++) {
					HumanCDPara[HumanIndex][HumanCDName[0].Length - t - 1][c] = HumanCDPara[HumanIndex][HumanCDName[0].Length - t - 2][c];
				}

			}

			// CD名
			HumanCDName[HumanIndex][0] = NewCDNameTemp;
			// Slot 0 takes the planned theme and parameters, with sales, profit and chart at 0 and
			// the day set to TimeDay + 1.
			HumanCDUriage[HumanIndex][0] = 0;
			HumanCDRieki[HumanIndex][0] = 0;
			HumanCDThemaIndex[HumanIndex][0] = HumanNewCDThemaIndex[HumanIndex];
			HumanCDThemaLevel[HumanIndex][0] = HumanNewCDThemaLevel[HumanIndex];
			HumanCDDay[HumanIndex][0] = TimeDay + 1;
			HumanCDTopChart[HumanIndex][0] = 0;
			int c2;
			for (c2 = 0; c2 < HumanCDPara[0][0].Length; c2++) {
				HumanCDPara[HumanIndex][0][c2] = HumanNewCDPara[HumanIndex][c2];
			}

			// パラメーターその他
			HumanNewCDTime[HumanIndex] = 0;
			HumanNewCDNow[HumanIndex] = 0;
			HumanNewCDMax[HumanIndex] = 0;

			// 販売情報の確保
			if (HumanHanbai[HumanIndex] == -1) {
				// ヒューマンが、販売日を設定していない
				HanbaiIndex = -1;
				// A human with no sales slot claims the first slot whose HanbaiHuman is -1, linked
				// both ways so DelHuman can release it. A human that already has a slot reuses it,
				// and its old sales data is cleared below.
				for (t = 0; t < HanbaiHuman.Length; t++) {
					// 販売に名前が登録されていない場合はそのスロットを使う
					if (HanbaiHuman[t] == -1) {
						HanbaiIndex = t;
						break;
					}
				}
				HumanHanbai[HumanIndex] = HanbaiIndex;
				HanbaiHuman[HanbaiIndex] = HumanIndex;
			} else {
				// すでにこのヒューマンが使っているスロットを再利用する
				HanbaiIndex = HumanHanbai[HumanIndex];
			}
			LogD("给艺人追加灵感");
			// Adds the planned concept points to the resident's running totals for the eight
			// concepts and logs each total before and after.
			for (t = 0; t < 8; t++) {
				string tStr = ConceptName[t] + "\t" + ZyuminConceptAllNow[ZyuminIndex][t];
				ZyuminConceptAllNow[ZyuminIndex][t] += HumanNewCDConcept[HumanIndex][t];
				tStr += ("→\t" + ZyuminConceptAllNow[ZyuminIndex][t]);
				LogD(tStr);
			}

			// 販売データ
			for (t = 0; t < HanbaiWeekly[0].Length; t++) {
				HanbaiWeekly[HanbaiIndex][t] = 0;
				HanbaiChart[HanbaiIndex][t] = 0;
			}

			for (t = 0; t < HanbaiEvent[0].Length; t++) {
				HanbaiEvent[HanbaiIndex][t] = 0;
			}

			// HanbaiTime restarts at 1, and HanbaiProject takes KaishaProjectMax after its
			// increment above.
			HanbaiRieki[HanbaiIndex] = 0;
			HanbaiTime[HanbaiIndex] = 1;
			HanbaiProject[HanbaiIndex] = KaishaProjectMax;
			HanbaiNinkiMax[HanbaiIndex] = 0;

			// 人気度の算出
			int tNingot = 0;
			// The popularity peak tNingot is the sum of six parts: theme popularity times 2 plus
			// theme level, expectation times 2, the four CD parameters, the current parameters,
			// titles and trophies.
			int tNingoKiso = 0;
			tNingoKiso += ThemaNinki[HumanCDThemaIndex[HumanIndex][0]] * 2;
			LogD("TKiso0=" + tNingoKiso);
			tNingoKiso += HumanCDThemaLevel[HumanIndex][0];
			tNingot += tNingoKiso;
			LogD("TKiso1=" + tNingoKiso);

			// 期待か
			int tNingoKitai = 0;
			tNingoKitai += (HumanNewCDKitai[HumanIndex] * 2);
			tNingot += tNingoKitai;
			LogD("TKitai=" + tNingoKitai);

			// まず、基礎得点を計算
			int tParaKiso = 0;

			c2 = 0;
			// Each planned parameter is weighted piecewise: below NEWS_SERVICE it counts as is,
			// below 40 it uses slope 2, and from 40 it counts 80 plus three times the excess, so
			// 50 scores 80 + 10 * 3 = 110. The next three blocks repeat this for indices 1 to 3.
			if (HumanNewCDPara[HumanIndex][c2] < NEWS_SERVICE) {
				tParaKiso += HumanNewCDPara[HumanIndex][c2];
			} else if (HumanNewCDPara[HumanIndex][c2] < 40) {
				// 低
				tParaKiso += (NEWS_SERVICE + (HumanNewCDPara[HumanIndex][c2] - NEWS_SERVICE) * 2);
			} else {
				// 高
				tParaKiso += (80 + (HumanNewCDPara[HumanIndex][c2] - 40) * 3);
			}

			c2++;
			if (HumanNewCDPara[HumanIndex][c2] < NEWS_SERVICE) {
				tParaKiso += HumanNewCDPara[HumanIndex][c2];
			} else if (HumanNewCDPara[HumanIndex][c2] < 40) {
				// 低
				tParaKiso += (NEWS_SERVICE + (HumanNewCDPara[HumanIndex][c2] - NEWS_SERVICE) * 2);
			} else {
				// 高
				tParaKiso += (80 + (HumanNewCDPara[HumanIndex][c2] - 40) * 3);
			}

			c2++;
			if (HumanNewCDPara[HumanIndex][c2] < NEWS_SERVICE) {
				tParaKiso += HumanNewCDPara[HumanIndex][c2];
			} else if (HumanNewCDPara[HumanIndex][c2] < 40) {
				// 低
				tParaKiso += (NEWS_SERVICE + (HumanNewCDPara[HumanIndex][c2] - NEWS_SERVICE) * 2);
			} else {
				// 高
				tParaKiso += (80 + (HumanNewCDPara[HumanIndex][c2] - 40) * 3);
			}

			c2++;
			if (HumanNewCDPara[HumanIndex][c2] < NEWS_SERVICE) {
				tParaKiso += HumanNewCDPara[HumanIndex][c2];
			} else if (HumanNewCDPara[HumanIndex][c2] < 40) {
				// 低
				tParaKiso += (NEWS_SERVICE + (HumanNewCDPara[HumanIndex][c2] - NEWS_SERVICE) * 2);
			} else {
				// 高
				tParaKiso += (80 + (HumanNewCDPara[HumanIndex][c2] - 40) * 3);
			}

			tNingot += tParaKiso;
			LogD("TCDPara=" + tParaKiso);

			int tNingoNow = 0;
			t = 0;
			// Sums the six current parameters; below 400 a tenth counts (350 gives 35), and from
			// 400 the score is 100 plus the excess divided by NEWS_SERVICE.
			for (c2 = 0; c2 < 6; c2++) {
				t += CallZyuminParaNow(ZyuminIndex, c2);
			}
			if (t < 400) {
				tNingoNow = t / 10;
			} else {
				tNingoNow = 100 + (t - 400) / NEWS_SERVICE;
			}
			LogD("TNowPara=" + tNingoNow);
			tNingot += tNingoNow;

			int tNingoSyogo = 0;
			t = 0;
			// Titles at level 6 or more are worth 5 each for the first ten and 2 after that, so 12
			// titles give 50 + 4 = 54.
			for (c2 = 0; c2 < SyogoMax; c2++) {
				if (ZyuminSyogoLevel[ZyuminIndex][c2] >= 6) {
					t++;
				}
			}
			if (t < 10) {
				tNingoSyogo = t * 5;
			} else {
				tNingoSyogo = 50 + (t - 10) * 2;
			}
			LogD("TSyogoPara=" + tNingoSyogo);
			tNingot += tNingoSyogo;

			int tNingoToro = 0;
			t = 0;
			// Trophies are worth 10 each for the first eight and 2 after that, so 9 give 102;
			// holding the records at RecordPointIndex[9] and [10] adds fixed bonuses.
			for (c2 = 0; c2 < RecordMax; c2++) {
				if (ZyuminToroRecord[ZyuminIndex][c2] > 0) {
					t++;
				}
			}
			if (t < 8) {
				tNingoToro = t * 10;
			} else {
				tNingoToro = 100 + (t - 8) * 2;
			}
			if (ZyuminToroRecord[ZyuminIndex][RecordPointIndex[9]] > 0) {
				tNingoToro += 10;
			}
			if (ZyuminToroRecord[ZyuminIndex][RecordPointIndex[10]] > 0) {
				tNingoToro += NEWS_SERVICE;
			}
			LogD("TToroPara=" + tNingoToro);
			tNingot += tNingoToro;

			// 人気度最大値
			HanbaiNinkiMax[HanbaiIndex] = tNingot;
			LogD("HanbaiNinkiMax=" + HanbaiNinkiMax[HanbaiIndex]);

			// 販売期間
			int tTime = 50;
			// tTime starts at 50, gains tenure and popularity parts, and is capped at 100.
			LogD("出售期间的基础=" + tTime);

			// 所属期間が長いと加算
			int tPlus = 0;
			t = ZyuminSyozokuMonth[ZyuminIndex];
			// Up to 40 months gives a tenth (35 gives 3), 41 to 80 gives 4 plus the excess divided
			// by NEWS_SERVICE, and beyond 80 gives 10.
			if (t <= 40) {
				tPlus = t / 10;
			} else if (t <= 80) {
				tPlus = 4 + (t - 40) / NEWS_SERVICE;
			} else {
				tPlus = 10;
			}
			LogD("就职期间分=" + tPlus);
			tTime += tPlus;

			// 人気度で加算
			tPlus = 0;
			// Popularity adds up to 30 in proportion to tNingot out of 1000: a peak of 500 adds
			// 15.
			if (tNingot >= 1000) {
				tPlus = 30;
			} else {
				tPlus = tNingot * 30 / 1000;
			}
			LogD("CD人气分=" + tPlus);
			tTime += tPlus;
			if (tTime >= 100) {
				tTime = 100;
			}

			// 販売期間の長さ
			HanbaiLong[HanbaiIndex] = (TimeWeekHanbai * tTime / 10) - 1;
			// With TimeWeekHanbai 7 and tTime 65, HanbaiLong is 455 / 10 - 1 = 44, HanbaiBonus is
			// 44 * 7 / 10 = 30 and HanbaiNinkiLong is 44 - 30 = 14.
			LogD("出售其间=" + HanbaiLong[HanbaiIndex]);

			// ボーナス点
			HanbaiBonus[HanbaiIndex] = HanbaiLong[HanbaiIndex] * 7 / 10;

			// 人気度の下がり開始日
			HanbaiNinkiLong[HanbaiIndex] = HanbaiLong[HanbaiIndex] - 30;
			// A sales length under 30 would make the decline start negative, so it is clamped to
			// 0.
			if (HanbaiNinkiLong[HanbaiIndex] < 0) {
				HanbaiNinkiLong[HanbaiIndex] = 0;
			}
			LogD("HanbaiLong=" + HanbaiLong[HanbaiIndex] + " HanbaiBonus=" + HanbaiBonus[HanbaiIndex] + " HanbaiNinkiLong" + HanbaiNinkiLong[HanbaiIndex]);

		}


		/// <summary>
		///  順位発表を開始する
		/// </summary>
		public static void StartAudition() {


			int t;

			// リセット
			for (t = 0; t < HatoX.Length; t++) {
				HatoX[t] = 0;
				HatoY[t] = 0;
				HatoPowerY[t] = 0;
				HatoTime[t] = 0;
			}

			// 前回の情報
			HumanPlayMode[HumanIndex] = 0;
			// Clears the human's play state and the audition counters; AudiPointMax is rebuilt
			// from the parameter points below.
			HumanPlayNow[HumanIndex] = 0;
			HumanPlayTime[HumanIndex] = 0;

			AudiPointNow = 0;
			AudiPointZenkaiTime = 0;
			AudiPointMax = 0;

			// パラメーター基準値と実際の値の差を順位点に。
			int tKijyun = 0;

			// 属性（合計値）
			int temp = 100;
			// HumanFire levels 1 to 4 scale every parameter by 103, 105, 107 or 110 percent for
			// this audition; any other value keeps 100.
			if (HumanFire[HumanIndex] == 1) {
				temp = 103; // 3%アップ
			} else if (HumanFire[HumanIndex] == 2) {
				temp = 105; //5%
			} else if (HumanFire[HumanIndex] == 3) {
				temp = 107; //7%
			} else if (HumanFire[HumanIndex] == 4) {
				temp = 110; //10%
			}

			int nowGoukei = 0;
			for (t = 0; t < 6; t++) {
				// Each scaled parameter is divided by 100 before summing, so fractions are lost
				// per term. The sum earns up to 7 points: 300 against a RecordGokakuPara of 400
				// gives 2100 / 400 = 5.
				nowGoukei += CallZyuminParaNow(HumanZyumin[HumanIndex], t) * temp / 100;
			}
			tKijyun = 0;
			if (nowGoukei >= RecordGokakuPara[RecordIndex]) {
				tKijyun = 7;
			} else {
				tKijyun = (nowGoukei * 7) / RecordGokakuPara[RecordIndex];
			}
			AudiPointMax += tKijyun;
			LogD("属性分=" + nowGoukei + " 合格最低属性=" + RecordGokakuPara[RecordIndex] + " = " + tKijyun);

			// 最低属性値
			int nowMin = 999;
			// The weakest scaled parameter (search starts at 999) earns min * 4 / RecordGokakuMin,
			// with no cap, unlike the sum part.
			for (t = 0; t < 6; t++) {
				if (nowMin > CallZyuminParaNow(HumanZyumin[HumanIndex], t) * temp / 100) {
					nowMin = CallZyuminParaNow(HumanZyumin[HumanIndex], t) * temp / 100;
				}
			}
			tKijyun = (nowMin * 4) / RecordGokakuMin[RecordIndex];
			AudiPointMax += tKijyun;
			LogD("最低能力=" + nowMin + " 合格最低能力标准=" + RecordGokakuMin[RecordIndex] + " = " + tKijyun);

			// トロ
			t = 0;
			for (int c = 0; c < RecordMax; c++) {
				if (ZyuminToroRecord[HumanZyumin[HumanIndex]][c] > 0) {
					t++;
				}
			}
			LogD("奖杯获得数" + t);

			// Remaps AudiPointMax through the NEWS_ thresholds; only the first matching branch
			// applies, and the result is then raised to at least 4.
			if (AudiPointMax >= NEWS_FAN1) {
				AudiPointMax = NEWS_50MAN;
			} else if (AudiPointMax >= NEWS_100MAN) {
				AudiPointMax = NEWS_RANC5;
			} else if (AudiPointMax >= NEWS_RANC5) {
				AudiPointMax = NEWS_RANC3;
			}
			if (AudiPointMax < 4) {
				AudiPointMax = 4;
			}

			RecordToroHituyo = 0;

			// For RecordPoint levels 5 to 9, a high score becomes 10 and RecordToroHituyo becomes
			// 1 when the trophy count is at or below the level's limit: 0, 1, 4, 3 and 7.
			if (AudiPointMax >= NEWS_RANC3) {
				if ((RecordPoint[RecordIndex] == 5) && (t <= 0)) {
					AudiPointMax = 10;
					RecordToroHituyo = 1;
				}

				if ((RecordPoint[RecordIndex] == 6) && (t <= 1)) {
					AudiPointMax = 10;
					RecordToroHituyo = 1;
				}

				if ((RecordPoint[RecordIndex] == 7) && (t <= 4)) {
					AudiPointMax = 10;
					RecordToroHituyo = 1;
				}

				if ((RecordPoint[RecordIndex] == 8) && (t <= 3)) {
					AudiPointMax = 10;
					RecordToroHituyo = 1;
				}

				if ((RecordPoint[RecordIndex] == 9) && (t <= 7)) {
					AudiPointMax = 10;
					RecordToroHituyo = 1;
				}

			}

			// 時間等をリセット
			FormTime = 0;
			FormX = 0;

			// 1.8秒アップ
			EventGChange(2, 6);

			// コストを計算する
			Calcu(RecordHiyou[RecordIndex] * -1, 6);

			// セリフ
			AddKaiwa("虽然很累，但是想到每天的课程就充满了干劲！！", 0, 1, NEWS_100MAN, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
			// KaiwaNextAction picks what runs after the queued dialogue line.
			KaiwaNextAction = 5;
		}


		/// <summary>
		///  シーンを開始する
		/// </summary>
		public static void StartScene(int TIndex) {
			
			// Resets the scene timers; SceneTimeNow becomes 1 only after the actor reset.
			FormTime = 0;
			SceneTime = 0;
			SceneMode = 0;
			SceneHome = -1;
			SceneCount = 0;
			SceneTimeNow = 0;
			SceneTimeMax = 0;

			// コメント時間
			SceneStringTime = -1;
			SceneStringMode = 0;
			SceneStringMemo = string.Empty;

			// コメントセンタリング
			EventStringCenter = 1;

			//セット
			HumanSceneMax = 0;
			// Clears every actor slot: X and target X at -200, no human or spot (-1), speed 8 and
			// balloons off. The loop length comes from HumanSceneX, so the other actor arrays must
			// be at least as long.
			for (int t = 0; t < HumanSceneX.Length; t++) {
				HumanSceneX[t]=-200;
				HumanSceneY[t]=0;
				HumanScenePX[t]=-200;
				HumanScenePY[t]=0;
				HumanSceneHuman[t]=-1;
				HumanSceneGraph[t]=0;
				HumanSceneMode[t]=0;
				HumanSceneWalk[t]=0;
				HumanSceneTime[t]=0;
				HumanSceneSpeed[t]=8;
				HumanSceneSpot[t]=-1;

				// ふきだし
				HumanSceneFukiIndex[t]=0;
				HumanSceneFukiTime[t]=0;
				HumanSceneFukiMode[t]=0;
				HumanSceneFukiPlus[t]=0;
				HumanSceneFukiY[t]=0;
			}

			FormPageNow=0;

			// The scene index is set after the reset so it is not cleared, and ModeForm 62 hands
			// control to the scene.
			SceneMode=TIndex;
			SceneTimeNow=1;

			// 画像切替用の
			SceneGraph=3;
			EventGChange(2, SceneGraph);

			// モードを変更する
			ModeForm = 62;
		}


		/// <summary>
		///  次の地点へ進める
		/// </summary>
		/// <param name="t">人のインデックス</param>
		public void NextPoint(int t) {
			// A human standing on its goal point stops once its Manhattan distance to the target
			// is within HumanWidthDistan; meet modes 1 and 2 are cleared, and a Syurui 2 human
			// moves on from point 100 to 101.
			int tGoal = HumanGoalPoint[t];

			if (HumanNowPoint[t] == tGoal) {
				// 目的地に到着したか
				if (Distan(HumanX[t], HumanY[t], HumanPX[t], HumanPY[t]) <= HumanWidthDistan) {
					if ((HumanMeetMode[t] == 1) || (HumanMeetMode[t] == 2)) {
						HumanMeetMode[t] = 0;
					}
					HumanStop[t] = 1;
					if ((HumanNowPoint[t] == 100) && (HumanSyurui[t] == 2)) {
						HumanNowPoint[t] = 101;
					}
				}
			} else if (KaishaOffice == 0) {
				// 巡回
				if (HumanNowPoint[t] == 0) {
					// With KaishaOffice 0, a human not at its goal patrols the points 0, 1, 2, 3
					// and then 0 again.
					HumanNowPoint[t] = 1;
				} else if (HumanNowPoint[t] == 1) {
					HumanNowPoint[t] = 2;
				} else if (HumanNowPoint[t] == 2) {
					HumanNowPoint[t] = 3;
				} else if (HumanNowPoint[t] == 3) {
					HumanNowPoint[t] = 0;
				} else if (HumanNowPoint[t] == 100) {
					// From point 100 the human goes to 66 unless its goal is one of the listed
					// points.
					if (!((tGoal == 5) || (tGoal == 6) || (tGoal == 7) || (tGoal == 8) || (tGoal == NEWS_RANC3) || (tGoal == NEWS_RANC5) || (tGoal == 101))) {
						HumanNowPoint[t] = 66;
					}
				}
			}

			// Mode 1 sets only the target, so the human walks there instead of jumping.
			NextTarget(HumanNowPoint[t], t, 1);
		}

		/// <summary>
		/// Returns slot TPoint of a five-slot result for animation TMode at frame TTime: slot 0 is
		/// a movement ratio, slot 2 a pose, slot 3 a table offset and slot 4 becomes 1 at the end.
		/// Unset slots and unknown modes give 0.
		/// </summary>
		public static int ActionPlay(int TMode, int TTime, int TPoint) {
			int[] tPoint = new int[5];
			int t;

			// モード別
			if (TMode == 0) {
				// シグを褒める
				tPoint[4] = 1;

			}

			if (TMode == 1) {
				// イエイイエイ
				if (TTime < 40) {
					// シグを褒める
					if (((TTime / 10) % 2) == 0) {
						tPoint[2] = NEWS_SIGNKAI;
					} else {
						tPoint[2] = NEWS_ENCORE;
					}

				} else if (TTime <= 44) {
					// 手を振る
					tPoint[2] = 28;

				} else if (TTime <= 52) {
					// イエイイエイ
					tPoint[2] = NEWS_ENCORE;
				} else if (TTime <= FALL_TIME) {
					// エール
					tPoint[2] = NEWS_KUTIPAKU;
				} else if (TTime <= 64) {
					// 普通
					tPoint[2] = NEWS_TROPHY5;
				} else if (TTime <= 71) {
					// 普通
					tPoint[2] = 6;
				} else if (TTime <= 74) {
					// 普通
					tPoint[2] = 9;
				} else if (TTime <= 77) {
					// 普通
					tPoint[2] = 0;
				} else if (TTime <= 80) {
					// シグ
					tPoint[2] = 3;
				}

				// 移動の割合
				t = 0;
				// The ratio rises as TTime / 2 over the first 40 frames (0 to 19), then falls from
				// NEWS_SERVICE by half the frames past 40; from frame 80 it is 0 and the animation
				// ends.
				if (TTime < 40) {
					// 往路
					t = TTime / 2;
				} else if (TTime < 80) {
					// 復路
					t = NEWS_SERVICE - (TTime - 40) / 2;
				}
				tPoint[0] = t;

				if (TTime >= 80) {
					tPoint[4] = 1;
				}
			}

			if (TMode == 2) {
				// Mode 2 cycles four poses every 10 frames and ends at frame 40.
				if (((TTime / 10) % 4) == 0) {
					// イエイ
					tPoint[2] = NEWS_SIGNKAI;
				} else if (((TTime / 10) % 4) == 1) {
					// イエイ２
					tPoint[2] = NEWS_ENCORE;
				} else if (((TTime / 10) % 4) == 2) {
					// らんらん
					tPoint[2] = NEWS_RANC5;
				} else if (((TTime / 10) % 4) == 3) {
					// カンペク
					tPoint[2] = NEWS_50MAN;
				}
				if (TTime >= 40) {
					tPoint[4] = 1;
				}
			}

			if (TMode == 3) {
				if (((TTime / 10) % 4) == 0) {
					// 手をふる
					tPoint[2] = 28;
				} else if (((TTime / 10) % 4) == 1) {
					// シグ
					tPoint[2] = NEWS_TROPHY5;
				}

				if (TTime >= NEWS_SERVICE) {
					tPoint[4] = 1;
				}
			}

			if (TMode == 4) {
				// Mode 4 cycles four poses every 4 frames.
				if (((TTime / 4) % 4) == 0) {
					// ガッツ
					tPoint[2] = NEWS_500MAN;
				} else if (((TTime / 4) % 4) == 1) {
					/// 普通１
					tPoint[2] = 3;
				} else if (((TTime / 4) % 4) == 2) {
					// シリアス
					tPoint[2] = NEWS_SERVICE;
				} else if (((TTime / 4) % 4) == 3) {
					// 普通
					tPoint[2] = 3;
				}

				if (TTime >= NEWS_FAN1) {
					tPoint[4] = 1;
				}
			}

			if (TMode == 5) {
				if (((TTime / NEWS_SERVICE) % 2) == 0) {
					// 普通
					tPoint[2] = 3;
				} else if (((TTime / NEWS_SERVICE) % 2) == 1) {
					// 看板
					tPoint[2] = NEWS_SIGNNAGE;
				}

				if (TTime >= 40) {
					tPoint[4] = 1;
				}
			}

			if (TMode == 6) {
				// Slot 3 follows this 24-entry sequence and wraps, so frame 30 reads entry 6,
				// which is 6; frames 95 and 96 are overridden to 2 and 1.
				int[] tX = new int[] { 1, 2, 2, 3, 4, 5, 6, 7, 8, 8, 9, 9, 9, 8, 8, 7, 6, 5, 4, 3, 2, 2, 1, 1 };
				tPoint[3] = tX[TTime % tX.Length];

				// 頑張る
				tPoint[2] = NEWS_KUTIPAKU;

				// 重心調整
				if (TTime == 95) {
					tPoint[3] = 2;
				}
				if (TTime == 96) {
					tPoint[3] = 1;
				}
				if (TTime >= 96) {
					tPoint[4] = 1;
				}
			}

			if (TMode == 7) {
				// Mode 7 steps every 4 frames through three poses, a held pose, the same three
				// poses and pose 29, and ends at frame 64.
				if ((TTime / 4) == 0) {
					// 一つ目
					tPoint[2] = 6;
				} else if ((TTime / 4) == 1) {
					// ふたつめ
					tPoint[2] = 9;
				} else if ((TTime / 4) == 2) {
					// みっつめ
					tPoint[2] = 0;
				} else if (((TTime / 4) >= 3) && ((TTime / 4) < 8)) {
					// 普通
					tPoint[2] = NEWS_FAN4;
				} else if ((TTime / 4) == 8) {
					// みっつめ
					tPoint[2] = 6;
				} else if ((TTime / 4) == 9) {
					// みっつめ
					tPoint[2] = 9;
				} else if ((TTime / 4) == 10) {
					// みっつめ
					tPoint[2] = 0;
				} else if (((TTime / 4) >= NEWS_RANC3) && ((TTime / 4) < NEWS_FAN1)) {
					// 普通
					tPoint[2] = 29;
				}

				if (TTime >= 64) {
					tPoint[4] = 1;
				}
			}

			return tPoint[TPoint];
		}


		/// <summary>
		///  対象が炎上したことを記録する
		/// </summary>
		/// <param name="THumanIndex">対象</param>
		/// <param name="TFireIndex"></param>
		public void CallHumanFireOn(int THumanIndex, int TFireIndex) {

			// 効果音
			if ((HumanFire[THumanIndex] > TFireIndex) && (MainMode == 0) && (MainForm == 0)) {
				// The sound plays only when the new fire index is lower than the stored one and
				// both MainMode and MainForm are 0.
				SoundPlay(1, 9);
			}

			HumanFire[THumanIndex] = (sbyte) TFireIndex;

			// 最近炎上した日
			HumanZenkaiFireDay[THumanIndex] = TimeDay;

			// イベント
			if (HelpTalk[2] == 0) {
				// HelpTalk[2] makes the help event fire only the first time any human is flagged.
				HelpTalk[2] = 1;
				AddEvent(NEWS_100MAN, 2, THumanIndex);
			}
		}


		/// <summary>
		///  対象のリセットを記録する
		/// </summary>
		/// <param name="THumanIndex">対象</param>
		public static void CallHumanFireOff(int THumanIndex) {
			// Level 0 removes the parameter scaling that StartAudition applies for levels 1 to 4.
			HumanFire[THumanIndex] = 0;
		}


		/// <summary>
		///  目的地に強制的に移動する
		/// </summary>
		/// <param name="TPos">場所</param>
		/// <param name="THumanIndex">人のインデックス</param>
		/// <param name="TMode">移動のモード 0）その場所に移動 その他）目的地だけ設定</param>
		public void NextTarget(int TPos, int THumanIndex, int TMode) {
			// Mode 0 jumps the position to the target; other modes set only the target, so
			// NextPoint can measure the distance left.
			if (TMode == 0) {
				HumanX[THumanIndex] = TargetX[TPos];
				HumanY[THumanIndex] = TargetY[TPos];
			}

			HumanPX[THumanIndex] = TargetX[TPos];
			HumanPY[THumanIndex] = TargetY[TPos];
		}


		/// <summary>
		///  前回と今回から角度を出す。
		///  2点間の傾きを出す。実際は、2つの線分のなす角ではない。
		///  -90～270度？それ以上とかになると怪しい。
		/// </summary>
		/// <param name="tx1">指定したポイント1</param>
		/// <param name="ty1"></param>
		/// <param name="tx2">指定したポイント2</param>
		/// <param name="ty2"></param>
		/// <returns></returns>
		public static int Atan2(int tx1, int ty1, int tx2, int ty2) {
			// Returns the direction from point 1 to point 2 in whole degrees, or 0 when the two
			// points are equal. The Y difference is negated, so a target with a smaller Y gives a
			// positive Y component.
			int tA = 0;

			// 今回から前回を引いて、今回の方向を見る。
			int tAX = -tx1 + tx2;
			int tAY = -(-ty1 + ty2);

			if (tAX == 0 && tAY == 0) {
				// ゼロゼロは、0度にしておこう。移動しない
			} else {
				// マイナスは、プラスに修正する
				int tAXPlus = tAX;
				int tAYPlus = tAY;

				// プラスなら、そのまま
				if (tAXPlus < 0) {
					// マイナスなら、反転
					tAXPlus = -tAXPlus;
				}

				if (tAYPlus < 0) {
					tAYPlus = -tAYPlus;
				}

				// Scales the vector so its larger absolute component equals NEWS_500MAN, which
				// keeps both table indices between 0 and NEWS_500MAN at any distance.
				if (tAXPlus >= tAYPlus) {
					tAX = tAX * NEWS_500MAN / tAXPlus;
					tAY = tAY * NEWS_500MAN / tAXPlus;
				} else {
					tAX = tAX * NEWS_500MAN / tAYPlus;
					tAY = tAY * NEWS_500MAN / tAYPlus;
				}

				// atantbl is read as [y][x] with absolute values, in units of 4096 per full turn
				// converted by * 360 / 4096; the four branches mirror that first-quadrant angle
				// into the other quadrants.
				if ((tAX >= 0) && (tAY >= 0)) {
					// 0°～90°
					tA = (atantbl[tAY][tAX] * 360 / 4096);
				} else if ((tAX < 0) && (tAY >= 0)) {
					// 90°～180は
					tA = (-atantbl[tAY][-tAX] * 360 / 4096 + 180);
				} else if ((tAX < 0) && (tAY < 0)) {
					// 180°～-90°
					tA = (atantbl[-tAY][-tAX] * 360 / 4096 + 180);
				} else if ((tAX >= 0) && (tAY < 0)) {
					// -90°～-0°
					tA = (-atantbl[-tAY][tAX] * 360 / 4096 + 360);
				}
			}
			tA = tA % 360;
			return tA;

		}

		/// <summary>
		///  2点の距離を出す。
		/// </summary>
		/// <param name="tx1">ポイント1</param>
		/// <param name="ty1"></param>
		/// <param name="tx2">ポイント2</param>
		/// <param name="ty2"></param>
		/// <returns></returns>
		public static int Distan(int tx1, int ty1, int tx2, int ty2) {
			// Returns the Manhattan distance |dx| + |dy|: (0,0) to (3,4) gives 7. The Y sign flip
			// does not change the result.
			int tStep = 0;

			// 今回から前回を引いて、今回の方向を見る。
			int tDX = -tx1 + tx2;
			int tDY = -(-ty1 + ty2);

			if (tDX == 0 && tDY == 0) {
			} else {
				// マイナスは、プラスに修正する
				int tDXPlus = tDX;
				int tDYPlus = tDY;

				// プラスなら、そのまま
				if (tDXPlus < 0) {
					// マイナスなら、反転
					tDXPlus = -tDXPlus;
				}

				if (tDYPlus < 0) {
					tDYPlus = -tDYPlus;
				}
				tStep = tDXPlus + tDYPlus;
			}
			return tStep;

		}


		/// <summary>
		///  人の削除
		/// </summary>
		/// <param name="THuman">人のインデックス</param>
		public static void DelHuman(int THuman) {

			// グループもリセット
			UnitFlag = 1;
			// The retirement entry and the clearing of the unit row at ArtistIndex happen before
			// the enabled check, so they take place even for a slot that is already free.
			ZyuminRetirement[ZyuminRetirementMax] = HumanZyumin[THuman];
			ZyuminRetirementMax++;
			for (int c = 0; c < UnitZyumin[ArtistIndex].Length; c++) {
				UnitZyumin[ArtistIndex][c] = -1;
			}

			if (HumanEnabled[THuman] > 0) {
				// The one-time event and the message read ZyuminIndex, not THuman's resident, so
				// callers set ZyuminIndex first.
				if (HelpTalk[7] == 0) {
					// 辞めたら一度だけ
					HelpTalk[7] = 1;
					AddEvent(NEWS_100MAN, 7, ZyuminIndex);
				}
				AddMessage(ZyuminName[ZyuminIndex] + "退职", ZyuminGraph[ZyuminIndex]);

				// りゅうみんから逃がして
				ZyuminEnabled[HumanZyumin[THuman]] = 5;

				// アイドルから抜く
				for (int c = 0; c < ArtistHuman.Length; c++) {
					if (THuman == ArtistHuman[c]) {
						ArtistHuman[c] = -1;
					}
				}

				// 販売からいなくなる
				if (HumanHanbai[THuman] >= 0) {
					// Breaks the two-way sales link made in StartNewCD so the slot can be claimed
					// again.
					HanbaiHuman[HumanHanbai[THuman]] = -1;
					HumanHanbai[THuman] = -1;
				}

				// 送り出し
				HumanEnabled[THuman] = 0;
				// Frees the human slot for AddHuman, stops CD planning and disables the linked
				// drawing object; ObjecRefresh requests a redraw.
				HumanZyumin[THuman] = -1;
				HumanNewCDTime[THuman] = 0;
				HumanNewCDNow[THuman] = 0;
				HumanNewCDMax[THuman] = 0;

				// オブジェクの方
				ObjecEnabled[HumanObjec[THuman]] = 0;
				ObjecFukidasiTime[HumanObjec[THuman]] = 0;
				ObjecFukidasiMode[HumanObjec[THuman]] = 0;

				ObjecRefresh = 1;
			}

		}


		/// <summary>
		///  人の追加
		/// </summary>
		/// <param name="TZyumin"></param>
		/// <param name="TSyurui">0）フロア壁に向いている 1)横向き左向き 2）横向き右向き</param>
		/// <returns>追加した人のインデックス</returns>
		public static int AddHuman(int TZyumin, int TSyurui) {
			// Claims the first free drawing object and the first free human slot and builds the
			// human only when both exist; otherwise it returns -1. HumanIndex stays set for the
			// caller.
			int tIndex = -1;

			// 描画ゴミ箱
			ObjecIndex = -1;
			for (int t = 0; t < ObjecEnabled.Length; t++) {
				if (ObjecEnabled[t] == 0) {
					ObjecIndex = t;
					break;
				}
			}

			// ヒューマン
			HumanIndex = -1;
			for (int t = 0; t < HumanTime.Length; t++) {
				if (HumanEnabled[t] == 0) {
					HumanIndex = t;
					break;
				}
			}

			if ((ObjecIndex >= 0) && (HumanIndex >= 0)) {
				if (HelpTalk[NEWS_100MAN] == 1) {
					HelpTalk[NEWS_100MAN] = 0;
				}

				// 読み込みからの開放
				HumanEnabled[HumanIndex] = 1;
				// Links the resident and the slot both ways, sets tenure to 1 month and clears the
				// title levels that StartNewCD counts.
				ZyuminEnabled[TZyumin] = 3;

				// 対象人間
				ZyuminHuman[TZyumin] = (sbyte) HumanIndex;
				ZyuminSyozokuMonth[TZyumin] = 1;

				for (int t = 0; t < ZyuminSyogoLevel[TZyumin].Length; t++) {
					ZyuminSyogoLevel[TZyumin][t] = 0;
				}


				// 諸々の枠
				HumanZyumin[HumanIndex] = (sbyte) TZyumin;
				HumanSyurui[HumanIndex] = TSyurui;
				HumanStop[HumanIndex] = 0;

				// 最近のレコード発売
				HumanRecord[HumanIndex] = -1;

				// 最新の営業
				HumanZenkaiLive[HumanIndex] = 0;
				// 前回の年売り上げ
				HumanYearUriage[HumanIndex] = 0;

				// ダミーのデータ取得用
				HumanDataYoyaku[HumanIndex] = 0;
				// Clears every per-human record so nothing from the slot's previous occupant
				// remains.
				HumanCDMax[HumanIndex] = 0;

				// 最近炎上した日
				HumanZenkaiFireDay[HumanIndex] = TimeDay;

				// 営業記録
				for (int t = 0; t < HumanEigyoMax[0].Length; t++) {
					HumanEigyoMax[HumanIndex][t] = 0;
				}

				for (int t = 0; t < HumanEigyoNew[0].Length; t++) {
					HumanEigyoNew[HumanIndex][t] = 0;
				}

				// パラメーター
				for (int t = 0; t < HumanPara[0].Length; t++) {
					HumanPara[HumanIndex][t] = 0;
				}

				// CD製造を行うメンバー
				for (int t = 0; t < HumanNewCDZyumin[0].Length; t++) {
					HumanNewCDZyumin[HumanIndex][t] = 0;
				}

				for (int t = 0; t < HumanEigyoWait[0].Length; t++) {
					HumanEigyoWait[HumanIndex][t] = 0;
				}

				// CDの記録
				for (int t = 0; t < HumanCDName[0].Length; t++) {
					HumanCDName[HumanIndex][t] = string.Empty;
					HumanCDUriage[HumanIndex][t] = 0;
					HumanCDRieki[HumanIndex][t] = 0;
					HumanCDThemaIndex[HumanIndex][t] = 0;
					HumanCDThemaLevel[HumanIndex][t] = 0;
					HumanCDDay[HumanIndex][t] = 0;
					HumanCDTopChart[HumanIndex][t] = 0;
					for (int t2 = 0; t2 < HumanCDPara[0][0].Length; t2++) {
						HumanCDPara[HumanIndex][t][t2] = 0;
					}
				}

				// 最大でこん位居いた日
				for (int t = 0; t < HumanLiveMax[HumanIndex].Length; t++) {
					HumanLiveMax[HumanIndex][t] = 0;
				}

				// コンセプトを獲得
				for (int t = 0; t < HumanNewCDConcept[HumanIndex].Length; t++) {
					HumanNewCDConcept[HumanIndex][t] = 0;
				}

				// 最新のどのお題が使われているか
				for (int t = 0; t < HumanNewCDZenkaiThema[0].Length; t++) {
					HumanNewCDZenkaiThema[HumanIndex][t] = -1;
				}

				// 固定ファン
				for (int t = 0; t < 8; t++) {
					// Adds the 4 by 2 block of ZyuminNinki[ZyuminIndex], in [t % 4][t / 4] order,
					// onto HumanKakoNinki; the total is added to, not reset.
					HumanKakoNinki[HumanIndex] += ZyuminNinki[ZyuminIndex][t % 4][t / 4];
				}

				// 企画中の値をリセット
				HumanHanbai[HumanIndex] = -1;
				HumanNewCDTime[HumanIndex] = 0;
				HumanNewCDNow[HumanIndex] = 0;
				HumanNewCDMax[HumanIndex] = 0;
				HumanNewCDKitai[HumanIndex] = 0;
				HumanNewCDThemaIndex[HumanIndex] = 0;
				HumanNewCDThemaLevel[HumanIndex] = 0;

				// 気力初期値
				HumanKiryokuMax[HumanIndex] = ZyuminParaNow[HumanZyumin[HumanIndex]][7];
				// Stamina max is resident parameter 7 plus 40 for each goods item with
				// GoodsEnabled 4 and GoodsKouka 1; stamina starts at half, so 60 plus one item
				// gives 100 and 50.
				for (int t = 0; t < GoodsMax; t++) {
					if ((GoodsEnabled[t] == 4) && (GoodsKouka[t] == 1)) {
						// グッズ装備者
						HumanKiryokuMax[HumanIndex] += 40;
					}
				}

				HumanKiryokuNow[HumanIndex] = (HumanKiryokuMax[HumanIndex] / 2);
				HumanYarukiNow[HumanIndex] = 40;

				// 無理させ度
				HumanMuzukasiMax[HumanIndex] = 0;

				// 対象オブジェ
				HumanObjec[HumanIndex] = (short) ObjecIndex;
				// Links the human and the object both ways and puts the position and target at
				// -500, -500, so the human does not move until it gets a target.
				ObjecHuman[ObjecIndex] = (short) HumanIndex;
				HumanX[HumanIndex] = -500;
				HumanY[HumanIndex] = -500;
				HumanPX[HumanIndex] = HumanX[HumanIndex];
				HumanPY[HumanIndex] = HumanY[HumanIndex];

				ObjecX[ObjecIndex] = -30;
				ObjecWX[ObjecIndex] = NEWS_SERVICE;
				ObjecWY[ObjecIndex] = 30;

				// 得点等の集計を一度見て
				for (int t=0;t<HumanAverageX[HumanIndex].Length;t++) {
					HumanAverageX[HumanIndex][t] = 0;
					HumanAverageY[HumanIndex][t] = 0;
				}
				ObjecVisible[ObjecIndex] = 1;
				ObjecEnabled[ObjecIndex] = 1;
				ObjecSY[ObjecIndex] = 28;
				ObjecSyurui[ObjecIndex] = 0;
				ObjecRefresh = 1;

				// 総数を更新
				if ((ObjecIndex + 1) > ObjecMax) {
					// ObjecMax and HumanMax stay one past the highest slot used, so loops bounded
					// by them reach the new entries.
					ObjecMax = ObjecIndex + 1;
				}
				tIndex = HumanIndex;

				if ((HumanIndex + 1) > HumanMax) {
					HumanMax = HumanIndex + 1;
				}
			}

			// グループそのものに取り込む
			for (int t = 0; t < UnitZyumin[HumanIndex].Length; t++) {
				// Clears the unit row at HumanIndex and names it from ZyuminName[ZyuminIndex];
				// this runs outside the slot check above.
				UnitZyumin[HumanIndex][t] = -1;
			}

			UnitName[HumanIndex] = ZyuminName[ZyuminIndex] + "全明星";

			return tIndex;
		}

		/// <summary>
		/// Returns the first artist index below ArtistMax whose ArtistHuman entry is THuman, or -1
		/// if there is none.
		/// </summary>
		public static int HumanArtist(int THuman) {
			int ret = -1;
			for(int t = 0; t < ArtistMax; t++ ) {
				if( ArtistHuman[t] == THuman ) {
					ret = t;
					break;
				}
			}
			return ret;
		}


	}
}
