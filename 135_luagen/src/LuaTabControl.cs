// The Properties page's "Lua" tab, the driver's Lua output (LUA_OUTPUT) and a box whose Lua
// commands Execute sends to the driver (LUA_COMMANDS); Execute is enabled only while the driver
// allows it and its script is not encrypted.
using System;
using System.Windows.Forms;

namespace lua_gen
{
    public class LuaTabControl : UserControl
    {
        private readonly Driver m_driver;
        private RichScrollBox LuaOutput_textBox;
        private TextBox LuaCommands_textBox;
        private Button Execute_button;

        public LuaTabControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            LuaOutput_textBox.Text = m_driver.LuaOutputText;
            m_driver.OnLuaOutputTextChanged += m_driver_OnLuaOutputTextChanged;
            m_driver.OnLuaStatusChanged += m_driver_OnLuaStatusChanged;
            m_driver_OnLuaStatusChanged();
        }

        private void m_driver_OnLuaOutputTextChanged(string newText)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new LuaOutputTextChangedHandler(m_driver_OnLuaOutputTextChanged), newText);
                return;
            }
            LuaOutput_textBox.Text = newText;
        }

        private void m_driver_OnLuaStatusChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new LuaStatusChangedHandler(m_driver_OnLuaStatusChanged));
                return;
            }
            Execute_button.Enabled = m_driver.AllowExecute && !m_driver.IsEncrypted;
        }

        private void Execute_button_Click(object sender, EventArgs e)
        {
            m_driver.SendLuaCommands(LuaCommands_textBox.Text);
        }

        protected override void Dispose(bool disposing)
        {
            m_driver.OnLuaOutputTextChanged -= m_driver_OnLuaOutputTextChanged;
            m_driver.OnLuaStatusChanged -= m_driver_OnLuaStatusChanged;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LuaOutput_textBox = new RichScrollBox();
            this.LuaCommands_textBox = new System.Windows.Forms.TextBox();
            this.Execute_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LuaCommands_textBox
            // 
            this.LuaCommands_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LuaCommands_textBox.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.LuaCommands_textBox.Location = new System.Drawing.Point(6, 6);
            this.LuaCommands_textBox.Multiline = true;
            this.LuaCommands_textBox.Name = "LuaCommands_textBox";
            this.LuaCommands_textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LuaCommands_textBox.Size = new System.Drawing.Size(400, 150);
            this.LuaCommands_textBox.TabIndex = 0;
            // 
            // Execute_button
            // 
            this.Execute_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Execute_button.Location = new System.Drawing.Point(412, 6);
            this.Execute_button.Name = "Execute_button";
            this.Execute_button.Size = new System.Drawing.Size(75, 23);
            this.Execute_button.TabIndex = 1;
            this.Execute_button.Text = "Execute";
            this.Execute_button.UseVisualStyleBackColor = true;
            this.Execute_button.Click += new System.EventHandler(this.Execute_button_Click);
            // 
            // LuaOutput_textBox
            // 
            this.LuaOutput_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LuaOutput_textBox.BackColor = System.Drawing.Color.White;
            this.LuaOutput_textBox.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.LuaOutput_textBox.Location = new System.Drawing.Point(6, 162);
            this.LuaOutput_textBox.Multiline = true;
            this.LuaOutput_textBox.Name = "LuaOutput_textBox";
            this.LuaOutput_textBox.ReadOnly = true;
            this.LuaOutput_textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LuaOutput_textBox.Size = new System.Drawing.Size(481, 300);
            this.LuaOutput_textBox.TabIndex = 2;
            // 
            // LuaTabControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.LuaOutput_textBox);
            this.Controls.Add(this.Execute_button);
            this.Controls.Add(this.LuaCommands_textBox);
            this.Name = "LuaTabControl";
            this.Size = new System.Drawing.Size(493, 468);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
