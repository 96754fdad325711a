using bririlin.unity.io;

namespace system.friend.ui
{
	/// <summary>
	/// 一覧の一人：フレンド ID、ニックネーム、プレイ時間（分）、状態（STATE_*）
	/// </summary>
	public class Friend
	{
		/// <summary>状態：ほかのプレイヤー、こちらへ申請している、フレンド</summary>
		public const int STATE_OTHER = 0;
		public const int STATE_APPLY = 1;
		public const int STATE_FRIEND = 3;

		public SecureString friendId_;
		public SecureString name_;
		public SecureInt minute_;
		public SecureInt state_;

		public Friend(string id, string name, int minute, int state)
		{
			friendId_ = SecureString.ValueOf(id);
			name_ = SecureString.ValueOf(name);
			minute_ = new SecureInt(minute);
			state_ = new SecureInt(state);
		}
	}
}
