using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Client;
using Quasario.Common.Driver;

namespace lock_proxy
{
	/// <summary>
	/// ConditionalsControl provides a UI for selecting among the lock 
	/// conditionals: locked, unlocked, fault or battery state.
	/// </summary>
	public class ConditionalsControl : UserControl, ICodeItemControl
	{
		/// <summary>
		/// Clean up resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}
        #region variables

		/// <summary>
		/// A reference to the driver object.
		/// </summary>
		private readonly Driver m_driver;

		// Designer members
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioUnlocked;
		private System.Windows.Forms.RadioButton radioLocked;
		private System.Windows.Forms.RadioButton rb_IsFault;

		/// <summary>
		/// Specifies the type of code item, condition or action, this object represents.
		/// </summary>
		private readonly CodeItemType m_type;

		/// <summary>
		/// For Pro we need to send events telling our containing dialog to
		/// update to a newly chosen condition.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;
		#endregion
        #region methods

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="driver">A reference to the driver object.</param>
		/// <param name="type">Specifies the type of code item,
		/// condition or action, this object represents</param>
		public ConditionalsControl(Driver driver, CodeItemType type)
			: base()
		{
			this.InitializeComponent();

			m_driver = driver;
			m_type = type;
			// This is set after InitializeComponent because radioLocked is created there. Load
			// checks this button and sends it as the starting condition.
			m_DefaultButton = radioLocked;
		}

		/// <summary>
		/// Our specific way of sending the selected item back to our containing
		/// dialog. Note that Romeo expects the text with the preface still in
		/// the form and will strip the preface when repopulating the UI.
		/// </summary>
		/// <param name="conditional">Conditional selected by the user</param>
		/// <param name="text">Text to be used in the Preview pane</param>
		private void Send(DriverConditional conditional, string text)
		{
			// A null conditional, which means no match for the Tag, or having no subscriber means
			// nothing is sent. The dialog's selection is not changed in that case.
			if ((conditional != null) && (CodeItemChanged != null))
				CodeItemChanged(m_type, text, conditional.Data);
		}

		/// <summary>
		/// Helper method to prepend it the appropriate text to the passed in
		/// conditional to be displayed in our preview pane.
		/// </summary>
		/// <param name="conditional">Conditional to preview</param>
		/// <returns>Raw description with appropriate text prepended</returns>
		private string Prepend(DriverConditional conditional)
		{
			// Only Cond_While gives "While "; every other code item type gets "If ". For example,
			// "NAME is locked" becomes "If NAME is locked".
			return (m_type == CodeItemType.Cond_While ? "While " : "If ")
				+ conditional.RawDescription;
		}

		#region Designer Generated Code
        private System.Windows.Forms.RadioButton rb_BatteryNormal;
        private System.Windows.Forms.RadioButton rb_BatteryWarning;
        private System.Windows.Forms.RadioButton rb_BatteryCritical;
        private System.Windows.Forms.RadioButton m_DefaultButton;

