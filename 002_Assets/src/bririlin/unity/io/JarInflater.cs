using System.IO;
using System.IO.Compression;
using java.io;

namespace bririlin.unity.io
{
	/// <summary>メモリ上の zip（jar）アーカイブのエントリを読む</summary>
	public class JarInflater
	{
		private readonly ZipArchive zip_;

		public JarInflater(byte[] data)
		{
			zip_ = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read);
		}

		public InputStream GetInputStream(string name)
		{
			ZipArchiveEntry entry = zip_.GetEntry(name);
			if (entry == null)
			{
				throw new FileNotFoundException(name);
			}
			MemoryStream ms = new MemoryStream();
			using (Stream s = entry.Open())
			{
				s.CopyTo(ms);
			}
			return new InputStream(ms.ToArray());
		}

		public void Close()
		{
			zip_.Dispose();
		}
	}
}
