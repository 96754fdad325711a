// Stand-in for the native social-sharing plugin (bririlin.unity.util.SocialConnector): records every share asked for.
using System.Collections.Generic;

namespace bririlin.unity.util
{
	public static class SocialConnector
	{
		/// <summary>共有された文と URL（古い順）</summary>
		public static readonly List<string[]> Shared_ = new List<string[]>();

		public static void Share(string text, string url)
		{
			Shared_.Add(new string[] { text, url });
		}
	}
}
