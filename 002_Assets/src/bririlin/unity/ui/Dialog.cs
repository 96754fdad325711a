/*
 * Dialog collects a dialog type, a translated title, a message and button labels, then Show passes
 * them to a native plugin and returns the plugin's result. SetText may attach a link, separated
 * from the message by a tab. Show opens that link in the browser when the result is 1 or 4. Call
 * SetText and SetButtons before Show so their values reach the plugin.
 */
using System;

namespace bririlin.unity.ui
{
	/// <summary>
	/// ダイアログ
	/// </summary>
	/// <remarks>
	/// 言語システム对应
	/// </remarks>
	public class Dialog
	{
		/// <summary>お知らせ</summary>
		public const int DIALOG_INFO = 0;
		/// <summary>警告ダイアログ</summary>
		public const int DIALOG_WARNING = 1;
		/// <summary>エラーダイアログ</summary>
		public const int DIALOG_ERROR = 2;
		/// <summary>Yes / No</summary>
		public const int DIALOG_YESNO = 3;
		/// <summary>Yes / No / キャンセル</summary>
		public const int DIALOG_YESNOCANCEL = 4;

		/// <summary>
		/// Button values are distinct powers of two; Show checks the plugin's result against 1 and
		/// 4.
		/// </summary>
		public const int BUTTON_OK = 1;
		public const int BUTTON_CANCEL = 2;
		public const int BUTTON_YES = 4;
		public const int BUTTON_NO = 8;

		private Font font_;
		private string title_;
		private string msg_;
		private string[] cmds_;
		private int background_;
		private int type_;
		private string url_;

		/// <summary>
		/// 汎用ダイアログをインスタンス化します
		/// </summary>
		/// <param name="type">ダイアログのタイプ DIALOG_??</param>
		/// <param name="title">タイトル</param>
		public Dialog (int type, string title)
		{
			type_ = type;
			title_ = bririlin.unity.util.Language.TranslateText(title, true);
			this.font_ = new Font ();
			this.msg_ = "";
			// unchecked is required because 0xFF000000 exceeds int.MaxValue, so the cast wraps to
			// a negative int.
			background_ = Graphics.GetColorOfName (unchecked((int)0xFF000000));
		}

		// --------------------------------------------------

		public void SetFont (Font f)
		{
			font_ = f;
		}

		// --------------------------------------------------
		public void SetText (string msg)
		{
			// Text before the first tab becomes the message and the next piece becomes url_. For
			// example, "A<br>B\tX" gives the message "A\nB" after translation, and url_ becomes
			// "X".
			string[] a = bririlin.unity.util.StringUtil.Split(msg, "\t");
			msg_ = bririlin.unity.util.Language.TranslateText(a[0], true);
			msg_ = bririlin.unity.util.StringUtil.Replace(msg_, "<br>", "\n");
			// Reset so a link from an earlier SetText does not carry over.
			url_ = null;
			if(1 < a.Length){
				url_ = a[1];
			}
		}

		// --------------------------------------------------
		public void SetButtons(params string[] buttons)
		{
			cmds_ = buttons;
		}

		// --------------------------------------------------
		/// <summary>
		/// ダイアログの背景色を設定します
		/// </summary>
		/// <param name="c">RGB</param>
		public void SetBackground (int c)
		{
			background_ = c;
		}

		// --------------------------------------------------
		public void SetSoftLabel (int key, string label)
		{
		}

		// --------------------------------------------------
		/// <summary>
		/// ダイアログを表示する
		/// </summary>
		/// <returns>選択されたボタンのタグ</returns>
		public int Show ()
		{
			// Stays null when no buttons were set; otherwise the labels are joined with commas, so
			// {"OK","Cancel"} becomes "OK,Cancel".
			string b = null;
			if(cmds_ != null){
				b = "";
				for(int i = 0; i < cmds_.Length; i++){
					if(i != 0){
						b += ",";
					}
					b += cmds_[i];
				}
			}
			int rtn = bririlin.unity.native.BririlinPlugin.ShowDialog(type_, title_, msg_, b);
			if(url_ != null){
				// OK/YES
				if(rtn == 1 || rtn == 4){
					Canvas.OpenBrowser(url_);
				}
			}
			return rtn;
		}
	}
}
