/*
 * Shows one introductory screen in the same borderless, shaped 800x600 window as the wizard. The
 * screen holds a heading label, OK and Cancel buttons, a close button and a title drawn in
 * OnPaint. OnLoad cuts the window to its outline and builds the drag region that OnMouseDown uses
 * to let the user move the form by its frame. There are no pages or sections, and closing runs no
 * validation.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls
{
	public class WizardIntroForm : SizeManagedForm
	{
		[DllImport("User32.dll")]
		public static extern bool ReleaseCapture();

		[DllImport("User32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		public const int WM_NCLBUTTONDOWN = 0xA1;
		protected const int HTCAPTION = 2;
		protected const int WM_SETREDRAW = 0xb;
		/// <summary>
		/// Each button carries a DialogResult, so a click ends the modal form with OK or Cancel
		/// without any handler here. As AcceptButton and CancelButton, they also answer Enter and
		/// Escape.
		/// </summary>
		protected CancelButton m_cancelButton;
		protected OKButton m_okButton;
		private System.Windows.Forms.Label m_headingLabel;
		private SystemCloseButton m_closeButton;
		private Region m_dragRegion;
		private AnimatedImage m_logoAnimation;

		private Image m_backgroundImage;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WizardIntroForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			// load the image resources
			Stream imageStream = typeof(WizardIntroForm).Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.background_intro.png");
			m_backgroundImage = Image.FromStream(imageStream);
			Stream imageStream2 = typeof(WizardIntroForm).Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.c4logo.gif");
			m_logoAnimation = new AnimatedImage(Image.FromStream(imageStream2), this, 21, 20);

			// This runs after InitializeComponent, so the embedded image replaces the background
			// the designer code loads from the form's resource file.
			this.BackgroundImage = m_backgroundImage;
		}

		/// <summary>
		/// Passes straight through to the heading label shown above the buttons.
		/// </summary>
		public string Heading
		{
			get 
			{
				return m_headingLabel.Text;
			}
			set 
			{
				m_headingLabel.Text = value;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardIntroForm));
			this.m_cancelButton = new Quasario.Designer.Controls.CancelButton();
			this.m_closeButton = new Quasario.Designer.Controls.SystemCloseButton();
			this.m_okButton = new Quasario.Designer.Controls.OKButton();
			this.m_headingLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.BackColor = System.Drawing.Color.Transparent;
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(674, 533);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(88, 34);
			this.m_cancelButton.TabIndex = 1;
			this.m_cancelButton.Text = "Cancel";
			// 
			// m_closeButton
			// 
			this.m_closeButton.BackColor = System.Drawing.Color.Transparent;
			this.m_closeButton.Location = new System.Drawing.Point(760, 16);
			this.m_closeButton.TabStop = false;
			this.m_closeButton.Name = "m_closeButton";
			this.m_closeButton.Size = new System.Drawing.Size(23, 23);
			this.m_closeButton.TabIndex = 2;
			this.m_closeButton.TabStop = false;
			this.m_closeButton.Text = "closeButton";
			this.m_closeButton.Click += new System.EventHandler(this.OnClickClose);
			// 
			// m_okButton
			// 
			this.m_okButton.BackColor = System.Drawing.Color.Transparent;
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Location = new System.Drawing.Point(584, 533);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(88, 34);
			this.m_okButton.TabIndex = 0;
			this.m_okButton.Text = "OK";
			// 
			// m_headingLabel
			// 
			this.m_headingLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_headingLabel.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_headingLabel.Location = new System.Drawing.Point(48, 106);
			this.m_headingLabel.Name = "m_headingLabel";
			this.m_headingLabel.Size = new System.Drawing.Size(712, 72);
			this.m_headingLabel.TabIndex = 3;
			this.m_headingLabel.Text = "Heading Text";
			this.m_headingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WizardIntroForm
			// 
			this.AcceptButton = this.m_okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.ControlBox = false;
			this.Controls.Add(this.m_headingLabel);
			this.Controls.Add(this.m_closeButton);
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "WizardIntroForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WizardIntroForm";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Same outline and drag band as the wizard form. The coordinates assume the 800x600
		/// ClientSize set in InitializeComponent.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			Point [] outline = new Point[37];
			outline[0]  = new Point(15,0);
			outline[2]  = new Point(785,0);  outline[3]  = new Point(789,0);
			outline[4]  = new Point(792,2);  outline[5]  = new Point(794,3);
			outline[6]  = new Point(796,4);  outline[7]  = new Point(797,6);
			outline[8]  = new Point(799,9);  outline[9]  = new Point(799,11);
			outline[10] = new Point(800,15);
			outline[11] = new Point(800,585);outline[12] = new Point(800,588);
			outline[13] = new Point(799,590);outline[14] = new Point(798,593);
			outline[15] = new Point(796,595);outline[16] = new Point(794,597);
			outline[17] = new Point(791,599);outline[18] = new Point(789,600);
			outline[19] = new Point(785,600);outline[20] = new Point(15,600);
			outline[21] = new Point(11,599);outline[22] = new Point(8,598);
			outline[23] = new Point(6,597);outline[24] = new Point(4,595);
			outline[25] = new Point(3,594);outline[26] = new Point(1,592);
			outline[27] = new Point(1,589);outline[28] = new Point(0,585);
			outline[29] = new Point(0,15);outline[30] = new Point(0,11);
			outline[31] = new Point(1,9);outline[32] = new Point(3,6);
			outline[33] = new Point(4,4);outline[34] = new Point(6,3);
			outline[35] = new Point(9,1);outline[36] = new Point(11,0);
			System.Drawing.Drawing2D.GraphicsPath path = new GraphicsPath();
			path.AddLines(outline);
			path.CloseFigure();
			this.Region = new Region(path);

			Point [] dragArea = new Point[30];
			dragArea[0] = new Point(747,62);
			dragArea[1] = new Point(735,57);
			dragArea[2] = new Point(726,52);
			dragArea[3] = new Point(713,37);
			dragArea[4] = new Point(705,30);
			dragArea[5] = new Point(696,25);
			dragArea[6] = new Point(683,21);
			dragArea[7] = new Point(665,19);
			dragArea[8] = new Point(212,19);
			dragArea[9] = new Point(204,19);
			dragArea[10] = new Point(33,19);
			dragArea[11] = new Point(28,20);
			dragArea[12] = new Point(24,23);
			dragArea[13] = new Point(21,27);
			dragArea[14] = new Point(20,32);
			dragArea[15] = new Point(20,568);
			dragArea[16] = new Point(21,572);
			dragArea[17] = new Point(24,576);
			dragArea[18] = new Point(28,579);
			dragArea[19] = new Point(33,580);
			dragArea[20] = new Point(768,580);
			dragArea[21] = new Point(772,579);
			dragArea[22] = new Point(776,576);
			dragArea[23] = new Point(779,572);
			dragArea[24] = new Point(780,568);
			dragArea[25] = new Point(780,74);
			dragArea[26] = new Point(779,69);
			dragArea[27] = new Point(776,65);
			dragArea[28] = new Point(772,62);
			dragArea[29] = new Point(768,62);
			System.Drawing.Drawing2D.GraphicsPath dragPath = new GraphicsPath();
			dragPath.AddLines(dragArea);
			dragPath.CloseFigure();
			// Only the band between the outer outline and the inner polygon starts a move.
			m_dragRegion = new Region(path);
			m_dragRegion.Exclude(dragPath);
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			// only activate move operation if left button was clicked
			if(e.Button == MouseButtons.Left)
			{
				Point p = new Point();
				p.X = e.X;
				p.Y = e.Y;
				if (m_dragRegion.IsVisible(p))
				{
					// Handing a caption press to Windows moves the form for as long as the left
					// button is held.
					ReleaseCapture();
					SendMessage(this.Handle,WM_NCLBUTTONDOWN,HTCAPTION,0);
				}
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Font f = new System.Drawing.Font("Arial", 14.0f);
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Alignment = StringAlignment.Near;
			format.FormatFlags = StringFormatFlags.NoWrap;
			format.Trimming = StringTrimming.EllipsisCharacter;
			// Draws the form's Text in white on one line in the title strip, with an ellipsis when
			// it is too wide.
			e.Graphics.DrawString(this.Text, f, Brushes.White, new Rectangle(280, 24, 390, 32), format); 
			f.Dispose();
		}

		private void OnClickClose(object sender, EventArgs e)
		{
			// Ends the dialog with the same result as the Cancel button.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
