using System.Linq;
using System.Threading;
using bririlin.unity.ui;
using native;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class AppPluginTests
	{
		private static object[] LastCall(string method)
		{
			lock(AndroidJavaClass.Calls_){
				return AndroidJavaClass.Calls_.LastOrDefault(c => (string)c[1] == method);
			}
		}

		[Fact]
		public void CallsReachThePluginClassWithArguments()
		{
			AppPlugin.Init(1, true, "KEY");
			Assert.Equal(new object[] { "plugin.Config", "init", new object[] { 1, true, "KEY" } }, LastCall("init"));
			AppPlugin.LaunchMailer("subject", "body");
			Assert.Equal(new object[] { "plugin.Utility", "launchMailer", new object[] { "subject", "body" } }, LastCall("launchMailer"));
		}

		[Fact]
		public void ShowPurchaseLogAnswersThroughTheUiThread()
		{
			IApplication app = IApplication.GetCurrentApp();
			AndroidJavaClass.Answers_.Enqueue(3);
			int answer = 0;
			Thread worker = new Thread(() => answer = AppPlugin.ShowPurchaseLog("title", 2, "text", false));
			worker.Start();
			Thread.Sleep(100);
			Assert.Null(LastCall("showPurchaseLog")); // waits for the frame loop
			while(worker.IsAlive){
				app.RunQueuedWork();
			}
			Assert.Equal(3, answer);
			Assert.Equal(new object[] { "plugin.Utility", "showPurchaseLog", new object[] { "title", 2, "text", false } }, LastCall("showPurchaseLog"));
		}
	}
}
