// Stand-in for I2 Localization: reads the game's terms file (terms.txt, one "term=text" a line, beside the build).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc
{
	public static class ScriptLocalization
	{
		private static Dictionary<string, string> terms;

		public static string Get(string term)
		{
			if (terms == null)
			{
				terms = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "terms.txt")).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
			}
			return terms[term];
		}
	}
}
