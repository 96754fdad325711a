using System;
using System.IO;
using System.Threading;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.ui;
using kfw.panel;
using system.form;
using system.friend;
using system.friend.ui;
using Xunit;
using static Game.Tests.OfficeSession;

namespace Game.Tests
{
	public class FriendTests
	{
		/// <summary>the shared boot (a first launch, fresh save folder, own friend server)</summary>
		public FriendTests()
		{
			Launch.Once();
			Http.BaseUrl_ = Launch.Boot_.Server_.Url;
		}

		private static void Key(int key)
		{
			Canvas.GetInstance().KeyClick(key);
			FormManager.GetInstance().Frame();
		}

		/// <summary>in the top FriendForm: its field (chosen) gets text from the input panel, then the button below is chosen</summary>
		private static void TypeAndOk(string text)
		{
			MainPanel.Answers_.Enqueue(text);
			Key(Canvas.CK_ENTER);
			Key(Canvas.CK_DOWN);
			Key(Canvas.CK_ENTER);
		}

		private static bool IsFriendForm(int type)
		{
			return Top() is FriendForm f && f.type_ == type;
		}

		/// <summary>pushes form, runs the test's steps, then takes off what the steps left above the former top</summary>
		private static void On(FriendForm form, Action steps)
		{
			FormBase top = Top();
			FormManager.GetInstance().Push(form);
			steps();
			while (Top() != top)
			{
				Top().Pop();
			}
		}

		private static bool Lists(FriendData data, FriendData friend)
		{
			data.RefreshFriendList();
			return data.friendList_.Size() == 1 && ((Friend) data.friendList_.ElementAt(0)).friendId_.ToString() == friend.GetFriendID();
		}

		[Fact]
		public void FirstLaunchAsksANicknameRefusesAnEmptyOneAndRegistersATypedOne()
		{
			FormBase ask = Top();
			Assert.True(IsFriendForm(FriendForm.TYPE_INPUT_NAME));
			TypeAndOk(null);
			Assert.IsType<global::form.SubForm>(Top());
			Until(() => Graphics.Frame_.Exists(r => r.Text == "请输入昵称"));
			Key(Canvas.CK_ENTER);
			Until(() => Top() == ask);
			Key(Canvas.CK_UP);
			TypeAndOk("Alice");
			Until(() => Top() == main.AppData.GetInstance().frmTitle_);
			FriendData me = FriendData.GetInstance();
			Assert.Equal("Alice", me.CgiSearchFriend(me.GetFriendID()).name_.ToString());
		}

		[Fact]
		public void ApplyingToASearchedIdAndItsApprovalMakeFriendsOfBothAndRefusingEndsIt()
		{
			FriendData me = FriendData.GetInstance(), bob = new MyFriend();
			if (me.GetFriendID().Length == 0)
			{
				me.CgiRegistFriend("Alice", 0);
			}
			bob.CgiRegistFriend("Bob", 90);
			On(new FriendForm(FriendForm.TYPE_SEARCH), () => {
				TypeAndOk(bob.GetFriendID());
				Until(() => IsFriendForm(FriendForm.TYPE_APPLY));
				Key(Canvas.CK_ENTER);
				Until(() => IsFriendForm(FriendForm.TYPE_APPLY_CONFIRM));
			});
			bob.RefreshFriendList();
			bob.CgiApproveFriend(((Friend) bob.applyList_.FirstElement()).friendId_.ToString());
			Assert.True(Lists(me, bob) && Lists(bob, me));
			bob.CgiRefuseFriend(me.GetFriendID());
			Assert.False(Lists(me, bob) || Lists(bob, me));
		}

		/// <summary>in a launch: once the FriendForm of type is on top and has shown for a while, the keys</summary>
		private static void Answer(Launch run, int type, params int[] keys)
		{
			run.Until(() => IsFriendForm(type));
			for (int i = 0; i < 60; i++)
			{
				run.Frame();
			}
			Array.ForEach(keys, run.Key);
		}

		[Fact]
		public void ALaunchOffersTheMinutesFriendsPlayedAndTheNewFriendsAsBonusesOnce()
		{
			string folder;
			FriendData bob = new MyFriend();
			using (Launch run = Launch.ToTitle())
			{
				folder = run.Folder_;
				FriendData me = FriendData.GetInstance();
				bob.CgiRegistFriend("Bob", 0);
				bob.CgiApplyFriend(me.GetFriendID());
				me.CgiApproveFriend(bob.GetFriendID());
				me.RefreshFriendList(); // the friend screen lists after an approval
				bob.CgiRegistFriend("Bob", 200);
			}
			using (Launch run = new Launch(folder))
			{
				// 接受 on the play-time bonus (200 minutes: 3 tickets), on its report, on the new-friend bonus, on Bob's report
				Answer(run, FriendForm.TYPE_PLAY_BONUS1, Canvas.CK_ENTER);
				Answer(run, FriendForm.TYPE_PLAY_BONUS2, Canvas.CK_ENTER);
				Answer(run, FriendForm.TYPE_NEW_FRIEND_BONUS1, Canvas.CK_ENTER);
				Answer(run, FriendForm.TYPE_NEW_FRIEND_BONUS2, Canvas.CK_ENTER);
				run.Until(() => Top() == main.AppData.GetInstance().frmTitle_);
				Assert.True(run.Seen_.IsSupersetOf(new[] { "3张票", "Bob", "成为了好友!" }));
				Assert.Equal(3 + 3, MyFriend.GetInstance().friSave_.ints[4].Get());
				bob.CgiRegistFriend("Bob", 260);
			}
			using (Launch run = new Launch(folder))
			{
				// Bob played on: the play-time bonus again, 下次 closes it; Bob is no new friend any more
				Answer(run, FriendForm.TYPE_PLAY_BONUS1, Canvas.CK_RIGHT, Canvas.CK_ENTER);
				run.Until(() => Top() == main.AppData.GetInstance().frmTitle_);
				Assert.DoesNotContain("好友增加了", run.Seen_);
				Assert.Equal(6, MyFriend.GetInstance().friSave_.ints[4].Get());
			}
		}

		[Fact]
		public void TheServerKeepsItsPlayersInTheSaveFolderAcrossARestartOfTheHost()
		{
			string folder;
			using (Launch run = Launch.ToTitle())
			{
				folder = run.Folder_;
			}
			using (Launch run = Launch.ToTitle(folder))
			{
				FriendData me = FriendData.GetInstance(), bob = new MyFriend();
				bob.CgiRegistFriend("Bob", 0);
				Assert.Equal("小明", me.CgiSearchFriend(me.GetFriendID()).name_.ToString());
				Assert.NotEqual(me.GetFriendID(), bob.GetFriendID());
			}
		}

		[Fact]
		public void WithTheServerStoppedAFriendCallShowsTheErrorDialog()
		{
			server.GameServer stopped = new server.GameServer().Start(0);
			stopped.Stop();
			Http.BaseUrl_ = stopped.Url;
			On(new FriendForm(FriendForm.TYPE_SEARCH), () => {
				TypeAndOk("100000001");
				Until(() => IsFriendForm(FriendForm.TYPE_ERROR_MSG));
			});
			Assert.Equal(-1, Http.GetErrorCode());
		}
	}
}
