using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using bririlin.unity.io;
using bririlin.unity.ui;
using Xunit;

namespace Game.Tests
{
	[Collection("renderer")]
	public class TextLayoutTests
	{
		private static List<Graphics.Record> Draw(TextLayout t)
		{
			Graphics.BeginFrame();
			t.Draw(new Graphics(), 10, 20);
			return Graphics.Frame_.ToList();
		}

		[Fact]
		public void LaysOutLinesColourTagAndPictograph()
		{
			ResourceManager rm = new ResourceManager(null, null, null, null, null, null, null);
			rm.Load(Encoding.UTF8.GetBytes("img 12 12\nseb 1 12 12 0\n"), 0);
			TextLayout.AddPictograph("heart", rm.seb[0]);
			TextLayout t = new TextLayout(false);
			t.SetSize(200, 100);
			t.SetText("あい<br><co=FF0000>うえ</co><pic=heart>お");
			t.Flush();
			string[] got = Draw(t).Select(r => r.Kind + " " + r.Text.Split(' ')[0] + " " + r.X + "," + r.Y + (r.Kind == "text" ? " " + r.Color.ToString("X8") : "")).ToArray();
			Assert.Equal(new[] { "text あい 10,20 FF000000", "text うえ 10,34 FFFF0000", "image img12x12 34,34", "text お 46,34 FF000000" }, got);
		}

		[Fact]
		public void WrapsAndShrinksToFitHeight()
		{
			TextLayout t = new TextLayout(true);
			t.SetSize(48, 26);
			t.SetText("あいうえおかきくけこ");
			t.Flush();
			List<Graphics.Record> r = Draw(t);
			Assert.Equal(new[] { "あいうえお", "かきくけこ" }, r.Select(x => x.Text).ToArray());
			Assert.True(r.All(x => x.X + x.W <= 10 + 48 && x.H < 12));
			Assert.True(r[1].Y + r[1].H <= 20 + 26);
		}

		[Fact]
		public void TypewriterAdvancesWithFrames()
		{
			TextLayout t = new TextLayout(false);
			t.SetSize(600, 100);
			t.SetText(new string('あ', 40));
			t.Frame();
			int first = Draw(t)[0].Text.Length;
			Thread.Sleep(300);
			t.Frame();
			int later = Draw(t)[0].Text.Length;
			Assert.InRange(first, 1, 3);
			Assert.InRange(later, first + 3, 39);
			Assert.False(t.IsEnd());
		}
	}
}
