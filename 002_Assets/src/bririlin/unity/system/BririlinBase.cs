namespace bririlin.unity.system
{
	/// <summary>
	/// アプリの基底：ただ一つのインスタンス（作られたもの）とデータの保存
	/// </summary>
	public abstract class BririlinBase
	{
		private static BririlinBase instance_;

		protected BririlinBase()
		{
			instance_ = this;
		}

		public static BririlinBase GetInstance()
		{
			return instance_;
		}

		/// <summary>システムのデータ（設定、フレンドなど）を保存する</summary>
		public abstract void Save();

		/// <summary>すべてのデータを保存する</summary>
		public virtual void SaveAll()
		{
			Save();
		}
	}
}
