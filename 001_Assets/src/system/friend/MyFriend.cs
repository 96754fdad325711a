using bririlin.unity.io;
using system.friend.ui;

namespace system.friend
{
	/// <summary>
	/// このゲームのフレンド：最大数、ボーナスの決まり、紹介メールの文面、ボーナスのチケット
	/// </summary>
	public class MyFriend : FriendData
	{
		public MyFriend()
		{
			FRIEND_MAX = 10;
			PLAY_BONUS_INTERVAL_MINUTE = 60;
			PLAY_BONUS_MAX = 10;
			PLAY_NEW_FRIEND_BONUS = 3;
			INTRODUCTION_SUBJECT = "一起来经营音乐事务所吧";
			INTRODUCTION_TEXT = "我的乐队ID是<0>。\n请在游戏的好友画面中检索这个ID，向我申请好友吧！";
			INTRODUCTION_APPLY_SUBJECT = "已发送好友申请";
			INTRODUCTION_APPLY_TEXT = "我向你发送了好友申请。\n请在游戏的好友画面中同意吧！";
		}

		public static new MyFriend GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new MyFriend();
			}
			return (MyFriend) instance_;
		}

		/// <summary>ボーナスのチケットを count 枚もらう（friSave_.ints[4]）</summary>
		public void PlayBonus(int count)
		{
			friSave_.ints[4] = new SecureInt(friSave_.ints[4].Get() + count);
		}
	}
}
