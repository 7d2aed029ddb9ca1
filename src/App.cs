/*
 * Converts tabs to spaces or spaces to tabs by configuring a TextTabsEngine from command-line
 * options. The constructor registers the options, and AdjustCmdLineOptions copies them into the
 * engine and rejects invalid combinations. Main then passes any file patterns to the engine,
 * sending output to stdout when -o is set; with no patterns it filters stdin to stdout.
 */
using System;

using LR.Data;

using Shell.NET.Core.Engines;

namespace Shell.NET.TextTabs {
	public class App : LR.App.CmdLineApp {
		[STAThread]
		private static void Main(string[] args) {
			System.Environment.Exit(new App().Enter(args));
		}

		private TextTabsEngine m_engine = new TextTabsEngine();
		private bool m_optStdOut;

		protected App() {
			this.AddCmdLineOption("create-bak", 'b', false, false, "false", "-b", "create backup file.");
			this.AddCmdLineOption("compress", 'c', false, false, "false", "-c", "compress spaces to tabs.");
			this.AddCmdLineOption("expand", 'e', false, false, "false", "-e", "expands tabs to spaces.");
			this.AddCmdLineOption("stdout", 'o', false, false, "false", "-o", "writes output to stdout.");
			this.AddCmdLineOption("tabsize", '-', true, false, "8", "-number", "tab size.");
		}

		protected override string[] UsageLines { get { return new string[] {"usage: TextTabs [options] filepattern* "}; } }

		protected override bool AdjustCmdLineOptions() {
			if (!base.AdjustCmdLineOptions()) return false;

			m_engine.OptBackup = this.IsOptionSet('b');
			m_engine.OptExpand = this.IsOptionSet('e');
			m_engine.OptCompress = this.IsOptionSet('c');

			// A tab size that fails to parse, or is below 1, rejects the command line.
			if (!int.TryParse(this.GetOption('-') as string, out m_engine.TabSize) || m_engine.TabSize < 1) return false;
			m_optStdOut = this.IsOptionSet('o');

			// At least one of -c or -e is required; setting both is accepted here.
			if (!m_engine.OptCompress && !m_engine.OptExpand) {
				return false;
			}

			return true;
		}

		protected override int Main() {
			if (null != m_opttail && m_opttail.Length > 0) {
				if (m_optStdOut) {
					m_engine.DoTextTabs(StdOut, null, m_opttail);
				} else {
					m_engine.DoTextTabs(m_opttail);
				}
			} else {
				// With no file patterns, -o has no effect because output always goes to stdout.
				m_engine.DoTextTabs(StdIn, StdOut);
			}

			return 0;
		}

	}
}
