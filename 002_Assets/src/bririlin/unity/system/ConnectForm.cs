using System;
using bririlin.unity.ui;

namespace bririlin.unity.system
{
	/// <summary>
	/// 通信中の表示
	/// </summary>
	public class ConnectForm
	{
		/// <summary>240 x 240 の画面の中央に「通信中」と動く点を描く</summary>
		public static void DrawConnect(Graphics g)
		{
			g.SetColor(Graphics.GetColorOfRGB(40, 40, 60));
			g.FillRect(60f, 106f, 120f, 28f);
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawString(BririlinText.LT("通信中") + "...".Substring(0, (int) (Environment.TickCount64 / 250 % 4)), 120f, 112f, 2);
		}
	}
}
