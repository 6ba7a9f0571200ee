/*
 * Provides a WinForms panel for picking the condition of an If or While code item: device on,
 * device off, or the current disc compared with a number. Each choice looks up or builds a
 * DriverConditional, turns it into display text prefixed by the item type, and raises
 * CodeItemChanged with the type, the text and the conditional's data. The disc controls are
 * disabled when the driver reports no direct disk access.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace discchanger
{
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		private System.ComponentModel.Container components = null;

		private readonly Driver m_driver;
		private System.Windows.Forms.PictureBox pictureOn;
		private System.Windows.Forms.PictureBox pictureOff;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Quasario.Common.Driver.C4Button radioOff;
		private Quasario.Common.Driver.C4Button radioOn;
		private System.Windows.Forms.Panel panel1;
		private Quasario.Common.Driver.C4Button radioDisk;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericDisk;
		private System.Windows.Forms.ComboBox cboCompare;
		private readonly CodeItemType m_type;
		/// <summary>
		/// Set in Load so that the SetLevel call triggered by choosing the default comparison does
		/// nothing. SetLevel clears it after every call.
		/// </summary>
		private bool cond;

		// Code item control events
		public event CodeItemChangedEventHandler CodeItemChanged = null;

		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			InitializeComponent();
			this.m_driver = driver;
			m_type = type;
		}

		/// <summary>
		/// Raises CodeItemChanged only when a conditional is passed and a listener is attached.
		/// Otherwise the click changes only the radio state.
		/// </summary>
		private void Send(DriverConditional conditional, string text)
		{
			if (conditional != null)
			{
				if (CodeItemChanged != null)
				{
					CodeItemChanged(m_type, text, conditional.Data);
				}
			}
		}
		/// <summary>
		/// While items get "While "; every other type gets "If ". A null conditional gives an empty
		/// string.
		/// </summary>
		private string Prepend(DriverConditional conditional)
		{
			if (conditional == null)
				return "";
			if (m_type == CodeItemType.While)
			{
				return "While " + conditional.RawDescription;
			}
			else
			{
				return "If " + conditional.RawDescription;
			}
		}
		
		protected override void
			Dispose( bool disposing )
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ConditionalsControl ) );
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.pictureOff = new System.Windows.Forms.PictureBox();
			this.radioOn = new Quasario.Common.Driver.C4Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.radioOff = new Quasario.Common.Driver.C4Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.radioDisk = new Quasario.Common.Driver.C4Button();
			this.label3 = new System.Windows.Forms.Label();
			this.numericDisk = new System.Windows.Forms.NumericUpDown();
			this.cboCompare = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureOn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureOff)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericDisk)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureOn
			// 
			this.pictureOn.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureOn.Image" ) ) );
			this.pictureOn.Location = new System.Drawing.Point( 72, 16 );
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size( 32, 32 );
			this.pictureOn.TabIndex = 16;
			this.pictureOn.TabStop = false;
			// 
			// pictureOff
			// 
			this.pictureOff.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureOff.Image" ) ) );
			this.pictureOff.Location = new System.Drawing.Point( 176, 16 );
			this.pictureOff.Name = "pictureOff";
			this.pictureOff.Size = new System.Drawing.Size( 32, 32 );
			this.pictureOff.TabIndex = 18;
			this.pictureOff.TabStop = false;
			// 
			// radioOn
			// 
			this.radioOn.BackColor = System.Drawing.Color.Transparent;
			this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOn.Depress = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Depress" ) ) );
			this.radioOn.Disabled = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Disabled" ) ) );
			this.radioOn.Hover = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Hover" ) ) );
			this.radioOn.Location = new System.Drawing.Point( 34, 20 );
			this.radioOn.Name = "radioOn";
			this.radioOn.Normal = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Normal" ) ) );
			this.radioOn.Selected = ( (System.Drawing.Image)( resources.GetObject( "radioOn.Selected" ) ) );
			this.radioOn.Size = new System.Drawing.Size( 24, 24 );
			this.radioOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOn.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioOn.TabIndex = 115;
			this.radioOn.UseVisualStyleBackColor = false;
			this.radioOn.Click += new System.EventHandler( this.radioOn_Click );
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label1.Location = new System.Drawing.Point( 10, 23 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 25, 16 );
			this.label1.TabIndex = 116;
			this.label1.Text = "On";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label2.Location = new System.Drawing.Point( 122, 23 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 24, 16 );
			this.label2.TabIndex = 117;
			this.label2.Text = "Off";
			// 
			// radioOff
			// 
			this.radioOff.BackColor = System.Drawing.Color.Transparent;
			this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOff.Depress = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Depress" ) ) );
			this.radioOff.Disabled = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Disabled" ) ) );
			this.radioOff.Hover = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Hover" ) ) );
			this.radioOff.Location = new System.Drawing.Point( 146, 20 );
			this.radioOff.Name = "radioOff";
			this.radioOff.Normal = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Normal" ) ) );
			this.radioOff.Selected = ( (System.Drawing.Image)( resources.GetObject( "radioOff.Selected" ) ) );
			this.radioOff.Size = new System.Drawing.Size( 24, 24 );
			this.radioOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOff.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioOff.TabIndex = 120;
			this.radioOff.UseVisualStyleBackColor = false;
			this.radioOff.Click += new System.EventHandler( this.radioOff_Click );
			// 
			// panel1
			// 
			this.panel1.Controls.Add( this.radioDisk );
			this.panel1.Controls.Add( this.label3 );
			this.panel1.Controls.Add( this.numericDisk );
			this.panel1.Controls.Add( this.cboCompare );
			this.panel1.Location = new System.Drawing.Point( 16, 64 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 264, 32 );
			this.panel1.TabIndex = 121;
			// 
			// radioDisk
			// 
			this.radioDisk.BackColor = System.Drawing.Color.Transparent;
			this.radioDisk.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioDisk.Depress = ( (System.Drawing.Image)( resources.GetObject( "radioDisk.Depress" ) ) );
			this.radioDisk.Disabled = ( (System.Drawing.Image)( resources.GetObject( "radioDisk.Disabled" ) ) );
			this.radioDisk.Hover = ( (System.Drawing.Image)( resources.GetObject( "radioDisk.Hover" ) ) );
			this.radioDisk.Location = new System.Drawing.Point( 8, 6 );
			this.radioDisk.Name = "radioDisk";
			this.radioDisk.Normal = ( (System.Drawing.Image)( resources.GetObject( "radioDisk.Normal" ) ) );
			this.radioDisk.Selected = ( (System.Drawing.Image)( resources.GetObject( "radioDisk.Selected" ) ) );
			this.radioDisk.Size = new System.Drawing.Size( 24, 24 );
			this.radioDisk.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioDisk.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioDisk.TabIndex = 123;
			this.radioDisk.UseVisualStyleBackColor = false;
			this.radioDisk.Click += new System.EventHandler( this.radioDisk_Click );
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label3.Location = new System.Drawing.Point( 32, 9 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 93, 16 );
			this.label3.TabIndex = 122;
			this.label3.Text = "Current Disk is";
			// 
			// numericDisk
			// 
			this.numericDisk.Location = new System.Drawing.Point( 192, 8 );
			this.numericDisk.Maximum = new decimal( new int[] {
            400,
            0,
            0,
            0} );
			this.numericDisk.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.numericDisk.Name = "numericDisk";
			this.numericDisk.Size = new System.Drawing.Size( 40, 20 );
			this.numericDisk.TabIndex = 121;
			this.numericDisk.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.numericDisk.ValueChanged += new System.EventHandler( this.numericDisk_ValueChanged );
			// 
			// cboCompare
			// 
			this.cboCompare.AllowDrop = true;
			this.cboCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCompare.Items.AddRange( new object[] {
            "=",
            "!=",
            "<",
            ">",
            ">=",
            "<="} );
			this.cboCompare.Location = new System.Drawing.Point( 136, 8 );
			this.cboCompare.Name = "cboCompare";
			this.cboCompare.Size = new System.Drawing.Size( 48, 21 );
			this.cboCompare.TabIndex = 120;
			this.cboCompare.SelectedIndexChanged += new System.EventHandler( this.cboCompare_SelectedIndexChanged );
			// 
			// ConditionalsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add( this.panel1 );
			this.Controls.Add( this.radioOff );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.radioOn );
			this.Controls.Add( this.pictureOff );
			this.Controls.Add( this.pictureOn );
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size( 296, 112 );
			this.Load += new System.EventHandler( this.ConditionalsControl_Load );
			((System.ComponentModel.ISupportInitialize)(this.pictureOn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureOff)).EndInit();
			this.panel1.ResumeLayout( false );
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericDisk)).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion

		private void Reset()
		{
			radioOn.Checked = false;
			radioOff.Checked = false;
			// The disc radio is cleared only while it is enabled. Load already unchecks it when
			// disk access is unavailable.
			if (radioDisk.Enabled) radioDisk.Checked = false;
		}

		private void radioOn_Click(object sender, System.EventArgs e)
		{
			Reset();
			radioOn.Checked = true;

			// The lookup key is the enum member's name, so it must match the key under which the
			// driver stores that conditional.
			DriverConditional conditional = m_driver.Conditionals[Conditional.IS_ON.ToString()];
			string text = Prepend(conditional);
			Send(conditional, text);
		}

		private void radioOff_Click(object sender, System.EventArgs e)
		{
			Reset();
			radioOff.Checked = true;

			DriverConditional conditional = m_driver.Conditionals[Conditional.IS_OFF.ToString()];
			string text = Prepend(conditional);
			Send(conditional, text);
		}

		private void radioDisk_Click(object sender, System.EventArgs e)
		{
			this.SetLevel();
		}

		private void cboCompare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.SetLevel();
		}

		private void numericDisk_ValueChanged(object sender, System.EventArgs e)
		{
			this.SetLevel();
		}

		private void SetLevel()
		{
			// Skipped on the first call after Load.
			if (!cond)
			{
				Reset();
				this.radioDisk.Checked = true;

				if (cboCompare.SelectedItem != null)
				{
					// The template's placeholders are filled below. For an If item with "<" and 5,
					// the text becomes "If the NAME Disc is < 5".
					DriverConditional conditional = new DriverConditional(2, Conditional.LAST_DISC.ToString(), "the NAME Disc is LOGIC INTEGER");
					string text = Prepend(conditional);

					text = text.Replace("INTEGER", numericDisk.Value.ToString());
					text = text.Replace("LOGIC", cboCompare.SelectedItem.ToString());

					// The operator text selects the comparison, and the disc number travels as a
					// static parameter.
					conditional.Condition = new ConditionLogic(cboCompare.SelectedItem.ToString());
					conditional.AddStaticParameter("DISC_NUMBER", "INTEGER", numericDisk.Value.ToString());
					this.NotifyListener(conditional, text);
				}
				this.Invalidate();
			}
			cond = false;
		}

		private void NotifyListener(DriverConditional conditional, string text)
		{
			if (CodeItemChanged != null)
			{
				CodeItemChanged(m_type, text, conditional.Data);
			}
		}

		private void ConditionalsControl_Load(object sender, System.EventArgs e)
		{
			if (!m_driver.candirectdiskaccess)
			{
				this.radioDisk.Checked = false;
				this.radioDisk.Enabled = false;
				this.cboCompare.Enabled = false;
				this.numericDisk.Enabled = false;
			}
			cond = true;
			// Setting the index fires SelectedIndexChanged, so SetLevel runs while cond is true
			// and raises nothing.
			if (cboCompare.Enabled) cboCompare.SelectedIndex = 0;
		}
	}
}
