/*
 * Edits an integer Lua property through a track bar paired with a text box, keeping the two in
 * step. The constructor applies the property's bounds and read-only flag and then shows its value.
 * Moving the bar rewrites the text, and typing a valid number moves the bar; both mark the control
 * dirty. UpdatePropertyValue copies the bar's value into the property. Each cross-update
 * temporarily unhooks the target's change handler, so neither handler triggers the other.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lua_gen
{
  public class LuaPropertyTrackControl : LuaPropertyControl
  {
    private PropertyLuaTrack m_MyLuaTrackProperty;

    private IContainer components;

    private TextBox TrackPropertyValue_textBox;

    private TrackBar TrackPropertyValue_trackBar;

    public LuaPropertyTrackControl(PropertyLuaTrack MyLuaProperty)
    : base((PropertyLua) MyLuaProperty)
    {
      this.InitializeComponent();
      this.m_MyLuaTrackProperty = MyLuaProperty;
      this.TrackPropertyValue_trackBar.Maximum = this.m_MyLuaTrackProperty.MaximumValue;
      this.TrackPropertyValue_trackBar.Minimum = this.m_MyLuaTrackProperty.MinimumValue;
      // For a read-only property the bar is disabled and the text box made read-only.
      this.TrackPropertyValue_trackBar.Enabled = !this.m_MyLuaTrackProperty.IsReadOnly;
      this.TrackPropertyValue_textBox.ReadOnly = this.m_MyLuaTrackProperty.IsReadOnly;
      this.DisplayPropertyValue();
    }

    /// <summary>
    /// A non-integer string is swallowed, and the bar is then redisplayed from the property's
    /// value.
    /// </summary>
    public void SetValue(string value)
    {
      try
      {
        this.m_MyLuaTrackProperty.CurrentValue = int.Parse(value);
      }
      catch
      {
      }
      this.DisplayPropertyValue();
    }

    protected override void DisplayPropertyValue()
    {
      // Skips work when this runs before the constructor has assigned the property.
      if (this.m_MyLuaTrackProperty == null)
        return;
      this.TrackPropertyValue_trackBar.Value = this.m_MyLuaTrackProperty.CurrentValue;
      base.DisplayPropertyValue();
    }

    protected override void UpdatePropertyValue()
    {
      this.m_MyLuaTrackProperty.CurrentValue = this.TrackPropertyValue_trackBar.Value;
      base.UpdatePropertyValue();
    }

    private void TrackPropertyValue_trackBar_ValueChanged(object sender, EventArgs e)
    {
      // Unhooking and then re-adding the handler also attaches it here the first time, because
      // InitializeComponent wires only Leave on the text box.
      this.TrackPropertyValue_textBox.TextChanged -= new EventHandler(this.TrackPropertyValue_label_TextChanged);
      this.TrackPropertyValue_textBox.Text = this.TrackPropertyValue_trackBar.Value.ToString();
      this.TrackPropertyValue_textBox.TextChanged += new EventHandler(this.TrackPropertyValue_label_TextChanged);
      this.IsDirty = true;
    }

    private void TrackPropertyValue_label_TextChanged(object sender, EventArgs e)
    {
      int result = 0;
      // Out-of-range or non-numeric text leaves the bar untouched; with range 0..100, "250" is
      // ignored, but IsDirty is still set.
      if (int.TryParse(this.TrackPropertyValue_textBox.Text, out result) && result >= this.TrackPropertyValue_trackBar.Minimum && result <= this.TrackPropertyValue_trackBar.Maximum)
      {
        this.TrackPropertyValue_trackBar.ValueChanged -= new EventHandler(this.TrackPropertyValue_trackBar_ValueChanged);
        this.TrackPropertyValue_trackBar.Value = result;
        this.TrackPropertyValue_trackBar.ValueChanged += new EventHandler(this.TrackPropertyValue_trackBar_ValueChanged);
      }
      this.IsDirty = true;
    }

    /// <summary>
    /// When focus leaves, the text box shows the bar's value again, discarding any rejected input.
    /// </summary>
    private void TrackPropertyValue_textBox_Leave(object sender, EventArgs e)
    {
      this.TrackPropertyValue_textBox.TextChanged -= new EventHandler(this.TrackPropertyValue_label_TextChanged);
      this.TrackPropertyValue_textBox.Text = this.TrackPropertyValue_trackBar.Value.ToString();
      this.TrackPropertyValue_textBox.TextChanged += new EventHandler(this.TrackPropertyValue_label_TextChanged);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// TickStyle None and AutoSize false let the track bar fit the 22-pixel row beside the text
    /// box.
    /// </summary>
    private void InitializeComponent()
    {
      this.TrackPropertyValue_textBox = new TextBox();
      this.TrackPropertyValue_trackBar = new TrackBar();
      ((ISupportInitialize) this.splitContainer1).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.TrackPropertyValue_trackBar.BeginInit();
      this.SuspendLayout();
      this.splitContainer1.Panel2.Controls.Add((Control) this.TrackPropertyValue_trackBar);
      this.splitContainer1.Panel2.Controls.Add((Control) this.TrackPropertyValue_textBox);
      this.splitContainer1.TabIndex = 0;
      this.Cancel_button.TabIndex = 3;
      this.Set_button.TabIndex = 2;
      this.PropertyName_textBox.Location = new System.Drawing.Point(0, 3);
      this.TrackPropertyValue_textBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.TrackPropertyValue_textBox.Location = new System.Drawing.Point(255, 4);
      this.TrackPropertyValue_textBox.Name = "TrackPropertyValue_textBox";
      this.TrackPropertyValue_textBox.Size = new System.Drawing.Size(60, 20);
      this.TrackPropertyValue_textBox.TabIndex = 1;
      this.TrackPropertyValue_textBox.Text = "0";
      this.TrackPropertyValue_textBox.TextAlign = HorizontalAlignment.Center;
      this.TrackPropertyValue_textBox.Leave += new EventHandler(this.TrackPropertyValue_textBox_Leave);
      this.TrackPropertyValue_trackBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.TrackPropertyValue_trackBar.AutoSize = false;
      this.TrackPropertyValue_trackBar.LargeChange = 1;
      this.TrackPropertyValue_trackBar.Location = new System.Drawing.Point(3, 2);
      this.TrackPropertyValue_trackBar.Name = "TrackPropertyValue_trackBar";
      this.TrackPropertyValue_trackBar.Size = new System.Drawing.Size(249, 22);
      this.TrackPropertyValue_trackBar.TabIndex = 0;
      this.TrackPropertyValue_trackBar.TickStyle = TickStyle.None;
      this.TrackPropertyValue_trackBar.ValueChanged += new EventHandler(this.TrackPropertyValue_trackBar_ValueChanged);
      this.Name = "LuaPropertyTrackControl";
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel1.PerformLayout();
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.Panel2.PerformLayout();
      ((ISupportInitialize) this.splitContainer1).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.TrackPropertyValue_trackBar.EndInit();
      this.ResumeLayout(false);
    }
  }
}
