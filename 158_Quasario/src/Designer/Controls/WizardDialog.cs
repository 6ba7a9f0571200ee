/*
 * Borderless 350x350 dialog whose designer code adds an OKButton and a CancelButton, set as
 * AcceptButton and CancelButton with the OK and Cancel results. Subclasses reach both buttons
 * through the protected fields. The top 28 pixels act as a title strip: OnPaint draws Text there
 * and OnMouseDown starts a window drag from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Borderless dialog with OK and Cancel buttons that can be dragged by its title strip.
	/// </summary>
	public class WizardDialog : SizeManagedForm
	{
		[DllImport("User32.dll")]
		public static extern bool ReleaseCapture();
		[DllImport("User32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		protected OKButton m_okButton;
		protected CancelButton m_cancelButton;
        private IContainer components;

		public WizardDialog()
		{
			//
			// Required for Windows Form Designer support
			//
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardDialog));
            this.m_okButton = new OKButton();
            this.m_cancelButton = new CancelButton();
            this.SuspendLayout();
            // 
            // m_okButton
            // 
            this.m_okButton.BackColor = System.Drawing.Color.Transparent;
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_okButton.DisabledImage")));
            this.m_okButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_okButton.HotImage")));
            this.m_okButton.Location = new System.Drawing.Point(168, 308);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_okButton.NormalImage")));
            this.m_okButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_okButton.PressedImage")));
            this.m_okButton.Size = new System.Drawing.Size(88, 34);
            this.m_okButton.TabIndex = 6;
            this.m_okButton.Text = "OK";
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.DisabledImage")));
            this.m_cancelButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.HotImage")));
            this.m_cancelButton.Location = new System.Drawing.Point(256, 308);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.NormalImage")));
            this.m_cancelButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.PressedImage")));
            this.m_cancelButton.Size = new System.Drawing.Size(88, 34);
            this.m_cancelButton.TabIndex = 7;
            this.m_cancelButton.Text = "Cancel";
            // 
            // WizardDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(350, 350);
            this.ControlBox = false;
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WizardDialog";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.ResumeLayout(false);
        }
		#endregion

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			// Only left-button presses at Y of 28 or less, the strip OnPaint uses for the title,
			// start the drag. Capture is released before the message goes to the form's own
			// handle.
			if(e.Button == MouseButtons.Left &&
				e.Y <= 28)
			{
				ReleaseCapture();
				SendMessage( Handle, 0xA1, 2, 0 );
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			using ( Font font = new Font( "Arial", 14, FontStyle.Regular ) )
			{
				StringFormat msgFormat = new StringFormat();
				msgFormat.LineAlignment = StringAlignment.Center;
				msgFormat.Alignment = StringAlignment.Near;
				msgFormat.FormatFlags = StringFormatFlags.NoWrap;
				msgFormat.Trimming = StringTrimming.EllipsisCharacter;
				// White title, vertically centered in the 28-pixel strip from x=4, kept on one
				// line and cut with an ellipsis past 346 pixels.
				e.Graphics.DrawString( this.Text, font, Brushes.White, new Rectangle( 4, 0, 346, 28 ), msgFormat );
			}
		}
	}
}
