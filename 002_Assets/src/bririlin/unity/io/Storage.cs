using System;
using System.IO;

namespace bririlin.unity.io
{
	/// <summary>アプリに同梱のファイル（area 3：StreamingAssets）</summary>
	public class Storage
	{
		/// <summary>同梱データのフォルダ（設定）。null なら今のフォルダかプログラムのフォルダから探す</summary>
		public static string DataPath_;

		public static byte[] Read(int area, bool cache, string name)
		{
			return File.ReadAllBytes(Path.Combine(GetDataPath(), name));
		}

		public static string GetDataPath()
		{
			if (DataPath_ == null)
			{
				DataPath_ = Find(Directory.GetCurrentDirectory()) ?? Find(AppContext.BaseDirectory);
			}
			return DataPath_;
		}

		private static string Find(string dir)
		{
			for (; dir != null; dir = Path.GetDirectoryName(dir))
			{
				string path = Path.Combine(dir, "001_Assets", "StreamingAssets");
				if (Directory.Exists(path))
				{
					return path;
				}
			}
			return null;
		}
	}
}
