// The media scan options panel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Lets the user pick the file extensions a media scan looks for and the scan's options.
	/// OnDataChanged is raised after every change the user makes.
	/// </summary>
	public class FilesToScanControl : UserControl
	{
		public delegate void DataChangedHandler(object sender);

		public event DataChangedHandler OnDataChanged;

		private static readonly string[] DefaultAudioExtensions = { "mp3", "m4a", "aac", "wma", "flac", "wav", "ogg" };
		private static readonly string[] DefaultVideoExtensions = { "mp4", "m4v", "mov", "avi", "mkv", "wmv", "mpg" };

		private GroupBox m_extensionsGroup;
		private CheckedListBox m_extensionsList;
		private TextBox m_newExtensionTextBox;
		private CheckBox m_newExtensionVideoCheckBox;
		private Button m_addButton;
		private Button m_removeButton;
		private CheckBox m_lookupCheckBox;
		private CheckBox m_setImageFromLookupCheckBox;
		private CheckBox m_removeFilesCheckBox;
		private CheckBox m_syncFromTagsCheckBox;
		private CheckBox m_playlistsCheckBox;
		private CheckBox m_iTunesCheckBox;
		private bool m_allowLookup = true;

		public FilesToScanControl()
		{
			InitializeComponent();

			foreach (string ext in DefaultAudioExtensions)
			{
				m_extensionsList.Items.Add(new Extension(ext, false), true);
			}
			foreach (string ext in DefaultVideoExtensions)
			{
				m_extensionsList.Items.Add(new Extension(ext, true), true);
			}
		}

		/// <summary>
		/// The checked extensions.
		/// </summary>
		public IEnumerable<Extension> Extensions
		{
			get
			{
				var result = new List<Extension>();
				foreach (object item in m_extensionsList.CheckedItems)
				{
					result.Add((Extension)item);
				}
				return result;
			}
		}

		/// <summary>
		/// Whether the media information lookup may be offered; when false the lookup options are
		/// unticked and disabled.
		/// </summary>
		public bool AllowLookup
		{
			get { return m_allowLookup; }
			set
			{
				m_allowLookup = value;
				if (!value)
				{
					m_lookupCheckBox.Checked = false;
				}
				m_lookupCheckBox.Enabled = value;
				m_setImageFromLookupCheckBox.Enabled = value && m_lookupCheckBox.Checked;
			}
		}

		public bool Lookup
		{
			get { return m_lookupCheckBox.Checked; }
		}

		public bool SetImageFromLookup
		{
			get { return m_lookupCheckBox.Checked && m_setImageFromLookupCheckBox.Checked; }
		}

		public bool RemoveFiles
		{
			get { return m_removeFilesCheckBox.Checked; }
		}

		public bool SyncFromTags
		{
			get { return m_syncFromTagsCheckBox.Checked; }
		}

		public bool Playlists
		{
			get { return m_playlistsCheckBox.Checked; }
		}

		public bool iTunes
		{
			get { return m_iTunesCheckBox.Checked; }
		}

		private void RaiseDataChanged()
		{
			OnDataChanged?.Invoke(this);
		}

		private void OnAddClick(object sender, EventArgs e)
		{
			string ext = m_newExtensionTextBox.Text.Trim().TrimStart('.', '*');
			if (ext.Length == 0)
			{
				return;
			}
			var extension = new Extension(ext.ToLowerInvariant(), m_newExtensionVideoCheckBox.Checked);
			int index = m_extensionsList.Items.IndexOf(extension);
			if (index < 0)
			{
				m_extensionsList.Items.Add(extension, true);
			}
			else
			{
				m_extensionsList.SetItemChecked(index, true);
			}
			m_newExtensionTextBox.Clear();
			RaiseDataChanged();
		}

		private void OnRemoveClick(object sender, EventArgs e)
		{
			int index = m_extensionsList.SelectedIndex;
			if (index >= 0)
			{
				m_extensionsList.Items.RemoveAt(index);
				RaiseDataChanged();
			}
		}

		private void OnItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck comes before the check state changes, so the change is reported after it.
			BeginInvokeIfCreated(RaiseDataChanged);
		}

		private void OnOptionChanged(object sender, EventArgs e)
		{
			m_setImageFromLookupCheckBox.Enabled = m_allowLookup && m_lookupCheckBox.Checked;
			RaiseDataChanged();
		}

		private void BeginInvokeIfCreated(MethodInvoker action)
		{
			if (IsHandleCreated)
				BeginInvoke(action);
			else
				action();
		}

		private void InitializeComponent()
		{
			this.m_extensionsGroup = new GroupBox();
			this.m_extensionsList = new CheckedListBox();
			this.m_newExtensionTextBox = new TextBox();
			this.m_newExtensionVideoCheckBox = new CheckBox();
			this.m_addButton = new Button();
			this.m_removeButton = new Button();
			this.m_lookupCheckBox = new CheckBox();
			this.m_setImageFromLookupCheckBox = new CheckBox();
			this.m_removeFilesCheckBox = new CheckBox();
			this.m_syncFromTagsCheckBox = new CheckBox();
			this.m_playlistsCheckBox = new CheckBox();
			this.m_iTunesCheckBox = new CheckBox();
			this.m_extensionsGroup.SuspendLayout();
			this.SuspendLayout();

			this.m_extensionsGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.m_extensionsGroup.Controls.Add(this.m_extensionsList);
			this.m_extensionsGroup.Controls.Add(this.m_newExtensionTextBox);
			this.m_extensionsGroup.Controls.Add(this.m_newExtensionVideoCheckBox);
			this.m_extensionsGroup.Controls.Add(this.m_addButton);
			this.m_extensionsGroup.Controls.Add(this.m_removeButton);
			this.m_extensionsGroup.Location = new Point(0, 0);
			this.m_extensionsGroup.Name = "m_extensionsGroup";
			this.m_extensionsGroup.Size = new Size(328, 130);
			this.m_extensionsGroup.Text = "Files to scan";

			this.m_extensionsList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_extensionsList.CheckOnClick = true;
			this.m_extensionsList.IntegralHeight = false;
			this.m_extensionsList.Location = new Point(8, 18);
			this.m_extensionsList.MultiColumn = true;
			this.m_extensionsList.ColumnWidth = 100;
			this.m_extensionsList.Name = "m_extensionsList";
			this.m_extensionsList.Size = new Size(312, 78);
			this.m_extensionsList.ItemCheck += new ItemCheckEventHandler(this.OnItemCheck);

			this.m_newExtensionTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.m_newExtensionTextBox.Location = new Point(8, 102);
			this.m_newExtensionTextBox.Name = "m_newExtensionTextBox";
			this.m_newExtensionTextBox.Size = new Size(70, 20);

			this.m_newExtensionVideoCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.m_newExtensionVideoCheckBox.AutoSize = true;
			this.m_newExtensionVideoCheckBox.Location = new Point(84, 104);
			this.m_newExtensionVideoCheckBox.Name = "m_newExtensionVideoCheckBox";
			this.m_newExtensionVideoCheckBox.Text = "Video";

			this.m_addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_addButton.Location = new Point(176, 100);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.Size = new Size(70, 23);
			this.m_addButton.Text = "Add";
			this.m_addButton.Click += new EventHandler(this.OnAddClick);

			this.m_removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_removeButton.Location = new Point(250, 100);
			this.m_removeButton.Name = "m_removeButton";
			this.m_removeButton.Size = new Size(70, 23);
			this.m_removeButton.Text = "Remove";
			this.m_removeButton.Click += new EventHandler(this.OnRemoveClick);

			InitializeOption(this.m_lookupCheckBox, "m_lookupCheckBox", "Look up media information", 136, true);
			InitializeOption(this.m_setImageFromLookupCheckBox, "m_setImageFromLookupCheckBox", "Replace saved images with looked-up images", 158, false);
			this.m_setImageFromLookupCheckBox.Left = 24;
			InitializeOption(this.m_removeFilesCheckBox, "m_removeFilesCheckBox", "Remove entries for files no longer found", 180, false);
			InitializeOption(this.m_syncFromTagsCheckBox, "m_syncFromTagsCheckBox", "Update information from file tags", 202, false);
			InitializeOption(this.m_playlistsCheckBox, "m_playlistsCheckBox", "Import playlists", 224, false);
			InitializeOption(this.m_iTunesCheckBox, "m_iTunesCheckBox", "Import iTunes library", 246, false);

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.m_extensionsGroup);
			this.Controls.Add(this.m_lookupCheckBox);
			this.Controls.Add(this.m_setImageFromLookupCheckBox);
			this.Controls.Add(this.m_removeFilesCheckBox);
			this.Controls.Add(this.m_syncFromTagsCheckBox);
			this.Controls.Add(this.m_playlistsCheckBox);
			this.Controls.Add(this.m_iTunesCheckBox);
			this.Name = "FilesToScanControl";
			this.Size = new Size(328, 272);
			this.m_extensionsGroup.ResumeLayout(false);
			this.m_extensionsGroup.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void InitializeOption(CheckBox box, string name, string text, int top, bool isChecked)
		{
			box.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			box.AutoSize = true;
			box.Checked = isChecked;
			box.Location = new Point(8, top);
			box.Name = name;
			box.Text = text;
			box.CheckedChanged += new EventHandler(this.OnOptionChanged);
		}
	}
}
