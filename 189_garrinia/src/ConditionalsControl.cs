/*
 * A WinForms control for building an "If" or "While" condition about one device button's LED:
 * whether it is on or off, or whether its color equals or differs from a chosen target color. The
 * constructor maps picture boxes to button indexes from the driver's button count, and Load shows
 * the matching panel, paints each indicator, selects button 0, picks an initial radio choice and
 * subscribes to the driver's UpdateDisplay. Button clicks change CurrentButtonSelection and radio
 * clicks change m_CurrentRadioChoice. Both then run RadioButton_click, which builds a
 * DriverConditional, raises CodeItemChanged and repaints the selected button's LED swatch and
 * indicator. Dispose removes the UpdateDisplay subscription again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace garrinia
{
    /// <summary>
    /// Conditional control implementation file
    /// </summary>
    public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
	    private Color m_CurrentChooseColor = Color.Gray;
	
#region " local variables "
        /// <summary>
        /// Internally defined values
        /// </summary>
		private readonly Driver m_driver;
		/// <summary>
		/// These four tags are set on the radio buttons in the constructor, compared against the
		/// clicked radio's Tag, and stored in m_CurrentRadioChoice to record which condition kind
		/// is active.
		/// </summary>
		private const string IsOnButtonTag = "IsOn";
		private const string IsOffButtonTag = "IsOff";
		private const string IsColorEqualButtonTag = "IsColorEqual";
		private const string IsColorNotEqualButtonTag = "IsColorNotEqual";
		/// <summary>
		/// Zero-based index of the selected button, matching the numeric Tag strings of the
		/// C4Button controls; Load sets it to -1 first so the setter's change check lets its update
		/// logic run.
		/// </summary>
		private int m_CurrentButtonSelection;
		/// <summary>
		/// Holds one of the four tag constants; Load sets it, and RadioButton_click only builds a
		/// condition when it matches one of them.
		/// </summary>
		private string m_CurrentRadioChoice;
		private readonly CodeItemType m_type;
		/// <summary>
		/// Indexed by button index and read by SetPicture, which skips null entries; button counts
		/// other than 2, 3 or 6 leave the array null.
		/// </summary>
		private PictureBox[] ButtonPictures = null;
		
		private System.Windows.Forms.GroupBox ButtonNumberGroupBox;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region " events "
        /// <summary>
        /// Event declaration
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;
        #endregion

	    #endregion
		#region " constructors "
		/// <summary>
		/// Default constructor for Conditionals control
		/// </summary>
		public ConditionalsControl()
		{
			m_driver = null;
			m_type = CodeItemType.IfCondition;
			InitializeComponent();
		}

		/// <summary>
		/// Constructor for Conditionals control
		/// </summary>
		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			m_driver = driver;
			m_type = type;

			InitializeComponent();

			// identify the radio buttons by their Tag property
			radioButtonIsOn.Tag = IsOnButtonTag;
			radioButtonIsOff.Tag = IsOffButtonTag;

			radioColorEqual.Tag = IsColorEqualButtonTag;

			radioColorNotEqual.Tag = IsColorNotEqualButtonTag;


			
			switch (m_driver.ButtonCount)
			{
			case 2:
				// Slot 1 is null because the two wave buttons carry Tags "0" and "2", so indexes 0
				// and 2 are the ones in use.
				ButtonPictures = new PictureBox[] {pictureWave0, null, pictureWave1};
				break;
			case 3:
				ButtonPictures = new PictureBox[] {pictureThree0, pictureThree1, pictureThree2};
				break;
			case 6:
				ButtonPictures = new PictureBox[] {pictureSix0, pictureSix1, pictureSix2, pictureSix3, pictureSix4, pictureSix5};
				break;
			default:
				break;
			}

			m_driver.CheckInitialization();
		}
		#endregion

		#region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing the handler ends the driver's reference to this control, so UpdateDisplay
            // no longer calls into a disposed control.
            if (disposing)
            {
                if (m_driver != null)
                {
                    // A new delegate with the same target and method is equal to the one added in
                    // Load, so removing it detaches that subscription.
                    m_driver.UpdateDisplay -= new MethodInvoker(ShowCurrentButtonStatus);
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		#endregion

#region " Windows Forms Designer generated code "
		private System.Windows.Forms.RadioButton radioButtonIsOn;
		private System.Windows.Forms.RadioButton radioButtonIsOff;
		private System.Windows.Forms.Panel panelThree;
		private System.Windows.Forms.PictureBox pictureThree2;
		private System.Windows.Forms.PictureBox pictureThree1;
		private System.Windows.Forms.PictureBox pictureThree0;
		private Quasario.Common.Driver.C4Button buttonThree;
		private Quasario.Common.Driver.C4Button buttonTwo;
		private Quasario.Common.Driver.C4Button buttonOne;
		private System.Windows.Forms.Panel panelSix;
		private System.Windows.Forms.PictureBox pictureSix1;
		private System.Windows.Forms.PictureBox pictureSix5;
		private System.Windows.Forms.PictureBox pictureSix2;
		private System.Windows.Forms.PictureBox pictureSix4;
		private System.Windows.Forms.PictureBox pictureSix3;
		private System.Windows.Forms.PictureBox pictureSix0;
		private Quasario.Common.Driver.C4Button buttonSixOne;
		private Quasario.Common.Driver.C4Button buttonSixFour;
		private Quasario.Common.Driver.C4Button buttonSixTwo;
		private Quasario.Common.Driver.C4Button buttonSixThree;
		private Quasario.Common.Driver.C4Button buttonSixFive;
		private Quasario.Common.Driver.C4Button buttonSixSix;
		private System.Windows.Forms.Panel panelTwo;
		private System.Windows.Forms.PictureBox pictureWave0;
		private Quasario.Common.Driver.C4Button buttonWave1;
		private Quasario.Common.Driver.C4Button buttonWave2;
		private System.Windows.Forms.RadioButton radioColorEqual;
		private System.Windows.Forms.RadioButton radioColorNotEqual;
		private Quasario.Designer.Controls.ImageButton LEDColor;
		private System.Windows.Forms.PictureBox pictureWave1;
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConditionalsControl));
			this.ButtonNumberGroupBox = new System.Windows.Forms.GroupBox();
			this.radioColorNotEqual = new System.Windows.Forms.RadioButton();
			this.radioColorEqual = new System.Windows.Forms.RadioButton();
			this.radioButtonIsOff = new System.Windows.Forms.RadioButton();
			this.radioButtonIsOn = new System.Windows.Forms.RadioButton();
			this.LEDColor = new Quasario.Designer.Controls.ImageButton();
			this.panelThree = new System.Windows.Forms.Panel();
			this.pictureThree2 = new System.Windows.Forms.PictureBox();
			this.pictureThree1 = new System.Windows.Forms.PictureBox();
			this.pictureThree0 = new System.Windows.Forms.PictureBox();
			this.buttonThree = new Quasario.Common.Driver.C4Button();
			this.buttonTwo = new Quasario.Common.Driver.C4Button();
			this.buttonOne = new Quasario.Common.Driver.C4Button();
			this.panelSix = new System.Windows.Forms.Panel();
			this.pictureSix1 = new System.Windows.Forms.PictureBox();
			this.pictureSix5 = new System.Windows.Forms.PictureBox();
			this.pictureSix2 = new System.Windows.Forms.PictureBox();
			this.pictureSix4 = new System.Windows.Forms.PictureBox();
			this.pictureSix3 = new System.Windows.Forms.PictureBox();
			this.pictureSix0 = new System.Windows.Forms.PictureBox();
			this.buttonSixOne = new Quasario.Common.Driver.C4Button();
			this.buttonSixFour = new Quasario.Common.Driver.C4Button();
			this.buttonSixTwo = new Quasario.Common.Driver.C4Button();
			this.buttonSixThree = new Quasario.Common.Driver.C4Button();
			this.buttonSixFive = new Quasario.Common.Driver.C4Button();
			this.buttonSixSix = new Quasario.Common.Driver.C4Button();
			this.panelTwo = new System.Windows.Forms.Panel();
			this.pictureWave1 = new System.Windows.Forms.PictureBox();
			this.buttonWave2 = new Quasario.Common.Driver.C4Button();
			this.pictureWave0 = new System.Windows.Forms.PictureBox();
			this.buttonWave1 = new Quasario.Common.Driver.C4Button();
			this.ButtonNumberGroupBox.SuspendLayout();
			panelThree.SuspendLayout();
			panelSix.SuspendLayout();
			panelTwo.SuspendLayout();
			SuspendLayout();
			//  
			//ButtonNumberGroupBox
			//  
			ButtonNumberGroupBox.Controls.Add((Control)radioColorNotEqual);
			ButtonNumberGroupBox.Controls.Add((Control)radioColorEqual);
			ButtonNumberGroupBox.Controls.Add((Control)radioButtonIsOff);
			ButtonNumberGroupBox.Controls.Add((Control)radioButtonIsOn);
			ButtonNumberGroupBox.Controls.Add((Control)LEDColor);
			ButtonNumberGroupBox.FlatStyle = FlatStyle.System;
			ButtonNumberGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			ButtonNumberGroupBox.Location = new Point(104, 8);
			ButtonNumberGroupBox.Name = "ButtonNumberGroupBox";
			ButtonNumberGroupBox.Size = new Size(144, 176);
			ButtonNumberGroupBox.TabIndex = 48;
			ButtonNumberGroupBox.TabStop = false;
			ButtonNumberGroupBox.Text = "Button ";
			//  
			//radioColorNotEqual
			//  
			radioColorNotEqual.FlatStyle = FlatStyle.System;
			radioColorNotEqual.Location = new Point(16, 112);
			radioColorNotEqual.Name = "radioColorNotEqual";
			radioColorNotEqual.TabIndex = 3;
			radioColorNotEqual.Text = "LED Color Not";
			radioColorNotEqual.Click += new System.EventHandler(this.RadioButton_click);
			//  
			//radioColorEqual
			//  
			radioColorEqual.FlatStyle = FlatStyle.System;
			radioColorEqual.Location = new Point(16, 88);
			radioColorEqual.Name = "radioColorEqual";
			radioColorEqual.Size = new Size(120, 24);
			radioColorEqual.TabIndex = 2;
			radioColorEqual.Text = "LED Color Equals";
			radioColorEqual.Click += new System.EventHandler(this.RadioButton_click);
			//  
			//radioButtonIsOff
			//  
			radioButtonIsOff.FlatStyle = FlatStyle.System;
			radioButtonIsOff.Location = new Point(16, 48);
			radioButtonIsOff.Name = "radioButtonIsOff";
			radioButtonIsOff.TabIndex = 1;
			radioButtonIsOff.Text = "Is Off";
			radioButtonIsOff.Click += new System.EventHandler(this.RadioButton_click);
			//  
			//radioButtonIsOn
			//  
			radioButtonIsOn.FlatStyle = FlatStyle.System;
			radioButtonIsOn.Location = new Point(16, 24);
			radioButtonIsOn.Name = "radioButtonIsOn";
			radioButtonIsOn.TabIndex = 0;
			radioButtonIsOn.Text = "Is On";
			radioButtonIsOn.Click += new System.EventHandler(this.RadioButton_click);
			//  
			//LEDColor
			//  
			LEDColor.BackColor = Color.White;
			LEDColor.DisabledImage = ((Image)(resources.GetObject("LEDColor.DisabledImage")));
			LEDColor.FlatStyle = FlatStyle.Flat;
			LEDColor.HotImage = ((Image)(resources.GetObject("LEDColor.HotImage")));
			LEDColor.Location = new Point(48, 136);
			LEDColor.Name = "LEDColor";
			LEDColor.NormalImage = ((Image)(resources.GetObject("LEDColor.NormalImage")));
			LEDColor.PressedImage = ((Image)(null));
			LEDColor.Size = new Size(20, 20);
			LEDColor.TabIndex = 53;
			LEDColor.Click += new System.EventHandler(this.LEDColorPick_click);
			//  
			//panelThree
			//  
			panelThree.BackgroundImage = ((Image)(resources.GetObject("panelThree.BackgroundImage")));
			panelThree.Controls.Add((Control)pictureThree2);
			panelThree.Controls.Add((Control)pictureThree1);
			panelThree.Controls.Add((Control)pictureThree0);
			panelThree.Controls.Add((Control)buttonThree);
			panelThree.Controls.Add((Control)buttonTwo);
			panelThree.Controls.Add((Control)buttonOne);
			panelThree.Location = new Point(8, 8);
			panelThree.Name = "panelThree";
			panelThree.Size = new Size(86, 174);
			panelThree.TabIndex = 49;
			//  
			//pictureThree2
			//  
			pictureThree2.Location = new Point(30, 123);
			pictureThree2.Name = "pictureThree2";
			pictureThree2.Size = new Size(25, 4);
			pictureThree2.TabIndex = 35;
			pictureThree2.TabStop = false;
			//  
			//pictureThree1
			//  
			pictureThree1.Location = new Point(30, 67);
			pictureThree1.Name = "pictureThree1";
			pictureThree1.Size = new Size(25, 4);
			pictureThree1.TabIndex = 34;
			pictureThree1.TabStop = false;
			//  
			//pictureThree0
			//  
			pictureThree0.Location = new Point(30, 11);
			pictureThree0.Name = "pictureThree0";
			pictureThree0.Size = new Size(25, 4);
			pictureThree0.TabIndex = 33;
			pictureThree0.TabStop = false;
			//  
			//buttonThree
			//  
			buttonThree.BackColor = Color.Transparent;
			buttonThree.BackgroundImage = ((Image)(resources.GetObject("buttonThree.BackgroundImage")));
			buttonThree.CheckAlign = ContentAlignment.MiddleCenter;
			buttonThree.Depress = ((Image)(resources.GetObject("buttonThree.Depress")));
			buttonThree.Disabled = ((Image)(resources.GetObject("buttonThree.Disabled")));
			buttonThree.Hover = ((Image)(resources.GetObject("buttonThree.Hover")));
			buttonThree.Location = new Point(6, 118);
			buttonThree.Name = "buttonThree";
			buttonThree.Normal = ((Image)(resources.GetObject("buttonThree.Normal")));
			buttonThree.Selected = ((Image)(resources.GetObject("buttonThree.Selected")));
			buttonThree.Size = new Size(73, 51);
			buttonThree.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonThree.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonThree.TabIndex = 31;
			buttonThree.Tag = "2";
			buttonThree.Click += new System.EventHandler(this.Button_click);
			//  
			//buttonTwo
			//  
			buttonTwo.BackColor = Color.Transparent;
			buttonTwo.BackgroundImage = ((Image)(resources.GetObject("buttonTwo.BackgroundImage")));
			buttonTwo.CheckAlign = ContentAlignment.MiddleCenter;
			buttonTwo.Depress = ((Image)(resources.GetObject("buttonTwo.Depress")));
			buttonTwo.Disabled = ((Image)(resources.GetObject("buttonTwo.Disabled")));
			buttonTwo.Hover = ((Image)(resources.GetObject("buttonTwo.Hover")));
			buttonTwo.Location = new Point(6, 62);
			buttonTwo.Name = "buttonTwo";
			buttonTwo.Normal = ((Image)(resources.GetObject("buttonTwo.Normal")));
			buttonTwo.Selected = ((Image)(resources.GetObject("buttonTwo.Selected")));
			buttonTwo.Size = new Size(73, 51);
			buttonTwo.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonTwo.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonTwo.TabIndex = 30;
			buttonTwo.Tag = "1";
			buttonTwo.Click += new System.EventHandler(this.Button_click);
			//  
			//buttonOne
			//  
			buttonOne.BackColor = Color.Transparent;
			buttonOne.BackgroundImage = ((Image)(resources.GetObject("buttonOne.BackgroundImage")));
			buttonOne.CheckAlign = ContentAlignment.MiddleCenter;
			buttonOne.Depress = ((Image)(resources.GetObject("buttonOne.Depress")));
			buttonOne.Disabled = ((Image)(resources.GetObject("buttonOne.Disabled")));
			buttonOne.Hover = ((Image)(resources.GetObject("buttonOne.Hover")));
			buttonOne.Location = new Point(6, 6);
			buttonOne.Name = "buttonOne";
			buttonOne.Normal = ((Image)(resources.GetObject("buttonOne.Normal")));
			buttonOne.Selected = ((Image)(resources.GetObject("buttonOne.Selected")));
			buttonOne.Size = new Size(73, 51);
			buttonOne.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonOne.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonOne.TabIndex = 29;
			buttonOne.Tag = "0";
			buttonOne.Click += new System.EventHandler(this.Button_click);
			//  
			//panelSix
			//  
			panelSix.BackgroundImage = ((Image)(resources.GetObject("panelSix.BackgroundImage")));
			panelSix.Controls.Add((Control)pictureSix1);
			panelSix.Controls.Add((Control)pictureSix5);
			panelSix.Controls.Add((Control)pictureSix2);
			panelSix.Controls.Add((Control)pictureSix4);
			panelSix.Controls.Add((Control)pictureSix3);
			panelSix.Controls.Add((Control)pictureSix0);
			panelSix.Controls.Add((Control)buttonSixOne);
			panelSix.Controls.Add((Control)buttonSixFour);
			panelSix.Controls.Add((Control)buttonSixTwo);
			panelSix.Controls.Add((Control)buttonSixThree);
			panelSix.Controls.Add((Control)buttonSixFive);
			panelSix.Controls.Add((Control)buttonSixSix);
			panelSix.Location = new Point(8, 8);
			panelSix.Name = "panelSix";
			panelSix.Size = new Size(86, 174);
			panelSix.TabIndex = 50;
			//  
			//pictureSix1
			//  
			pictureSix1.Location = new Point(12, 68);
			pictureSix1.Name = "pictureSix1";
			pictureSix1.Size = new Size(22, 4);
			pictureSix1.TabIndex = 37;
			pictureSix1.TabStop = false;
			//  
			//pictureSix5
			//  
			pictureSix5.Location = new Point(50, 124);
			pictureSix5.Name = "pictureSix5";
			pictureSix5.Size = new Size(22, 4);
			pictureSix5.TabIndex = 41;
			pictureSix5.TabStop = false;
			//  
			//pictureSix2
			//  
			pictureSix2.Location = new Point(12, 124);
			pictureSix2.Name = "pictureSix2";
			pictureSix2.Size = new Size(22, 4);
			pictureSix2.TabIndex = 38;
			pictureSix2.TabStop = false;
			//  
			//pictureSix4
			//  
			pictureSix4.Location = new Point(50, 68);
			pictureSix4.Name = "pictureSix4";
			pictureSix4.Size = new Size(22, 4);
			pictureSix4.TabIndex = 40;
			pictureSix4.TabStop = false;
			//  
			//pictureSix3
			//  
			pictureSix3.Location = new Point(50, 12);
			pictureSix3.Name = "pictureSix3";
			pictureSix3.Size = new Size(22, 4);
			pictureSix3.TabIndex = 39;
			pictureSix3.TabStop = false;
			//  
			//pictureSix0
			//  
			pictureSix0.Location = new Point(12, 12);
			pictureSix0.Name = "pictureSix0";
			pictureSix0.Size = new Size(22, 4);
			pictureSix0.TabIndex = 36;
			pictureSix0.TabStop = false;
			//  
			//buttonSixOne
			//  
			buttonSixOne.BackColor = Color.Transparent;
			buttonSixOne.BackgroundImage = ((Image)(resources.GetObject("buttonSixOne.BackgroundImage")));
			buttonSixOne.CheckAlign = ContentAlignment.MiddleCenter;
			buttonSixOne.Depress = ((Image)(resources.GetObject("buttonSixOne.Depress")));
			buttonSixOne.Disabled = ((Image)(resources.GetObject("buttonSixOne.Disabled")));
			buttonSixOne.Hover = ((Image)(resources.GetObject("buttonSixOne.Hover")));
			buttonSixOne.Location = new Point(6, 7);
			buttonSixOne.Name = "buttonSixOne";
			buttonSixOne.Normal = ((Image)(resources.GetObject("buttonSixOne.Normal")));
			buttonSixOne.Selected = ((Image)(resources.GetObject("buttonSixOne.Selected")));
			buttonSixOne.Size = new Size(35, 51);
			buttonSixOne.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonSixOne.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonSixOne.TabIndex = 29;
			buttonSixOne.Tag = "0";
			buttonSixOne.Click += new System.EventHandler(this.Button_click);
			//  
			//buttonSixFour
			//  
			buttonSixFour.BackColor = Color.Transparent;
			buttonSixFour.BackgroundImage = ((Image)(resources.GetObject("buttonSixFour.BackgroundImage")));
			buttonSixFour.CheckAlign = ContentAlignment.MiddleCenter;
			buttonSixFour.Depress = ((Image)(resources.GetObject("buttonSixFour.Depress")));
			buttonSixFour.Disabled = ((Image)(resources.GetObject("buttonSixFour.Disabled")));
			buttonSixFour.Hover = ((Image)(resources.GetObject("buttonSixFour.Hover")));
			buttonSixFour.Location = new Point(44, 8);
			buttonSixFour.Name = "buttonSixFour";
			buttonSixFour.Normal = ((Image)(resources.GetObject("buttonSixFour.Normal")));
			buttonSixFour.Selected = ((Image)(resources.GetObject("buttonSixFour.Selected")));
			buttonSixFour.Size = new Size(35, 51);
			buttonSixFour.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonSixFour.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonSixFour.TabIndex = 32;
			buttonSixFour.Tag = "3";
			buttonSixFour.Click += new System.EventHandler(this.Button_click);
			//  
			//buttonSixTwo
			//  
			buttonSixTwo.BackColor = Color.Transparent;
			buttonSixTwo.BackgroundImage = ((Image)(resources.GetObject("buttonSixTwo.BackgroundImage")));
			buttonSixTwo.CheckAlign = ContentAlignment.MiddleCenter;
			buttonSixTwo.Depress = ((Image)(resources.GetObject("buttonSixTwo.Depress")));
			buttonSixTwo.Disabled = ((Image)(resources.GetObject("buttonSixTwo.Disabled")));
			buttonSixTwo.Hover = ((Image)(resources.GetObject("buttonSixTwo.Hover")));
			buttonSixTwo.Location = new Point(6, 64);
			buttonSixTwo.Name = "buttonSixTwo";
			buttonSixTwo.Normal = ((Image)(resources.GetObject("buttonSixTwo.Normal")));
			buttonSixTwo.Selected = ((Image)(resources.GetObject("buttonSixTwo.Selected")));
			buttonSixTwo.Size = new Size(35, 51);
			buttonSixTwo.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonSixTwo.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonSixTwo.TabIndex = 30;
			buttonSixTwo.Tag = "1";
			buttonSixTwo.Click += new System.EventHandler(this.Button_click);
			//  
			//buttonSixThree
			//  
			buttonSixThree.BackColor = Color.Transparent;
			buttonSixThree.BackgroundImage = ((Image)(resources.GetObject("buttonSixThree.BackgroundImage")));
			buttonSixThree.CheckAlign = ContentAlignment.MiddleCenter;
			buttonSixThree.Depress = ((Image)(resources.GetObject("buttonSixThree.Depress")));
			buttonSixThree.Disabled = ((Image)(resources.GetObject("buttonSixThree.Disabled")));
			buttonSixThree.Hover = ((Image)(resources.GetObject("buttonSixThree.Hover")));
			buttonSixThree.Location = new Point(6, 120);
			buttonSixThree.Name = "buttonSixThree";
			buttonSixThree.Normal = ((Image)(resources.GetObject("buttonSixThree.Normal")));
			buttonSixThree.Selected = ((Image)(resources.GetObject("buttonSixThree.Selected")));
			buttonSixThree.Size = new Size(35, 51);
			buttonSixThree.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonSixThree.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonSixThree.TabIndex = 31;
			buttonSixThree.Tag = "2";
			buttonSixThree.Click += new System.EventHandler(this.Button_click);
			//  
			//buttonSixFive
			//  
			buttonSixFive.BackColor = Color.Transparent;
			buttonSixFive.BackgroundImage = ((Image)(resources.GetObject("buttonSixFive.BackgroundImage")));
			buttonSixFive.CheckAlign = ContentAlignment.MiddleCenter;
			buttonSixFive.Depress = ((Image)(resources.GetObject("buttonSixFive.Depress")));
			buttonSixFive.Disabled = ((Image)(resources.GetObject("buttonSixFive.Disabled")));
			buttonSixFive.Hover = ((Image)(resources.GetObject("buttonSixFive.Hover")));
			buttonSixFive.Location = new Point(44, 64);
			buttonSixFive.Name = "buttonSixFive";
			buttonSixFive.Normal = ((Image)(resources.GetObject("buttonSixFive.Normal")));
			buttonSixFive.Selected = ((Image)(resources.GetObject("buttonSixFive.Selected")));
			buttonSixFive.Size = new Size(35, 51);
			buttonSixFive.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonSixFive.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonSixFive.TabIndex = 33;
			buttonSixFive.Tag = "4";
			buttonSixFive.Click += new System.EventHandler(this.Button_click);
			//  
			//buttonSixSix
			//  
			buttonSixSix.BackColor = Color.Transparent;
			buttonSixSix.BackgroundImage = ((Image)(resources.GetObject("buttonSixSix.BackgroundImage")));
			buttonSixSix.CheckAlign = ContentAlignment.MiddleCenter;
			buttonSixSix.Depress = ((Image)(resources.GetObject("buttonSixSix.Depress")));
			buttonSixSix.Disabled = ((Image)(resources.GetObject("buttonSixSix.Disabled")));
			buttonSixSix.Hover = ((Image)(resources.GetObject("buttonSixSix.Hover")));
			buttonSixSix.Location = new Point(44, 120);
			buttonSixSix.Name = "buttonSixSix";
			buttonSixSix.Normal = ((Image)(resources.GetObject("buttonSixSix.Normal")));
			buttonSixSix.Selected = ((Image)(resources.GetObject("buttonSixSix.Selected")));
			buttonSixSix.Size = new Size(35, 51);
			buttonSixSix.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonSixSix.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonSixSix.TabIndex = 34;
			buttonSixSix.Tag = "5";
			buttonSixSix.Click += new System.EventHandler(this.Button_click);
			//  
			//panelTwo
			//  
			panelTwo.BackgroundImage = ((Image)(resources.GetObject("panelTwo.BackgroundImage")));
			panelTwo.Controls.Add((Control)pictureWave1);
			panelTwo.Controls.Add((Control)buttonWave2);
			panelTwo.Controls.Add((Control)pictureWave0);
			panelTwo.Controls.Add((Control)buttonWave1);
			panelTwo.Location = new Point(8, 8);
			panelTwo.Name = "panelTwo";
			panelTwo.Size = new Size(86, 174);
			panelTwo.TabIndex = 51;
			//  
			//pictureWave1
			//  
			pictureWave1.Location = new Point(31, 160);
			pictureWave1.Name = "pictureWave1";
			pictureWave1.Size = new Size(25, 4);
			pictureWave1.TabIndex = 33;
			pictureWave1.TabStop = false;
			//  
			//buttonWave2
			//  
			buttonWave2.BackColor = Color.Transparent;
			buttonWave2.BackgroundImage = ((Image)(resources.GetObject("buttonWave2.BackgroundImage")));
			buttonWave2.CheckAlign = ContentAlignment.MiddleCenter;
			buttonWave2.Depress = ((Image)(resources.GetObject("buttonWave2.Depress")));
			buttonWave2.Disabled = ((Image)(resources.GetObject("buttonWave2.Disabled")));
			buttonWave2.Hover = ((Image)(resources.GetObject("buttonWave2.Hover")));
			buttonWave2.Location = new Point(5, 88);
			buttonWave2.Name = "buttonWave2";
			buttonWave2.Normal = ((Image)(resources.GetObject("buttonWave2.Normal")));
			buttonWave2.Selected = ((Image)(resources.GetObject("buttonWave2.Selected")));
			buttonWave2.Size = new Size(77, 80);
			buttonWave2.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonWave2.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonWave2.TabIndex = 32;
			buttonWave2.Tag = "2";
			buttonWave2.Click += new System.EventHandler(this.Button_click);
			//  
			//pictureWave0
			//  
			pictureWave0.Location = new Point(32, 11);
			pictureWave0.Name = "pictureWave0";
			pictureWave0.Size = new Size(25, 4);
			pictureWave0.TabIndex = 31;
			pictureWave0.TabStop = false;
			//  
			//buttonWave1
			//  
			buttonWave1.BackColor = Color.Transparent;
			buttonWave1.BackgroundImage = ((Image)(resources.GetObject("buttonWave1.BackgroundImage")));
			buttonWave1.CheckAlign = ContentAlignment.MiddleCenter;
			buttonWave1.Depress = ((Image)(resources.GetObject("buttonWave1.Depress")));
			buttonWave1.Disabled = ((Image)(resources.GetObject("buttonWave1.Disabled")));
			buttonWave1.Hover = ((Image)(resources.GetObject("buttonWave1.Hover")));
			buttonWave1.Location = new Point(5, 8);
			buttonWave1.Name = "buttonWave1";
			buttonWave1.Normal = ((Image)(resources.GetObject("buttonWave1.Normal")));
			buttonWave1.Selected = ((Image)(resources.GetObject("buttonWave1.Selected")));
			buttonWave1.Size = new Size(77, 82);
			buttonWave1.State = Quasario.Common.Driver.C4ButtonState.Normal;
			buttonWave1.Style = Quasario.Common.Driver.C4Style.ButtonAndLED;
			buttonWave1.TabIndex = 29;
			buttonWave1.Tag = "0";
			buttonWave1.Click += new System.EventHandler(this.Button_click);
			//  
			//ConditionalsControl
			//  
			BackColor = Color.White;
			Controls.Add((Control)panelTwo);
			Controls.Add((Control)panelSix);
			Controls.Add((Control)panelThree);
			Controls.Add((Control)ButtonNumberGroupBox);
			Name = "ConditionalsControl";
			Size = new Size(288, 200);
			Load += new System.EventHandler(this.ConditionalsControl_Load);
			ButtonNumberGroupBox.ResumeLayout(false);
			panelThree.ResumeLayout(false);
			panelSix.ResumeLayout(false);
			panelTwo.ResumeLayout(false);
			ResumeLayout(false);
		}
#endregion

		#region " form events "
		/// <summary>
		/// Handles the load event of the Conditionals control
		/// </summary>
		private void ConditionalsControl_Load(object sender, System.EventArgs e)
		{
			// All three layout panels are hidden first and only the one matching the button count
			// is shown; any other count leaves none visible.
			panelTwo.Visible = false;
			panelThree.Visible = false;
			panelSix.Visible = false;

			int keyType = m_driver.ButtonCount;


			switch (keyType)
			{
				case 2:
					panelTwo.Visible = true;
					break;
				case 3:
					panelThree.Visible = true;
					break;
				case 6:
					panelSix.Visible = true;
					break;
			}

			// Runs to MaxButtonIndex inclusive, so ButtonPictures needs that many plus one
			// entries; the two-button array has length 3 so that indexes 0 to 2 are valid.
			for (int i = 0; i <= m_driver.MaxButtonIndex; i++)
			{
				SetPicture(i);
			}

			// The setter does nothing when the value is unchanged, so starting from -1 makes
			// assigning 0 update the group box title and radio enabling.
			m_CurrentButtonSelection = -1; // force an update
			CurrentButtonSelection = 0;
		    // A button for which ManagedFlag is true starts on "color equals" with the On/Off
		    // radios disabled; any other button starts on "Is On".
		    if (m_driver.ManagedFlag(CurrentButtonSelection))
		    {
		        radioColorEqual.Checked = true;
		        m_CurrentRadioChoice = IsColorEqualButtonTag;
		        radioButtonIsOn.Enabled = radioButtonIsOff.Enabled = false;
		    }
		    else
		    {
		        radioButtonIsOn.Checked = true;
		        m_CurrentRadioChoice = IsOnButtonTag;
		    }
			


            // subscribe to the driver update event so we can update the LED color in this panel
            // we want to do it here (end of form load) so that the event doesn't fire prematurely
			m_driver.UpdateDisplay += new MethodInvoker(ShowCurrentButtonStatus);

			// The sender is not a RadioButton, so send stays true and the initial condition is
			// sent to the listener right away.
			RadioButton_click(this, null); // update...
		}
		#endregion

		#region " private methods "
		/// <summary>
		/// Notifies the listener of the changed conditional and its text
		/// Called by ConditionalsControl's RadioButton_click event handler
		/// </summary>
		private void NotifyListener(DriverConditional conditional, string text)
		{
			if(null != CodeItemChanged)
			{
				// m_type tells the listener whether the text came from an If or a While item; the
				// event is raised only when something is subscribed.
				CodeItemChanged(m_type, text, conditional.Data);              
			}
		}

		/// <summary>
		/// Pre-pend appropriate 'If' or 'While' to the string
		/// Called by ConditionalsControl's RadioButton_click event handler
		/// </summary>
        private string Prepend(DriverConditional conditional)
        {
            // Any type other than WhileCondition gets the "If " prefix.
            return ((m_type == CodeItemType.WhileCondition) ? "While " : "If ") + conditional.RawDescription;
        }

		private void SetPicture(int button)
		{
			PictureBox p;
			string hexCode;

			if (null != (p = ButtonPictures[button]))
			{
				if (m_driver.ManagedFlag(button))
				{
					// Uses the on color when "Is On" is checked and the off color otherwise,
					// including while a color radio is the active choice.
					hexCode = this.radioButtonIsOn.Checked ? m_driver.OnLed(button) : m_driver.OffLed(button);
					// The first six characters are read as hex pairs for red, green and blue, so
					// "FF8000" gives 255, 128, 0; null or shorter strings leave the color as it
					// was.
					if (null != hexCode && hexCode.Length > 5)
					{
						int red = Convert.ToInt32(hexCode.Substring(0, 2), 16);
						int green = Convert.ToInt32(hexCode.Substring(2, 2), 16);
						int blue = Convert.ToInt32(hexCode.Substring(4, 2), 16);
                        p.BackColor = Color.FromArgb(red, green, blue);
					}
				}
				else
					p.BackColor = m_driver.CurTargetColor(button);
			}
		}
		
		private void ShowCurrentButtonStatus()
		{
		    // Refreshes only the selected button's swatch and indicator; runs on each driver
		    // UpdateDisplay and at the end of every RadioButton_click.
		    LEDColor.BackColor = m_driver.CurTargetColor(CurrentButtonSelection);
            SetPicture(CurrentButtonSelection);
            Invalidate();
        }
	    #endregion
		#region " private properties "
		private int CurrentButtonSelection
		{
			get { return m_CurrentButtonSelection; }
			set
			{
				if (m_CurrentButtonSelection != value )
				{
					m_CurrentButtonSelection = value;
					ButtonNumberGroupBox.Text = string.Format("Button {0}", CurrentButtonSelectionDisplay);
					if (m_driver.ManagedFlag(CurrentButtonSelection))
					{
						// On a button where ManagedFlag is true, an On/Off choice is replaced with
						// "color equals", because those radios are then disabled.
						if (m_CurrentRadioChoice == IsOnButtonTag || m_CurrentRadioChoice == IsOffButtonTag)
						{
							radioButtonIsOn.Checked = radioButtonIsOff.Checked = false;
							radioColorEqual.Checked = true;
							m_CurrentRadioChoice = IsColorEqualButtonTag;
						}
						radioButtonIsOn.Enabled = radioButtonIsOff.Enabled = false;
					}
					else
						radioButtonIsOn.Enabled = radioButtonIsOff.Enabled = true;
				}
			}
		}
		private int CurrentButtonSelectionDisplay
		{
			get
			{
				// In the two-button layout index 2 is shown as 2 rather than 3, matching its two
				// physical buttons; otherwise the index plus one is shown, so six-button index 5
				// shows 6.
				return (m_driver.ButtonCount == 2 && m_CurrentButtonSelection == 2 ) ? 2 : m_CurrentButtonSelection + 1;
			}
		}
		#endregion

		#region " private event handlers "
		/// <summary>
		/// Handles the click event of the Button control
		/// </summary>
		private void Button_click(object sender, System.EventArgs e)
		{
			if (sender is C4Button)
			{
				C4Button button = sender as C4Button;
				// Tag must be a numeric string. Clicking the button that is already selected sends
				// nothing.
				if (this.CurrentButtonSelection != int.Parse((string) button.Tag))
				{
					this.CurrentButtonSelection = int.Parse((string) button.Tag);
					// Sends the condition again for the newly selected button, keeping the current
					// radio choice.
					RadioButton_click(this, null);
				}
			}
		}

		/// <summary>
		/// Handles the click event of the RadioButton control
		/// </summary>
		private void RadioButton_click(object sender, System.EventArgs e)
		{
			bool send = true;
			// A RadioButton sender only updates the choice when the clicked radio is now checked;
			// otherwise nothing is sent, but the display still refreshes below.
			if (sender is RadioButton)
			{
				RadioButton radioButton = sender as RadioButton;
				
				if ((radioButton.Tag as string == IsOnButtonTag && radioButtonIsOn.Checked)
				    || (radioButton.Tag as string == IsOffButtonTag && radioButtonIsOff.Checked)
				    || (radioButton.Tag as string == IsColorEqualButtonTag && radioColorEqual.Checked)
				    || (radioButton.Tag as string == IsColorNotEqualButtonTag && radioColorNotEqual.Checked))
				{
					m_CurrentRadioChoice = radioButton.Tag.ToString();
				}
				else
					send = false;
			}
			if (send)
			{
				DriverConditional param = null;
				if (m_CurrentRadioChoice == IsOnButtonTag)
				{
					// The description uses the one-based display number, while the BUTTON_ID
					// parameter added below carries the zero-based index.
					param = new DriverConditional(Conditional.LED_STATE_ON.ToString(), string.Format("Device {0} LED number {1} is ON", "NAME", CurrentButtonSelectionDisplay), Conditional.LED_STATE_ON.ToString());
				}
				else if (m_CurrentRadioChoice == IsOffButtonTag)
				{
					param = new DriverConditional(Conditional.LED_STATE_OFF.ToString(), string.Format("Device {0} LED number {1} is OFF", "NAME", CurrentButtonSelectionDisplay), Conditional.LED_STATE_OFF.ToString());
				}
				else if (m_CurrentRadioChoice == IsColorEqualButtonTag)
				{
					param = new DriverConditional(Conditional.LED_COLOR_EQ.ToString(), string.Format("Device {0} LED number {1} color is equal to {2}", "NAME", CurrentButtonSelectionDisplay, m_driver.TargetColorName(CurrentButtonSelection)), Conditional.LED_COLOR_EQ.ToString());
					// Color conditions also carry the button's current target color, as a string
					// parameter named COLOR.
					param.AddStaticParameter("COLOR", "STRING", m_driver.CurTargetColorStr(CurrentButtonSelection));
				}
				else if (m_CurrentRadioChoice == IsColorNotEqualButtonTag)
				{
					param = new DriverConditional(Conditional.LED_COLOR_NEQ.ToString(), string.Format("Device {0} LED number {1} color is not equal to {2}", "NAME", CurrentButtonSelectionDisplay, m_driver.TargetColorName(CurrentButtonSelection)), Conditional.LED_COLOR_NEQ.ToString());
					param.AddStaticParameter("COLOR", "STRING", m_driver.CurTargetColorStr(CurrentButtonSelection));
				}
				if (null != param)
				{
					// For example, buttonSixSix (Tag "5") produces BUTTON_ID "5" and the text "LED
					// number 6".
					param.AddStaticParameter("BUTTON_ID", "INTEGER", CurrentButtonSelection.ToString());
					string text = Prepend(param);
					NotifyListener(param, text);
				}
			}
			this.ShowCurrentButtonStatus();
		}

		/// <summary>
		/// Color pick event handler
		/// </summary>
		private void LEDColorPick_click(object sender, EventArgs e)
		{
			Color currentColor = m_driver.CurTargetColor(this.CurrentButtonSelection);
			// The color is stored and the condition is sent again only when the returned color
			// differs from the current one.
			Color newColor = Utility.getNewColor(currentColor);
			if(newColor != currentColor)
			{
				m_driver.CurTargetColor(this.CurrentButtonSelection, newColor);
				// Sending the condition again puts the new color in the COLOR parameter and the
				// description, and repaints the swatch.
				RadioButton_click(this, null);
			}
		}
	    #endregion
    }
}
