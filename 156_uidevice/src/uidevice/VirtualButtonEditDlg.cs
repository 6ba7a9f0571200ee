/*
 * Edits a virtual button's name in a small dialog. On load the text box shows the button's current
 * string form. Set writes the edited text back to the button and closes, while Cancel, which is
 * also the Escape button, closes without writing anything.
 */
using Quasario.Client.Settings;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace uidevice
{
public class VirtualButtonEditDlg : SizeManagedForm
{
	public VirtualButtonEditDlg(Driver driver, VirtualButton TargButton)
	{
		m_driver = driver;
		m_TargButton = TargButton;
		InitializeComponent();
	}

	private void VirtualButtonEditDlg_Load(object sender, EventArgs e)
	{
		tb_VirtualButtonNameEdit.Text = m_TargButton.ToString();

	}

	private void bt_Set_Click(object sender, EventArgs e)
	{
		// The button object is changed in place, so callers see the new name without reading any
		// result from the dialog.
		m_TargButton.ButtonName = tb_VirtualButtonNameEdit.Text;
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
			components.Dispose();

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		bt_Set = new System.Windows.Forms.Button();
		bt_Cancel = new System.Windows.Forms.Button();
		tb_VirtualButtonNameEdit = new System.Windows.Forms.TextBox();
		SuspendLayout();
		// 
		// bt_Set
		// 
		bt_Set.Location = new System.Drawing.Point(173, 102);
		bt_Set.Name = "bt_Set";
		bt_Set.Size = new System.Drawing.Size(75, 23);
		bt_Set.TabIndex = 0;
		bt_Set.Text = "Set";
		bt_Set.UseVisualStyleBackColor = true;
		bt_Set.Click += bt_Set_Click;
		// 
		// bt_Cancel
		// 
		bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		bt_Cancel.Location = new System.Drawing.Point(254, 102);
		bt_Cancel.Name = "bt_Cancel";
		bt_Cancel.Size = new System.Drawing.Size(75, 23);
		bt_Cancel.TabIndex = 1;
		bt_Cancel.Text = "Cancel";
		bt_Cancel.UseVisualStyleBackColor = true;
		// 
		// tb_VirtualButtonNameEdit
		// 
		tb_VirtualButtonNameEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		tb_VirtualButtonNameEdit.Location = new System.Drawing.Point(32, 37);
		tb_VirtualButtonNameEdit.Name = "tb_VirtualButtonNameEdit";
		tb_VirtualButtonNameEdit.Size = new System.Drawing.Size(280, 29);
		tb_VirtualButtonNameEdit.TabIndex = 2;

		// 
		// VirtualButtonEditDlg
		// 
		AcceptButton = bt_Set;
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		CancelButton = bt_Cancel;
		ClientSize = new System.Drawing.Size(341, 137);
		ControlBox = false;
		Controls.Add(tb_VirtualButtonNameEdit);
		Controls.Add(bt_Cancel);
		Controls.Add(bt_Set);
		Name = "VirtualButtonEditDlg";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Virtual Button";
		Load += VirtualButtonEditDlg_Load;
		ResumeLayout(false);
		PerformLayout();

	}

	#region members
	private Driver				m_driver;
	private VirtualButton		m_TargButton;

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button bt_Set;
	private System.Windows.Forms.Button bt_Cancel;
	private System.Windows.Forms.TextBox tb_VirtualButtonNameEdit;
	#endregion members



}
}
