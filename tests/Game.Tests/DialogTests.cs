using bririlin.unity.native;
using bririlin.unity.ui;
using Xunit;

namespace Game.Tests
{
	[Collection("dialog")]
	public class DialogTests
	{
		private static int Show(int type, string text, int answer)
		{
			Dialog d = new Dialog(type, "t");
			d.SetText(text);
			BririlinPlugin.Answers_.Enqueue(answer);
			return d.Show();
		}

		[Fact]
		public void ShowReturnsTheAnsweredButton()
		{
			Assert.Equal(Dialog.BUTTON_NO, Show(Dialog.DIALOG_YESNO, "a<br>b", Dialog.BUTTON_NO));
			Assert.Equal("a\nb", BririlinPlugin.Shown_[BririlinPlugin.Shown_.Count - 1][2]);
		}

		[Fact]
		public void OpensTheUrlOnlyOnOkOrYes()
		{
			Show(Dialog.DIALOG_YESNO, "go\thttp://yes.example/", Dialog.BUTTON_YES);
			Show(Dialog.DIALOG_INFO, "go\thttp://ok.example/", Dialog.BUTTON_OK);
			Show(Dialog.DIALOG_YESNO, "go\thttp://no.example/", Dialog.BUTTON_NO);
			Assert.Contains("http://yes.example/", Browser.Opened_);
			Assert.Contains("http://ok.example/", Browser.Opened_);
			Assert.DoesNotContain("http://no.example/", Browser.Opened_);
		}
	}
}
