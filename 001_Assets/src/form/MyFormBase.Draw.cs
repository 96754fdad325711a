/*
 * Shared static helpers for the form's screens: small calculations over shared game-state arrays
 * (item values and costs, money bookkeeping, random numbers) and drawing routines that paint
 * windows, boxes, speech bubbles, characters, bars, digit strings and animated event panels onto a
 * Graphics. Every sprite is cut from a shared sheet (imgMain, imgNum, imgHuman, imgProcess,
 * imgEvent and others) by source rectangle, so the coordinates here are tied to those sheet
 * layouts. DrawEvent calls DrawHuman, and DrawHuman can call DrawYen for its debug number.
 * DrawEvent also advances shared counters such as EventTime, EventJumpY and EventGraphAnime on
 * every call, so how often it is called sets the speed of its animation.
 */
using System;
using bririlin.unity.form;
using bririlin.unity.ui;
using Image = bririlin.unity.ui.Image;
using java.lang;
using java.io;
using java.util;
using bririlin.unity;
using form;

namespace form
{
public partial class MyFormBase : bririlin.unity.form.FormBase{

	/// <summary>
	/// Takes NEWS_SERVICE percent of KaishaData. An item whose ItemData is 0 gets 0; any other item
	/// gets that value rounded down to a multiple of ten, with a floor of 30. For example, a scaled
	/// value of 47 gives 40, and 25 gives 30.
	/// </summary>
	static public int CallItemData(int t)
	{
		int i4 = KaishaData * NEWS_SERVICE / 100;
		if (ItemData[t] == 0)
		{
			i4 = 0;
		}
		else
		{
			i4 = i4 / 10 * 10;
			if (i4 < 30)
			{
				i4 = 30;
			}
		}
		return i4;
	}
	/// <summary>
	/// Returns 0 when TGraph is one of the graphic ids listed in za and 1 for every other id; the
	/// table is rebuilt on each call.
	/// </summary>
	static public int CallGraphSeibetu(int TGraph)
	{
		int z = 1;
		int[] za = new int[] { 0, 6, 7, 8, 9, NEWS_100MAN, NEWS_500MAN, NEWS_FAN1, NEWS_FAN2, NEWS_SIGNKAI, 25, 30, 31, 32, 34, 42, 43 };
		for (int i = 0; i < za.Length; i++)
		{
			if (za[i] == TGraph)
			{
				z = 0;
				break;
			}
		}
		return z;
	}
	/// <summary>
	/// Starts from ItemHiyou[t]. When the item's ItemHeruka flag is 0, it adds a surcharge keyed on
	/// how many owned items (ItemHave &gt;= 1) also have ItemHeruka 0, counting this item if it is
	/// owned: 1 adds 1000, 2 adds 2000, 3 adds 6000, 4 adds 20000 and 5 adds 48000, while none or
	/// more than five adds nothing. Then it adds an office surcharge. Example: base 3000, three
	/// such items owned and KaishaOffice 1 give 3000 + 6000 + 1500 = 10500.
	/// </summary>
	static public int CallItemHiyou(int t)
	{
		int i2 = ItemHiyou[t];
		if (ItemHeruka[t] == 0)
		{
			int i = 0;
			int i3 = 0;
			for (i = 0; i < ItemMax; i++)
			{
				if (ItemHeruka[i] == 0 && ItemHave[i] >= 1)
				{
					i3++;
				}
			}
			if (i3 == 1)
			{
				i2 += 1000;
			}
			else if (i3 == 2)
			{
				i2 += 2000;
			}
			else if (i3 == 3)
			{
				i2 += 6000;
			}
			else if (i3 == 4)
			{
				i2 += 20000;
			}
			else if (i3 == 5)
			{
				i2 += 48000;
			}
		}
		if (KaishaOffice == 1)
		{
			i2 += 1500;
		}
		else if (KaishaOffice == 2)
		{
			i2 += 5000;
		}
		return i2;
	}
	/// <summary>
	/// Appends one bubble at index FukiMax of the three parallel arrays and bumps the count;
	/// nothing here checks the arrays' length, so the caller must keep FukiMax below it.
	/// </summary>
	static public void AddFuki(int TCX, int TCY, int TWX)
	{
		FukiCX[FukiMax] = TCX;
		FukiCY[FukiMax] = TCY;
		FukiWX[FukiMax] = TWX;
		FukiMax++;
	}
	/// <summary>
	/// Maps office levels 0, 1 and 2 to the track of the same number; any other level falls back to
	/// track 0.
	/// </summary>
	static public int SoundMainBGM()
	{
		int z = 0;
		if (KaishaOffice == 0)
		{
			z = 0;
		}
		else if (KaishaOffice == 1)
		{
			z = 1;
		}
		else if (KaishaOffice == 2)
		{
			z = 2;
		}
		return z;
	}
	/// <summary>
	/// Books TMoney into SyusiList[TMode]. Row 0 collects income and row 1 collects spending as a
	/// positive amount, and the same amount goes into all three columns of the chosen row. Shikin
	/// moves by the signed amount. Example: Calcu(-500, 2) adds 500 to SyusiList[2][1][0..2] and
	/// lowers Shikin by 500. Zero takes the income path and adds nothing.
	/// </summary>
	static public void Calcu(long TMoney, int TMode)
	{
		if (TMoney >= 0)
		{
			SyusiList[TMode][0][0] += (int)TMoney;
			SyusiList[TMode][0][1] += (int)TMoney;
			SyusiList[TMode][0][2] += (int)TMoney;
		}
		else
		{
			SyusiList[TMode][1][0] += -(int)TMoney;
			SyusiList[TMode][1][1] += -(int)TMoney;
			SyusiList[TMode][1][2] += -(int)TMoney;
		}
		Shikin += (int)TMoney;
	}
	/// <summary>
	/// Left-pads the decimal text with zeros until it is TKeta characters long, so AddZero(7, 3)
	/// gives "007"; text already at least that long is returned unchanged.
	/// </summary>
	public string AddZero(long TNum, int TKeta)
	{
		string s = java.lang.JString.ValueOf(TNum);
		if (StringEx.Length(s) < TKeta)
		{
			int count = TKeta - StringEx.Length(s);
			for (int i = 0; i < count; i++)
			{
				s = "0" + s;
			}
		}
		return s;
	}
	/// <summary>
	/// For a positive RndInt, the absolute value of the remainder lies in 0..RndInt-1. RndInt 0
	/// raises DivideByZeroException, which is caught here and gives 0.
	/// </summary>
	static public int Rndm(int RndInt)
	{
		int i2 = 0;
		try
		{
			i2 = java.lang.JMath.Abs(Rnd.NextInt() % RndInt);
		}
		catch (System.DivideByZeroException)
		{
			System.Console.WriteLine("Division by zero attempted!");
			return 0;
		}
		return i2;
	}
	/// <summary>
	/// Centres a GWidth by GHeight window in a 240 by 240 area and moves it down by GTop. Three
	/// fills, each smaller than the one before, draw the outer border, the inner border and the
	/// interior. A title strip from imgMain row 51 is laid over the top edge, with a second piece
	/// at +120 for windows at least 121 wide. Example: GWidth 100, GHeight 60 and GTop 0 put the
	/// interior at (70, 90).
	/// </summary>
	static public void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S)
	{
		int x = 240;
		int y = 240;
		g.SetColor(109, 58, 102);
		g.FillRect((x / 2 - GWidth / 2 - 2), (y / 2 - GHeight / 2 - 2 + GTop), (GWidth + 5), (GHeight + 5 - 1));
		g.SetColor(202, 188, 229);
		g.FillRect((x / 2 - GWidth / 2 - 1), (y / 2 - GHeight / 2 - 1 + GTop), (GWidth + 2), (GHeight + 2 - 1));
		g.SetColor(249, 242, 247);
		g.FillRect((x / 2 - GWidth / 2), (y / 2 - GHeight / 2 + GTop), GWidth, (GHeight - 1));
		g.DrawImage(imgMain, (x / 2 - GWidth / 2), (y / 2 - GHeight / 2 + GTop), 0, 51, GWidth - 2, NEWS_FAN2);
		if (GWidth - 1 >= 120)
		{
			g.DrawImage(imgMain, (x / 2 - GWidth / 2 + 120), (y / 2 - GHeight / 2 + GTop), 0, 51, GWidth - 120, NEWS_FAN2);
		}
		g.SetColor(0, 0, 100);
		g.DrawString(T_S, (x / 2), (y / 2 - GHeight / 2 - 1 + GTop + NEWS_500MAN - NEWS_RANC5 + 1), 2);
		// Resets the colour to black so later drawing does not inherit the title colour.
		g.SetColor(0, 0, 0);
	}
	/// <summary>
	/// Three fills, each smaller than the one before: the outer one covers exactly (x, y, GWidth,
	/// GHeight), the middle one is inset by 1 px and the inner one by 2 px with width GWidth - 5.
	/// </summary>
	public void DrawTargetBox(Graphics g, int x, int y, int GWidth, int GHeight)
	{
		int x2 = DisplayX;
		int y2 = DisplayY;
		g.SetColor(70, 84, 79);
		g.FillRect((x + 2 - 2), (y + 2 - 2), (GWidth - 5 + 5), (GHeight - 5 + 5));
		g.SetColor(160, 177, 240);
		g.FillRect((x + 2 - 1), (y + 2 - 1), (GWidth - 5 + 2), (GHeight - 5 + 2));
		g.SetColor(240, 242, 250);
		g.FillRect((x + 2), (y + 2), (GWidth - 5), (GHeight - 5));
	}
	/// <summary>
	/// Takes corner coordinates, not a size: it fills white from (BoxX1, BoxY1) to (BoxX2, BoxY2)
	/// and outlines 1 px inside. Each 4x4 corner is then painted in the background colour and
	/// covered with a corner sprite from imgMain, which rounds the corners.
	/// </summary>
	static public void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2)
	{
		g.SetColor(255, 255, 255);
		g.FillRect(BoxX1, BoxY1, (BoxX2 - BoxX1), (BoxY2 - BoxY1));
		g.SetColor(224, 199, 229);
		g.DrawRect((BoxX1 + 1), (BoxY1 + 1), (BoxX2 - BoxX1 - 3), (BoxY2 - BoxY1 - 3));
		g.SetColor(240, 242, 250);
		g.FillRect(BoxX1, BoxY1, 4, 4);
		g.FillRect((BoxX2 - 4), BoxY1, 4, 4);
		g.FillRect((BoxX2 - 4), (BoxY2 - 4), 4, 4);
		g.FillRect(BoxX1, (BoxY2 - 4), 4, 4);
		g.DrawImage(imgMain, BoxX1, BoxY1, 8, 0, 4, 4);
		g.DrawImage(imgMain, (BoxX2 - 4), BoxY1, NEWS_RANC5, 0, 4, 4);
		g.DrawImage(imgMain, (BoxX2 - 4), (BoxY2 - 4), NEWS_RANC5, 4, 4, 4);
		g.DrawImage(imgMain, BoxX1, (BoxY2 - 4), 8, 4, 4, 4);
	}
	/// <summary>
	/// Draws a speech bubble centred on tx. The text is fukidasiText[TFuki - 1], so ids are
	/// 1-based; id 999 shows the selected song name instead. The font is set to size 10 so the
	/// width w used for measuring matches the drawn text. The text is drawn twice, grey at ty+5 as
	/// a shadow and then coloured at ty+4.
	/// </summary>
	static public void DrawFuki2(Graphics g, int tx, int ty, int TFuki)
	{
		bririlin.unity.ui.Font font = g.GetFont(null);
		font.SetSize(10, true);
		g.SetFont(font);
		int w = 0;
		if (TFuki == 999)
		{
			w = font.StringWidth2(HumanCDName[HumanIndex][LiveSelectSong[ArtistIndex]]);
		}
		else
		{
			w = font.StringWidth2(fukidasiText[TFuki - 1]);
		}
		g.DrawImage(imgMain, tx - (w + NEWS_100MAN) / 2, ty, 0, 195, (w + NEWS_FAN1) / 2 + 1, NEWS_FAN3);
		// The right half's source x is 72 minus its width, so it always ends at sheet x 72 and the
		// bubble's right edge comes from the sprite's end whatever w is.
		g.DrawImage(imgMain, tx - (w + NEWS_100MAN) / 2 + (w + NEWS_100MAN) - (w + NEWS_100MAN) / 2, ty, 72 - (w + NEWS_100MAN) / 2, 195, (w + NEWS_100MAN) / 2, NEWS_FAN3);
		if (TFuki == 999)
		{
			g.DrawString2(HumanCDName[HumanIndex][LiveSelectSong[ArtistIndex]], tx - (w + NEWS_100MAN) / 2 + 7, ty + 5, 1, Graphics.GetColorOfRGB(172, 172, 172));
		}
		else
		{
			g.DrawString2(fukidasiText[TFuki - 1], tx - (w + NEWS_100MAN) / 2 + 7, ty + 5, 1, Graphics.GetColorOfRGB(172, 172, 172));
		}
		// These four ids are drawn in red; every other id uses the default text colour.
		if (TFuki == 2 || TFuki == 28 || TFuki == 29 || TFuki == 73)
		{
			g.SetColor(255, 56, 56);
		}
		else
		{
			g.SetColor(NEWS_RANC5, 69, 251);
		}
		if (TFuki == 999)
		{
			g.DrawString2(HumanCDName[HumanIndex][LiveSelectSong[ArtistIndex]], tx - (w + NEWS_100MAN) / 2 + 7, ty + 4);
		}
		else
		{
			g.DrawString2(fukidasiText[TFuki - 1], tx - (w + NEWS_100MAN) / 2 + 7, ty + 4);
		}
		// Puts the shared font back to size 0 so later drawing does not inherit size 10.
		font.SetSize(0, true);
		g.SetFont(font);
		// The tail sprite is drawn at tx - 2, under the bubble's centre.
		g.DrawImage(imgMain, tx - 2, ty + NEWS_FAN1, 72, 195, 5, 5);
	}
	/// <summary>
	/// These overloads fill in the defaults TFire -1 (no fire), TSmile 0, TMask 0 and TJump 0.
	/// </summary>
	static public void DrawHuman(Graphics g, int x, int y, int TGraph, int TMode)
	{
		DrawHuman(g, x, y, TGraph, TMode, -1);
	}
	static public void DrawHuman(Graphics g, int x, int y, int TGraph, int TMode, int TFire)
	{
		DrawHuman(g, x, y, TGraph, TMode, TFire, 0, 0);
	}
	static public void DrawHuman(Graphics g, int x, int y, int TGraph, int TMode, int TFire, int TSmile)
	{
		DrawHuman(g, x, y, TGraph, TMode, TFire, TSmile, 0);
	}
	static public void DrawHuman(Graphics g, int x, int y, int TGraph, int TMode, int TFire, int TSmile, int TMask)
	{
		DrawHuman(g, x, y, TGraph, TMode, TFire, TSmile, TMask, 0);
	}
	/// <summary>
	/// A TGraph of 0 or more draws a character from imgHuman[TGraph], with TMode choosing the pose
	/// frame; a negative TGraph draws a cell of the imgIrai grid instead. RX and RY keep the
	/// unshifted position for the fire, the shadow and the debug number, while x and y are shifted
	/// for the wider frames.
	/// </summary>
	static public void DrawHuman(Graphics g, int x, int y, int TGraph, int TMode, int TFire, int TSmile, int TMask, int TJump)
	{
		if (TGraph >= 0)
		{
			int imgCX = 0;
			int imgCY = 0;
			int imgXX = NEWS_FAN1;
			int imgYY = 30;
			int RX = x;
			int RY = y;
			// Low modes use a grid three frames wide, NEWS_FAN1 by 30 each. For example, TMode 4
			// reads from (NEWS_FAN1, 30).
			if (TMode < NEWS_RANC5)
			{
				imgCX = NEWS_FAN1 * (TMode % 3);
				imgCY = 30 * (TMode / 3);
			}
			else if (TMode == NEWS_TROPHY3)
			{
				x -= 2;
				y += NEWS_RANC3;
				imgCX = 128;
				imgCY = FALL_TIME;
				imgXX = NEWS_SERVICE;
				imgYY = NEWS_FAN4;
			}
			else if (TMode == 31)
			{
				x -= 2;
				y += 10;
				imgCX = 128;
				imgCY = 79;
				imgXX = NEWS_SERVICE;
				imgYY = NEWS_SERVICE;
			}
			else if (TMode < 50)
			{
				x -= 2;
				imgCX = 48 + NEWS_SERVICE * ((TMode - NEWS_RANC5) % 5);
				imgCY = 30 * ((TMode - NEWS_RANC5) / 5);
				imgXX = NEWS_SERVICE;
			}
			else
			{
				x -= 2;
				imgCX = 128;
				imgCY = FALL_TIME + 30 * (TMode % 2);
				imgXX = NEWS_SERVICE;
			}
			// The fire runs through six 33x50 frames, each held for three KeyAnimeFire ticks, and
			// its row is chosen by TFire - 1.
			if (TFire >= 0)
			{
				g.DrawImage(imgFire, RX - 2 - 6 - 1, RY - 1 - NEWS_RANC5 - 3 - TJump, 0 + 33 * (KeyAnimeFire / 3 % 6), 50 * (TFire - 1), 33, 50);
			}
			if (TMode < 50)
			{
				// The ground shadow is drawn only with DebugVisKage on. It is drawn before the
				// body so the body covers it.
				if (TMode != NEWS_FAN1 && TMode != NEWS_TROPHY3 && TMode != 31 && DebugVisKage == 1)
				{
					g.DrawImage(imgMain, RX + 1, RY + 28, 101, 6, NEWS_100MAN, 2);
				}
				g.DrawImage(imgHuman[TGraph], x, y - TJump, imgCX, imgCY, imgXX, imgYY);
			}
			else
			{
				g.DrawImage(imgHuman[TGraph], x, y, imgCX, imgCY, imgXX, 30);
			}
			// XX and YY place the face overlay inside the frame, and C picks the face column
			// (sheet x 128 or 138). Modes not listed here leave C at 0, so they get no smile or
			// mask.
			int C = 0;
			int XX = 0;
			int YY = 0;
			if (TMode == 3)
			{
				XX = 6;
				YY = 8;
				C = 2;
			}
			if (TMode == 4)
			{
				XX = 6;
				YY = 9;
				C = 2;
			}
			if (TMode == 5)
			{
				XX = 6;
				YY = 9;
				C = 2;
			}
			if (TMode == 6)
			{
				XX = 4;
				YY = 8;
				C = 1;
			}
			if (TMode == 7)
			{
				XX = 4;
				YY = 9;
				C = 1;
			}
			if (TMode == 8)
			{
				XX = 4;
				YY = 9;
				C = 1;
			}
			if (TMode == NEWS_RANC5)
			{
				XX = 6;
				YY = 7;
				C = 1;
			}
			if (TMode == NEWS_50MAN)
			{
				XX = 6;
				YY = 9;
				C = 1;
			}
			if (TMode == NEWS_100MAN)
			{
				XX = 6;
				YY = 7;
				C = 1;
			}
			if (TMode == NEWS_500MAN)
			{
				XX = 8;
				YY = 7;
				C = 2;
			}
			if (TMode == NEWS_FAN1)
			{
				XX = 6;
				YY = 9;
				C = 1;
			}
			if (TMode == NEWS_FAN2)
			{
				XX = 6;
				YY = 8;
				C = 1;
			}
			if (TMode == NEWS_FAN3)
			{
				XX = 6;
				YY = 9;
				C = 1;
			}
			if (TMode == NEWS_SERVICE)
			{
				XX = 8;
				YY = 7;
				C = 2;
			}
			if (TMode == NEWS_SIGNNAGE)
			{
				XX = 8;
				YY = 8;
				C = 2;
			}
			if (TMode == NEWS_SIGNKAI)
			{
				XX = 8;
				YY = 7;
				C = 2;
			}
			if (TMode == NEWS_ENCORE)
			{
				XX = 8;
				YY = 9;
				C = 2;
			}
			if (TMode == NEWS_KUTIPAKU)
			{
				XX = 8;
				YY = 7;
				C = 2;
			}
			if (TMode == NEWS_TROPHY5)
			{
				XX = 8;
				YY = 8;
				C = 2;
			}
			if (TMode == 28)
			{
				XX = 8;
				YY = 9;
				C = 2;
			}
			if (TMode == 30)
			{
				XX = 8;
				YY = 9;
                C = 2;
			}
			if (TMode == 31)
			{
				XX = NEWS_RANC3;
				YY = 7;
				C = 2;
			}
			if (TGraph == NEWS_SIGNNAGE)
			{
				YY += 4;
			}
			if (TGraph == 38)
			{
				YY += 2;
			}
			// A smile row starts at 99 + (TSmile - 1) * 4. Example: TMode 3 with TSmile 2 copies a
			// 10x4 piece from (138, 103) to (x + 4, y + 8 - TJump).
			if (C > 0 && TSmile > 0 && TGraph != 31)
			{
                g.DrawImage(imgHuman[TGraph], x + XX - 2 + 0 * (C - 1), y + YY - TJump, 128 + (C - 1) * 10, 99 + (TSmile - 1) * 4, 10, 4);
			}
			if (C > 0 && TMask == 1)
			{
                g.DrawImage(imgHuman[TGraph], x + XX - 2 + 0 * (C - 1), y + YY + 2 - TJump, 128 + (C - 1) * 10, 115, 10, 5);
			}
			// Prints the pose number centred under the figure as a debugging aid.
			if (DebugVisNumber == 1)
			{
				DrawYen(g, RX + 10, RY + NEWS_FAN3 + 6, TMode, 0, -1);
			}
		}
		else
		{
			g.DrawImage(imgIrai, x, y, NEWS_SERVICE * (-TGraph % NEWS_RANC5), 28 * (-TGraph / NEWS_RANC5), NEWS_SERVICE, 28);
		}
	}
	/// <summary>
	/// Draws a 3 px track of THeight - 1 px, with a minimum of 1. i is the number of rows beyond
	/// the visible count, clamped at 0, so the track splits into i + 1 thumb positions. Example:
	/// THeight 101, TMax 14 and TBarCountMax 10 give i 4 and steps of 20 px; TFormY 2 puts a 21 px
	/// thumb at TY + 40.
	/// </summary>
	static public void DrawScrollBarY(Graphics g, int TX, int TY, int THeight, int TBarCountMax, int TFormY, int TMax)
	{
		THeight--;
		if (THeight <= 1)
		{
			THeight = 1;
		}
		g.SetColor(216, 230, 255);
		g.FillRect(TX, TY, 3, THeight);
		int i = TMax - TBarCountMax;
		if (i < 0)
		{
			i = 0;
		}
		g.SetColor(221, 125, 166);
		g.FillRect(TX, (TY + THeight * TFormY / (i + 1)), 3, (THeight / (1 + i) + 1));
		g.SetColor(214, 98, 148);
		g.FillRect((TX + 1), (TY + THeight * TFormY / (i + 1)), 1, (THeight / (1 + i) + 1));
		// This darker body leaves only the thumb's top and bottom rows in the lighter colour.
		g.FillRect(TX, (TY + THeight * TFormY / (i + 1) + 1), 3, (THeight / (1 + i) + 1 - 2));
	}
	/// <summary>
	/// TMax must be positive, which also keeps the division below from being by zero. Each mode
	/// draws an empty track TWidth wide, a 1 px end cap at x + TWidth and then a fill of TNow *
	/// TWidth / TMax, each from its own imgProcess row. Example: TWidth 50, TNow 3 and TMax 10 give
	/// a 15 px fill. Modes outside 0..6 draw nothing.
	/// </summary>
	static public void DrawProcess(Graphics g, int x, int y, int TWidth, int TNow, int TMax, int TMode)
	{
		if (TMax > 0)
		{
			if (TMode == 0)
			{
				g.DrawImage(imgProcess, x, y, 0, 0, TWidth, 5);
				g.DrawImage(imgProcess, x + TWidth, y, 0, 0, 1, 5);
				g.DrawImage(imgProcess, x, y, 0, 5, TNow * TWidth / TMax, 5);
			}
			else if (TMode == 1)
			{
				g.DrawImage(imgProcess, x, y, 0, 10, TWidth, 8);
				g.DrawImage(imgProcess, x + TWidth, y, 0, 10, 1, 8);
				g.DrawImage(imgProcess, x, y, 0, NEWS_FAN3, TNow * TWidth / TMax, 8);
			}
			else if (TMode == 2)
			{
				g.DrawImage(imgProcess, x, y, 0, NEWS_TROPHY3, TWidth, 4);
				g.DrawImage(imgProcess, x + TWidth, y, 0, NEWS_TROPHY3, 1, 4);
				g.DrawImage(imgProcess, x, y, 0, 30, TNow * TWidth / TMax, 4);
			}
			else if (TMode == 3)
			{
				g.DrawImage(imgProcess, x, y, 0, 0, TWidth, 5);
				g.DrawImage(imgProcess, x + TWidth, y, 0, 0, 1, 5);
				g.DrawImage(imgProcess, x, y, 0, 33, TNow * TWidth / TMax, 5);
			}
			else if (TMode == 4)
			{
				g.DrawImage(imgProcess, x, y, 0, 0, TWidth, 5);
				g.DrawImage(imgProcess, x + TWidth, y, 0, 0, 1, 5);
				g.DrawImage(imgProcess, x, y, 0, 37, TNow * TWidth / TMax, 5);
			}
			else if (TMode == 5)
			{
				g.DrawImage(imgProcess, x, y, 0, 42, TWidth, 3);
				g.DrawImage(imgProcess, x + TWidth, y, 0, 42, 1, 3);
				g.DrawImage(imgProcess, x, y + 1, 0, 31, TNow * TWidth / TMax, 1);
			}
			else if (TMode == 6)
			{
				g.DrawImage(imgProcess, x, y, 0, 46, TWidth, 8);
				g.DrawImage(imgProcess, x + TWidth, y, 0, 46, 1, 8);
				g.DrawImage(imgProcess, x, y, 0, 54, TNow * TWidth / TMax, 8);
			}
		}
	}
	/// <summary>
	/// Draws 5x8 digits from imgNum row 114, starting from the last digit and moving left. TMode 1
	/// ends the number at x, TMode -1 centres it (shifted 2 px left) and other modes start it at x.
	/// Example: 120 with TMode 1 spans x-15 to x. Returns the width in pixels, 5 per digit.
	/// </summary>
	public int DrawMiniYen(Graphics g, int x, int y, int TYen, int TMode, int TColor)
	{
		int IWidth = 0;
		int i = 0;
		int i2 = 0;
		int i3 = 0;
		string s = JInteger.ToString(TYen);
		if (TColor == 0)
		{
			i2 = 0;
			i3 = 114;
		}
		else if (TColor == 1)
		{
			i2 = 62;
			i3 = 114;
		}
		int i4 = 0;
		if (TMode == 1)
		{
			i4 = -(StringEx.Length(s) * 5 + IWidth);
		}
		if (TMode == -1)
		{
			i4 = -(StringEx.Length(s) * 5 + IWidth) / 2 - 2;
		}
		for (i = 0; i < StringEx.Length(s); i++)
		{
			int num4 = JInteger.ParseInt(StringEx.SubstringJ(s, StringEx.Length(s) - i - 1, StringEx.Length(s) - i));
			g.DrawImage(imgNum, x + i4 + StringEx.Length(s) * 5 + IWidth - i * 5 - 5, y, i2 + 5 * num4, i3, 5, 8);
		}
		IWidth += StringEx.Length(s) * 5;
		return IWidth;
	}
	static public int DrawYen(Graphics g, int x, int y, int TYen, int TKigou, int TMode)
	{
		return DrawYen(g, x, y, TYen, TKigou, TMode, 0);
	}
	/// <summary>
	/// Negative amounts are drawn as their magnitude with k = 0, which picks separate glyph rows
	/// for the symbol and digits. Symbols 1 to 3 reserve IWidth before the digits. Only
	/// int.MinValue, whose negation wraps back to itself in unchecked arithmetic, reaches the -1
	/// branch.
	/// </summary>
	static public int DrawYen(Graphics g, int x, int y, int TYen, int TKigou, int TMode, int TColor)
	{
		int k = 1;
		if (TYen < 0)
		{
			k = 0;
			TYen = -TYen;
		}
		int IWidth = 0;
		int i = 0;
		int i2 = 0;
		int i3 = 0;
		if (TYen >= 0)
		{
			string s = JInteger.ToString(TYen);
			if (TKigou == 1)
			{
				IWidth = 10;
			}
			if (TKigou == 2)
			{
				IWidth = 9;
			}
			if (TKigou == 3)
			{
				i3 = 10;
				IWidth = NEWS_FAN4;
			}
			int i4 = 0;
			if (TMode == 1)
			{
				i4 = -(StringEx.Length(s) * 8 + IWidth);
			}
			if (TMode == -1)
			{
				i4 = -(StringEx.Length(s) * 8 + IWidth) / 2 - 2;
			}
			if (TKigou == 1 || TKigou == 3)
			{
				if (TColor == 1 && k == 1)
				{
					g.DrawImage(imgMain, x + i3 + i4, y, 131, 123, 9, 10);
				}
				else
				{
					g.DrawImage(imgMain, x + i3 + i4, y, 131, 65 + 10 * (1 - k), 9, 10);
				}
			}
			if (TKigou == 2 || TKigou == 3)
			{
				if (k == 1)
				{
					g.DrawImage(imgNum, x + i4, y, 92, 34 + 10 * TColor, 8, 10);
				}
				else
				{
					g.DrawImage(imgNum, x + i4, y, 92, 44, 8, 10);
				}
			}
			if (TKigou == 4)
			{
				g.DrawImage(imgNum, x + i4 - NEWS_RANC5, y, 100, 34 + 10 * TColor, 9, 10);
			}
			if (TKigou == 5)
			{
				g.DrawImage(imgNum, x + 2, y, 130, 34 + 10 * TColor, 8, 10);
			}
			if (TKigou == 6)
			{
				g.DrawImage(imgNum, x + i4 - 10, y, 92, 34 + 10 * TColor, 8, 10);
				g.DrawImage(imgNum, x + 2, y, 130, 34 + 10 * TColor, 8, 10);
			}
			// Digits are 8 px wide and drawn from the right, with a 3x4 separator after every
			// third one. Example: 1234 in mode 0 puts digits at x+24, x+16, x+8 and x, a separator
			// at x+6, y+5 between 1 and 2, and returns 32.
			for (i = 0; i < StringEx.Length(s); i++)
			{
				int num4 = JInteger.ParseInt(StringEx.SubstringJ(s, StringEx.Length(s) - i - 1, StringEx.Length(s) - i));
				if (k == 1)
				{
					g.DrawImage(imgNum, x + i4 + StringEx.Length(s) * 8 + IWidth - i * 8 - 8, y, 9 + 8 * num4, 34 + TColor * 10, 8, 10);
					if (i > 0 && i % 3 == 0)
					{
						g.DrawImage(imgNum, x + i4 + StringEx.Length(s) * 8 + IWidth - i * 8 - 8 + 6, y + 5, 89, 40 + TColor * 10, 3, 4);
					}
				}
				else
				{
					g.DrawImage(imgNum, x + i4 + StringEx.Length(s) * 8 + IWidth - i * 8 - 8, y, 9 + 8 * num4, 44, 8, 10);
					if (i > 0 && i % 3 == 0)
					{
						g.DrawImage(imgNum, x + i4 + StringEx.Length(s) * 8 + IWidth - i * 8 - 8 + 6, y + 5, 89, 50, 3, 4);
					}
				}
			}
			IWidth += StringEx.Length(s) * 8;
		}
		else
		{
			IWidth = -1;
		}
		return IWidth;
	}
	/// <summary>
	/// Clips all drawing to a 180x80 panel at (x, y) and advances EventTime by one on each call.
	/// The clip is cleared at the end so later drawing is not cut off.
	/// </summary>
	static public void DrawEvent(Graphics g, int x, int y, int TGraph)
	{
		g.SetClip(x, y, 180, 80);
		g.DrawImage(imgEvent, x, y, 0, 0, 180, 80);
		EventTime++;
		int i2;
		int i;
		if (TGraph == 0)
		{
			// Every 50 ticks the four jumpers restart at staggered phases with power -50. Each
			// frame, while a jumper's Y is at or below 0, Y grows by the power and the power grows
			// by 3. This arc lands after 35 frames, because -50n + 3n(n-1)/2 first turns positive
			// at n = 35. A landed jumper stays frozen until its next restart.
			if (EventTime % 50 == 10)
			{
				EventJumpPower[0] = -50;
				EventJumpY[0] = 0;
			}
			if (EventTime % 50 == NEWS_SERVICE)
			{
				EventJumpPower[2] = -50;
				EventJumpY[2] = 0;
			}
			if (EventTime % 50 == 30)
			{
				EventJumpPower[1] = -50;
				EventJumpY[1] = 0;
			}
			if (EventTime % 50 == 40)
			{
				EventJumpPower[3] = -50;
				EventJumpY[3] = 0;
			}
			i2 = 0;
			for (; i2 < 4; i2++)
			{
				if (EventJumpY[i2] <= 0)
				{
					EventJumpY[i2] = EventJumpY[i2] + EventJumpPower[i2];
					EventJumpPower[i2] = EventJumpPower[i2] + 3;
				}
			}
			// Jumper 4 uses power -30 and a gain of 2 every 40 ticks. It drives the four
			// characters below: high in the jump they switch pose and smile, and TJump lifts them
			// by the scaled height.
			if (EventJumpY[4] <= 0)
			{
				EventJumpY[4] = EventJumpY[4] + EventJumpPower[4];
				EventJumpPower[4] = EventJumpPower[4] + 2;
			}
			if (EventTime % 40 == 0)
			{
				EventJumpPower[4] = -30;
				EventJumpY[4] = 0;
			}
			if (EventJumpY[0] <= 0 && KaishaOffice >= 2)
			{
				g.DrawImage(imgEvent, x + 4, y + 42 + EventJumpY[0] / NEWS_RANC3, 87, 80, NEWS_FAN3, NEWS_KUTIPAKU);
			}
			if (EventJumpY[1] <= 0 && ZyuminEnabled[ZyuminPointIndex[100]] >= 3)
			{
				g.DrawImage(imgEvent, x + NEWS_KUTIPAKU, y + 42 + EventJumpY[1] / NEWS_RANC3, 105, 80, NEWS_FAN3, NEWS_KUTIPAKU);
			}
			if (EventJumpY[2] <= 0 && ZyuminEnabled[ZyuminPointIndex[99]] >= 3)
			{
				g.DrawImage(imgEvent, x + 139, y + 42 + EventJumpY[2] / NEWS_RANC3, 123, 80, NEWS_FAN3, NEWS_KUTIPAKU);
			}
			if (EventJumpY[3] <= 0 && ZyuminEnabled[ZyuminPointIndex[98]] >= 3)
			{
				g.DrawImage(imgEvent, x + 159, y + 42 + EventJumpY[3] / NEWS_RANC3, 141, 80, NEWS_FAN3, NEWS_KUTIPAKU);
			}
			int i3 = 0;
			int i4 = 0;
			i3 = NEWS_SIGNKAI;
			if (EventJumpY[4] / NEWS_SERVICE > -4)
			{
				i3 = 3;
			}
			else
			{
				i4 = 2;
			}
			DrawHuman(g, x + 5, y + 44, 5, i3, 0, i4, 0, -EventJumpY[4] / NEWS_SERVICE);
			DrawHuman(g, x + NEWS_KUTIPAKU, y + 44, 2, i3, 0, i4, 0, -EventJumpY[4] / NEWS_SIGNKAI);
			i3 = NEWS_RANC5;
			if (EventJumpY[4] / NEWS_SERVICE > -4)
			{
				i3 = 6;
			}
			DrawHuman(g, x + 139, y + 44, 8, i3, 0, i4, 0, -EventJumpY[4] / NEWS_SIGNKAI);
			DrawHuman(g, x + 159, y + 44, 6, i3, 0, i4, 0, -EventJumpY[4] / NEWS_SERVICE);
			i = 0;
			for (; i < 4; i++)
			{
				int i5 = 0;
				// The animation counter times 30 / 100 indexes the offset table TEv[0], clamped to
				// its last entry, and a negative counter uses entry 0. Example: counter 10 reads
				// index 3. Adding i5 to y while subtracting it from the height keeps the bottom
				// edge fixed at y + 88, so the sprite seems to rise from below. All four counters
				// advance, but only slots 0 and 1 are drawn.
				if (EventGraphAnime[i] >= 0)
				{
					if (TEv[0].Length > EventGraphAnime[i] * 30 / 100)
					{
						i5 = TEv[0][EventGraphAnime[i] * 30 / 100];
					}
					else
					{
						i5 = TEv[0][TEv[0].Length - 1];
					}
				}
				else
				{
					i5 = TEv[0][0];
				}
				if (i == 0)
				{
					g.DrawImage(imgEvent, x + 42, y - 62 + 142 - 45 + i5, 0, 80, 43, 53 - i5);
				}
				if (i == 1)
				{
					g.DrawImage(imgEvent, x + 91, y - 62 + 142 - 45 + i5, 43, 80, 44, 53 - i5);
				}
				EventGraphAnime[i] = EventGraphAnime[i] + 1;
			}
		}
		else if (TGraph == 1)
		{
			i = 0;
			for (; i < 4; i++)
			{
				int i6 = 0;
				if (EventGraphAnime[i] >= 0)
				{
					if (TEv[0].Length > EventGraphAnime[i] * 30 / 100)
					{
						i6 = TEv[0][EventGraphAnime[i] * 30 / 100];
					}
					else
					{
						i6 = TEv[0][TEv[0].Length - 1];
					}
				}
				else
				{
					i6 = TEv[0][0];
				}
				if (i == 0)
				{
					g.DrawImage(imgEvent, x + 45, 134 + y - 62 + NEWS_RANC5 - 45 + i6, 0, 80, 39, 50 - i6);
				}
				if (i == 1)
				{
					g.DrawImage(imgEvent, x + 99, 134 + y - 62 + NEWS_RANC5 - 45 + i6, 39, 80, NEWS_TROPHY3, 50 - i6);
				}
				EventGraphAnime[i] = EventGraphAnime[i] + 1;
			}
			EventJumpY[0]++;
		}
		else if (TGraph == 9)
		{
			g.DrawImage(imgMain, 151, 138, 101, 6, NEWS_100MAN, 2);
			g.DrawImage(imgYorokobi, 150, 112, NEWS_FAN1, 0, NEWS_FAN1, 29);
			g.DrawImage(imgMain, 171, 140, 101, 6, NEWS_100MAN, 2);
			g.DrawImage(imgYorokobi, 170, 114, NEWS_FAN1, 29, NEWS_FAN1, 29);
			int i7 = 0;
			int i8 = 0;
			i7 = 3 + NEWS_TROPHY5 * (FormTime / NEWS_RANC5 % 2);
			i8 = 0;
			if (KeyAnimeT / 2 % NEWS_SIGNNAGE == 0)
			{
				i8 = 3;
			}
			DrawHuman(g, 72, 112, ZyuminGraph[ZyuminIndex], i7, HumanFire[HumanIndex], i8);
		}
		else if (TGraph == 10)
		{
			int i9 = 0;
			i2 = 0;
			for (; i2 < ArtistMax; i2++)
			{
				if (ArtistHuman[i2] >= 0)
				{
					int i10 = ZyuminGraph[HumanZyumin[ArtistHuman[i2]]];
					int i7 = 0;
					i7 = 3 + NEWS_TROPHY5 * (FormTime / NEWS_RANC5 % 2);
					int i8 = 0;
					if (KeyAnimeT / 2 % NEWS_SIGNNAGE == 0)
					{
						i8 = 3;
					}
					DrawHuman(g, 110 - NEWS_SERVICE * i9, 102 + i9 * 2, i10, i7, HumanFire[ArtistHuman[i2]], i8);
					i9++;
				}
			}
		}
		g.ClearClip();
	}
}
}
