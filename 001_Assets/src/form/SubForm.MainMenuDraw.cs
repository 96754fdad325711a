/*
 * Draws the main menu when ModeMenu is nonzero: rows grow in over three calls, each row gets a
 * touch area, the selected row is highlighted and rows get icons and labels. TSubMenuX and
 * TSubMenuY are left at the menu's right edge and the selected row, or zero when hidden.
 */
using System.IO;
using UnityEngine;
using bririlin.unity.ui;
using bririlin.unity.surface;

namespace form {
	public partial class SubForm : MyFormBase {
		private void _draw2(Graphics g) {
			int c;
			string text;
			Font ofnt = g.GetFont (null);
			int ox = g.GetOriginX();
			int oy = g.GetOriginY();
			int x;
			int y;
			int w;
			int h;
			
			// Menu coordinates are absolute; the caller's origin is restored at the end.
			g.SetOrigin(0, 0);

			TSubMenuX = 0;
			TSubMenuY = 0;

			if (ModeMenu != 0) {
				//表示時間のカウント
				MenuTime[0]++;

				// Row width grows by thirds: 24, 48, then 72 pixels (56*130/100).
				if(MenuTime[0] > 3){
					MenuTime[0] = 3;
				}

				x = 4;
				y = 30;
				int z = 130;

				//テスト
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));

				canvas_.SetLinearFilterEnable(false);

				for (c = 0; c < T_Menu.Length; c++){
					// Touch id joins 0x000C0000 with the row index, so row 2 gives 0x000C0002.
					surface.GameView.AddTouch(g, 8, x+1, y+28*c, 56*z/100, 27, 0x000C0000 | c);
					g.DrawScaledImage(imgInterface, x+1, y+1+27*c, 56*MenuTime[0]/3*z/100, 27*MenuTime[0]/3, 0, 135, 66*MenuTime[0]/3, 22*MenuTime[0]/3);
				}

				TSubMenuX = x+56*z/100;
				TSubMenuY = y+27*MenuSubY+3;

				//選択枠
				g.SetColor(0xFF,0xB3,0xCF);
				g.DrawScaledImage(imgInterface, x+1, y+1+27*MenuSubY, 56*z/100 , 22*z/100, 0, 113, 66, 22);

				//アイコンの表示
				for (c = 0; c < T_Menu.Length; c++){
					// With UnitFlag 1, row 1 takes the icon at source x 96 and later rows shift
					// one icon left.
					if(UnitFlag == 1){
						if (c == 1){
							g.DrawScaledImage(imgMain, x+1+3+2, y+1+3+27*c+4, 16, 16, 96, 68, 16, 16);
						}else if(c > 1){
							g.DrawScaledImage(imgMain, x+1+3+2, y+1+3+27*c+4, 16, 16, 0+16*(c-1), 68, 16, 16);
						}else{
							g.DrawScaledImage(imgMain, x+1+3+2, y+1+3+27*c+4, 16, 16, 0+16*c, 68, 16, 16);
						}
					}else{
						g.DrawScaledImage(imgMain, x+1+3+2, y+1+3+27*c+4, 16, 16, 0+16*c, 68, 16, 16);
					}

					g.SetColor(23,40,91);
					g.DrawString(T_Menu[c], x+1+23-18+6+13+8, y-24+43+27*c-12+3);
				}
	
				if(ModeForm == 0){
					// The cursor moves 1 pixel every 6 KeyAnimeT ticks.
					g.DrawImage(imgMain, x+1+40+KeyAnimeT/6%2+24, y+7+27*MenuSubY+3, 66, 0, 16, 10);
				}

				// Filtering returns to the saved setting in ints[3].
				canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);
			}
			g.SetOrigin(ox, oy);
		}
	}
}
