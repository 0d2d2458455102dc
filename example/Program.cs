// Does the host program's part: creates the plug-in, registers its types and draws one from the command line.
using MainFormWithIterface;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace example
{
	static class Program
	{
		static int Main(string[] args)
		{
			// Filled by indexer rather than Add, so a type name that appears twice overwrites its
			// entry instead of throwing.
			var actions = new Dictionary<string, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>>();
			IDrawMethod plugin = new DrawMethod_RALNOTIX_ZJ_ZT_ZXL.DrawMethod_RALNOTIX_ZJ_ZT_ZXL();
			var (types, action) = plugin.DrawMethod();
			foreach (var type in types)
				actions[type] = action;
			if (args.Length == 0 || !actions.TryGetValue(args[0], out var draw))
			{
				Console.WriteLine("Known types: " + string.Join(", ", actions.Keys));
				return 1;
			}
			var s = new Dictionary<string, string>();
			var d = new Dictionary<string, double>();
			// Each argument is split at its first '=' only, so "name=a=b" gives the value "a=b";
			// an argument without '=' makes pair[1] throw outside the try.
			foreach (var pair in args.Skip(1).Select(arg => arg.Split(new[] { '=' }, 2)))
			{
				// The invariant culture makes "0.5" parse the same under any locale; values like
				// "#FF8000" go to the string dictionary.
				if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
					d[pair[0]] = number;
				else
					s[pair[0]] = pair[1];
			}
			// Any exception from the action, such as a missing number, becomes a stderr message
			// and exit code 1.
			try
			{
				draw(s, d, new List<ulong>());
				return 0;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.Message);
				return 1;
			}
		}
	}
}
