namespace vcr
{
    partial class ControlControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;






        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            this.m_driver.UpDown -= new vcr.EventUpDownChanged(this.OnUpDown);
            this.m_driver.DiscreteInput -= new vcr.EventDiscreteInputChanged(this.OnDisceretState);

            if (disposing && (components != null))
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ControlControl));
            this.buttonSkipForward = new Quasario.Common.Driver.C4Button();
            this.buttonScanFoward = new Quasario.Common.Driver.C4Button();
            this.buttonSkipReverse = new Quasario.Common.Driver.C4Button();
            this.buttonPlay = new Quasario.Common.Driver.C4Button();
            this.buttonPowerOn = new Quasario.Common.Driver.C4Button();
            this.buttonPause = new Quasario.Common.Driver.C4Button();
            this.buttonScanReverse = new Quasario.Common.Driver.C4Button();
            this.buttonStop = new Quasario.Common.Driver.C4Button();
            this.buttonOne = new Quasario.Common.Driver.C4Button();
            this.buttonTwo = new Quasario.Common.Driver.C4Button();
            this.buttonThree = new Quasario.Common.Driver.C4Button();
            this.buttonFour = new Quasario.Common.Driver.C4Button();
            this.buttonFive = new Quasario.Common.Driver.C4Button();
            this.buttonSix = new Quasario.Common.Driver.C4Button();
            this.buttonSeven = new Quasario.Common.Driver.C4Button();
            this.buttonEight = new Quasario.Common.Driver.C4Button();
            this.buttonNine = new Quasario.Common.Driver.C4Button();
            this.buttonZero = new Quasario.Common.Driver.C4Button();
            this.buttonChannelUp = new Quasario.Common.Driver.C4Button();
            this.buttonLeft = new Quasario.Common.Driver.C4Button();
            this.buttonRight = new Quasario.Common.Driver.C4Button();
            this.buttonDown = new Quasario.Common.Driver.C4Button();
            this.buttonChannelDown = new Quasario.Common.Driver.C4Button();
            this.buttonUp = new Quasario.Common.Driver.C4Button();
            this.buttonInput = new Quasario.Common.Driver.C4Button();
            this.c4Button15 = new Quasario.Common.Driver.C4Button();
            this.buttonCancel = new Quasario.Common.Driver.C4Button();
            this.buttonRecall = new Quasario.Common.Driver.C4Button();
            this.buttonMenu = new Quasario.Common.Driver.C4Button();
            this.buttonGo = new Quasario.Common.Driver.C4Button();
            this.buttonTVVideo = new Quasario.Common.Driver.C4Button();
            this.buttonRecord = new Quasario.Common.Driver.C4Button();
            this.listInputs = new System.Windows.Forms.ComboBox();
            this.buttonEject = new Quasario.Common.Driver.C4Button();
            this.buttonPowerOff = new Quasario.Common.Driver.C4Button();
            this.btnDash = new Quasario.Common.Driver.C4Button();
            this.btnPound = new Quasario.Common.Driver.C4Button();
            this.btnStar = new Quasario.Common.Driver.C4Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.c4Button1 = new Quasario.Common.Driver.C4Button();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.buttonEnter = new Quasario.Common.Driver.C4Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSkipForward
            // 
            this.buttonSkipForward.BackColor = System.Drawing.Color.Transparent;
            this.buttonSkipForward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSkipForward.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Depress")));
            this.buttonSkipForward.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Disabled")));
            this.buttonSkipForward.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSkipForward.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Hover")));
            this.buttonSkipForward.Location = new System.Drawing.Point(355, 354);
            this.buttonSkipForward.Name = "buttonSkipForward";
            this.buttonSkipForward.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Normal")));
            this.buttonSkipForward.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Selected")));
            this.buttonSkipForward.Size = new System.Drawing.Size(45, 314);
            this.buttonSkipForward.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSkipForward.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonSkipForward.TabIndex = 29;
            this.buttonSkipForward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSkipForward.Click += new System.EventHandler(this.buttonSkipForward_Click);
            // 
            // buttonScanFoward
            // 
            this.buttonScanFoward.BackColor = System.Drawing.Color.Transparent;
            this.buttonScanFoward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonScanFoward.Depress = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Depress")));
            this.buttonScanFoward.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Disabled")));
            this.buttonScanFoward.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonScanFoward.Hover = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Hover")));
            this.buttonScanFoward.Location = new System.Drawing.Point(313, 354);
            this.buttonScanFoward.Name = "buttonScanFoward";
            this.buttonScanFoward.Normal = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Normal")));
            this.buttonScanFoward.Selected = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Selected")));
            this.buttonScanFoward.Size = new System.Drawing.Size(42, 290);
            this.buttonScanFoward.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonScanFoward.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonScanFoward.TabIndex = 25;
            this.buttonScanFoward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonScanFoward.Click += new System.EventHandler(this.buttonScanFoward_Click);
            // 
            // buttonSkipReverse
            // 
            this.buttonSkipReverse.BackColor = System.Drawing.Color.Transparent;
            this.buttonSkipReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSkipReverse.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Depress")));
            this.buttonSkipReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Disabled")));
            this.buttonSkipReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSkipReverse.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Hover")));
            this.buttonSkipReverse.Location = new System.Drawing.Point(0, 354);
            this.buttonSkipReverse.Name = "buttonSkipReverse";
            this.buttonSkipReverse.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Normal")));
            this.buttonSkipReverse.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Selected")));
            this.buttonSkipReverse.Size = new System.Drawing.Size(47, 290);
            this.buttonSkipReverse.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSkipReverse.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonSkipReverse.TabIndex = 23;
            this.buttonSkipReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSkipReverse.Click += new System.EventHandler(this.buttonSkipReverse_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.BackColor = System.Drawing.Color.Transparent;
            this.buttonPlay.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPlay.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Depress")));
            this.buttonPlay.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Disabled")));
            this.buttonPlay.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Hover")));
            this.buttonPlay.Location = new System.Drawing.Point(87, 354);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Normal")));
            this.buttonPlay.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Selected")));
            this.buttonPlay.Size = new System.Drawing.Size(57, 226);
            this.buttonPlay.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonPlay.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonPlay.TabIndex = 26;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // buttonPowerOn
            // 
            this.buttonPowerOn.BackColor = System.Drawing.Color.Transparent;
            this.buttonPowerOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPowerOn.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPowerOn.Depress")));
            this.buttonPowerOn.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPowerOn.Disabled")));
            this.buttonPowerOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPowerOn.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPowerOn.Hover")));
            this.buttonPowerOn.Location = new System.Drawing.Point(10, 30);
            this.buttonPowerOn.Name = "buttonPowerOn";
            this.buttonPowerOn.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPowerOn.Normal")));
            this.buttonPowerOn.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPowerOn.Selected")));
            this.buttonPowerOn.Size = new System.Drawing.Size(70, 34);
            this.buttonPowerOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonPowerOn.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonPowerOn.TabIndex = 20;
            this.buttonPowerOn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPowerOn.Click += new System.EventHandler(this.buttonPowerOn_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.BackColor = System.Drawing.Color.Transparent;
            this.buttonPause.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPause.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPause.Depress")));
            this.buttonPause.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPause.Disabled")));
            this.buttonPause.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPause.Hover")));
            this.buttonPause.Location = new System.Drawing.Point(144, 354);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPause.Normal")));
            this.buttonPause.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPause.Selected")));
            this.buttonPause.Size = new System.Drawing.Size(57, 274);
            this.buttonPause.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonPause.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonPause.TabIndex = 27;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonScanReverse
            // 
            this.buttonScanReverse.BackColor = System.Drawing.Color.Transparent;
            this.buttonScanReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonScanReverse.Depress = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Depress")));
            this.buttonScanReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Disabled")));
            this.buttonScanReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonScanReverse.Hover = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Hover")));
            this.buttonScanReverse.Location = new System.Drawing.Point(45, 354);
            this.buttonScanReverse.Name = "buttonScanReverse";
            this.buttonScanReverse.Normal = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Normal")));
            this.buttonScanReverse.Selected = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Selected")));
            this.buttonScanReverse.Size = new System.Drawing.Size(45, 258);
            this.buttonScanReverse.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonScanReverse.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonScanReverse.TabIndex = 24;
            this.buttonScanReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonScanReverse.Click += new System.EventHandler(this.buttonScanReverse_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.Color.Transparent;
            this.buttonStop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonStop.Depress = ((System.Drawing.Image)(resources.GetObject("buttonStop.Depress")));
            this.buttonStop.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonStop.Disabled")));
            this.buttonStop.Hover = ((System.Drawing.Image)(resources.GetObject("buttonStop.Hover")));
            this.buttonStop.Location = new System.Drawing.Point(202, 354);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Normal = ((System.Drawing.Image)(resources.GetObject("buttonStop.Normal")));
            this.buttonStop.Selected = ((System.Drawing.Image)(resources.GetObject("buttonStop.Selected")));
            this.buttonStop.Size = new System.Drawing.Size(57, 314);
            this.buttonStop.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonStop.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonStop.TabIndex = 28;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonOne
            // 
            this.buttonOne.BackColor = System.Drawing.Color.Transparent;
            this.buttonOne.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOne.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOne.Depress")));
            this.buttonOne.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOne.Disabled")));
            this.buttonOne.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOne.Hover")));
            this.buttonOne.Location = new System.Drawing.Point(13, 152);
            this.buttonOne.Name = "buttonOne";
            this.buttonOne.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOne.Normal")));
            this.buttonOne.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOne.Selected")));
            this.buttonOne.Size = new System.Drawing.Size(35, 24);
            this.buttonOne.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonOne.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonOne.TabIndex = 32;
            this.buttonOne.Click += new System.EventHandler(this.buttonOne_Click);
            // 
            // buttonTwo
            // 
            this.buttonTwo.BackColor = System.Drawing.Color.Transparent;
            this.buttonTwo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonTwo.Depress = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Depress")));
            this.buttonTwo.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Disabled")));
            this.buttonTwo.Hover = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Hover")));
            this.buttonTwo.Location = new System.Drawing.Point(46, 152);
            this.buttonTwo.Name = "buttonTwo";
            this.buttonTwo.Normal = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Normal")));
            this.buttonTwo.Selected = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Selected")));
            this.buttonTwo.Size = new System.Drawing.Size(30, 30);
            this.buttonTwo.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonTwo.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonTwo.TabIndex = 33;
            this.buttonTwo.Click += new System.EventHandler(this.buttonTwo_Click);
            // 
            // buttonThree
            // 
            this.buttonThree.BackColor = System.Drawing.Color.Transparent;
            this.buttonThree.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonThree.Depress = ((System.Drawing.Image)(resources.GetObject("buttonThree.Depress")));
            this.buttonThree.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonThree.Disabled")));
            this.buttonThree.Hover = ((System.Drawing.Image)(resources.GetObject("buttonThree.Hover")));
            this.buttonThree.Location = new System.Drawing.Point(79, 152);
            this.buttonThree.Name = "buttonThree";
            this.buttonThree.Normal = ((System.Drawing.Image)(resources.GetObject("buttonThree.Normal")));
            this.buttonThree.Selected = ((System.Drawing.Image)(resources.GetObject("buttonThree.Selected")));
            this.buttonThree.Size = new System.Drawing.Size(30, 30);
            this.buttonThree.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonThree.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonThree.TabIndex = 34;
            this.buttonThree.Click += new System.EventHandler(this.buttonThree_Click);
            // 
            // buttonFour
            // 
            this.buttonFour.BackColor = System.Drawing.Color.Transparent;
            this.buttonFour.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonFour.Depress = ((System.Drawing.Image)(resources.GetObject("buttonFour.Depress")));
            this.buttonFour.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonFour.Disabled")));
            this.buttonFour.Hover = ((System.Drawing.Image)(resources.GetObject("buttonFour.Hover")));
            this.buttonFour.Location = new System.Drawing.Point(13, 184);
            this.buttonFour.Name = "buttonFour";
            this.buttonFour.Normal = ((System.Drawing.Image)(resources.GetObject("buttonFour.Normal")));
            this.buttonFour.Selected = ((System.Drawing.Image)(resources.GetObject("buttonFour.Selected")));
            this.buttonFour.Size = new System.Drawing.Size(35, 30);
            this.buttonFour.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonFour.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonFour.TabIndex = 35;
            this.buttonFour.Click += new System.EventHandler(this.buttonFour_Click);
            // 
            // buttonFive
            // 
            this.buttonFive.BackColor = System.Drawing.Color.Transparent;
            this.buttonFive.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonFive.Depress = ((System.Drawing.Image)(resources.GetObject("buttonFive.Depress")));
            this.buttonFive.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonFive.Disabled")));
            this.buttonFive.Hover = ((System.Drawing.Image)(resources.GetObject("buttonFive.Hover")));
            this.buttonFive.Location = new System.Drawing.Point(46, 184);
            this.buttonFive.Name = "buttonFive";
            this.buttonFive.Normal = ((System.Drawing.Image)(resources.GetObject("buttonFive.Normal")));
            this.buttonFive.Selected = ((System.Drawing.Image)(resources.GetObject("buttonFive.Selected")));
            this.buttonFive.Size = new System.Drawing.Size(32, 32);
            this.buttonFive.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonFive.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonFive.TabIndex = 36;
            this.buttonFive.Click += new System.EventHandler(this.buttonFive_Click);
            // 
            // buttonSix
            // 
            this.buttonSix.BackColor = System.Drawing.Color.Transparent;
            this.buttonSix.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSix.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSix.Depress")));
            this.buttonSix.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSix.Disabled")));
            this.buttonSix.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSix.Hover")));
            this.buttonSix.Location = new System.Drawing.Point(79, 184);
            this.buttonSix.Name = "buttonSix";
            this.buttonSix.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSix.Normal")));
            this.buttonSix.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSix.Selected")));
            this.buttonSix.Size = new System.Drawing.Size(33, 26);
            this.buttonSix.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSix.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonSix.TabIndex = 37;
            this.buttonSix.Click += new System.EventHandler(this.buttonSix_Click);
            // 
            // buttonSeven
            // 
            this.buttonSeven.BackColor = System.Drawing.Color.Transparent;
            this.buttonSeven.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSeven.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSeven.Depress")));
            this.buttonSeven.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSeven.Disabled")));
            this.buttonSeven.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSeven.Hover")));
            this.buttonSeven.Location = new System.Drawing.Point(13, 216);
            this.buttonSeven.Name = "buttonSeven";
            this.buttonSeven.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSeven.Normal")));
            this.buttonSeven.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSeven.Selected")));
            this.buttonSeven.Size = new System.Drawing.Size(32, 28);
            this.buttonSeven.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSeven.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonSeven.TabIndex = 38;
            this.buttonSeven.Click += new System.EventHandler(this.buttonSeven_Click);
            // 
            // buttonEight
            // 
            this.buttonEight.BackColor = System.Drawing.Color.Transparent;
            this.buttonEight.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEight.Depress = ((System.Drawing.Image)(resources.GetObject("buttonEight.Depress")));
            this.buttonEight.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonEight.Disabled")));
            this.buttonEight.Hover = ((System.Drawing.Image)(resources.GetObject("buttonEight.Hover")));
            this.buttonEight.Location = new System.Drawing.Point(46, 216);
            this.buttonEight.Name = "buttonEight";
            this.buttonEight.Normal = ((System.Drawing.Image)(resources.GetObject("buttonEight.Normal")));
            this.buttonEight.Selected = ((System.Drawing.Image)(resources.GetObject("buttonEight.Selected")));
            this.buttonEight.Size = new System.Drawing.Size(34, 30);
            this.buttonEight.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonEight.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonEight.TabIndex = 39;
            this.buttonEight.Click += new System.EventHandler(this.buttonEight_Click);
            // 
            // buttonNine
            // 
            this.buttonNine.BackColor = System.Drawing.Color.Transparent;
            this.buttonNine.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonNine.Depress = ((System.Drawing.Image)(resources.GetObject("buttonNine.Depress")));
            this.buttonNine.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonNine.Disabled")));
            this.buttonNine.Hover = ((System.Drawing.Image)(resources.GetObject("buttonNine.Hover")));
            this.buttonNine.Location = new System.Drawing.Point(79, 216);
            this.buttonNine.Name = "buttonNine";
            this.buttonNine.Normal = ((System.Drawing.Image)(resources.GetObject("buttonNine.Normal")));
            this.buttonNine.Selected = ((System.Drawing.Image)(resources.GetObject("buttonNine.Selected")));
            this.buttonNine.Size = new System.Drawing.Size(33, 30);
            this.buttonNine.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonNine.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonNine.TabIndex = 40;
            this.buttonNine.Click += new System.EventHandler(this.buttonNine_Click);
            // 
            // buttonZero
            // 
            this.buttonZero.BackColor = System.Drawing.Color.Transparent;
            this.buttonZero.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonZero.Depress = ((System.Drawing.Image)(resources.GetObject("buttonZero.Depress")));
            this.buttonZero.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonZero.Disabled")));
            this.buttonZero.Hover = ((System.Drawing.Image)(resources.GetObject("buttonZero.Hover")));
            this.buttonZero.Location = new System.Drawing.Point(46, 240);
            this.buttonZero.Name = "buttonZero";
            this.buttonZero.Normal = ((System.Drawing.Image)(resources.GetObject("buttonZero.Normal")));
            this.buttonZero.Selected = ((System.Drawing.Image)(resources.GetObject("buttonZero.Selected")));
            this.buttonZero.Size = new System.Drawing.Size(42, 30);
            this.buttonZero.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonZero.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonZero.TabIndex = 41;
            this.buttonZero.Click += new System.EventHandler(this.buttonZero_Click);
            // 
            // buttonChannelUp
            // 
            this.buttonChannelUp.BackColor = System.Drawing.Color.Transparent;
            this.buttonChannelUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonChannelUp.Depress = ((System.Drawing.Image)(resources.GetObject("buttonChannelUp.Depress")));
            this.buttonChannelUp.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonChannelUp.Disabled")));
            this.buttonChannelUp.Hover = ((System.Drawing.Image)(resources.GetObject("buttonChannelUp.Hover")));
            this.buttonChannelUp.Location = new System.Drawing.Point(216, 32);
            this.buttonChannelUp.Name = "buttonChannelUp";
            this.buttonChannelUp.Normal = ((System.Drawing.Image)(resources.GetObject("buttonChannelUp.Normal")));
            this.buttonChannelUp.Selected = ((System.Drawing.Image)(resources.GetObject("buttonChannelUp.Selected")));
            this.buttonChannelUp.Size = new System.Drawing.Size(32, 32);
            this.buttonChannelUp.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonChannelUp.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonChannelUp.TabIndex = 42;
            this.buttonChannelUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChannelUp_mouseUp);
            this.buttonChannelUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChannelUp_mouseDown);
            // 
            // buttonLeft
            // 
            this.buttonLeft.BackColor = System.Drawing.Color.Transparent;
            this.buttonLeft.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonLeft.Depress = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Depress")));
            this.buttonLeft.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Disabled")));
            this.buttonLeft.Hover = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Hover")));
            this.buttonLeft.Location = new System.Drawing.Point(142, 204);
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Normal = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Normal")));
            this.buttonLeft.Selected = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Selected")));
            this.buttonLeft.Size = new System.Drawing.Size(34, 30);
            this.buttonLeft.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonLeft.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonLeft.TabIndex = 43;
            this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
            // 
            // buttonRight
            // 
            this.buttonRight.BackColor = System.Drawing.Color.Transparent;
            this.buttonRight.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRight.Depress = ((System.Drawing.Image)(resources.GetObject("buttonRight.Depress")));
            this.buttonRight.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonRight.Disabled")));
            this.buttonRight.Hover = ((System.Drawing.Image)(resources.GetObject("buttonRight.Hover")));
            this.buttonRight.Location = new System.Drawing.Point(231, 204);
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Normal = ((System.Drawing.Image)(resources.GetObject("buttonRight.Normal")));
            this.buttonRight.Selected = ((System.Drawing.Image)(resources.GetObject("buttonRight.Selected")));
            this.buttonRight.Size = new System.Drawing.Size(33, 30);
            this.buttonRight.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonRight.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonRight.TabIndex = 44;
            this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.BackColor = System.Drawing.Color.Transparent;
            this.buttonDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDown.Depress = ((System.Drawing.Image)(resources.GetObject("buttonDown.Depress")));
            this.buttonDown.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonDown.Disabled")));
            this.buttonDown.Hover = ((System.Drawing.Image)(resources.GetObject("buttonDown.Hover")));
            this.buttonDown.Location = new System.Drawing.Point(186, 236);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Normal = ((System.Drawing.Image)(resources.GetObject("buttonDown.Normal")));
            this.buttonDown.Selected = ((System.Drawing.Image)(resources.GetObject("buttonDown.Selected")));
            this.buttonDown.Size = new System.Drawing.Size(30, 30);
            this.buttonDown.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonDown.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonDown.TabIndex = 45;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonChannelDown
            // 
            this.buttonChannelDown.BackColor = System.Drawing.Color.Transparent;
            this.buttonChannelDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonChannelDown.Depress = ((System.Drawing.Image)(resources.GetObject("buttonChannelDown.Depress")));
            this.buttonChannelDown.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonChannelDown.Disabled")));
            this.buttonChannelDown.Hover = ((System.Drawing.Image)(resources.GetObject("buttonChannelDown.Hover")));
            this.buttonChannelDown.Location = new System.Drawing.Point(216, 62);
            this.buttonChannelDown.Name = "buttonChannelDown";
            this.buttonChannelDown.Normal = ((System.Drawing.Image)(resources.GetObject("buttonChannelDown.Normal")));
            this.buttonChannelDown.Selected = ((System.Drawing.Image)(resources.GetObject("buttonChannelDown.Selected")));
            this.buttonChannelDown.Size = new System.Drawing.Size(32, 26);
            this.buttonChannelDown.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonChannelDown.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonChannelDown.TabIndex = 46;
            this.buttonChannelDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChannelDown_mouseUp);
            this.buttonChannelDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChannelDown_mouseDown);
            // 
            // buttonUp
            // 
            this.buttonUp.BackColor = System.Drawing.Color.Transparent;
            this.buttonUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonUp.Depress = ((System.Drawing.Image)(resources.GetObject("buttonUp.Depress")));
            this.buttonUp.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonUp.Disabled")));
            this.buttonUp.Hover = ((System.Drawing.Image)(resources.GetObject("buttonUp.Hover")));
            this.buttonUp.Location = new System.Drawing.Point(186, 172);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Normal = ((System.Drawing.Image)(resources.GetObject("buttonUp.Normal")));
            this.buttonUp.Selected = ((System.Drawing.Image)(resources.GetObject("buttonUp.Selected")));
            this.buttonUp.Size = new System.Drawing.Size(30, 30);
            this.buttonUp.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonUp.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonUp.TabIndex = 47;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonInput
            // 
            this.buttonInput.BackColor = System.Drawing.Color.Transparent;
            this.buttonInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonInput.Depress = ((System.Drawing.Image)(resources.GetObject("buttonInput.Depress")));
            this.buttonInput.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonInput.Disabled")));
            this.buttonInput.Hover = ((System.Drawing.Image)(resources.GetObject("buttonInput.Hover")));
            this.buttonInput.Location = new System.Drawing.Point(304, 222);
            this.buttonInput.Name = "buttonInput";
            this.buttonInput.Normal = ((System.Drawing.Image)(resources.GetObject("buttonInput.Normal")));
            this.buttonInput.Selected = ((System.Drawing.Image)(resources.GetObject("buttonInput.Selected")));
            this.buttonInput.Size = new System.Drawing.Size(272, 34);
            this.buttonInput.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonInput.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonInput.TabIndex = 48;
            this.buttonInput.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // c4Button15
            // 
            this.c4Button15.BackColor = System.Drawing.Color.Transparent;
            this.c4Button15.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c4Button15.Depress = ((System.Drawing.Image)(resources.GetObject("c4Button15.Depress")));
            this.c4Button15.Disabled = ((System.Drawing.Image)(resources.GetObject("c4Button15.Disabled")));
            this.c4Button15.Hover = ((System.Drawing.Image)(resources.GetObject("c4Button15.Hover")));
            this.c4Button15.Location = new System.Drawing.Point(1764, 194);
            this.c4Button15.Name = "c4Button15";
            this.c4Button15.Normal = ((System.Drawing.Image)(resources.GetObject("c4Button15.Normal")));
            this.c4Button15.Selected = ((System.Drawing.Image)(resources.GetObject("c4Button15.Selected")));
            this.c4Button15.Size = new System.Drawing.Size(48, 30);
            this.c4Button15.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.c4Button15.Style = Quasario.Common.Driver.C4Style.Button;
            this.c4Button15.TabIndex = 49;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.Depress = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Depress")));
            this.buttonCancel.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Disabled")));
            this.buttonCancel.Hover = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Hover")));
            this.buttonCancel.Location = new System.Drawing.Point(164, 279);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Normal = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Normal")));
            this.buttonCancel.Selected = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Selected")));
            this.buttonCancel.Size = new System.Drawing.Size(81, 29);
            this.buttonCancel.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonCancel.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonCancel.TabIndex = 50;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonRecall
            // 
            this.buttonRecall.BackColor = System.Drawing.Color.Transparent;
            this.buttonRecall.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRecall.Depress = ((System.Drawing.Image)(resources.GetObject("buttonRecall.Depress")));
            this.buttonRecall.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonRecall.Disabled")));
            this.buttonRecall.Hover = ((System.Drawing.Image)(resources.GetObject("buttonRecall.Hover")));
            this.buttonRecall.Location = new System.Drawing.Point(111, 60);
            this.buttonRecall.Name = "buttonRecall";
            this.buttonRecall.Normal = ((System.Drawing.Image)(resources.GetObject("buttonRecall.Normal")));
            this.buttonRecall.Selected = ((System.Drawing.Image)(resources.GetObject("buttonRecall.Selected")));
            this.buttonRecall.Size = new System.Drawing.Size(70, 28);
            this.buttonRecall.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonRecall.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonRecall.TabIndex = 51;
            this.buttonRecall.Click += new System.EventHandler(this.buttonRecall_Click);
            // 
            // buttonMenu
            // 
            this.buttonMenu.BackColor = System.Drawing.Color.Transparent;
            this.buttonMenu.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMenu.Depress = ((System.Drawing.Image)(resources.GetObject("buttonMenu.Depress")));
            this.buttonMenu.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonMenu.Disabled")));
            this.buttonMenu.Hover = ((System.Drawing.Image)(resources.GetObject("buttonMenu.Hover")));
            this.buttonMenu.Location = new System.Drawing.Point(5, 99);
            this.buttonMenu.Name = "buttonMenu";
            this.buttonMenu.Normal = ((System.Drawing.Image)(resources.GetObject("buttonMenu.Normal")));
            this.buttonMenu.Selected = ((System.Drawing.Image)(resources.GetObject("buttonMenu.Selected")));
            this.buttonMenu.Size = new System.Drawing.Size(88, 35);
            this.buttonMenu.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonMenu.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonMenu.TabIndex = 52;
            this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
            // 
            // buttonGo
            // 
            this.buttonGo.BackColor = System.Drawing.Color.Transparent;
            this.buttonGo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonGo.Depress = ((System.Drawing.Image)(resources.GetObject("buttonGo.Depress")));
            this.buttonGo.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonGo.Disabled")));
            this.buttonGo.Hover = ((System.Drawing.Image)(resources.GetObject("buttonGo.Hover")));
            this.buttonGo.Location = new System.Drawing.Point(344, 46);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Normal = ((System.Drawing.Image)(resources.GetObject("buttonGo.Normal")));
            this.buttonGo.Selected = ((System.Drawing.Image)(resources.GetObject("buttonGo.Selected")));
            this.buttonGo.Size = new System.Drawing.Size(272, 34);
            this.buttonGo.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonGo.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonGo.TabIndex = 53;
            this.buttonGo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
            // 
            // buttonTVVideo
            // 
            this.buttonTVVideo.BackColor = System.Drawing.Color.Transparent;
            this.buttonTVVideo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonTVVideo.Depress = ((System.Drawing.Image)(resources.GetObject("buttonTVVideo.Depress")));
            this.buttonTVVideo.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonTVVideo.Disabled")));
            this.buttonTVVideo.Hover = ((System.Drawing.Image)(resources.GetObject("buttonTVVideo.Hover")));
            this.buttonTVVideo.Location = new System.Drawing.Point(325, 99);
            this.buttonTVVideo.Name = "buttonTVVideo";
            this.buttonTVVideo.Normal = ((System.Drawing.Image)(resources.GetObject("buttonTVVideo.Normal")));
            this.buttonTVVideo.Selected = ((System.Drawing.Image)(resources.GetObject("buttonTVVideo.Selected")));
            this.buttonTVVideo.Size = new System.Drawing.Size(208, 35);
            this.buttonTVVideo.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonTVVideo.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonTVVideo.TabIndex = 54;
            this.buttonTVVideo.Click += new System.EventHandler(this.buttonTVVideo_Click);
            // 
            // buttonRecord
            // 
            this.buttonRecord.BackColor = System.Drawing.Color.Transparent;
            this.buttonRecord.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRecord.Depress = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Depress")));
            this.buttonRecord.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Disabled")));
            this.buttonRecord.Hover = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Hover")));
            this.buttonRecord.Location = new System.Drawing.Point(259, 354);
            this.buttonRecord.Name = "buttonRecord";
            this.buttonRecord.Normal = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Normal")));
            this.buttonRecord.Selected = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Selected")));
            this.buttonRecord.Size = new System.Drawing.Size(56, 338);
            this.buttonRecord.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonRecord.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonRecord.TabIndex = 55;
            this.buttonRecord.Click += new System.EventHandler(this.buttonRecord_Click);
            // 
            // listInputs
            // 
            this.listInputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listInputs.Location = new System.Drawing.Point(288, 184);
            this.listInputs.Name = "listInputs";
            this.listInputs.Size = new System.Drawing.Size(96, 21);
            this.listInputs.TabIndex = 56;
            // 
            // buttonEject
            // 
            this.buttonEject.BackColor = System.Drawing.Color.Transparent;
            this.buttonEject.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEject.Depress = ((System.Drawing.Image)(resources.GetObject("buttonEject.Depress")));
            this.buttonEject.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonEject.Disabled")));
            this.buttonEject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEject.Hover = ((System.Drawing.Image)(resources.GetObject("buttonEject.Hover")));
            this.buttonEject.Location = new System.Drawing.Point(167, 99);
            this.buttonEject.Name = "buttonEject";
            this.buttonEject.Normal = ((System.Drawing.Image)(resources.GetObject("buttonEject.Normal")));
            this.buttonEject.Selected = ((System.Drawing.Image)(resources.GetObject("buttonEject.Selected")));
            this.buttonEject.Size = new System.Drawing.Size(80, 32);
            this.buttonEject.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonEject.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonEject.TabIndex = 58;
            this.buttonEject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonEject.Click += new System.EventHandler(this.buttonEject_Click);
            // 
            // buttonPowerOff
            // 
            this.buttonPowerOff.BackColor = System.Drawing.Color.Transparent;
            this.buttonPowerOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPowerOff.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPowerOff.Depress")));
            this.buttonPowerOff.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPowerOff.Disabled")));
            this.buttonPowerOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPowerOff.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPowerOff.Hover")));
            this.buttonPowerOff.Location = new System.Drawing.Point(10, 64);
            this.buttonPowerOff.Name = "buttonPowerOff";
            this.buttonPowerOff.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPowerOff.Normal")));
            this.buttonPowerOff.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPowerOff.Selected")));
            this.buttonPowerOff.Size = new System.Drawing.Size(70, 34);
            this.buttonPowerOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonPowerOff.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonPowerOff.TabIndex = 61;
            this.buttonPowerOff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPowerOff.Click += new System.EventHandler(this.buttonPowerOff_click);
            // 
            // btnDash
            // 
            this.btnDash.BackColor = System.Drawing.Color.Transparent;
            this.btnDash.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDash.Depress = ((System.Drawing.Image)(resources.GetObject("btnDash.Depress")));
            this.btnDash.Disabled = ((System.Drawing.Image)(resources.GetObject("btnDash.Disabled")));
            this.btnDash.Hover = ((System.Drawing.Image)(resources.GetObject("btnDash.Hover")));
            this.btnDash.Location = new System.Drawing.Point(46, 272);
            this.btnDash.Name = "btnDash";
            this.btnDash.Normal = ((System.Drawing.Image)(resources.GetObject("btnDash.Normal")));
            this.btnDash.Selected = ((System.Drawing.Image)(resources.GetObject("btnDash.Selected")));
            this.btnDash.Size = new System.Drawing.Size(30, 38);
            this.btnDash.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.btnDash.Style = Quasario.Common.Driver.C4Style.Button;
            this.btnDash.TabIndex = 72;
            this.btnDash.Click += new System.EventHandler(this.btnDash_Click);
            // 
            // btnPound
            // 
            this.btnPound.BackColor = System.Drawing.Color.Transparent;
            this.btnPound.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPound.Depress = ((System.Drawing.Image)(resources.GetObject("btnPound.Depress")));
            this.btnPound.Disabled = ((System.Drawing.Image)(resources.GetObject("btnPound.Disabled")));
            this.btnPound.Hover = ((System.Drawing.Image)(resources.GetObject("btnPound.Hover")));
            this.btnPound.Location = new System.Drawing.Point(13, 240);
            this.btnPound.Name = "btnPound";
            this.btnPound.Normal = ((System.Drawing.Image)(resources.GetObject("btnPound.Normal")));
            this.btnPound.Selected = ((System.Drawing.Image)(resources.GetObject("btnPound.Selected")));
            this.btnPound.Size = new System.Drawing.Size(30, 40);
            this.btnPound.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.btnPound.Style = Quasario.Common.Driver.C4Style.Button;
            this.btnPound.TabIndex = 71;
            this.btnPound.Click += new System.EventHandler(this.btnPound_Click);
            // 
            // btnStar
            // 
            this.btnStar.BackColor = System.Drawing.Color.Transparent;
            this.btnStar.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStar.Depress = ((System.Drawing.Image)(resources.GetObject("btnStar.Depress")));
            this.btnStar.Disabled = ((System.Drawing.Image)(resources.GetObject("btnStar.Disabled")));
            this.btnStar.Hover = ((System.Drawing.Image)(resources.GetObject("btnStar.Hover")));
            this.btnStar.Location = new System.Drawing.Point(79, 240);
            this.btnStar.Name = "btnStar";
            this.btnStar.Normal = ((System.Drawing.Image)(resources.GetObject("btnStar.Normal")));
            this.btnStar.Selected = ((System.Drawing.Image)(resources.GetObject("btnStar.Selected")));
            this.btnStar.Size = new System.Drawing.Size(30, 40);
            this.btnStar.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.btnStar.Style = Quasario.Common.Driver.C4Style.Button;
            this.btnStar.TabIndex = 70;
            this.btnStar.Click += new System.EventHandler(this.btnStar_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitle.Location = new System.Drawing.Point(176, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(46, 24);
            this.lblTitle.TabIndex = 235;
            this.lblTitle.Text = "VCR";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // c4Button1
            // 
            this.c4Button1.BackColor = System.Drawing.Color.Transparent;
            this.c4Button1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c4Button1.Depress = ((System.Drawing.Image)(resources.GetObject("c4Button1.Depress")));
            this.c4Button1.Disabled = ((System.Drawing.Image)(resources.GetObject("c4Button1.Disabled")));
            this.c4Button1.Hover = ((System.Drawing.Image)(resources.GetObject("c4Button1.Hover")));
            this.c4Button1.Location = new System.Drawing.Point(112, 32);
            this.c4Button1.Name = "c4Button1";
            this.c4Button1.Normal = ((System.Drawing.Image)(resources.GetObject("c4Button1.Normal")));
            this.c4Button1.Selected = ((System.Drawing.Image)(resources.GetObject("c4Button1.Selected")));
            this.c4Button1.Size = new System.Drawing.Size(80, 24);
            this.c4Button1.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.c4Button1.Style = Quasario.Common.Driver.C4Style.Button;
            this.c4Button1.TabIndex = 236;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(284, 52);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(48, 20);
            this.numericUpDown1.TabIndex = 237;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // buttonEnter
            // 
            this.buttonEnter.BackColor = System.Drawing.Color.Transparent;
            this.buttonEnter.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEnter.Depress = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Depress")));
            this.buttonEnter.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Disabled")));
            this.buttonEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEnter.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEnter.Hover = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Hover")));
            this.buttonEnter.Location = new System.Drawing.Point(174, 204);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Normal = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Normal")));
            this.buttonEnter.Selected = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Selected")));
            this.buttonEnter.Size = new System.Drawing.Size(58, 32);
            this.buttonEnter.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonEnter.Style = Quasario.Common.Driver.C4Style.Button;
            this.buttonEnter.TabIndex = 238;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.c4Button1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnDash);
            this.Controls.Add(this.btnPound);
            this.Controls.Add(this.btnStar);
            this.Controls.Add(this.buttonPowerOff);
            this.Controls.Add(this.buttonEject);
            this.Controls.Add(this.listInputs);
            this.Controls.Add(this.buttonRecord);
            this.Controls.Add(this.buttonTVVideo);
            this.Controls.Add(this.buttonGo);
            this.Controls.Add(this.buttonMenu);
            this.Controls.Add(this.buttonRecall);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.c4Button15);
            this.Controls.Add(this.buttonInput);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonChannelDown);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonRight);
            this.Controls.Add(this.buttonLeft);
            this.Controls.Add(this.buttonChannelUp);
            this.Controls.Add(this.buttonZero);
            this.Controls.Add(this.buttonNine);
            this.Controls.Add(this.buttonEight);
            this.Controls.Add(this.buttonSeven);
            this.Controls.Add(this.buttonSix);
            this.Controls.Add(this.buttonFive);
            this.Controls.Add(this.buttonFour);
            this.Controls.Add(this.buttonThree);
            this.Controls.Add(this.buttonTwo);
            this.Controls.Add(this.buttonOne);
            this.Controls.Add(this.buttonSkipForward);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonPause);
            this.Controls.Add(this.buttonPlay);
            this.Controls.Add(this.buttonScanFoward);
            this.Controls.Add(this.buttonScanReverse);
            this.Controls.Add(this.buttonSkipReverse);
            this.Controls.Add(this.buttonPowerOn);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(400, 448);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Quasario.Common.Driver.C4Button buttonSkipForward;
        private Quasario.Common.Driver.C4Button buttonScanFoward;
        private Quasario.Common.Driver.C4Button buttonSkipReverse;
        private Quasario.Common.Driver.C4Button buttonPlay;
        private Quasario.Common.Driver.C4Button buttonPause;
        private Quasario.Common.Driver.C4Button buttonScanReverse;
        private Quasario.Common.Driver.C4Button buttonStop;
        private Quasario.Common.Driver.C4Button c4Button15;
        private Quasario.Common.Driver.C4Button buttonRecord;
        private Quasario.Common.Driver.C4Button buttonRecall;
        private Quasario.Common.Driver.C4Button buttonChannelUp;
        private Quasario.Common.Driver.C4Button buttonChannelDown;
        private Quasario.Common.Driver.C4Button buttonGo;

        private readonly vcr.Driver m_driver;
        private System.Collections.SortedList m_inputs;

        private Quasario.Common.Driver.C4Button buttonOne;
        private Quasario.Common.Driver.C4Button buttonTwo;
        private Quasario.Common.Driver.C4Button buttonThree;
        private Quasario.Common.Driver.C4Button buttonFour;
        private Quasario.Common.Driver.C4Button buttonFive;
        private Quasario.Common.Driver.C4Button buttonSix;
        private Quasario.Common.Driver.C4Button buttonSeven;
        private Quasario.Common.Driver.C4Button buttonEight;
        private Quasario.Common.Driver.C4Button buttonNine;
        private Quasario.Common.Driver.C4Button buttonZero;
        private Quasario.Common.Driver.C4Button buttonCancel;
        private Quasario.Common.Driver.C4Button buttonRight;
        private Quasario.Common.Driver.C4Button buttonUp;
        private Quasario.Common.Driver.C4Button buttonLeft;
        private Quasario.Common.Driver.C4Button buttonDown;
        private Quasario.Common.Driver.C4Button buttonInput;
        private System.Windows.Forms.ComboBox listInputs;
        private Quasario.Common.Driver.C4Button buttonTVVideo;
        private Quasario.Common.Driver.C4Button buttonMenu;
        private Quasario.Common.Driver.C4Button buttonEject;
        private Quasario.Common.Driver.C4Button buttonPowerOn;
        private Quasario.Common.Driver.C4Button buttonPowerOff;
        private Quasario.Common.Driver.C4Button btnDash;
        private Quasario.Common.Driver.C4Button btnPound;
        private Quasario.Common.Driver.C4Button btnStar;
        private System.Windows.Forms.Label lblTitle;
        private Quasario.Common.Driver.C4Button c4Button1;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private Quasario.Common.Driver.C4Button buttonEnter;
    }
}
