// Stand-in for the game's server (registration, scores, data downloads, friends): a small HTTP server on
// 127.0.0.1, port from a setting, keeping its state in server.json in the save folder (RecordStore.Folder_ when it starts):
// written after each call, read back at the start. The text archive it serves is packed on the fly from the text tables
// shipped in 001_Assets/StreamingAssets.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using bririlin.unity.io;

namespace server
{
	public class GameServer
	{
		/// <summary>the newest version of the app the server knows (the app is 101)</summary>
		public static int LatestVersion_ = 101;

		private readonly HttpListener listener_ = new HttpListener();
		private Dictionary<string, long> scores_ = new Dictionary<string, long>();
		private Thread thread_;
		/// <summary>friends: the most a player may have; players by ID; applications "FROM\tTO";
		/// friendships "A\tB" -> B's play minutes when A last listed them (or when they became friends);
		/// new friendships "A\tB" that A's launch has not listed yet</summary>
		public static int FriendMax_ = 10;
		private Dictionary<string, string[]> players_ = new Dictionary<string, string[]>();
		private HashSet<string> applies_ = new HashSet<string>();
		private Dictionary<string, int> friends_ = new Dictionary<string, int>();
		private HashSet<string> fresh_ = new HashSet<string>();
		private string file_;

		public int Port { get; private set; }

		public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

		/// <summary>starts on the port (0: a free one)</summary>
		public GameServer Start(int port)
		{
			if (port == 0)
			{
				System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint) probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			file_ = Path.Combine(RecordStore.Folder_, "server.json");
			if (File.Exists(file_))
			{
				JsonElement[] s = JsonSerializer.Deserialize<JsonElement[]>(File.ReadAllText(file_));
				scores_ = s[0].Deserialize<Dictionary<string, long>>();
				players_ = s[1].Deserialize<Dictionary<string, string[]>>();
				applies_ = s[2].Deserialize<HashSet<string>>();
				friends_ = s[3].Deserialize<Dictionary<string, int>>();
				fresh_ = s[4].Deserialize<HashSet<string>>();
			}
			listener_.Prefixes.Add(Url);
			listener_.Start();
			thread_ = new Thread(Serve) { IsBackground = true };
			thread_.Start();
			return this;
		}

		public void Stop()
		{
			listener_.Close();
		}

		private void Serve()
		{
			while (listener_.IsListening)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = listener_.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				int status = 200;
				byte[] body;
				try
				{
					body = Answer(ctx.Request.Url.AbsolutePath.Trim('/'), ctx.Request.QueryString);
					File.WriteAllText(file_, JsonSerializer.Serialize(new object[] { scores_, players_, applies_, friends_, fresh_ }));
					if (body == null)
					{
						status = 404;
						body = Encoding.UTF8.GetBytes("没有文件。");
					}
				}
				catch (Exception e)
				{
					status = 500;
					body = Encoding.UTF8.GetBytes(e.Message);
				}
				ctx.Response.StatusCode = status;
				ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			}
		}

		private byte[] Answer(string path, System.Collections.Specialized.NameValueCollection q)
		{
			lock (scores_)
			{
				switch (path)
				{
					case "regist":
						long score = long.Parse(q["score"] ?? "-1");
						string type = q["type"] ?? "0";
						if (score >= 0 && (!scores_.ContainsKey(type) || scores_[type] < score))
						{
							scores_[type] = score;
						}
						return Text("OK\n" + LatestVersion_ + "\n");
					case "score":
						long best;
						return Text("OK\n" + (scores_.TryGetValue(q["type"] ?? "0", out best) ? best.ToString() : "") + "\n");
					case "dl":
						return Download(q["file"]);
				}
				return path.StartsWith("friend/") ? Text(Friend(path.Substring(7), q["id"] ?? "", q["to"] ?? "", q)) : null;
			}
		}

