using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;
using form;
using Xunit;
using GameView = surface.GameView;

namespace Game.Tests
{
	public class TouchTests : OfficeSession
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

		/// <summary>a finger drawn from (x1, y1) to (x2, y2) as the host's drag sends it: down, 5 moves, up, a frame each</summary>
		private static void Drag(int x1, int y1, int x2, int y2)
		{
			GameView view = GameView.GetInstance();
			view.Touch(TouchEvent.TYPE_DOWN, x1, y1);
			Key(0);
			for (int i = 1; i <= 5; i++)
			{
				view.Touch(TouchEvent.TYPE_GRID_DRAG, x1 + (x2 - x1) * i / 5, y1 + (y2 - y1) * i / 5);
				Key(0);
			}
			view.Touch(TouchEvent.TYPE_UP, x2, y2);
			Key(0);
		}

		[Fact]
		public void TapInsideAnAreaReachesTheTopFormsSetTouchValueAndOutsideNothing()
		{
			global::form.FormManager man = new global::form.FormManager();
			ListForm form = new ListForm();
			man.Push(form);
			man.Frame();
			ScoutingTests.Tap(200, 100);
			Assert.Empty(form.ids_);
			Assert.Empty(form.set_);
			ScoutingTests.Tap(60, 30);
			Assert.Equal(new[] { 11, 11, 11 }, form.ids_);
			Assert.Equal(new[] { new[] { 0x20003, 3 } }, form.set_);
			Launch.Once();
		}

		[Fact]
		public void TheBgmSliderTakesTheStepWhereADragEndsOrATapIs()
		{
			Menu(6, 1);
			Key(Canvas.CK_ENTER); // settings (9), the speed row chosen
			TouchComponent bgm = GameView.GetInstance().components_.Find(c => c.id == 19 && c.value == 0x80000);
			Drag(bgm.x_, bgm.y_, bgm.x_ + bgm.w_ * 9 / 12, bgm.y_); // 6 steps: ends in the fifth
			Assert.Contains("BGM|4", Texts());
			Assert.Contains("设置游戏中的音量", Texts()); // the row chosen too
			Assert.Contains("BGM|1", ScoutingTests.Tap(bgm.x_ + bgm.w_ * 3 / 12, bgm.y_));
			Assert.Equal((9, 1), (MyFormBase.ModeForm, apdat_.sysSave_.ints[2]));
			Key(1 << 22);
		}

		[Fact]
		public void TheScoutingListsScrollBarScrollsItsRowsAndATapOnItChoosesNothing()
		{
			int star = MyFormBase.KaishaStar, shikin = MyFormBase.Shikin;
			Key(0);
			ScoutingTests.Tap(90, 372);
			MyFormBase.KaishaStar = 5; // six places: five rows shown
			Key(0);
			TouchComponent bar = GameView.GetInstance().components_.Find(c => c.id == 12);
			ScoutingTests.Tap(bar.x_ + 1, bar.y_ + 9); // beside the chosen first row, whose margin covers the bar
			Assert.Equal((12, shikin), (MyFormBase.ModeForm, MyFormBase.Shikin));
			Drag(bar.x_ + 1, bar.y_ + 9, bar.x_ + 1, bar.y_ + bar.h_ - 1);
			Assert.Contains("原宿周边|1,000万", Texts());
			Assert.DoesNotContain("三鹰周边", Texts());
			Assert.Equal((12, 1, 0), (MyFormBase.ModeForm, MyFormBase.FormY, MyFormBase.StatusY));
			Key(1 << 22);
			MyFormBase.KaishaStar = star;
		}
	}
}
