/*
 * Base for command-line programs: subclasses register single-character options, then Enter
 * separates options from positional arguments kept in m_opttail, runs AdjustCmdLineOptions and
 * Main, and on an unknown option or a false adjustment prints usage and returns 1.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LR.App {
	public abstract class CmdLineApp {
		protected string[] m_opttail;
		protected TextReader StdIn = Console.In;
		protected TextWriter StdOut = Console.Out;
		private Dictionary<char, string> m_values = new Dictionary<char, string>();
		private string m_hasArg = "", m_set = "", m_usage = "";

		protected void AddCmdLineOption(string name, char c, bool hasArg, bool required, string defaultValue, string argText, string help) {
			m_values[c] = defaultValue;
			if (hasArg) m_hasArg += c;
			m_usage += argText + "\t" + name + ": " + help + "\n";
		}

		protected bool IsOptionSet(char c) { return m_set.IndexOf(c) >= 0; }
		protected object GetOption(char c) { return m_values[c]; }
		protected virtual bool AdjustCmdLineOptions() { return true; }
		protected abstract string[] UsageLines { get; }
		protected abstract int Main();

		public int Enter(string[] args) {
			List<string> tail = new List<string>();
			bool ok = true;
			foreach (string arg in args) {
				if (!arg.StartsWith("-") || arg == "-") { tail.Add(arg); continue; }
				// So "-4" gives option '-' the value "4" when '-' is registered as taking an
				// argument.
				string opts = char.IsDigit(arg[1]) ? arg : arg.Substring(1); // "-4" is '-' with "4"
				for (int i = 0; ok && i < opts.Length; i++) {
					// An unknown letter stops parsing of all later options, though positional
					// arguments are still collected.
					ok = m_values.ContainsKey(opts[i]);
					m_set += opts[i];
					// An argument option takes the rest of its cluster as the value: "-ofile" sets
					// 'o' to "file".
					if (m_hasArg.IndexOf(opts[i]) >= 0) { m_values[opts[i]] = opts.Substring(i + 1); break; }
				}
			}
			m_opttail = tail.ToArray();
			if (ok && this.AdjustCmdLineOptions()) return this.Main();
			Console.Error.Write(string.Join("\n", this.UsageLines) + "\n" + m_usage);
			return 1;
		}
	}
}
