namespace media_service.Screens
{
  partial class Settings
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
      this.SuspendLayout();
      // 
      // tableLayout
      // 
      this.tableLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayout.AutoScroll = true;
      this.tableLayout.ColumnCount = 2;
      this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayout.Location = new System.Drawing.Point(3, 3);
      this.tableLayout.Name = "tableLayout";
      this.tableLayout.Padding = new System.Windows.Forms.Padding(8);
      this.tableLayout.RowCount = 1;
      this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayout.Size = new System.Drawing.Size(406, 223);
      this.tableLayout.TabIndex = 0;
      // 
      // Settings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayout);
      this.Name = "Settings";
      this.Size = new System.Drawing.Size(412, 229);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayout;
  }
}
