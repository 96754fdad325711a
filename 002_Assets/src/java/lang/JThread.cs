using System;
using System.Threading;

namespace java.lang
{
	/// <summary>java.lang.Thread 相当：JRunnable かデリゲートを自分のスレッドで走らせる</summary>
	public class JThread
	{
		private readonly Action run_;

		public JThread(JRunnable runnable)
		{
			run_ = runnable.Run;
		}

		public JThread(Action run)
		{
			run_ = run;
		}

		public void Start()
		{
			Thread th = new Thread(() => run_());
			th.IsBackground = true;
			th.Start();
		}

		public static void Sleep(long millis)
		{
			Thread.Sleep((int) millis);
		}
	}
}
