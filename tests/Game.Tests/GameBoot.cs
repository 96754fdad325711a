using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using bririlin.unity.form;
using bririlin.unity.io;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// the game boots once a test process, as the host does it: a first launch (fresh save folder, own game server) that
	/// stops at the nickname asked first. Its tables are static and its loaders append, so the classes that need a booted
	/// game share this one boot, and leave the form stack as they found it
	/// </summary>
	public static class GameBoot
	{
		/// <summary>the game server the boot talks to (null: not booted yet)</summary>
		public static server.GameServer Server_;
		/// <summary>the boot's save folder (other tests may point RecordStore elsewhere meanwhile)</summary>
		public static string Folder_;
		private static FormManager manager_;

		public static void Once()
		{
			if (Server_ != null)
			{
				// other tests make form managers of their own: the game's stack becomes the current one again
				typeof(FormManager).GetField("instance_", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, manager_);
				return;
			}
			Storage.DataPath_ ??= Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Here()), "..", "..", "001_Assets", "StreamingAssets"));
			RecordStore.Folder_ = Folder_ = Path.Combine(Path.GetTempPath(), "boot-" + Guid.NewGuid());
			Server_ = new server.GameServer().Start(0);
			Http.BaseUrl_ = Server_.Url;
			new main.GameMain().Start();
			for (int i = 0; i < 1000 && !(FormManager.GetInstance().GetTopForm() is system.form.FriendForm); i++)
			{
				FormManager.GetInstance().Frame();
				Thread.Sleep(10);
			}
			Assert.IsType<system.form.FriendForm>(FormManager.GetInstance().GetTopForm());
			manager_ = FormManager.GetInstance();
		}

		private static string Here([CallerFilePath] string file = "")
		{
			return file;
		}
	}
}
