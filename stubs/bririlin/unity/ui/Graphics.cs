// Stand-in for the framework's renderer (bririlin.unity.ui.Graphics, drawn by Unity on the device): keeps the real
// drawing state (colour, origin, clip, font, render/blend modes, flip, matrices) and records every draw call, placed
// on the screen, in the per-frame list Frame_ that the host prints (cleared by BeginFrame).
using System;
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class Graphics
	{
		/// <summary>描画 1 回分の記録（画面座標）</summary>
		public class Record
		{
			public string Kind, Text;
			public float X, Y, W, H;
			public int Color;

			public override string ToString()
			{
				return Kind + " \"" + Text + "\" " + X + "," + Y + " " + W + "x" + H + " #" + Color.ToString("X8");
			}
		}

		/// <summary>このフレームの描画記録</summary>
		public static readonly List<Record> Frame_ = new List<Record>();

		public static void BeginFrame()
		{
			Frame_.Clear();
		}

		// ----- 色 -----
		public static int GetColorOfRGB(int r, int g, int b)
		{
			return unchecked((int)0xFF000000) | (r & 0xFF) << 16 | (g & 0xFF) << 8 | (b & 0xFF);
		}

		/// <summary>ARGB で表した色をこのグラフィックスの色に変換する</summary>
		public static int GetColorOfName(int argb)
		{
			return argb;
		}

		// ----- テキスト配置 -----
		private static readonly Stack<bool> autoTextLayout_ = new Stack<bool>(new bool[] { false });

		/// <summary>DrawString をタグ解釈つき（TextLayout）にするかどうか</summary>
		public static void SetAutoTextLayout(bool enable)
		{
			lock (autoTextLayout_)
			{
				// the boot thread sets it while the main thread draws
				autoTextLayout_.Pop();
				autoTextLayout_.Push(enable);
			}
		}

		public static void PushAutoTextLayout(bool enable)
		{
			autoTextLayout_.Push(enable);
		}

		public static void PopAutoTextLayout()
		{
			autoTextLayout_.Pop();
		}

		internal static bool IsAutoTextLayout()
		{
			lock (autoTextLayout_)
			{
				return autoTextLayout_.Peek();
			}
		}

		/// <summary>標準の行間</summary>
		public static int GetLineSpace()
		{
			return 2;
		}

		// ----- 状態 -----
		public bool fontScaleOffsetEnable_ = true;
		private int color_ = GetColorOfRGB(0, 0, 0);
		private int originX_, originY_;
		private float[] clip_;
		private readonly Stack<float[]> clips_ = new Stack<float[]>();
		private Font font_ = new Font();
		private int[] renderMode_ = { 0, 255, 0 };
		private readonly Stack<int[]> renderModes_ = new Stack<int[]>();
		private readonly Stack<int[]> blendModes_ = new Stack<int[]>();
		private int flip_;
		private readonly List<Matrix> matrices_ = new List<Matrix>();
		private readonly Stack<bool> localCoords_ = new Stack<bool>();

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		public int GetColor()
		{
			return color_;
		}

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		public void SetFont(Font font)
		{
			font_ = font;
		}

		/// <summary>現在のフォント（f を渡すとそこへ写す）</summary>
		public Font GetFont(Font f = null)
		{
			if(f == null){
				return font_;
			}
			f.CopyFrom(font_);
			return f;
		}

		/// <summary>描画の拡大率（百分率）</summary>
		public float GetScale()
		{
			return IApplication.GetCurrentApp().GetScaleRatio(false);
		}

		public void SetFlipMode(int flip)
		{
			flip_ = flip;
		}

		// ----- クリップ -----
		public void SetClip(float x, float y, float w, float h)
		{
			clip_ = new float[] { x + originX_, y + originY_, w, h };
		}

		public void ClearClip()
		{
			clip_ = null;
		}

		/// <summary>クリップを積む（intersect なら今のクリップと重なる部分）。PopClip で戻す</summary>
		public void ClipRect(float x, float y, float w, float h, bool intersect)
		{
			clips_.Push(clip_);
			float[] c = { x + originX_, y + originY_, w, h };
			if(intersect && clip_ != null){
				float x1 = Math.Max(c[0], clip_[0]), y1 = Math.Max(c[1], clip_[1]);
				c = new float[] { x1, y1, Math.Max(0, Math.Min(c[0] + c[2], clip_[0] + clip_[2]) - x1), Math.Max(0, Math.Min(c[1] + c[3], clip_[1] + clip_[3]) - y1) };
			}
			clip_ = c;
		}

		public void PopClip()
		{
			clip_ = clips_.Pop();
		}

		// ----- 描画モード -----
		public void SetRenderMode(int op = 0, int src = 255, int dst = 0)
		{
			renderMode_ = new int[] { op, src, dst };
		}

		public void PushRenderMode(int op, int src, int dst)
		{
			renderModes_.Push(renderMode_);
			SetRenderMode(op, src, dst);
		}

		/// <summary>積んだ描画モードへ戻す。積んでいなければ通常に（ライブの描画は半透明の時だけ積み、毎回戻す）</summary>
		public void PopRenderMode()
		{
			renderMode_ = renderModes_.Count > 0 ? renderModes_.Pop() : new int[] { 0, 255, 0 };
		}

		public int GetRenderModeOperator()
		{
			return renderMode_[0];
		}

		public int GetRenderModeSrcRatio()
		{
			return renderMode_[1];
		}

		public void PushBlendMode(int mode, int r, int g, int b, int a)
		{
			blendModes_.Push(new int[] { mode, r, g, b, a });
		}

		public void PopBlendMode()
		{
			blendModes_.Pop();
		}

		// ----- 行列 -----
		public void PushMatrix(Matrix m)
		{
			matrices_.Add(m);
		}

		public void PopMatrix()
		{
			matrices_.RemoveAt(matrices_.Count - 1);
		}

		/// <summary>ローカル行列が掛かっているか</summary>
		public bool CheckLocalMatrix()
		{
			return matrices_.Count > 0;
		}

		/// <summary>
		/// ローカル行列が掛かっていれば、(dx, dy) への平行移動を行列の外側へ入れて座標を 0 にする
		/// （(dx, dy) を原点として行列が掛かる）
		/// </summary>
		public void BeginLocalCoordination(ref float dx, ref float dy)
		{
			bool local = CheckLocalMatrix();
			localCoords_.Push(local);
			if(local){
				matrices_.Insert(0, Matrix.TranslateTemporary(dx, dy));
				dx = dy = 0.0f;
			}
		}

		public void BeginLocalCoordination(ref int dx, ref int dy)
		{
			float x = dx, y = dy;
			BeginLocalCoordination(ref x, ref y);
			dx = (int)x;
			dy = (int)y;
		}

		public void EndLocalCoordination()
		{
			if(localCoords_.Pop()){
				matrices_.RemoveAt(0);
			}
		}

		/// <summary>矩形を現在の行列で変換した外接矩形</summary>
		public RectangleF GetTransRectGUI(float x, float y, float w, float h, RectangleF rect)
		{
			float[] p = Map(x, y, w, h);
			if(rect == null){
				rect = new RectangleF();
			}
			rect.Set(p[0], p[1], p[2], p[3]);
			return rect;
		}

		// 行列と原点で画面座標へ：x, y, w, h
		private float[] Map(float x, float y, float w, float h)
		{
			float x1 = x, y1 = y, x2 = x + w, y2 = y + h;
			for(int i = matrices_.Count - 1; i >= 0; i--){
				matrices_[i].MapPoints(ref x1, ref y1);
				matrices_[i].MapPoints(ref x2, ref y2);
			}
			return new float[] { Math.Min(x1, x2) + originX_, Math.Min(y1, y2) + originY_, Math.Abs(x2 - x1), Math.Abs(y2 - y1) };
		}

		private void Add(string kind, string text, float x, float y, float w, float h)
		{
			float[] p = Map(x, y, w, h);
			if(clip_ != null && (p[0] >= clip_[0] + clip_[2] || p[0] + p[2] <= clip_[0] || p[1] >= clip_[1] + clip_[3] || p[1] + p[3] <= clip_[1])){
				return; // クリップの外
			}
			Frame_.Add(new Record { Kind = kind, Text = text, X = p[0], Y = p[1], W = p[2], H = p[3], Color = color_ });
		}

		// ----- 図形 -----
		public void FillRect(float x, float y, float w, float h)
		{
			Add("fill", "", x, y, w, h);
		}

		public void DrawRect(float x, float y, float w, float h)
		{
			Add("rect", "", x, y, w, h);
		}

		public void DrawRect2(float x, float y, float w, float h)
		{
			Add("rect", "", x, y, w, h);
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width)
		{
			Add("line", "", Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
		}

		// ----- 画像 -----
		public void DrawImage(Image img, float x, float y)
		{
			DrawImage(img, x, y, 0, 0, img.GetWidth(), img.GetHeight());
		}

		public void DrawImage(Image img, float x, float y, int sx, int sy, int w, int h)
		{
			DrawScaledImage(img, x, y, w, h, sx, sy, w, h);
		}

		public void DrawScaledImage(Image img, float x, float y, float w, float h, int sx, int sy, int sw, int sh)
		{
			Add("image", img + " " + sx + "," + sy + " " + sw + "x" + sh + (flip_ != 0 ? " flip" + flip_ : ""), x, y, w, h);
		}

		// ----- 文字列 -----
		public void DrawString(string text, float x, float y, int anchor = 0)
		{
			if(IsAutoTextLayout()){
				TextLayout.Draw(this, text, x, y, color_, anchor);
			}else{
				DrawText(font_, text, x, y, anchor);
			}
		}

		public void DrawString(int value, float x, float y, int anchor = 0)
		{
			DrawString(value.ToString(), x, y, anchor);
		}

		public void DrawString(TextFormat lf, string text, float x, float y, int anchor = 0)
		{
			TextLayout.Draw(lf, this, text, x, y, color_, anchor);
		}

		/// <summary>縁取り文字</summary>
		public void DrawStringBold(string text, float x, float y, int edgeColor, int anchor = 0)
		{
			int color = color_;
			color_ = edgeColor;
			Add("edge", text, x - 1, y - 1, font_.StringWidth(text) + 2, font_.GetHeight() + 2);
			color_ = color;
			DrawString(text, x, y, anchor);
		}

		/// <summary>タグを解釈しない文字列</summary>
		public void DrawString2(string text, float x, float y)
		{
			DrawText(font_, text, x, y, 0);
		}

		public void DrawString2(string text, float x, float y, int anchor, int color)
		{
			int c = color_;
			color_ = color;
			DrawText(font_, text, x, y, anchor);
			color_ = c;
		}

		/// <summary>タグを解釈しない 1 行の文字列。anchor：1 左 2 中央 4 右 / 0x10 上 0x20 中央 0x40 下</summary>
		internal void DrawText(Font font, string text, float x, float y, int anchor)
		{
			float w = font.StringWidthF(text);
			int h = font.GetHeight();
			if((anchor & 2) != 0) x -= w / 2;
			if((anchor & 4) != 0) x -= w;
			if((anchor & 0x20) != 0) y -= h / 2.0f;
			if((anchor & 0x40) != 0) y -= h;
			Add("text", text, x, y, w, h);
		}
	}
}
