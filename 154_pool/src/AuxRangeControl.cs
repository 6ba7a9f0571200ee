// One auxiliary control of the RANGE kind on the Auxiliary Controls tab, its name and a track bar
// holding its level.
using System;
using System.Windows.Forms;

namespace pool
{
    /// <summary>
    /// Auxiliary range: moving the track bar raises RangeValueChanged; setting RangeValue from a
    /// driver report does not.
    /// </summary>
    public class AuxRangeControl : UserControl
    {
        private Label label1;
        private Label valueLabel;
        private TrackBar trackBar1;

        public string RangeID { get; set; }

        public string RangeName
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public int RangeValue
        {
            get { return trackBar1.Value; }
            // A reported level outside the bar's range is shown at the nearest end.
            set { trackBar1.Value = Math.Max(trackBar1.Minimum, Math.Min(trackBar1.Maximum, value)); }
        }

        public event EventHandler RangeValueChanged
        {
            // Handlers attach to the inner TrackBar, so sender is the TrackBar, whose Parent is
            // this control. Only the user's moves scroll the bar.
            add { this.trackBar1.Scroll += value; }
            remove { this.trackBar1.Scroll -= value; }
        }

        public AuxRangeControl()
        {
            InitializeComponent();
            ShowValue(this, EventArgs.Empty);
        }

        private void ShowValue(object sender, EventArgs e)
        {
            valueLabel.Text = trackBar1.Value.ToString();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.valueLabel = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 23);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // valueLabel
            // 
            this.valueLabel.Location = new System.Drawing.Point(196, 12);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(36, 23);
            this.valueLabel.TabIndex = 1;
            this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(240, 6);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(110, 45);
            this.trackBar1.TabIndex = 2;
            this.trackBar1.TickFrequency = 10;
            this.trackBar1.ValueChanged += new System.EventHandler(this.ShowValue);
            // 
            // AuxRangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.valueLabel);
            this.Controls.Add(this.label1);
            this.Name = "AuxRangeControl";
            this.Size = new System.Drawing.Size(360, 52);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
