namespace surface
{
	/// <summary>
	/// 画面上のゲームパッド（この版では出さない）
	/// </summary>
	public class GamePad
	{
		private static GamePad instance_;
		/// <summary>隠れているか</summary>
		public bool hide_ = true;

		public static GamePad GetInstance()
		{
			if(instance_ == null){
				instance_ = new GamePad();
			}
			return instance_;
		}
	}
}
