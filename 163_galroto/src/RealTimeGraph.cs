using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace galroto
{
	/// <summary>
	/// Summary description for RealTimeGraph.
	/// </summary>
	public class RealTimeGraph : System.Windows.Forms.UserControl
	{
		// Fields
		private System.ComponentModel.Container components = null;
		private ArrayList m_values = new ArrayList();
		private int m_max = 0;
		private int m_min = 0;

		#region Public Interface

		public RealTimeGraph()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | 
				System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | 
				System.Windows.Forms.ControlStyles.DoubleBuffer, true);

			Maximum = 100;
			Minimum = 0;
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
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "RealTimeGraph";
			this.Size = new System.Drawing.Size(224, 64);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
		}
		#endregion

		public void ClearValues()
		{
			m_values.Clear();
			this.Invalidate();
		}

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

		public void AddValue(int value)
		{
			if (value <= Maximum && value >= Minimum)
			{
				m_values.Add(value);
				this.Invalidate();
			}
			else
				throw new ArgumentException("Value must be between Maximum and Minimum", "value");
		}

		#endregion

		#region Private Interface
		
		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.FillRectangle(Brushes.Black, this.ClientRectangle);

			// Spacing
			int rowSpacing = this.ClientRectangle.Width % 12;
			if (m_values.Count > 0)
			{
				int width = m_values.Count * 2 - 2;
				rowSpacing = (this.ClientRectangle.Width - width) % 12;
				if (rowSpacing < 0)
					rowSpacing %= 12;
			}
			
			// Draw column lines
			for (int x = rowSpacing; x < this.ClientRectangle.Width; x += 12)
				e.Graphics.DrawLine(Pens.Green, x, 0, x, this.ClientRectangle.Height);

			// Draw row lines
			for (int y = 0; y < this.ClientRectangle.Height; y += 12)
				e.Graphics.DrawLine(Pens.Green, 0, y, this.ClientRectangle.Width, y);
						
			if (m_values.Count > 0)
			{
				// Find index to start drawing from
				int start = 0;
				int width = this.ClientRectangle.Width / 2;
				if (m_values.Count > width)
					start = m_values.Count - width;

				int x = 0;
				int oldY = this.ClientRectangle.Height;
				int newY = 0;
				if (m_values.Count < width)
					x = this.ClientRectangle.Width - m_values.Count * 2;

				float ratio = this.ClientRectangle.Height / (float) (Maximum - Minimum);

				for (int i = start; i < m_values.Count; i++)
				{
					newY = (this.ClientRectangle.Height - Convert.ToInt32(((int) m_values[i] - Minimum) * ratio));
					e.Graphics.DrawLine(Pens.Lime, x, oldY, x + 2, newY);
					x += 2;
					oldY = newY;
				}
			}
		}

		#endregion
	}
}
