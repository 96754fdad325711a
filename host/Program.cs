// Plays Unity's part: starts the game server stand-in, points the settings at it and at a save folder beside this
// program, creates the game's MonoBehaviour, calls Start, then runs frames and reads a player's commands on stdin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using bririlin.unity.io;
using bririlin.unity.native;
using bririlin.unity.surface;
using bririlin.unity.ui;
using kfw.panel;
using server;

public static class Program
{
	private static readonly Dictionary<string, int> keys_ = new Dictionary<string, int> {
		{ "left", Canvas.CK_LEFT }, { "up", Canvas.CK_UP }, { "right", Canvas.CK_RIGHT }, { "down", Canvas.CK_DOWN },
		{ "enter", Canvas.CK_ENTER }, { "soft1", 1 << 21 }, { "soft2", 1 << 22 }, { "back", Canvas.CK_DEL },
	};
	private static main.GameMain game_;
	private static int dialogs_, opened_, shared_, calls_;

	public static int Main(string[] args)
	{
		string home = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", ".."));
		RecordStore.Folder_ = Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? Path.Combine(home, "saves");
		int port = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "0");
		GameServer.LatestVersion_ = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_VERSION") ?? "101");
		GameServer server = new GameServer().Start(port);
		Http.BaseUrl_ = server.Url;
		game_ = new main.GameMain();
		game_.Start();
		Frames(1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] a = line.Trim().Split(' ', 2);
			string arg = a.Length > 1 ? a[1] : "";
			int[] n = Array.ConvertAll(arg.Split(' ', StringSplitOptions.RemoveEmptyEntries), s => int.TryParse(s, out int v) ? v : 0);
			switch (a[0])
			{
				case "tap":
					UnityEngine.Input.touches_.Enqueue(new int[] { TouchEvent.TYPE_DOWN, n[0], n[1] });
					UnityEngine.Input.touches_.Enqueue(new int[] { TouchEvent.TYPE_UP, n[0], n[1] });
					Frames(1);
					break;
				case "drag":
					UnityEngine.Input.touches_.Enqueue(new int[] { TouchEvent.TYPE_DOWN, n[0], n[1] });
					Frames(1);
					for (int i = 1; i <= 5; i++)
					{
						UnityEngine.Input.touches_.Enqueue(new int[] { TouchEvent.TYPE_GRID_DRAG, n[0] + (n[2] - n[0]) * i / 5, n[1] + (n[3] - n[1]) * i / 5 });
						Frames(1);
					}
					UnityEngine.Input.touches_.Enqueue(new int[] { TouchEvent.TYPE_UP, n[2], n[3] });
					Frames(1);
					break;
				case "key":
					UnityEngine.Input.keys_.Enqueue(keys_.TryGetValue(arg.ToLower(), out int k) ? k : 1 << n[0]);
					Frames(1);
					break;
				case "wait":
					Frames(n.Length > 0 ? n[0] : 1);
					break;
				case "answer":
					BririlinPlugin.Answers_.Enqueue(n[0]);
					break;
				case "type":
					MainPanel.Answers_.Enqueue(arg);
					break;
				case "cancel":
					MainPanel.Answers_.Enqueue(null);
					break;
				case "show":
					Show();
					break;
				case "friend":
					// plays another player on the friend server (friend regist?name=B | friend approve?id=ME&to=ID | friend list?id=ME ...);
					// friend stop: the server goes down
					if (arg == "stop") { server.Stop(); break; }
					try { Console.WriteLine(System.Text.Encoding.UTF8.GetString(Http.Get("friend/" + arg)).TrimEnd('\n').Replace("\n", " | ")); }
					catch (IOException) { Console.WriteLine("[friend error] " + Http.PopErrorText()); }
					break;
				case "quit":
					server.Stop();
					return 0;
				default:
					if (a[0].Length > 0 && !a[0].StartsWith("#"))
					{
						Console.WriteLine("? commands: tap X Y | drag X1 Y1 X2 Y2 | key NAME | wait N | answer N | type TEXT | cancel | show | friend CALL | quit");
					}
					break;
			}
		}
		server.Stop();
		return 0;
	}

	/// <summary>runs frames at about 100 per second (the game's loading runs on its own thread meanwhile)</summary>
	private static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			game_.Update();
			while (dialogs_ < BririlinPlugin.Shown_.Count)
			{
				string[] d = BririlinPlugin.Shown_[dialogs_++];
				Console.WriteLine("[dialog " + d[0] + "] " + d[1] + ": " + d[2].Replace("\n", " / ") + " (" + d[3] + ")");
			}
			while (opened_ < Browser.Opened_.Count)
			{
				Console.WriteLine("[browser] " + Browser.Opened_[opened_++]);
			}
			while (shared_ < bririlin.unity.util.SocialConnector.Shared_.Count)
			{
				string[] sh = bririlin.unity.util.SocialConnector.Shared_[shared_++];
				Console.WriteLine("[share] " + sh[0] + " " + sh[1]);
			}
			bool finished = false;
			lock (UnityEngine.AndroidJavaClass.Calls_)
			{
				while (calls_ < UnityEngine.AndroidJavaClass.Calls_.Count)
				{
					object[] c = UnityEngine.AndroidJavaClass.Calls_[calls_++];
					finished |= (string)c[1] == "finish";
					Console.WriteLine(("[android] " + c[0] + "." + c[1] + " " + string.Join(" ", (object[])c[2]).Replace("\n", " / ")).TrimEnd());
				}
			}
			if (finished)
			{
				// the game finished the app (quit, or a failed boot), as Unity's would end
				Console.WriteLine("[game ended]");
				Environment.Exit(0);
			}
			Thread.Sleep(10);
		}
	}

	private static void Show()
	{
		Console.WriteLine("--- texts");
		foreach (Graphics.Record r in Graphics.Frame_)
		{
			if (r.Kind == "text" && r.Text.Length > 0)
			{
				Console.WriteLine("  (" + r.X + "," + r.Y + ") " + r.Text.Replace("\n", " / "));
			}
		}
		Console.WriteLine("--- touch areas: id value (x,y w x h)");
		foreach (TouchComponent c in global::surface.GameView.GetInstance().components_)
		{
			Console.WriteLine("  " + c.id + " " + c.value + " (" + c.x_ + "," + c.y_ + " " + c.w_ + "x" + c.h_ + ")");
		}
		Console.WriteLine("--- soft labels: " + Canvas.GetInstance().GetSoftLabel(0) + " | " + Canvas.GetInstance().GetSoftLabel(1));
	}
}
