/*
 * A WinForms user control edits one thermostat stage's delta, minimum run time and maximum run
 * time. AttachStage must be called first to bind a Driver and a TStatStage. It sets up the
 * spinners from the stage and loads its values, then clears IsDirty, because loading fires the
 * ValueChanged handlers that write back into the stage. After that, each spinner edit updates the
 * stage at once, and leaving the control sends the stage to the driver.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace thermostat_gen
{
	public class TStatStageControl : UserControl
	{
		public TStatStageControl()
		{
			InitializeComponent();
		}

		public void AttachStage(Driver InDriver, TStatStage TargStageInfo)
		{
			m_driver = InDriver;
			m_MyStageInfo = TargStageInfo;
			lb_StageName.Text = m_MyStageInfo.Name;
			// Maximum is set before UpdateAllFields assigns Value, because NumericUpDown throws on
			// an out-of-range Value, so a stored Delta above the designer default of 12 would fail
			// otherwise.
			nu_Delta.Maximum = m_MyStageInfo.DeltaMax;
			nu_Delta.Increment = m_MyStageInfo.DeltaIncrement;
			lb_UnitsAbbr.Text = m_MyStageInfo.UnitsAbbr;
			lb_MinRunTime.Visible = m_MyStageInfo.ShowMinMax;
			lb_MinimumMinutes.Visible = m_MyStageInfo.ShowMinMax;
			nu_MinRunTime.Visible = m_MyStageInfo.ShowMinMax;
			lb_MaximumRunTime.Visible = m_MyStageInfo.ShowMinMax;
			lb_MaximumMinutes.Visible = m_MyStageInfo.ShowMinMax;
			nu_MaxRunTime.Visible = m_MyStageInfo.ShowMinMax;
			UpdateAllFields();
			m_MyStageInfo.IsDirty = false;
		}

		public void UpdateAllFields()
		{
			nu_Delta.Value = m_MyStageInfo.Delta;
			// Both run-time spinners accept only 1 to 255, so a stored value outside that range
			// throws here.
			nu_MinRunTime.Value = m_MyStageInfo.MinimumRunTime;
			nu_MaxRunTime.Value = m_MyStageInfo.MaximumRunTime;
		}

		private void nu_Delta_ValueChanged(object sender, EventArgs e)
		{
			m_MyStageInfo.Delta = nu_Delta.Value;
		}

		private void nu_MinRunTime_ValueChanged(object sender, EventArgs e)
		{
			m_MyStageInfo.MinimumRunTime = (int)nu_MinRunTime.Value;
		}

		private void nu_MaxRunTime_ValueChanged(object sender, EventArgs e)
		{
			m_MyStageInfo.MaximumRunTime = (int)nu_MaxRunTime.Value;
		}

		private void TStatStageControl_Leave(object sender, EventArgs e)
		{
			// The driver gets changes only when focus leaves the whole control, not on each
			// spinner change.
			m_driver.SendStageInfoToDriver(m_MyStageInfo);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lb_StageName = new Label();
			nu_Delta = new NumericUpDown();
			lb_Delta = new Label();
			lb_UnitsAbbr = new Label();
			nu_MinRunTime = new NumericUpDown();
			lb_MinRunTime = new Label();
			nu_MaxRunTime = new NumericUpDown();
			lb_MaximumRunTime = new Label();
			lb_MinimumMinutes = new Label();
			lb_MaximumMinutes = new Label();
			nu_Delta.BeginInit();
			nu_MinRunTime.BeginInit();
			nu_MaxRunTime.BeginInit();
			SuspendLayout();
			lb_StageName.AutoSize = true;
			lb_StageName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lb_StageName.Location = new System.Drawing.Point(4, 4);
			lb_StageName.Name = "lb_StageName";
			lb_StageName.Size = new System.Drawing.Size(72, 13);
			lb_StageName.TabIndex = 0;
			lb_StageName.Text = "stage name";
			nu_Delta.DecimalPlaces = 1;
			nu_Delta.Increment = new decimal(new int[]
			{
				2,
				0,
				0,
				65536
			});
			nu_Delta.Location = new System.Drawing.Point(6, 37);
			nu_Delta.Maximum = new decimal(new int[]
			{
				12,
				0,
				0,
				0
			});
			nu_Delta.Name = "nu_Delta";
			nu_Delta.Size = new System.Drawing.Size(52, 20);
			nu_Delta.TabIndex = 1;
			nu_Delta.ValueChanged += nu_Delta_ValueChanged;
			lb_Delta.AutoSize = true;
			lb_Delta.Location = new System.Drawing.Point(2, 20);
			lb_Delta.Name = "lb_Delta";
			lb_Delta.Size = new System.Drawing.Size(79, 13);
			lb_Delta.TabIndex = 2;
			lb_Delta.Text = "Delta (degrees)";
			lb_UnitsAbbr.AutoSize = true;
			lb_UnitsAbbr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lb_UnitsAbbr.Location = new System.Drawing.Point(61, 40);
			lb_UnitsAbbr.Name = "lb_UnitsAbbr";
			lb_UnitsAbbr.Size = new System.Drawing.Size(14, 13);
			lb_UnitsAbbr.TabIndex = 3;
			lb_UnitsAbbr.Text = "F";
			nu_MinRunTime.Location = new System.Drawing.Point(54, 76);
			nu_MinRunTime.Maximum = new decimal(new int[]
			{
				255,
				0,
				0,
				0
			});
			nu_MinRunTime.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			nu_MinRunTime.Name = "nu_MinRunTime";
			nu_MinRunTime.Size = new System.Drawing.Size(52, 20);
			nu_MinRunTime.TabIndex = 4;
			nu_MinRunTime.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			nu_MinRunTime.ValueChanged += nu_MinRunTime_ValueChanged;
			lb_MinRunTime.AutoSize = true;
			lb_MinRunTime.Location = new System.Drawing.Point(2, 59);
			lb_MinRunTime.Name = "lb_MinRunTime";
			lb_MinRunTime.Size = new System.Drawing.Size(97, 13);
			lb_MinRunTime.TabIndex = 5;
			lb_MinRunTime.Text = "Minimum Run Time";
			nu_MaxRunTime.Location = new System.Drawing.Point(54, 115);
			nu_MaxRunTime.Maximum = new decimal(new int[]
			{
				255,
				0,
				0,
				0
			});
			nu_MaxRunTime.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			nu_MaxRunTime.Name = "nu_MaxRunTime";
			nu_MaxRunTime.Size = new System.Drawing.Size(52, 20);
			nu_MaxRunTime.TabIndex = 6;
			nu_MaxRunTime.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			nu_MaxRunTime.ValueChanged += nu_MaxRunTime_ValueChanged;
			lb_MaximumRunTime.AutoSize = true;
			lb_MaximumRunTime.Location = new System.Drawing.Point(1, 98);
			lb_MaximumRunTime.Name = "lb_MaximumRunTime";
			lb_MaximumRunTime.Size = new System.Drawing.Size(100, 13);
			lb_MaximumRunTime.TabIndex = 7;
			lb_MaximumRunTime.Text = "Maximum Run Time";
			lb_MinimumMinutes.AutoSize = true;
			lb_MinimumMinutes.Location = new System.Drawing.Point(2, 78);
			lb_MinimumMinutes.Name = "lb_MinimumMinutes";
			lb_MinimumMinutes.Size = new System.Drawing.Size(50, 13);
			lb_MinimumMinutes.TabIndex = 8;
			lb_MinimumMinutes.Text = "(Minutes)";
			lb_MaximumMinutes.AutoSize = true;
			lb_MaximumMinutes.Location = new System.Drawing.Point(2, 117);
			lb_MaximumMinutes.Name = "lb_MaximumMinutes";
			lb_MaximumMinutes.Size = new System.Drawing.Size(50, 13);
			lb_MaximumMinutes.TabIndex = 9;
			lb_MaximumMinutes.Text = "(Minutes)";
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BorderStyle = BorderStyle.FixedSingle;
			Controls.Add(lb_MaximumMinutes);
			Controls.Add(lb_MinimumMinutes);
			Controls.Add(lb_MaximumRunTime);
			Controls.Add(nu_MaxRunTime);
			Controls.Add(lb_MinRunTime);
			Controls.Add(nu_MinRunTime);
			Controls.Add(lb_UnitsAbbr);
			Controls.Add(lb_Delta);
			Controls.Add(nu_Delta);
			Controls.Add(lb_StageName);
			Name = "TStatStageControl";
			Size = new System.Drawing.Size(110, 146);
			Leave += TStatStageControl_Leave;
			nu_Delta.EndInit();
			nu_MinRunTime.EndInit();
			nu_MaxRunTime.EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private TStatStage m_MyStageInfo;

		private Driver m_driver;

		private IContainer components;

		private Label lb_StageName;

		private NumericUpDown nu_Delta;

		private Label lb_Delta;

		private Label lb_UnitsAbbr;

		private NumericUpDown nu_MinRunTime;

		private Label lb_MinRunTime;

		private NumericUpDown nu_MaxRunTime;

		private Label lb_MaximumRunTime;

		private Label lb_MinimumMinutes;

		private Label lb_MaximumMinutes;
	}
}
