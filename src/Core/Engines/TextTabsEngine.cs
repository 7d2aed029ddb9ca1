/*
 * Expands tabs to spaces at stops every TabSize columns and, with OptCompress, turns trailing
 * spaces back into tabs; input comes from a reader or from files matching wildcard patterns, which
 * are rewritten in place (with an optional .bak copy) or sent to a writer.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace Shell.NET.Core.Engines {
	public class TextTabsEngine {
		public bool OptBackup, OptExpand, OptCompress;
		public int TabSize = 8;

		public void DoTextTabs(string[] patterns) { this.DoTextTabs(null, null, patterns); }

		public void DoTextTabs(TextReader input, TextWriter output) { output.Write(this.Convert(input.ReadToEnd())); }

		public void DoTextTabs(TextWriter output, string dir, string[] patterns) {
			foreach (string pattern in patterns) {
				string path = Path.Combine(dir ?? ".", Path.GetDirectoryName(pattern));
				if (!Directory.Exists(path)) continue;
				foreach (string file in Directory.GetFiles(path, Path.GetFileName(pattern))) {
					string text = this.Convert(File.ReadAllText(file));
					if (null != output) { output.Write(text); continue; }
					if (this.OptBackup) File.Copy(file, file + ".bak", true);
					File.WriteAllText(file, text);
				}
			}
		}

		/// <summary>
		/// Only runs without CR or LF are matched, so line endings are kept and each line restarts
		/// at column zero.
		/// </summary>
		private string Convert(string text) { return Regex.Replace(text, "[^\r\n]+", this.ConvertLine); }

		private string ConvertLine(Match m) {
			string line = "", ret = "";
			int n = this.TabSize, i = 0;
			// With TabSize 8, "ab\tc" becomes "ab", six spaces, then "c".
			foreach (char c in m.Value) line += '\t' == c ? new string(' ', n - line.Length % n) : c.ToString();
			if (!this.OptCompress) return line;
			// Each full block ending in two or more spaces has them replaced by one tab; a partial
			// final block stays as is.
			for (; i + n <= line.Length; i += n) ret += Regex.Replace(line.Substring(i, n), "  +$", "\t");
			return ret + line.Substring(i);
		}
	}
}
