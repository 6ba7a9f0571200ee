/*
 * Lets the user pick a device condition (open, closed or state verified) and reports each pick
 * through CodeItemChanged. Each button's Tag names the driver conditional to look up. The event
 * carries the item type, a description prefixed with "If " or "While ", and the conditional's
 * data. On Load the open and closed labels are filled in, Open is checked, and the click handler
 * runs once so listeners receive the initial choice.
 */
namespace talvonor
{
    using Quasario.Common;
    using Quasario.Common.Driver;
    using Quasario.Designer.Interfaces;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ConditionalsControl: UserControl, ICodeItemControl
    {
        private Container components;
        private readonly Driver m_driver;
        private RadioButton radioClosed;
        private RadioButton radioOpen;
        private PictureBox pictureOpen;
        private PictureBox pictureClosed;
        private RadioButton rb_IsVerified;

        private readonly CodeItemType m_type;
        private RadioButton m_DefaultButton;
        public event CodeItemChangedEventHandler CodeItemChanged;
        public ConditionalsControl(Driver driver, CodeItemType type)
        {
            InitializeComponent();
            m_driver = driver;
            m_type = type;

            // Open is the button the Load handler checks and reports first.
            m_DefaultButton = radioOpen;

            pictureOpen.Image = m_driver.States[(int)State.OPEN].LargeImage;
            pictureClosed.Image = m_driver.States[(int)State.CLOSED].LargeImage;

        }

        /// <summary>
        /// Does nothing when the lookup found no conditional or no handler is attached.
        /// </summary>
        private void Send(DriverConditional conditional, string text)
        {
            if(conditional != null && CodeItemChanged != null)
            {
                CodeItemChanged(m_type, text, conditional.Data);
            }
        }

        /// <summary>
        /// Only WHILE gives "While "; every other type gives "If ". The raw description is used, so
        /// a "NAME" placeholder stays in the sent text although the labels replace it.
        /// </summary>
        private string Prepend(DriverConditional conditional)
        {
            return(m_type == CodeItemType.WHILE ? "While " : "If ") + conditional.RawDescription;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null){
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalsControl));
            this.pictureOpen = new System.Windows.Forms.PictureBox();
            this.pictureClosed = new System.Windows.Forms.PictureBox();
            this.radioClosed = new System.Windows.Forms.RadioButton();
            this.radioOpen = new System.Windows.Forms.RadioButton();
            this.rb_IsVerified = new RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureClosed)).BeginInit();
            this.SuspendLayout();
            // pictureOpen
            this.pictureOpen.Image = ((System.Drawing.Image)(resources.GetObject("pictureOpen.Image")));
            this.pictureOpen.Location = new System.Drawing.Point(8, 8);
            this.pictureOpen.Name = "pictureOpen";
            this.pictureOpen.Size = new System.Drawing.Size(32, 32);
            this.pictureOpen.TabIndex = 16;
            this.pictureOpen.TabStop = false;
            // pictureClosed
            this.pictureClosed.Image = ((System.Drawing.Image)(resources.GetObject("pictureClosed.Image")));
            this.pictureClosed.Location = new System.Drawing.Point(8, 48);
            this.pictureClosed.Name = "pictureClosed";
            this.pictureClosed.Size = new System.Drawing.Size(32, 32);
            this.pictureClosed.TabIndex = 15;
            this.pictureClosed.TabStop = false;
            // radioClosed
            this.radioClosed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.radioClosed.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioClosed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioClosed.Image = ((System.Drawing.Image)(resources.GetObject("radioClosed.Image")));
            this.radioClosed.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioClosed.Location = new System.Drawing.Point(48, 56);
            this.radioClosed.Name = "radioClosed";
            this.radioClosed.Size = new System.Drawing.Size(224, 24);
            this.radioClosed.TabIndex = 14;
            this.radioClosed.Tag = "IS_CLOSED";
            this.radioClosed.Text = "Closed";
            this.radioClosed.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioClosed.Click += new System.EventHandler(this.ConditionalButton_click);
            // radioOpen
            this.radioOpen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.radioOpen.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOpen.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioOpen.Location = new System.Drawing.Point(48, 15);
            this.radioOpen.Name = "radioOpen";
            this.radioOpen.Size = new System.Drawing.Size(224, 32);
            this.radioOpen.TabIndex = 13;
            this.radioOpen.Tag = "IS_OPEN";
            this.radioOpen.Text = "Open";
            this.radioOpen.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioOpen.Click += new System.EventHandler(this.ConditionalButton_click);
            // rb_IsVerified
            this.rb_IsVerified.AutoSize = true;
            this.rb_IsVerified.Location = new System.Drawing.Point(48, 89);
            this.rb_IsVerified.Name = "rb_IsVerified";
            this.rb_IsVerified.Size = new System.Drawing.Size(96, 17);
            this.rb_IsVerified.TabIndex = 17;
            this.rb_IsVerified.TabStop = true;
            this.rb_IsVerified.Tag = "IS_VERIFIED";
            this.rb_IsVerified.Text = "State is Verfied";
            this.rb_IsVerified.UseVisualStyleBackColor = true;
            this.rb_IsVerified.Click += new System.EventHandler(this.ConditionalButton_click);
            // ConditionalsControl
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rb_IsVerified);
            this.Controls.Add(this.pictureOpen);
            this.Controls.Add(this.pictureClosed);
            this.Controls.Add(this.radioClosed);
            this.Controls.Add(this.radioOpen);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(288, 160);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureClosed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ConditionalsControl_Load(object sender, EventArgs e)
        {
            string description = m_driver.Conditionals[(int)Conditional.IS_OPEN].RawDescription;
            // Replaces every case-sensitive "NAME" with the driver's name; rb_IsVerified keeps its
            // designer text.
            description = description.Replace("NAME", m_driver.Name);
            radioOpen.Text = description;
            description = m_driver.Conditionals[(int)Conditional.IS_CLOSED].RawDescription;
            description = description.Replace("NAME", m_driver.Name);
            radioClosed.Text = description;
            // Setting Checked in code does not raise Click, so the handler is called directly to
            // send the default.
            m_DefaultButton.Checked = true;
            ConditionalButton_click(m_DefaultButton, null);
        }


        private void ConditionalButton_click(object sender, EventArgs e)
        {
            var button = sender as RadioButton;
            if(button != null)
            {
                // Looks up the conditional by the button's Tag string, so each button wired here
                // must have a non-null Tag.
                DriverConditional conditional = m_driver.Conditionals[button.Tag.ToString()];
                Send(conditional, Prepend(conditional));
            }
        }

    }
}
