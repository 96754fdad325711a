using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;
using Xunit;
using GameView = surface.GameView;

namespace Game.Tests
{
	public class TouchTests
	{
		private class ListForm : FormBase
		{
			public readonly List<int[]> set_ = new List<int[]>();
			public readonly List<int> ids_ = new List<int>();

			public ListForm() : base(0) { }

			public override void Draw(Graphics g)
			{
				g.SetOrigin(10, 20);
				GameView.AddTouch(g, 11, 0, 0, 100, 16, 0x20000 | 3);
			}

			public override bool OnTouchEvent(TouchEvent e) { ids_.Add(e.component.id); return true; }
			public override void SetTouchValue(int type, int value) { set_.Add(new[] { type, value }); }
		}

		[Fact]
		public void TapInsideAnAreaReachesTheTopFormsSetTouchValueAndOutsideNothing()
		{
			FormManager man = new global::form.FormManager();
			ListForm form = new ListForm();
			man.Push(form);
			man.Frame();
			GameView view = GameView.GetInstance();
			view.Tap(200, 100);
			man.Frame();
			Assert.Empty(form.ids_);
			Assert.Empty(form.set_);
			view.Tap(60, 30);
			man.Frame();
			Assert.Equal(new[] { 11, 11, 11 }, form.ids_);
			Assert.Equal(new[] { new[] { 0x20003, 3 } }, form.set_);
		}
	}
}
