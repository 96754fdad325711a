using System;
using System.Collections.Generic;
using System.Text;
using bririlin.unity.ui;

namespace bririlin.unity.io
{
	/// <summary>
	/// リソースパック：画像、スプライト（Seb）、サウンド。パックは UTF-8 のテキストで 1 行 1 項目
	/// （空行と # の行は飛ばす。末尾の "xN" でその項目を N 回繰り返す）：
	/// "img W H" W x H の空の画像、"seb FRAMES W H IMG" img[IMG] を描く W x H のコマ FRAMES 枚のスプライト、"snd NAME" サウンド
	/// </summary>
	public class ResourceManager
	{
		public Image[] img = new Image[0];
		public Seb[] seb = new Seb[0];
		public Sound[] sound = new Sound[0];
		private int recordNameBits_;

		/// <summary>引数はパックの元になるエンジンのオブジェクト。ここではどの呼び出しも null を渡す</summary>
		public ResourceManager(object a1, object a2, object a3, object a4, object a5, object a6, object a7)
		{
		}

		public ResourceManager SetRecordNameBits(int bits)
		{
			recordNameBits_ = bits;
			return this;
		}

		public void Load(string name, int area)
		{
			Load(Storage.Read(area, false, name), area);
		}

		public void Load(byte[] data, int area)
		{
			List<Image> imgs = new List<Image>();
			List<Seb> sebs = new List<Seb>();
			List<Sound> sounds = new List<Sound>();
			foreach (string line in Encoding.UTF8.GetString(data).Split('\n'))
			{
				List<string> t = new List<string>(line.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries));
				if (t.Count == 0 || t[0].StartsWith("#"))
				{
					continue;
				}
				int times;
				if (t.Count > 2 && t[t.Count - 1][0] == 'x' && int.TryParse(t[t.Count - 1].Substring(1), out times))
				{
					t.RemoveAt(t.Count - 1);
				}
				else
				{
					times = 1;
				}
				for (int i = 0; i < times; i++)
				{
					if (t[0] == "img")
					{
						imgs.Add(new Image(int.Parse(t[1]), int.Parse(t[2])));
					}
					else if (t[0] == "seb")
					{
						sebs.Add(new Seb(int.Parse(t[1]), int.Parse(t[2]), int.Parse(t[3]), int.Parse(t[4])));
					}
					else if (t[0] == "snd")
					{
						sounds.Add(new Sound(t[1]));
					}
					else
					{
						throw new FormatException("resource pack: " + line);
					}
				}
			}
			img = imgs.ToArray();
			seb = sebs.ToArray();
			foreach (Seb s in seb) s.manager_ = this;
			sound = sounds.ToArray();
		}

		public void DrawSeb(Graphics g, float x, float y, int index)
		{
			seb[index].Draw(g, x, y, img, -1);
		}

		public void DrawSeb(Graphics g, float x, float y, int index, int frame)
		{
			seb[index].DrawFrame(g, x, y, img, frame, -1);
		}

		public void Dispose()
		{
			foreach (Image i in img)
			{
				i.Dispose();
			}
			foreach (Sound s in sound)
			{
				s.Stop();
			}
			img = new Image[0];
			seb = new Seb[0];
			sound = new Sound[0];
		}
	}
}
