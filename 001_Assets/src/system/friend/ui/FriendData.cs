using System;
using bririlin.unity.io;
using bririlin.unity.util;
using java.io;
using java.lang;
using java.util;

namespace system.friend.ui
{
	/// <summary>
	/// フレンド機能のデータ：セーブ（friSave_）、サーバーから取ったフレンドと申請の一覧、プレイ時間とボーナス。
	/// ゲームはこれを継いだクラスのインスタンスを一つ作る（GetInstance はそれを返す）
	/// </summary>
	public class FriendData
	{
		/// <summary>
		/// セーブ ints：[0]フラグ（bit1：フレンドの説明を見た）[1]プレイ時間（分）[2]フレンドのプレイ時間の累計（分）
		/// [3]まだボーナスに替えていないフレンドのプレイ時間（分）[4]ボーナスで得たチケット  strs：[0]ニックネーム [1]フレンド ID
		/// </summary>
		public class FriendSave
		{
			public SecureInt[] ints = new SecureInt[8];
			public SecureString[] strs = new SecureString[2];
		}

		protected static FriendData instance_;

		public FriendSave friSave_ = new FriendSave();
		/// <summary>サーバーへ最後に送ったプレイ時間</summary>
		public SecureInt previousUpdateMinute_ = new SecureInt(-1);
		/// <summary>こちらへの申請、フレンド、この起動で新しくフレンドになった人、申請先の候補（Friend）</summary>
		public Vector applyList_ = new Vector();
		public Vector friendList_ = new Vector();
		public Vector newFriendList_ = new Vector();
		private Vector randomList_ = new Vector();
		public int FRIEND_MAX;
		public int PLAY_BONUS_INTERVAL_MINUTE;
		public int PLAY_BONUS_MAX;
		public int PLAY_NEW_FRIEND_BONUS;
		/// <summary>ID を知らせるメール（本文の &lt;0&gt; は ID）と申請を知らせるメール</summary>
		public string INTRODUCTION_SUBJECT;
		public string INTRODUCTION_TEXT;
		public string INTRODUCTION_APPLY_SUBJECT;
		public string INTRODUCTION_APPLY_TEXT;
		/// <summary>この起動ではボーナスを「下次」にした</summary>
		public bool alreadyCheckPlayTimeBonus_;
		public bool alreadyCheckNewFriendBonus_;
		private long playTick_ = Environment.TickCount64;
		private readonly Random rnd_ = new Random();

		public FriendData()
		{
			for (int i = 0; i < friSave_.ints.Length; i++)
			{
				friSave_.ints[i] = new SecureInt(0);
			}
			for (int i = 0; i < friSave_.strs.Length; i++)
			{
				friSave_.strs[i] = SecureString.ValueOf(string.Empty);
			}
		}

		public static FriendData GetInstance()
		{
			return instance_;
		}

		public void Write(OutputStream os)
		{
			foreach (SecureInt v in friSave_.ints)
			{
				StreamUtil.WriteInt(os, v.Get());
			}
			foreach (SecureString s in friSave_.strs)
			{
				StreamUtil.WriteString(os, SecureString.ToString(s));
			}
		}

		public void Read(InputStream var_is)
		{
			for (int i = 0; i < friSave_.ints.Length; i++)
			{
				friSave_.ints[i] = new SecureInt(StreamUtil.ReadInt(var_is));
			}
			for (int i = 0; i < friSave_.strs.Length; i++)
			{
				friSave_.strs[i] = SecureString.ValueOf(StreamUtil.ReadString(var_is));
			}
		}

		/// <summary>毎フレーム呼ぶ：ゲームが動いている間、1 分ごとにプレイ時間を 1 増やす</summary>
		public void CountPlayTime()
		{
			if (Environment.TickCount64 - playTick_ >= 60000)
			{
				playTick_ += 60000;
				friSave_.ints[1] = new SecureInt(friSave_.ints[1].Get() + 1);
			}
		}

		/// <summary>ニックネームに使える文字だけか（制御文字と絵文字は使えない）</summary>
		public static bool IsEffectiveRegistName(string name)
		{
			foreach (char c in name)
			{
				if (char.IsControl(c) || char.IsSurrogate(c))
				{
					return false;
				}
			}
			return true;
		}

		public static void ActionSendMail(string subject, string text)
		{
			native.AppPlugin.LaunchMailer(subject, text);
		}

		public void SetFriendName(string name)
		{
			friSave_.strs[0] = SecureString.ValueOf(name);
		}

		/// <summary>フレンド ID（まだ登録していなければ空）</summary>
		public string GetFriendID()
		{
			return SecureString.ToString(friSave_.strs[1]);
		}

