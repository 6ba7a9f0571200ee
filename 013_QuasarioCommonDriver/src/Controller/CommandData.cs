/*
 * Pairs a display name with a CommandIndex value; ToString returns only the name, and the
 * read-only Index property lets callers branch on which command was picked.
 */
namespace Quasario.Common.Driver.Controller {
	internal class CommandData
	{
		public enum CommandIndex {SHOW_POPUP, HIDE_POPUP, SHOW_STATUS, HIDE_STATUS, SCREEN_SAVER, BOOKMARKS, SCAN_FILES};
		private string m_name;
		private CommandIndex m_index;

		public CommandData(string in_name, CommandIndex in_index)
		{
			m_name = in_name;
			m_index = in_index;
		}

		public override string ToString()
		{
			return m_name;
		}

		public CommandIndex Index
		{
			get {return m_index;}
		}
	}

} // end Quasario.Common.Driver.Controller
