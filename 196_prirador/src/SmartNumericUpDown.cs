/*
 * A NumericUpDown that holds back ValueChanged while a mouse button is down, for example while
 * holding an arrow. m_startValue keeps the baseline value. Releasing the mouse or losing focus
 * raises a single ValueChanged if the value has moved away from that baseline.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace prirador
{
	public class SmartNumericUpDown : System.Windows.Forms.NumericUpDown
	{
		/// <summary>
		/// The value when focus was gained or when ValueChanged was last raised, updated only at
		/// those points.
		/// </summary>
		protected decimal m_startValue;

		private System.ComponentModel.IContainer components;
		
		public SmartNumericUpDown()
		{
			InitializeComponent();
		}
		
		protected override void OnValueChanged (EventArgs e)
		{
			// While a button is held, the event is swallowed and the baseline is kept, so the
			// later comparison sees the change.
			if (Control.MouseButtons == MouseButtons.None)
			{
				m_startValue = this.Value;
				base.OnValueChanged (e);
			}
		}
		
		protected override void OnGotFocus (EventArgs e)
		{
			base.OnGotFocus (e);
			m_startValue = this.Value;
		}
		
		protected override void OnLostFocus (EventArgs e)
		{
			base.OnLostFocus (e);
			// Raises a held-back change when focus leaves and resets the baseline so it is not
			// reported twice.
			if (m_startValue != this.Value)
			{
				m_startValue = this.Value;
				base.OnValueChanged(new System.EventArgs());
			}
		}
		
		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			base.OnMouseUp(mevent);
			// Compares with the baseline but does not update it.
			if (m_startValue != this.Value)
			{
				base.OnValueChanged(new System.EventArgs());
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
