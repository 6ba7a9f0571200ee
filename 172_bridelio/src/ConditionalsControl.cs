/*
 * Offers a pick list of contact conditions for the designer's If and While code items. The Driver
 * supplies the state images and the conditional entries. On load, the Open and Closed labels are
 * filled from the driver's descriptions, the Open button is checked, and that selection is
 * reported at once. Each click looks up a conditional by the button's Tag and raises
 * CodeItemChanged with a text prefixed by If or While.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bridelio
{
	/// <summary>
	/// Summary description for ConditionalsControl.
	/// </summary>
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		public event Quasario.Designer.Interfaces.CodeItemChangedEventHandler CodeItemChanged;
		private System.ComponentModel.Container components = null;

		private readonly Driver m_driver;
		private System.Windows.Forms.RadioButton radioClosed;
		private System.Windows.Forms.RadioButton radioOpen;
		private System.Windows.Forms.PictureBox pictureOpen;
		private System.Windows.Forms.PictureBox pictureClosed;
		private System.Windows.Forms.RadioButton rb_IsVerified;
		
		private readonly CodeItemType m_type;
        private RadioButton m_DefaultButton;


		public ConditionalsControl()
		{
			InitializeComponent();

			m_driver = null;
			m_type = CodeItemType.Conditional;
		}

		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			InitializeComponent();
			m_driver = driver;
			m_type = type;

            // Default to OPEN for IF conditionals
            m_DefaultButton = radioOpen;

            // Load images
            pictureOpen.Image   = m_driver.States[(int)ContactState.OPENED].LargeImage;
            pictureClosed.Image = m_driver.States[(int)ContactState.CLOSED].LargeImage;
		}

		private void Send(DriverConditional conditional, string text)
		{
			// Nothing is sent when the lookup found no conditional or when nobody has subscribed.
			if(conditional != null && CodeItemChanged != null)
			{
				CodeItemChanged(m_type, text, conditional.Data);
			}
		}

		private string Prepend(DriverConditional conditional)
		{
			string result;
			// The prefix comes from m_type, which Driver sets to Conditional or WhileCondition.
			// RawDescription is used as stored, so IS_OPEN in a loop gives "While NAME is open"
			// with NAME not replaced.
			result = (m_type == CodeItemType.WhileCondition ? "While " : "If ") + conditional.RawDescription;
			return result;
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalsControl));
            this.pictureOpen = new System.Windows.Forms.PictureBox();
            this.pictureClosed = new System.Windows.Forms.PictureBox();
            this.radioClosed = new System.Windows.Forms.RadioButton();
            this.radioOpen = new System.Windows.Forms.RadioButton();
            this.rb_IsVerified = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureClosed)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureOpen
            // 
            this.pictureOpen.Image = ((System.Drawing.Image)(resources.GetObject("pictureOpen.Image")));
            this.pictureOpen.Location = new System.Drawing.Point(8, 8);
            this.pictureOpen.Name = "pictureOpen";
            this.pictureOpen.Size = new System.Drawing.Size(32, 32);
            this.pictureOpen.TabIndex = 16;
            this.pictureOpen.TabStop = false;
            // 
            // pictureClosed
            // 
            this.pictureClosed.Image = ((System.Drawing.Image)(resources.GetObject("pictureClosed.Image")));
            this.pictureClosed.Location = new System.Drawing.Point(8, 48);
            this.pictureClosed.Name = "pictureClosed";
            this.pictureClosed.Size = new System.Drawing.Size(32, 32);
            this.pictureClosed.TabIndex = 15;
            this.pictureClosed.TabStop = false;
            // 
            // radioClosed
            // 
            this.radioClosed.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioClosed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioClosed.Image = ((System.Drawing.Image)(resources.GetObject("radioClosed.Image")));
            this.radioClosed.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioClosed.Location = new System.Drawing.Point(48, 48);
            this.radioClosed.Name = "radioClosed";
            this.radioClosed.Size = new System.Drawing.Size(224, 32);
            this.radioClosed.TabIndex = 14;
            this.radioClosed.Tag = "IS_CLOSED";
            this.radioClosed.Text = "Closed";
            this.radioClosed.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioClosed.Click += new System.EventHandler(this.ConditionalButton_click);
            // 
            // radioOpen
            // 
            this.radioOpen.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOpen.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioOpen.Location = new System.Drawing.Point(48, 8);
            this.radioOpen.Name = "radioOpen";
            this.radioOpen.Size = new System.Drawing.Size(224, 32);
            this.radioOpen.TabIndex = 13;
            this.radioOpen.Tag = "IS_OPEN";
            this.radioOpen.Text = "Open";
            this.radioOpen.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioOpen.Click += new System.EventHandler(this.ConditionalButton_click);
            // 
            // rb_IsVerified
            // 
            this.rb_IsVerified.AutoSize = true;
            this.rb_IsVerified.Location = new System.Drawing.Point(48, 86);
            this.rb_IsVerified.Name = "rb_IsVerified";
            this.rb_IsVerified.Size = new System.Drawing.Size(99, 17);
            this.rb_IsVerified.TabIndex = 18;
            this.rb_IsVerified.TabStop = true;
            this.rb_IsVerified.Tag = "IS_VERIFIED";
            this.rb_IsVerified.Text = "State Is Verified";
            this.rb_IsVerified.UseVisualStyleBackColor = true;
            this.rb_IsVerified.Click += new System.EventHandler(this.ConditionalButton_click);
            // 
            // ConditionalsControl
            // 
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
			string text = m_driver.Conditionals[(int) Conditional.IS_OPEN].RawDescription;
			text = text.Replace("NAME", m_driver.Name);
			radioOpen.Text = text;
			
			text = m_driver.Conditionals[(int) Conditional.IS_CLOSED].RawDescription;
			text = text.Replace("NAME", m_driver.Name);

            radioClosed.Text = text;

            // Select the "OPEN" button by default
            m_DefaultButton.Checked = true;
            // Setting Checked in code raises no Click, so the handler is called directly to send
            // the default selection.
            ConditionalButton_click(m_DefaultButton, null);
		}

		private void ConditionalButton_click(object sender, EventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			if(rb != null)
			{
				// The Tag values IS_OPEN, IS_CLOSED and IS_VERIFIED match the keys Driver
				// registers from Conditional enum names. This string lookup is how the IS_VERIFIED
				// button finds its entry.
				DriverConditional conditional = m_driver.Conditionals[rb.Tag.ToString()];
				Send(conditional, Prepend(conditional));
			}
		}
	}
}
