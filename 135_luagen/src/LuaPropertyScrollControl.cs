/*
 * Edits an integer Lua property through a horizontal scroll bar paired with a text box, keeping
 * the two in step. The constructor copies the property's bounds and read-only flag onto the
 * controls and shows the current value. A change in either control updates the other and marks the
 * control dirty, and UpdatePropertyValue writes the bar's value back to the property. Whenever a
 * handler writes into the other control, it first unhooks that control's change handler and hooks
 * it again afterwards, so the two handlers never set each other off.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lua_gen
{
  public class LuaPropertyScrollControl : LuaPropertyControl
  {
    private PropertyLuaScroll m_MyLuaScrollProperty;

    private IContainer components;

    private HScrollBar ScrollPropertyValue_hScrollBar;

    private TextBox ScrollPropertyValue_textBox;

    public LuaPropertyScrollControl(PropertyLuaScroll MyLuaProperty)
    : base((PropertyLua) MyLuaProperty)
    {
      this.InitializeComponent();
      this.m_MyLuaScrollProperty = MyLuaProperty;
      this.ScrollPropertyValue_hScrollBar.Maximum = this.m_MyLuaScrollProperty.MaximumValue;
      this.ScrollPropertyValue_hScrollBar.Minimum = this.m_MyLuaScrollProperty.MinimumValue;
      // A read-only property disables the bar and locks the text box, so neither handler can
      // change the value.
      this.ScrollPropertyValue_hScrollBar.Enabled = !this.m_MyLuaScrollProperty.IsReadOnly;
      this.ScrollPropertyValue_textBox.ReadOnly = this.m_MyLuaScrollProperty.IsReadOnly;
      this.DisplayPropertyValue();
    }

    /// <summary>
    /// Parses the text into the property; a non-integer such as "abc" is ignored, and the bar is
    /// refreshed from the property either way.
    /// </summary>
    public void SetValue(string value)
    {
      try
      {
        this.m_MyLuaScrollProperty.CurrentValue = int.Parse(value);
      }
      catch
      {
      }
      this.DisplayPropertyValue();
    }

    protected override void DisplayPropertyValue()
    {
      // Guards calls made before the constructor has stored the property.
      if (this.m_MyLuaScrollProperty == null)
        return;
      // Setting Value raises ValueChanged only when it differs, which copies the number into the
      // text box and sets IsDirty; a value outside Minimum..Maximum makes the scroll bar throw.
      this.ScrollPropertyValue_hScrollBar.Value = this.m_MyLuaScrollProperty.CurrentValue;
      base.DisplayPropertyValue();
    }

    protected override void UpdatePropertyValue()
    {
      this.m_MyLuaScrollProperty.CurrentValue = this.ScrollPropertyValue_hScrollBar.Value;
      base.UpdatePropertyValue();
    }

    private void ScrollPropertyValue_hScrollBar_ValueChanged(object sender, EventArgs e)
    {
      this.ScrollPropertyValue_textBox.TextChanged -= new EventHandler(this.ScrollPropertyValue_textBox_TextChanged);
      this.ScrollPropertyValue_textBox.Text = this.ScrollPropertyValue_hScrollBar.Value.ToString();
      this.ScrollPropertyValue_textBox.TextChanged += new EventHandler(this.ScrollPropertyValue_textBox_TextChanged);
      this.IsDirty = true;
    }

    private void ScrollPropertyValue_textBox_TextChanged(object sender, EventArgs e)
    {
      int result = 0;
      // Only a whole number inside the bar's range moves the bar: with range 0..10, typing "15" or
      // "1x" leaves the bar unchanged, yet the edit still sets IsDirty.
      if (int.TryParse(this.ScrollPropertyValue_textBox.Text, out result) && result >= this.ScrollPropertyValue_hScrollBar.Minimum && result <= this.ScrollPropertyValue_hScrollBar.Maximum)
      {
        this.ScrollPropertyValue_hScrollBar.ValueChanged -= new EventHandler(this.ScrollPropertyValue_hScrollBar_ValueChanged);
        this.ScrollPropertyValue_hScrollBar.Value = result;
        this.ScrollPropertyValue_hScrollBar.ValueChanged += new EventHandler(this.ScrollPropertyValue_hScrollBar_ValueChanged);
      }
      this.IsDirty = true;
    }

    /// <summary>
    /// When focus leaves, text that the check above rejected is replaced by the bar's value, so the
    /// box and the bar agree again.
    /// </summary>
    private void ScrollPropertyValue_textBox_Leave(object sender, EventArgs e)
    {
      this.ScrollPropertyValue_textBox.TextChanged -= new EventHandler(this.ScrollPropertyValue_textBox_TextChanged);
      this.ScrollPropertyValue_textBox.Text = this.ScrollPropertyValue_hScrollBar.Value.ToString();
      this.ScrollPropertyValue_textBox.TextChanged += new EventHandler(this.ScrollPropertyValue_textBox_TextChanged);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// LargeChange is 1 so the user can reach Maximum, since a scroll bar's highest user-settable
    /// value is Maximum - LargeChange + 1.
    /// </summary>
    private void InitializeComponent()
    {
      this.ScrollPropertyValue_hScrollBar = new HScrollBar();
      this.ScrollPropertyValue_textBox = new TextBox();
      ((ISupportInitialize) this.splitContainer1).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.SuspendLayout();
      this.splitContainer1.Panel2.Controls.Add((Control) this.ScrollPropertyValue_textBox);
      this.splitContainer1.Panel2.Controls.Add((Control) this.ScrollPropertyValue_hScrollBar);
      this.splitContainer1.TabIndex = 0;
      this.Cancel_button.TabIndex = 3;
      this.Set_button.TabIndex = 2;
      this.PropertyName_textBox.Location = new System.Drawing.Point(0, 3);
      this.ScrollPropertyValue_hScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.ScrollPropertyValue_hScrollBar.LargeChange = 1;
      this.ScrollPropertyValue_hScrollBar.Location = new System.Drawing.Point(3, 2);
      this.ScrollPropertyValue_hScrollBar.Name = "ScrollPropertyValue_hScrollBar";
      this.ScrollPropertyValue_hScrollBar.Size = new System.Drawing.Size(249, 22);
      this.ScrollPropertyValue_hScrollBar.TabIndex = 0;
      this.ScrollPropertyValue_hScrollBar.TabStop = true;
      this.ScrollPropertyValue_hScrollBar.ValueChanged += new EventHandler(this.ScrollPropertyValue_hScrollBar_ValueChanged);
      this.ScrollPropertyValue_textBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.ScrollPropertyValue_textBox.Location = new System.Drawing.Point(255, 4);
      this.ScrollPropertyValue_textBox.Name = "ScrollPropertyValue_textBox";
      this.ScrollPropertyValue_textBox.Size = new System.Drawing.Size(66, 20);
      this.ScrollPropertyValue_textBox.TabIndex = 1;
      this.ScrollPropertyValue_textBox.Text = "0";
      this.ScrollPropertyValue_textBox.TextAlign = HorizontalAlignment.Center;
      this.ScrollPropertyValue_textBox.TextChanged += new EventHandler(this.ScrollPropertyValue_textBox_TextChanged);
      this.ScrollPropertyValue_textBox.Leave += new EventHandler(this.ScrollPropertyValue_textBox_Leave);
      this.Name = "LuaPropertyScrollControl";
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel1.PerformLayout();
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.Panel2.PerformLayout();
      ((ISupportInitialize) this.splitContainer1).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
