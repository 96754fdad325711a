using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.ui;
using kfw.panel;
using system.form;
using system.friend;
using system.friend.ui;
using Xunit;

namespace Game.Tests
{
	public class FriendTests
	{
		private static server.GameServer server_;

		/// <summary>the game boots once a process (its tables are static): a first launch, fresh save folder, own friend server</summary>
		public FriendTests()
		{
			if (server_ == null)
			{
				GameBoot.Once(); // one boot a process, shared with the other classes that need one
				server_ = GameBoot.Server_;
			}
			Http.BaseUrl_ = server_.Url;
		}

		private static string Here([CallerFilePath] string file = "")
		{
			return file;
		}

		private static FormBase Top()
		{
			return FormManager.GetInstance().GetTopForm();
		}

		private static void Until(Func<bool> done)
		{
			for (int i = 0; i < 1000 && !done(); i++)
			{
				FormManager.GetInstance().Frame();
				Thread.Sleep(10);
			}
			Assert.True(done());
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
