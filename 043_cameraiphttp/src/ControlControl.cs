/*
 * Runs a camera control panel. Image labels call the driver's tilt, pan, zoom, focus, home and
 * preset methods, and a click on the snapshot box sends a CLICK_POSITION command. On load the
 * control requests a capture, subscribes to driver events and parses the button_list and
 * display_type capability XML, which the constructor read, to size a nested button grid. Each
 * NewSnap event loads the named image into the preview. While the view is live, each NewSnap also
 * requests the next capture, so snapshots keep coming in a chain that Load starts.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using Quasario.Common.Driver;
using Quasario.Client;
using System.Drawing.Imaging;

namespace camera_ip_http
{
    public class ControlControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Driver passed in at construction. Every command and event of this control goes through
        /// it.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// ButtonList and DisplayType hold the capability fragments wrapped in a single root
        /// element. A fragment with several top-level elements only parses as one XmlDocument
        /// inside such a root.
        /// </summary>
        private readonly string ButtonList;
        private readonly string DisplayType;
        private bool m_inView;

        /// <summary>
        /// Created in ControlControl_Load rather than the constructor. Code that reads MaxWidth
        /// must run after that point.
        /// </summary>
        private ButtonArray m_FormButtons;
        private System.Windows.Forms.ImageList imageList1;
        private PictureBox pb_Snap;
        private Label labelUp;
        private Label labelDown;
        private Label labelLeft;
        private Label labelRight;
        private Label labelZoomIn;
        private Label labelAutoFocus;
        private Label labelFocusNear;
        private Label labelFocusFar;
        private Label label1;
        private Label label2;
        private Label labelZoomOut;
        private Label labelHomePosition;
        private Label labelPreset1;
        private Label labelPreset2;
        private Label labelPreset3;
        private Label labelPreset4;
        private Label labelPreset5;
        private Label labelPreset6;
        private Label labelPreset7;
        private Label labelPreset8;
        private ComboBox comboBoxResolution;
        private Label label3;
        private Label label4;
        private ComboBox comboBoxMode;
        private Label labelFocusFarx2;
        private Label labelFocusNearx2;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only reads the capabilities and keeps them here. Parsing is deferred to the Load
        /// handler, where the button array exists to record sizes.
        /// </summary>
        public ControlControl(Driver driver)
        {
            InitializeComponent();

            m_driver = driver;
            IDictionary connections = m_driver.Connections;
            string ConnectionCount = connections.Count.ToString();

            string buttonList = m_driver.GetCapability("button_list");
            string displayType = m_driver.GetCapability("display_type");

            // With the root added, a value such as "<keypad>...</keypad><basic>...</basic>"
            // becomes one well-formed document. An empty capability becomes
            // "<button_list></button_list>", which still loads.
            ButtonList = "<button_list>";
            ButtonList += buttonList;
            ButtonList += "</button_list>";
            DisplayType = "<display_type>";
            DisplayType += displayType;
            DisplayType += "</display_type>";

            m_inView = true;
        }

        /// <summary>
        /// We need to do the following code if we want to
        /// verify we are not being sent off the view after we 
        /// have detached ourselves from the driver....
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            //if dispose is called, and it belongs to this instance....
            if (disposing == true)
            {
                //since we still have a hook up to the sdk for events,
                //we need to disable this call to updated our status
                m_inView = false;

                // components owns imageList1, so disposing it here releases the image list
                // together with the control.
                if (components != null)
                    components.Dispose();
            }

            //call the base
            base.Dispose(disposing);
        }

        #region Designer Generated Code

        /// <summary>
        /// Lays out the fixed panel: a 320x240 snapshot box, 40x40 image labels for movement, zoom,
        /// focus, home and eight presets, and two drop-down lists. DropDownList style means users
        /// can only pick the listed items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ControlControl));

            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pb_Snap = new System.Windows.Forms.PictureBox();
            this.labelUp = new System.Windows.Forms.Label();
            this.labelDown = new System.Windows.Forms.Label();
            this.labelLeft = new System.Windows.Forms.Label();
            this.labelRight = new System.Windows.Forms.Label();
            this.labelZoomIn = new System.Windows.Forms.Label();
            this.labelAutoFocus = new System.Windows.Forms.Label();
            this.labelFocusNear = new System.Windows.Forms.Label();
            this.labelFocusFar = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelZoomOut = new System.Windows.Forms.Label();
            this.labelHomePosition = new System.Windows.Forms.Label();
            this.labelPreset1 = new System.Windows.Forms.Label();
            this.labelPreset2 = new System.Windows.Forms.Label();
            this.labelPreset3 = new System.Windows.Forms.Label();
            this.labelPreset4 = new System.Windows.Forms.Label();
            this.labelPreset5 = new System.Windows.Forms.Label();
            this.labelPreset6 = new System.Windows.Forms.Label();
            this.labelPreset7 = new System.Windows.Forms.Label();
            this.labelPreset8 = new System.Windows.Forms.Label();
            this.comboBoxResolution = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.labelFocusFarx2 = new System.Windows.Forms.Label();
            this.labelFocusNearx2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pb_Snap
            // 
            this.pb_Snap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pb_Snap.Location = new System.Drawing.Point(218, 64);
            this.pb_Snap.Name = "pb_Snap";
            this.pb_Snap.Size = new System.Drawing.Size(320, 240);
            this.pb_Snap.TabIndex = 60;
            this.pb_Snap.TabStop = false;
            this.pb_Snap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pb_Snap_MouseDown);
            // 
            // labelUp
            // 
            this.labelUp.BackColor = System.Drawing.Color.White;
            this.labelUp.Image = ((System.Drawing.Image)(resources.GetObject("labelUp.Image")));
            this.labelUp.Location = new System.Drawing.Point(88, 112);
            this.labelUp.Name = "labelUp";
            this.labelUp.Size = new System.Drawing.Size(40, 40);
            this.labelUp.TabIndex = 61;
            this.labelUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelUp.Click += new System.EventHandler(this.labelUp_Click);
            // 
            // labelDown
            // 
            this.labelDown.BackColor = System.Drawing.Color.White;
            this.labelDown.Image = ((System.Drawing.Image)(resources.GetObject("labelDown.Image")));
            this.labelDown.Location = new System.Drawing.Point(88, 176);
            this.labelDown.Name = "labelDown";
            this.labelDown.Size = new System.Drawing.Size(40, 40);
            this.labelDown.TabIndex = 62;
            this.labelDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDown.Click += new System.EventHandler(this.labelDown_Click);
            // 
            // labelLeft
            // 
            this.labelLeft.BackColor = System.Drawing.Color.White;
            this.labelLeft.Image = ((System.Drawing.Image)(resources.GetObject("labelLeft.Image")));
            this.labelLeft.Location = new System.Drawing.Point(55, 144);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new System.Drawing.Size(40, 40);
            this.labelLeft.TabIndex = 63;
            this.labelLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLeft.Click += new System.EventHandler(this.labelLeft_Click);
            // 
            // labelRight
            // 
            this.labelRight.BackColor = System.Drawing.Color.White;
            this.labelRight.Image = ((System.Drawing.Image)(resources.GetObject("labelRight.Image")));
            this.labelRight.Location = new System.Drawing.Point(122, 144);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new System.Drawing.Size(40, 40);
            this.labelRight.TabIndex = 64;
            this.labelRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelRight.Click += new System.EventHandler(this.labelRight_Click);
            // 
            // labelZoomIn
            // 
            this.labelZoomIn.BackColor = System.Drawing.Color.White;
            this.labelZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("labelZoomIn.Image")));
            this.labelZoomIn.Location = new System.Drawing.Point(148, 16);
            this.labelZoomIn.Name = "labelZoomIn";
            this.labelZoomIn.Size = new System.Drawing.Size(40, 40);
            this.labelZoomIn.TabIndex = 65;
            this.labelZoomIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelZoomIn.Click += new System.EventHandler(this.labelZoomIn_Click);
            // 
            // labelAutoFocus
            // 
            this.labelAutoFocus.BackColor = System.Drawing.Color.White;
            this.labelAutoFocus.Image = ((System.Drawing.Image)(resources.GetObject("labelAutoFocus.Image")));
            this.labelAutoFocus.Location = new System.Drawing.Point(88, 73);
            this.labelAutoFocus.Name = "labelAutoFocus";
            this.labelAutoFocus.Size = new System.Drawing.Size(40, 40);
            this.labelAutoFocus.TabIndex = 67;
            this.labelAutoFocus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelAutoFocus.Click += new System.EventHandler(this.labelAutoFocus_Click);
            // 
            // labelFocusNear
            // 
            this.labelFocusNear.BackColor = System.Drawing.Color.White;
            this.labelFocusNear.Image = ((System.Drawing.Image)(resources.GetObject("labelFocusNear.Image")));
            this.labelFocusNear.Location = new System.Drawing.Point(48, 73);
            this.labelFocusNear.Name = "labelFocusNear";
            this.labelFocusNear.Size = new System.Drawing.Size(40, 40);
            this.labelFocusNear.TabIndex = 68;
            this.labelFocusNear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFocusNear.Click += new System.EventHandler(this.labelFocusNear_Click);
            // 
            // labelFocusFar
            // 
            this.labelFocusFar.BackColor = System.Drawing.Color.White;
            this.labelFocusFar.Image = ((System.Drawing.Image)(resources.GetObject("labelFocusFar.Image")));
            this.labelFocusFar.Location = new System.Drawing.Point(128, 73);
            this.labelFocusFar.Name = "labelFocusFar";
            this.labelFocusFar.Size = new System.Drawing.Size(40, 40);
            this.labelFocusFar.TabIndex = 69;
            this.labelFocusFar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFocusFar.Click += new System.EventHandler(this.labelFocusFar_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(71, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 70;
            this.label1.Text = "Zoom";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(71, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 23);
            this.label2.TabIndex = 71;
            this.label2.Text = "Focus";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelZoomOut
            // 
            this.labelZoomOut.BackColor = System.Drawing.Color.White;
            this.labelZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("labelZoomOut.Image")));
            this.labelZoomOut.Location = new System.Drawing.Point(28, 16);
            this.labelZoomOut.Name = "labelZoomOut";
            this.labelZoomOut.Size = new System.Drawing.Size(40, 40);
            this.labelZoomOut.TabIndex = 72;
            this.labelZoomOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelZoomOut.Click += new System.EventHandler(this.labelZoomOut_Click);
            // 
            // labelHomePosition
            // 
            this.labelHomePosition.BackColor = System.Drawing.Color.White;
            this.labelHomePosition.Image = ((System.Drawing.Image)(resources.GetObject("labelHomePosition.Image")));
            this.labelHomePosition.Location = new System.Drawing.Point(88, 144);
            this.labelHomePosition.Name = "labelHomePosition";
            this.labelHomePosition.Size = new System.Drawing.Size(40, 40);
            this.labelHomePosition.TabIndex = 73;
            this.labelHomePosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelHomePosition.Click += new System.EventHandler(this.labelHomePosition_Click);
            // 
            // labelPreset1
            // 
            this.labelPreset1.Image = ((System.Drawing.Image)(resources.GetObject("labelPreset1.Image")));
            this.labelPreset1.Location = new System.Drawing.Point(26, 224);
            this.labelPreset1.Name = "labelPreset1";
            this.labelPreset1.Size = new System.Drawing.Size(40, 40);
            this.labelPreset1.TabIndex = 74;
            this.labelPreset1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPreset1.Click += new System.EventHandler(this.labelPreset1_Click);
            // 
            // labelPreset2
            // 
            this.labelPreset2.Image = ((System.Drawing.Image)(resources.GetObject("labelPreset2.Image")));
            this.labelPreset2.Location = new System.Drawing.Point(67, 224);
            this.labelPreset2.Name = "labelPreset2";
            this.labelPreset2.Size = new System.Drawing.Size(40, 40);
            this.labelPreset2.TabIndex = 75;
            this.labelPreset2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPreset2.Click += new System.EventHandler(this.labelPreset2_Click);
            // 
            // labelPreset3
            // 
            this.labelPreset3.Image = ((System.Drawing.Image)(resources.GetObject("labelPreset3.Image")));
            this.labelPreset3.Location = new System.Drawing.Point(108, 224);
            this.labelPreset3.Name = "labelPreset3";
            this.labelPreset3.Size = new System.Drawing.Size(40, 40);
            this.labelPreset3.TabIndex = 76;
            this.labelPreset3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPreset3.Click += new System.EventHandler(this.labelPreset3_Click);
            // 
            // labelPreset4
            // 
            this.labelPreset4.Image = ((System.Drawing.Image)(resources.GetObject("labelPreset4.Image")));
            this.labelPreset4.Location = new System.Drawing.Point(149, 224);
            this.labelPreset4.Name = "labelPreset4";
            this.labelPreset4.Size = new System.Drawing.Size(40, 40);
            this.labelPreset4.TabIndex = 77;
            this.labelPreset4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPreset4.Click += new System.EventHandler(this.labelPreset4_Click);
            // 
            // labelPreset5
            // 
            this.labelPreset5.Image = ((System.Drawing.Image)(resources.GetObject("labelPreset5.Image")));
            this.labelPreset5.Location = new System.Drawing.Point(26, 264);
            this.labelPreset5.Name = "labelPreset5";
            this.labelPreset5.Size = new System.Drawing.Size(40, 40);
            this.labelPreset5.TabIndex = 78;
            this.labelPreset5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPreset5.Click += new System.EventHandler(this.labelPreset5_Click);
            // 
            // labelPreset6
            // 
            this.labelPreset6.Image = ((System.Drawing.Image)(resources.GetObject("labelPreset6.Image")));
            this.labelPreset6.Location = new System.Drawing.Point(67, 264);
            this.labelPreset6.Name = "labelPreset6";
            this.labelPreset6.Size = new System.Drawing.Size(40, 40);
            this.labelPreset6.TabIndex = 79;
            this.labelPreset6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPreset6.Click += new System.EventHandler(this.labelPreset6_Click);
            // 
            // labelPreset7
            // 
            this.labelPreset7.Image = ((System.Drawing.Image)(resources.GetObject("labelPreset7.Image")));
            this.labelPreset7.Location = new System.Drawing.Point(108, 264);
            this.labelPreset7.Name = "labelPreset7";
            this.labelPreset7.Size = new System.Drawing.Size(40, 40);
            this.labelPreset7.TabIndex = 80;
            this.labelPreset7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPreset7.Click += new System.EventHandler(this.labelPreset7_Click);
            // 
            // labelPreset8
            // 
            this.labelPreset8.Image = ((System.Drawing.Image)(resources.GetObject("labelPreset8.Image")));
            this.labelPreset8.Location = new System.Drawing.Point(149, 264);
            this.labelPreset8.Name = "labelPreset8";
            this.labelPreset8.Size = new System.Drawing.Size(40, 40);
            this.labelPreset8.TabIndex = 81;
            this.labelPreset8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPreset8.Click += new System.EventHandler(this.labelPreset8_Click);
            // 
            // comboBoxResolution
            // 
            this.comboBoxResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResolution.Items.AddRange(new object[] {
            "320x240",
            "640x480"});
            this.comboBoxResolution.Location = new System.Drawing.Point(308, 26);
            this.comboBoxResolution.Name = "comboBoxResolution";
            this.comboBoxResolution.Size = new System.Drawing.Size(77, 21);
            this.comboBoxResolution.TabIndex = 82;
            this.comboBoxResolution.SelectedIndexChanged += new System.EventHandler(this.comboBoxResolution_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(218, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 23);
            this.label3.TabIndex = 83;
            this.label3.Text = "Resolution";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(405, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 23);
            this.label4.TabIndex = 85;
            this.label4.Text = "Mode";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.Items.AddRange(new object[] {
            "Clarity",
            "Motion"});
            this.comboBoxMode.Location = new System.Drawing.Point(461, 26);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(77, 21);
            this.comboBoxMode.TabIndex = 84;
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // labelFocusFarx2
            // 
            this.labelFocusFarx2.BackColor = System.Drawing.Color.White;
            this.labelFocusFarx2.Image = ((System.Drawing.Image)(resources.GetObject("labelFocusFarx2.Image")));
            this.labelFocusFarx2.Location = new System.Drawing.Point(168, 73);
            this.labelFocusFarx2.Name = "labelFocusFarx2";
            this.labelFocusFarx2.Size = new System.Drawing.Size(40, 40);
            this.labelFocusFarx2.TabIndex = 86;
            this.labelFocusFarx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFocusFarx2.Click += new System.EventHandler(this.labelFocusFarx2_Click);
            // 
            // labelFocusNearx2
            // 
            this.labelFocusNearx2.BackColor = System.Drawing.Color.White;
            this.labelFocusNearx2.Image = ((System.Drawing.Image)(resources.GetObject("labelFocusNearx2.Image")));
            this.labelFocusNearx2.Location = new System.Drawing.Point(8, 73);
            this.labelFocusNearx2.Name = "labelFocusNearx2";
            this.labelFocusNearx2.Size = new System.Drawing.Size(40, 40);
            this.labelFocusNearx2.TabIndex = 87;
            this.labelFocusNearx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFocusNearx2.Click += new System.EventHandler(this.labelFocusNearx2_Click);
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelFocusNearx2);
            this.Controls.Add(this.labelFocusFarx2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxMode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxResolution);
            this.Controls.Add(this.labelPreset8);
            this.Controls.Add(this.labelPreset7);
            this.Controls.Add(this.labelPreset6);
            this.Controls.Add(this.labelPreset5);
            this.Controls.Add(this.labelPreset4);
            this.Controls.Add(this.labelPreset3);
            this.Controls.Add(this.labelPreset2);
            this.Controls.Add(this.labelPreset1);
            this.Controls.Add(this.labelZoomOut);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelFocusFar);
            this.Controls.Add(this.labelFocusNear);
            this.Controls.Add(this.labelAutoFocus);
            this.Controls.Add(this.labelZoomIn);
            this.Controls.Add(this.pb_Snap);
            this.Controls.Add(this.labelUp);
            this.Controls.Add(this.labelDown);
            this.Controls.Add(this.labelRight);
            this.Controls.Add(this.labelLeft);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelHomePosition);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(591, 327);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region Button Event Handlers
        /// <summary>
        /// Builds a command with id 0, no parameters and the ARM_HOME name. Its serialized Data is
        /// handed to the driver.
        /// </summary>
        private void ButtonHome_Click(object sender, System.EventArgs e)
        {
            //send the message to the driver
            DriverCommand driverCommand = new DriverCommand(0, "ARM_HOME", "", false);
            m_driver.DataToDriver(driverCommand.Data);
        }

        /// <summary>
        /// Same shape as ButtonHome_Click but sends ARM_AWAY.
        /// </summary>
        private void ButtonAway_Click(object sender, System.EventArgs e)
        {
            //send the message to the driver
            DriverCommand driverCommand = new DriverCommand(0, "ARM_AWAY", "", false);
            m_driver.DataToDriver(driverCommand.Data);
        }

        #endregion

        /// <summary>
        /// Order matters here. The first CAPTURE_ON starts the snapshot chain that OnEvent keeps
        /// going. ButtonArray must exist before the display-type step adjusts its MaxWidth. The
        /// event handler is attached before the property request, so events raised from then on can
        /// reach OnEvent.
        /// </summary>
        private void ControlControl_Load(object sender, System.EventArgs e)
        {
            DriverCommand driverCommand = new DriverCommand(0, "CAPTURE_ON", "", false);
            if (m_driver != null)
            {
                m_driver.DataToDriver(driverCommand.Data);
            }

            m_FormButtons = new ButtonArray(this, m_driver);

            //attach to event
            m_driver.OnEvent += new EventHandlerEvent(OnEvent);

            //read properties to populate view
            m_driver.GetProperties();

            /*
             * process button list information
             */
            int HomePage_NumberOfRows = 0;

            // A malformed button_list capability makes LoadXml throw here, which aborts the rest
            // of the Load handler.
            XmlDocument buttonListDocument = new XmlDocument();
            buttonListDocument.LoadXml(ButtonList);
            XmlNode keypadNode = buttonListDocument.SelectSingleNode("//keypad");
            if (null != keypadNode)
            {
                XmlNode firstChildNode = keypadNode.FirstChild;
                while (null != firstChildNode)
                {
                    string buttonText = "";
                    string buttonLocation = "";
                    string buttonID = "";
                    int buttonWidth = 0;

                    // Each child is reparsed as its own document. Without this, "//id" would
                    // search the whole button list and return the first button's id every time.
                    XmlDocument childNodeDocument = new XmlDocument();
                    childNodeDocument.LoadXml(firstChildNode.OuterXml);

                    XmlNode subNode = childNodeDocument.SelectSingleNode("//id");
                    if (null != subNode)
                    {
                        // InnerXml keeps markup escapes, so a text of "A &amp; B" is read
                        // literally with the entity, not as "A & B".
                        buttonID = subNode.InnerXml;
                    }

                    subNode = childNodeDocument.SelectSingleNode("//button_text");
                    if (null != subNode)
                    {
                        buttonText = subNode.InnerXml;
                    }

                    subNode = childNodeDocument.SelectSingleNode("//location");
                    if (null != subNode)
                    {
                        buttonLocation = subNode.InnerXml;
                    }

                    subNode = childNodeDocument.SelectSingleNode("//width");
                    if (null != subNode)
                    {
                        if ("" != subNode.InnerXml)
                        {
                            // int.Parse throws on non-numeric width text. An empty width element
                            // is skipped and falls through to the default below.
                            buttonWidth = int.Parse(subNode.InnerXml);
                        }
                    }
                    // The default width depends on the label length. "Arm" (3 characters) gets
                    // width 1, and "Away" (4 characters) gets width 2.
                    if (buttonWidth == 0)
                    {
                        buttonWidth = 1;
                        if (buttonText.Length > 3)
                            buttonWidth = 2;
                    }
                    firstChildNode = firstChildNode.NextSibling;
                }
            }

            // Counts entries across the basic and other sections, starting from 1. The keypad
            // section does not change it.
            int HomePage_ItemsAdded = 1;

            keypadNode = buttonListDocument.SelectSingleNode("//basic");
            if (null != keypadNode)
            {
                XmlNode firstChildNode = keypadNode.FirstChild;
                while (null != firstChildNode)
                {
                    // If both tags are present, button_text wins over id, because it is read
                    // second and overwrites configText.
                    string configText = "";

                    XmlDocument childNodeDocument = new XmlDocument();
                    childNodeDocument.LoadXml(firstChildNode.OuterXml);

                    XmlNode subNode = childNodeDocument.SelectSingleNode("//id");
                    if (null != subNode)
                    {
                        configText = subNode.InnerXml;
                    }

                    subNode = childNodeDocument.SelectSingleNode("//button_text");
                    if (null != subNode)
                    {
                        configText = subNode.InnerXml;
                    }

                    // Every basic entry adds one row, whatever its width or text.
                    HomePage_NumberOfRows = HomePage_NumberOfRows + 1;	//create another row for this button

                    HomePage_ItemsAdded++;
                    firstChildNode = firstChildNode.NextSibling;
                }
            }
            keypadNode = buttonListDocument.SelectSingleNode("//other");
            if ((null != keypadNode))
            {
                XmlNode firstChildNode = keypadNode.FirstChild;
                while (null != firstChildNode)
                {
                    string buttonText = "";
                    string buttonID = "";

                    XmlDocument childNodeDocument = new XmlDocument();
                    childNodeDocument.LoadXml(firstChildNode.OuterXml);

                    XmlNode subNode = childNodeDocument.SelectSingleNode("//id");
                    if (null != subNode)
                    {
                        buttonID = subNode.InnerXml;
                    }

                    subNode = childNodeDocument.SelectSingleNode("//button_text");
                    if (null != subNode)
                    {
                        buttonText = subNode.InnerXml;
                    }

                    HomePage_ItemsAdded++;
                    firstChildNode = firstChildNode.NextSibling;
                }
            }

            int DisplayTypeX = 0;
            string loc = "";
            // The same XmlDocument is reused. LoadXml replaces the button list with the
            // display_type fragment.
            buttonListDocument.LoadXml(DisplayType);
            XmlNode displayTypeNode = buttonListDocument.SelectSingleNode("//width");
            if (null != displayTypeNode)
            {
                // A missing width leaves DisplayTypeX at 0, which skips the width adjustment
                // below. Non-numeric text makes int.Parse throw.
                DisplayTypeX = int.Parse(displayTypeNode.InnerXml);
            }
            displayTypeNode = buttonListDocument.SelectSingleNode("//location");
            if (null != displayTypeNode)
            {
                loc = displayTypeNode.InnerXml;
            }
            bool displayTypeComplete = false;
            if ((DisplayTypeX != 0) && (loc.Length >= 1))
            {
                displayTypeComplete = true;
                // The first letter of location is a column, with 'A' as 0. For example, width 3 at
                // location "C1" gives column 2, so MaxWidth becomes at least 5.
                int X2 = loc.Substring(0, 1)[0] - 65;

                if ((X2 + DisplayTypeX) > m_FormButtons.MaxWidth)
                {
                    m_FormButtons.MaxWidth = X2 + DisplayTypeX;
                }
            }

            this.ResumeLayout();
        }

        /***************************************************************************/
        /// <summary>
        /// Private class ButtonArray for handling buttons
        /// </summary>
        private class ButtonArray : CollectionBase
        {
            /// <summary>
            /// HostForm keeps the control passed in. AddNewButton places buttons on the TabPage it
            /// is given, not on this host.
            /// </summary>
            private readonly UserControl HostForm;
            private readonly Driver m_driver;
            public int MaxHeight;
            public int MaxWidth;

            public ButtonArray(UserControl host, Driver driver)
            {
                HostForm = host;
                m_driver = driver;
                MaxHeight = 0;
                MaxWidth = 0;
            }

            /// <summary>
            /// List only receives Button objects from AddNewButton, so the cast holds for any valid
            /// index.
            /// </summary>
            public Button this[int Index]
            {
                get
                {
                    return (Button)List[Index];
                }
            }

            /// <summary>
            /// Tag is only set when ButtonID is non-empty, and only then is this handler attached,
            /// so Tag is never null here. The id is sent as an INTEGER parameter named ButtonID.
            /// </summary>
            public void ClickHandler(object sender, System.EventArgs e)
            {
                DriverCommand driverCommand = new DriverCommand(0, "BUTTON_PRESS", "", false);
                driverCommand.AddStaticParameter("ButtonID", "INTEGER", ((Button)sender).Tag.ToString());
                m_driver.DataToDriver(driverCommand.Data);

            }
            /// <summary>
            /// Position is a letter followed by a digit. For example, "B3" gives column 1 and row
            /// 2, so the button sits at Left 15+1*75=90 and Top 20+2*50=120. Shorter strings make
            /// Substring throw, and a non-digit second character makes int.Parse throw.
            /// </summary>
            public Button AddNewButton(string Text, string ButtonID, string Position, int ColumnWidth, TabPage WhichPage)
            {
                int X;
                int Y;

                X = Position.Substring(0, 1)[0] - 65;
                Y = int.Parse(Position.Substring(1, 1)) - 1;
                // MaxWidth and MaxHeight grow to the furthest column edge and row count seen so
                // far. They never shrink.
                if ((X + ColumnWidth) > MaxWidth)
                {
                    MaxWidth = X + ColumnWidth;
                }
                if ((Y + 1) > MaxHeight)
                {
                    MaxHeight = Y + 1;
                }

                Button newButton = new Button();
                base.List.Add(newButton);
                WhichPage.Controls.Add(newButton);
                newButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
                newButton.Top = 20 + Y * 50;
                newButton.Left = 15 + X * 75;
                newButton.Name = "aButton";
                // Width spans the columns plus the 15-pixel gaps between them. ColumnWidth 2 gives
                // 60*2+15*1=135, which lines up with the 75-pixel column pitch.
                newButton.Size = new System.Drawing.Size(60 * ColumnWidth + 15 * (ColumnWidth - 1), 35);
                newButton.TabIndex = 2;
                newButton.Text = Text;
                // A button with an empty ButtonID is still shown but has no click handler, so
                // pressing it sends nothing.
                if (ButtonID != "")
                {
                    newButton.Tag = ButtonID;
                    newButton.Click += new System.EventHandler(this.ClickHandler);
                }
                return newButton;
            }

        }


        /// <summary>
        /// Driver events may arrive off the UI thread. BeginInvoke re-queues the same call onto the
        /// control's thread and returns at once, so the PictureBox is only touched there.
        /// </summary>
        private void OnEvent(Event e, string val)
        {
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new EventHandlerEvent(OnEvent), new object[] { e, val });
                return;
            }

            // event: new snap shot is available
            if (e == Event.NewSnap && val.Trim() != "")
            {
                // Path used only as a fallback when the file manager returns no image for the
                // name.
                string relativePath = "c:\\RELEASE.1.3\\Director\\media\\images\\camera\\" + val;

                // load the new snap into the image preview box
                try
                {
                    pb_Snap.Image = C4System.Instance.FileManager.LoadImageOnController("camera", val);
                    if (pb_Snap.Image == null)
                    {
                        FileStream fs = new FileStream(relativePath, FileMode.Open, FileAccess.Read);
                        // The image is copied into a new Bitmap inside using. GDI+ needs the
                        // source stream open for as long as an image made from it lives, and the
                        // copy has no such tie, so the stream can be closed afterwards.
                        using (System.Drawing.Image img = System.Drawing.Image.FromStream(fs)) pb_Snap.Image = new Bitmap(img);
                        fs.Close();
                        if (pb_Snap.Image == null)
                        {
                            fs = new FileStream(relativePath, FileMode.Open, FileAccess.Read);
                            using (System.Drawing.Image img = System.Drawing.Image.FromStream(fs)) pb_Snap.Image = new Bitmap(img);
                            fs.Close();
                        }
                    }
                }
                catch
                {
                }
                // m_inView is cleared in Dispose, while this handler stays attached to the
                // driver. The next CAPTURE_ON is therefore requested only while the view is
                // live, and each new snapshot asks for the one after it, whether or not it loaded.
                try
                {
                    if (m_inView == true)
                    {
                        DriverCommand driverCommand = new DriverCommand(0, "CAPTURE_ON", "", false);
                        if (m_driver != null)
                        {
                            m_driver.DataToDriver(driverCommand.Data);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void DisarmButton_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Sends the box size along with the click point, so the point can be read relative to the
        /// preview. In the 320x240 box a click at (160,120) is the centre.
        /// </summary>
        private void pb_Snap_MouseDown(object sender, MouseEventArgs e)
        {
            DriverCommand driverCommand = new DriverCommand(0, "CLICK_POSITION", "", false);
            driverCommand.AddStaticParameter("Width", "INTEGER", pb_Snap.Width.ToString());
            driverCommand.AddStaticParameter("Height", "INTEGER", pb_Snap.Height.ToString());
            driverCommand.AddStaticParameter("X", "INTEGER", e.X.ToString());
            driverCommand.AddStaticParameter("Y", "INTEGER", e.Y.ToString());
            if (m_driver != null)
            {
                m_driver.DataToDriver(driverCommand.Data);
            }
        }

        /// <summary>
        /// This handler and the movement, zoom, focus and home handlers below each map one label
        /// straight to one driver method. Nothing is sent when no driver was supplied.
        /// </summary>
        private void labelUp_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.TiltUp();
            }
        }

        private void labelDown_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.TiltDown();
            }
        }

        private void labelLeft_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.PanLeft();
            }
        }

        private void labelRight_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.PanRight();
            }
        }

        private void labelZoomIn_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.ZoomIn();
            }
        }

        private void labelZoomOut_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.ZoomOut();
            }
        }

        private void labelFocusNear_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.FocusNear();
            }
        }

        private void labelAutoFocus_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.FocusAuto();
            }
        }

        private void labelFocusFar_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.FocusFar();
            }
        }

        private void labelHomePosition_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.HomePosition();
            }
        }

        /// <summary>
        /// The eight preset labels pass their number to GotoPreset as a string, "1" through "8".
        /// </summary>
        private void labelPreset1_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.GotoPreset("1");
            }
        }

        private void labelPreset2_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.GotoPreset("2");
            }
        }

        private void labelPreset3_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.GotoPreset("3");
            }
        }

        private void labelPreset4_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.GotoPreset("4");
            }
        }

        private void labelPreset5_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.GotoPreset("5");
            }
        }

        private void labelPreset6_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.GotoPreset("6");
            }
        }

        private void labelPreset7_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.GotoPreset("7");
            }
        }

        private void labelPreset8_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.GotoPreset("8");
            }
        }

        private void labelFocusNearx2_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.FocusNearX2();
            }
        }

        private void labelFocusFarx2_Click(object sender, EventArgs e)
        {
            if (m_driver != null)
            {
                m_driver.FocusFarX2();
            }
        }

        private void comboBoxResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// These handlers set the image index on the label they are attached to: 1 on hover and
        /// release, 2 while pressed, 0 on leave. A sender that is not a Label throws, because the
        /// "as" cast yields null.
        /// </summary>
        private void label_MouseHover(object sender, EventArgs e)
        {
            (sender as Label).ImageIndex = 1;
        }

        private void label_MouseLeave(object sender, EventArgs e)
        {
            (sender as Label).ImageIndex = 0;
        }

        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Label).ImageIndex = 2;
        }

        private void label_MouseUp(object sender, MouseEventArgs e)
        {
            (sender as Label).ImageIndex = 1;
        }

    }
}
