/*
 * Tests the RALNOTIX_ZJ_ZT_ZXL plug-in by capturing what the Mrx stub prints and checking those
 * lines. Draw sends Console output to a shared StringWriter and runs the plug-in's action with a
 * colour, a name and the numbers. Ids are checked relative to the first printed id, because the
 * stub's counter is static and keeps climbing across draws.
 */
using MainFormWithIterface;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace tests
{
	public class DrawMethodTests
	{
		IDrawMethod plugin = new DrawMethod_RALNOTIX_ZJ_ZT_ZXL.DrawMethod_RALNOTIX_ZJ_ZT_ZXL();
		StringWriter printed = new StringWriter();

		/// <summary>
		/// Builds a new dictionary on each call, so a test can remove a key without touching
		/// another test's numbers.
		/// </summary>
		static Dictionary<string, double> Numbers() => new Dictionary<string, double> { ["ZJD"] = 1, ["ZXLH1"] = 0.5, ["ZXLH2"] = 1, ["ZXLL"] = 2, ["ZXLW1"] = 1, ["ZXLW2"] = 2, ["a"] = 30, ["北偏角"] = 0.5, ["x"] = 10, ["y"] = 20, ["z"] = 5 };

		string[] Draw(string color, Dictionary<string, double> d)
		{
			Console.SetOut(printed);
			plugin.DrawMethod().Item2(new Dictionary<string, string> { ["color"] = color, ["name"] = "ZXL-1" }, d, new List<ulong>());
			return printed.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
		}

		[Fact]
		public void DrawsTieBeamWithBothPilesCutOut()
		{
			Assert.Equal(new[] { "RALNOTIX_ZJ_ZT_ZXL" }, plugin.DrawMethod().sType);
			var lines = Draw("#FF8000", Numbers());
			// a = 30°: ZXLW1 / sin a = 2 and ZXLW2 / sin a = 4; the turn is 0.5 + π/6 - π/2.
			ulong n = ulong.Parse(lines[0].Split(' ')[0]) - 1;
			Assert.Equal($"{n + 1} pline (-2.5, -1, -0.5) (-2.5, 1, -0.5) (2.5, 1, -0.5) (2.5, -1, -0.5) closed=True", lines[0]);
			// Works out as 0.5 + 0.5236 - 1.5708 = -0.5472, printed to three places.
			Assert.Contains($"{n + 3} turned -0.547 rad about Z", lines);
			Assert.Contains($"{n + 3} moved (0, 0, 0) -> (10, 20, 5)", lines);
			Assert.Contains($"{n + 10} booldiff of {n + 3} {n + 6}", lines);
			Assert.Contains($"{n + 11} booldiff of {n + 10} {n + 9}", lines);
			Assert.Contains($"{n + 11} xdata name=ZXL-1", lines);
			Assert.Contains($"{n + 11} xdata ZXLW2=2", lines);
			Assert.Equal($"{n + 11} color 255 128 0", lines[lines.Length - 1]);
		}

		[Fact]
		public void BadColourOrMissingNumberThrows()
		{
			Assert.ThrowsAny<Exception>(() => Draw("nocolour", Numbers()));
			Assert.DoesNotContain(" color ", printed.ToString());
			// Clears the shared writer so the next check sees only the second draw's output.
			printed.GetStringBuilder().Clear();
			var d = Numbers();
			d.Remove("z");
			Assert.Throws<KeyNotFoundException>(() => Draw("Red", d));
			// A missing "z" must throw before any object is created.
			Assert.Empty(printed.ToString());
		}
	}
}
