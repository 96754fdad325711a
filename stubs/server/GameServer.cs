// Stand-in for the game's server (registration, scores, data downloads): a small HTTP server on
// 127.0.0.1, port from a setting, keeping its state in memory. The text archive it serves is packed
// on the fly from the text tables shipped in 001_Assets/StreamingAssets.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using bririlin.unity.io;

namespace server
{
	public class GameServer
	{
		/// <summary>the newest version of the app the server knows (the app is 101)</summary>
		public static int LatestVersion_ = 101;

		private readonly HttpListener listener_ = new HttpListener();
		private readonly Dictionary<string, long> scores_ = new Dictionary<string, long>();
		private Thread thread_;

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
				return null;
			}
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
			return Encoding.UTF8.GetBytes(s);
		}
	}
}
