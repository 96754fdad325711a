using System.IO;

namespace java.io
{
	/// <summary>java.io.OutputStream（ByteArrayOutputStream）相当：伸びるバッファにバイトを書く</summary>
	public class OutputStream
	{
		private readonly MemoryStream stream_ = new MemoryStream();

		public void Write(int b)
		{
			stream_.WriteByte((byte) b);
		}

		public void Write(byte[] b, int off, int len)
		{
			stream_.Write(b, off, len);
		}

		public byte[] ToByteArray()
		{
			return stream_.ToArray();
		}

		public void Close()
		{
		}
	}
}
