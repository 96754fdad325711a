/*
 * Sets up the static tables for a new game, records a high score, splits text, picks soft-key
 * labels and writes system save data, all through shared static fields of the partial class.
 * NewGamePara clears the slot arrays to -1 or empty strings. It then turns each tab-separated row
 * from main.AppData into a call to an Add method, adds fixed entries in between, and finally marks
 * a few starting entries through the PointIndex lookup arrays. Each of those lookups comes after
 * the load of its own table. SoftKeyChange reads mode fields and ArtistHuman, and Serialize_sys
 * streams the Kiroku fields in a fixed order.
 */
using java.lang;
using java.util;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/*============================================================*/
		/*ゲーム初期化                                                */
		/*============================================================*/

		public static void  NewGamePara()
		{
			int i;

			PaintMode[1] = 1;
			// A value of -1 marks an empty sales slot.
			for (i = 0; i < HanbaiHuman.Length; i++)
			{
				HanbaiHuman[i] = - 1;
			}
			// A value of -1 marks an empty artist slot, and SoftKeyChange counts only entries of 0
			// or more as filled, so this reset leaves that count at zero.
			for (i = 0; i < ArtistHuman.Length; i++)
			{
				ArtistHuman[i] = - 1;
			}
			// The loop is bounded by KaishaBestHonsu.Length but writes three other arrays, so each
			// of them must be at least that long; KaishaBestHonsu itself is not reset here.
			for (i = 0; i < KaishaBestHonsu.Length; i++)
			{
				KaishaBestCDName[i] = "";
				KaishaBestZyuminName[i] = "";
				KaishaBestProject[i] = - 1;
			}

			// Each service row is split on tabs by StringUtil.Split, not by this class's own Split
			// below. Column 1 is never passed on, columns 2 and 8 go in as strings, and the rest
			// are parsed as ints; a row with fewer than nine fields throws when it is indexed.
			for (i = 0; i < (main.AppData.serviceTexts_).Length; i++)
			{
				string[] temp = bririlin.unity.util.StringUtil.Split(main.AppData.serviceTexts_[i], "\t");
				AddService(JInteger.ParseInt(temp[0]), temp[2], JInteger.ParseInt(temp[3]), JInteger.ParseInt(temp[4]), JInteger.ParseInt(temp[5]), JInteger.ParseInt(temp[6]), JInteger.ParseInt(temp[7]), temp[8]);
			}

			// Resident rows need at least 41 fields, since temp[40] is read. Column 1 is skipped,
			// columns 5, 39 and 40 pass as strings and every other column is parsed as an int.
			for (i = 0; i < (main.AppData.zyuminTexts_).Length; i++)
			{
				string[] temp = bririlin.unity.util.StringUtil.Split(main.AppData.zyuminTexts_[i], "\t");
				AddZyumin(JInteger.ParseInt(temp[0]), JInteger.ParseInt(temp[2]), JInteger.ParseInt(temp[3]), JInteger.ParseInt(temp[4]), temp[5], JInteger.ParseInt(temp[6]), JInteger.ParseInt(temp[7]), JInteger.ParseInt(temp[8]), JInteger.ParseInt(temp[9]), JInteger.ParseInt(temp[10]), JInteger.ParseInt(temp[11]), JInteger.ParseInt(temp[12]), JInteger.ParseInt(temp[13]), JInteger.ParseInt(temp[14]), JInteger.ParseInt(temp[15]), JInteger.ParseInt(temp[16]), JInteger.ParseInt(temp[17]), JInteger.ParseInt(temp[18]), JInteger.ParseInt(temp[19]), JInteger.ParseInt(temp[20]), JInteger.ParseInt(temp[21]), JInteger.ParseInt(temp[22]), JInteger.ParseInt(temp[23]), JInteger.ParseInt(temp[24]), JInteger.ParseInt(temp[25]), JInteger.ParseInt(temp[26]), JInteger.ParseInt(temp[27]), JInteger.ParseInt(temp[28]), JInteger.ParseInt(temp[29]), JInteger.ParseInt(temp[30]), JInteger.ParseInt(temp[31]), JInteger.ParseInt(temp[32]), JInteger.ParseInt(temp[33]), JInteger.ParseInt(temp[34]), JInteger.ParseInt(temp[35]), JInteger.ParseInt(temp[36]), JInteger.ParseInt(temp[37]), JInteger.ParseInt(temp[38]), temp[39], temp[40]);
			}
            // Thirteen fixed candidates are added, each with a name string and an int, after the
            // resident rows.
            AddZyusyoKoho("花丸太郎", 7);
            AddZyusyoKoho("揉上次郎", 22);
            AddZyusyoKoho("夏普鲁寿太郎", 9);
            AddZyusyoKoho("横山野津子", 4);
            AddZyusyoKoho("大田三尾", 43);
            AddZyusyoKoho("山内里惠子", 40);
            AddZyusyoKoho("松山智惠子", 29);
            AddZyusyoKoho("长濑田论", 17);
            AddZyusyoKoho("睡衣北郎", 15);
            AddZyusyoKoho("若芽笛子", 5);
            AddZyusyoKoho("大泉", 0);
            AddZyusyoKoho("雪白炎", 2);
            AddZyusyoKoho("马克伊露J莫克斯", 25);

            // Main title rows use columns 0 to 9 as ints, column 1 included here, and column 10 as
            // a string, so each row needs 11 fields.
            for (i = 0; i < (main.AppData.syogomainTexts_).Length; i++)
			{
				string[] temp = bririlin.unity.util.StringUtil.Split(main.AppData.syogomainTexts_[i], "\t");
				AddSyogo(JInteger.ParseInt(temp[0]), JInteger.ParseInt(temp[1]), JInteger.ParseInt(temp[2]), JInteger.ParseInt(temp[3]), JInteger.ParseInt(temp[4]), JInteger.ParseInt(temp[5]), JInteger.ParseInt(temp[6]), JInteger.ParseInt(temp[7]), JInteger.ParseInt(temp[8]), JInteger.ParseInt(temp[9]), temp[10]);
			}

			// The two-int overload adds fixed pairs, and in every pair the second value is below
			// the first; for example, 14 is paired with each of 0 to 13 and 15 with each of 0 to
			// 14.
			AddSyogo(4, 2);
			AddSyogo(5, 0);
			AddSyogo(5, 2);
			AddSyogo(6, 0);
			AddSyogo(6, 3);
			AddSyogo(7, 3);
			AddSyogo(7, 6);
			AddSyogo(8, 1);
			AddSyogo(8, 2);
			AddSyogo(8, 5);
			AddSyogo(9, 1);
			AddSyogo(9, 3);
			AddSyogo(9, 6);
			AddSyogo(9, 8);
			AddSyogo(10, 3);
			AddSyogo(10, 5);
			AddSyogo(11, 0);
			AddSyogo(11, 1);
			AddSyogo(11, 8);
			AddSyogo(12, 2);
			AddSyogo(12, 4);
			AddSyogo(12, 6);
			AddSyogo(13, 2);
			AddSyogo(13, 5);
			AddSyogo(13, 8);
			AddSyogo(13, 12);
			AddSyogo(14, 0);
			AddSyogo(14, 1);
			AddSyogo(14, 2);
			AddSyogo(14, 3);
			AddSyogo(14, 4);
			AddSyogo(14, 5);
			AddSyogo(14, 6);
			AddSyogo(14, 7);
			AddSyogo(14, 8);
			AddSyogo(14, 9);
			AddSyogo(14, 10);
			AddSyogo(14, 11);
			AddSyogo(14, 12);
			AddSyogo(14, 13);
			AddSyogo(15, 0);
			AddSyogo(15, 1);
			AddSyogo(15, 2);
			AddSyogo(15, 3);
			AddSyogo(15, 4);
			AddSyogo(15, 5);
			AddSyogo(15, 6);
			AddSyogo(15, 7);
			AddSyogo(15, 8);
			AddSyogo(15, 9);
			AddSyogo(15, 10);
			AddSyogo(15, 11);
			AddSyogo(15, 12);
			AddSyogo(15, 13);
			AddSyogo(15, 14);

			// Sub title rows need 19 fields: columns 2, 17 and 18 are strings and the others are
			// ints.
			for (i = 0; i < (main.AppData.syogosubTexts_).Length; i++)
			{
				string[] temp = bririlin.unity.util.StringUtil.Split(main.AppData.syogosubTexts_[i], "\t");
				AddSyogo(JInteger.ParseInt(temp[0]), JInteger.ParseInt(temp[1]), temp[2], JInteger.ParseInt(temp[3]), JInteger.ParseInt(temp[4]), JInteger.ParseInt(temp[5]), JInteger.ParseInt(temp[6]), JInteger.ParseInt(temp[7]), JInteger.ParseInt(temp[8]), JInteger.ParseInt(temp[9]), JInteger.ParseInt(temp[10]), JInteger.ParseInt(temp[11]), JInteger.ParseInt(temp[12]), JInteger.ParseInt(temp[13]), JInteger.ParseInt(temp[14]), JInteger.ParseInt(temp[15]), JInteger.ParseInt(temp[16]), temp[17], temp[18]);
			}

			// Lesson rows need 22 fields, with column 1 skipped and column 2 passed as the only
			// string.
			for (i = 0; i < (main.AppData.lessonTexts_).Length; i++)
			{
				string[] temp = bririlin.unity.util.StringUtil.Split(main.AppData.lessonTexts_[i], "\t");
				AddLesson(JInteger.ParseInt(temp[0]), temp[2], JInteger.ParseInt(temp[3]), JInteger.ParseInt(temp[4]), JInteger.ParseInt(temp[5]), JInteger.ParseInt(temp[6]), JInteger.ParseInt(temp[7]), JInteger.ParseInt(temp[8]), JInteger.ParseInt(temp[9]), JInteger.ParseInt(temp[10]), JInteger.ParseInt(temp[11]), JInteger.ParseInt(temp[12]), JInteger.ParseInt(temp[13]), JInteger.ParseInt(temp[14]), JInteger.ParseInt(temp[15]), JInteger.ParseInt(temp[16]), JInteger.ParseInt(temp[17]), JInteger.ParseInt(temp[18]), JInteger.ParseInt(temp[19]), JInteger.ParseInt(temp[20]), JInteger.ParseInt(temp[21]));
			}
			// These four flags are set only after the lesson rows are loaded, because
			// LessonPointIndex positions 0 to 3 are read here to find the entries to flag.
			LessonKeiyaku[LessonPointIndex[0]] = 1;
			LessonKeiyaku[LessonPointIndex[1]] = 1;
			LessonKeiyaku[LessonPointIndex[2]] = 1;
			LessonKeiyaku[LessonPointIndex[3]] = 1;
            
			// Sales rows need 39 fields: columns 2, 3 and 38 are strings, column 1 is skipped and
			// the rest are ints.
			for (i = 0; i < (main.AppData.eigyoTexts_).Length; i++)
			{
				string[] temp = bririlin.unity.util.StringUtil.Split(main.AppData.eigyoTexts_[i], "\t");
				AddEigyo(JInteger.ParseInt(temp[0]), temp[2], temp[3], JInteger.ParseInt(temp[4]), JInteger.ParseInt(temp[5]), JInteger.ParseInt(temp[6]), JInteger.ParseInt(temp[7]), JInteger.ParseInt(temp[8]), JInteger.ParseInt(temp[9]), JInteger.ParseInt(temp[10]), JInteger.ParseInt(temp[11]), JInteger.ParseInt(temp[12]), JInteger.ParseInt(temp[13]), JInteger.ParseInt(temp[14]), JInteger.ParseInt(temp[15]), JInteger.ParseInt(temp[16]), JInteger.ParseInt(temp[17]), JInteger.ParseInt(temp[18]), JInteger.ParseInt(temp[19]), JInteger.ParseInt(temp[20]), JInteger.ParseInt(temp[21]), JInteger.ParseInt(temp[22]), JInteger.ParseInt(temp[23]), JInteger.ParseInt(temp[24]), JInteger.ParseInt(temp[25]), JInteger.ParseInt(temp[26]), JInteger.ParseInt(temp[27]), JInteger.ParseInt(temp[28]), JInteger.ParseInt(temp[29]), JInteger.ParseInt(temp[30]), JInteger.ParseInt(temp[31]), JInteger.ParseInt(temp[32]), JInteger.ParseInt(temp[33]), JInteger.ParseInt(temp[34]), JInteger.ParseInt(temp[35]), JInteger.ParseInt(temp[36]), JInteger.ParseInt(temp[37]), temp[38]);
			}
            
			// Live rows need 23 fields, with column 1 skipped and columns 2 and 22 passed as
			// strings.
			for (i = 0; i < (main.AppData.liveTexts_).Length; i++)
			{
				string[] temp = bririlin.unity.util.StringUtil.Split(main.AppData.liveTexts_[i], "\t");
				AddLive(JInteger.ParseInt(temp[0]), temp[2], JInteger.ParseInt(temp[3]), JInteger.ParseInt(temp[4]), JInteger.ParseInt(temp[5]), JInteger.ParseInt(temp[6]), JInteger.ParseInt(temp[7]), JInteger.ParseInt(temp[8]), JInteger.ParseInt(temp[9]), JInteger.ParseInt(temp[10]), JInteger.ParseInt(temp[11]), JInteger.ParseInt(temp[12]), JInteger.ParseInt(temp[13]), JInteger.ParseInt(temp[14]), JInteger.ParseInt(temp[15]), JInteger.ParseInt(temp[16]), JInteger.ParseInt(temp[17]), JInteger.ParseInt(temp[18]), JInteger.ParseInt(temp[19]), JInteger.ParseInt(temp[20]), JInteger.ParseInt(temp[21]), temp[22]);
			}

			// Bonus rows need 31 fields. Columns 2 to 6 are strings, and after that every fourth
			// column, 9, 13, 17, 21 and 25, is also a string between groups of three ints.
			for (i = 0; i < (main.AppData.bonusTexts_).Length; i++)
			{
				string[] temp = bririlin.unity.util.StringUtil.Split(main.AppData.bonusTexts_[i], "\t");
				AddBonus(JInteger.ParseInt(temp[0]), temp[2], temp[3], temp[4], temp[5], temp[6], JInteger.ParseInt(temp[7]), JInteger.ParseInt(temp[8]), temp[9], JInteger.ParseInt(temp[10]), JInteger.ParseInt(temp[11]), JInteger.ParseInt(temp[12]), temp[13], JInteger.ParseInt(temp[14]), JInteger.ParseInt(temp[15]), JInteger.ParseInt(temp[16]), temp[17], JInteger.ParseInt(temp[18]), JInteger.ParseInt(temp[19]), JInteger.ParseInt(temp[20]), temp[21], JInteger.ParseInt(temp[22]), JInteger.ParseInt(temp[23]), JInteger.ParseInt(temp[24]), temp[25], JInteger.ParseInt(temp[26]), JInteger.ParseInt(temp[27]), JInteger.ParseInt(temp[28]), JInteger.ParseInt(temp[29]), JInteger.ParseInt(temp[30]));
			}
            
			// Record rows need 18 fields, with column 1 skipped and columns 2 and 17 passed as
			// strings.
			for (i = 0; i < (main.AppData.recordTexts_).Length; i++)
			{
				string[] temp = bririlin.unity.util.StringUtil.Split(main.AppData.recordTexts_[i], "\t");
				AddRecord(JInteger.ParseInt(temp[0]), temp[2], JInteger.ParseInt(temp[3]), JInteger.ParseInt(temp[4]), JInteger.ParseInt(temp[5]), JInteger.ParseInt(temp[6]), JInteger.ParseInt(temp[7]), JInteger.ParseInt(temp[8]), JInteger.ParseInt(temp[9]), JInteger.ParseInt(temp[10]), JInteger.ParseInt(temp[11]), JInteger.ParseInt(temp[12]), JInteger.ParseInt(temp[13]), JInteger.ParseInt(temp[14]), JInteger.ParseInt(temp[15]), JInteger.ParseInt(temp[16]), temp[17]);
			}
            // Five fixed items are added with four ints, a name and a text; the '|' in each text
            // is passed through unchanged.
            AddItem(4, 1, 0, 2000, 30, "名曲唱片", "提升歌手的动力|会有提升的时候");
            AddItem(2, 1, 0, 3000, 30, "小熊喉糖", "混合着蜂蜜成分|声音会变得更加动人");
            AddItem(5, 1, 0, 3000, 30, "灵气种子", "随机给某艺人|产生灵气");
            AddItem(7, 0, 1, 500, 0, "气力种子", "可以给艺人提高最大气力|贵重物品");
            AddItem(6, 0, 1, 500, 0, "气力饮料D2011", "一口气回复旗下艺人的|全部气力");

            // The first argument numbers the recruiting entries 0 to 11 in call order. Entries 0
            // to 5 pass 0 as the sixth argument and entries 6 to 11 pass 1, and within each group
            // the ninth argument rises from entry to entry.
            AddBosyu(0, "三鹰周边", 2, 1, 5, 1, 0, 7, 400, "寻找附近的人才");
            AddBosyu(1, "原宿周边", 2, 1, 5, 2, 0, 13, 1000, "发现对装扮很敏感的年轻人");
            AddBosyu(2, "秋叶原周边", 2, 2, 6, 3, 0, 13, 3000, "发现喜欢计算机的一区人");
            AddBosyu(3, "地方巡回", 2, 3, 6, 4, 0, 9, 30000, "发现隐藏的原石");
            AddBosyu(4, "全国各地", 2, 4, 7, 4, 0, 10, 100000, "经过严格挑选发现的才能");
            AddBosyu(5, "全世界", 2, 5, 7, 5, 0, 10, 500000, "世界上还有很多没有听过的歌声");
            AddBosyu(6, "通过传单招募", 2, 1, 7, 1, 1, 8, 1200, "期待能招募到各类的人才");
            AddBosyu(7, "通过杂志招募", 2, 1, 8, 1, 1, 13, 3000, "在杂志上刊登广告");
            AddBosyu(8, "通过网络招募", 2, 2, 10, 2, 1, 13, 10000, "期待能招募到热情高涨的人才");
            AddBosyu(9, "通过收音机招募", 2, 3, 10, 3, 1, 9, 50000, "与专业的大牌合作选拔");
            AddBosyu(10, "通过电视招募", 2, 4, 11, 4, 1, 10, 200000, "关注度越高，应聘人数也越多");
            AddBosyu(11, "在好莱坞举办", 2, 5, 14, 5, 1, 10, 880000, "寻找世界之星的梦想选拔");

            // The first argument numbers the advertising entries 0 to 5 in call order.
            AddSenden(0, 2, 0, "发传单", 500, 5, 6, 20);
            AddSenden(1, 2, 0, "在杂志上刊登广告", 1200, 5, 6, 20);
            AddSenden(2, 2, 1, "广播广告", 3000, 5, 6, 25);
            AddSenden(3, 2, 2, "网络广告", 4500, 5, 7, 30);
            AddSenden(4, 2, 3, "街头影像", 6000, 5, 7, 30);
            AddSenden(5, 2, 4, "电视CM", 10000, 10, 8, 50);


			for (i = 0; i < (main.AppData.goodsTexts_).Length; i++)
			{
				string[] temp = new string[34];
				temp = bririlin.unity.util.StringUtil.Split(main.AppData.goodsTexts_[i], "\t");
				// Goods rows need 43 fields, since temp[42] is read. Column 1 is skipped, column
				// 10 is the only string after the name in column 2, and every other column is an
				// int.
				AddGoods(JInteger.ParseInt(temp[0]), temp[2], JInteger.ParseInt(temp[3]), JInteger.ParseInt(temp[4]), JInteger.ParseInt(temp[5]), JInteger.ParseInt(temp[6]), JInteger.ParseInt(temp[7]), JInteger.ParseInt(temp[8]), JInteger.ParseInt(temp[9]), temp[10], JInteger.ParseInt(temp[11]), JInteger.ParseInt(temp[12]), JInteger.ParseInt(temp[13]), JInteger.ParseInt(temp[14]), JInteger.ParseInt(temp[15]), JInteger.ParseInt(temp[16]), JInteger.ParseInt(temp[17]), JInteger.ParseInt(temp[18]), JInteger.ParseInt(temp[19]), JInteger.ParseInt(temp[20]), JInteger.ParseInt(temp[21]), JInteger.ParseInt(temp[22]), JInteger.ParseInt(temp[23]), JInteger.ParseInt(temp[24]), JInteger.ParseInt(temp[25]), JInteger.ParseInt(temp[26]), JInteger.ParseInt(temp[27]), JInteger.ParseInt(temp[28]), JInteger.ParseInt(temp[29]), JInteger.ParseInt(temp[30]), JInteger.ParseInt(temp[31]), JInteger.ParseInt(temp[32]), JInteger.ParseInt(temp[33]), JInteger.ParseInt(temp[34]), JInteger.ParseInt(temp[35]), JInteger.ParseInt(temp[36]), JInteger.ParseInt(temp[37]), JInteger.ParseInt(temp[38]), JInteger.ParseInt(temp[39]), JInteger.ParseInt(temp[40]), JInteger.ParseInt(temp[41]), JInteger.ParseInt(temp[42]));
			}

			// Theme rows need 22 fields: column 1 is skipped and columns 3, 12 and 13 are strings.
			for (i = 0; i < (main.AppData.themaTexts_).Length; i++)
			{
				string[] temp = bririlin.unity.util.StringUtil.Split(main.AppData.themaTexts_[i], "\t");
				AddThema(JInteger.ParseInt(temp[0]), JInteger.ParseInt(temp[2]), temp[3], JInteger.ParseInt(temp[4]), JInteger.ParseInt(temp[5]), JInteger.ParseInt(temp[6]), JInteger.ParseInt(temp[7]), JInteger.ParseInt(temp[8]), JInteger.ParseInt(temp[9]), JInteger.ParseInt(temp[10]), JInteger.ParseInt(temp[11]), temp[12], temp[13], JInteger.ParseInt(temp[14]), JInteger.ParseInt(temp[15]), JInteger.ParseInt(temp[16]), JInteger.ParseInt(temp[17]), JInteger.ParseInt(temp[18]), JInteger.ParseInt(temp[19]), JInteger.ParseInt(temp[20]), JInteger.ParseInt(temp[21]));
			}
			// Four themes start at level 1, found through ThemaPointIndex positions 0, 1, 13 and
			// 30, which exist only after the theme rows above are loaded.
			ThemaLevel[ThemaPointIndex[0]] = 1;
			ThemaLevel[ThemaPointIndex[1]] = 1;
			ThemaLevel[ThemaPointIndex[13]] = 1;
			ThemaLevel[ThemaPointIndex[30]] = 1;


			// The three band slots take the residents at ZyuminPointIndex positions 80, 81 and 82,
			// so that index needs at least 83 entries. Each of those residents is then given the
			// enabled value 4.
			BandZyumin[0] = ZyuminPointIndex[80];
			ZyuminEnabled[BandZyumin[0]] = 4;
			BandZyumin[1] = ZyuminPointIndex[81];
			ZyuminEnabled[BandZyumin[1]] = 4;
			BandZyumin[2] = ZyuminPointIndex[82];
			ZyuminEnabled[BandZyumin[2]] = 4;
			// The item found through ItemPointIndex position 6 starts with a held count of 1.
			ItemHave[ItemPointIndex[6]] = 1;

			return ;
		}

		/// <summary>
		/// Replaces high-score slot 1 with the office name and Shikin when both conditions hold,
		/// and clears KirokuTouroku[1] so the new record counts as not yet registered.
		/// </summary>
		public static void  HiScoreSave()
		{
			int flag = 0;

			// TimeDay / 48 is integer division; for example, TimeDay 95 gives 1 + 1 = 2, so the
			// check passes while GameEndYear is 2 or more. Shikin must be strictly greater than
			// the stored value, so a tie keeps the old record.
			if (GameEndYear >= TimeDay / 48 + 1 && KirokuSuzi[1] < Shikin)
			{
				KirokuName[1] = OfficeName;
				KirokuSuzi[1] = Shikin;
				KirokuTouroku[1] = 0;
				flag = 1;
			}
			return ;
		}

		/// <summary>
		/// Splits text on sep, trims each piece and drops the pieces that are empty after trimming.
		/// For example, " a , ,b " split on "," gives "a" and "b". Empty text gives an empty array,
		/// and text with no separator gives the trimmed text alone.
		/// </summary>
		public static string[] Split(string text, string sep)
		{
			Vector v = new Vector();
			int start = 0;
			string data = "";
			while (true)
			{
				// The search starts at start, and a result of -1 means the piece being read is the
				// last one.
				int end = text.IndexOf(sep, start);
				if (end == - 1)
				{
					data += StringEx.SubstringJ(text, start);
				}
				else
				{
					data += StringEx.SubstringJ(text, start, end);
					// Skipping the full length of sep lets separators longer than one character
					// work.
					start = end + StringEx.Length(sep);
				}
				// Trimming before the length check is what drops pieces made only of spaces.
				data = data.Trim();
				if (StringEx.Length(data) > 0)
				{
					v.AddElement((string) data);
				}
				data = "";
				// The loop ends only after the final piece has been trimmed and, if it is not
				// empty, added.
				if (end == - 1)
				{
					break;
				}
			}
			// The Vector is copied into a string array of the same size, keeping the order of the
			// pieces.
			string[] result = new string[v.Size()];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = (string) v.ElementAt(i);
			}
			return result;
		}

		/// <summary>
		/// Sets the two soft-key labels from MainMode, ModeForm, ModeMenu and related fields. The
		/// first branch that matches wins, so order matters; for example, ModeForm 0 with MainMode
		/// 1 and ModeMenu 0 gets the first pair even though later branches also test ModeForm 0.
		/// </summary>
		public static void  SoftKeyChange()
		{
			int i;
			int j = 0;

			if (MainMode <= 1 && ModeForm == 0 && ModeMenu == 0)
			{
				SoftLabelTemp1 = "信息";
				SoftLabelTemp2 = "菜单";
			}
			else if (MainMode == 3 && ModeForm == 0 || (MainMode == 4 && ModeForm == 0 || (ModeForm == 15 && ModeCaption >= 150 || (ModeForm == 14 || ModeForm == 16 || ModeForm == 18 || ModeForm == 21 || ModeForm == 24 || ModeForm == 25 || ModeForm == 26 || (ModeForm == 28 && FormPageNow == 1 || (ModeForm == 29 || ModeForm == 30 || ModeForm == 31 || ModeForm == 32 || ModeForm == 33 || ModeForm == 36 || (ModeForm == 38 && FormPageNow == 1 || (ModeForm == 40 || ModeForm == 55 || ModeForm == 60 || (ModeForm == 61 && (FormPageNow == 0 || FormPageNow == 1 && ChosenTime > 0) || (ModeForm == 62 || ModeForm == 63 || ModeForm == 67 || ModeForm == 79 || ModeForm == 80 || ModeForm == 81))))))))))
			{
				// The listed forms and caption ranges show no soft-key labels at all.
				SoftLabelTemp1 = "";
				SoftLabelTemp2 = "";
			}
			else if (ModeForm == 3)
			{
				SoftLabelTemp1 = "详细";
				SoftLabelTemp2 = "返回";
			}
			else if (ModeForm == 41)
			{
				// Only slots below ArtistMax that hold 0 or more are counted. For example,
				// ArtistHuman {3, -1, 5} gives j = 2, so the switch label appears.
				for (i = 0; i < ArtistMax; i++)
				{
					if (ArtistHuman[i] >= 0)
					{
						j++;
					}
				}
				if (j >= 2)
				{
					SoftLabelTemp1 = "切换";
					SoftLabelTemp2 = "返回";
				}
				else
				{
					SoftLabelTemp1 = "";
					SoftLabelTemp2 = "返回";
				}
			}
			else if (ModeForm == 0 && ModeMenu == 1)
			{
				SoftLabelTemp1 = "保存";
				SoftLabelTemp2 = "返回";
			}
			else if (ModeForm == 5)
			{
				SoftLabelTemp1 = "提示";
				SoftLabelTemp2 = "返回";
			}
			else if (ModeForm == 34)
			{
				SoftLabelTemp1 = "";
				SoftLabelTemp2 = "确定";
			}
			else if (ModeForm == 6)
			{
				SoftLabelTemp1 = "网站";
				SoftLabelTemp2 = "返回";
			}
			else if (MainMode == 5 && ModeForm == 0)
			{
				SoftLabelTemp1 = "网站";
				SoftLabelTemp2 = "";
			}
			else if (ModeForm == 100 && NetPage == 2)
			{
				// On page 2 of form 100, the first label changes with NetPageZibun: 0 gives one
				// label and any other value gives the other.
				if (NetPageZibun == 0)
				{
					SoftLabelTemp1 = "上位";
					SoftLabelTemp2 = "返回";
				}
				else
				{
					SoftLabelTemp1 = "自己";
					SoftLabelTemp2 = "返回";
				}
			}
			else if (ModeForm == 66)
			{
				SoftLabelTemp1 = "卸下";
				SoftLabelTemp2 = "返回";
			}
			else if (ModeForm == 75)
			{
				SoftLabelTemp1 = "改名";
				SoftLabelTemp2 = "返回";
			}
			else
			{
				// Any other state shows only the back label on the second key.
				SoftLabelTemp1 = "";
				SoftLabelTemp2 = "返回";
			}
		}

		/// <summary>
		/// Writes the system fields as ints and strings in a fixed order: the two version values,
		/// the load and launch counts, the two volumes, the two record names, then the record
		/// arrays. Code that reads this data must use the same order.
		/// </summary>
		public static void  Serialize_sys(java.io.OutputStream os)
		{
			int i;
			bririlin.unity.util.StreamUtil.WriteInt(os, SaveVersion);
			bririlin.unity.util.StreamUtil.WriteInt(os, ResourceVersion);
			bririlin.unity.util.StreamUtil.WriteInt(os, KirokuLoad);
			bririlin.unity.util.StreamUtil.WriteInt(os, KidouKaisuu);
			bririlin.unity.util.StreamUtil.WriteInt(os, SoundVolume[0]);
			bririlin.unity.util.StreamUtil.WriteInt(os, SoundVolume[1]);
			bririlin.unity.util.StreamUtil.WriteString(os, KirokuName[0]);
			bririlin.unity.util.StreamUtil.WriteString(os, KirokuName[1]);
			// KirokuSuzi is read with KirokuTouroku's length, so it must be at least that long,
			// and each score is written right before its flag.
			for (i = 0; i < KirokuTouroku.Length; i++)
			{
				bririlin.unity.util.StreamUtil.WriteInt(os, KirokuSuzi[i]);
				bririlin.unity.util.StreamUtil.WriteInt(os, KirokuTouroku[i]);
			}
			// All title flags follow, one int each, in index order.
			for (i = 0; i < KirokuSyogoEnabled.Length; i++)
			{
				bririlin.unity.util.StreamUtil.WriteInt(os, KirokuSyogoEnabled[i]);
			}
			// The theme levels come last, so any change in the length of KirokuThemaLevel or
			// KirokuSyogoEnabled changes the layout of the written data.
			for (i = 0; i < KirokuThemaLevel.Length; i++)
			{
				bririlin.unity.util.StreamUtil.WriteInt(os, KirokuThemaLevel[i]);
			}
		}
	}
}
