using System.Collections.Generic;
using System.IO;

namespace bririlin.unity.io
{
	/// <summary>レコードストア（J2ME 風）：ストア N は Folder_ の下のファイル rsN.dat、レコードの番号は 0 から</summary>
	public class RecordStore
	{
		/// <summary>セーブファイルのフォルダ（設定）</summary>
		public static string Folder_ = "saves";

		private static readonly object lock_ = new object();
		private readonly int id_;
		private readonly List<byte[]> records_ = new List<byte[]>();

		private RecordStore(int id)
		{
			id_ = id;
		}

		private static string FileOf(int id)
		{
			return Path.Combine(Folder_, "rs" + id + ".dat");
		}

		/// <summary>新しい空のストレージを作る（ストアは全部消す）</summary>
		public static void CreateRecordStore()
		{
			lock (lock_)
			{
				if (Directory.Exists(Folder_))
				{
					foreach (string f in Directory.GetFiles(Folder_, "rs*.dat"))
					{
						File.Delete(f);
					}
				}
				Directory.CreateDirectory(Folder_);
			}
		}

		public static RecordStore OpenRecordStore(int id)
		{
			RecordStore rs = new RecordStore(id);
			lock (lock_)
			{
				if (File.Exists(FileOf(id)))
				{
					using (BinaryReader r = new BinaryReader(File.OpenRead(FileOf(id))))
					{
						for (int n = r.ReadInt32(); n > 0; n--)
						{
							rs.records_.Add(r.ReadBytes(r.ReadInt32()));
						}
					}
				}
			}
			return rs;
		}

		public static byte[] ReadRecord(int store, int record)
		{
			return OpenRecordStore(store).GetRecord(record);
		}

		public static void WriteRecord(int store, int record, byte[] data)
		{
			OpenRecordStore(store).SetRecord(record, data);
		}

		public int GetNumRecords()
		{
			return records_.Count;
		}

		public byte[] GetRecord(int record)
		{
			return records_[record];
		}

		/// <summary>0 で埋めた size バイトのレコードを足し、その番号を返す</summary>
		public int AddRecord(int size)
		{
			return AddRecord(new byte[size]);
		}

		public int AddRecord(byte[] data)
		{
			records_.Add(data);
			Save();
			return records_.Count - 1;
		}

		public void SetRecord(int record, byte[] data)
		{
			records_[record] = data;
			Save();
		}

		public void CloseRecordStore()
		{
		}

		private void Save()
		{
			lock (lock_)
			{
				Directory.CreateDirectory(Folder_);
				using (BinaryWriter w = new BinaryWriter(File.Create(FileOf(id_))))
				{
					w.Write(records_.Count);
					foreach (byte[] r in records_)
					{
						w.Write(r.Length);
						w.Write(r);
					}
				}
			}
		}
	}
}
