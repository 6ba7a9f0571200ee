/*
 * Shows a fixed notice in place of media management: a header strip, an empty sub-header strip and
 * a bold message label filling the rest, all framed by a one-pixel border drawn on each Paint.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quasario.Designer.Media
{
	public class NoMediaView : System.Windows.Forms.UserControl
	{
		public NoMediaView()
		{
			InitializeComponent();

			// The leading space and two line breaks push the message down from the top edge,
			// because the label aligns its text to the top centre.
			m_label.Text = " \n\nMedia Management is not available with a Virtual Director";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_header = new Quasario.Designer.Controls.GradientPanel();
            this.m_label = new System.Windows.Forms.Label();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.SuspendLayout();
            // 
            // m_header
            // 
            this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_header.HasBottomBorder = true;
            this.m_header.HasTopBorder = false;
            this.m_header.Location = new System.Drawing.Point(1, 1);
            this.m_header.Name = "m_header";
            this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.m_header.Size = new System.Drawing.Size(738, 23);
            this.m_header.TabIndex = 0;
            this.m_header.Text = "Media Management";
            // 
            // m_label
            // 
            this.m_label.BackColor = System.Drawing.Color.White;
            this.m_label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_label.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_label.Location = new System.Drawing.Point(1, 47);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(738, 472);
            this.m_label.TabIndex = 0;
            this.m_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(1, 24);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
            this.gradientPanel1.Size = new System.Drawing.Size(738, 23);
            this.gradientPanel1.TabIndex = 1;
            // 
            // NoMediaView
            // 
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.m_header);
            this.DockPadding.All = 1;
            this.Name = "NoMediaView";
            this.Size = new System.Drawing.Size(740, 520);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintBorder);
            this.ResumeLayout(false);

		}

        #endregion

        /// <summary>
        /// DockPadding.All = 1 keeps the docked children one pixel in from each edge, so this
        /// border stays visible around them.
        /// </summary>
        private void OnPaintBorder(object sender, PaintEventArgs e)
        {
            Color borderColor = Quasario.Designer.Controls.Scheme.BorderColor;
            Control control = sender as Control;

            ControlPaint.DrawBorder(e.Graphics, control.ClientRectangle,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid);
        }

        private System.ComponentModel.Container components;

        private Label m_label;

        private Controls.GradientPanel gradientPanel1;
        private Controls.GradientPanel m_header;
	}
}
