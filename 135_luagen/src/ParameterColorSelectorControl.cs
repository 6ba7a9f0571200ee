/*
 * Shows a parameter's RGB color as a swatch button and three read-only R, G and B boxes, and
 * stores the color in the parameter's CurValue as an "R,G,B" string. The constructors that take a
 * ParameterColorSelector build the child controls, store the parameter, then call Initialize.
 * Initialize resets everything to black, writes "0,0,0" into CurValue and, when a parent
 * CommandsControl was given, calls its SendSelectedCommand. Clicking the swatch follows the same
 * path with the color returned by Utility.getNewColor. The "R,G,B" string is the shared format:
 * GetColorString writes it, GetColor parses it and SetColorValues splits it into the boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Designer.Controls;

namespace lua_gen
{
    public class ParameterColorSelectorControl : ParameterBaseControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox m_textBoxBlue;
        private System.Windows.Forms.Label m_labelBlue;
        private System.Windows.Forms.TextBox m_textBoxGreen;
        private System.Windows.Forms.Label m_labelGreen;
        private System.Windows.Forms.TextBox m_textBoxRed;
        private System.Windows.Forms.Label m_labelRed;
        private ImageButton m_LEDColorPickButton;
        private FlowLayoutPanel m_flowPanel;

        ParameterColorSelector m_ParameterColorSelectorInfo = null;
        CommandsControl m_ParentControl = null;

        /// <summary>
        /// Builds only the child controls; no parameter is attached and Initialize does not run.
        /// </summary>
        public ParameterColorSelectorControl()
        {
            InitializeComponent();
        }
        public ParameterColorSelectorControl(ParameterColorSelector MyParameterColorSelectorInfo, CommandsControl ParentControl)
            : base(MyParameterColorSelectorInfo)
        {
            InitializeComponent();
            m_ParameterColorSelectorInfo = MyParameterColorSelectorInfo;
            m_ParentControl = ParentControl;
            Initialize();
        }
        /// <summary>
        /// Without a parent, m_ParentControl stays null, so Initialize and the swatch click skip
        /// SendSelectedCommand.
        /// </summary>
        public ParameterColorSelectorControl(ParameterColorSelector MyParameterColorSelectorInfo) : base(MyParameterColorSelectorInfo)
        {
            InitializeComponent();
            m_ParameterColorSelectorInfo = MyParameterColorSelectorInfo;
            Initialize();
        }

        /// <summary>
        /// Must run after InitializeComponent, because SetColorValues writes to the swatch and text
        /// boxes that it creates.
        /// </summary>
        void Initialize()
        {
            Color color = GetColor("0,0,0");
            SetColorValues(color);

            m_ParameterColorSelectorInfo.CurValue = GetColorString(color); 

            if (m_ParentControl != null)
               m_ParentControl.SendSelectedCommand();
        }

        Color GetColor(string rgbColor)
        {
            // Expects at least three comma-separated integers, and parts after the third are
            // ignored. A non-numeric part makes Int32.Parse throw, fewer than three parts throws
            // IndexOutOfRangeException, and a value outside 0–255 makes Color.FromArgb throw.
            // Example: "12,200,7" gives R=12, G=200, B=7.
            string[] arrColors = rgbColor.Split(new char[] { ',' });

            int nR = Int32.Parse(arrColors[0]);
            int nG = Int32.Parse(arrColors[1]);
            int nB = Int32.Parse(arrColors[2]);

            return Color.FromArgb(nR, nG, nB);
        }

        void SetColorValues(Color color)
        {
            m_LEDColorPickButton.BackColor = color;

            // Routes through the string form so the boxes show the same decimal text as CurValue.
            // Example: (255,128,0) becomes "255,128,0", giving "255", "128" and "0".
            string strColor = GetColorString(color);
            string[] arrColors = strColor.Split(new char[] { ',' });

            m_textBoxRed.Text = arrColors[0];
            m_textBoxGreen.Text = arrColors[1];
            m_textBoxBlue.Text = arrColors[2];

        }

        void SetColorValues(string rgbColor)
        {
            m_LEDColorPickButton.BackColor = GetColor(rgbColor);

            // The boxes get the raw substrings, not reformatted numbers. Example: "010,0,0" shows
            // "010" while the swatch has R=10.
            string[] arrColors = rgbColor.Split(new char[] { ',' });

            m_textBoxRed.Text = arrColors[0];
            m_textBoxGreen.Text = arrColors[1];
            m_textBoxBlue.Text = arrColors[2];
        }

        string GetColorString(Color color)
        {
            // Alpha is dropped. Example: Color.FromArgb(128,10,20,30) gives "10,20,30".
            return color.R + "," + color.G + "," + color.B;
        }

        private void m_LEDColorPickButton_Click(object sender, EventArgs e)
        {
            // The starting color handed to Utility.getNewColor is black, not the swatch's current
            // color.
            Color color = GetColor("0,0,0");
            Color newColor = Utility.getNewColor(color);

            SetColorValues(newColor);
            // CurValue is updated before the parent is notified, so SendSelectedCommand sees the
            // new value.
            m_ParameterColorSelectorInfo.CurValue = GetColorString(newColor);

            if (m_ParentControl != null)
                m_ParentControl.SendSelectedCommand();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterColorSelectorControl));
            this.m_textBoxBlue = new System.Windows.Forms.TextBox();
            this.m_labelBlue = new System.Windows.Forms.Label();
            this.m_textBoxGreen = new System.Windows.Forms.TextBox();
            this.m_labelGreen = new System.Windows.Forms.Label();
            this.m_textBoxRed = new System.Windows.Forms.TextBox();
            this.m_labelRed = new System.Windows.Forms.Label();
            this.m_LEDColorPickButton = new Quasario.Designer.Controls.ImageButton();
            this.m_flowPanel = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.m_flowPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.m_flowPanel);
            // 
            // m_textBoxBlue
            // 
            this.m_textBoxBlue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textBoxBlue.Location = new System.Drawing.Point(164, 3);
            this.m_textBoxBlue.Name = "m_textBoxBlue";
            this.m_textBoxBlue.ReadOnly = true;
            this.m_textBoxBlue.Size = new System.Drawing.Size(26, 20);
            this.m_textBoxBlue.TabIndex = 7;
            // 
            // m_labelBlue
            // 
            this.m_labelBlue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelBlue.AutoSize = true;
            this.m_labelBlue.Location = new System.Drawing.Point(141, 6);
            this.m_labelBlue.Name = "m_labelBlue";
            this.m_labelBlue.Size = new System.Drawing.Size(17, 13);
            this.m_labelBlue.TabIndex = 6;
            this.m_labelBlue.Text = "B:";
            // 
            // m_textBoxGreen
            // 
            this.m_textBoxGreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textBoxGreen.Location = new System.Drawing.Point(109, 3);
            this.m_textBoxGreen.Name = "m_textBoxGreen";
            this.m_textBoxGreen.ReadOnly = true;
            this.m_textBoxGreen.Size = new System.Drawing.Size(26, 20);
            this.m_textBoxGreen.TabIndex = 5;
            // 
            // m_labelGreen
            // 
            this.m_labelGreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelGreen.AutoSize = true;
            this.m_labelGreen.Location = new System.Drawing.Point(85, 6);
            this.m_labelGreen.Name = "m_labelGreen";
            this.m_labelGreen.Size = new System.Drawing.Size(18, 13);
            this.m_labelGreen.TabIndex = 4;
            this.m_labelGreen.Text = "G:";
            // 
            // m_textBoxRed
            // 
            this.m_textBoxRed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textBoxRed.Location = new System.Drawing.Point(53, 3);
            this.m_textBoxRed.Name = "m_textBoxRed";
            this.m_textBoxRed.ReadOnly = true;
            this.m_textBoxRed.Size = new System.Drawing.Size(26, 20);
            this.m_textBoxRed.TabIndex = 3;
            // 
            // m_labelRed
            // 
            this.m_labelRed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelRed.AutoSize = true;
            this.m_labelRed.Location = new System.Drawing.Point(29, 6);
            this.m_labelRed.Name = "m_labelRed";
            this.m_labelRed.Size = new System.Drawing.Size(18, 13);
            this.m_labelRed.TabIndex = 2;
            this.m_labelRed.Text = "R:";
            // 
            // m_LEDColorPickButton
            // 
            this.m_LEDColorPickButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LEDColorPickButton.BackColor = System.Drawing.Color.White;
            this.m_LEDColorPickButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_LEDColorPickButton.DisabledImage")));
            this.m_LEDColorPickButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_LEDColorPickButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_LEDColorPickButton.HotImage")));
            this.m_LEDColorPickButton.Image = ((System.Drawing.Image)(resources.GetObject("m_LEDColorPickButton.Image")));
            this.m_LEDColorPickButton.Location = new System.Drawing.Point(3, 3);
            this.m_LEDColorPickButton.Name = "m_LEDColorPickButton";
            this.m_LEDColorPickButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_LEDColorPickButton.NormalImage")));
            this.m_LEDColorPickButton.PressedImage = null;
            this.m_LEDColorPickButton.Size = new System.Drawing.Size(20, 20);
            this.m_LEDColorPickButton.TabIndex = 1;
            this.m_LEDColorPickButton.UseVisualStyleBackColor = false;
            this.m_LEDColorPickButton.Click += new System.EventHandler(this.m_LEDColorPickButton_Click);
            // 
            // m_flowPanel
            // 
            this.m_flowPanel.AutoSize = true;
            this.m_flowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_flowPanel.Controls.Add(this.m_LEDColorPickButton);
            this.m_flowPanel.Controls.Add(this.m_labelRed);
            this.m_flowPanel.Controls.Add(this.m_textBoxRed);
            this.m_flowPanel.Controls.Add(this.m_labelGreen);
            this.m_flowPanel.Controls.Add(this.m_textBoxGreen);
            this.m_flowPanel.Controls.Add(this.m_labelBlue);
            this.m_flowPanel.Controls.Add(this.m_textBoxBlue);
            this.m_flowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowPanel.Location = new System.Drawing.Point(0, 0);
            this.m_flowPanel.Name = "m_flowPanel";
            this.m_flowPanel.Size = new System.Drawing.Size(211, 30);
            this.m_flowPanel.TabIndex = 0;
            this.m_flowPanel.WrapContents = false;
            // 
            // ParameterColorSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ParameterColorSelectorControl";
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.m_flowPanel.ResumeLayout(false);
            this.m_flowPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
