// Stand-in for the native plugin's modal dialog (BririlinPlugin.ShowDialog): records each dialog it was asked to
// show, answers with the button a caller queued in Answers_, else the dialog's first button.
using System.Collections.Generic;

namespace bririlin.unity.native
{
	public static class BririlinPlugin
	{
		/// <summary>表示を頼まれたダイアログ（type, title, msg, buttons）</summary>
		public static readonly List<string[]> Shown_ = new List<string[]>();
		/// <summary>次のダイアログの答え（Dialog.BUTTON_* の値）</summary>
		public static readonly Queue<int> Answers_ = new Queue<int>();

		public static int ShowDialog(int type, string title, string msg, string buttons)
		{
			lock(Answers_){
				Shown_.Add(new string[] { type.ToString(), title, msg, buttons });
				if(Answers_.Count > 0){
					return Answers_.Dequeue();
				}
			}
			// 最初のボタン：お知らせ・警告・エラーは OK、YES/NO 系は YES
			return type < 3 ? 1 : 4;
		}
	}
}
