using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.ui;
using Xunit;

namespace Game.Tests
{
	public class KeyTests
	{
		private class KeyForm : FormBase
		{
			public readonly List<bool> pulse_ = new List<bool>(), repeat_ = new List<bool>();

			public KeyForm() : base(0) { }

			public override bool Update()
			{
				Canvas canvas = Canvas.GetInstance();
				pulse_.Add(canvas.CheckKeyPulse(Canvas.CK_DOWN));
				repeat_.Add(canvas.CheckKeyRepeat(Canvas.CK_DOWN));
				return true;
			}
		}

		[Fact]
		public void AHeldKeyGivesOnePulseThenRepeatsAtTheSetInterval()
		{
			FormManager man = new global::form.FormManager();
			KeyForm form = new KeyForm();
			man.Push(form);
			Canvas canvas = Canvas.GetInstance();
			canvas.SetKeyRepeatInterval(3);
			canvas.PressKey(Canvas.CK_DOWN);
			for(int i = 0; i < 7; i++){
				man.Frame();
			}
			canvas.ReleaseKey(Canvas.CK_DOWN);
			Assert.Equal(new[] { true, false, false, false, false, false, false }, form.pulse_);
			Assert.Equal(new[] { true, false, false, true, false, false, true }, form.repeat_);
		}
	}
}
