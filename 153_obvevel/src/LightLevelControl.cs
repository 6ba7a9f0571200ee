/*
 * A user control that edits a light load's ramp level (0 to 100) and a ramp rate in a chosen time
 * unit, keeping a vertical track bar and an up-down for the level in step. PopulateControls pushes
 * the public ramplevel, ramprate and TimeType fields into the widgets while m_updating is set, so
 * the change handlers ignore those writes. User edits go the other way: the handlers copy widget
 * values back into the fields and set NeedsToSave on the shared view control. Picking a unit
 * reapplies that unit's rate limits through setRate, and Remove Load asks for confirmation before
 * raising RemoveLoadEvent with the device ID.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using System.Xml.XPath;

namespace obvevel
{
	public class LightLevelControl: UserControl
	{
		/// <summary>
		/// Rate limits and digit counts per unit; setRate picks one set by the combo box index (0
		/// ms, 1 s, 2 min).
		/// </summary>
		private const int c_MilliSecondsMin = 1;
		private const int c_MilliSecondsMax = 10000;
		private const int c_MilliSecondsDigits = 5;
		private const int c_SecondsMin = 1;
		private const int c_SecondsMax = 600;
		private const int c_SecondsDigits = 3;
		private const int c_MinutesMin = 1;
		private const int c_MinutesMax = 300;
		private const int c_MinutesDigits = 3;
	
		/// <summary>
		/// Level bounds match the track bar's range of 0 to 100.
		/// </summary>
		private const int c_MinimumRampLevel = 0;
		private const int c_MaximumRampLevel = 100;
		private readonly ViewControl m_viewControl;
    
		public int m_deviceID;
		Quasario.Client.SystemItem m_sysitem;
		private System.ComponentModel.Container components = null;
		public int ramplevel;
		public int ramprate = 1;
		/// <summary>
		/// Index into comboBoxTimetype; the default of 1 selects seconds.
		/// </summary>
		public int TimeType = 1;
		private Panel panel1;
		private CyclicNumericUpDown numUpDownRamplevel;
		private GradientPanel gradientPanel1;
		private Button buttonAddLoad;
		private Button buttonExecuteScene;
		public ComboBox comboBoxTimetype;
		private Button RemoveLoad;
		private TrackBar trackBarLevel;
		private CyclicNumericUpDown numUpDownRamprate;
		private Label label2;
		private Label label3;
		/// <summary>
		/// Set while code writes to the widgets, so each change handler returns early and neither
		/// overwrites the fields nor flags a save.
		/// </summary>
		private bool m_updating;

		public event RemoveLoadHandler RemoveLoadEvent;

		public LightLevelControl(ViewControl viewControl, Quasario.Client.SystemItem sysitem)
		{
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			InitializeComponent();
			this.m_viewControl = viewControl;
			this.m_sysitem = sysitem;
			
			m_deviceID = sysitem.ID;
			gradientPanel1.Text = sysitem.ToString();

			// Must follow InitializeComponent, since it writes to the widgets created there.
			this.PopulateControls();
		}

		public void PopulateControls()
		{
			m_updating = true;
			// The SelectedIndexChanged handler returns early under m_updating, so the unit's
			// limits are applied by the explicit setRate call below.
			comboBoxTimetype.SelectedIndex = this.TimeType;
			this.setRate();
			// TrackBar and NumericUpDown throw on out-of-range values, so the level is bounded
			// first: 150 becomes 100 and -5 becomes 0.
			int ClippedRampLevel = ClipValue(this.ramplevel, c_MinimumRampLevel, c_MaximumRampLevel);
			numUpDownRamplevel.Value = ClippedRampLevel;
			// The rate is clipped against the limits of the selected unit, which setRate has just
			// applied to the up-down.
			numUpDownRamprate.Value = ClipValue(this.ramprate, (int)numUpDownRamprate.Minimum, (int)numUpDownRamprate.Maximum);
			
			trackBarLevel.Value = ClippedRampLevel;
			numUpDownRamplevel.Value = ClippedRampLevel;
			m_updating = false;
		}

		/// <summary>
		/// Bounds TargetVal to the range MinVal to MaxVal, testing the low end first.
		/// </summary>
		private int ClipValue(int TargetVal, int MinVal, int MaxVal)
		{
			int iClippedVal = TargetVal;
			if (iClippedVal < MinVal)
			{
				iClippedVal = MinVal;
			}
			else if (iClippedVal > MaxVal)
			{
				iClippedVal = MaxVal;
			}
			return iClippedVal;
		}
		/// 
		///Clean up any resources being used.
		/// 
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
		/// 
		///Required method for Designer support - do not modify 
		///the contents of this method with the code editor.
		/// 
		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.numUpDownRamplevel = new LightLevelControl.CyclicNumericUpDown();
			this.gradientPanel1 = new GradientPanel();
			this.buttonAddLoad = new Button();
			this.comboBoxTimetype = new ComboBox();
			this.buttonExecuteScene = new Button();
			this.RemoveLoad = new Button();
			this.trackBarLevel = new TrackBar();
			this.numUpDownRamprate = new LightLevelControl.CyclicNumericUpDown();
			this.label3 = new Label();
			this.label2 = new Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownRamplevel)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownRamprate)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.White;
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.numUpDownRamplevel);
			this.panel1.Controls.Add(this.gradientPanel1);
			this.panel1.Controls.Add(this.comboBoxTimetype);
			this.panel1.Controls.Add(this.RemoveLoad);
			this.panel1.Controls.Add(this.trackBarLevel);
			this.panel1.Controls.Add(this.numUpDownRamprate);
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(152, 232);
			this.panel1.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.BackColor = Color.WhiteSmoke;
			this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new Point(72, 88);
			this.label3.Name = "label3";
			this.label3.Size = new Size(72, 24);
			this.label3.TabIndex = 24;
			this.label3.Text = "Ramp Rate:";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new Point(72, 40);
			this.label2.Name = "label2";
			this.label2.Size = new Size(72, 16);
			this.label2.TabIndex = 23;
			this.label2.Text = "Level:";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// numUpDownRamplevel
			// 
			this.numUpDownRamplevel.BackColor = Color.White;
			this.numUpDownRamplevel.Digits = 3;
			this.numUpDownRamplevel.Location = new Point(72, 64);
			this.numUpDownRamplevel.Name = "numUpDownRamplevel";
			this.numUpDownRamplevel.Size = new Size(72, 20);
			this.numUpDownRamplevel.TabIndex = 18;
			this.numUpDownRamplevel.ValueChanged += new EventHandler(this.numUpDownRamplevel_ValueChanged);
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.buttonAddLoad);
			this.gradientPanel1.Controls.Add(this.buttonExecuteScene);
			this.gradientPanel1.Dock = DockStyle.Top;
			this.gradientPanel1.HasBottomBorder = true;
			this.gradientPanel1.HasTopBorder = false;
			this.gradientPanel1.Location = new Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.PanelType = GradientPanelType.ObjectView;
			this.gradientPanel1.Size = new Size(150, 23);
			this.gradientPanel1.TabIndex = 22;
			// 
			// buttonAddLoad
			// 
			this.buttonAddLoad.BackColor = Color.GhostWhite;
			this.buttonAddLoad.FlatStyle = FlatStyle.Flat;
			this.buttonAddLoad.Location = new Point(184, 0);
			this.buttonAddLoad.Name = "buttonAddLoad";
			this.buttonAddLoad.Size = new Size(75, 23);
			this.buttonAddLoad.TabIndex = 1;
			this.buttonAddLoad.Text = "Add Load";
			this.buttonAddLoad.UseVisualStyleBackColor = false;
			// 
			// buttonExecuteScene
			// 
			this.buttonExecuteScene.BackColor = Color.GhostWhite;
			this.buttonExecuteScene.FlatStyle = FlatStyle.Flat;
			this.buttonExecuteScene.Location = new Point(328, 0);
			this.buttonExecuteScene.Name = "buttonExecuteScene";
			this.buttonExecuteScene.Size = new Size(88, 23);
			this.buttonExecuteScene.TabIndex = 3;
			this.buttonExecuteScene.Text = "ExecuteScene";
			this.buttonExecuteScene.UseVisualStyleBackColor = false;
			// 
			// comboBoxTimetype
			// 
			this.comboBoxTimetype.DisplayMember = "2";
			this.comboBoxTimetype.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxTimetype.ImeMode = ImeMode.NoControl;
			this.comboBoxTimetype.Items.AddRange(new object[] {
            "Milliseconds",
            "Seconds",
            "Minutes"});
			this.comboBoxTimetype.Location = new Point(72, 144);
			this.comboBoxTimetype.Name = "comboBoxTimetype";
			this.comboBoxTimetype.Size = new Size(72, 21);
			this.comboBoxTimetype.TabIndex = 19;
			this.comboBoxTimetype.ValueMember = "1";
			this.comboBoxTimetype.SelectedIndexChanged += new EventHandler(this.comboBoxTimetype_SelectedIndexChanged);
			// 
			// RemoveLoad
			// 
			this.RemoveLoad.BackColor = Color.AliceBlue;
			this.RemoveLoad.FlatStyle = FlatStyle.System;
			this.RemoveLoad.Font = new Font("Microsoft Sans Serif", 6.75F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
			this.RemoveLoad.Location = new Point(32, 192);
			this.RemoveLoad.Name = "RemoveLoad";
			this.RemoveLoad.Size = new Size(88, 23);
			this.RemoveLoad.TabIndex = 21;
			this.RemoveLoad.Text = "Remove Load";
			this.RemoveLoad.UseVisualStyleBackColor = false;
			this.RemoveLoad.Click += new EventHandler(this.RemoveLoad_Click);
			// 
			// trackBarLevel
			// 
			this.trackBarLevel.BackColor = SystemColors.ControlLightLight;
			this.trackBarLevel.Cursor = Cursors.Hand;
			this.trackBarLevel.LargeChange = 10;
			this.trackBarLevel.Location = new Point(16, 32);
			this.trackBarLevel.Maximum = 100;
			this.trackBarLevel.Name = "trackBarLevel";
			this.trackBarLevel.Orientation = Orientation.Vertical;
			this.trackBarLevel.RightToLeft = RightToLeft.No;
			this.trackBarLevel.Size = new Size(45, 144);
			this.trackBarLevel.SmallChange = 10;
			this.trackBarLevel.TabIndex = 17;
			this.trackBarLevel.TabStop = false;
			this.trackBarLevel.Tag = "";
			this.trackBarLevel.TickFrequency = 10;
			this.trackBarLevel.TickStyle = TickStyle.TopLeft;
			this.trackBarLevel.Scroll += new EventHandler(this.trackBarLevel_Scroll);
			// 
			// numUpDownRamprate
			// 
			this.numUpDownRamprate.BackColor = Color.White;
			this.numUpDownRamprate.Digits = 3;
			this.numUpDownRamprate.Location = new Point(72, 120);
			this.numUpDownRamprate.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numUpDownRamprate.Name = "numUpDownRamprate";
			this.numUpDownRamprate.Size = new Size(72, 20);
			this.numUpDownRamprate.TabIndex = 20;
			this.numUpDownRamprate.ValueChanged += new EventHandler(this.numUpDownRamprate_ValueChanged);
			// 
			// LightLevelControl
			// 
			this.BackColor = Color.White;
			this.Controls.Add(this.panel1);
			this.Name = "LightLevelControl";
			this.Size = new Size(152, 232);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownRamplevel)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownRamprate)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// On No nothing happens; the event is raised only when a handler is attached.
		/// </summary>
		private void RemoveLoad_Click(object sender, System.EventArgs e)
		{
			// confirm deletion
			string sPrompt = "Are you sure you want to remove the " + m_sysitem.Name + " load?";
			string sCaption = "Remove Load";
			MessageBoxButtons theButtons = MessageBoxButtons.YesNo;
			DialogResult result = MessageBox.Show(this, sPrompt, sCaption, theButtons);
			if(result == System.Windows.Forms.DialogResult.Yes)
			{
			// ask Driver to delete load
				if(RemoveLoadEvent != null)
				{
					RemoveLoadEvent(this, m_deviceID);
						
				}
			}
		}

      #region Numeric Up Down Class

      #region CyclicNubericUpDown Class
      /// <summary>
      /// Up-down that wraps around at either end and normalizes typed text when the control
      /// validates.
      /// </summary>
      private class CyclicNumericUpDown : NumericUpDown
		{
			#region Local Member Data
			/// <summary>
			/// Upper limit on how many characters typed text may have; longer input is replaced by
			/// Maximum.
			/// </summary>
			private int NumDigits = 3;
			#endregion
			public int Digits
			{

				get
				{
					return this.NumDigits;
				}
				set
				{
					this.NumDigits = value;
				}
			}
			public CyclicNumericUpDown() : base()
			{
				this.Validating += new CancelEventHandler(this.OnValidating);
			}

			/// <summary>
			/// At Maximum, up wraps to Minimum; for example, 600 seconds steps to 1.
			/// </summary>
			override public void UpButton()
			{
				if(Value == Maximum)
				{
					Value = Minimum;
				}
				else
				{
					base.UpButton();
				}
			}

			/// <summary>
			/// At Minimum, down wraps to Maximum.
			/// </summary>
			override public void DownButton()
			{
				if(Value == Minimum)
				{
					Value = Maximum;
				}
				else
				{
					base.DownButton();
				}
			}
			/// <summary>
			/// Empty text or a leading minus gives Minimum. Text with exactly one point is rounded
			/// and clamped, and text with more than one point gives Minimum. Other text is set to
			/// Maximum when it is too long or parses above Maximum; otherwise the base class parses
			/// it.
			/// </summary>
			private void OnValidating(object sender, CancelEventArgs e)
			{
				if(!this.Text.Equals(""))
				{
					if(this.Text.Substring(0,1) == "-")
					{
						this.Text = Minimum.ToString();
						this.Value = this.Minimum;
						return;
					}
					else if(this.Text.Trim().IndexOf(".") >= 0)
					{
						int iCount = 0;
						IEnumerator iter = this.Text.Trim().ToCharArray().GetEnumerator();
						while(iter.MoveNext())
						{
							if(iter.Current.ToString().Equals("."))
								iCount++;
						}
						if(iCount == 1)
						{
							// Decimal.Round with no mode rounds halves to even, so "12.6" gives 13
							// and "12.5" gives 12.
							decimal dclVal = Decimal.Round(Decimal.Parse(this.Text.Trim()), 0);
							// Checks the length of the rounded value: with Digits 3, "1234.2"
							// rounds to 1234, which has four characters, so the result is Maximum.
							if((dclVal.ToString().Length > this.NumDigits) || (dclVal > this.Maximum))
							{
								this.Text = Maximum.ToString();
								Value = Maximum;
							}
							else if(dclVal < this.Minimum)
							{
								this.Text = this.Minimum.ToString();
								this.Value = this.Minimum;
							}
							else
							{
								this.Text = dclVal.ToString();
								this.Value = dclVal;
							}
						}
						else
						{
							this.Text = this.Minimum.ToString();
							this.Value = this.Minimum;
						}
					}
					else
					{
						int iVal;
						// TryParse runs only when the length is within limits. Non-numeric text of
						// allowed length falls through to ParseEditText.
						if((this.Text.Length > this.NumDigits) || (int.TryParse(this.Text, out iVal) && ((decimal)iVal > this.Maximum)))
						{
							this.Text = this.Maximum.ToString();
							Value = Maximum;
						}
						else
						{
							this.ParseEditText();
						}
					}
				}
				else
				{
					this.Text = this.Minimum.ToString();
					Value = Minimum;
				}
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// Setting the up-down below raises its ValueChanged, which copies the same value back to
		/// the track bar.
		/// </summary>
		private void trackBarLevel_Scroll(object sender, EventArgs e)
		{
			if(this.m_updating)
			{
				return;
			}
			this.ramplevel = trackBarLevel.Value;
			numUpDownRamplevel.Value = this.ramplevel;
			this.m_viewControl.NeedsToSave = true;
		}

		private void comboBoxTimetype_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(this.m_updating)
			{
				return;
			}
			this.TimeType = comboBoxTimetype.SelectedIndex;
			this.setRate();
			this.m_viewControl.NeedsToSave = true;
		}
		/// <summary>
		/// Any index other than 0 to 2 leaves the current limits and digits unchanged.
		/// </summary>
		private void setRate()
		{
			switch(comboBoxTimetype.SelectedIndex)
			{
				case 0:
					numUpDownRamprate.Digits = c_MilliSecondsDigits;
					numUpDownRamprate.Maximum = c_MilliSecondsMax;
					numUpDownRamprate.Minimum = c_MilliSecondsMin;
					break;
				case 1:
					numUpDownRamprate.Digits = c_SecondsDigits;
					numUpDownRamprate.Maximum = c_SecondsMax;
					numUpDownRamprate.Minimum = c_SecondsMin;			
					break;
				case 2:
					numUpDownRamprate.Digits = c_MinutesDigits;
					numUpDownRamprate.Maximum = c_MinutesMax;
					numUpDownRamprate.Minimum = c_MinutesMin;
					break;
			}

		}
		private void numUpDownRamprate_ValueChanged(object sender, EventArgs e)
		{
			if(m_updating)
			{
				return;
			}
			// The up-down shows no decimal places here, so this conversion yields the whole number
			// displayed.
			this.ramprate = System.Convert.ToInt32(numUpDownRamprate.Value);
			this.m_viewControl.NeedsToSave = true;

		}

		private void numUpDownRamplevel_ValueChanged(object sender, EventArgs e)
		{
			if(m_updating)
			{
				return;
			}
			// The track bar's Scroll event fires only on user input, so this assignment does not
			// loop back into trackBarLevel_Scroll.
			this.ramplevel = trackBarLevel.Value = Convert.ToInt32(numUpDownRamplevel.Value);
			this.m_viewControl.NeedsToSave = true;
		}
	}
}