		/// <summary>
		/// friend/regist?id=&amp;name=&amp;minute= -> "OK\nID" (an unknown ID: a new player, who needs a name); search?id= -> "OK\nID\tNAME\tMINUTES";
		/// apply, approve, refuse ?id=ME&amp;to=ID -> "OK" (refuse also ends a friendship); list?id=ME[&amp;launch=1] -> "OK" then one line a player:
		/// "STATE\tID\tNAME\tMINUTES\tGAINED\tNEW" (STATE 3 friend, GAINED: minutes played since ME last listed or since they became
		/// friends, NEW 1: a new friend, told once, by the list of ME's launch; 1 application to ME; 0 one other player to apply to).
		/// A refusal: an error whose text the game shows
		/// ('&amp;' starts its second part, &lt;0&gt; is the other's name, &lt;friend_max&gt; the most friends)
		/// </summary>
		private string Friend(string cmd, string id, string to, NameValueCollection q)
		{
			if (cmd == "regist")
			{
				if (!players_.ContainsKey(id))
				{
					if (string.IsNullOrEmpty(q["name"]))
					{
						throw new Exception("请输入昵称");
					}
					id = (100000001 + players_.Count).ToString();
					players_[id] = new string[] { "", "0" };
				}
				players_[id][0] = q["name"] ?? players_[id][0];
				players_[id][1] = q["minute"] ?? players_[id][1];
				return "OK\n" + id + "\n";
			}
			if (cmd == "search")
			{
				return "OK\n" + id + "\t" + Player(id)[0] + "\t" + Player(id)[1] + "\n";
			}
			Player(id);
			if (cmd == "apply" || cmd == "approve")
			{
				Player(to);
				if (to == id || friends_.ContainsKey(id + "\t" + to))
				{
					throw new Exception(to == id ? "不能向自己申请。" : "已经和<0>成为好友了。");
				}
				if (cmd == "approve" && !applies_.Contains(to + "\t" + id))
				{
					throw new Exception("<0>的申请已经取消了。");
				}
				if (FriendCount(id) >= FriendMax_ || FriendCount(to) >= FriendMax_)
				{
					throw new Exception("好友已满。&好友最多能够登录<friend_max>人。");
				}
			}
			StringBuilder sb = new StringBuilder("OK\n");
			switch (cmd)
			{
				case "apply":
					applies_.Add(id + "\t" + to);
					break;
				case "approve":
				case "refuse":
					applies_.Remove(to + "\t" + id);
					applies_.Remove(id + "\t" + to);
					friends_.Remove(id + "\t" + to);
					friends_.Remove(to + "\t" + id);
					if (cmd == "approve")
					{
						friends_[id + "\t" + to] = int.Parse(players_[to][1]);
						friends_[to + "\t" + id] = int.Parse(players_[id][1]);
						fresh_.Add(id + "\t" + to);
						fresh_.Add(to + "\t" + id);
					}
					break;
				case "list":
					List<string> others = new List<string>();
					foreach (string other in players_.Keys)
					{
						int seen;
						int minute = int.Parse(players_[other][1]);
						if (friends_.TryGetValue(id + "\t" + other, out seen))
						{
							sb.Append("3\t" + other + "\t" + players_[other][0] + "\t" + minute + "\t" + System.Math.Max(0, minute - seen) + "\t" + (q["launch"] != null && fresh_.Remove(id + "\t" + other) ? 1 : 0) + "\n");
							friends_[id + "\t" + other] = minute;
						}
						else if (applies_.Contains(other + "\t" + id))
						{
							sb.Append("1\t" + other + "\t" + players_[other][0] + "\t" + minute + "\t0\n");
						}
						else if (other != id && !applies_.Contains(id + "\t" + other))
						{
							others.Add("0\t" + other + "\t" + players_[other][0] + "\t" + minute + "\t0\n");
						}
					}
					if (others.Count > 0)
					{
						sb.Append(others[new Random().Next(others.Count)]);
					}
					break;
				default:
					return null;
			}
			return sb.ToString();
		}

		/// <summary>{ name, minutes } of a registered player</summary>
		private string[] Player(string id)
		{
			string[] p;
			if (!players_.TryGetValue(id, out p))
			{
				throw new Exception("没有找到这个ID的乐队。&请确认ID之后再试一次。");
			}
			return p;
		}

		private int FriendCount(string id)
		{
			int n = 0;
			foreach (string key in friends_.Keys)
			{
				n += key.StartsWith(id + "\t") ? 1 : 0;
			}
			return n;
		}

		/// <summary>text.jar: every .txt of the shipped data packed as a zip; other names: the file itself</summary>
		private static byte[] Download(string name)
		{
			string dir = Storage.GetDataPath();
			if (name == "text.jar")
			{
				MemoryStream ms = new MemoryStream();
				using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
				{
					foreach (string file in Directory.GetFiles(dir, "*.txt"))
					{
						using (Stream s = zip.CreateEntry(Path.GetFileName(file)).Open())
						{
							byte[] data = File.ReadAllBytes(file);
							s.Write(data, 0, data.Length);
						}
					}
				}
				return ms.ToArray();
			}
			string path = Path.Combine(dir, Path.GetFileName(name ?? ""));
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}

		private static byte[] Text(string s)
		{
			return s == null ? null : Encoding.UTF8.GetBytes(s);
		}
	}
}
