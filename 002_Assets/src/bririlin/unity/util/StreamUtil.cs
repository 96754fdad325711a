using System.IO;
using System.Text;
using java.io;

namespace bririlin.unity.util
{
	/// <summary>java.io のストリームで値を読み書きする（Java の DataInput/DataOutputStream と同じビッグエンディアン）</summary>
	public class StreamUtil
	{
		private static long ReadBytes(InputStream var_is, int count)
		{
			long v = 0;
			for (int i = 0; i < count; i++)
			{
				int b = var_is.Read();
				if (b < 0)
				{
					throw new EndOfStreamException();
				}
				v = (v << 8) | (uint) b;
			}
			return v;
		}

		private static void WriteBytes(OutputStream os, long v, int count)
		{
			for (int i = count - 1; i >= 0; i--)
			{
				os.Write((int) (v >> (i * 8)) & 0xff);
			}
		}

		public static int ReadInt(InputStream var_is)
		{
			return (int) ReadBytes(var_is, 4);
		}

		public static short ReadShort(InputStream var_is)
		{
			return (short) ReadBytes(var_is, 2);
		}

		public static sbyte ReadByte(InputStream var_is)
		{
			return (sbyte) ReadBytes(var_is, 1);
		}

		public static long ReadLong(InputStream var_is)
		{
			return ReadBytes(var_is, 8);
		}

		public static bool ReadBoolean(InputStream var_is)
		{
			return ReadBytes(var_is, 1) != 0;
		}

		/// <summary>文字列：UTF-8 のバイト数（int、null なら -1）、続けてそのバイト</summary>
		public static string ReadString(InputStream var_is)
		{
			int len = ReadInt(var_is);
			if (len < 0)
			{
				return null;
			}
			byte[] b = new byte[len];
			for (int i = 0; i < len; i++)
			{
				b[i] = (byte) ReadBytes(var_is, 1);
			}
			return Encoding.UTF8.GetString(b);
		}

		/// <summary>ストリームに残った全バイト</summary>
		public static byte[] Read(InputStream var_is)
		{
			MemoryStream ms = new MemoryStream();
			byte[] buf = new byte[8192];
			int n;
			while ((n = var_is.Read(buf, 0, buf.Length)) > 0)
			{
				ms.Write(buf, 0, n);
			}
			return ms.ToArray();
		}

		public static void WriteInt(OutputStream os, int v)
		{
			WriteBytes(os, v, 4);
		}

		public static void WriteShort(OutputStream os, int v)
		{
			WriteBytes(os, v, 2);
		}

		public static void WriteByte(OutputStream os, int v)
		{
			WriteBytes(os, v, 1);
		}

		public static void WriteLong(OutputStream os, long v)
		{
			WriteBytes(os, v, 8);
		}

		public static void WriteBoolean(OutputStream os, bool v)
		{
			WriteBytes(os, v ? 1 : 0, 1);
		}

		public static void WriteString(OutputStream os, string v)
		{
			if (v == null)
			{
				WriteInt(os, -1);
				return;
			}
			byte[] b = Encoding.UTF8.GetBytes(v);
			WriteInt(os, b.Length);
			os.Write(b, 0, b.Length);
		}
	}
}
