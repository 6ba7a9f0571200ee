/*
 * A user control that lets the user pick one button of a device and a command for it (press,
 * release, LED on or off, or LED colors for one button or for all of them), then builds a
 * DriverCommand from those choices and raises CodeItemChanged with it. The Driver passed to the
 * constructor sets which of three button panels (2, 3 or 6 buttons) is shown, and it supplies the
 * LED colors painted onto small picture strips. The selection state is held in
 * m_CurrentButtonSelection, m_CurrentRadioChoice and m_CurrentChooseColor. Clicks on device
 * buttons, radio buttons and the color picker all lead into RadioButton_click, which sends a
 * command and repaints. The driver's UpdateDisplay callback is hooked on load and removed on
 * dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Common.Driver;



namespace garrinia
{
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		private System.Windows.Forms.GroupBox grpButton;
		private System.Windows.Forms.RadioButton radioRelease;
		private System.Windows.Forms.RadioButton radioPress;
		/// <summary>
		/// Source of the button count, the LED color strings, the managed flags and the target
		/// colors for each button.
		/// </summary>
		private readonly Driver m_driver = null;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The driver constructor assigns each of these values to the Tag of one radio button.
		/// RadioButton_click compares against these tags and switches on them, so each value must
		/// stay unique.
		/// </summary>
		const string PressButtonTag			= "Press";
		const string ReleaseButtonTag		= "Release";
		const string LedOnButtonTag			= "LedOn";
		const string LedOffButtonTag		= "LedOff";
		const string LedColorButtonTag		= "LedColor";
		const string AllLedColorButtonTag	= "AllLedColor";
		const string AllLedOffButtonTag		= "AllLedOff";
		const string AllLedOnButtonTag		= "AllLedOn";
		const string LedSetOnButtonTag		= "LedSetOn";
		const string LedSetOffButtonTag		= "LedSetOff";

		private System.Windows.Forms.Panel panelThree;
		private System.Windows.Forms.PictureBox pictureThree2;
		private System.Windows.Forms.PictureBox pictureThree1;
		private System.Windows.Forms.PictureBox pictureThree0;
		private C4Button buttonThree;
		private C4Button buttonTwo;
		private C4Button buttonOne;
		private System.Windows.Forms.Panel panelSix;
		private System.Windows.Forms.PictureBox pictureSix1;
		private System.Windows.Forms.PictureBox pictureSix5;
		private System.Windows.Forms.PictureBox pictureSix2;
		private System.Windows.Forms.PictureBox pictureSix4;
		private System.Windows.Forms.PictureBox pictureSix3;
		private System.Windows.Forms.PictureBox pictureSix0;
		private C4Button buttonSixOne;
		private C4Button buttonSixFour;
		private C4Button buttonSixTwo;
		private C4Button buttonSixThree;
		private C4Button buttonSixFive;
		private C4Button buttonSixSix;
		private System.Windows.Forms.Panel panelTwo;
		private System.Windows.Forms.PictureBox pictureWave1;
		private System.Windows.Forms.PictureBox pictureWave0;
		private C4Button buttonWave1;
		private C4Button buttonWave2;
		/// <summary>
		/// Color used for the per-button and all-button color commands. It starts as gray until
		/// load or a selection reads a color from the driver.
		/// </summary>
		private Color m_CurrentChooseColor = Color.Gray;
		private RadioButton radioAllLedColor;
		private RadioButton radioAllLedOff;
		private RadioButton radioAllLedOn;
		private Label label1;
		private Label label2;
		private RadioButton radioSetLedOff;
		private RadioButton radioSetLedOn;
		/// <summary>
		/// Zero-based button index, also sent as BUTTON_ID. In the two-button layout the buttons
		/// carry tags "0" and "2", so the valid indices are 0 and 2.
		/// </summary>
		private int m_CurrentButtonSelection;
		/// <summary>
		/// Tag of the last radio choice that was accepted. It decides which command
		/// RadioButton_click builds.
		/// </summary>
		private string m_CurrentRadioChoice;
		/// <summary>
		/// Indexed by button index. In the two-button layout slot 1 is null so that tags 0 and 2
		/// line up, and SetPicture skips the null slot.
		/// </summary>
		PictureBox[] ButtonPictures = null;
		private RadioButton radioLedOn;
		private RadioButton radioLedOff;
		private RadioButton radioLedColor;
		private ImageButton LEDColorPickButton = null;

		/// <summary>
		/// Builds the layout only. It sets no radio tags and no ButtonPictures, and m_driver stays
		/// null.
		/// </summary>
		public CommandsControl() : base()
		{
			m_driver = null;

			InitializeComponent();
		}

		public CommandsControl(Driver driver) : base()
		{
			m_driver = driver;

			InitializeComponent();


			radioPress.Tag			= PressButtonTag;
			radioRelease.Tag		= ReleaseButtonTag;
			radioLedOn.Tag			= LedOnButtonTag;
			radioLedOff.Tag			= LedOffButtonTag;
			radioLedColor.Tag		= LedColorButtonTag;
			radioAllLedOn.Tag		= AllLedOnButtonTag;
			radioAllLedOff.Tag		= AllLedOffButtonTag;
			radioAllLedColor.Tag	= AllLedColorButtonTag;
			radioSetLedOff.Tag		= LedSetOffButtonTag;
			radioSetLedOn.Tag		= LedSetOnButtonTag;

			// A button count other than 2, 3 or 6 leaves ButtonPictures null.
			switch(m_driver.ButtonCount)
			{
				case 2:
					ButtonPictures = new PictureBox[] { pictureWave0, null, pictureWave1 };
					break;
				case 3:
					ButtonPictures = new PictureBox[] { pictureThree0, pictureThree1, pictureThree2 };
					break;
				case 6:
					ButtonPictures = new PictureBox[] { pictureSix0, pictureSix1, pictureSix2, pictureSix3, pictureSix4, pictureSix5 };
					break;
			}

            m_driver.CheckInitialization();
		}

		/// <summary>
		/// For a button the driver flags as managed, the strip shows the driver's on or off LED
		/// string, chosen by radioLedOn. The first six characters are read as hex pairs RRGGBB, so
		/// "ff8000" becomes 255, 128, 0. Any other button shows the driver's current target color.
		/// </summary>
		private void SetPicture(int button)
		{
			PictureBox pic = ButtonPictures[button];
			if(pic != null)
			{
				if(m_driver.ManagedFlag(button))
				{
					string red = radioLedOn.Checked ? m_driver.OnLed(button) : m_driver.OffLed(button);
					// A null string, or one of five characters or fewer, leaves the strip's color
					// unchanged.
					if(red != null && red.Length > 5)
					{
						Int32 r = Convert.ToInt32(red  .Substring(0,2),16);
						Int32 g = Convert.ToInt32(red  .Substring(2,2),16);
						Int32 b = Convert.ToInt32(red  .Substring(4,2),16);
						pic.BackColor = Color.FromArgb(r, g, b); ;
					}
				}
				else
				{
					pic.BackColor = m_driver.CurTargetColor(button);
				}
			}
		}

		/// <summary>
		/// Shows only the panel that matches the button count. With any other count all three
		/// panels stay hidden.
		/// </summary>
		private void CommandsControl_Load(object sender, System.EventArgs e)
		{
			panelTwo.Visible = false;
			panelThree.Visible = false;
			panelSix.Visible = false;

			switch(m_driver.ButtonCount)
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
				default:
					break;
			}

			radioPress.Checked = true;
			// Setting the field to -1 first makes the property setter see a change to 0. The
			// setter therefore runs and updates the caption and CurrentColor.
			m_CurrentButtonSelection = -1;
			CurrentButtonSelection = 0;
			m_CurrentRadioChoice = PressButtonTag;
			// This control is passed as the sender, so the tag check is skipped and a Press
			// command for button 0 is sent right away.
			RadioButton_click(this, null);
			
			// Covers indices 0 through MaxButtonIndex inclusive. CurrentColor ends as the color of
			// the highest index whose CurLed string is non-empty.
			for(int i = 0; i <= m_driver.MaxButtonIndex; ++i)
			{
				string rgb = m_driver.CurLed(i);
				if(rgb.Length > 0)
				{
					CurrentColor = Color.FromArgb(Convert.ToInt32(rgb.Substring(0,2),16), Convert.ToInt32(rgb.Substring(2,2),16), Convert.ToInt32(rgb.Substring(4,2),16));
				}
				SetPicture(i);
			}
			// Lets changes made on the driver side repaint the selected button. Dispose removes
			// the same handler.
			m_driver.UpdateDisplay += new MethodInvoker(ShowCurrentButtonStatus);
			ShowCurrentButtonStatus();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Unhooks the handler only when a driver is present, so a control built without one
			// can be disposed.
			if(disposing && m_driver != null)
			{
				m_driver.UpdateDisplay -= new MethodInvoker(ShowCurrentButtonStatus);
			}
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsControl));
			this.grpButton = new System.Windows.Forms.GroupBox();
			this.radioSetLedOff = new System.Windows.Forms.RadioButton();
			this.radioSetLedOn = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.radioAllLedColor = new System.Windows.Forms.RadioButton();
			this.radioAllLedOff = new System.Windows.Forms.RadioButton();
			this.LEDColorPickButton = new Quasario.Designer.Controls.ImageButton();
			this.radioLedColor = new System.Windows.Forms.RadioButton();
			this.radioAllLedOn = new System.Windows.Forms.RadioButton();
			this.radioLedOff = new System.Windows.Forms.RadioButton();
			this.radioLedOn = new System.Windows.Forms.RadioButton();
			this.radioRelease = new System.Windows.Forms.RadioButton();
			this.radioPress = new System.Windows.Forms.RadioButton();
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
			this.pictureWave0 = new System.Windows.Forms.PictureBox();
			this.buttonWave1 = new Quasario.Common.Driver.C4Button();
			this.buttonWave2 = new Quasario.Common.Driver.C4Button();
			this.grpButton.SuspendLayout();
			this.panelThree.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureThree2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureThree1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureThree0)).BeginInit();
			this.panelSix.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix0)).BeginInit();
			this.panelTwo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureWave1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureWave0)).BeginInit();
			this.SuspendLayout();
			// 
			// grpButton
			// 
			this.grpButton.Controls.Add(this.radioSetLedOff);
			this.grpButton.Controls.Add(this.radioSetLedOn);
			this.grpButton.Controls.Add(this.label2);
			this.grpButton.Controls.Add(this.label1);
			this.grpButton.Controls.Add(this.radioAllLedColor);
			this.grpButton.Controls.Add(this.radioAllLedOff);
			this.grpButton.Controls.Add(this.LEDColorPickButton);
			this.grpButton.Controls.Add(this.radioLedColor);
			this.grpButton.Controls.Add(this.radioAllLedOn);
			this.grpButton.Controls.Add(this.radioLedOff);
			this.grpButton.Controls.Add(this.radioLedOn);
			this.grpButton.Controls.Add(this.radioRelease);
			this.grpButton.Controls.Add(this.radioPress);
			this.grpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpButton.Location = new System.Drawing.Point(104, 8);
			this.grpButton.Name = "grpButton";
			this.grpButton.Size = new System.Drawing.Size(200, 216);
			this.grpButton.TabIndex = 10;
			this.grpButton.TabStop = false;
			this.grpButton.Text = "Button";
			// 
			// radioSetLedOff
			// 
			this.radioSetLedOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioSetLedOff.Location = new System.Drawing.Point(6, 162);
			this.radioSetLedOff.Name = "radioSetLedOff";
			this.radioSetLedOff.Size = new System.Drawing.Size(80, 24);
			this.radioSetLedOff.TabIndex = 14;
			this.radioSetLedOff.Text = "LED Off";
			this.radioSetLedOff.Click += new System.EventHandler(this.RadioButton_click);
			// 
			// radioSetLedOn
			// 
			this.radioSetLedOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioSetLedOn.Location = new System.Drawing.Point(6, 143);
			this.radioSetLedOn.Name = "radioSetLedOn";
			this.radioSetLedOn.Size = new System.Drawing.Size(81, 24);
			this.radioSetLedOn.TabIndex = 13;
			this.radioSetLedOn.Text = "LED On";
			this.radioSetLedOn.Click += new System.EventHandler(this.RadioButton_click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = "Events:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 123);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "Color Settings:";
			// 
			// radioAllLedColor
			// 
			this.radioAllLedColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioAllLedColor.Location = new System.Drawing.Point(96, 186);
			this.radioAllLedColor.Name = "radioAllLedColor";
			this.radioAllLedColor.Size = new System.Drawing.Size(92, 17);
			this.radioAllLedColor.TabIndex = 10;
			this.radioAllLedColor.Text = "All Current";
			this.radioAllLedColor.UseVisualStyleBackColor = false;
			this.radioAllLedColor.Click += new System.EventHandler(this.RadioButton_click);
			// 
			// radioAllLedOff
			// 
			this.radioAllLedOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioAllLedOff.Location = new System.Drawing.Point(96, 166);
			this.radioAllLedOff.Name = "radioAllLedOff";
			this.radioAllLedOff.Size = new System.Drawing.Size(79, 17);
			this.radioAllLedOff.TabIndex = 9;
			this.radioAllLedOff.Text = "All LED Off";
			this.radioAllLedOff.UseVisualStyleBackColor = false;
			this.radioAllLedOff.Click += new System.EventHandler(this.RadioButton_click);
			// 
			// LEDColorPickButton
			// 
			this.LEDColorPickButton.BackColor = System.Drawing.Color.White;
			this.LEDColorPickButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.DisabledImage")));
			this.LEDColorPickButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.LEDColorPickButton.HotImage = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.HotImage")));
			this.LEDColorPickButton.Image = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.Image")));
			this.LEDColorPickButton.Location = new System.Drawing.Point(103, 120);
			this.LEDColorPickButton.Name = "LEDColorPickButton";
			this.LEDColorPickButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.NormalImage")));
			this.LEDColorPickButton.PressedImage = null;
			this.LEDColorPickButton.Size = new System.Drawing.Size(20, 20);
			this.LEDColorPickButton.TabIndex = 7;
			this.LEDColorPickButton.UseVisualStyleBackColor = false;
			this.LEDColorPickButton.Click += new System.EventHandler(this.LEDColorButton_click);
			// 
			// radioLedColor
			// 
			this.radioLedColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioLedColor.Location = new System.Drawing.Point(6, 182);
			this.radioLedColor.Name = "radioLedColor";
			this.radioLedColor.Size = new System.Drawing.Size(81, 24);
			this.radioLedColor.TabIndex = 6;
			this.radioLedColor.Text = "Current";
			this.radioLedColor.Click += new System.EventHandler(this.RadioButton_click);
			// 
			// radioAllLedOn
			// 
			this.radioAllLedOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioAllLedOn.Location = new System.Drawing.Point(96, 147);
			this.radioAllLedOn.Name = "radioAllLedOn";
			this.radioAllLedOn.Size = new System.Drawing.Size(79, 17);
			this.radioAllLedOn.TabIndex = 8;
			this.radioAllLedOn.Text = "All LED On";
			this.radioAllLedOn.UseVisualStyleBackColor = false;
			this.radioAllLedOn.Click += new System.EventHandler(this.RadioButton_click);
			// 
			// radioLedOff
			// 
			this.radioLedOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioLedOff.Location = new System.Drawing.Point(6, 95);
			this.radioLedOff.Name = "radioLedOff";
			this.radioLedOff.Size = new System.Drawing.Size(91, 24);
			this.radioLedOff.TabIndex = 5;
			this.radioLedOff.Text = "Set LED Off";
			this.radioLedOff.Click += new System.EventHandler(this.RadioButton_click);
			// 
			// radioLedOn
			// 
			this.radioLedOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioLedOn.Location = new System.Drawing.Point(6, 76);
			this.radioLedOn.Name = "radioLedOn";
			this.radioLedOn.Size = new System.Drawing.Size(106, 24);
			this.radioLedOn.TabIndex = 4;
			this.radioLedOn.Text = "Set LED On";
			this.radioLedOn.Click += new System.EventHandler(this.RadioButton_click);
			// 
			// radioRelease
			// 
			this.radioRelease.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioRelease.Location = new System.Drawing.Point(6, 55);
			this.radioRelease.Name = "radioRelease";
			this.radioRelease.Size = new System.Drawing.Size(72, 24);
			this.radioRelease.TabIndex = 3;
			this.radioRelease.Text = "Release";
			this.radioRelease.Click += new System.EventHandler(this.RadioButton_click);
			// 
			// radioPress
			// 
			this.radioPress.Checked = true;
			this.radioPress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioPress.Location = new System.Drawing.Point(6, 34);
			this.radioPress.Name = "radioPress";
			this.radioPress.Size = new System.Drawing.Size(72, 24);
			this.radioPress.TabIndex = 2;
			this.radioPress.TabStop = true;
			this.radioPress.Text = "Press";
			this.radioPress.Click += new System.EventHandler(this.RadioButton_click);
			// 
			// panelThree
			// 
			this.panelThree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelThree.BackgroundImage")));
			this.panelThree.Controls.Add(this.pictureThree2);
			this.panelThree.Controls.Add(this.pictureThree1);
			this.panelThree.Controls.Add(this.pictureThree0);
			this.panelThree.Controls.Add(this.buttonThree);
			this.panelThree.Controls.Add(this.buttonTwo);
			this.panelThree.Controls.Add(this.buttonOne);
			this.panelThree.Location = new System.Drawing.Point(8, 8);
			this.panelThree.Name = "panelThree";
			this.panelThree.Size = new System.Drawing.Size(86, 174);
			this.panelThree.TabIndex = 40;
			// 
			// pictureThree2
			// 
			this.pictureThree2.Location = new System.Drawing.Point(30, 123);
			this.pictureThree2.Name = "pictureThree2";
			this.pictureThree2.Size = new System.Drawing.Size(25, 4);
			this.pictureThree2.TabIndex = 35;
			this.pictureThree2.TabStop = false;
			// 
			// pictureThree1
			// 
			this.pictureThree1.Location = new System.Drawing.Point(30, 67);
			this.pictureThree1.Name = "pictureThree1";
			this.pictureThree1.Size = new System.Drawing.Size(25, 4);
			this.pictureThree1.TabIndex = 34;
			this.pictureThree1.TabStop = false;
			// 
			// pictureThree0
			// 
			this.pictureThree0.Location = new System.Drawing.Point(30, 11);
			this.pictureThree0.Name = "pictureThree0";
			this.pictureThree0.Size = new System.Drawing.Size(25, 4);
			this.pictureThree0.TabIndex = 33;
			this.pictureThree0.TabStop = false;
			// 
			// buttonThree
			// 
			this.buttonThree.BackColor = System.Drawing.Color.Transparent;
			this.buttonThree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonThree.BackgroundImage")));
			this.buttonThree.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonThree.Depress = ((System.Drawing.Image)(resources.GetObject("buttonThree.Depress")));
			this.buttonThree.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonThree.Disabled")));
			this.buttonThree.Hover = ((System.Drawing.Image)(resources.GetObject("buttonThree.Hover")));
			this.buttonThree.Location = new System.Drawing.Point(6, 118);
			this.buttonThree.Name = "buttonThree";
			this.buttonThree.Normal = ((System.Drawing.Image)(resources.GetObject("buttonThree.Normal")));
			this.buttonThree.Selected = ((System.Drawing.Image)(resources.GetObject("buttonThree.Selected")));
			this.buttonThree.Size = new System.Drawing.Size(73, 51);
			this.buttonThree.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonThree.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonThree.TabIndex = 31;
			this.buttonThree.Tag = "2";
			this.buttonThree.UseVisualStyleBackColor = false;
			this.buttonThree.Click += new System.EventHandler(this.Button_click);
			// 
			// buttonTwo
			// 
			this.buttonTwo.BackColor = System.Drawing.Color.Transparent;
			this.buttonTwo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTwo.BackgroundImage")));
			this.buttonTwo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonTwo.Depress = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Depress")));
			this.buttonTwo.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Disabled")));
			this.buttonTwo.Hover = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Hover")));
			this.buttonTwo.Location = new System.Drawing.Point(6, 62);
			this.buttonTwo.Name = "buttonTwo";
			this.buttonTwo.Normal = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Normal")));
			this.buttonTwo.Selected = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Selected")));
			this.buttonTwo.Size = new System.Drawing.Size(73, 51);
			this.buttonTwo.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonTwo.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonTwo.TabIndex = 30;
			this.buttonTwo.Tag = "1";
			this.buttonTwo.UseVisualStyleBackColor = false;
			this.buttonTwo.Click += new System.EventHandler(this.Button_click);
			// 
			// buttonOne
			// 
			this.buttonOne.BackColor = System.Drawing.Color.Transparent;
			this.buttonOne.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOne.BackgroundImage")));
			this.buttonOne.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOne.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOne.Depress")));
			this.buttonOne.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOne.Disabled")));
			this.buttonOne.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOne.Hover")));
			this.buttonOne.Location = new System.Drawing.Point(6, 6);
			this.buttonOne.Name = "buttonOne";
			this.buttonOne.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOne.Normal")));
			this.buttonOne.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOne.Selected")));
			this.buttonOne.Size = new System.Drawing.Size(73, 51);
			this.buttonOne.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonOne.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonOne.TabIndex = 29;
			this.buttonOne.Tag = "0";
			this.buttonOne.UseVisualStyleBackColor = false;
			this.buttonOne.Click += new System.EventHandler(this.Button_click);
			// 
			// panelSix
			// 
			this.panelSix.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSix.BackgroundImage")));
			this.panelSix.Controls.Add(this.pictureSix1);
			this.panelSix.Controls.Add(this.pictureSix5);
			this.panelSix.Controls.Add(this.pictureSix2);
			this.panelSix.Controls.Add(this.pictureSix4);
			this.panelSix.Controls.Add(this.pictureSix3);
			this.panelSix.Controls.Add(this.pictureSix0);
			this.panelSix.Controls.Add(this.buttonSixOne);
			this.panelSix.Controls.Add(this.buttonSixFour);
			this.panelSix.Controls.Add(this.buttonSixTwo);
			this.panelSix.Controls.Add(this.buttonSixThree);
			this.panelSix.Controls.Add(this.buttonSixFive);
			this.panelSix.Controls.Add(this.buttonSixSix);
			this.panelSix.Location = new System.Drawing.Point(8, 8);
			this.panelSix.Name = "panelSix";
			this.panelSix.Size = new System.Drawing.Size(86, 174);
			this.panelSix.TabIndex = 41;
			// 
			// pictureSix1
			// 
			this.pictureSix1.Location = new System.Drawing.Point(12, 68);
			this.pictureSix1.Name = "pictureSix1";
			this.pictureSix1.Size = new System.Drawing.Size(22, 4);
			this.pictureSix1.TabIndex = 37;
			this.pictureSix1.TabStop = false;
			// 
			// pictureSix5
			// 
			this.pictureSix5.Location = new System.Drawing.Point(50, 124);
			this.pictureSix5.Name = "pictureSix5";
			this.pictureSix5.Size = new System.Drawing.Size(22, 4);
			this.pictureSix5.TabIndex = 41;
			this.pictureSix5.TabStop = false;
			// 
			// pictureSix2
			// 
			this.pictureSix2.Location = new System.Drawing.Point(12, 124);
			this.pictureSix2.Name = "pictureSix2";
			this.pictureSix2.Size = new System.Drawing.Size(22, 4);
			this.pictureSix2.TabIndex = 38;
			this.pictureSix2.TabStop = false;
			// 
			// pictureSix4
			// 
			this.pictureSix4.Location = new System.Drawing.Point(50, 68);
			this.pictureSix4.Name = "pictureSix4";
			this.pictureSix4.Size = new System.Drawing.Size(22, 4);
			this.pictureSix4.TabIndex = 40;
			this.pictureSix4.TabStop = false;
			// 
			// pictureSix3
			// 
			this.pictureSix3.Location = new System.Drawing.Point(50, 12);
			this.pictureSix3.Name = "pictureSix3";
			this.pictureSix3.Size = new System.Drawing.Size(22, 4);
			this.pictureSix3.TabIndex = 39;
			this.pictureSix3.TabStop = false;
			// 
			// pictureSix0
			// 
			this.pictureSix0.Location = new System.Drawing.Point(12, 12);
			this.pictureSix0.Name = "pictureSix0";
			this.pictureSix0.Size = new System.Drawing.Size(22, 4);
			this.pictureSix0.TabIndex = 36;
			this.pictureSix0.TabStop = false;
			// 
			// buttonSixOne
			// 
			this.buttonSixOne.BackColor = System.Drawing.Color.Transparent;
			this.buttonSixOne.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.BackgroundImage")));
			this.buttonSixOne.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSixOne.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Depress")));
			this.buttonSixOne.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Disabled")));
			this.buttonSixOne.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Hover")));
			this.buttonSixOne.Location = new System.Drawing.Point(6, 7);
			this.buttonSixOne.Name = "buttonSixOne";
			this.buttonSixOne.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Normal")));
			this.buttonSixOne.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Selected")));
			this.buttonSixOne.Size = new System.Drawing.Size(35, 51);
			this.buttonSixOne.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonSixOne.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonSixOne.TabIndex = 29;
			this.buttonSixOne.Tag = "0";
			this.buttonSixOne.UseVisualStyleBackColor = false;
			this.buttonSixOne.Click += new System.EventHandler(this.Button_click);
			// 
			// buttonSixFour
			// 
			this.buttonSixFour.BackColor = System.Drawing.Color.Transparent;
			this.buttonSixFour.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.BackgroundImage")));
			this.buttonSixFour.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSixFour.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Depress")));
			this.buttonSixFour.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Disabled")));
			this.buttonSixFour.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Hover")));
			this.buttonSixFour.Location = new System.Drawing.Point(44, 8);
			this.buttonSixFour.Name = "buttonSixFour";
			this.buttonSixFour.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Normal")));
			this.buttonSixFour.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Selected")));
			this.buttonSixFour.Size = new System.Drawing.Size(35, 51);
			this.buttonSixFour.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonSixFour.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonSixFour.TabIndex = 32;
			this.buttonSixFour.Tag = "3";
			this.buttonSixFour.UseVisualStyleBackColor = false;
			this.buttonSixFour.Click += new System.EventHandler(this.Button_click);
			// 
			// buttonSixTwo
			// 
			this.buttonSixTwo.BackColor = System.Drawing.Color.Transparent;
			this.buttonSixTwo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.BackgroundImage")));
			this.buttonSixTwo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSixTwo.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Depress")));
			this.buttonSixTwo.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Disabled")));
			this.buttonSixTwo.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Hover")));
			this.buttonSixTwo.Location = new System.Drawing.Point(6, 64);
			this.buttonSixTwo.Name = "buttonSixTwo";
			this.buttonSixTwo.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Normal")));
			this.buttonSixTwo.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Selected")));
			this.buttonSixTwo.Size = new System.Drawing.Size(35, 51);
			this.buttonSixTwo.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonSixTwo.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonSixTwo.TabIndex = 30;
			this.buttonSixTwo.Tag = "1";
			this.buttonSixTwo.UseVisualStyleBackColor = false;
			this.buttonSixTwo.Click += new System.EventHandler(this.Button_click);
			// 
			// buttonSixThree
			// 
			this.buttonSixThree.BackColor = System.Drawing.Color.Transparent;
			this.buttonSixThree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.BackgroundImage")));
			this.buttonSixThree.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSixThree.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Depress")));
			this.buttonSixThree.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Disabled")));
			this.buttonSixThree.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Hover")));
			this.buttonSixThree.Location = new System.Drawing.Point(6, 120);
			this.buttonSixThree.Name = "buttonSixThree";
			this.buttonSixThree.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Normal")));
			this.buttonSixThree.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Selected")));
			this.buttonSixThree.Size = new System.Drawing.Size(35, 51);
			this.buttonSixThree.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonSixThree.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonSixThree.TabIndex = 31;
			this.buttonSixThree.Tag = "2";
			this.buttonSixThree.UseVisualStyleBackColor = false;
			this.buttonSixThree.Click += new System.EventHandler(this.Button_click);
			// 
			// buttonSixFive
			// 
			this.buttonSixFive.BackColor = System.Drawing.Color.Transparent;
			this.buttonSixFive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.BackgroundImage")));
			this.buttonSixFive.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSixFive.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Depress")));
			this.buttonSixFive.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Disabled")));
			this.buttonSixFive.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Hover")));
			this.buttonSixFive.Location = new System.Drawing.Point(44, 64);
			this.buttonSixFive.Name = "buttonSixFive";
			this.buttonSixFive.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Normal")));
			this.buttonSixFive.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Selected")));
			this.buttonSixFive.Size = new System.Drawing.Size(35, 51);
			this.buttonSixFive.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonSixFive.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonSixFive.TabIndex = 33;
			this.buttonSixFive.Tag = "4";
			this.buttonSixFive.UseVisualStyleBackColor = false;
			this.buttonSixFive.Click += new System.EventHandler(this.Button_click);
			// 
			// buttonSixSix
			// 
			this.buttonSixSix.BackColor = System.Drawing.Color.Transparent;
			this.buttonSixSix.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.BackgroundImage")));
			this.buttonSixSix.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSixSix.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Depress")));
			this.buttonSixSix.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Disabled")));
			this.buttonSixSix.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Hover")));
			this.buttonSixSix.Location = new System.Drawing.Point(44, 120);
			this.buttonSixSix.Name = "buttonSixSix";
			this.buttonSixSix.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Normal")));
			this.buttonSixSix.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Selected")));
			this.buttonSixSix.Size = new System.Drawing.Size(35, 51);
			this.buttonSixSix.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonSixSix.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonSixSix.TabIndex = 34;
			this.buttonSixSix.Tag = "5";
			this.buttonSixSix.UseVisualStyleBackColor = false;
			this.buttonSixSix.Click += new System.EventHandler(this.Button_click);
			// 
			// panelTwo
			// 
			this.panelTwo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTwo.BackgroundImage")));
			this.panelTwo.Controls.Add(this.pictureWave1);
			this.panelTwo.Controls.Add(this.pictureWave0);
			this.panelTwo.Controls.Add(this.buttonWave1);
			this.panelTwo.Controls.Add(this.buttonWave2);
			this.panelTwo.Location = new System.Drawing.Point(8, 8);
			this.panelTwo.Name = "panelTwo";
			this.panelTwo.Size = new System.Drawing.Size(86, 174);
			this.panelTwo.TabIndex = 42;
			// 
			// pictureWave1
			// 
			this.pictureWave1.Location = new System.Drawing.Point(31, 160);
			this.pictureWave1.Name = "pictureWave1";
			this.pictureWave1.Size = new System.Drawing.Size(25, 4);
			this.pictureWave1.TabIndex = 32;
			this.pictureWave1.TabStop = false;
			// 
			// pictureWave0
			// 
			this.pictureWave0.Location = new System.Drawing.Point(32, 11);
			this.pictureWave0.Name = "pictureWave0";
			this.pictureWave0.Size = new System.Drawing.Size(25, 4);
			this.pictureWave0.TabIndex = 31;
			this.pictureWave0.TabStop = false;
			// 
			// buttonWave1
			// 
			this.buttonWave1.BackColor = System.Drawing.Color.Transparent;
			this.buttonWave1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonWave1.BackgroundImage")));
			this.buttonWave1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonWave1.Depress = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Depress")));
			this.buttonWave1.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Disabled")));
			this.buttonWave1.Hover = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Hover")));
			this.buttonWave1.Location = new System.Drawing.Point(5, 7);
			this.buttonWave1.Name = "buttonWave1";
			this.buttonWave1.Normal = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Normal")));
			this.buttonWave1.Selected = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Selected")));
			this.buttonWave1.Size = new System.Drawing.Size(77, 82);
			this.buttonWave1.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonWave1.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonWave1.TabIndex = 29;
			this.buttonWave1.Tag = "0";
			this.buttonWave1.UseVisualStyleBackColor = false;
			this.buttonWave1.Click += new System.EventHandler(this.Button_click);
			// 
			// buttonWave2
			// 
			this.buttonWave2.BackColor = System.Drawing.Color.Transparent;
			this.buttonWave2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonWave2.BackgroundImage")));
			this.buttonWave2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonWave2.Depress = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Depress")));
			this.buttonWave2.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Disabled")));
			this.buttonWave2.Hover = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Hover")));
			this.buttonWave2.Location = new System.Drawing.Point(5, 88);
			this.buttonWave2.Name = "buttonWave2";
			this.buttonWave2.Normal = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Normal")));
			this.buttonWave2.Selected = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Selected")));
			this.buttonWave2.Size = new System.Drawing.Size(77, 80);
			this.buttonWave2.State = Quasario.Common.Driver.C4ButtonState.normal;
			this.buttonWave2.Style = Quasario.Common.Driver.C4Style.background;
			this.buttonWave2.TabIndex = 30;
			this.buttonWave2.Tag = "2";
			this.buttonWave2.UseVisualStyleBackColor = false;
			this.buttonWave2.Click += new System.EventHandler(this.Button_click);
			// 
			// CommandsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelTwo);
			this.Controls.Add(this.panelSix);
			this.Controls.Add(this.panelThree);
			this.Controls.Add(this.grpButton);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(319, 244);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			this.grpButton.ResumeLayout(false);
			this.grpButton.PerformLayout();
			this.panelThree.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureThree2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureThree1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureThree0)).EndInit();
			this.panelSix.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureSix1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSix0)).EndInit();
			this.panelTwo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureWave1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureWave0)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Raised by Send with the code item type, the command's raw description and its data.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;

		/// <summary>
		/// With no subscribers the command is built but dropped.
		/// </summary>
		private void Send(DriverCommand command)
		{
			if(CodeItemChanged != null)
			{
				CodeItemChanged(CodeItemType.DriverCommand, command.RawDescription, command.Data);
			}
		}

		private int CurrentButtonSelection
		{
			get { return m_CurrentButtonSelection; }
			// Runs only when the index changes. It renames the group box, loads the button's LED
			// color into CurrentColor, and on a managed button replaces an LED on/off choice with
			// the Current color choice.
			set
			{
				if(m_CurrentButtonSelection != value)
				{
					m_CurrentButtonSelection = value;
					grpButton.Text = string.Format("Button {0}",  CurrentButtonSelectionDisplay);

					string rgb = m_driver.CurLed(CurrentButtonSelection);
					if(rgb != "")
					{
						CurrentColor = Color.FromArgb(Convert.ToInt32(rgb.Substring(0,2),16), Convert.ToInt32(rgb.Substring(2,2),16), Convert.ToInt32(rgb.Substring(4,2),16));
					}

					// Turning the LED on or off is not kept for managed buttons. The choice moves
					// to LedColor before the next command is built.
					if( m_driver.ManagedFlag(CurrentButtonSelection) &&
						(m_CurrentRadioChoice == LedOnButtonTag || m_CurrentRadioChoice == LedOffButtonTag))
					{
						radioLedOn.Checked = radioLedOff.Checked = false;
						radioLedColor.Checked = true;
						m_CurrentRadioChoice = LedColorButtonTag;
					}
				}
			}

		}

		/// <summary>
		/// One-based number shown to the user. For two buttons, index 0 shows as 1 and index 2
		/// stays 2. For three buttons, 0, 1 and 2 show as 1, 2 and 3.
		/// </summary>
		private int CurrentButtonSelectionDisplay
		{
			get { return (m_driver.ButtonCount == 2 && m_CurrentButtonSelection == 2) ? 2 : m_CurrentButtonSelection + 1; }
		}


		private Color CurrentColor
		{
			set { m_CurrentChooseColor = value; }
			get	{ return m_CurrentChooseColor; }
		}

		/// <summary>
		/// Refreshes the color picker's background and the selected button's strip from the driver,
		/// then repaints.
		/// </summary>
		private void ShowCurrentButtonStatus()
		{
			LEDColorPickButton.BackColor = m_driver.CurTargetColor(CurrentButtonSelection);
			SetPicture(CurrentButtonSelection);
			Invalidate();
		}

		/// <summary>
		/// The C4Button's Tag holds its index as a string. Clicking the button that is already
		/// selected does nothing. Otherwise the current command is sent again for the new button.
		/// </summary>
		private void Button_click(object sender, System.EventArgs e)
		{
			if (sender is C4Button)
			{
				C4Button strip = sender as C4Button;
				if (CurrentButtonSelection != int.Parse((string)strip.Tag))
				{
					CurrentButtonSelection = int.Parse((string)strip.Tag);
					RadioButton_click(this, null);
				}
			}
		}

		/// <summary>
		/// With a RadioButton sender, the command is sent only if that radio is now checked, and
		/// its tag becomes the current choice. Any other sender skips the check and sends the
		/// current choice again.
		/// </summary>
		private void RadioButton_click(object sender, System.EventArgs e)
		{
			bool ok = true;
			if(sender is RadioButton)
			{
				RadioButton rb = sender as RadioButton;
				ok = 	(	(string)rb.Tag == PressButtonTag && radioPress.Checked) ||
						(	(string)rb.Tag == ReleaseButtonTag && radioRelease.Checked) ||
						(	(string)rb.Tag == LedOnButtonTag && radioLedOn.Checked) ||
						(	(string)rb.Tag == LedOffButtonTag && radioLedOff.Checked ) ||
						(	(string)rb.Tag == LedColorButtonTag && radioLedColor.Checked ) ||
						(	(string)rb.Tag == AllLedOnButtonTag && radioAllLedOn.Checked) ||
						(	(string)rb.Tag == AllLedOffButtonTag && radioAllLedOff.Checked ) ||
						(	(string)rb.Tag == AllLedColorButtonTag && radioAllLedColor.Checked) ||
						(	(string)rb.Tag == LedSetOnButtonTag && radioSetLedOn.Checked ) ||
						(	(string)rb.Tag == LedSetOffButtonTag && radioSetLedOff.Checked );

				if(ok)
				{
					m_CurrentRadioChoice = (string) rb.Tag;

					// The color picker is enabled only for choices whose command carries a color.
					if(radioLedColor.Checked || radioAllLedColor.Checked || radioAllLedOn.Checked || radioAllLedOff.Checked || radioSetLedOff.Checked || radioSetLedOn.Checked)
					{
						LEDColorPickButton.Enabled = true;
					}
					else
					{
						LEDColorPickButton.Enabled = false;
					}
				}
			}

			if(ok)
			{
				DriverCommand driverCommand = null;

				string baseDescription;
				bool SendButtonId = true;
				// Two lower-case hex digits per channel. R=255, G=128, B=0 gives "ff8000".
				string colorhex = 	CurrentColor.R.ToString("x02") +
									CurrentColor.G.ToString("x02") +
									CurrentColor.B.ToString("x02") ;
				// A named color gives its name. Any other color gives Color.ToString().
				string colorname = 	CurrentColor.IsNamedColor ? CurrentColor.Name : CurrentColor.ToString();

				switch(m_CurrentRadioChoice)
				{
					case PressButtonTag:
					
						baseDescription = string.Format("Press button: {0} on ", CurrentButtonSelectionDisplay);
						// Every description ends with the literal "NAME" after "on ".
						driverCommand = new DriverCommand((int) DRIVER_COMMAND.PRESS, Command.DO_PUSH.ToString(), baseDescription + "NAME");
						break;
				
					case ReleaseButtonTag:

						baseDescription = string.Format("Release button: {0} on ", CurrentButtonSelectionDisplay);
						driverCommand = new DriverCommand((int) DRIVER_COMMAND.RELEASE, Command.DO_RELEASE.ToString(), baseDescription + "NAME");
						break;

					case LedOnButtonTag:

						baseDescription = string.Format("Turn LED: {0} ON on ", CurrentButtonSelectionDisplay);
						driverCommand = new DriverCommand((int) DRIVER_COMMAND.LedSmart, Command.SET_LED_STATE.ToString(), baseDescription + "NAME");
						driverCommand.AddStaticParameter("STATE", "BOOL", (true).ToString());
						break;
					
					case LedOffButtonTag:

						baseDescription = string.Format("Turn LED: {0} OFF on ", CurrentButtonSelectionDisplay);
						driverCommand = new DriverCommand((int) DRIVER_COMMAND.LedSmart, Command.SET_LED_STATE.ToString(), baseDescription + "NAME");
						driverCommand.AddStaticParameter("STATE", "BOOL", (false).ToString());
						break;

					case LedSetOffButtonTag:

						baseDescription = string.Format("Set LED: {0} off color to {1} on ", CurrentButtonSelectionDisplay, colorname);
						driverCommand = new DriverCommand((int) DRIVER_COMMAND.LedSetOffColorOne, Command.SET_LED_OFF.ToString(), baseDescription + "NAME");
						driverCommand.AddStaticParameter("COLOR", "INTEGER", colorhex);
						break;

					case LedSetOnButtonTag:

						baseDescription = string.Format("Set LED: {0} on color to {1} on ", CurrentButtonSelectionDisplay, colorname);
						driverCommand = new DriverCommand((int) DRIVER_COMMAND.LedSetOnColorOne, Command.SET_LED_ON.ToString(), baseDescription + "NAME");
						driverCommand.AddStaticParameter("COLOR", "INTEGER", colorhex);
						break;
				
					case LedColorButtonTag:

						// This choice takes the driver's target color for the button, not
						// CurrentColor.
						baseDescription = string.Format("Set LED: {0} current color to {1} on ", CurrentButtonSelectionDisplay, m_driver.TargetColorName(CurrentButtonSelection));
						driverCommand = new DriverCommand((int) DRIVER_COMMAND.LedSmartColor, Command.SET_LED_COLOR.ToString(), baseDescription + "NAME");
						driverCommand.AddStaticParameter("COLOR", "INTEGER", m_driver.CurTargetColorStr(CurrentButtonSelection));
						break;

					case AllLedOnButtonTag:

						baseDescription = string.Format("Set all LED on colors to {0} on ", colorname);
						driverCommand = new DriverCommand((int) DRIVER_COMMAND.LedSetOnColorAll, Command.SET_ALL_LED_ON_COLOR.ToString(), baseDescription + "NAME");
						driverCommand.AddStaticParameter("COLOR", "INTEGER", colorhex);
						// Commands that apply to all LEDs carry no BUTTON_ID.
						SendButtonId = false;
						break;

					case AllLedOffButtonTag:

						baseDescription = string.Format("Set all LED off colors to {0} on ", colorname);
						driverCommand = new DriverCommand((int) DRIVER_COMMAND.LedSetOffColorAll, Command.SET_ALL_LED_OFF_COLOR.ToString(), baseDescription + "NAME");
						driverCommand.AddStaticParameter("COLOR", "INTEGER", colorhex);
						SendButtonId = false;
						break;
				
					case AllLedColorButtonTag:

						baseDescription = string.Format("Set all LED current colors to {0} on ", colorname);
						driverCommand = new DriverCommand((int) DRIVER_COMMAND.LedSmartColorAll, Command.SET_ALL_LED_COLOR.ToString(), baseDescription + "NAME");
						driverCommand.AddStaticParameter("COLOR", "INTEGER", colorhex);
						SendButtonId = false;
						break;
				}

				if(SendButtonId)
				{
					// BUTTON_ID is the raw index, not the display number: 2 for the lower button
					// of the two-button layout.
					driverCommand.AddStaticParameter("BUTTON_ID", "INTEGER", CurrentButtonSelection.ToString());
				}

				Send(driverCommand);
			}

			// Runs even when the click was not accepted, so the picker and the strip always match
			// the driver.
			ShowCurrentButtonStatus();
		}


		/// <summary>
		/// Opens a picker seeded with the button's target color. Only a different color is written
		/// back to the driver, stored as CurrentColor and sent again through the current choice.
		/// </summary>
		private void LEDColorButton_click(object sender, System.EventArgs e)
		{
			Color tempColor = m_driver.CurTargetColor(CurrentButtonSelection);
			Color newColor = Utility.getNewColor(tempColor);

			if(newColor != tempColor)
			{
				m_driver.CurTargetColor(CurrentButtonSelection, newColor);
				CurrentColor = newColor;
				RadioButton_click(this, null);
			}
		}

	}
}
