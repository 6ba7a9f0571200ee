/*
 * Designer panel where the user picks one of two device commands, setting the backlight level or
 * showing a popup message, and reports that choice to the host through CodeItemChanged. Each radio
 * button or input change rebuilds a DriverCommand and raises the event with the command's Data and
 * a readable description. Editing a field first checks the radio button it belongs to. The message
 * box is a combo box filled on load with string variables, so a popup can carry either literal
 * text or a reference to a variable. The driver passed to the constructor supplies the device name
 * used in the descriptions.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Common;
using Quasario.Client;

namespace quasario_10button_keypad
{
    public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        #region windows stuff
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Device whose Name appears in every generated description. Only the Driver constructor
		/// assigns it.
		/// </summary>
		private readonly Driver m_driver;
		private NumericUpDown numericUpDown_BacklightLevel;
        /// <summary>
        /// This is a combo box rather than a text box, so its text can be typed freely or chosen
        /// from the string variables added on load.
        /// </summary>
        private ComboBox textBoxMessage;
        private TextBox textBoxSeconds;
        private Label labelSeconds;
        private Label label2;
        private RadioButton radioPopup;
        private Label labelClearAfter;
        private RadioButton radioButtonSetBacklight;

        public event Quasario.Designer.Interfaces.CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl()
        {
            InitializeComponent();
        }

        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }


        private void CommandsControl_Load(object sender, System.EventArgs e){

            // Each Variable object is added as an item in its own right. SelectedItem therefore
            // returns the Variable itself, and the list shows its ToString text.
            ArrayList variables = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.STRING,true);
            if(variables.Count > 0) 
            {
                foreach(Variable var in variables)
                { 
                    textBoxMessage.Items.Add(var);
                }
            }
            
        }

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
        #endregion

        private void InitializeComponent()
        {
            this.numericUpDown_BacklightLevel = new System.Windows.Forms.NumericUpDown();
            this.radioButtonSetBacklight = new System.Windows.Forms.RadioButton();
            this.textBoxMessage = new System.Windows.Forms.ComboBox();
            this.textBoxSeconds = new System.Windows.Forms.TextBox();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.radioPopup = new System.Windows.Forms.RadioButton();
            this.labelClearAfter = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BacklightLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDown_BacklightLevel
            // 
            this.numericUpDown_BacklightLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown_BacklightLevel.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_BacklightLevel.Location = new System.Drawing.Point(200, 18);
            this.numericUpDown_BacklightLevel.Name = "numericUpDown_BacklightLevel";
            this.numericUpDown_BacklightLevel.Size = new System.Drawing.Size(72, 20);
            this.numericUpDown_BacklightLevel.TabIndex = 2;
            this.numericUpDown_BacklightLevel.ValueChanged += new System.EventHandler(this.numericUpDown_BacklightLevel_ValueChanged);
            // 
            // radioButtonSetBacklight
            // 
            this.radioButtonSetBacklight.BackColor = System.Drawing.Color.White;
            this.radioButtonSetBacklight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonSetBacklight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSetBacklight.Location = new System.Drawing.Point(27, 15);
            this.radioButtonSetBacklight.Name = "radioButtonSetBacklight";
            this.radioButtonSetBacklight.Size = new System.Drawing.Size(152, 24);
            this.radioButtonSetBacklight.TabIndex = 1;
            this.radioButtonSetBacklight.Text = "Set Backlight Level to:";
            this.radioButtonSetBacklight.UseVisualStyleBackColor = false;
            this.radioButtonSetBacklight.CheckedChanged += new System.EventHandler(this.radioButtonSetBacklight_CheckedChanged);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.Location = new System.Drawing.Point(73, 78);
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.Size = new System.Drawing.Size(229, 20);
            this.textBoxMessage.TabIndex = 23;
            this.textBoxMessage.TextChanged += new System.EventHandler(this.textBoxMessage_TextChanged);
            // 
            // textBoxSeconds
            // 
            this.textBoxSeconds.Location = new System.Drawing.Point(95, 107);
            this.textBoxSeconds.Name = "textBoxSeconds";
            this.textBoxSeconds.Size = new System.Drawing.Size(64, 20);
            this.textBoxSeconds.TabIndex = 22;
            this.textBoxSeconds.Text = "10";
            this.textBoxSeconds.TextChanged += new System.EventHandler(this.textBoxSeconds_TextChanged);
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Location = new System.Drawing.Point(177, 111);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(77, 13);
            this.labelSeconds.TabIndex = 21;
            this.labelSeconds.Text = "seconds (< 90)";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(24, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 16);
            this.label2.TabIndex = 19;
            this.label2.Text = "Text:";
            // 
            // radioPopup
            // 
            this.radioPopup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioPopup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPopup.Location = new System.Drawing.Point(27, 44);
            this.radioPopup.Name = "radioPopup";
            this.radioPopup.Size = new System.Drawing.Size(180, 24);
            this.radioPopup.TabIndex = 1;
            this.radioPopup.Text = "Show Popup";
            this.radioPopup.CheckedChanged += new System.EventHandler(this.radioPopup_CheckedChanged);
            // 
            // labelClearAfter
            // 
            this.labelClearAfter.AutoSize = true;
            this.labelClearAfter.Location = new System.Drawing.Point(24, 111);
            this.labelClearAfter.Name = "labelClearAfter";
            this.labelClearAfter.Size = new System.Drawing.Size(59, 13);
            this.labelClearAfter.TabIndex = 24;
            this.labelClearAfter.Text = "Clear After ";
            // 
            // CommandsControl
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelClearAfter);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.radioButtonSetBacklight);
            this.Controls.Add(this.textBoxSeconds);
            this.Controls.Add(this.numericUpDown_BacklightLevel);
            this.Controls.Add(this.labelSeconds);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.radioPopup);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(320, 149);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BacklightLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void radioButtonSetBacklight_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonSetBacklight.Checked)
                SetBacklight();
        }

        private void numericUpDown_BacklightLevel_ValueChanged(object sender, System.EventArgs e)
        {
            // Checking the radio button raises its CheckedChanged, which already calls
            // SetBacklight. The else branch keeps one value change from sending the command twice.
            if (!radioButtonSetBacklight.Checked)
                radioButtonSetBacklight.Checked = true;
            else
                SetBacklight();
        }
        private void SetBacklight()
        {
            // For a value of 40 this gives "Set the Backlight level on the <driver name> to 40
            // percent". The level is also passed as a STRING parameter, not as a number.
            string itemText = string.Format("Set the Backlight level on the {0} to {1} percent", m_driver.Name,numericUpDown_BacklightLevel.Value.ToString());
            DriverCommand command = new DriverCommand(DriverCommandTypes.ACTION, "SET_BACKLIGHT_LEVEL", itemText);
            command.AddStaticParameter("LEVEL", "STRING", numericUpDown_BacklightLevel.Value.ToString());
            InformCodeItem( command, itemText);

        }
        /// <summary>
        /// Raises the item as an ACTION with the command's serialized Data. Nothing is raised when
        /// no handler is attached.
        /// </summary>
        private void InformCodeItem(DriverCommand command, string text)
        {
            if (this.CodeItemChanged != null)
            {
                this.CodeItemChanged(CodeItemType.ACTION, text, command.Data);
            }
        }
        
        private void SetPopupInfo()
        {
            // Empty or unparsable text leaves seconds at 0, which suppresses the event at the end
            // of the method. "15" gives 15 and "abc" gives 0.
            int seconds = 0;
            if( textBoxSeconds.Text != "" )
            {
                try{
                    seconds = Int32.Parse(textBoxSeconds.Text);
                }catch{};
            }
            string itemText = string.Format("Set the Popup on the {0} to '{1}' (clear in {2} seconds)",
                m_driver.Name, textBoxMessage.Text,seconds );
            DriverCommand command;
            // The text counts as a variable reference only while it still equals the selected
            // item's text. Typing over a selection falls through to the literal-text branch.
            if (textBoxMessage.SelectedItem != null && textBoxMessage.Text == textBoxMessage.SelectedItem.ToString()){
                itemText = string.Format("Set the Popup Message on the {0} to the value from {1} (clear in {2} seconds)",
                                                    m_driver.Name,textBoxMessage.Text,seconds );
                Variable var = textBoxMessage.SelectedItem as Variable;
                command = new DriverCommand( DriverCommandTypes.NOTIFICATION, "NOTIFY", itemText);
                // The parameter refers to the variable by its device ID and variable ID rather
                // than carrying the message text.
                command.AddVarParameter("TEXT", "STRING", var.DeviceID.ToString(), var.VariableID.ToString());
            }else{
                command = new DriverCommand( DriverCommandTypes.NOTIFICATION, "NOTIFY", itemText);
                command.AddStaticParameter("TEXT", "STRING", textBoxMessage.Text);
            }
            
            // Only a positive clear time reports the command. With "0", an empty box or
            // non-numeric text, no event is raised.
            if( seconds > 0 )
            {
                command.AddStaticParameter("TIME", seconds);
                InformCodeItem( command, itemText);
            }
        }

        private void radioPopup_CheckedChanged(object sender, System.EventArgs e)
        {
            if( radioPopup.Checked )
                SetPopupInfo();
        }

        private void textBoxMessage_TextChanged(object sender, System.EventArgs e)
        {
            // Checking the radio button already runs SetPopupInfo through
            // radioPopup_CheckedChanged, and the unconditional call below then runs it again.
            if( !radioPopup.Checked )
                radioPopup.Checked = true;
            SetPopupInfo();
        }

        private void textBoxSeconds_TextChanged(object sender, System.EventArgs e)
        {
            if( !radioPopup.Checked )
                radioPopup.Checked = true;
            SetPopupInfo();
        }

    }
}
