using System;
using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace surface
{
	/// <summary>
	/// ゲームの画面：描画中のフレームに登録されたタッチ領域と、ホストから来たタッチをそれに当てて一番上のフォームへ送る処理
	/// </summary>
	public class GameView
	{
		private static GameView instance_;
		/// <summary>下のバーに状態を出すか（ゲームが使う）</summary>
		public int StatusXFlag;
		/// <summary>このフレームのタッチ領域（登録順、後のものが上）</summary>
		public readonly List<TouchComponent> components_ = new List<TouchComponent>();
		private readonly Queue<int[]> input_ = new Queue<int[]>();
		/// <summary>今触れている領域（最初に触れたもの）</summary>
		private TouchComponent touch_;
		private int lastX_, lastY_;
		/// <summary>下のバー、スクロールバー、スライダーのドラッグ：スクロール中か（離してもクリックにしない）、最後に送った位置（y）</summary>
		private bool scroll_;
		private int scrollY_;

		public static GameView GetInstance()
		{
			if(instance_ == null){
				instance_ = new GameView();
			}
			return instance_;
		}

		/// <summary>ゲーム画面の幅：縦画面なら 240、横画面なら高さ 240 に合わせた幅</summary>
		public int GetGameWidth()
		{
			IApplication app = IApplication.GetCurrentApp();
			return app.IsSide() ? app.GetWidth() * 240 / app.GetHeight() : 240;
		}

		public int GetGameHeight()
		{
			IApplication app = IApplication.GetCurrentApp();
			return app.IsSide() ? 240 : app.GetHeight() * 240 / app.GetWidth();
		}

		/// <summary>横画面で左右に出るソフトキーの幅</summary>
		public int GetSideSoftWidth()
		{
			return (GetGameWidth() - 240) / 2;
		}

		// ----- タッチ領域の登録（描画中のフォームのもの）
		/// <summary>画面全体（値なし）</summary>
		public static void AddTouch(int id)
		{
			AddTouch(id, -1, null);
		}

		public static void AddTouch(int id, TouchOption option)
		{
			AddTouch(id, -1, option);
		}

		public static void AddTouch(int id, int value, TouchOption option)
		{
			GameView view = GetInstance();
			view.Add(id, 0, 0, view.GetGameWidth(), view.GetGameHeight(), value, option);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h)
		{
			AddTouch(g, id, x, y, w, h, -1, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value)
		{
			AddTouch(g, id, x, y, w, h, value, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption option)
		{
			GetInstance().Add(id, g.GetOriginX() + x, g.GetOriginY() + y, w, h, value, option);
		}

		/// <summary>スプライト seb のコマ frame を (x, y) に描いた領域</summary>
		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value)
		{
			int[] r = seb.GetBoundingRect();
			TouchComponent c = GetInstance().Add(id, g.GetOriginX() + x + r[0], g.GetOriginY() + y + r[1], r[2], r[3], value, null);
			c.paintX = g.GetOriginX() + x;
			c.paintY = g.GetOriginY() + y;
			c.paintFrame = frame;
		}

		private TouchComponent Add(int id, int x, int y, int w, int h, int value, TouchOption option)
		{
			TouchComponent c = new TouchComponent(id, x, y, w, h, value, option, FormManager.GetInstance().drawing_);
			components_.Add(c);
			return c;
		}

		public void ClearTouchComponent()
		{
			components_.Clear();
		}

		/// <summary>id と value の領域（なければ null）</summary>
		public TouchComponent GetComponent(int id, int value)
		{
			foreach(TouchComponent c in components_){
				if(c.id == id && c.value == value){
					return c;
				}
			}
			return null;
		}

		/// <summary>今のタッチが id の領域から始まったか</summary>
		public bool CheckFirstTouch(int id)
		{
			return touch_ != null && touch_.id == id;
		}

		public TouchEffect AddEffect(int type, int x, int y, int frame, TouchComponent component)
		{
			return TouchEffectManager.GetInstance().Add(new TouchEffect(this, type, x, y, frame, component));
		}

		// ----- ホストからのタッチ（ゲーム画面の座標）
		/// <summary>type：TouchEvent.TYPE_DOWN、TYPE_GRID_DRAG（指を動かした）、TYPE_UP</summary>
		public void Touch(int type, int x, int y)
		{
			input_.Enqueue(new int[] { type, x, y });
		}

		/// <summary>
		/// フレームの始めに、来たタッチを前のフレームの領域に当てて一番上のフォームの OnTouchEvent へ送る。
		/// 触れた領域の中で離すとクリックになり、OnTouchEvent が true なら Click の処理をする
		/// </summary>
		public void ProcessTouch()
		{
			while(input_.Count > 0){
				int[] t = input_.Dequeue();
				FormBase form = FormManager.GetInstance().GetTopForm();
				if(t[0] == TouchEvent.TYPE_DOWN){
					touch_ = Hit(t[1], t[2], form);
					if(touch_ != null && touch_.id == 31){
						// 事務所の下のバー：右の売上の枠（x 149～）から触れたら 1。決定でチャート、0 なら艺人へ（GameForm.RunKey）
						StatusXFlag = t[1] - touch_.x_ >= 149 ? 1 : 0;
					}
					lastX_ = t[1];
					lastY_ = t[2];
				}
				TouchComponent c = touch_;
				if(c == null || form == null){
					continue;
				}
				TouchEvent e = new TouchEvent(t[0], t[1], t[2], t[1] - lastX_, t[2] - lastY_, c);
				lastX_ = t[1];
				lastY_ = t[2];
				bool on = form.OnTouchEvent(e);
				if(on && c.id == 31 && c.option_ != null && c.option_.drag_ != null){
					ScrollBar(form, c, t[0], t[2]);
				}else if(on && (c.id == 12 || c.id == 19)){
					Slide(form, c, t[1], t[2]);
				}
				if(t[0] == TouchEvent.TYPE_UP){
					touch_ = null;
					bool scrolled = scroll_;
					scroll_ = false;
					if(!scrolled && c.Contains(t[1], t[2]) && form.OnTouchEvent(new TouchEvent(TouchEvent.TYPE_CLICK, t[1], t[2], e.dx, e.dy, c))){
						Click(form, c);
					}
				}
			}
		}

		/// <summary>
		/// 事務所の下のバー（31、TouchOption.Drag(0, 10, 4)）を縦にドラッグ：drag_[1] 動いたらスクロール（GameForm の値 0x120000 が 1 の間は
		/// 押した表示なし、離してもクリックにしない）、drag_[1] * drag_[2]（バーの 1 項目ほど）動くごとに上下キーで項目を送る（指を上げると次へ）
		/// </summary>
		private void ScrollBar(FormBase form, TouchComponent c, int type, int y)
		{
			if(type == TouchEvent.TYPE_DOWN){
				scroll_ = false;
				scrollY_ = y;
			}else if(type == TouchEvent.TYPE_UP){
				if(scroll_){
					form.SetTouchValue(0x120000, 0);
				}
			}else if(!scroll_ && Math.Abs(y - scrollY_) >= c.option_.drag_[1]){
				scroll_ = true;
				form.SetTouchValue(0x120001, 1);
			}
			int step = c.option_.drag_[1] * c.option_.drag_[2];
			if(scroll_ && type == TouchEvent.TYPE_GRID_DRAG && Math.Abs(y - scrollY_) >= step){
				Canvas.GetInstance().KeyClick(y < scrollY_ ? Canvas.CK_DOWN : Canvas.CK_UP);
				scrollY_ += y < scrollY_ ? -step : step;
			}
		}

		/// <summary>
		/// スクロールバー（12、TouchOption.Create(件数, 表示行数, 選択の種類)）と横のスライダー（19、TouchOption.Drag(x, y, 幅, 0, 段数, 0)）：
		/// 触れている間（押す、動かす、離す）指の位置の値をフォームへ送り、離してもクリックにしない。バーは先頭の行（値の種類 0x40000）を
		/// 0～件数-表示行数 で決め、その前に選択を表示する行の中へ寄せる。スライダーは段を決め、続けて ExtendValues も送る
		/// </summary>
		private void Slide(FormBase form, TouchComponent c, int x, int y)
		{
			scroll_ = true;
			int[] v = c.option_.values_, d = c.option_.drag_;
			if(c.id == 12){
				int first = Step(y, c.y_, c.h_, v[0] - v[1] + 1);
				int row = Math.Max(first, Math.Min(form.GetTouchValue(v[2], 0), first + v[1] - 1));
				form.SetTouchValue(v[2] | row, row);
				form.SetTouchValue(c.value | first, first);
				return;
			}
			int step = Step(x, d[0], d[2], d[4]);
			form.SetTouchValue(c.value | step, step);
			foreach(int e in c.option_.extendValues_){
				form.SetTouchValue(e, e & 0xFFFF);
			}
		}

		/// <summary>長さ length の始め start から pos の位置が n 等分のどこか（0～n-1）</summary>
		private static int Step(int pos, int start, int length, int n)
		{
			return Math.Max(0, Math.Min(n - 1, (pos - start) * n / length));
		}

		/// <summary>点を含む、一番上のフォームの領域（後に登録したものが優先）。余白は他の領域のない所だけ広げる</summary>
		private TouchComponent Hit(int x, int y, FormBase form)
		{
			for(int pass = 0; pass < 2; pass++){
				for(int i = components_.Count - 1; i >= 0; i--){
					TouchComponent c = components_[i];
					if((c.form_ == null || c.form_ == form) && c.Contains(x, y, pass == 1)){
						return c;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// クリックの処理：種類のない値（0～31）はそのキーを押す。種類のある値はフォームへ SetTouchValue(値, 下位 16 ビット)、
		/// 続けて ExtendValues も。ボタン（id 2、3）、事務所の下のバー（31）と、既に選ばれていた項目をもう一度押した時は決定キーを押す。
		/// id 0 はカーソル項目：種類のない値はカーソル（種類 0x30000）の位置
		/// </summary>
		private void Click(FormBase form, TouchComponent c)
		{
			Canvas canvas = Canvas.GetInstance();
			int[] ext = c.option_ == null ? null : c.option_.extendValues_;
			bool enter = c.id == 2 || c.id == 3 || c.id == 31;
			int value = c.id == 0 && c.value >= 0 && c.value < 0x10000 ? 0x30000 | c.value : c.value;
			if(value >= 0 && (value & unchecked((int)0xFFFF0000)) == 0){
				canvas.KeyClick(1 << value);
			}else if(value != -1){
				int v = value & 0xFFFF;
				enter |= ext == null && form.GetTouchValue(value, v) == v;
				form.SetTouchValue(value, v);
			}
			if(ext != null){
				foreach(int x in ext){
					form.SetTouchValue(x, x & 0xFFFF);
				}
			}
			if(enter){
				canvas.KeyClick(Canvas.CK_ENTER);
			}
		}
	}
}
