// Stand-in for the framework's font (bririlin.unity.ui.Font, rendered by Unity on the device): keeps size, height
// and style, and measures strings from their characters: a half-width character is half the font's height wide,
// any other character the full height. Drawing goes to the Graphics stand-in's record.
using System.Collections.Generic;
using bririlin.unity.util;

namespace bririlin.unity.ui
{
	public class Font
	{
		/// <summary>標準のフォントサイズ（SetSize(0) で戻る）</summary>
		public const int DEFAULT_SIZE = 12;
		/// <summary>要求されたフォントの拡大率（百分率）</summary>
		public static int requestFontScale_ = 100;
		/// <summary>日本語以外のテキストのフォント拡大率（百分率）</summary>
		public static int localizeFontScale_ = 100;

		private static readonly Stack<bool> localize_ = new Stack<bool>(new bool[] { true });
		private static int localizeLock_;

		private int size_;
		private int height_;
		private int style_;

		public Font()
		{
			SetSize(0, true);
		}

		public Font(Font f)
		{
			CopyFrom(f);
		}

		internal void CopyFrom(Font f)
		{
			size_ = f.size_;
			height_ = f.height_;
			style_ = f.style_;
		}

		/// <summary>サイズを設定する（0 で標準）。scale なら requestFontScale_ を掛けた高さにする</summary>
		public void SetSize(int size, bool scale)
		{
			if(size == 0){
				size = DEFAULT_SIZE;
			}
			size_ = size;
			height_ = scale ? size * requestFontScale_ / 100 : size;
		}

		public int GetSize()
		{
			return size_;
		}

		public int GetHeight()
		{
			return height_;
		}

		/// <summary>全角 1 文字の幅</summary>
		public int GetWidth()
		{
			return height_;
		}

		public void SetStyle(int style)
		{
			style_ = style;
		}

		public int GetStyle()
		{
			return style_;
		}

		/// <summary>描画の拡大率（百分率）に合わせた高さにする</summary>
		public void AdjustFontSize(float scaleRatio)
		{
			height_ = (int)(height_ * scaleRatio / 100.0f + 0.5f);
		}

		// ----- ローカライズ -----
		public static void PushLocalizeSetting(bool enable)
		{
			localize_.Push(enable);
		}

		public static void PopLocalizeSetting()
		{
			localize_.Pop();
		}

		/// <summary>Unlock までローカライズ設定を無効にする</summary>
		public static void LockLocalizeSetting()
		{
			localizeLock_++;
		}

		public static void UnlockLocalizeSetting()
		{
			localizeLock_--;
		}

		/// <summary>日本語以外の表示でフォントの拡大が要るか</summary>
		public bool IsNeedLocalizeScale()
		{
			return localizeLock_ == 0 && localize_.Peek() && !Language.Japanese() && localizeFontScale_ != 100;
		}

		public int GetLocalizeScale()
		{
			return size_ * localizeFontScale_ / 100;
		}

		// ----- 幅と描画 -----
		/// <summary>タグを解釈しない幅</summary>
		public float StringWidth2F(string text)
		{
			float w = 0;
			foreach(char c in text){
				w += (c < 0x80 || (0xFF61 <= c && c <= 0xFF9F)) ? height_ / 2.0f : height_;
			}
			return w;
		}

		public int StringWidth2(string text)
		{
			return (int)(StringWidth2F(text) + 0.01f);
		}

		/// <summary>幅（Graphics のテキスト自動配置が有効ならタグを解釈する）</summary>
		public float StringWidthF(string text)
		{
			return Graphics.IsAutoTextLayout() ? TextLayout.StringWidthF(this, text) : StringWidth2F(text);
		}

		public int StringWidth(string text)
		{
			return (int)(StringWidthF(text) + 0.01f);
		}

		/// <summary>このフォントで文字列を描く（左上基準、タグなし）</summary>
		public void Draw(Graphics g, string text, float x, float y)
		{
			g.DrawText(this, text, x, y, 0);
		}

		public void Dispose()
		{
		}
	}
}
