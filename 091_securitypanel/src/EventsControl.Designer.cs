namespace securitypanel {
    using System;
    using System.Windows.Forms;

    using Quasario.Common.Driver;
    using Quasario.Designer.Interfaces;

    public class EventsControl : UserControl, IEventControl
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.PictureBox pictureOff;
        private System.Windows.Forms.PictureBox pictureOn;

        private System.Windows.Forms.RadioButton rb_TroubleStart;

        private readonly Driver m_driver;
        private System.Windows.Forms.RadioButton rb_TroubleClear;

        private System.Windows.Forms.RadioButton m_DefaultButton;

        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl(Driver driver)
        {
            InitializeComponent();

            m_driver = driver;
            this.m_DefaultButton = this.rb_TroubleStart;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureOff = new System.Windows.Forms.PictureBox();
            this.pictureOn = new System.Windows.Forms.PictureBox();
            this.rb_TroubleStart = new System.Windows.Forms.RadioButton();
            this.rb_TroubleClear = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOn)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureOff
            // 
            this.pictureOff.Location = new System.Drawing.Point(0, 0);
            this.pictureOff.Name = "pictureOff";
            this.pictureOff.Size = new System.Drawing.Size(100, 50);
            this.pictureOff.TabIndex = 0;
            this.pictureOff.TabStop = false;
            // 
            // pictureOn
            // 
            this.pictureOn.Location = new System.Drawing.Point(0, 0);
            this.pictureOn.Name = "pictureOn";
            this.pictureOn.Size = new System.Drawing.Size(100, 50);
            this.pictureOn.TabIndex = 0;
            this.pictureOn.TabStop = false;
            // 
            // rb_TroubleStart
            // 
            this.rb_TroubleStart.AutoSize = true;
            this.rb_TroubleStart.Location = new System.Drawing.Point(17, 17);
            this.rb_TroubleStart.Name = "rb_TroubleStart";
            this.rb_TroubleStart.Size = new System.Drawing.Size(86, 17);
            this.rb_TroubleStart.TabIndex = 0;
            this.rb_TroubleStart.TabStop = true;
            this.rb_TroubleStart.Tag = "TROUBLE_START";
            this.rb_TroubleStart.Text = "Trouble Start";
            this.rb_TroubleStart.UseVisualStyleBackColor = true;
            this.rb_TroubleStart.Click += new System.EventHandler(this.EventRadio_click);
            // 
            // rb_TroubleClear
            // 
            this.rb_TroubleClear.AutoSize = true;
            this.rb_TroubleClear.Location = new System.Drawing.Point(17, 40);
            this.rb_TroubleClear.Name = "rb_TroubleClear";
            this.rb_TroubleClear.Size = new System.Drawing.Size(88, 17);
            this.rb_TroubleClear.TabIndex = 1;
            this.rb_TroubleClear.TabStop = true;
            this.rb_TroubleClear.Tag = "TROUBLE_CLEAR";
            this.rb_TroubleClear.Text = "Trouble Clear";
            this.rb_TroubleClear.UseVisualStyleBackColor = true;
            this.rb_TroubleClear.Click += new System.EventHandler(this.EventRadio_click);
            // 
            // EventsControl
            // 
            this.Controls.Add(this.rb_TroubleClear);
            this.Controls.Add(this.rb_TroubleStart);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(223, 126);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void EventsControl_Load(object sender, EventArgs e)
        {
            m_DefaultButton.Checked = true;
            this.EventRadio_click(m_DefaultButton, null);
        }

        private void Send(DriverEvent Event)
        {
            if (this.EventItemChanged != null)
            {
                this.EventItemChanged(Event.ID, Event.RawDescription);
            }
        }

        private void EventRadio_click(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb != null)
            {
                var evt = (Event)Enum.Parse(typeof(Event), rb.Tag.ToString());
                Send(this.m_driver.Events[(int)evt]);
            }
        }
    }
}
