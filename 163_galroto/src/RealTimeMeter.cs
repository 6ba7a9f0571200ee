using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace galroto
{
	/// <summary>
	/// Summary description for RealTimeMeter.
	/// </summary>
	public class RealTimeMeter : System.Windows.Forms.UserControl
	{
        // Fields
		private System.ComponentModel.Container components = null;
		private int m_value;
		private string m_text;
		private int m_max;
		private int m_min;

		#region Public Interface

		public RealTimeMeter()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | 
				System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | 
				System.Windows.Forms.ControlStyles.DoubleBuffer, true);

			Maximum = 100;
			Minimum = 0;
			m_value = 0;
			m_text = "";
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.Black;
			this.Name = "RealTimeMeter";
			this.Size = new System.Drawing.Size(68, 72);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
		}
		#endregion
		
		public int Maximum
		{
			get {return m_max;}
			set {m_max = value;}
		}

		public int Minimum
		{
			get {return m_min;}
			set {m_min = value;}
		}

		public void SetValue(string text, int value)
		{
			if (value <= Maximum && value >= Minimum)
			{
				m_value = value;
				m_text = text;
				this.Invalidate();
			}
			else
				throw new ArgumentException("Value must be between Maximum and Minimum", "value");
		}

		#endregion

		#region Private Interface

		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Define the drawing region
			//X moved to place meter in column center
			//width altered to narrow
			//for Y, need an integral number of rows.  shifted up 1 pixel and trimmed width
			Rectangle drawRect = new Rectangle();
			drawRect.X = 17 + this.ClientRectangle.Width % 2;
			drawRect.Width = this.ClientRectangle.Width - 18 - drawRect.X;
			drawRect.Y = 8 - (this.ClientRectangle.Height - 20 - 8) % 3;
			drawRect.Height = this.ClientRectangle.Height - 20 - drawRect.Y;

			// Define the text region
			Rectangle textRect = new Rectangle();
			textRect.X = this.ClientRectangle.X;
			textRect.Width = this.ClientRectangle.Width;
			textRect.Y = drawRect.Bottom;
			textRect.Height = this.ClientRectangle.Bottom - drawRect.Bottom;

			e.Graphics.FillRectangle(Brushes.Black, this.ClientRectangle);

			// Number of rows to draw
			int rows = drawRect.Height / 3;
			
			// Number of rows to fill with the green
			float realValue = (float) (m_value - Minimum) / (float) (Maximum - Minimum);
			int max = Convert.ToInt32(rows * realValue);

			// Draw drak green rows
			int y = drawRect.Y;
			int failureWidth = (drawRect.X + drawRect.Width/2);
			int successWidth = (drawRect.X + drawRect.Width);
			using (Pen pen = new Pen(Brushes.DarkGreen, 2))
			{
				for (int i = 0; i < rows - max; i++)
				{
					e.Graphics.DrawLine(pen, drawRect.X, y, failureWidth, y);
					e.Graphics.DrawLine(pen, failureWidth + 1, y, successWidth, y);
					y += 3;
				}
			}			
			
			// Draw lime rows
			using (Pen pen = new Pen(Brushes.Lime, 2))
			{
				for (int i = 0; i < max; i++)
				{
					e.Graphics.DrawLine(pen, drawRect.X, y, failureWidth, y);
					e.Graphics.DrawLine(pen, failureWidth + 1, y, successWidth, y);
					y += 3;
				}
			}

			// Draw text
			StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(m_text, this.Font, Brushes.Lime, textRect, stringFormat);
		}
        #endregion
	}
}
