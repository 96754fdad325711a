// Stand-in for the device's web browser that Canvas.OpenBrowser launches: records each URL it was asked to open.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public static class Browser
	{
		/// <summary>開かれた URL（古い順）</summary>
		public static readonly List<string> Opened_ = new List<string>();

		public static void Open(string url)
		{
			lock(Opened_){
				Opened_.Add(url);
			}
		}
	}
}
