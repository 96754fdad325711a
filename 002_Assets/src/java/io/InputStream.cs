using System.IO;

namespace java.io
{
	/// <summary>java.io.InputStream: a byte stream over a byte array</summary>
	public class InputStream
	{
		private readonly Stream stream_;

		public InputStream(byte[] data)
		{
			stream_ = new MemoryStream(data, false);
		}

		/// <summary>next byte 0..255, -1 at the end</summary>
		public int Read()
		{
			return stream_.ReadByte();
		}

		public int Read(byte[] b, int off, int len)
		{
			int n = stream_.Read(b, off, len);
			return n == 0 && len > 0 ? -1 : n;
		}

		public void Close()
		{
			stream_.Dispose();
		}
	}
}
