using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.ui;
using kfw.panel;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// one run of the program as the host plays it: a game server of its own (or a stopped one), a save folder (new, or a
	/// former run's), main.GameMain started, frames with the player's keys and touches. A run starts from the state a new
	/// process has (the game's statics back at their first values) and Dispose puts back the statics the other tests share
	/// </summary>
	public sealed class Launch : IDisposable
	{
		private const BindingFlags STATICS = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly string[] GAME_NAMESPACES = { "form", "main", "system.form", "system.friend", "system.friend.ui" };

		public readonly server.GameServer Server_;
		public readonly string Folder_;
		/// <summary>every text drawn since the start</summary>
		public readonly HashSet<string> Seen_ = new HashSet<string>();
		private readonly main.GameMain game_ = new main.GameMain();
		private readonly List<Action> restore_ = new List<Action>();

		public Launch(string folder = null, bool serverDown = false)
		{
			Storage.DataPath_ ??= Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Here()), "..", "..", "001_Assets", "StreamingAssets"));
			Keep(typeof(FormManager), "instance_");
			Keep(typeof(IApplication), "current_");
			Keep(typeof(bririlin.unity.system.BririlinBase), "instance_");
			Keep(typeof(RecordStore), "Folder_");
			Keep(typeof(Http), "BaseUrl_");
			Renew();
			RecordStore.Folder_ = Folder_ = folder ?? Path.Combine(Path.GetTempPath(), "launch-" + Guid.NewGuid());
			Server_ = new server.GameServer().Start(0);
			if (serverDown)
			{
				Server_.Stop();
			}
			Http.BaseUrl_ = Server_.Url;
			game_.Start();
		}

		/// <summary>
		/// the game booted once a test process (a first launch, stopped at the nickname asked first), shared by the classes that need a
		/// booted game: its tables are static and its loaders append. Each call makes its form stack the current one again
		/// </summary>
		public static Launch Boot_;
		private static FormManager bootStack_;

		public static void Once()
		{
			if (Boot_ == null)
			{
				Boot_ = new Launch();
				Boot_.Until(() => Boot_.Top() is system.form.FriendForm);
				bootStack_ = FormManager.GetInstance();
			}
			typeof(FormManager).GetField("instance_", STATICS).SetValue(null, bootStack_);
		}

		/// <summary>a launch up to the title; the nickname a first launch asks is given as the host script gives it</summary>
		public static Launch ToTitle(string folder = null)
		{
			Launch run = new Launch(folder);
			run.Until(() => run.Top() is system.form.FriendForm || run.Top() == main.AppData.GetInstance().frmTitle_);
			if (run.Top() is system.form.FriendForm)
			{
				MainPanel.Answers_.Enqueue("小明");
				run.Tap(100, 195);
				run.Tap(110, 250);
			}
			run.Until(() => run.Top() == main.AppData.GetInstance().frmTitle_);
			return run;
		}

		public FormBase Top()
		{
			return FormManager.GetInstance().GetTopForm();
		}

		/// <summary>one frame of the game (GameMain.Update), keeping the texts drawn</summary>
		public void Frame()
		{
			game_.Update();
			foreach (Graphics.Record r in Graphics.Frame_)
			{
				Seen_.Add(r.Text);
			}
		}

		/// <summary>frames, at the host's pace (the boot loads on its own thread, talks type out in real time), until done</summary>
		public void Until(Func<bool> done)
		{
			for (int i = 0; i < 1500 && !done(); i++)
			{
				Frame();
				Thread.Sleep(10);
			}
			Assert.True(done());
		}

		public void Key(int key)
		{
			UnityEngine.Input.keys_.Enqueue(key);
			Frame();
		}

		public void Tap(int x, int y)
		{
			UnityEngine.Input.touches_.Enqueue(new int[] { bririlin.unity.surface.TouchEvent.TYPE_DOWN, x, y });
			UnityEngine.Input.touches_.Enqueue(new int[] { bririlin.unity.surface.TouchEvent.TYPE_UP, x, y });
			Frame();
		}

		/// <summary>the texts drawn by the last frame, one string</summary>
		public static string Texts()
		{
			return string.Join("|", Graphics.Frame_.Where(r => r.Kind == "text").Select(r => r.Text));
		}

		public void Dispose()
		{
			Server_.Stop();
			for (int i = restore_.Count - 1; i >= 0; i--)
			{
				restore_[i]();
			}
		}

		private void Keep(Type type, string name)
		{
			FieldInfo f = type.GetField(name, STATICS);
			object v = f.GetValue(null);
			restore_.Add(() => f.SetValue(null, v));
		}

		/// <summary>the game's statics as the process had them before any test ran</summary>
		private static readonly Dictionary<FieldInfo, object> first_ = new Dictionary<FieldInfo, object>();

		[ModuleInitializer]
		internal static void KeepFirstValues()
		{
			foreach (Type t in typeof(main.AppData).Assembly.GetTypes().Where(t => GAME_NAMESPACES.Contains(t.Namespace) && !t.Name.StartsWith("<")))
			{
				foreach (FieldInfo f in t.GetFields(STATICS).Where(f => !f.IsLiteral))
				{
					first_[f] = Copy(f.GetValue(null));
				}
			}
		}

		/// <summary>the game's statics back at their first values; their values now come back at the end</summary>
		private void Renew()
		{
			foreach (KeyValuePair<FieldInfo, object> e in first_)
			{
				FieldInfo f = e.Key;
				object v = f.GetValue(null);
				if (!f.IsInitOnly)
				{
					f.SetValue(null, Copy(e.Value));
					restore_.Add(() => f.SetValue(null, v));
				}
				else if (v is Array now)
				{
					Array kept = (Array) Copy(now);
					Array.Copy((Array) Copy(e.Value), now, now.Length);
					restore_.Add(() => Array.Copy(kept, now, now.Length));
				}
			}
		}

		/// <summary>arrays copied down to their last level, other values as they are</summary>
		private static object Copy(object v)
		{
			if (!(v is Array a))
			{
				return v;
			}
			Array c = (Array) a.Clone();
			if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
			{
				for (int i = 0; i < a.Length; i++)
				{
					c.SetValue(Copy(a.GetValue(i)), i);
				}
			}
			return c;
		}

		private static string Here([CallerFilePath] string file = "")
		{
			return file;
		}
	}
}
