using bririlin.unity.ui;
using main;
using Xunit;

namespace Game.Tests
{
	public class AppDataTests
	{
		[Fact]
		public void SoftLabelIsPushedByTheSoftKeyShowingIt()
		{
			Canvas canvas = Canvas.GetInstance();
			canvas.SetSoftLabel(AppData.softLabels_[11], AppData.softLabels_[3], null, null);
			canvas.UpdateSoftLabel();
			canvas.KeyClick(1 << 22);
			canvas.UpdateKeyState();
			AppData apdat = AppData.GetInstance();
			Assert.Equal((true, false), (apdat.IsPushSoftLabel(3), apdat.IsPushSoftLabel(11)));
		}
	}
}
