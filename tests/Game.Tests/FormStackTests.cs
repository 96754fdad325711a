using System.Collections.Generic;
using System.Threading;
using bririlin.unity.form;
using bririlin.unity.ui;
using Xunit;

namespace Game.Tests
{
	public class FormStackTests
	{
		private class LogForm : FormBase
		{
			private readonly string name_;
			private readonly List<string> log_;

			public LogForm(string name, List<string> log) : base(0)
			{
				name_ = name;
				log_ = log;
			}

			public override bool Init() { log_.Add(name_ + ".Init"); return true; }
			public override bool Update() { log_.Add(name_ + ".Update"); return true; }
			public override bool Resume() { log_.Add(name_ + ".Resume"); return true; }
			public override bool Finish() { log_.Add(name_ + ".Finish"); return true; }
		}

		[Fact]
		public void PushPopAndChangeCallInitResumeFinishInOrderAndOnlyTheTopUpdates()
		{
			List<string> log = new List<string>();
			FormManager man = new global::form.FormManager();
			LogForm a = new LogForm("A", log), b = new LogForm("B", log);
			man.Push(a);
			a.Push(b);
			man.Frame();
			b.Pop();
			man.Frame();
			man.ChangeCurrentForm(new LogForm("C", log));
			man.Frame();
			Assert.Equal(new[] { "A.Init", "B.Init", "B.Update", "B.Finish", "A.Resume", "A.Update", "A.Finish", "C.Init", "C.Update" }, log);
			Assert.Equal(1, man.GetFormsNum());
		}

		[Fact]
		public void WorkQueuedFromAnotherThreadRunsOnTheNextFrameAndItsValueComesBack()
		{
			FormManager man = new global::form.FormManager();
			IApplication app = IApplication.GetCurrentApp();
			Thread frameThread = Thread.CurrentThread, ranOn = null;
			object result = null;
			Thread worker = new Thread(() => result = app.RunOnUiThread(new IApplication.UIMethod(() => { ranOn = Thread.CurrentThread; return 42; }), true));
			worker.Start();
			while(!worker.Join(10)){
				man.Frame();
			}
			Assert.Equal(42, result);
			Assert.Same(frameThread, ranOn);
		}
	}
}
