using bririlin.unity.ui;
using bririlin.unity.surface;
using java.lang;
using GameView = global::surface.GameView;

namespace form
{
	// SubForm の画面のうち他の _drawN が描かないもの（_draw6：25～36・79・81、_draw7：37～45・59・77・80）と、
	// 呼ばれているのにどこにも書かれていなかった処理
	public partial class SubForm
	{
		// ボタン（押している間は 1 ドット下げる）
		private void ButtonDraw(Graphics g, int x, int y, int w, int h, bool push)
		{
			g.DrawScaledImage(imgButton, x, y + (push ? 1 : 0), w, h, 0, 0, imgButton.GetWidth(), imgButton.GetHeight());
		}

		// 種類つきのタッチ値（上位 16 ビットが種類、下位が値）
		private static int Tv(int type, int value)
		{
			return (type & unchecked((int)0xffff0000)) | value;
		}

		// ライブが終わったら演出サービスを全部外す
		private void ServiceReset()
		{
			for (int i = 0; i < ZyuminService[ArtistIndex].Length; i++) ZyuminService[ArtistIndex][i] = 1;
		}

		// ライブの選曲画面のカーソルを今の曲（名前 name）に合わせる
		private void SelectMusic(int THuman, string name)
		{
			for (int n = 0; n < HumanCDName[THuman].Length; n++)
			{
				if (HumanCDDay[THuman][n] > 0 && HumanCDName[THuman][n] == name)
				{
					FormX = n / 6;
					StatusY = n % 6;
					return;
				}
			}
		}

		// アーティスト枠の歌手のステージ能力（歌唱・表现・舞蹈・魅力）の合計
		private int ArtistPara(int TArtist)
		{
			int z = HumanZyumin[ArtistHuman[TArtist]], sum = 0;
			for (int i = 0; i < 4; i++) sum += CallZyuminParaNow(z, i);
			return sum;
		}

		// グッズの在庫の上限（レベル 1 で 100 個、レベルごとに 100 個）
		private int GoodsJougen(int TGoods)
		{
			return GoodsLevel[TGoods] * 100;
		}

