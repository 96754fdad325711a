using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace bririlin.unity.io
{
	/// <summary>HTTP client of the game server (synchronous, called from worker threads)</summary>
	public class Http
	{
		/// <summary>base address of the game server (setting)</summary>
		public static string BaseUrl_ = "http://127.0.0.1:8765/";

		private static readonly HttpClient client_ = new HttpClient();
		private static int errorCode_;
		private static string errorText_;

		public static byte[] Get(string path)
		{
			return Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(BaseUrl_), path)));
		}

		public static byte[] Post(string path, byte[] body)
		{
			HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(BaseUrl_), path));
			req.Content = new ByteArrayContent(body);
			return Send(req);
		}

		private static byte[] Send(HttpRequestMessage req)
		{
			HttpResponseMessage res;
			try
			{
				res = client_.Send(req);
			}
			catch (Exception e)
			{
				errorCode_ = -1;
				errorText_ = null;
				throw new IOException("connection failed: " + req.RequestUri, e);
			}
			MemoryStream ms = new MemoryStream();
			using (res)
			{
				res.Content.ReadAsStream().CopyTo(ms);
			}
			byte[] data = ms.ToArray();
			if (!res.IsSuccessStatusCode)
			{
				errorCode_ = (int) res.StatusCode;
				errorText_ = Encoding.UTF8.GetString(data);
				throw new IOException("HTTP " + errorCode_ + ": " + req.RequestUri);
			}
			errorCode_ = 0;
			return data;
		}

		/// <summary>-1: no connection; else the HTTP status of the last failed call (0 after a success)</summary>
		public static int GetErrorCode()
		{
			return errorCode_;
		}

		/// <summary>the server's text of the last failed call, then forgets it</summary>
		public static string PopErrorText()
		{
			string s = errorText_;
			errorText_ = null;
			return s;
		}
	}
}
