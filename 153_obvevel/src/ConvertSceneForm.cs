/*
 * Dialog that collects three conversion options for a scene. The caller reads ConvertBindings,
 * CreateToggle and ConvertProgramming after it closes. Convert closes it with DialogResult OK, and
 * Cancel or Escape closes it with Cancel, so a caller can act only on OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client.Settings;

namespace obvevel
{
  public class ConvertSceneForm : SizeManagedForm
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.CheckBox bindingdCB;
    private System.Windows.Forms.CheckBox toggleCB;
    private System.Windows.Forms.CheckBox programmingCB;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button convertBtn;
    private System.Windows.Forms.Button cancelBtn;
    private System.Windows.Forms.ToolTip toolTip1;

    public ConvertSceneForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    public bool ConvertBindings
    {
      get 
      {
        return bindingdCB.Checked;
      }
    }

    public bool CreateToggle
    {
      get
      {
        return toggleCB.Checked;
      }
    }

    public bool ConvertProgramming
    {
      get 
      { 
        return programmingCB.Checked;
      }
    }

    /// <summary>
    /// DialogResult is set before Close so a ShowDialog caller sees OK.
    /// </summary>
    private void convertBtn_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// The button's own DialogResult is Cancel, so the dialog reports Cancel here.
    /// </summary>
    private void cancelBtn_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertSceneForm));
      this.bindingdCB = new System.Windows.Forms.CheckBox();
      this.toggleCB = new System.Windows.Forms.CheckBox();
      this.programmingCB = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.convertBtn = new System.Windows.Forms.Button();
      this.cancelBtn = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // bindingdCB
      // 
      this.bindingdCB.AutoSize = true;
      this.bindingdCB.Location = new System.Drawing.Point(16, 47);
      this.bindingdCB.Name = "bindingdCB";
      this.bindingdCB.Size = new System.Drawing.Size(106, 17);
      this.bindingdCB.TabIndex = 0;
      this.bindingdCB.Text = "Convert Bindings";
      this.toolTip1.SetToolTip(this.bindingdCB, "Any buttons bound to the current scene will be re-bound to the created scene.");
      this.bindingdCB.UseVisualStyleBackColor = true;
      // 
      // toggleCB
      // 
      this.toggleCB.AutoSize = true;
      this.toggleCB.Location = new System.Drawing.Point(16, 70);
      this.toggleCB.Name = "toggleCB";
      this.toggleCB.Size = new System.Drawing.Size(127, 17);
      this.toggleCB.TabIndex = 1;
      this.toggleCB.Text = "Create Toggle Scene";
      this.toolTip1.SetToolTip(this.toggleCB, "A default toggle scene will also be created and attached to the created scene.");
      this.toggleCB.UseVisualStyleBackColor = true;
      // 
      // programmingCB
      // 
      this.programmingCB.AutoSize = true;
      this.programmingCB.Location = new System.Drawing.Point(16, 93);
      this.programmingCB.Name = "programmingCB";
      this.programmingCB.Size = new System.Drawing.Size(127, 17);
      this.programmingCB.TabIndex = 2;
      this.programmingCB.Text = "Convert Programming";
      this.toolTip1.SetToolTip(this.programmingCB, "All events for the current scene will copy to the new scene.  All commands for the" +
              " current scene will convert to commands for the new scene.");
      this.programmingCB.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(13, 13);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(236, 31);
      this.label1.TabIndex = 3;
      this.label1.Text = "Please indicate what additional properties of this scene you wish to convert:";
      // 
      // convertBtn
      // 
      this.convertBtn.Location = new System.Drawing.Point(96, 123);
      this.convertBtn.Name = "convertBtn";
      this.convertBtn.Size = new System.Drawing.Size(89, 23);
      this.convertBtn.TabIndex = 4;
      this.convertBtn.Text = "Convert Scene";
      this.convertBtn.UseVisualStyleBackColor = true;
      this.convertBtn.Click += new System.EventHandler(this.convertBtn_Click);
      // 
      // cancelBtn
      // 
      this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelBtn.Location = new System.Drawing.Point(192, 123);
      this.cancelBtn.Name = "cancelBtn";
      this.cancelBtn.Size = new System.Drawing.Size(57, 23);
      this.cancelBtn.TabIndex = 5;
      this.cancelBtn.Text = "Cancel";
      this.cancelBtn.UseVisualStyleBackColor = true;
      this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
      // 
      // ConvertSceneForm
      // 
      this.AcceptButton = this.convertBtn;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelBtn;
      this.ClientSize = new System.Drawing.Size(259, 155);
      this.Controls.Add(this.cancelBtn);
      this.Controls.Add(this.convertBtn);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.programmingCB);
      this.Controls.Add(this.toggleCB);
      this.Controls.Add(this.bindingdCB);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ConvertSceneForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Convert Scene Properties";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
