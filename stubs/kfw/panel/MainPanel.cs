// Stand-in for the device's native text-input panel (kfw.panel.MainPanel): records each panel shown (title, default
// text, max length) and answers its callback at once with the next text queued by the host or a test in Answers_
// (null = cancelled), cut to the max length; with nothing queued it answers the default text.
using System.Collections.Generic;
using bririlin.unity.ui;

namespace kfw.panel
{
	public class MainPanel
	{
		public delegate void Callback(string text);

		/// <summary>次に入力される文字列（古い順）</summary>
		public static readonly Queue<string> Answers_ = new Queue<string>();
		/// <summary>出したパネル：タイトル、初めの文字列、最大長</summary>
		public static readonly List<string[]> Shown_ = new List<string[]>();

		private readonly string title_, text_;
		private readonly int max_;

		public MainPanel(string title, string text, int max)
		{
			title_ = title;
			text_ = text;
			max_ = max;
		}

		public void Show(Canvas canvas, Callback callback)
		{
			Shown_.Add(new string[] { title_, text_, max_.ToString() });
			string text = Answers_.Count > 0 ? Answers_.Dequeue() : text_;
			if(text != null && text.Length > max_){
				text = text.Substring(0, max_);
			}
			callback(text);
		}
	}
}