        /// <summary>
        /// Initialize the visual components of this control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(
                    typeof(ConditionalsControl));
            this.radioUnlocked = new System.Windows.Forms.RadioButton();
            this.radioLocked = new System.Windows.Forms.RadioButton();
            this.rb_IsFault = new System.Windows.Forms.RadioButton();
            this.rb_BatteryNormal = new System.Windows.Forms.RadioButton();
            this.rb_BatteryWarning = new System.Windows.Forms.RadioButton();
            this.rb_BatteryCritical = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioUnlocked
            // 
            this.radioUnlocked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.radioUnlocked.AutoSize = true;
            this.radioUnlocked.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioUnlocked.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioUnlocked.Image = ((System.Drawing.Image)(resources.GetObject("radioUnlocked.Image")));
            this.radioUnlocked.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioUnlocked.Location = new System.Drawing.Point(48, 48);
            this.radioUnlocked.Name = "radioUnlocked";
            this.radioUnlocked.Size = new System.Drawing.Size(77, 18);
            this.radioUnlocked.TabIndex = 14;
            this.radioUnlocked.Tag = "IS_UNLOCKED";
            this.radioUnlocked.Text = "Unlocked";
            this.radioUnlocked.Click += new System.EventHandler(this.ConditionalButton_click);
            // 
            // radioLocked
            // 
            this.radioLocked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.radioLocked.AutoSize = true;
            this.radioLocked.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioLocked.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioLocked.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioLocked.Location = new System.Drawing.Point(48, 15);
            this.radioLocked.Name = "radioLocked";
            this.radioLocked.Size = new System.Drawing.Size(67, 18);
            this.radioLocked.TabIndex = 13;
            this.radioLocked.Tag = "IS_LOCKED";
            this.radioLocked.Text = "Locked";
            this.radioLocked.Click += new System.EventHandler(this.ConditionalButton_click);
            // 
            // rb_IsFault
            // 
            this.rb_IsFault.AutoSize = true;
            this.rb_IsFault.Location = new System.Drawing.Point(48, 83);
            this.rb_IsFault.Name = "rb_IsFault";
            this.rb_IsFault.Size = new System.Drawing.Size(48, 17);
            this.rb_IsFault.TabIndex = 17;
            this.rb_IsFault.TabStop = true;
            this.rb_IsFault.Tag = "IS_FAULT";
            this.rb_IsFault.Text = "Fault";
            this.rb_IsFault.UseVisualStyleBackColor = true;
            this.rb_IsFault.Click += new System.EventHandler(this.ConditionalButton_click);
            // 
            // rb_BatteryNormal
            // 
            this.rb_BatteryNormal.AutoSize = true;
            this.rb_BatteryNormal.Location = new System.Drawing.Point(48, 115);
            this.rb_BatteryNormal.Name = "rb_BatteryNormal";
            this.rb_BatteryNormal.Size = new System.Drawing.Size(94, 17);
            this.rb_BatteryNormal.TabIndex = 18;
            this.rb_BatteryNormal.TabStop = true;
            this.rb_BatteryNormal.Tag = "IS_BATTERY_NORMAL";
            this.rb_BatteryNormal.Text = "Battery Normal";
            this.rb_BatteryNormal.UseVisualStyleBackColor = true;
            this.rb_BatteryNormal.Click += new System.EventHandler(this.ConditionalButton_click);
            // 
            // rb_BatteryWarning
            // 
            this.rb_BatteryWarning.AutoSize = true;
            this.rb_BatteryWarning.Location = new System.Drawing.Point(48, 147);
            this.rb_BatteryWarning.Name = "rb_BatteryWarning";
            this.rb_BatteryWarning.Size = new System.Drawing.Size(101, 17);
            this.rb_BatteryWarning.TabIndex = 19;
            this.rb_BatteryWarning.TabStop = true;
            this.rb_BatteryWarning.Tag = "IS_BATTERY_WARNING";
            this.rb_BatteryWarning.Text = "Battery Warning";
            this.rb_BatteryWarning.UseVisualStyleBackColor = true;
            this.rb_BatteryWarning.Click += new System.EventHandler(this.ConditionalButton_click);
            // 
            // rb_BatteryCritical
            // 
            this.rb_BatteryCritical.AutoSize = true;
            this.rb_BatteryCritical.Location = new System.Drawing.Point(50, 179);
            this.rb_BatteryCritical.Name = "rb_BatteryCritical";
            this.rb_BatteryCritical.Size = new System.Drawing.Size(92, 17);
            this.rb_BatteryCritical.TabIndex = 20;
            this.rb_BatteryCritical.TabStop = true;
            this.rb_BatteryCritical.Tag = "IS_BATTERY_CRITICAL";
            this.rb_BatteryCritical.Text = "Battery Critical";
            this.rb_BatteryCritical.UseVisualStyleBackColor = true;
            this.rb_BatteryCritical.Click += new System.EventHandler(this.ConditionalButton_click);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rb_BatteryCritical);
            this.Controls.Add(this.rb_BatteryWarning);
            this.Controls.Add(this.rb_BatteryNormal);
            this.Controls.Add(this.rb_IsFault);
            this.Controls.Add(this.radioUnlocked);
            this.Controls.Add(this.radioLocked);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(288, 243);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region event handlers

        /// <summary>
        /// Event handler for the control's load event. Sets up the control's
        /// text for the conditional choices and sets up the default
        /// conditional.
        /// </summary>
        private void ConditionalsControl_Load(object sender, EventArgs e)
        {
            // Index 0 is taken as the locked condition and index 1 as unlocked. Index 3 is never
            // read, so the fault text comes from 2 and the battery texts from 4, 5 and 6.
            string conditionRawDescription =
                m_driver.Conditionals[0].RawDescription;
            // Only the literal "NAME" placeholder is swapped for the driver's name. Any other
            // placeholder text is shown as it is.
            conditionRawDescription =
                conditionRawDescription.Replace("NAME", m_driver.Name);

            string UnlockedConditionalRawDescription =
                m_driver.Conditionals[1].RawDescription;
            UnlockedConditionalRawDescription =
                UnlockedConditionalRawDescription.Replace("NAME", m_driver.Name);

            radioLocked.Text = conditionRawDescription;

            radioUnlocked.Text = UnlockedConditionalRawDescription;

            conditionRawDescription = m_driver.Conditionals[2].RawDescription;
            conditionRawDescription = conditionRawDescription.Replace("NAME", m_driver.Name);
            rb_IsFault.Text = conditionRawDescription;

            // Index 4 is read here, not 3. The list must keep battery normal, warning and critical
            // at 4, 5 and 6.
            conditionRawDescription = m_driver.Conditionals[4].RawDescription;
            conditionRawDescription = conditionRawDescription.Replace("NAME", m_driver.Name);
            rb_BatteryNormal.Text = conditionRawDescription;

            conditionRawDescription = m_driver.Conditionals[5].RawDescription;
            conditionRawDescription = conditionRawDescription.Replace("NAME", m_driver.Name);
            rb_BatteryWarning.Text = conditionRawDescription;

            conditionRawDescription = m_driver.Conditionals[6].RawDescription;
            conditionRawDescription = conditionRawDescription.Replace("NAME", m_driver.Name);
            rb_BatteryCritical.Text = conditionRawDescription;

            // Default to "... is locked".
            
            m_DefaultButton.Checked = true;
            // Setting Checked does not raise Click, so the handler is called directly. This way
            // the dialog receives the default condition without a user click.
            ConditionalButton_click(m_DefaultButton, null);
        }

        /// <summary>
        /// Event handler all radio buttons' click event. Sends the correct
        /// conditional .
        /// </summary>
        private void ConditionalButton_click(object sender, EventArgs e)
        {
            // A sender that is not a RadioButton sends nothing. The Tag string must name an
            // existing conditional in the driver.
            RadioButton button = sender as RadioButton;
            if (button != null)
            {
                // Determine the conditional based on the control's tag, which
                // specifies e.g. "IS_LOCKED", "IS_UNLOCKED" or "IS_FAULT".
                DriverConditional conditional =
                    m_driver.Conditionals[button.Tag.ToString()];

                // Provide the conditional's data to romeo so that it can
                // create the code item, and preview the conditional.
                Send(conditional, Prepend(conditional));
            }
        }
        #endregion
        #endregion

    }
}
