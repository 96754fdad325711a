namespace bririlin.unity.ui
{
	/// <summary>
	/// 画面（キー状態、ソフトラベル、ブラウザ起動）
	/// </summary>
	public class Canvas
	{
		private static Canvas instance_;

		public static Canvas GetInstance()
		{
			if(instance_ == null){
				instance_ = new Canvas();
			}
			return instance_;
		}

		/// <summary>URLをブラウザで開く</summary>
		public static void OpenBrowser(string url)
		{
			Browser.Open(url);
		}
	}
}
