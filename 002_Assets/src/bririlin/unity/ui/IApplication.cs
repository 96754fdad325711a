using System.Collections.Generic;
using System.Threading;

namespace bririlin.unity.ui
{
	/// <summary>
	/// アプリケーション
	/// </summary>
	public class IApplication
	{
		/// <summary>UIスレッドで実行し値を返す処理</summary>
		public delegate object UIMethod();

		private static IApplication current_;
		private readonly Thread uiThread_;
		private readonly Queue<ThreadStart> queue_ = new Queue<ThreadStart>();

		public IApplication()
		{
			current_ = this;
			uiThread_ = Thread.CurrentThread;
		}

		public static IApplication GetCurrentApp()
		{
			if(current_ == null){
				new IApplication();
			}
			return current_;
		}

		/// <summary>画面の大きさ（ピクセル、ホストが設定する）</summary>
		public static int Width_ = 480, Height_ = 800;

		public int GetWidth()
		{
			return Width_;
		}

		public int GetHeight()
		{
			return Height_;
		}

		/// <summary>横画面（ソフトキーが左右に出る）か</summary>
		public bool IsSide()
		{
			return Width_ > Height_;
		}

		/// <summary>端末の情報（"Platform"：OS 名と版）</summary>
		public static string GetProperty(string key)
		{
			return key == "Platform" ? System.Environment.OSVersion.VersionString : null;
		}

		/// <summary>画面の拡大率（百分率）</summary>
		public float GetScaleRatio(bool side)
		{
			return 100.0f;
		}

		/// <summary>
		/// UIスレッドで処理を実行する。UIスレッド以外からはフレームループへ積み、wait なら終わるまで待つ
		/// </summary>
		public void RunOnUiThread(ThreadStart run, bool wait)
		{
			if(Thread.CurrentThread == uiThread_){
				run();
				return;
			}
			ManualResetEventSlim done = new ManualResetEventSlim(false);
			lock(queue_){
				queue_.Enqueue(delegate() {
					try{
						run();
					}finally{
						done.Set();
					}
				});
			}
			if(wait){
				done.Wait();
			}
		}

		public object RunOnUiThread(UIMethod method, bool wait)
		{
			object rtn = null;
			RunOnUiThread(new ThreadStart(delegate() { rtn = method(); }), wait);
			return rtn;
		}

		/// <summary>積まれた処理を実行する（フレームループから呼ぶ）</summary>
		public void RunQueuedWork()
		{
			while(true){
				ThreadStart run;
				lock(queue_){
					if(queue_.Count == 0){
						return;
					}
					run = queue_.Dequeue();
				}
				run();
			}
		}
	}
}
