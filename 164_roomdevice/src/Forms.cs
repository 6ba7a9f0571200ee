// Written for this part from its callers: the room driver's Commands page, its two Properties dialogs and its menu sort order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace roomdevice
{
	/// <summary>
	/// Sorts the menus' DeviceGroupList entries by their names.
	/// </summary>
	class CompareDeviceGroupListByName : IComparer
	{
		public int Compare(object x, object y)
		{
			return String.Compare(x == null ? null : x.ToString(), y == null ? null : y.ToString(), StringComparison.Ordinal);
		}
	}

	/// <summary>
	/// The room's Commands page: choosing a button label sends the room command it translates to
	/// (TranslatedUserToRoomCommand, as a pulse).
	/// </summary>
	public class CommandsControl : UserControl, ICodeItemControl
	{
		public event CodeItemChangedEventHandler CodeItemChanged;

		private ComboBox comboBoxCommands;

		public CommandsControl(Driver driver)
		{
			comboBoxCommands = new ComboBox();
			comboBoxCommands.Name = "comboBoxCommands";
			comboBoxCommands.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxCommands.Location = new Point(16, 16);
			comboBoxCommands.Size = new Size(240, 21);
			// The same button labels the Events page lists, minus those that translate to no command.
			using (EventsControl events = new EventsControl())
			{
				ComboBox labels = (ComboBox)events.Controls.Find("comboBoxCommands", true)[0];
				foreach (string label in labels.Items)
				{
					if (!String.IsNullOrEmpty(new TranslatedUserToRoomCommand(CommandButtonId.Pulse, label).commandString))
						comboBoxCommands.Items.Add(label);
				}
			}
			comboBoxCommands.SelectedIndexChanged += OnCommandSelected;
			Controls.Add(comboBoxCommands);
			BackColor = Color.White;
			Name = "CommandsControl";
		}

		private void OnCommandSelected(object sender, EventArgs e)
		{
			string label = comboBoxCommands.SelectedItem as string;
			if (label == null || CodeItemChanged == null)
				return;
			TranslatedUserToRoomCommand translated = new TranslatedUserToRoomCommand(CommandButtonId.Pulse, label);
			DriverCommand command = new DriverCommand(translated.commandString, "Send '" + label + "' to the room");
			CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
		}
	}

	/// <summary>
	/// Moves a menu's devices between its visible and hidden lists and orders the visible ones.
	/// </summary>
	public class DeviceOrderForm : Form
	{
		private ListBox m_visible;
		private ListBox m_hidden;

		public DeviceOrderForm(string menu, ArrayList visible, ArrayList hidden)
		{
			Text = menu;
			ClientSize = new Size(520, 300);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;

			m_visible = NewList("m_visible", 12, visible);
			m_hidden = NewList("m_hidden", 300, hidden);
			AddButton("Hide", 220, 12, delegate { MoveSelected(m_visible, m_hidden); });
			AddButton("Show", 220, 41, delegate { MoveSelected(m_hidden, m_visible); });
			AddButton("Up", 220, 80, delegate { MoveVisible(-1); });
			AddButton("Down", 220, 109, delegate { MoveVisible(1); });
			Button ok = AddButton("OK", 352, 265, null);
			ok.DialogResult = DialogResult.OK;
			Button cancel = AddButton("Cancel", 433, 265, null);
			cancel.DialogResult = DialogResult.Cancel;
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public ArrayList VisibleDevices
		{
			get { return new ArrayList(m_visible.Items); }
		}

		public ArrayList HiddenDevices
		{
			get { return new ArrayList(m_hidden.Items); }
		}

		private ListBox NewList(string name, int x, ArrayList items)
		{
			ListBox list = new ListBox();
			list.Name = name;
			list.Location = new Point(x, 12);
			list.Size = new Size(200, 240);
			if (items != null)
				list.Items.AddRange(items.ToArray());
			Controls.Add(list);
			return list;
		}

		private Button AddButton(string text, int x, int y, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.FlatStyle = FlatStyle.System;
			button.Location = new Point(x, y);
			button.Size = new Size(75, 23);
			if (click != null)
				button.Click += click;
			Controls.Add(button);
			return button;
		}

		private static void MoveSelected(ListBox from, ListBox to)
		{
			object item = from.SelectedItem;
			if (item == null)
				return;
			from.Items.Remove(item);
			to.SelectedIndex = to.Items.Add(item);
		}

		private void MoveVisible(int step)
		{
			int index = m_visible.SelectedIndex;
			int target = index + step;
			if (index < 0 || target < 0 || target >= m_visible.Items.Count)
				return;
			object item = m_visible.Items[index];
			m_visible.Items.RemoveAt(index);
			m_visible.Items.Insert(target, item);
			m_visible.SelectedIndex = target;
		}
	}

	/// <summary>
	/// Picks the menu categories and the other rooms a room's device order is copied to.
	/// </summary>
	public class CustomApplyToAllForm : Form
	{
		private static readonly string[] Categories = {"Cameras", "Channels", "Comfort", "Lighting Scenes", "Lights",
			"Listen", "Locks & Sensors", "Movies", "MultiDisplay Manager", "Music", "Pools", "Security", "Shades",
			"Stations", "Thermostats", "Watch"};

		private CheckedListBox m_categories;
		private CheckedListBox m_rooms;

		public CustomApplyToAllForm(int roomId)
		{
			Text = "Apply To Other Rooms";
			ClientSize = new Size(440, 300);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;

			m_categories = new CheckedListBox();
			m_categories.Name = "m_categories";
			m_categories.CheckOnClick = true;
			m_categories.Location = new Point(12, 12);
			m_categories.Size = new Size(200, 240);
			m_categories.Items.AddRange(Categories);
			Controls.Add(m_categories);

			m_rooms = new CheckedListBox();
			m_rooms.Name = "m_rooms";
			m_rooms.CheckOnClick = true;
			m_rooms.Location = new Point(228, 12);
			m_rooms.Size = new Size(200, 240);
			if (C4System.Instance.SystemRoot != null)
			{
				foreach (SystemItem room in C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot))
				{
					if (room.ID != roomId)
						m_rooms.Items.Add(room);
				}
			}
			Controls.Add(m_rooms);

			Button ok = new Button();
			ok.Text = "OK";
			ok.FlatStyle = FlatStyle.System;
			ok.Location = new Point(272, 265);
			ok.DialogResult = DialogResult.OK;
			Controls.Add(ok);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.FlatStyle = FlatStyle.System;
			cancel.Location = new Point(353, 265);
			cancel.DialogResult = DialogResult.Cancel;
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public IEnumerable<string> GetSelectedCategories()
		{
			foreach (object category in m_categories.CheckedItems)
				yield return (string)category;
		}

		public IEnumerable<int> GetRoomListIDs()
		{
			foreach (SystemItem room in m_rooms.CheckedItems)
				yield return room.ID;
		}
	}
}
