using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using bririlin.unity.io;
using bririlin.unity.util;
using Xunit;

namespace Game.Tests
{
	public class DataFilesTests
	{
		// columns GameForm.NewGamePara reads from each row (its highest temp[] index + 1)
		private static readonly Dictionary<string, int> Columns_ = new Dictionary<string, int> {
			{ "zyumin.txt", 41 }, { "eigyo.txt", 39 }, { "thema.txt", 22 }, { "goods.txt", 43 }, { "lesson.txt", 22 }, { "syogomain.txt", 11 },
			{ "syogosub.txt", 19 }, { "record.txt", 18 }, { "live.txt", 23 }, { "bonus.txt", 31 }, { "service.txt", 9 },
		};

		// the shipped data beside this source file (the build may sit outside the work tree)
		private static string DataPath([CallerFilePath] string file = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", "..", "001_Assets", "StreamingAssets"));
		}

		[Fact]
		public void EveryShippedTableRowHasTheColumnsNewGameParaReads()
		{
			Storage.DataPath_ ??= DataPath();
			MemoryStream ms = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			{
				foreach (string name in Columns_.Keys)
				{
					using (Stream s = zip.CreateEntry(name).Open())
					{
						byte[] data = Storage.Read(3, false, name);
						s.Write(data, 0, data.Length);
					}
				}
			}
			JarInflater inflater = new JarInflater(ms.ToArray());
			foreach (KeyValuePair<string, int> table in Columns_)
			{
				string[] rows = StringUtil.LoadStringArray(inflater, table.Key, true);
				Assert.NotEmpty(rows);
				foreach (string row in rows)
				{
					Assert.True(StringUtil.Split(row, "\t").Length == table.Value, table.Key + ": " + row);
				}
			}
		}
	}
}
