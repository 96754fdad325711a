using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using bririlin.unity.io;
using bririlin.unity.util;
using java.io;
using Xunit;

namespace Game.Tests
{
	public class DataLayerTests
	{
		private static byte[] Zip(params string[] nameAndText)
		{
			MemoryStream ms = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			{
				for (int i = 0; i < nameAndText.Length; i += 2)
				{
					using (Stream s = zip.CreateEntry(nameAndText[i]).Open())
					{
						byte[] b = Encoding.UTF8.GetBytes(nameAndText[i + 1]);
						s.Write(b, 0, b.Length);
					}
				}
			}
			return ms.ToArray();
		}

		private static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint) l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		[Fact]
		public void StreamUtilReadsBackWhatItWrote()
		{
			OutputStream os = new OutputStream();
			StreamUtil.WriteInt(os, -123456789);
			StreamUtil.WriteShort(os, -1234);
			StreamUtil.WriteByte(os, -5);
			StreamUtil.WriteLong(os, 9876543210123L);
			StreamUtil.WriteBoolean(os, true);
			StreamUtil.WriteString(os, "事務所 A");
			InputStream var_is = new InputStream(os.ToByteArray());
			Assert.Equal(-123456789, StreamUtil.ReadInt(var_is));
			Assert.Equal(-1234, StreamUtil.ReadShort(var_is));
			Assert.Equal(-5, StreamUtil.ReadByte(var_is));
			Assert.Equal(9876543210123L, StreamUtil.ReadLong(var_is));
			Assert.True(StreamUtil.ReadBoolean(var_is));
			Assert.Equal("事務所 A", StreamUtil.ReadString(var_is));
			Assert.Empty(StreamUtil.Read(var_is));
		}

		[Fact]
		public void RecordStoreRecordsSurviveReopening()
		{
			RecordStore.Folder_ = Path.Combine(Path.GetTempPath(), "rs-" + Guid.NewGuid());
			RecordStore.CreateRecordStore();
			RecordStore store = RecordStore.OpenRecordStore(0);
			store.AddRecord(16);
			store.AddRecord(new byte[] { 1, 2, 3 });
			store.SetRecord(0, new byte[] { 9, 8 });
			store.CloseRecordStore();
			Assert.Equal(2, RecordStore.OpenRecordStore(0).GetNumRecords());
			Assert.Equal(new byte[] { 9, 8 }, RecordStore.ReadRecord(0, 0));
			Assert.Equal(new byte[] { 1, 2, 3 }, RecordStore.ReadRecord(0, 1));
		}

		[Fact]
		public void JarInflaterReadsNamedEntries()
		{
			JarInflater inflater = new JarInflater(Zip("a.txt", "first", "news.txt", "1\tTitle\tText"));
			Assert.Equal("1\tTitle\tText", Encoding.UTF8.GetString(StreamUtil.Read(inflater.GetInputStream("news.txt"))));
			Assert.Equal("first", Encoding.UTF8.GetString(StreamUtil.Read(inflater.GetInputStream("a.txt"))));
			inflater.Close();
		}

		[Fact]
		public void LoadStringArrayGivesOneRowPerLineWithoutTheHeader()
		{
			JarInflater inflater = new JarInflater(Zip("zyumin.txt", "id\tname\tage\r\n0\tAki\t17\r\n1\tBen\t20\r\n\r\n2\tCho\t22\r\n"));
			string[] rows = StringUtil.LoadStringArray(inflater, "zyumin.txt", true);
			Assert.Equal(new[] { "0\tAki\t17", "1\tBen\t20", "2\tCho\t22" }, rows);
			Assert.Equal("Ben", StringUtil.Split(rows[1], "\t")[1]);
		}

		[Fact]
		public void HttpFetchesBytesFromTheServer()
		{
			string url = "http://127.0.0.1:" + FreePort() + "/";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();
			Task.Run(() =>
			{
				HttpListenerContext c = listener.GetContext();
				byte[] b = Encoding.UTF8.GetBytes("ok" + c.Request.Url.AbsolutePath);
				c.Response.OutputStream.Write(b, 0, b.Length);
				c.Response.Close();
			});
			Http.BaseUrl_ = url;
			Assert.Equal("ok/cgi/regist", Encoding.UTF8.GetString(Http.Get("cgi/regist")));
			listener.Stop();
		}

		[Fact]
		public void ResourceManagerLoadGivesImagesOfThePackSizes()
		{
			ResourceManager res = new ResourceManager(null, null, null, null, null, null, null);
			res.Load(Encoding.UTF8.GetBytes("# pack\nimg 151 110\n\nimg 8 16 x2\nseb 3 8 8 1\nsnd title\n"), 3);
			Assert.Equal(3, res.img.Length);
			Assert.Equal(151, res.img[0].GetWidth());
			Assert.Equal(110, res.img[0].GetHeight());
			Assert.Equal(16, res.img[2].GetHeight());
			Assert.Single(res.seb);
			Assert.Single(res.sound);
		}
	}
}