		// 左右のページ矢印
		private void DrawPageArrow(Graphics g, int y)
		{
			GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, y, apdat_.resCom_.seb[0], 3, 16);
			GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, y, apdat_.resCom_.seb[0], 1, 18);
		}

		// 5 行のスクロールする一覧の枠：箱、選択位置とスクロール位置の同期、スクロールバーのタッチ
		private void DrawScrollBox(Graphics g)
		{
			DrawBox(g, 17, 85, 219, 195);
			if (StatusY != select_ - scrollValue_ || FormY != scrollValue_)
			{
				scrollValue_ = FormY;
				select_ = StatusY + scrollValue_;
			}
			GameView.AddTouch(g, (int)_TOUCH.PARTS_SCROLL, 220, 86, 3, 107, 262144,
				TouchOption.Create(new int[] { ListMax, 5, (int)TOUCH.KOTTEI_BASE }).Flag((int)_TOUCH_OPTION.NO_SROLL));
		}

		// 行の選択色とカーソル
		private void DrawRowCursor(Graphics g, int y, int w)
		{
			g.SetColor(255, 179, 207);
			g.FillRect(24, y - 1, w, 14);
			g.DrawImage(imgMain, 24 + w - 1 + KeyAnimeT / 6 % 2, y + 2, 66, 0, 16, 10);
		}

		// 下のボタン（id 2：決定）
		private void DrawCommandButton(Graphics g, string text)
		{
			ButtonDraw(g, 68, 200, 104, 24, ButtonFlag);
			g.SetColor(60, 100, 200);
			g.DrawString(text, 120, 206, 2);
			GameView.AddTouch(g, 2, 68, 200, 104, 24);
		}

		// アーティストの資料（FormY 0：能力 1：ファン 2～：演艺道路を 6 件ずつ）。SyogoListMax をここで数える
		private void DrawZyuminData(Graphics g, int z)
		{
			SyogoListMax = 0;
			for (int i = 0; i < SyogoMax; i++)
			{
				if (ZyuminSyogoLevel[z][i] > 0) TList[SyogoListMax++] = i;
			}
			if (FormY == 1)
			{
				DrawNinki(g, 0, z);
				return;
			}
			DrawBox(g, 17, 85, 223, 195);
			DrawHuman(g, 26, 64, ZyuminGraph[z], 3);
			g.SetColor(30, 30, 30);
			g.DrawString(ZyuminName[z], 52, 68);
			g.DrawImage(imgMain, 180, 70, 73, 84, 12, 10);
			DrawYen(g, 208, 70, CallZyuminParaNow(z, 8), 0, 1);
			if (FormY == 0)
			{
				for (int i = 0; i < 6; i++)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(ParaName[i], 30 + 98 * (i % 2), 94 + 18 * (i / 2));
					DrawYen(g, 106 + 98 * (i % 2), 96 + 18 * (i / 2), CallZyuminParaNow(z, i), 0, 1);
				}
				g.SetColor(60, 100, 200);
				g.DrawString("演艺道路", 30, 150);
				g.SetColor(30, 30, 30);
				if (ZyuminSyogoIndex[z] >= 0 && ZyuminSyogoLevel[z][ZyuminSyogoIndex[z]] > 0)
					g.DrawString(SyogoName[ZyuminSyogoIndex[z]][ZyuminSyogoLevel[z][ZyuminSyogoIndex[z]] - 1], 212, 150, 4);
				g.SetColor(60, 100, 200);
				g.DrawString("CD总销量", 30, 168);
				g.SetColor(30, 30, 30);
				g.DrawString(Unit(ZyuminCDAllHanbai[z]) + "枚", 212, 168, 4);
				return;
			}
			for (int i = 0; i < 6; i++)
			{
				int n = (FormY - 2) * 6 + i;
				if (n >= SyogoListMax) break;
				int s = TList[n], lv = ZyuminSyogoLevel[z][s];
				g.SetColor(30, 30, 30);
				g.DrawString(SyogoName[s][lv - 1], 30, 92 + 16 * i);
				for (int k = 0; k < 6; k++) g.DrawImage(imgMain, 140 + 12 * k, 93 + 16 * i, k < lv ? 192 : 180, 76, 11, 12);
			}
		}

		private void _draw6(Graphics g)
		{
			// 25. 事件
			if (ModeForm == 25)
			{
				DrawWindow(g, 200, 196, 4, "事件");
				DrawEvent(g, 30, 46, EventGraphic);
				g.SetClip(0, 0, 240, 240);
				DrawBox(g, 26, 130, 214, 196);
				int n = EventTextTime * 2;
				g.SetColor(30, 30, 30);
				for (int i = 0; i < 3; i++)
				{
					string s = KaiwaLine[KaiwaPage * 3 + i];
					int l = StringEx.Length(s);
					if (n < l) s = StringEx.SubstringJ(s, 0, n);
					n = n > l ? n - l : 0;
					if (EventStringCenter != 0) g.DrawString(s, 120, 138 + 16 * i, 2);
					else g.DrawString(s, 34, 138 + 16 * i);
				}
				if (KaiwaPage >= (KaiwaMax - 1) / 3 && EventYesNo >= 0)
				{
					for (int i = 0; i < 2; i++)
					{
						g.SetColor(EventYesNo == i ? 255 : 216, EventYesNo == i ? 179 : 216, EventYesNo == i ? 207 : 255);
						g.FillRect(50 + 80 * i, 200, 60, 16);
						g.SetColor(30, 30, 30);
						g.DrawString(i == 0 ? "是" : "否", 80 + 80 * i, 202, 2);
						GameView.AddTouch(g, 3, 50 + 80 * i, 200, 60, 16, 0xe0000 | i);
					}
				}
				else
				{
					if (EventTextTime >= 17) g.DrawImage(imgMain, 200, 188, 60, 0, 6, 3 * (KeyAnimeT / 8 % 2));
					GameView.AddTouch(2);
				}
			}

			// 26. 粉丝变化
			if (ModeForm == 26)
			{
				DrawWindow(g, 220, 170, 11, ZyuminName[HumanZyumin[HumanIndex]] + "的粉丝变化");
				DrawNinki(g, 1, HumanZyumin[HumanIndex]);
				GameView.AddTouch(2);
			}

			// 27. 唱片公司
			if (ModeForm == 27)
			{
				int r = List[StatusX];
				DrawWindow(g, 220, 170, 11, "唱片公司" + (StatusX + 1) + "/" + ListMax);
				if (ListMax >= 2) DrawPageArrow(g, 53);
				DrawBox(g, 17, 85, 223, 195);
				g.SetColor(30, 30, 30);
				g.DrawString(RecordName[r], 120, 68, 2);
				g.DrawImage(imgIrai, 30, 96, 20 * (RecordSenmuG[r] % 12), 28 * (RecordSenmuG[r] / 12), 20, 28);
				for (int k = 0; k < RecordStar[r] && k < 6; k++) g.DrawImage(imgMain, 140 + 12 * k, 92, 192, 76, 11, 12);
				g.SetColor(60, 100, 200);
				g.DrawString("签约金", 62, 110);
				g.DrawString("难度", 62, 128);
				g.DrawString("人气", 62, 146);
				g.SetColor(30, 30, 30);
				g.DrawString(Unit(RecordHiyou[r]) + "万元", 212, 110, 4);
				DrawYen(g, 212, 130, RecordMuzukasi[r], 0, 1);
				DrawYen(g, 212, 148, RecordNinki[r], 0, 1);
				g.DrawString(RecordMemo[r], 120, 168, 2);
				if (HumanRecord[HumanIndex] == r)
				{
					g.SetColor(255, 30, 30);
					g.DrawString("签约中", 120, 206, 2);
				}
				else DrawCommandButton(g, "参加试镜");
			}

			// 28. 演艺道路
			if (ModeForm == 28)
			{
				DrawWindow(g, 220, 170, 11, ZyuminName[ZyuminIndex] + "的演艺道路");
				DrawScrollBox(g);
				g.SetColor(60, 100, 200);
				g.DrawString("道路", 28, 70);
				g.DrawString("等级", 200, 70, 4);
				DrawRowCursor(g, 94 + 20 * StatusY, 189);
				for (int i = 0; i < 5; i++)
				{
					if (FormY + i >= ListMax) break;
					int s = List[FormY + i], lv = ZyuminSyogoLevel[ZyuminIndex][s];
					g.SetColor(30, 30, 30);
					if (ZyuminSyogoIndex[ZyuminIndex] == s) g.SetColor(255, 30, 30);
					g.DrawString(SyogoName[s][5], 28, 94 + 20 * i);
					for (int k = 0; k < 6; k++) g.DrawImage(imgMain, 130 + 12 * k, 95 + 20 * i, k < lv ? 192 : 180, 76, 11, 12);
					GameView.AddTouch(g, 11, 24, 93 + 20 * i, 189, 18, (int)TOUCH.KOTTEI_BASE | (scrollValue_ + i), TouchOption.Create(16).Margin(20, 20, 0, 0));
				}
				if (FormY + StatusY < ListMax)
				{
					int s = List[FormY + StatusY], lv = ZyuminSyogoLevel[ZyuminIndex][s];
					g.SetColor(30, 30, 30);
					g.DrawString(lv > 0 ? "Lv." + lv + "「" + SyogoName[s][lv - 1] + "」" : "从Lv.1「" + SyogoName[s][0] + "」开始", 120, 198, 2);
				}
			}

			// 29. 灵感
			if (ModeForm == 29)
			{
				DrawWindow(g, 200, 110, 0, "灵感");
				DrawBox(g, 26, 90, 213, 148);
				DrawHuman(g, 36, 100, ZyuminGraph[ZyuminIndex], FormTime / 8 % 2 == 0 ? 22 : 3);
				g.SetColor(30, 30, 30);
				g.DrawString(ZyuminName[ZyuminIndex] + "的灵感", 130, 100, 2);
				g.SetColor(255, 30, 30);
				g.DrawString("+" + ConceptPointUp, 130, 124, 2);
				if (FormTime >= 30)
				{
					FormUnload = 1;
					GameView.AddTouch(2);
				}
			}

			// 30. 演唱会结果
			if (ModeForm == 30)
			{
				DrawWindow(g, 220, 170, 11, LiveName[LiveIndex] + " 结果");
				DrawBox(g, 17, 85, 223, 195);
				string[] label = { "观众", "门票收入", "周边收入", "费用", "合计" };
				string[] value = { LiveInHumanMax + "/" + LiveSyuyoMax[LiveIndex] + "人", Unit(LiveTicketSales) + "万元", Unit(LiveGoodsSales) + "万元",
					Unit(LiveHiyou_) + "万元", Unit(LiveTicketSales + LiveGoodsSales - LiveHiyou_) + "万元" };
				for (int i = 0; i < 5 && FormTime >= 20 * i; i++)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(label[i], 30, 94 + 20 * i);
					g.SetColor(i == 3 ? 230 : 30, 30, 30);
					g.DrawString(value[i], 212, 94 + 20 * i, 4);
				}
				if (FormTime >= 104) GameView.AddTouch(2);
			}

			// 31. 试镜
			if (ModeForm == 31)
			{
				DrawWindow(g, 220, 170, 11, RecordName[RecordIndex] + "的试镜");
				DrawBox(g, 17, 85, 223, 195);
				int now = HumanPlayNow[HumanIndex], t = HumanPlayTime[HumanIndex];
				DrawHuman(g, 56 + ActionPlay(now, t, 0), 142 + ActionPlay(now, t, 1), ZyuminGraph[ZyuminIndex], FormX == 1 ? ActionPlay(now, t, 2) : 3);
				g.DrawImage(imgIrai, 184, 100, 20 * (RecordSenmuG[RecordIndex] % 12), 28 * (RecordSenmuG[RecordIndex] / 12), 20, 28);
				for (int i = 0; i < 13; i++)
				{
					if (i < AudiPointNow) g.SetColor(255, i >= 10 ? 63 : 200, i >= 10 ? 100 : 60);
					else g.SetColor(200, 200, 200);
					g.FillRect(30 + 14 * i, 176, 12, 12);
				}
				if (FormX == 3)
				{
					g.SetColor(AudiPointNow >= 11 ? 255 : 60, 30, AudiPointNow >= 11 ? 30 : 200);
					g.DrawString(AudiPointNow >= 11 ? "合格" : "不合格", 170, 150, 2);
					GameView.AddTouch(2);
				}
			}

			// 32. 专利权通知
			if (ModeForm == 32)
			{
				DrawWindow(g, 220, 170, 11, "专利权通知书");
				DrawBox(g, 17, 85, 223, 195);
				string[] label = { "CD销量", "CD版税", "媒体使用费", "卡拉OK", "合计" };
				string[] value = { Unit(RoyalCDMax) + "枚", Unit(RoyalCDMoney) + "万元", Unit(RoyalMediaVal) + "万元", Unit(RoyalKaraoke) + "万元",
					Unit(RoyalCDMoney + RoyalMediaVal + RoyalKaraoke) + "万元" };
				for (int i = 0; i < 5 && FormTime >= 12 * i; i++)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(label[i], 30, 94 + 20 * i);
					g.SetColor(30, 30, 30);
					g.DrawString(value[i], 212, 94 + 20 * i, 4);
				}
				if (FormTime >= 60)
				{
					FormUnload = 1;
					GameView.AddTouch(2);
				}
			}

			// 33. 演艺道路升级
			if (ModeForm == 33)
			{
				int s = ZyuminSyogoIndex[ZyuminIndex], lv = ZyuminSyogoLevel[ZyuminIndex][s];
				DrawWindow(g, 220, 170, 11, "演艺道路升级");
				DrawBox(g, 17, 85, 223, 195);
				if (FormX == 0)
				{
					for (int c = 0; c < OnpuLevelDegree.Length; c++)
					{
						int r = FormTime * OnpuLevelSpeed[c];
						if (r > OnpuLevelKyori[c]) continue;
						int d = OnpuLevelDegree[c] * 2 / 3 % 240;
						g.DrawImage(imgMain, HumanDexX[0] + 4 + costbl[d] * r / 200, HumanDexY[0] - 10 + sintbl[d] * r / 200, 12 * (c % 4), 115, 12, 14);
					}
				}
				DrawHuman(g, HumanDexX[0], HumanDexY[0], ZyuminGraph[ZyuminIndex], TAnime, 0, TSmile);
				g.SetColor(60, 100, 200);
				g.DrawString(SyogoName[s][5], 120, 70, 2);
				for (int k = 0; k < 6; k++) g.DrawImage(imgMain, 84 + 12 * k, 160, k < lv ? 192 : 180, 76, 11, 12);
				if (FormX >= 1)
				{
					g.SetColor(255, 30, 30);
					g.DrawString("Lv." + lv + "「" + SyogoName[s][lv - 1] + "」", 120, 176, 2);
				}
				if (FormX == 2 && FormTime >= 30) FormUnload = 1; // 最初の決定の後の声援（MainProcess が準備するのは FormX 1 だけ）
				if (FormUnload == 1) GameView.AddTouch(2);
			}

			// 34. 课程更新
			if (ModeForm == 34)
			{
				int n = 0;
				for (int i = 0; i < LessonMax; i++) n += LessonKeiyaku[i];
				DrawWindow(g, 220, 170, 11, "课程更新 " + n + "/" + LessonKeiyakuMax);
				DrawScrollBox(g);
				g.SetColor(60, 100, 200);
				g.DrawString("课程", 48, 70);
				g.DrawString("更新费", 210, 70, 4);
				DrawRowCursor(g, 94 + 20 * StatusY, 189);
				for (int i = 0; i < 5; i++)
				{
					if (FormY + i >= ListMax) break;
					int l = List[FormY + i];
					g.DrawImage(imgCheckBox[LessonKeiyaku[l] == 1 ? 1 : 0], 28, 93 + 20 * i);
					g.SetColor(30, 30, 30);
					g.DrawString(LessonName[l], 48, 94 + 20 * i);
					g.DrawString(Unit(CallLessonKousin(l)) + "万", 210, 94 + 20 * i, 4);
					GameView.AddTouch(g, 11, 24, 93 + 20 * i, 160, 18, (int)TOUCH.KOTTEI_BASE | (scrollValue_ + i), TouchOption.Create(16).Margin(20, 20, 0, 0));
				}
				GameView.AddTouch(g, 18, 186, 93 + 20 * StatusY, apdat_.resCom_.seb[0], 1, 18);
				g.SetColor(159, 189, 255);
				g.FillRect(82, 199, 76, 14);
				g.SetColor(30, 30, 30);
				g.DrawString("确定", 120, 200, 2);
				GameView.AddTouch(g, 4, 82, 197, 76, 18, 22);
			}

			// 35. 音乐通信
			if (ModeForm == 35)
			{
				DrawWindow(g, 220, 190, 4, NewsTitle[EventSuzi] + " " + (_page + 1) + "/" + _pagesNum);
				DrawBox(g, 17, 68, 223, 206);
				if (_pagesNum >= 2) DrawPageArrow(g, 36);
				if (textLay_ != null)
				{
					g.SetClip(20, 72, 200, 130);
					textLay_.Draw(g, 24, 74 - _page * 108);
					g.SetClip(0, 0, 240, 240);
				}
				GameView.AddTouch(2);
			}

			// 36. 继承
			if (ModeForm == 36)
			{
				DrawWindow(g, 220, 170, 11, "继承");
				DrawBox(g, 17, 85, 223, 195);
				for (int i = 0; i < 2; i++)
				{
					if (HumanDexX[i] < 240) DrawHuman(g, HumanDexX[i], HumanDexY[i], ZyuminGraph[HumanDexZyumin[i]], HumanDexAnime[i]);
				}
				g.SetColor(30, 30, 30);
				g.DrawString(ZyuminName[HumanDexZyumin[0]], 70, 70, 2);
				if (FormX == 0) g.DrawString(ZyuminName[HumanDexZyumin[1]], 170, 70, 2);
				else
				{
					g.SetColor(255, 30, 30);
					g.DrawString("演艺道路和粉丝继承了!!", 120, 176, 2);
				}
				if (FormUnload == 1) GameView.AddTouch(2);
			}

			// 79. 演唱会结果（满意度、奖励）
			if (ModeForm == 79)
			{
				DrawWindow(g, 220, 170, 11, LiveName[LiveIndex] + " 结果" + (StatusX + 1) + "/2");
				DrawBox(g, 17, 85, 223, 195);
				if (StatusX == 0)
				{
					nextFlag = false;
					g.SetColor(60, 100, 200);
					g.DrawString("满意度", 30, 96);
					g.DrawString("演奏", 30, 130);
					DrawProcess(g, 100, 100, 100, FormTime < LiveManzoku ? FormTime : LiveManzoku, 100, 1);
					g.SetColor(30, 30, 30);
					DrawYen(g, 212, 132, LiveEnsoMax, 0, 1);
				}
				else
				{
					nextFlag = FormTime2 >= 20;
					int formX = FormX;
					FormX = LiveIndex;	// BonusTextSet は会場を FormX で見る（22 の画面と同じ条件文）
					for (int i = 0; i < LiveBonus[LiveIndex].Length; i++)
					{
						if (LiveBonus[LiveIndex][i] == null || LiveBonus[LiveIndex][i].Length == 0) continue;
						string text = BonusTextSet(g, i, -5);
						if (text.Length > 0)
						{
							TextLayoutSet(159, 112 + 36 * i, 11, 6, 30, 30, 30, text);
							textLay_.Draw(g, 28f, 42f);
						}
						if (LiveBonusClearYear[LiveIndex][i] != 0)
						{
							g.SetColor(255, 30, 30);
							g.DrawString("达成", 212, 92 + 18 * i, 4);
						}
					}
					FormX = formX;
				}
				GameView.AddTouch(2);
			}

			// 81. 奖励
			if (ModeForm == 81)
			{
				// BonusCheck が今回の達成を記録した後：前の控え（BeforeClearYear）との差が新しい達成
				int clear = BonusClearCheck(LiveIndex), news = 0, all = LiveBonusClearYear[LiveIndex].Length;
				for (int i = 0; i < all; i++) if (LiveBonusClearYear[LiveIndex][i] != 0 && BeforeClearYear[i] == 0) news++;
				DrawWindow(g, 220, 130, 11, "奖励");
				DrawBox(g, 17, 85, 223, 165);
				for (int k = 0; k < 2; k++)
				{
					int c = LiveBonusRewardCategory[LiveIndex][k], t = LiveBonusRewardType[LiveIndex][k];
					g.SetColor(60, 100, 200);
					g.DrawString(k == 0 ? "3个达成" : "全部达成", 30, 96 + 24 * k);
					g.SetColor(30, 30, 30);
					if (clear >= (k == 0 ? 3 : all)) g.SetColor(255, 30, 30);
					g.DrawString(c == 0 ? EigyoName[t] : c == 1 ? ThemaName[t] : c == 2 ? GoodsName[t] : "已获得", 212, 96 + 24 * k, 4);
				}
				g.SetColor(30, 30, 30);
				g.DrawString("达成 " + clear + "/" + all + "（新 " + news + "）", 120, 144, 2);
				if (FormTime >= 16) GameView.AddTouch(2);
			}
		}

		private void _draw7(Graphics g)
		{
			// 37. 获奖奖杯
			if (ModeForm == 37)
			{
				int r = List[StatusX];
				DrawWindow(g, 220, 170, 11, "获奖奖杯" + (StatusX + 1) + "/" + ListMax);
				if (ListMax >= 2) DrawPageArrow(g, 53);
				DrawBox(g, 17, 85, 223, 195);
				g.SetColor(30, 30, 30);
				g.DrawString(RecordName[r], 120, 68, 2);
				g.DrawImage(imgToro, 30, 100, 16 * (RecordToroGraph[r] % 6), 16 * (RecordToroGraph[r] / 6), 16, 16);
				g.SetColor(60, 100, 200);
				g.DrawString("获奖次数", 62, 100);
				g.DrawString("奖金", 62, 120);
				g.SetColor(30, 30, 30);
				g.DrawString(RecordZyusyoMax[r] + "次", 212, 100, 4);
				g.DrawString(Unit(RecordSyokin[r]) + "万元", 212, 120, 4);
				g.DrawString(RecordMemo[r], 120, 168, 2);
			}

			// 38. 艺人资料（图鉴・继承）
			if (ModeForm == 38)
			{
				int z = ZyuminList[StatusX];
				DrawWindow(g, 220, 170, 11, (FormPageNow == 1 ? "继承" : "艺人资料") + (StatusX + 1) + "/" + ZyuminListMax);
				if (ZyuminListMax >= 2) DrawPageArrow(g, 53);
				DrawZyuminData(g, z);
				if (FormPageNow == 1) DrawCommandButton(g, "继承");
			}

			// 39. 经营
			if (ModeForm == 39)
			{
				DrawWindow(g, 220, 176, 11, "经营" + (FormX + 1) + "/" + ((ListMax - 1) / 6 + 1));
				if ((ListMax - 1) / 6 + 1 >= 2) DrawPageArrow(g, 50);
				DrawBox(g, 17, 79, 223, 183);
				g.SetColor(60, 100, 200);
				g.DrawString("气力", 150, 64, 4);
				g.DrawString("报酬", 210, 64, 4);
				DrawRowCursor(g, 88 + 16 * StatusY, 189);
				for (int i = 0; i < 6; i++)
				{
					if (FormX * 6 + i >= ListMax) break;
					int e = List[FormX * 6 + i];
					g.SetColor(30, 30, 30);
					if (HumanKiryokuNow[HumanIndex] < EigyoKiryoku[e]) g.SetColor(150, 150, 150);
					g.DrawString(EigyoName[e], 28, 88 + 16 * i);
					g.DrawString(EigyoKiryoku[e] / 10 + "", 150, 88 + 16 * i, 4);
					g.DrawString(Unit(EigyoHousyu[e]) + "万", 210, 88 + 16 * i, 4);
					GameView.AddTouch(g, 11, 24, 87 + 16 * i, 189, 16, (int)TOUCH.KOTTEI_BASE | i, TouchOption.Create(16).Margin(20, 20, 0, 0));
				}
				g.SetColor(60, 100, 200);
				g.DrawString("气力", 30, 188);
				DrawProcess(g, 70, 192, 140, HumanKiryokuNow[HumanIndex], HumanKiryokuMax[HumanIndex], 1);
			}

			// 40. 演艺道路决定
			if (ModeForm == 40)
			{
				int s = ZyuminSyogoIndex[ZyuminIndex], lv = ZyuminSyogoLevel[ZyuminIndex][s];
				DrawWindow(g, 200, 110, 0, "演艺道路");
				DrawBox(g, 26, 90, 213, 148);
				DrawHuman(g, 36, 100, ZyuminGraph[ZyuminIndex], FormTime / 8 % 2 == 0 ? 22 : 3);
				g.SetColor(60, 100, 200);
				g.DrawString(SyogoName[s][5], 136, 98, 2);
				g.SetClip(60, 118, FormTime * 4, 20);
				g.SetColor(30, 30, 30);
				g.DrawString("Lv." + lv + "「" + SyogoName[s][lv - 1] + "」", 136, 122, 2);
				g.SetClip(0, 0, 240, 240);
				if (FormTime >= 40)
				{
					FormUnload = 1;
					GameView.AddTouch(2);
				}
			}

			// 41. 艺人数据
			if (ModeForm == 41)
			{
				int z = HumanZyumin[HumanIndex];
				string[] tab = { "粉丝", "成绩", "作品" };
				DrawWindow(g, 220, 176, 11, ZyuminName[z] + "的数据");
				for (int i = 0; i < 3; i++)
				{
					if (FormY == i) g.SetColor(255, 179, 207);
					else g.SetColor(216, 216, 255);
					g.FillRect(24 + 64 * i, 62, 62, 16);
					g.SetColor(30, 30, 30);
					g.DrawString(tab[i], 55 + 64 * i, 64, 2);
					if (i != FormY) GameView.AddTouch(g, 4, 24 + 64 * i, 62, 62, 16, i < FormY ? 17 : 19);
				}
				if (FormY == 0)
				{
					DrawNinki(g, 0, z);
				}
				else
				{
					DrawBox(g, 17, 85, 223, 195);
					if (FormY == 1)
					{
						string[] label = { "CD总销量", "发售曲数", "年度销量", "所属月数" };
						string[] value = { Unit(ZyuminCDAllHanbai[z]) + "枚", ZyuminCDMax[z] + "曲", Unit(HumanYearUriage[HumanIndex]) + "枚", ZyuminSyozokuMonth[z] + "月" };
						for (int i = 0; i < 4; i++)
						{
							g.SetColor(60, 100, 200);
							g.DrawString(label[i], 30, 96 + 20 * i);
							g.SetColor(30, 30, 30);
							g.DrawString(value[i], 212, 96 + 20 * i, 4);
						}
					}
					else
					{
						for (int i = 0; i < 5; i++)
						{
							if (HumanCDDay[HumanIndex][i] <= 0) break;
							g.SetColor(30, 30, 30);
							g.DrawString(HumanCDName[HumanIndex][i], 30, 94 + 18 * i);
						}
						DrawCommandButton(g, "过去的作品");
					}
				}
			}

			// 43. 新人录用
			if (ModeForm == 43)
			{
				ZyuminIndex = ZyuminList[StatusX];
				DrawWindow(g, 220, 170, 11, "新人艺人录用" + (StatusX + 1) + "/" + ZyuminListMax);
				if (ZyuminListMax >= 2) DrawPageArrow(g, 53);
				DrawBox(g, 17, 85, 223, 195);
				DrawHuman(g, 30, 96, ZyuminGraph[ZyuminIndex], FormTime / 15 % 2 == 0 ? 3 : 22);
				g.SetColor(30, 30, 30);
				g.DrawString(ZyuminName[ZyuminIndex], 120, 68, 2);
				g.DrawString(ZyuminAge[ZyuminIndex] + "岁", 212, 68, 4);
				for (int i = 0; i < 6; i++)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(ParaName[i], 70 + 76 * (i % 2), 94 + 18 * (i / 2));
					DrawYen(g, 136 + 76 * (i % 2), 96 + 18 * (i / 2), CallZyuminParaNow(ZyuminIndex, i), 0, 1);
				}
				DrawCommandButton(g, "录用");
			}

			// 45. 商品
			if (ModeForm == 45)
			{
				if (KaiwaFlag == ModeForm + 100 || KaiwaFlag == ModeForm + 101 || KaiwaFlag == ModeForm)
				{
					AddKaiwa(g, KaiwaFlag == ModeForm + 100 ? "库存已达到上限。|升级库存可以提高储存数，先去增加销售量吧！！"
						: KaiwaFlag == ModeForm + 101 ? "资金不足" : "还没有所属的艺人，无法订购商品。", ModeForm);
					KaiwaFlag = 0;
					return;
				}
				DrawWindow(g, 220, 182, 11, "商品" + (FormX + 1) + "/" + ((ListMax - 1) / 6 + 1));
				if ((ListMax - 1) / 6 + 1 >= 2) DrawPageArrow(g, 47);
				DrawBox(g, 17, 79, 224, 201);
				g.SetColor(60, 100, 200);
				g.DrawString("库存", 168, 64, 4);
				g.DrawString("销售额", 216, 64, 4);
				DrawRowCursor(g, 90 + 18 * StatusY, 174);
				for (int i = 0; i < 6; i++)
				{
					if (FormX * 6 + i >= ListMax) break;
					int k = List[FormX * 6 + i];
					g.DrawScaledImage(imgGoodsGraph, 26, 87 + 18 * i, 16, 16, 40 * (GoodsGraph[k] % 6), 40 * (GoodsGraph[k] / 6), 40, 40);
					g.SetColor(30, 30, 30);
					if (GoodsEnabled[k] != (int)GOODS.SPREAD) g.SetColor(160, 160, 160);
					g.DrawString(GoodsName[k] + " Lv." + GoodsLevel[k], 48, 90 + 18 * i);
					if (GoodsEnabled[k] == (int)GOODS.KENKYU) g.DrawString("可以制作", 216, 90 + 18 * i, 4);
					else
					{
						g.DrawString(GoodsZaiko[k] + "", 168, 90 + 18 * i, 4);
						g.DrawString(GoodsUriage[k][1] + "万", 216, 90 + 18 * i, 4);
					}
					GameView.AddTouch(g, 11, 24, 88 + 18 * i, 192, 18, (int)TOUCH.KOTTEI_BASE | i, TouchOption.Create(16).Margin(20, 20, 0, 0));
				}
				if (FormX * 6 + StatusY < ListMax)
				{
					int k = List[FormX * 6 + StatusY];
					g.SetColor(60, 100, 200);
					g.DrawString(GoodsMemo[k], 120, 204, 2);
					if (GoodsEnabled[k] == (int)GOODS.SPREAD)
					{
						GoodsHatyu[k] = 50;
						if (GoodsZaiko[k] + GoodsHatyu[k] >= GoodsJougen(k)) GoodsHatyu[k] = GoodsJougen(k) - GoodsZaiko[k];
						if (GoodsHatyu[k] < 0) GoodsHatyu[k] = 0;
						ButtonDraw(g, 33, 228, 174, 28, ButtonFlag);
						g.SetColor(60, 100, 200);
						if (GoodsHatyu[k] == 0) g.DrawString(LT("库存已达上限"), 120, 236, 2);
						else g.DrawString(LT("用<0>万元订购<1>个", CallGoodsSeisan(k, GoodsHatyu[k]) + "\t" + GoodsHatyu[k]), 120, 236, 2);
						GameView.AddTouch(g, 2, 53, 228, 135, 22);
					}
				}
			}

			// 59. 支社情报
			if (ModeForm == 59)
			{
				int[] artist = { 1, 2, 2 }, lesson = { 4, 6, 10 };
				DrawWindow(g, 220, 150, 11, "支社情报");
				DrawBox(g, 17, 85, 223, 185);
				g.SetColor(60, 100, 200);
				g.DrawString("艺人", 150, 70, 4);
				g.DrawString("课程", 210, 70, 4);
				for (int i = 0; i < 3; i++)
				{
					if (KaishaOffice == i) DrawRowCursor(g, 96 + 24 * i, 189);
					g.SetColor(30, 30, 30);
					if (KaishaOffice < i) g.SetColor(150, 150, 150);
					g.DrawString("事务所 Lv." + (i + 1), 28, 96 + 24 * i);
					g.DrawString(artist[i] + "人", 150, 96 + 24 * i, 4);
					g.DrawString(lesson[i] + "个", 210, 96 + 24 * i, 4);
				}
				GameView.AddTouch(4, 22, TouchOption.Create(2));
			}

			// 77. 艺人详情（组合登录、升级）
			if (ModeForm == 77)
			{
				if (KaiwaFlag == 1)
				{
					AddKaiwa(g, "已经达到上限Lv。请提升其他成员的等级吧。", ModeForm);
					KaiwaFlag = 0;
					return;
				}
				ZyuminIndex = List[FormX];
				DrawWindow(g, 220, 170, 11, ZyuminName[ZyuminIndex] + (FormX + 1) + "/" + ListMax);
				if (ListMax >= 2) DrawPageArrow(g, 53);
				DrawZyuminData(g, ZyuminIndex);
				DrawCommandButton(g, StatusX == 1 ? "加入组合" : "Lv提升");
			}

			// 80. 周边人气变化
			if (ModeForm == 80)
			{
				int k = List[FormX * 6 + GoodsIndex];
				DrawWindow(g, 220, 170, 11, GoodsName[k] + "的人气变化");
				DrawGoodsNinki(g, 1, k);
				GameView.AddTouch(2);
			}
		}
	}
}
