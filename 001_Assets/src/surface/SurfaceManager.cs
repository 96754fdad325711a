namespace surface
{
	/// <summary>
	/// ゲームの画面とゲームパッド
	/// </summary>
	public class SurfaceManager
	{
		public static GameView view_ = GameView.GetInstance();
		public static GamePad gpad_ = GamePad.GetInstance();
	}
}
