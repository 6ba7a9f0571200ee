/*
 * A wizard page that edits a receiver driver's capabilities: discrete input selection, discrete
 * surround mode selection with a list of mode names the user maintains, and signal conversion.
 * OnBeforePageDisplayed reads capability strings from the shared Driver into the checkboxes and
 * the list. OnValidateArguments writes them back, adds a fixed set of command codes, and removes
 * the command macros that belong to any unchecked feature. The surround checkbox's change handler
 * gates the add, edit and delete buttons, which change the list through EditSurroundModeNameForm
 * dialogs. signalsValidated links the two passes so that a missing conversion flag resets the
 * checkbox only before the first validation.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;
using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
    public class ReceiverPropertiesPage : PropertiesPage
    {
        private System.Windows.Forms.CheckBox m_discreetInputCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox m_discreetSurroundCheckBox;
		private Quasario.Designer.Controls.DeleteButton m_deleteButton;
		private Quasario.Designer.Controls.EditButton m_editButton;
		private Quasario.Designer.Controls.AddButton m_addButton;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ListView m_surroundModeList;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox convertSignals;
		/// <summary>
		/// Set at the end of OnValidateArguments and never cleared here; once it is true,
		/// OnBeforePageDisplayed stops forcing convertSignals on when can_upclass is absent.
		/// </summary>
		private bool signalsValidated;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

		public ReceiverPropertiesPage()
            : this(null)
        {
        }

        public ReceiverPropertiesPage(Driver driver)
            : base(driver)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReceiverPropertiesPage));
			this.m_discreetInputCheckBox = new System.Windows.Forms.CheckBox();
			this.m_discreetSurroundCheckBox = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_deleteButton = new Quasario.Designer.Controls.DeleteButton();
			this.m_editButton = new Quasario.Designer.Controls.EditButton();
			this.m_addButton = new Quasario.Designer.Controls.AddButton();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.m_surroundModeList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.label5 = new System.Windows.Forms.Label();
			this.convertSignals = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// m_discreetInputCheckBox
			// 
			this.m_discreetInputCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_discreetInputCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_discreetInputCheckBox.Location = new System.Drawing.Point(24, 88);
			this.m_discreetInputCheckBox.Name = "m_discreetInputCheckBox";
			this.m_discreetInputCheckBox.Size = new System.Drawing.Size(240, 24);
			this.m_discreetInputCheckBox.TabIndex = 2;
			this.m_discreetInputCheckBox.Text = "Discrete Input Selection";
			this.m_discreetInputCheckBox.UseVisualStyleBackColor = false;
			// 
			// m_discreetSurroundCheckBox
			// 
			this.m_discreetSurroundCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_discreetSurroundCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_discreetSurroundCheckBox.Location = new System.Drawing.Point(24, 184);
			this.m_discreetSurroundCheckBox.Name = "m_discreetSurroundCheckBox";
			this.m_discreetSurroundCheckBox.Size = new System.Drawing.Size(304, 24);
			this.m_discreetSurroundCheckBox.TabIndex = 3;
			this.m_discreetSurroundCheckBox.Text = "Discrete Surround Sound Selection";
			this.m_discreetSurroundCheckBox.UseVisualStyleBackColor = false;
			this.m_discreetSurroundCheckBox.CheckedChanged += new System.EventHandler(this.m_discreetSurroundCheckBox_CheckedChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(56, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(360, 23);
			this.label2.TabIndex = 5;
			this.label2.Text = "Device inputs can be individually selected";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(56, 208);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(464, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Device surround sound modes can be individually selected";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_deleteButton
			// 
			this.m_deleteButton.BackColor = System.Drawing.Color.Transparent;
			this.m_deleteButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_deleteButton.DisabledImage")));
			this.m_deleteButton.Enabled = false;
			this.m_deleteButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_deleteButton.HotImage")));
			this.m_deleteButton.Location = new System.Drawing.Point(224, 376);
			this.m_deleteButton.Name = "m_deleteButton";
			this.m_deleteButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_deleteButton.NormalImage")));
			this.m_deleteButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_deleteButton.PressedImage")));
			this.m_deleteButton.Size = new System.Drawing.Size(68, 33);
			this.m_deleteButton.TabIndex = 11;
			this.m_deleteButton.Text = "Delete";
			this.m_deleteButton.UseVisualStyleBackColor = false;
			this.m_deleteButton.Click += new System.EventHandler(this.m_deleteButton_Click);
			// 
			// m_editButton
			// 
			this.m_editButton.BackColor = System.Drawing.Color.Transparent;
			this.m_editButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.DisabledImage")));
			this.m_editButton.Enabled = false;
			this.m_editButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.HotImage")));
			this.m_editButton.Location = new System.Drawing.Point(152, 376);
			this.m_editButton.Name = "m_editButton";
			this.m_editButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.NormalImage")));
			this.m_editButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.PressedImage")));
			this.m_editButton.Size = new System.Drawing.Size(68, 33);
			this.m_editButton.TabIndex = 10;
			this.m_editButton.Text = "Edit";
			this.m_editButton.UseVisualStyleBackColor = false;
			this.m_editButton.Click += new System.EventHandler(this.m_editButton_Click);
			// 
			// m_addButton
			// 
			this.m_addButton.BackColor = System.Drawing.Color.Transparent;
			this.m_addButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_addButton.DisabledImage")));
			this.m_addButton.Enabled = false;
			this.m_addButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_addButton.HotImage")));
			this.m_addButton.Location = new System.Drawing.Point(80, 376);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_addButton.NormalImage")));
			this.m_addButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_addButton.PressedImage")));
			this.m_addButton.Size = new System.Drawing.Size(68, 33);
			this.m_addButton.TabIndex = 9;
			this.m_addButton.Text = "Add";
			this.m_addButton.UseVisualStyleBackColor = false;
			this.m_addButton.Click += new System.EventHandler(this.m_addButton_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(72, 232);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(224, 136);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(120)))), ((int)(((byte)(152)))));
			this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(80, 236);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(144, 12);
			this.label4.TabIndex = 12;
			this.label4.Text = "Surround Modes:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_surroundModeList
			// 
			this.m_surroundModeList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_surroundModeList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.m_surroundModeList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_surroundModeList.Location = new System.Drawing.Point(74, 256);
			this.m_surroundModeList.Name = "m_surroundModeList";
			this.m_surroundModeList.Size = new System.Drawing.Size(220, 108);
			this.m_surroundModeList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_surroundModeList.TabIndex = 13;
			this.m_surroundModeList.UseCompatibleStateImageBehavior = false;
			this.m_surroundModeList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 197;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(56, 160);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(464, 24);
			this.label5.TabIndex = 15;
			this.label5.Text = "Device can convert input signal types to different output types";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// convertSignals
			// 
			this.convertSignals.BackColor = System.Drawing.Color.Transparent;
			this.convertSignals.Checked = true;
			this.convertSignals.CheckState = System.Windows.Forms.CheckState.Checked;
			this.convertSignals.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.convertSignals.Location = new System.Drawing.Point(24, 136);
			this.convertSignals.Name = "convertSignals";
			this.convertSignals.Size = new System.Drawing.Size(240, 24);
			this.convertSignals.TabIndex = 14;
			this.convertSignals.Text = "Convert Signals";
			this.convertSignals.UseVisualStyleBackColor = false;
			// 
			// ReceiverPropertiesPage
			// 
			this.Controls.Add(this.label5);
			this.Controls.Add(this.convertSignals);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.m_surroundModeList);
			this.Controls.Add(this.m_deleteButton);
			this.Controls.Add(this.m_editButton);
			this.Controls.Add(this.m_addButton);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_discreetSurroundCheckBox);
			this.Controls.Add(this.m_discreetInputCheckBox);
			this.Name = "ReceiverPropertiesPage";
			this.Controls.SetChildIndex(this.m_discreetInputCheckBox, 0);
			this.Controls.SetChildIndex(this.m_discreetSurroundCheckBox, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.pictureBox2, 0);
			this.Controls.SetChildIndex(this.m_addButton, 0);
			this.Controls.SetChildIndex(this.m_editButton, 0);
			this.Controls.SetChildIndex(this.m_deleteButton, 0);
			this.Controls.SetChildIndex(this.m_surroundModeList, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.convertSignals, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion
  
        public override void OnBeforePageDisplayed()
        {
			// Capability flags are stored as text; Boolean.Parse accepts only "True" or "False"
			// (in any case), throws on other text, and these calls sit outside the try below.
			if (Driver.HasCapability("has_discrete_surround_mode_select"))
			{
				// Assigning Checked raises CheckedChanged when the value actually changes, which
				// brings the list buttons into line with the flag.
				m_discreetSurroundCheckBox.Checked = Boolean.Parse(Driver.GetCapability("has_discrete_surround_mode_select"));
				if (Driver.HasCapability("surround_modes"))
				{
					string surroundModes = Driver.GetCapability("surround_modes");
					m_surroundModeList.Items.Clear();
					try 
					{
						XmlDocument doc = new XmlDocument();
						// OnValidateArguments saves a run of sibling surround_mode elements with
						// no single root; wrapping them gives LoadXml the one root element it
						// needs, since two bare siblings would fail to load.
						surroundModes = "<surround_modes>"+surroundModes+"</surround_modes>";
						doc.LoadXml(surroundModes);
						// "//name" finds name elements at any depth; only their text is kept and
						// the stored ids are dropped, to be renumbered on the next save.
						XmlNodeList names = doc.SelectNodes("//name");
						foreach (XmlNode name in names) 
						{
							ListViewItem item = new ListViewItem(name.InnerText);
							m_surroundModeList.Items.Add(item);
						}
					}
					catch 
					{
						// A load failure happens before any item is added, so the list stays empty
						// and the bad capability is discarded.
						Driver.RemoveCapability("surround_modes");
					}
				}
			}
			else
			{
				// Clearing the list here stops stale names from an earlier display being saved
				// later.
				m_discreetSurroundCheckBox.Checked = false;
				m_surroundModeList.Items.Clear();
				m_surroundModeList.Invalidate();
			}
			if (Driver.HasCapability("has_discrete_input_select"))
			{
				m_discreetInputCheckBox.Checked = Boolean.Parse(Driver.GetCapability("has_discrete_input_select"));
			}
			else
			{
				m_discreetInputCheckBox.Checked = false;
			}
			if (Driver.HasCapability("can_upclass"))
			{
				convertSignals.Checked = Boolean.Parse(Driver.GetCapability("can_upclass"));
			}
			else
			{
				// An absent flag leaves conversion on, the same as the designer default, until the
				// page has validated; after that, the user's last choice is kept.
				if (!signalsValidated)
				{
					convertSignals.Checked = true;
				}
			}
            base.OnBeforePageDisplayed();
        }

        public override Boolean OnValidateArguments(bool exiting)
        {
			// Command codes are added on every validation whatever the checkboxes say; only macros
			// are removed below.
			Driver.AddCommandCode(new CommandCode(CommandCodeId.ToggleInput, "Toggle Input"), false);

			if (m_discreetInputCheckBox.Checked)
			{
				Driver.AddCapability("has_discrete_input_select", "True");
			}
			else
			{
				Driver.RemoveCapability("has_discrete_input_select");
				// Matching keys are gathered into a separate list first, so CommandCodeMacros.Keys
				// is not changed while it is being enumerated.
				System.Collections.ArrayList removalList = new System.Collections.ArrayList();
				foreach (string cm in Driver.CommandCodeMacros.Keys)
				{
					if (cm.StartsWith("SET_OUTPUT_INPUT"))
					{
						removalList.Add(cm);
					}
				}
				foreach (string cm in removalList)
				{
					Driver.RemoveCommandMacro(cm);
				}			
			}

			Driver.AddCommandCode(new CommandCode(CommandCodeId.ChannelDown, "Channel Down"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.ChannelUp, "Channel Up"), false);
			// The TOAD surround capability and its pulse command are always set, whether or not
			// discrete surround selection is checked.
			Driver.AddCapability("has_toad_surround_mode_select", "True");
			Driver.AddCommandCode(new CommandCode(CommandCodeId.XmSurroundModeTOAD, "Pulse Surround Mode"), false);

			if (m_discreetSurroundCheckBox.Checked)
			{
				Driver.AddCapability("has_discrete_surround_mode_select", "True");
				// Ids follow the list's current order, which is ascending by name; for example,
				// items "Movie" and "Stereo" are saved with ids 1 and 2.
				int id = 1;
				string surroundModes = "";
				foreach (ListViewItem item in m_surroundModeList.Items)
				{
					// Escape turns characters such as < and & into entities, so "A&B" is stored as
					// "A&amp;B" and reads back as "A&B" through InnerText.
					string name = System.Security.SecurityElement.Escape(item.Text);
					surroundModes += "<surround_mode>\r\n<name>"+name+"</name>\r\n";
					surroundModes += "<id>"+id+"</id></surround_mode>";
					id++;
				}

				// An empty list stores an empty string, which OnBeforePageDisplayed wraps into an
				// empty root and reads back as no items.
				Driver.AddCapability("surround_modes", surroundModes);
			}
			else
			{
				Driver.RemoveCapability("has_discrete_surround_mode_select");
				System.Collections.ArrayList removalList = new System.Collections.ArrayList();
				foreach (string cm in Driver.CommandCodeMacros.Keys)
				{
					if (cm.StartsWith("SET_OUTPUT_SURROUND"))
					{
						removalList.Add(cm);
					}
				}
				foreach (string cm in removalList)
				{
					Driver.RemoveCommandMacro(cm);
				}			
			}
			if(convertSignals.Checked)
			{
				// One checkbox sets both can_upclass and can_downclass, but only can_upclass is
				// read when the page is shown.
				Driver.AddCapability("can_upclass", "True");
				Driver.AddCapability("can_downclass", "True");
			}
			else
			{
				Driver.RemoveCapability("can_upclass");
				Driver.RemoveCapability("can_downclass");
			}

			Driver.AddCommandCode(new CommandCode(CommandCodeId.Up, "Up"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Down, "Down"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Left, "Left"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Right, "Right"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Enter, "Enter"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Menu, "Menu"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.MuteOff, "Mute Off"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.MuteOn, "Mute On"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.MuteToggle, "Mute Toggle"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.TvVideo, "TV/Video"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Recall, "Recall"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Info, "Info"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Cancel, "Cancel"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Number0, "Number 0"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Number1, "Number 1"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Number2, "Number 2"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Number3, "Number 3"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Number4, "Number 4"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Number5, "Number 5"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Number6, "Number 6"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Number7, "Number 7"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Number8, "Number 8"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.Number9, "Number 9"), false);
        	
			signalsValidated = true;
            // Validation never rejects the page; it always returns true after applying the
            // changes.
            return true; 
        }

        /// <summary>
        /// The designer starts all three buttons disabled, so they become usable only after the
        /// surround box is checked, by the user or by OnBeforePageDisplayed.
        /// </summary>
        private void m_discreetSurroundCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
			if (m_discreetSurroundCheckBox.Checked)
			{
				m_addButton.Enabled = true;
				m_editButton.Enabled = true;
				m_deleteButton.Enabled = true;
			}
			else
			{
				m_addButton.Enabled = false;
				m_editButton.Enabled = false;
				m_deleteButton.Enabled = false;
			}
        }

		private void m_addButton_Click(object sender, EventArgs e)
		{
			EditSurroundModeNameForm form = new EditSurroundModeNameForm();
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				// The name is added as typed, with no check for blanks or duplicates; Ascending
				// sorting places it by name.
				ListViewItem item = new ListViewItem(form.nameTextBox.Text);
				m_surroundModeList.Items.Add(item);
				m_surroundModeList.Invalidate();
			}
		}

		private void m_editButton_Click(object sender, EventArgs e)
		{
			// Edit and delete act only on the first selected item and do nothing when nothing is
			// selected.
			if (m_surroundModeList.SelectedItems.Count > 0)
			{
				ListViewItem item = m_surroundModeList.SelectedItems[0];
				EditSurroundModeNameForm form = new EditSurroundModeNameForm(item.Text);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					item.Text = form.nameTextBox.Text;
					m_surroundModeList.Invalidate();
				}
			}
		}

		private void m_deleteButton_Click(object sender, EventArgs e)
		{
			if (m_surroundModeList.SelectedItems.Count > 0)
			{
				ListViewItem item = m_surroundModeList.SelectedItems[0];
				// The removal only changes the list; the saved surround_modes capability changes
				// on the next validation, when ids are renumbered from 1.
				m_surroundModeList.Items.Remove(item);
				m_surroundModeList.Invalidate();
			}
		}
    }
}
