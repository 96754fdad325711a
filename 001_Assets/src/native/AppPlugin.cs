/*
 * Forwards calls to the Java classes plugin.Config and plugin.Utility through Unity's
 * AndroidJavaClass. Both handles are created once in the static constructor, before any method
 * runs. Finish, ShowPurchaseLog and LaunchMailer pass their Java call as a delegate to the current
 * app's RunOnUiThread with true. Init calls Java directly instead.
 */
using System.Threading;
using bririlin.unity.ui;
using UnityEngine;

namespace native
{
	/// <summary>
	/// Androidプラグイン呼び出し
	/// </summary>
	public static class AppPlugin
	{
		private static AndroidJavaClass Config;
		private static AndroidJavaClass Utility;

		static AppPlugin ()
		{
			Config = new AndroidJavaClass ("plugin.Config");
			Utility = new AndroidJavaClass ("plugin.Utility");
		}
		//初期化
		public static void Init (int language, bool log, string licenseKey)
		{
			// Unlike the other methods, this call runs on the caller's thread rather than through
			// RunOnUiThread.
			Config.CallStatic ("init", language, log, licenseKey);
		}
		//アプリ終了
		public static void Finish ()
		{
			IApplication.GetCurrentApp ().RunOnUiThread (new ThreadStart (delegate() {
				Config.CallStatic ("finish");
			}), true);
		}
		/// <summary>
		/// 課金終了通知
		/// </summary>
		/// <returns>Value.</returns>
		/// <param name="title">Title.</param>
		/// <param name="num">Number.</param>
		/// <param name="text">Text.</param>
		/// <param name="log">If set to <c>true</c> log.</param>
		public static int ShowPurchaseLog (string title, int num, string text, bool log)
		{
			// RunOnUiThread returns the delegate's result as an object, and it is cast back here,
			// so the value must be an int.
			return (int)IApplication.GetCurrentApp ().RunOnUiThread (new IApplication.UIMethod (delegate() {
				return Utility.CallStatic<int> ("showPurchaseLog", title, num, text, log);
			}), true);
		}
		/// <summary>
		/// メール作成起動
		/// </summary>
		/// <param name="subject">Subject.</param>
		/// <param name="text">Text.</param>
		public static void LaunchMailer (string subject, string text)
		{
			IApplication.GetCurrentApp ().RunOnUiThread (new ThreadStart (delegate() {
				Utility.CallStatic ("launchMailer", subject, text);
			}), true);
		}
	}
}
