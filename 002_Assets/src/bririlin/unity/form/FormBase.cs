/*
 * Base class for screens kept on a FormManager stack. Its lifecycle and touch hooks are virtual
 * and return fixed defaults when not overridden. Push and Pop forward to the FormManager
 * singleton, and soft labels are cached per form.
 */
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace bririlin.unity.form
{
	/// <summary>
	/// フォーム（画面）。FormManager に積まれ、一番上のフォームだけが更新される
	/// </summary>
	public class FormBase
	{
		/// <summary>
		/// Identifier fixed by the constructor and returned by GetId.
		/// </summary>
		private readonly int formId_;
		/// <summary>このフォームのソフトラベル（左、右、左2、右2）</summary>
		internal readonly string[] formLabels_ = new string[4];

		public FormBase(int id)
		{
			formId_ = id;
		}

		public int GetId()
		{
			return formId_;
		}

		/// <summary>積まれた時の初期化</summary>
		public virtual bool Init()
		{
			return true;
		}

		/// <summary>1 フレームの更新（一番上のフォームだけ）</summary>
		public virtual bool Update()
		{
			return true;
		}

		public virtual void Draw(Graphics g)
		{
		}

		/// <summary>上のフォームが外れて再び一番上になった</summary>
		public virtual bool Resume()
		{
			return true;
		}

		/// <summary>外される時の終了処理</summary>
		public virtual bool Finish()
		{
			return true;
		}

		/// <summary>タッチ領域の値の種類 type（上位 16 ビット）の今の値</summary>
		public virtual int GetTouchValue(int type, int index)
		{
			// -1 is returned for every type a subclass does not handle.
			return -1;
		}

		/// <summary>タッチ領域がタップされた：種類 type（上位 16 ビット）に value を設定する</summary>
		public virtual void SetTouchValue(int type, int value)
		{
		}

		/// <summary>タッチイベント。true なら続けて標準の処理（SetTouchValue など）を行う</summary>
		public virtual bool OnTouchEvent(TouchEvent e)
		{
			return true;
		}

		/// <summary>メインの画面か（ダイアログなどは false）</summary>
		public virtual bool CheckMainWindow()
		{
			return true;
		}

		public bool Push(FormBase form)
		{
			return FormManager.GetInstance().Push(form);
		}

		public bool Pop()
		{
			return FormManager.GetInstance().Pop(this);
		}

		/// <summary>ソフトラベルを設定する（一番上のフォームなら画面にも。表示の更新は Canvas.UpdateSoftLabel）</summary>
		public void SetSoftLabel(string left, string right, string left2, string right2)
		{
			formLabels_[0] = left;
			formLabels_[1] = right;
			formLabels_[2] = left2;
			formLabels_[3] = right2;
			// Labels are stored on every call but reach the Canvas only while this form is the top
			// form. A covered form updates just its own cache.
			if(FormManager.GetInstance().GetTopForm() == this){
				Canvas.GetInstance().SetSoftLabel(left, right, left2, right2);
			}
		}
	}
}
