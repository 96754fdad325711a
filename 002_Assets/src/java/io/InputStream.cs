using System.IO;

namespace java.io
{
	/// <summary>java.io.InputStream 相当：バイト配列を読むバイトストリーム</summary>
	public class InputStream
	{
		private readonly Stream stream_;

		public InputStream(byte[] data)
		{
			stream_ = new MemoryStream(data, false);
		}

		/// <summary>次のバイト 0～255、終わりなら -1</summary>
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
