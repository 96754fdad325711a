namespace bririlin.common.cfg
{
	/// <summary>
	/// ビルド設定
	/// </summary>
	public static class Config
	{
		public const bool DEBUG = false;
		public const bool DEBUG_CMD = false;
		public const bool PRINT = false;
		public const bool SHOW_FPS = false;
		/// <summary>体験版（Lite版）</summary>
		public const bool TRIAL_VERSION = true;
		/// <summary>起動時のサーバー登録</summary>
		public const bool REGIST_ENABLE = true;
		public const string URL_SITE = "http://www.studio.example/";
		public const string URL_VERSIONUP = "http://www.studio.example/versionup/";
	}
}
