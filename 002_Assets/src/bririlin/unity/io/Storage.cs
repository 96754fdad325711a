using System;
using System.IO;

namespace bririlin.unity.io
{
	/// <summary>Files that ship with the app (area 3: StreamingAssets)</summary>
	public class Storage
	{
		/// <summary>folder of the shipped data (setting); null: found from the current folder or the program's</summary>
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
