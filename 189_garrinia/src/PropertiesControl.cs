/*
 * A WinForms panel that shows and edits the LED colors of a keypad's buttons through a Driver. The
 * constructor maps the driver's button indices to the small picture boxes that act as LED strips.
 * Load then fetches properties from the driver, shows the one panel that matches the button count,
 * paints every strip, selects button 0 and subscribes RegenerateDisplay to the driver's
 * UpdateDisplay event, which Dispose removes. Colors move between the driver and the UI as
 * six-hex-digit strings, red first, then green, then blue. Clicking a keypad button changes the
 * selection, and the color buttons write new values back for the selected index.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;

namespace garrinia
{
    /// <summary>
    /// Summary description for PropertiesControl.
    /// </summary>
    public class PropertiesControl : UserControl
    {
        private GroupBox groupLED;
        private C4Button buttonThree;
        private C4Button buttonTwo;
        private C4Button buttonOne;
        private C4Button buttonWave2;
        private C4Button buttonWave1;
        private C4Button buttonSixSix;
        private C4Button buttonSixFive;
        private C4Button buttonSixFour;
        private C4Button buttonSixThree;
        private C4Button buttonSixTwo;
        private C4Button buttonSixOne;
        private Panel panelThree;
        private Panel panelSix;
        private Panel panelTwo;
        private PictureBox pictureOff;
        private ImageButton offColor;
        private ImageButton onColor;
        private PictureBox pictureWave0;
        private PictureBox pictureWave1;
        private PictureBox pictureThree0;
        private PictureBox pictureThree1;
        private PictureBox pictureThree2;
        private PictureBox pictureSix0;
        private PictureBox pictureSix1;
        private PictureBox pictureSix2;
        private PictureBox pictureSix3;
        private PictureBox pictureSix4;
        private PictureBox pictureSix5;
        readonly Driver m_driver;
        private System.ComponentModel.Container components;
        private Label GatewayLabel;
        private TextBox NetworkChannelTextBox;
        private TextBox textBox1;
        private GroupBox NetworkGroupBox;
        private Label label1;
        private Label label2;
        private TextBox VersionTextBox;
        private TextBox MACTextBox;
        private CheckBox checkBox_FollowBoundColor;
        /// <summary>
        /// Indexed by driver button index. In the two-button layout slot 1 is null, so the two
        /// strips sit at indices 0 and 2, matching the Tags "0" and "2" on buttonWave1 and
        /// buttonWave2.
        /// </summary>
        PictureBox[] ButtonPictures;

        //------------------------------------------------------------------
        // Designer Code
        //------------------------------------------------------------------
        [SuppressMessage("Minor Code Smell", "S1186:Methods should not be empty", Justification = "Created by designer")]
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "Created by designer")]
        public PropertiesControl()
        {
            m_driver = null;
            InitializeComponent();
        }

        public PropertiesControl(Driver driver)
        {
            // Must run before the switch, because it creates the picture boxes the arrays
            // reference. Called later, the arrays would hold only nulls.
            InitializeComponent();

            m_driver = driver;

            switch (m_driver.ButtonCount)
            {
                case 2:
                    // The null in the middle is skipped by SetPicture's null check, so index 1 is
                    // never painted for a two-button keypad.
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

        private void PropertiesControl_Load(object sender, System.EventArgs e)
        {
            // Fetched before any driver state is read below, so the panels, strips and selection
            // reflect the device's current properties.
            m_driver.GetProperties();

            // All three panels share the same location and size, so hiding all of them first
            // leaves at most one layout visible.
            panelTwo.Visible = false;
            panelThree.Visible = false;
            panelSix.Visible = false;
            int count = m_driver.ButtonCount;
            switch (count)
            {
                case 2:
                    {
                        panelTwo.Visible = true;
                        break;
                    }
                case 3:
                    {
                        panelThree.Visible = true;
                        break;
                    }
                case 6:
                    {
                        panelSix.Visible = true;
                        break;
                    }
            }

            // The bound is inclusive of MaxButtonIndex.
            for (int x = 0; x <= m_driver.MaxButtonIndex; x++)
                SetPicture(x);

            // Goes through the property setter, which also rewrites CurrentButtonLabel.
            CurrentButtonSelection = 0;

            RegenerateDisplay();
            // The subscription is made only after the first full paint. Dispose removes it.
            m_driver.UpdateDisplay += RegenerateDisplay;
        }

        void SetPicture(int button)
        {
            string lightvalue;
            // A managed button shows its on or off color depending on CurState. Otherwise the
            // strip shows whatever CurLed holds.
            if (m_driver.ManagedFlag(button))
            {
                lightvalue = m_driver.CurState(button) ? m_driver.OnLed(button) : m_driver.OffLed(button);
            }
            else
                lightvalue = m_driver.CurLed(button);

            PictureBox pb = ButtonPictures[button];
            // Skips null slots, missing strings and strings shorter than six characters.
            if (pb != null && lightvalue != null && 5 < lightvalue.Length)
            {
                int r, g, b;
                // Each pair of characters is read as base 16. For example, "ff8000" gives r=255,
                // g=128, b=0.
                r = Convert.ToInt32(lightvalue.Substring(0, 2), 16);
                g = Convert.ToInt32(lightvalue.Substring(2, 2), 16);
                b = Convert.ToInt32(lightvalue.Substring(4, 2), 16);

                pb.BackColor = Color.FromArgb(r, g, b);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The event's delegate holds a reference to this control, so it is removed here to
                // stop the driver from calling into a disposed control.
                if (m_driver != null)
                    m_driver.UpdateDisplay -= RegenerateDisplay;
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
            this.groupLED = new System.Windows.Forms.GroupBox();
            this.checkBox_FollowBoundColor = new System.Windows.Forms.CheckBox();
            this.DoesManagementCheck = new System.Windows.Forms.CheckBox();
            this.CurrentButtonLabel = new System.Windows.Forms.Label();
            this.panelTwo = new System.Windows.Forms.Panel();
            this.pictureWave1 = new System.Windows.Forms.PictureBox();
            this.pictureWave0 = new System.Windows.Forms.PictureBox();
            this.buttonWave1 = new Quasario.Common.Driver.C4Button();
            this.buttonWave2 = new Quasario.Common.Driver.C4Button();
            this.offColor = new Quasario.Designer.Controls.ImageButton();
            this.onColor = new Quasario.Designer.Controls.ImageButton();
            this.LabelColorOff = new System.Windows.Forms.Label();
            this.LabelColorOn = new System.Windows.Forms.Label();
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
            this.panelThree = new System.Windows.Forms.Panel();
            this.pictureThree2 = new System.Windows.Forms.PictureBox();
            this.pictureThree1 = new System.Windows.Forms.PictureBox();
            this.pictureThree0 = new System.Windows.Forms.PictureBox();
            this.buttonThree = new Quasario.Common.Driver.C4Button();
            this.buttonTwo = new Quasario.Common.Driver.C4Button();
            this.buttonOne = new Quasario.Common.Driver.C4Button();
            this.pictureOff = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.NetworkChannelTextBox = new System.Windows.Forms.TextBox();
            this.GatewayLabel = new System.Windows.Forms.Label();
            this.NetworkGroupBox = new System.Windows.Forms.GroupBox();
            this.VersionTextBox = new System.Windows.Forms.TextBox();
            this.MACTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupLED.SuspendLayout();
            this.panelTwo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWave1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWave0)).BeginInit();
            this.panelSix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix0)).BeginInit();
            this.panelThree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOff)).BeginInit();
            this.NetworkGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupLED
            // 
            this.groupLED.BackColor = System.Drawing.Color.White;
            this.groupLED.Controls.Add(this.checkBox_FollowBoundColor);
            this.groupLED.Controls.Add(this.DoesManagementCheck);
            this.groupLED.Controls.Add(this.CurrentButtonLabel);
            this.groupLED.Controls.Add(this.panelTwo);
            this.groupLED.Controls.Add(this.offColor);
            this.groupLED.Controls.Add(this.onColor);
            this.groupLED.Controls.Add(this.LabelColorOff);
            this.groupLED.Controls.Add(this.LabelColorOn);
            this.groupLED.Controls.Add(this.panelSix);
            this.groupLED.Controls.Add(this.panelThree);
            this.groupLED.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupLED.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupLED.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupLED.Location = new System.Drawing.Point(0, 0);
            this.groupLED.Name = "groupLED";
            this.groupLED.Size = new System.Drawing.Size(424, 208);
            this.groupLED.TabIndex = 37;
            this.groupLED.TabStop = false;
            this.groupLED.Text = "LED";
            // 
            // checkBox_FollowBoundColor
            // 
            this.checkBox_FollowBoundColor.AutoSize = true;
            this.checkBox_FollowBoundColor.Location = new System.Drawing.Point(19, 104);
            this.checkBox_FollowBoundColor.Name = "checkBox_FollowBoundColor";
            this.checkBox_FollowBoundColor.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBox_FollowBoundColor.Size = new System.Drawing.Size(135, 17);
            this.checkBox_FollowBoundColor.TabIndex = 44;
            this.checkBox_FollowBoundColor.Text = "Follow Bound Color";
            this.checkBox_FollowBoundColor.UseVisualStyleBackColor = true;
            this.checkBox_FollowBoundColor.Click += new System.EventHandler(this.checkBox_FollowBoundColor_Click);
            // 
            // DoesManagementCheck
            // 
            this.DoesManagementCheck.Location = new System.Drawing.Point(19, 80);
            this.DoesManagementCheck.Name = "DoesManagementCheck";
            this.DoesManagementCheck.Size = new System.Drawing.Size(136, 24);
            this.DoesManagementCheck.TabIndex = 43;
            this.DoesManagementCheck.Text = "Keypad Managed";
            this.DoesManagementCheck.Click += new System.EventHandler(this.ManagedCheck_click);
            // 
            // CurrentButtonLabel
            // 
            this.CurrentButtonLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))),
                ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.CurrentButtonLabel.Location = new System.Drawing.Point(24, 32);
            this.CurrentButtonLabel.Name = "CurrentButtonLabel";
            this.CurrentButtonLabel.Size = new System.Drawing.Size(100, 16);
            this.CurrentButtonLabel.TabIndex = 42;
            this.CurrentButtonLabel.Text = "Button";
            // 
            // panelTwo
            // 
            this.panelTwo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTwo.BackgroundImage")));
            this.panelTwo.Controls.Add(this.pictureWave1);
            this.panelTwo.Controls.Add(this.pictureWave0);
            this.panelTwo.Controls.Add(this.buttonWave1);
            this.panelTwo.Controls.Add(this.buttonWave2);
            this.panelTwo.Location = new System.Drawing.Point(168, 24);
            this.panelTwo.Name = "panelTwo";
            this.panelTwo.Size = new System.Drawing.Size(86, 174);
            this.panelTwo.TabIndex = 41;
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
            this.buttonWave1.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonWave1.Depress")));
            this.buttonWave1.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonWave1.Disabled")));
            this.buttonWave1.Hover = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Hover")));
            this.buttonWave1.Location = new System.Drawing.Point(5, 7);
            this.buttonWave1.Name = "buttonWave1";
            this.buttonWave1.Normal = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Normal")));
            this.buttonWave1.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonWave1.Selected")));
            this.buttonWave1.Size = new System.Drawing.Size(77, 82);
            this.buttonWave1.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonWave1.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonWave1.TabIndex = 29;
            this.buttonWave1.Tag = "0";
            this.buttonWave1.UseVisualStyleBackColor = false;
            this.buttonWave1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonWave2
            // 
            this.buttonWave2.BackColor = System.Drawing.Color.Transparent;
            this.buttonWave2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonWave2.BackgroundImage")));
            this.buttonWave2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonWave2.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonWave2.Depress")));
            this.buttonWave2.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonWave2.Disabled")));
            this.buttonWave2.Hover = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Hover")));
            this.buttonWave2.Location = new System.Drawing.Point(5, 88);
            this.buttonWave2.Name = "buttonWave2";
            this.buttonWave2.Normal = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Normal")));
            this.buttonWave2.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonWave2.Selected")));
            this.buttonWave2.Size = new System.Drawing.Size(77, 80);
            this.buttonWave2.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonWave2.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonWave2.TabIndex = 30;
            this.buttonWave2.Tag = "2";
            this.buttonWave2.UseVisualStyleBackColor = false;
            this.buttonWave2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // offColor
            // 
            this.offColor.BackColor = System.Drawing.Color.White;
            this.offColor.DisabledImage = null;
            this.offColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.offColor.HotImage = ((System.Drawing.Image)(resources.GetObject("offColor.HotImage")));
            this.offColor.Image = ((System.Drawing.Image)(resources.GetObject("offColor.Image")));
            this.offColor.Location = new System.Drawing.Point(112, 168);
            this.offColor.Name = "offColor";
            this.offColor.NormalImage = ((System.Drawing.Image)(resources.GetObject("offColor.NormalImage")));
            this.offColor.PressedImage = null;
            this.offColor.Size = new System.Drawing.Size(20, 20);
            this.offColor.TabIndex = 37;
            this.offColor.UseVisualStyleBackColor = false;
            this.offColor.Click += new System.EventHandler(this.offColor_Click);
            // 
            // onColor
            // 
            this.onColor.BackColor = System.Drawing.Color.White;
            this.onColor.DisabledImage = null;
            this.onColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.onColor.HotImage = ((System.Drawing.Image)(resources.GetObject("onColor.HotImage")));
            this.onColor.Image = ((System.Drawing.Image)(resources.GetObject("onColor.Image")));
            this.onColor.Location = new System.Drawing.Point(112, 138);
            this.onColor.Name = "onColor";
            this.onColor.NormalImage = ((System.Drawing.Image)(resources.GetObject("onColor.NormalImage")));
            this.onColor.PressedImage = null;
            this.onColor.Size = new System.Drawing.Size(20, 20);
            this.onColor.TabIndex = 36;
            this.onColor.UseVisualStyleBackColor = false;
            this.onColor.Click += new System.EventHandler(this.onColor_Click);
            // 
            // LabelColorOff
            // 
            this.LabelColorOff.BackColor = System.Drawing.Color.White;
            this.LabelColorOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelColorOff.Location = new System.Drawing.Point(16, 174);
            this.LabelColorOff.Name = "LabelColorOff";
            this.LabelColorOff.Size = new System.Drawing.Size(88, 23);
            this.LabelColorOff.TabIndex = 30;
            this.LabelColorOff.Text = "Off  Color";
            // 
            // LabelColorOn
            // 
            this.LabelColorOn.BackColor = System.Drawing.Color.White;
            this.LabelColorOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelColorOn.Location = new System.Drawing.Point(16, 144);
            this.LabelColorOn.Name = "LabelColorOn";
            this.LabelColorOn.Size = new System.Drawing.Size(88, 23);
            this.LabelColorOn.TabIndex = 29;
            this.LabelColorOn.Text = "On  Color";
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
            this.panelSix.Location = new System.Drawing.Point(168, 24);
            this.panelSix.Name = "panelSix";
            this.panelSix.Size = new System.Drawing.Size(86, 174);
            this.panelSix.TabIndex = 40;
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
            this.buttonSixOne.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Depress")));
            this.buttonSixOne.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Disabled")));
            this.buttonSixOne.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Hover")));
            this.buttonSixOne.Location = new System.Drawing.Point(6, 7);
            this.buttonSixOne.Name = "buttonSixOne";
            this.buttonSixOne.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Normal")));
            this.buttonSixOne.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Selected")));
            this.buttonSixOne.Size = new System.Drawing.Size(35, 51);
            this.buttonSixOne.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonSixOne.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonSixOne.TabIndex = 29;
            this.buttonSixOne.Tag = "0";
            this.buttonSixOne.UseVisualStyleBackColor = false;
            this.buttonSixOne.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonSixFour
            // 
            this.buttonSixFour.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixFour.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.BackgroundImage")));
            this.buttonSixFour.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixFour.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Depress")));
            this.buttonSixFour.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Disabled")));
            this.buttonSixFour.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Hover")));
            this.buttonSixFour.Location = new System.Drawing.Point(44, 8);
            this.buttonSixFour.Name = "buttonSixFour";
            this.buttonSixFour.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Normal")));
            this.buttonSixFour.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Selected")));
            this.buttonSixFour.Size = new System.Drawing.Size(35, 51);
            this.buttonSixFour.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonSixFour.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonSixFour.TabIndex = 32;
            this.buttonSixFour.Tag = "3";
            this.buttonSixFour.UseVisualStyleBackColor = false;
            this.buttonSixFour.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonSixTwo
            // 
            this.buttonSixTwo.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixTwo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.BackgroundImage")));
            this.buttonSixTwo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixTwo.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Depress")));
            this.buttonSixTwo.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Disabled")));
            this.buttonSixTwo.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Hover")));
            this.buttonSixTwo.Location = new System.Drawing.Point(6, 64);
            this.buttonSixTwo.Name = "buttonSixTwo";
            this.buttonSixTwo.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Normal")));
            this.buttonSixTwo.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Selected")));
            this.buttonSixTwo.Size = new System.Drawing.Size(35, 51);
            this.buttonSixTwo.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonSixTwo.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonSixTwo.TabIndex = 30;
            this.buttonSixTwo.Tag = "1";
            this.buttonSixTwo.UseVisualStyleBackColor = false;
            this.buttonSixTwo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonSixThree
            // 
            this.buttonSixThree.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixThree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.BackgroundImage")));
            this.buttonSixThree.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixThree.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Depress")));
            this.buttonSixThree.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Disabled")));
            this.buttonSixThree.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Hover")));
            this.buttonSixThree.Location = new System.Drawing.Point(6, 120);
            this.buttonSixThree.Name = "buttonSixThree";
            this.buttonSixThree.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Normal")));
            this.buttonSixThree.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Selected")));
            this.buttonSixThree.Size = new System.Drawing.Size(35, 51);
            this.buttonSixThree.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonSixThree.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonSixThree.TabIndex = 31;
            this.buttonSixThree.Tag = "2";
            this.buttonSixThree.UseVisualStyleBackColor = false;
            this.buttonSixThree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonSixFive
            // 
            this.buttonSixFive.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixFive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.BackgroundImage")));
            this.buttonSixFive.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixFive.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Depress")));
            this.buttonSixFive.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Disabled")));
            this.buttonSixFive.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Hover")));
            this.buttonSixFive.Location = new System.Drawing.Point(44, 64);
            this.buttonSixFive.Name = "buttonSixFive";
            this.buttonSixFive.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Normal")));
            this.buttonSixFive.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Selected")));
            this.buttonSixFive.Size = new System.Drawing.Size(35, 51);
            this.buttonSixFive.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonSixFive.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonSixFive.TabIndex = 33;
            this.buttonSixFive.Tag = "4";
            this.buttonSixFive.UseVisualStyleBackColor = false;
            this.buttonSixFive.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonSixSix
            // 
            this.buttonSixSix.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixSix.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.BackgroundImage")));
            this.buttonSixSix.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixSix.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Depress")));
            this.buttonSixSix.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Disabled")));
            this.buttonSixSix.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Hover")));
            this.buttonSixSix.Location = new System.Drawing.Point(44, 120);
            this.buttonSixSix.Name = "buttonSixSix";
            this.buttonSixSix.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Normal")));
            this.buttonSixSix.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Selected")));
            this.buttonSixSix.Size = new System.Drawing.Size(35, 51);
            this.buttonSixSix.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonSixSix.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonSixSix.TabIndex = 34;
            this.buttonSixSix.Tag = "5";
            this.buttonSixSix.UseVisualStyleBackColor = false;
            this.buttonSixSix.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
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
            this.panelThree.Location = new System.Drawing.Point(168, 24);
            this.panelThree.Name = "panelThree";
            this.panelThree.Size = new System.Drawing.Size(86, 174);
            this.panelThree.TabIndex = 39;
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
            this.buttonThree.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonThree.Depress")));
            this.buttonThree.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonThree.Disabled")));
            this.buttonThree.Hover = ((System.Drawing.Image)(resources.GetObject("buttonThree.Hover")));
            this.buttonThree.Location = new System.Drawing.Point(6, 118);
            this.buttonThree.Name = "buttonThree";
            this.buttonThree.Normal = ((System.Drawing.Image)(resources.GetObject("buttonThree.Normal")));
            this.buttonThree.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonThree.Selected")));
            this.buttonThree.Size = new System.Drawing.Size(73, 51);
            this.buttonThree.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonThree.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonThree.TabIndex = 31;
            this.buttonThree.Tag = "2";
            this.buttonThree.UseVisualStyleBackColor = false;
            this.buttonThree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonTwo
            // 
            this.buttonTwo.BackColor = System.Drawing.Color.Transparent;
            this.buttonTwo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTwo.BackgroundImage")));
            this.buttonTwo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonTwo.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonTwo.Depress")));
            this.buttonTwo.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonTwo.Disabled")));
            this.buttonTwo.Hover = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Hover")));
            this.buttonTwo.Location = new System.Drawing.Point(6, 62);
            this.buttonTwo.Name = "buttonTwo";
            this.buttonTwo.Normal = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Normal")));
            this.buttonTwo.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonTwo.Selected")));
            this.buttonTwo.Size = new System.Drawing.Size(73, 51);
            this.buttonTwo.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonTwo.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonTwo.TabIndex = 30;
            this.buttonTwo.Tag = "1";
            this.buttonTwo.UseVisualStyleBackColor = false;
            this.buttonTwo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonOne
            // 
            this.buttonOne.BackColor = System.Drawing.Color.Transparent;
            this.buttonOne.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOne.BackgroundImage")));
            this.buttonOne.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOne.Depress =
                ((System.Drawing.Image)(resources.GetObject("buttonOne.Depress")));
            this.buttonOne.Disabled =
                ((System.Drawing.Image)(resources.GetObject("buttonOne.Disabled")));
            this.buttonOne.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOne.Hover")));
            this.buttonOne.Location = new System.Drawing.Point(6, 6);
            this.buttonOne.Name = "buttonOne";
            this.buttonOne.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOne.Normal")));
            this.buttonOne.Selected =
                ((System.Drawing.Image)(resources.GetObject("buttonOne.Selected")));
            this.buttonOne.Size = new System.Drawing.Size(73, 51);
            this.buttonOne.State = Quasario.Common.Driver.C4ButtonState.State0;
            this.buttonOne.Style = Quasario.Common.Driver.C4Style.Momentary;
            this.buttonOne.TabIndex = 29;
            this.buttonOne.Tag = "0";
            this.buttonOne.UseVisualStyleBackColor = false;
            this.buttonOne.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // pictureOff
            // 
            this.pictureOff.Location = new System.Drawing.Point(0, 0);
            this.pictureOff.Name = "pictureOff";
            this.pictureOff.Size = new System.Drawing.Size(100, 50);
            this.pictureOff.TabIndex = 0;
            this.pictureOff.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 0;
            // 
            // NetworkChannelTextBox
            // 
            this.NetworkChannelTextBox.Location = new System.Drawing.Point(0, 0);
            this.NetworkChannelTextBox.Name = "NetworkChannelTextBox";
            this.NetworkChannelTextBox.Size = new System.Drawing.Size(100, 20);
            this.NetworkChannelTextBox.TabIndex = 0;
            // 
            // GatewayLabel
            // 
            this.GatewayLabel.Location = new System.Drawing.Point(0, 0);
            this.GatewayLabel.Name = "GatewayLabel";
            this.GatewayLabel.Size = new System.Drawing.Size(100, 23);
            this.GatewayLabel.TabIndex = 0;
            // 
            // NetworkGroupBox
            // 
            this.NetworkGroupBox.Controls.Add(this.VersionTextBox);
            this.NetworkGroupBox.Controls.Add(this.MACTextBox);
            this.NetworkGroupBox.Controls.Add(this.label1);
            this.NetworkGroupBox.Controls.Add(this.label2);
            this.NetworkGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.NetworkGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NetworkGroupBox.Location = new System.Drawing.Point(0, 208);
            this.NetworkGroupBox.Name = "NetworkGroupBox";
            this.NetworkGroupBox.Size = new System.Drawing.Size(424, 88);
            this.NetworkGroupBox.TabIndex = 38;
            this.NetworkGroupBox.TabStop = false;
            this.NetworkGroupBox.Text = "Network";
            // 
            // VersionTextBox
            // 
            this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif",
                8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionTextBox.Location = new System.Drawing.Point(168, 46);
            this.VersionTextBox.MaxLength = 32;
            this.VersionTextBox.Name = "VersionTextBox";
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
            this.VersionTextBox.TabIndex = 16;
            // 
            // MACTextBox
            // 
            this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif",
                8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MACTextBox.Location = new System.Drawing.Point(8, 46);
            this.MACTextBox.MaxLength = 32;
            this.MACTextBox.Name = "MACTextBox";
            this.MACTextBox.ReadOnly = true;
            this.MACTextBox.Size = new System.Drawing.Size(112, 20);
            this.MACTextBox.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "MAC";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(168, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Version:";
            // 
            // PropertiesControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.NetworkGroupBox);
            this.Controls.Add(this.groupLED);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(424, 319);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupLED.ResumeLayout(false);
            this.groupLED.PerformLayout();
            this.panelTwo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureWave1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWave0)).EndInit();
            this.panelSix.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix0)).EndInit();
            this.panelThree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOff)).EndInit();
            this.NetworkGroupBox.ResumeLayout(false);
            this.NetworkGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        //------------------------------------------------------------------
        // end Designer Code
        //------------------------------------------------------------------

        void RegenerateDisplay()
        {
            // When the driver raises UpdateDisplay off the UI thread, the call is marshalled back
            // through Invoke. Invoke needs a created handle, and any exception it throws is
            // swallowed.
            if (IsHandleCreated && this.InvokeRequired && !Disposing && !IsDisposed)        // This would happen if the parent (this) has been created but not the control itself
            {
                try
                {
                    Invoke(new EventHandlerDisplayUpdate(RegenerateDisplay));
                }
                catch { }
            }
            else
            {
                // Runs on the UI thread. It refreshes the selected button's controls, the MAC and
                // firmware text, then every LED strip.
                ShowCurrentButtonStatus();
                MACTextBox.Text = m_driver.CurrentMAC;
                VersionTextBox.Text = m_driver.CurrentFirmwareVersion;
                for (int x = 0; x <= m_driver.MaxButtonIndex; x++)
                    SetPicture(x);
            }
        }
        private Label CurrentButtonLabel;
        private int m_selected;
        private int CurrentButtonSelection
        {
            set
            {
                m_selected = value;
                // The displayed number is the index plus one, except for index 2 on a two-button
                // keypad. For example, with three buttons index 2 shows "Button 3"; with two
                // buttons index 2 shows "Button 2" and index 0 shows "Button 1".
                CurrentButtonLabel.Text = string.Format("Button {0}", (m_driver.ButtonCount == 2) && (m_selected == 2) ? 2 : m_selected + 1);
            }
            get
            {
                return m_selected;
            }
        }
        private CheckBox DoesManagementCheck;
        private Label LabelColorOff;
        private Label LabelColorOn;
        void ShowCurrentButtonStatus()
        {
            if (IsDisposed)
                return;

            bool managed = m_driver.ManagedFlag(CurrentButtonSelection);
            bool following = m_driver.FollowColorFlag(CurrentButtonSelection);
            bool bound = m_driver.IsControlBound(CurrentButtonSelection);
            // Color picking is turned off only when the button both follows the bound color and is
            // bound.
            bool enable = !(following && bound);

            // A bound button's management flag cannot be changed from here.
            DoesManagementCheck.Enabled = !bound;
            checkBox_FollowBoundColor.Checked = following;
            DoesManagementCheck.Checked = managed;
            // The two branches read the same OnLed and OffLed values; only the label texts differ.
            // These parses have no length check, unlike SetPicture.
            if (managed)
            {
                LabelColorOn.Text = "Push Color";
                string lValue = m_driver.OnLed(CurrentButtonSelection);
                onColor.BackColor = Color.FromArgb(Convert.ToInt32(lValue.Substring(0, 2), 16),
                                                Convert.ToInt32(lValue.Substring(2, 2), 16),
                                                Convert.ToInt32(lValue.Substring(4, 2), 16));

                LabelColorOff.Text = "Release Color";
                lValue = m_driver.OffLed(CurrentButtonSelection);
                offColor.BackColor = Color.FromArgb(Convert.ToInt32(lValue.Substring(0, 2), 16),
                                                 Convert.ToInt32(lValue.Substring(2, 2), 16),
                                                 Convert.ToInt32(lValue.Substring(4, 2), 16));

            }
            else
            {
                LabelColorOn.Text = "On Color";
                string lValue = m_driver.OnLed(CurrentButtonSelection);
                onColor.BackColor = Color.FromArgb(Convert.ToInt32(lValue.Substring(0, 2), 16),
                                                Convert.ToInt32(lValue.Substring(2, 2), 16),
                                                Convert.ToInt32(lValue.Substring(4, 2), 16));

                LabelColorOff.Text = "Off Color";
                lValue = m_driver.OffLed(CurrentButtonSelection);
                offColor.BackColor = Color.FromArgb(Convert.ToInt32(lValue.Substring(0, 2), 16),
                                                 Convert.ToInt32(lValue.Substring(2, 2), 16),
                                                 Convert.ToInt32(lValue.Substring(4, 2), 16));
            }

            ColorPickingEnabled = enable;

            // Repaints only the selected button's strip, since managed state may have changed
            // which color it shows.
            SetPicture(CurrentButtonSelection);
            Invalidate();
        }
        /// <summary>
        /// Write-only. It enables or disables both swatch buttons and their labels together.
        /// </summary>
        private bool ColorPickingEnabled
        {
            set
            {
                LabelColorOn.Enabled = value;
                onColor.Enabled = value;
                LabelColorOff.Enabled = value;
                offColor.Enabled = value;
            }
        }

        /// <summary>
        /// Starts from the stored on color and asks Utility.getNewColor for a replacement.
        /// </summary>
        void onColor_Click(object sender, EventArgs e)
        {
            Color currentColor = Utility.stringToColor(m_driver.OnLed(CurrentButtonSelection));
            Color newColor = Utility.getNewColor(currentColor);
            // An unchanged color skips the write, so the driver is only updated on a real change.
            if (newColor != currentColor)
            {
                // Save the color data.
                int red, green, blue;
                red = Convert.ToInt32(newColor.R);
                green = Convert.ToInt32(newColor.G);
                blue = Convert.ToInt32(newColor.B);

                UpdateOnLed(CurrentButtonSelection, red, green, blue);
                // Only the on swatch and this button's strip are refreshed here. The off-color
                // handler instead redraws everything through ShowCurrentButtonStatus.
                onColor.BackColor = newColor;
                SetPicture(CurrentButtonSelection);
            }
            Invalidate();
        }

        void offColor_Click(object sender, EventArgs e)
        {
            Color currentColor = Utility.stringToColor(m_driver.OffLed(CurrentButtonSelection));
            Color newColor = Utility.getNewColor(currentColor);
            if (newColor != currentColor)
            {
                // Save the color data.
                int red, green, blue;
                red = Convert.ToInt32(newColor.R);
                green = Convert.ToInt32(newColor.G);
                blue = Convert.ToInt32(newColor.B);

                UpdateOffLed(CurrentButtonSelection, red, green, blue);
                ShowCurrentButtonStatus();
            }
            Invalidate();
        }
        //------------------------------------------
        //  Update a single LED
        //------------------------------------------
        void UpdateCurLed(int number, int iRed, int iGreen, int iBlue)
        {
            // The "x02" format gives two lowercase hex digits per channel. For example, (255, 128,
            // 0) becomes "ff8000", which the Convert.ToInt32 base-16 parsing reads back unchanged.
            m_driver.CurLed(number, iRed.ToString("x02") + iGreen.ToString("x02") + iBlue.ToString("x02"));
        }
        void UpdateOnLed(int number, int iRed, int iGreen, int iBlue)
        {
            m_driver.OnLed(number, iRed.ToString("x02") + iGreen.ToString("x02") + iBlue.ToString("x02"));
        }
        void UpdateOffLed(int number, int iRed, int iGreen, int iBlue)
        {
            m_driver.OffLed(number, iRed.ToString("x02") + iGreen.ToString("x02") + iBlue.ToString("x02"));
        }

        void button_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender is C4Button)
            {
                // Each keypad button's Tag holds its driver index as a string, for example "3" on
                // buttonSixFour.
                int selectedButton = int.Parse((string)((C4Button)sender).Tag);
                CurrentButtonSelection = selectedButton;
                ShowCurrentButtonStatus();
            }
        }
        void ManagedCheck_click(object sender, EventArgs e)
        {
            // A CheckBox toggles Checked before raising Click, so the value written here is the
            // new state.
            m_driver.ManagedFlag(CurrentButtonSelection, DoesManagementCheck.Checked);
        }

        void checkBox_FollowBoundColor_Click(object sender, EventArgs e)
        {
            m_driver.FollowColorFlag(CurrentButtonSelection, checkBox_FollowBoundColor.Checked);
            // This is the same rule as in ShowCurrentButtonStatus, !(following && bound), written
            // out with De Morgan's law.
            ColorPickingEnabled = !checkBox_FollowBoundColor.Checked || !m_driver.IsControlBound(CurrentButtonSelection);
            Invalidate();
        }
    }
}
