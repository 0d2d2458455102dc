// Stand-in for the CAD system's API (Mrx.Plugin). It draws nothing: it numbers new objects 1, 2, 3, ...
// and prints one line a call, the object's id first, then what was made or done with the values given.
using System;
using System.Globalization;

namespace Mrx.Plugin
{
	public struct Point
	{
		public double X, Y, Z;

		public Point(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		internal static string F(double v) => v.ToString("0.###", CultureInfo.InvariantCulture);

		public override string ToString() => $"({F(X)}, {F(Y)}, {F(Z)})";
	}

	public static class CCreateObject
	{
		static ulong lastId;

		static ulong Create(string what)
		{
			Tools.Print(++lastId, what);
			return lastId;
		}

		// Reads a native-style array: count items that start at first.
		static unsafe string Items<T>(ref T first, int count) where T : unmanaged
		{
			var items = new string[count];
			fixed (T* p = &first)
				for (int i = 0; i < count; i++)
					items[i] = p[i].ToString();
			return string.Join(" ", items);
		}

		public static ulong CreatePline(ref Point first, int count, bool closed) => Create($"pline {Items(ref first, count)} closed={closed}");

		public static ulong CreateCircle(Point centre, double radius) => Create($"circle {centre} r={Point.F(radius)}");

		public static ulong LoftSolid(ref ulong first, int count) => Create($"loft of {Items(ref first, count)}");

		public static ulong BoolDiff(ref ulong first, int count) => Create($"booldiff of {Items(ref first, count)}");

		public static void ObjectDelete(ulong id) => Tools.Print(id, "deleted");

		public static void ObjectTransform_Z(ulong id, double radian) => Tools.Print(id, $"turned {Point.F(radian)} rad about Z");

		public static void ObjectMove(ulong id, Point from, Point to) => Tools.Print(id, $"moved {from} -> {to}");
	}

	public static class Tools
	{
		internal static void Print(ulong id, string what) => Console.WriteLine($"{id} {what}");

		public static void AddXData(ulong id, string key, string value) => Print(id, $"xdata {key}={value}");

		public static void SetObjectColor(ulong id, byte r, byte g, byte b) => Print(id, $"color {r} {g} {b}");
	}
}
