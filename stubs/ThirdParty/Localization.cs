// Replacement for the I2 Localization plug-in (not the plug-in itself): the terms are read from the
// game's own terms file, Terms.txt beside the program, one "Term=Text" a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc
{
	public static class ScriptLocalization
	{
		static Dictionary<string, string> terms;

		/// <summary>The term's text; a missing term gives an empty text.</summary>
		public static string Get(string term)
		{
			if (terms == null)
				terms = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Terms.txt"))
					.Where(l => l.Contains('='))
					.ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
			return terms.TryGetValue(term, out string text) ? text : string.Empty;
		}
	}
}
