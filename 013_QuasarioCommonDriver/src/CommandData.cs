/*
 * Pairs a display name with a command index; ToString returns only the name, so formatting the
 * object as text shows the name, while Index gives the command.
 */
using System;

namespace Quasario.Common.Driver
{
	internal class CommandData
	{
		private string m_name;
		private CommandIndex m_index;
		public CommandData( string in_name, CommandIndex in_index)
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
			get
			{
				return m_index;
			}
		}

		public enum CommandIndex
		{
			SHOW_POPUP,
			HIDE_POPUP,
			SHOW_STATUS,
			HIDE_STATUS,
			SCREEN_SAVER,
			BOOKMARKS,
			SCAN_FILES,
		};
	}
}
