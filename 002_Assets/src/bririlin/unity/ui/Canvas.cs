namespace bririlin.unity.ui
{
	/// <summary>
	/// 画面（キー状態、ソフトラベル、ブラウザ起動）
	/// </summary>
	public class Canvas
	{
		private static Canvas instance_;

		public static Canvas GetInstance()
		{
			if(instance_ == null){
				instance_ = new Canvas();
			}
			return instance_;
		}

		/// <summary>URLをブラウザで開く</summary>
		public static void OpenBrowser(string url)
		{
			Browser.Open(url);
		}

		/// <summary>アプリの新しい版を取りに行く（配布ページを開く）</summary>
		public static void VersionUp(string url)
		{
			OpenBrowser(url);
		}

		// ----- キー：ビット 1 << キー番号（0～9 数字、10 *、16 左、17 上、18 右、19 下、20 決定、21 ソフト1、22 ソフト2）
		public const int CK_LEFT = 1 << 16;
		public const int CK_UP = 1 << 17;
		public const int CK_RIGHT = 1 << 18;
		public const int CK_DOWN = 1 << 19;
		public const int CK_ENTER = 1 << 20;
		public const int CK_DEL = 1 << 22;

		private int press_, click_, lock_, state_, pulse_, repeat_;
		private readonly int[] hold_ = new int[32];
		private int repeatInterval_ = 10, doubleInterval_ = 4;

		/// <summary>ホスト：キーを押す（離すまで押されたまま）</summary>
		public void PressKey(int key)
		{
			press_ |= key;
		}

		public void ReleaseKey(int key)
		{
			press_ &= ~key;
		}

		/// <summary>キーを 1 回押して離す（次の UpdateKeyState で 1 フレームだけ押される）</summary>
		public void KeyClick(int key)
		{
			click_ |= key;
		}

		/// <summary>フレームの始めにキー状態を決める：押した最初のフレームがパルス、押し続けるとリピート間隔ごとにリピート</summary>
		public void UpdateKeyState()
		{
			lock_ &= press_;
			int now = (press_ & ~lock_) | click_;
			pulse_ = (now & ~state_) | click_;
			repeat_ = click_;
			click_ = 0;
			for(int i = 0; i < 32; i++){
				if((now & (1 << i)) == 0){
					hold_[i] = 0;
				}else if(hold_[i]++ % repeatInterval_ == 0){
					repeat_ |= 1 << i;
				}
			}
			state_ = now;
		}

		/// <summary>今押されているキーを確定済みにする（離すまで押されていないものとする）</summary>
		public void DecideKeyState()
		{
			lock_ |= press_;
			state_ = pulse_ = repeat_ = 0;
		}

		/// <summary>まだ読まれていない押下を捨てる</summary>
		public void ClearKeyBuffer()
		{
			click_ = pulse_ = repeat_ = 0;
		}

		public bool CheckKeyState(int key)
		{
			return (state_ & key) != 0;
		}

		public bool CheckKeyPulse(int key)
		{
			return (pulse_ & key) != 0;
		}

		public bool CheckKeyRepeat(int key)
		{
			return (repeat_ & key) != 0;
		}

		/// <summary>押し続けた時のリピート間隔（フレーム）</summary>
		public void SetKeyRepeatInterval(int frames)
		{
			repeatInterval_ = frames;
		}

		/// <summary>2 度押しとみなす間隔（フレーム）</summary>
		public void SetKeyDoubleInterval(int frames)
		{
			doubleInterval_ = frames;
		}

		// ----- ソフトラベル：設定したものが UpdateSoftLabel で表示される
		private readonly string[] softLabel_ = new string[4];
		private readonly string[] shownLabel_ = { string.Empty, string.Empty, null, null };

		public void SetSoftLabel(string left, string right, string left2, string right2)
		{
			softLabel_[0] = left;
			softLabel_[1] = right;
			softLabel_[2] = left2;
			softLabel_[3] = right2;
		}

		public void UpdateSoftLabel()
		{
			softLabel_.CopyTo(shownLabel_, 0);
		}

		/// <summary>表示中のソフトラベル（0 左、1 右）</summary>
		public string GetSoftLabel(int index)
		{
			return shownLabel_[index];
		}

		// ----- 描画
		private Graphics graphics_;
		private int background_;
		private bool linearFilter_;

		/// <summary>画面のグラフィックス</summary>
		public Graphics BeginPaint()
		{
			if(graphics_ == null){
				graphics_ = new Graphics();
			}
			return graphics_;
		}

		public void SetBackground(int color)
		{
			background_ = color;
		}

		public bool IsLinearFilterEnable()
		{
			return linearFilter_;
		}

		public void SetLinearFilterEnable(bool enable)
		{
			linearFilter_ = enable;
		}
	}
}
