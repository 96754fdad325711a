using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace bririlin.unity.io
{
	/// <summary>ゲームサーバーの HTTP クライアント（同期。ワーカースレッドから呼ぶ）</summary>
	public class Http
	{
		/// <summary>ゲームサーバーのアドレス（設定）</summary>
		public static string BaseUrl_ = "http://127.0.0.1:8765/";

		private static readonly HttpClient client_ = new HttpClient();
		private static int errorCode_;
		private static string errorText_;

		public static byte[] Get(string path)
		{
			return Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(BaseUrl_), path)));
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

		/// <summary>-1：つながらない。それ以外は最後に失敗した呼び出しの HTTP ステータス（成功の後は 0）</summary>
		public static int GetErrorCode()
		{
			return errorCode_;
		}

		/// <summary>最後に失敗した呼び出しでサーバーが返した文字列（返したら忘れる）</summary>
		public static string PopErrorText()
		{
			string s = errorText_;
			errorText_ = null;
			return s;
		}
	}
}
