using System.Collections.Generic;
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
	}
}
