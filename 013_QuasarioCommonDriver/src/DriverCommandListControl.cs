// The commands page DriverBase shows for drivers without their own (a list of the driver's commands).
using System;
using System.Collections;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Lists the driver's commands by description; choosing one reports it through
	/// CodeItemChanged.
	/// </summary>
	public class DriverCommandListControl : UserControl, ICodeItemControl
	{
		public event CodeItemChangedEventHandler CodeItemChanged;

		private readonly ListBox m_list;

		public DriverCommandListControl(DriverBase driver)
		{
			m_list = new ListBox();
			m_list.Dock = DockStyle.Fill;
			m_list.Name = "m_list";
			m_list.SelectedIndexChanged += OnSelected;
			ArrayList commands = new ArrayList(driver.Commands.Values);
			commands.Sort(new CommandOrder());
			foreach (DriverCommand command in commands)
				m_list.Items.Add(new Item(command));
			Controls.Add(m_list);
			Name = "DriverCommandListControl";
		}

		private void OnSelected(object sender, EventArgs e)
		{
			Item item = m_list.SelectedItem as Item;
			if (item != null && CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, item.Command.RawDescription, item.Command.Data);
		}

		private class Item
		{
			public readonly DriverCommand Command;

			public Item(DriverCommand command)
			{
				Command = command;
			}

			public override string ToString()
			{
				return string.IsNullOrEmpty(Command.RawDescription) ? Command.Name : Command.RawDescription;
			}
		}

		private class CommandOrder : IComparer
		{
			public int Compare(object x, object y)
			{
				DriverCommand a = (DriverCommand)x;
				DriverCommand b = (DriverCommand)y;
				if (a.ID != b.ID)
					return a.ID.CompareTo(b.ID);
				return string.CompareOrdinal(a.Name, b.Name);
			}
		}
	}
}