		// ---------------------------------------------------------------- サーバー（Http.BaseUrl_ 相対の GET、返信は UTF-8 テキストで 1 行目が "OK"）
		// 失敗は IOException（Http.PopErrorText がサーバーの文：'&' の後は補足、<0> は相手の名前、<friend_max> はフレンドの最大数）

		private static string[] Call(string path)
		{
			return StringUtil.Split(JString.New(Http.Get("friend/" + path)).TrimEnd('\n'), "\n");
		}

		private static string Q(string s)
		{
			return Uri.EscapeDataString(s);
		}

		/// <summary>
		/// friend/regist?id=ID&amp;name=NAME&amp;minute=M → "OK\n&lt;ID&gt;"：登録（サーバーの知らない ID なら新しい ID が作られる）。
		/// name null は今のニックネーム、minute -1 はプレイ時間を変えない
		/// </summary>
		public void CgiRegistFriend(string name, long minute)
		{
			string[] r = Call("regist?id=" + Q(GetFriendID()) + "&name=" + Q(name ?? SecureString.ToString(friSave_.strs[0])) + (minute >= 0 ? "&minute=" + minute : string.Empty));
			friSave_.strs[1] = SecureString.ValueOf(r[1]);
		}

		/// <summary>friend/search?id=ID → "OK\n&lt;ID&gt;\t&lt;名前&gt;\t&lt;分&gt;"</summary>
		public Friend CgiSearchFriend(string id)
		{
			string[] c = StringUtil.Split(Call("search?id=" + Q(id))[1], "\t");
			return new Friend(c[0], c[1], JInteger.ParseInt(c[2]), Friend.STATE_OTHER);
		}

		/// <summary>friend/apply?id=自分&amp;to=相手：フレンドを申請する</summary>
		public void CgiApplyFriend(string id)
		{
			Call("apply?id=" + Q(GetFriendID()) + "&to=" + Q(id));
		}

		/// <summary>friend/approve?id=自分&amp;to=相手：相手からの申請を認める</summary>
		public void CgiApproveFriend(string id)
		{
			Call("approve?id=" + Q(GetFriendID()) + "&to=" + Q(id));
		}

		/// <summary>friend/refuse?id=自分&amp;to=相手：相手からの申請を断る、またはフレンドから消す</summary>
		public void CgiRefuseFriend(string id)
		{
			Call("refuse?id=" + Q(GetFriendID()) + "&to=" + Q(id));
		}

		/// <summary>
		/// friend/list?id=自分[&amp;launch=1] → "OK" に続き 1 行に一人 "&lt;状態&gt;\t&lt;ID&gt;\t&lt;名前&gt;\t&lt;分&gt;\t&lt;前回からの分&gt;\t&lt;1：新しいフレンド&gt;"。
		/// 一覧を取り直し、フレンドが遊んだ分をボーナスの分に足す。新しいフレンドは起動時（launch）の一覧でだけ知らされる
		/// </summary>
		public void RefreshFriendList(bool launch = false)
		{
			string[] r = Call("list?id=" + Q(GetFriendID()) + (launch ? "&launch=1" : string.Empty));
			Vector friends = new Vector(), applies = new Vector(), others = new Vector();
			for (int i = 1; i < r.Length; i++)
			{
				string[] c = StringUtil.Split(r[i], "\t");
				Friend f = new Friend(c[1], c[2], JInteger.ParseInt(c[3]), JInteger.ParseInt(c[0]));
				int gained = JInteger.ParseInt(c[4]);
				if (f.state_.Get() == Friend.STATE_FRIEND)
				{
					friends.AddElement(f);
					if (c[5] == "1")
					{
						newFriendList_.AddElement(f);
					}
					friSave_.ints[2] = new SecureInt(friSave_.ints[2].Get() + gained);
					friSave_.ints[3] = new SecureInt(friSave_.ints[3].Get() + gained);
				}
				else
				{
					(f.state_.Get() == Friend.STATE_APPLY ? applies : others).AddElement(f);
				}
			}
			friendList_ = friends;
			applyList_ = applies;
			randomList_ = others;
		}

		// ---------------------------------------------------------------- ボーナス

		/// <summary>フレンドが遊んだ分で得られるチケット（PLAY_BONUS_INTERVAL_MINUTE 分ごとに 1 枚、PLAY_BONUS_MAX まで）</summary>
		public int GetPlayBonus()
		{
			return System.Math.Min(friSave_.ints[3].Get() / PLAY_BONUS_INTERVAL_MINUTE, PLAY_BONUS_MAX);
		}

		/// <summary>申請先の候補がいるか</summary>
		public bool ExistRandomFriend()
		{
			return randomList_.Size() > 0;
		}

		public Friend GetRandomFriend()
		{
			return (Friend) randomList_.ElementAt(rnd_.Next(randomList_.Size()));
		}
	}
}
