using System;
using System.Collections.Generic;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace bririlin.unity.form
{
	/// <summary>
	/// フォームのスタック。1 フレーム（Frame）で一番上のフォームを更新し、全フォームを下から描く
	/// </summary>
	public class FormManager
	{
		private static FormManager instance_;
		private readonly List<FormBase> forms_ = new List<FormBase>();
		/// <summary>描画中のフォーム（タッチ領域の持ち主）</summary>
		internal FormBase drawing_;
		/// <summary>上のフォームが外れて次のフレームで Resume するフォーム</summary>
		private FormBase resume_;
		private bool busy_;
		private int targetFps_ = 30, fps_, frames_;
		private long second_;

		public FormManager()
		{
			instance_ = this;
		}

		/// <summary>ゲームは global::form.FormManager の名前でも使う（同じもの）</summary>
		public static FormManager GetInstance()
		{
			return instance_ ?? new global::form.FormManager();
		}

		/// <summary>フォームを積んで初期化する</summary>
		public bool Push(FormBase form)
		{
			forms_.Add(form);
			form.Init();
			ShowSoftLabel(GetTopForm());
			return true;
		}

		internal bool Pop(FormBase form)
		{
			bool top = form == GetTopForm();
			forms_.Remove(form);
			form.Finish();
			if(top){
				resume_ = GetTopForm();
			}
			return true;
		}

		/// <summary>一番上のフォームを終了し、form に替える</summary>
		public bool ChangeCurrentForm(FormBase form)
		{
			if(forms_.Count > 0){
				FormBase old = forms_[forms_.Count - 1];
				forms_.RemoveAt(forms_.Count - 1);
				old.Finish();
			}
			return Push(form);
		}

		public bool RemoveAllForms()
		{
			while(forms_.Count > 0){
				FormBase form = forms_[forms_.Count - 1];
				forms_.RemoveAt(forms_.Count - 1);
				form.Finish();
			}
			return true;
		}

		public FormBase GetTopForm()
		{
			return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
		}

		/// <summary>index 番目（0 が一番下）のフォーム</summary>
		public FormBase GetForm(int index)
		{
			return forms_[index];
		}

		public int GetFormsNum()
		{
			return forms_.Count;
		}

		/// <summary>全フォームを下から描く（フレームの中では最後に必ず描かれるので何もしない）</summary>
		public void DrawAllForms()
		{
			if(!busy_){
				busy_ = true;
				Paint();
				busy_ = false;
			}
		}

		public void SetTargetFps(int fps)
		{
			targetFps_ = fps;
		}

		/// <summary>この 1 秒間に回ったフレーム数</summary>
		public int GetFps()
		{
			return fps_;
		}

		/// <summary>画面キャプチャ中か（キャプチャはしない）</summary>
		public bool IsCapturing()
		{
			return false;
		}

		/// <summary>
		/// 1 フレーム：他スレッドから積まれた処理、タッチとキーの入力、一番上のフォームの更新（上が外れた時は先に Resume）、全フォームの描画
		/// </summary>
		public void Frame()
		{
			busy_ = true;
			IApplication.GetCurrentApp().RunQueuedWork();
			global::surface.GameView view = global::surface.GameView.GetInstance();
			view.ProcessTouch();
			Canvas.GetInstance().UpdateKeyState();
			TouchEffectManager.GetInstance().Update();
			FormBase top = GetTopForm();
			if(top != null && top == resume_){
				top.Resume();
				ShowSoftLabel(top);
			}
			resume_ = null;
			if(top != null){
				top.Update();
			}
			// このフレームでフォームが設定したソフトラベル（フォームの ChangeState）をこのフレームと一緒に表示する
			Canvas.GetInstance().UpdateSoftLabel();
			Graphics.BeginFrame();
			view.ClearTouchComponent();
			Paint();
			busy_ = false;
			frames_++;
			long now = Environment.TickCount64;
			if(now - second_ >= 1000){
				fps_ = frames_;
				frames_ = 0;
				second_ = now;
			}
		}

		private void Paint()
		{
			Graphics g = Canvas.GetInstance().BeginPaint();
			for(int i = 0; i < forms_.Count; i++){
				drawing_ = forms_[i];
				drawing_.Draw(g);
			}
			drawing_ = null;
		}

		/// <summary>一番上になったフォームのソフトラベルを出す</summary>
		private void ShowSoftLabel(FormBase form)
		{
			string[] labels = form.formLabels_;
			Canvas canvas = Canvas.GetInstance();
			canvas.SetSoftLabel(labels[0], labels[1], labels[2], labels[3]);
			canvas.UpdateSoftLabel();
		}
	}
}
