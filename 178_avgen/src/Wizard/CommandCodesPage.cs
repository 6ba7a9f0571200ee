/*
 * A wizard page that shows a driver's command codes in two lists and lets the user change them.
 * Codes with IDs below 1000 appear as checked items in the default list, and codes from 1000 up go
 * to the custom list; each item's Tag holds its CommandCode. Whenever the page is shown, both
 * lists are rebuilt from Driver.CommandCodes through AddIRCode, which also registers codes the
 * driver lacks. Add, edit and delete act on the custom list, while unchecked default items are
 * removed from the driver on validation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	/// <summary>
	/// CommandCodesPage is shown to select device's IR code
	/// </summary>
	public class CommandCodesPage : DriverWizardPage
	{
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private Label label1;
		/// <summary>
		/// Next free ID for a new custom code. AddIRCode raises it past any higher ID it sees, so
		/// after a code with ID 1005 is loaded it is 1006.
		/// </summary>
		private int m_maxId = 1000;

		private AddButton m_addButton;
		private EditButton m_editButton;
		private DeleteButton m_deleteButton;
		private ListView m_defaultList;
		private ListView m_customList;
		private Label label2;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private System.ComponentModel.IContainer components;

		public CommandCodesPage()
			: this(null)
		{
		}

		public CommandCodesPage( Driver driver )
			: base(driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		private void AddIRCode(CommandCode code)
		{
			if (!Driver.CommandCodes.Contains(code.ID))
				Driver.AddCommandCode(code, true);

			ListViewItem item = new ListViewItem(new string[] { code.Name });
			item.Tag = code;

			// If a list already holds an item with the same ID, the method returns early and
			// leaves that list and m_maxId unchanged.
			if ( code.ID >= 1000 )
			{
				foreach ( ListViewItem customItem in m_customList.Items )
				{
					if ( ((CommandCode)customItem.Tag).ID == code.ID )
					{
						return;
					}
				}

				m_customList.Items.Add( item );
				m_customList.Invalidate();
			}
			else
			{
				foreach ( ListViewItem defaultItem in m_defaultList.Items )
				{
					if ( ((CommandCode)defaultItem.Tag).ID == code.ID )
					{
						return;
					}
				}

				item.Checked = true;
				m_defaultList.Items.Add( item );
				m_defaultList.Invalidate();
			}

			if ( code.ID >= m_maxId )
			{
				m_maxId = code.ID + 1;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void OnLayoutList(object sender, LayoutEventArgs e)
		{
			ListView lv = sender as ListView;

			if (lv != null)
			{
				lv.Columns[0].Width = lv.DisplayRectangle.Width;

				lv.HeaderStyle = ColumnHeaderStyle.Clickable;
				lv.HeaderStyle = ColumnHeaderStyle.None;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommandCodesPage));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.m_addButton = new Quasario.Designer.Controls.AddButton();
			this.m_editButton = new Quasario.Designer.Controls.EditButton();
			this.m_deleteButton = new Quasario.Designer.Controls.DeleteButton();
			this.m_defaultList = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.m_customList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 104);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(225, 285);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(288, 104);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(225, 260);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 2;
			this.pictureBox2.TabStop = false;
			// 
			// m_addButton
			// 
			this.m_addButton.BackColor = System.Drawing.Color.Transparent;
			this.m_addButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_addButton.DisabledImage")));
			this.m_addButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_addButton.HotImage")));
			this.m_addButton.Location = new System.Drawing.Point(288, 364);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_addButton.NormalImage")));
			this.m_addButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_addButton.PressedImage")));
			this.m_addButton.Size = new System.Drawing.Size(68, 33);
			this.m_addButton.TabIndex = 5;
			this.m_addButton.Text = "Add";
			this.m_addButton.Click += new System.EventHandler(this.OnClickAdd);
			// 
			// m_editButton
			// 
			this.m_editButton.BackColor = System.Drawing.Color.Transparent;
			this.m_editButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.DisabledImage")));
			this.m_editButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.HotImage")));
			this.m_editButton.Location = new System.Drawing.Point(370, 364);
			this.m_editButton.Name = "m_editButton";
			this.m_editButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.NormalImage")));
			this.m_editButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.PressedImage")));
			this.m_editButton.Size = new System.Drawing.Size(68, 33);
			this.m_editButton.TabIndex = 6;
			this.m_editButton.Text = "Edit";
			this.m_editButton.Click += new System.EventHandler(this.OnClickEdit);
			// 
			// m_deleteButton
			// 
			this.m_deleteButton.BackColor = System.Drawing.Color.Transparent;
			this.m_deleteButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_deleteButton.DisabledImage")));
			this.m_deleteButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_deleteButton.HotImage")));
			this.m_deleteButton.Location = new System.Drawing.Point(450, 364);
			this.m_deleteButton.Name = "m_deleteButton";
			this.m_deleteButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_deleteButton.NormalImage")));
			this.m_deleteButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_deleteButton.PressedImage")));
			this.m_deleteButton.Size = new System.Drawing.Size(68, 33);
			this.m_deleteButton.TabIndex = 7;
			this.m_deleteButton.Text = "Delete";
			this.m_deleteButton.Click += new System.EventHandler(this.OnClickDelete);
			// 
			// m_defaultList
			// 
			this.m_defaultList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_defaultList.CheckBoxes = true;
			this.m_defaultList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
			this.m_defaultList.FullRowSelect = true;
			this.m_defaultList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_defaultList.Location = new System.Drawing.Point(24, 144);
			this.m_defaultList.MultiSelect = false;
			this.m_defaultList.Name = "m_defaultList";
			this.m_defaultList.Size = new System.Drawing.Size(208, 240);
			this.m_defaultList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_defaultList.TabIndex = 2;
			this.m_defaultList.View = System.Windows.Forms.View.Details;
			this.m_defaultList.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnLayoutList);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Width = 208;
			// 
			// m_customList
			// 
			this.m_customList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_customList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.m_customList.FullRowSelect = true;
			this.m_customList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_customList.Location = new System.Drawing.Point(296, 144);
			this.m_customList.MultiSelect = false;
			this.m_customList.Name = "m_customList";
			this.m_customList.Size = new System.Drawing.Size(208, 216);
			this.m_customList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_customList.TabIndex = 4;
			this.m_customList.View = System.Windows.Forms.View.Details;
			this.m_customList.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnLayoutList);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 208;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(120)))), ((int)(((byte)(152)))));
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(22, 118);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(210, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Default Commands:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(120)))), ((int)(((byte)(152)))));
			this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(296, 118);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(210, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Custom Commands:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CommandCodesPage
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_customList);
			this.Controls.Add(this.m_defaultList);
			this.Controls.Add(this.m_deleteButton);
			this.Controls.Add(this.m_editButton);
			this.Controls.Add(this.m_addButton);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Heading = "What commands does this device support?";
			this.Name = "CommandCodesPage";
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.pictureBox2, 0);
			this.Controls.SetChildIndex(this.m_addButton, 0);
			this.Controls.SetChildIndex(this.m_editButton, 0);
			this.Controls.SetChildIndex(this.m_deleteButton, 0);
			this.Controls.SetChildIndex(this.m_defaultList, 0);
			this.Controls.SetChildIndex(this.m_customList, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Clearing first drops items whose codes are no longer in the driver, such as defaults
		/// removed during an earlier validation.
		/// </summary>
		public override void OnBeforePageDisplayed()
		{
			m_customList.Items.Clear();
			m_defaultList.Items.Clear();
			foreach (CommandCode code in Driver.CommandCodes.Values)
				AddIRCode(code);

			base.OnBeforePageDisplayed();
		}

		/// <summary>
		/// Always lets the wizard proceed; the exiting flag is not read.
		/// </summary>
		public override bool OnValidateArguments(bool exiting)
		{
			foreach ( ListViewItem item in m_defaultList.Items )
			{
				CommandCode code = item.Tag as CommandCode;

				// if an existing code was unchecked, remove it
				if ( !item.Checked )
				{
					Driver.RemoveCommandCode( code.ID );
				}
			}

			return true;
		}

		private void OnClickAdd(object sender, System.EventArgs e)
		{
			EditCommandCodeNameForm form = new EditCommandCodeNameForm(Driver, null);
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					// If the name parses case-insensitively as a CommandCodeId member, the code is
					// built from that member. Otherwise Enum.Parse throws, and the catch builds a
					// custom code: with m_maxId at 1000, an unmatched name gets ID 1000 and
					// m_maxId becomes 1001.
					CommandCode code = new CommandCode((CommandCodeId)Enum.Parse(typeof(CommandCodeId), form.CodeName, true), form.CodeName);
					AddIRCode(code);
				}
				catch
				{
					CommandCode code = new CommandCode(m_maxId++, form.CodeName);
					AddIRCode(code);
				}
			}
		}

		private void OnClickEdit(object sender, System.EventArgs e)
		{
			if (m_customList.SelectedItems.Count > 0)
			{
				ListViewItem item = m_customList.SelectedItems[0];
				CommandCode code = (CommandCode)item.Tag;

				// Passing the current name lets the dialog skip its duplicate check when the name
				// is left unchanged; on OK the code object is renamed in place and the item text
				// follows.
				EditCommandCodeNameForm form = new EditCommandCodeNameForm(Driver, code.Name);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					code.Name = form.CodeName;
					item.Text = code.Name;
				}
			}
		}

		private void OnClickDelete(object sender, System.EventArgs e)
		{
			// Only custom items can be deleted here; default codes are removed by unchecking them
			// instead.
			if (m_customList.SelectedItems.Count > 0)
			{
				ListViewItem item = m_customList.SelectedItems[0];
				CommandCode code = item.Tag as CommandCode;

				m_customList.Items.Remove(item);
				Driver.RemoveCommandCode(code.ID);
			}
		}
	}
}
