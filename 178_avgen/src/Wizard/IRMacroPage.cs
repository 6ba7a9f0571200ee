/*
 * Lets the user build a macro on a wizard page from three kinds of entries: waits (string tags in
 * milliseconds), digit entries (Digit tags) and command codes (CommandCode tags carrying a
 * transmit mode). OnBeforePageDisplayed fills the code list from the driver, the digit list from
 * the macro's parameter names and the macro list from the macro's stored entries. Buttons, the
 * Delete key and drag and drop then edit the macro list. updateMacro writes the list back into the
 * macro in order, both in OnValidateArguments and before the emit button serializes the macro to
 * XML and sends it to the chosen controller.
 */
using System;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Designer;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	//	====================================================================================================
	public class IRMacroPage : DriverWizardPage
	{
		/// <summary>
		/// Designer container that owns m_imageList and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#region Variables and forms elements
	    private System.Windows.Forms.RadioButton radioStop;
	    private System.Windows.Forms.Label label4;
	    private System.Windows.Forms.RadioButton radioStart;
	    private System.Windows.Forms.Label label3;
	    private System.Windows.Forms.ListView listCodes;
	    private System.Windows.Forms.RadioButton radioPulse;
	    private Quasario.Designer.Controls.DeleteButton buttonRemove;
	    private System.Windows.Forms.Label label2;
	    private System.Windows.Forms.ListView listMacro;
	    private System.Windows.Forms.NumericUpDown minLengthUpDown;
	    private DelayButton buttonDelay;
	    private System.Windows.Forms.NumericUpDown numericDelay;
	    private System.Windows.Forms.Label label6;
	    private System.Windows.Forms.Label label5;
	    private System.Windows.Forms.ListView listDigits;
	    private System.Windows.Forms.ColumnHeader columnHeader1;
	    private System.Windows.Forms.ColumnHeader columnHeader2;
	    private CommandButton buttonCodes;
	    private DigitButton buttonDigit;
		private System.Windows.Forms.ImageList m_imageList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown numericUpDown_InterDigitDelay;
    	private ImageButton emitButton;
		/// <summary>
		/// Controller that receives EMIT_CODE; when it is null, emitButton_Click does nothing.
		/// </summary>
		private DriverBase m_media_controller = null;
        /// <summary>
        /// Driver used to refresh command names in LoadMacro and to serialize the macro in
        /// emitButton_Click.
        /// </summary>
        private Driver m_driver;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox m_controllersCombo;
		/// <summary>
		/// Macro edited in place: updateMacro clears it and refills it from listMacro.
		/// </summary>
		private CommandCodeMacro m_macro;
		#endregion

		public IRMacroPage() : this(null, null, null)
		{
		}

		/// <summary>
		/// The combo's items are the Controllers list itself, and the first entry becomes the
		/// default emit target.
		/// </summary>
		public IRMacroPage(Driver driver, CommandCodeMacro macro, ArrayList Controllers) : base(driver)
		{
			InitializeComponent();
			m_macro = macro;
        	m_driver = driver;
			m_controllersCombo.DataSource = Controllers;
			
            // Grab initial controller
			if((null == m_media_controller) && (null != Controllers) && (Controllers.Count > 0))
			{
				// m_media_controller is always null at this point in the constructor, so this
				// picks Controllers[0] whenever the list is non-empty; a non-DriverBase entry
				// yields null.
				m_media_controller = (Controllers[0] as DriverBase);
			}
			if(null != m_media_controller)
			{
				m_controllersCombo.SelectedItem = m_media_controller;
			}
			else
			{
	        	// Only the constructor changes the button's enabled state, so with no controllers
	        	// emitting stays disabled for the page's lifetime.
	        	emitButton.Enabled = false;
			}
			
			// The heading stays the base default when no macro is given, as with the parameterless
			// constructor.
			if (null != macro)
				Heading = string.Format("Define the macro to: {0}?", macro.DisplayName);
		}
	    
		private enum eImage
		{
			TIME = 0,
			NUMBER = 1,
			/// <summary>
			/// Takes the value 2 implicitly; the three values are indices into m_imageList and mark
			/// each list entry's kind.
			/// </summary>
			CODE,
		}

        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Sets the designer limits the handlers rely on: minimum length is 1 to 8, delay and
		/// inter-digit delay are 0 to 100000 in steps of 100 with defaults 500 and 250, and Pulse
		/// starts checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IRMacroPage));
			this.radioStop = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.radioStart = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.listCodes = new System.Windows.Forms.ListView();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.radioPulse = new System.Windows.Forms.RadioButton();
			this.buttonRemove = new Quasario.Designer.Controls.DeleteButton();
			this.label2 = new System.Windows.Forms.Label();
			this.listMacro = new System.Windows.Forms.ListView();
			this.minLengthUpDown = new System.Windows.Forms.NumericUpDown();
			this.buttonDelay = new av_gen.Wizard.DelayButton();
			this.numericDelay = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.listDigits = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.buttonCodes = new av_gen.Wizard.CommandButton();
			this.buttonDigit = new av_gen.Wizard.DigitButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.numericUpDown_InterDigitDelay = new System.Windows.Forms.NumericUpDown();
			this.emitButton = new Quasario.Designer.Controls.ImageButton();
			this.label8 = new System.Windows.Forms.Label();
			this.m_controllersCombo = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.minLengthUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_InterDigitDelay)).BeginInit();
			this.SuspendLayout();
			// 
			// radioStop
			// 
			this.radioStop.BackColor = System.Drawing.Color.Transparent;
			this.radioStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioStop.Location = new System.Drawing.Point(376, 296);
			this.radioStop.Name = "radioStop";
			this.radioStop.Size = new System.Drawing.Size(56, 24);
			this.radioStop.TabIndex = 15;
			this.radioStop.Text = "Stop";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(280, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 22);
			this.label4.TabIndex = 8;
			this.label4.Text = "Digit Entry:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioStart
			// 
			this.radioStart.BackColor = System.Drawing.Color.Transparent;
			this.radioStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioStart.Location = new System.Drawing.Point(280, 296);
			this.radioStart.Name = "radioStart";
			this.radioStart.Size = new System.Drawing.Size(56, 24);
			this.radioStart.TabIndex = 14;
			this.radioStart.Text = "Start";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(408, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(115, 22);
			this.label3.TabIndex = 6;
			this.label3.Text = "milliseconds(s)";
			// 
			// listCodes
			// 
			this.listCodes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listCodes.Location = new System.Drawing.Point(280, 328);
			this.listCodes.MultiSelect = false;
			this.listCodes.Name = "listCodes";
			this.listCodes.Size = new System.Drawing.Size(232, 88);
			this.listCodes.SmallImageList = this.m_imageList;
			this.listCodes.TabIndex = 17;
			this.listCodes.View = System.Windows.Forms.View.List;
			// 
			// m_imageList
			// 
			this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// radioPulse
			// 
			this.radioPulse.BackColor = System.Drawing.Color.Transparent;
			this.radioPulse.Checked = true;
			this.radioPulse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioPulse.Location = new System.Drawing.Point(456, 296);
			this.radioPulse.Name = "radioPulse";
			this.radioPulse.Size = new System.Drawing.Size(64, 24);
			this.radioPulse.TabIndex = 16;
			this.radioPulse.TabStop = true;
			this.radioPulse.Text = "Pulse";
			// 
			// buttonRemove
			// 
			this.buttonRemove.BackColor = System.Drawing.Color.Transparent;
			this.buttonRemove.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonRemove.DisabledImage")));
			this.buttonRemove.HotImage = ((System.Drawing.Image)(resources.GetObject("buttonRemove.HotImage")));
			this.buttonRemove.Location = new System.Drawing.Point(168, 328);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRemove.NormalImage")));
			this.buttonRemove.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonRemove.PressedImage")));
			this.buttonRemove.Size = new System.Drawing.Size(68, 33);
			this.buttonRemove.TabIndex = 2;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(280, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 22);
			this.label2.TabIndex = 4;
			this.label2.Text = "Delay:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listMacro
			// 
			this.listMacro.AllowDrop = true;
			this.listMacro.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listMacro.Location = new System.Drawing.Point(16, 88);
			this.listMacro.MultiSelect = false;
			this.listMacro.Name = "listMacro";
			this.listMacro.Size = new System.Drawing.Size(216, 232);
			this.listMacro.SmallImageList = this.m_imageList;
			this.listMacro.TabIndex = 1;
			this.listMacro.View = System.Windows.Forms.View.List;
			this.listMacro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listMacro_KeyDown);
			this.listMacro.DragOver += new System.Windows.Forms.DragEventHandler(this.listMacro_DragOver);
			this.listMacro.DragDrop += new System.Windows.Forms.DragEventHandler(this.listMacro_DragDrop);
			this.listMacro.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listMacro_ItemDrag);
			// 
			// minLengthUpDown
			// 
			this.minLengthUpDown.Location = new System.Drawing.Point(424, 208);
			this.minLengthUpDown.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.minLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.minLengthUpDown.Name = "minLengthUpDown";
			this.minLengthUpDown.Size = new System.Drawing.Size(40, 26);
			this.minLengthUpDown.TabIndex = 11;
			this.minLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.minLengthUpDown.ValueChanged += new System.EventHandler(this.minLengthUpDown_ValueChanged);
			// 
			// buttonDelay
			// 
			this.buttonDelay.BackColor = System.Drawing.Color.Transparent;
			this.buttonDelay.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonDelay.DisabledImage")));
			this.buttonDelay.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonDelay.HotImage = ((System.Drawing.Image)(resources.GetObject("buttonDelay.HotImage")));
			this.buttonDelay.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelay.Image")));
			this.buttonDelay.Location = new System.Drawing.Point(240, 88);
			this.buttonDelay.Name = "buttonDelay";
			this.buttonDelay.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDelay.NormalImage")));
			this.buttonDelay.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonDelay.PressedImage")));
			this.buttonDelay.Size = new System.Drawing.Size(34, 30);
			this.buttonDelay.TabIndex = 3;
			this.buttonDelay.Click += new System.EventHandler(this.buttonDelay_Click);
			// 
			// numericDelay
			// 
			this.numericDelay.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericDelay.Location = new System.Drawing.Point(344, 86);
			this.numericDelay.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericDelay.Name = "numericDelay";
			this.numericDelay.Size = new System.Drawing.Size(64, 26);
			this.numericDelay.TabIndex = 5;
			this.numericDelay.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(280, 208);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(132, 22);
			this.label6.TabIndex = 10;
			this.label6.Text = "Minimum Length:";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(280, 272);
			this.label5.Name = "label5";
			this.label5.TabIndex = 13;
			this.label5.Text = "Codes:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// listDigits
			// 
			this.listDigits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.listDigits.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listDigits.FullRowSelect = true;
			this.listDigits.Location = new System.Drawing.Point(280, 144);
			this.listDigits.MultiSelect = false;
			this.listDigits.Name = "listDigits";
			this.listDigits.Size = new System.Drawing.Size(240, 56);
			this.listDigits.TabIndex = 9;
			this.listDigits.View = System.Windows.Forms.View.Details;
			this.listDigits.SelectedIndexChanged += new System.EventHandler(this.listDigits_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 99;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Min Length";
			this.columnHeader2.Width = 100;
			// 
			// buttonCodes
			// 
			this.buttonCodes.BackColor = System.Drawing.Color.Transparent;
			this.buttonCodes.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonCodes.DisabledImage")));
			this.buttonCodes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCodes.HotImage = ((System.Drawing.Image)(resources.GetObject("buttonCodes.HotImage")));
			this.buttonCodes.Image = ((System.Drawing.Image)(resources.GetObject("buttonCodes.Image")));
			this.buttonCodes.Location = new System.Drawing.Point(240, 272);
			this.buttonCodes.Name = "buttonCodes";
			this.buttonCodes.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCodes.NormalImage")));
			this.buttonCodes.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonCodes.PressedImage")));
			this.buttonCodes.Size = new System.Drawing.Size(34, 30);
			this.buttonCodes.TabIndex = 12;
			this.buttonCodes.Click += new System.EventHandler(this.buttonCodes_Click);
			// 
			// buttonDigit
			// 
			this.buttonDigit.BackColor = System.Drawing.Color.Transparent;
			this.buttonDigit.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonDigit.DisabledImage")));
			this.buttonDigit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonDigit.HotImage = ((System.Drawing.Image)(resources.GetObject("buttonDigit.HotImage")));
			this.buttonDigit.Image = ((System.Drawing.Image)(resources.GetObject("buttonDigit.Image")));
			this.buttonDigit.Location = new System.Drawing.Point(240, 120);
			this.buttonDigit.Name = "buttonDigit";
			this.buttonDigit.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDigit.NormalImage")));
			this.buttonDigit.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonDigit.PressedImage")));
			this.buttonDigit.Size = new System.Drawing.Size(34, 30);
			this.buttonDigit.TabIndex = 7;
			this.buttonDigit.Click += new System.EventHandler(this.buttonDigit_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(280, 240);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(132, 22);
			this.label1.TabIndex = 18;
			this.label1.Text = "Inter-Digit Delay:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(488, 240);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(39, 22);
			this.label7.TabIndex = 20;
			this.label7.Text = "(ms)";
			// 
			// numericUpDown_InterDigitDelay
			// 
			this.numericUpDown_InterDigitDelay.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUpDown_InterDigitDelay.Location = new System.Drawing.Point(424, 238);
			this.numericUpDown_InterDigitDelay.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown_InterDigitDelay.Name = "numericUpDown_InterDigitDelay";
			this.numericUpDown_InterDigitDelay.Size = new System.Drawing.Size(64, 26);
			this.numericUpDown_InterDigitDelay.TabIndex = 19;
			this.numericUpDown_InterDigitDelay.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
			this.numericUpDown_InterDigitDelay.ValueChanged += new System.EventHandler(this.numericUpDown_InterDigitDelay_ValueChanged);
			// 
			// emitButton
			// 
			this.emitButton.BackColor = System.Drawing.Color.Transparent;
			this.emitButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("emitButton.DisabledImage")));
			this.emitButton.HotImage = ((System.Drawing.Image)(resources.GetObject("emitButton.HotImage")));
			this.emitButton.Location = new System.Drawing.Point(24, 328);
			this.emitButton.Name = "emitButton";
			this.emitButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("emitButton.NormalImage")));
			this.emitButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("emitButton.PressedImage")));
			this.emitButton.Size = new System.Drawing.Size(68, 33);
			this.emitButton.TabIndex = 21;
			this.emitButton.Text = "imageButton1";
			this.emitButton.Click += new System.EventHandler(this.emitButton_Click);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(16, 367);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(136, 16);
			this.label8.TabIndex = 22;
			this.label8.Text = "Emit Macro Using:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_controllersCombo
			// 
			this.m_controllersCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_controllersCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_controllersCombo.Location = new System.Drawing.Point(16, 389);
			this.m_controllersCombo.Name = "m_controllersCombo";
			this.m_controllersCombo.Size = new System.Drawing.Size(216, 27);
			this.m_controllersCombo.TabIndex = 23;
			this.m_controllersCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawControllerComboItem);
			// 
			// IRMacroPage
			// 
			this.Controls.Add(this.m_controllersCombo);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.emitButton);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.numericUpDown_InterDigitDelay);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radioStop);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.radioStart);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.listCodes);
			this.Controls.Add(this.radioPulse);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.listMacro);
			this.Controls.Add(this.minLengthUpDown);
			this.Controls.Add(this.buttonDelay);
			this.Controls.Add(this.numericDelay);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.listDigits);
			this.Controls.Add(this.buttonCodes);
			this.Controls.Add(this.buttonDigit);
			this.Name = "IRMacroPage";
			this.Size = new System.Drawing.Size(530, 440);
			this.Controls.SetChildIndex(this.buttonDigit, 0);
			this.Controls.SetChildIndex(this.buttonCodes, 0);
			this.Controls.SetChildIndex(this.listDigits, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			this.Controls.SetChildIndex(this.label6, 0);
			this.Controls.SetChildIndex(this.numericDelay, 0);
			this.Controls.SetChildIndex(this.buttonDelay, 0);
			this.Controls.SetChildIndex(this.minLengthUpDown, 0);
			this.Controls.SetChildIndex(this.listMacro, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.buttonRemove, 0);
			this.Controls.SetChildIndex(this.radioPulse, 0);
			this.Controls.SetChildIndex(this.listCodes, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.radioStart, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.radioStop, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.numericUpDown_InterDigitDelay, 0);
			this.Controls.SetChildIndex(this.label7, 0);
			this.Controls.SetChildIndex(this.emitButton, 0);
			this.Controls.SetChildIndex(this.label8, 0);
			this.Controls.SetChildIndex(this.m_controllersCombo, 0);
			((System.ComponentModel.ISupportInitialize)(this.minLengthUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_InterDigitDelay)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//	..............................................................................
		//	Commands for buttons above data area
        private void buttonDelay_Click(object sender, System.EventArgs e)
		{
			// Add the macro delay
			ListViewItem newItem = new ListViewItem("Wait "+numericDelay.Value.ToString()+" milliseconds");
			// The delay is kept as a string tag, which is how updateMacro and LoadMacro recognise
			// a wait entry.
			newItem.Tag = numericDelay.Value.ToString();
			newItem.ImageIndex = (int)eImage.TIME;
			listMacro.Items.Add(newItem);
		}
		
		private void emitButton_Click(object sender, System.EventArgs e)
		{
		    // With no controller selected the click is ignored, and the macro is not rebuilt.
		    if(null != m_media_controller)
			{
				// Rebuilds m_macro from the list first so the emitted code matches what is on
				// screen; this also commits the edits to the macro.
				updateMacro();
				StringWriter output = new StringWriter();
				XmlTextWriter writer = new XmlTextWriter(output);
				DriverCommand dcom = new DriverCommand("EMIT_CODE");

				m_macro.toXmlIrCode(m_driver, writer);

				// The serialized XML text becomes one static STRING parameter named CODE of the
				// EMIT_CODE command.
				dcom.AddStaticParameter("CODE", "STRING", output.ToString());
				m_media_controller.DataToDriver(dcom.ToCommandXml());
			}
		}

		private void buttonDigit_Click(object sender, System.EventArgs e)
		{
			// Insert a digit command to the list view
		    if (0 < listDigits.SelectedItems.Count)
       		{
				ListViewItem item = listDigits.SelectedItems[0];

				if (null != item)
				{
					Digit digit = item.Tag as Digit;
					ListViewItem newitem = new ListViewItem();
					
					// Writes the spinner's inter-digit delay into the template digit in listDigits
					// before the entry text is built from it.
					if(digit.InterDelay != Convert.ToInt32(numericUpDown_InterDigitDelay.Value))
					{
				    	digit.InterDelay = Convert.ToInt32(this.numericUpDown_InterDigitDelay.Value);
					}
				    newitem.Text = digit.Length + " digit " + digit.Type + " delay " + digit.InterDelay;
				    
					newitem.ImageIndex = (int)eImage.NUMBER;
					// The macro entry holds its own copy of the digit, so later spinner edits do not
					// change entries already added.
					newitem.Tag = new Digit(digit.Type, digit.Length, digit.InterDelay, digit.Separator, digit.Align);
					listMacro.Items.Add(newitem);
					listMacro.Invalidate();
				}
			}
		}

		private void buttonCodes_Click(object sender, System.EventArgs e)
		{
			// Insert a code, displaying the action in the press mode
		    if (0 < listCodes.SelectedItems.Count)
       		{
				ListViewItem item = listCodes.SelectedItems[0];

				if (null != item)
				{
					CommandCode selectedCommand = item.Tag as CommandCode;
					if (null != selectedCommand)
					{
               			// A fresh copy with an empty third argument, so each added entry gets its
               			// own Transmit value and the listed command stays untouched.
               			CommandCode code = new CommandCode(selectedCommand.ID, selectedCommand.Name, String.Empty, selectedCommand.DelayAfter, selectedCommand.DefaultRepeat, selectedCommand.Pattern, selectedCommand.AltPattern);

						// Get the press mode
        				if (radioStart.Checked)
						{
							code.Transmit= "START";
						}
        				else if (radioStop.Checked)
						{
							code.Transmit = "STOP";
						}
        				else
						{
							// Pulse is the fallback when neither Start nor Stop is checked, and it
							// is also the designer default.
							code.Transmit = "PULSE";
						}

						// Add the code to the macro
				 		ListViewItem newItem = new ListViewItem(String.Format("{0}: {1}", code.Transmit, code.Name));
						newItem.ImageIndex = (int)eImage.CODE;
						newItem.Tag = code;
						listMacro.Items.Add(newItem);
						listMacro.Invalidate();
					}
				}
			}
		}

		//  Remove an entry from the code macro
		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so this means one entry is selected; with none selected nothing
			// happens.
			if (1 == listMacro.SelectedItems.Count)
			{
				ListViewItem item = listMacro.SelectedItems[0];

				if (null != item)
				{
					listMacro.Items.Remove(item);
				}
			}
		}
		
		/// <summary>
		/// Owner-drawn items for the controller combo (DrawMode is OwnerDrawFixed), so each item's
		/// text must be painted here.
		/// </summary>
		private void OnDrawControllerComboItem(object sender, DrawItemEventArgs e)
		{
			ComboBox cb = sender as ComboBox;
			if(null != cb)
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				
				// Get the item and make sure it has a Driver
				// If the driver has a Quasario 'parent' (producer), display the parent name.
				// Otherwise, display the driver name
				if(e.Index > -1 && e.Index < cb.Items.Count)
				{
					DriverBase driver = cb.Items[e.Index] as DriverBase;
					if(null != driver)
					{
						// The lookup uses the driver's DeviceID; a null result falls back to the
						// driver's own Name.
						SystemItem C4Ctrlr = C4System.Instance.ItemManager.ItemFromID(driver.DeviceID);
						if(null != C4Ctrlr)
						{
							e.Graphics.DrawString(C4Ctrlr.DisplayItem.Name,
												  cb.Font, 
												  SystemBrushes.WindowText,
												  e.Bounds.Left,
												  e.Bounds.Top);
						}
						else
						{
							e.Graphics.DrawString(driver.Name,
												  cb.Font, 
												  SystemBrushes.WindowText,
												  e.Bounds.Left,
												  e.Bounds.Top);
						}
					}
				}
			}
		}
		
		private void listDigits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reflect the digit values in the UI
			if(listDigits.SelectedItems.Count > 0)
			{
				Digit digit = listDigits.SelectedItems[0].Tag as Digit;
				// Setting the spinner raises minLengthUpDown_ValueChanged, which writes the same
				// value back to this digit. Length must parse as an integer within the spinner's
				// range of 1 to 8; the default "3" fits.
				minLengthUpDown.Value = int.Parse(digit.Length);
				this.numericUpDown_InterDigitDelay.Value = Convert.ToDecimal(digit.InterDelay);
			}
		}

		private void minLengthUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if(listDigits.SelectedItems.Count > 0)
			{
				ListViewItem item = listDigits.SelectedItems[0];
				Digit digit = item.Tag as Digit;
				// Length is stored as a string, so the decimal is converted with ToString.
				digit.Length = minLengthUpDown.Value.ToString();	
				
				// SubItems[1] is the Min Length column.
				item.SubItems[1].Text = digit.Length.ToString();
				listDigits.Invalidate();
			}
		}
		
		private void numericUpDown_InterDigitDelay_ValueChanged(object sender, System.EventArgs e)
		{
			if(listDigits.SelectedItems.Count > 0)
			{
				ListViewItem item = listDigits.SelectedItems[0];
				Digit digit = item.Tag as Digit;
				// SubItems[2] is the third value that LoadDigits adds; the decimal is converted
				// with Convert.ToInt32.
				digit.InterDelay = Convert.ToInt32(numericUpDown_InterDigitDelay.Value);
				
				item.SubItems[2].Text = digit.InterDelay.ToString();
				listDigits.Invalidate();
			}
		}
		
		//  Load the macro items
		private void LoadMacro()
		{
			if(null != m_macro)
			{
				listMacro.Items.Clear();
				
				// Codes holds three entry kinds. Objects of any other type produce no list item
				// and are dropped the next time updateMacro runs.
				foreach(object obj in m_macro.Codes)
				{
					CommandCode code;
					Digit digit;
					string delay;
					ListViewItem item = null;

					// It's a command or digit item
					if (obj is CommandCode)
					{
						code = (CommandCode) obj;
						// Refreshes the display name from the driver's current command table by
						// ID; if the lookup gives null, the stored name is kept.
						CommandCode dev_command = m_driver.CommandCodes[code.ID];
						if(null != dev_command)
						{
							code.Name = dev_command.Name;
						}
						item = new ListViewItem(String.Format("{0}: {1}", code.Transmit, code.Name));
						item.ImageIndex = (int)eImage.CODE;
						item.Tag = code;
					}
					else if (obj is Digit)
					{
						digit = (Digit) obj;
						item = new ListViewItem();
						item.Text = digit.Length + " digit " + digit.Type + " delay " + digit.InterDelay.ToString();
						item.ImageIndex = (int)eImage.NUMBER;
						item.Tag = digit;
					}
					else if (obj is string)
					{
						delay = (string) obj;
						item = new System.Windows.Forms.ListViewItem("Wait " + delay + " milliseconds");
						item.ImageIndex = (int)eImage.TIME;
						// Unlike buttonDelay_Click, these entries tag the macro's own objects, and
						// updateMacro adds those same objects back.
						item.Tag = delay;
					}

					if (null != item)
					{
						listMacro.Items.Add(item);
					}
				}
			}
		}

		//  Load the digits;  Do this before loading the macro
		private void LoadDigits()
		{
			listDigits.Items.Clear();
			
			// One template row is created per parameter name of the macro; a null result leaves
			// the list empty.
			string[] saParamNames = MacroNames.GetParamNames(m_macro.Name);
			if (null != saParamNames)
			{
				foreach (string argName in saParamNames)
				{
					// Template defaults are length "3", a 250 ms inter-digit delay, an empty
					// separator and "left" alignment.
					Digit digit = new Digit(argName, "3", 250, String.Empty, "left");
					
				    ListViewItem newItem = new ListViewItem(digit.Type);
				    newItem.SubItems.Add(digit.Length);
				    newItem.SubItems.Add(digit.InterDelay.ToString());

				    newItem.Tag = digit;
					listDigits.Items.Add(newItem);
				}
			}
      
			// With no parameters, every digit control is disabled, so buttonDigit_Click cannot be
			// reached.
			bool enable = listDigits.Items.Count > 0;
			listDigits.Enabled = enable;
			minLengthUpDown.Enabled = enable;
			this.numericUpDown_InterDigitDelay.Enabled = enable;
			this.buttonDigit.Enabled = enable;
		}

		//	..............................................................................
		//	Load the possible commands
		private void LoadCodes()
		{
			listCodes.Items.Clear();
			// Ascending sort orders the rows by their text, the command name.
			listCodes.Sorting = SortOrder.Ascending;

			// Reads from the base page's Driver property, not from m_driver.
			foreach (CommandCode code in this.Driver.CommandCodes.Values)
			{
				ListViewItem newItem = new ListViewItem(code.Name);
				
				newItem.ImageIndex = (int)eImage.CODE;
				newItem.Tag = code;
				
				listCodes.Items.Add(newItem);
			}
		}

		//	..............................................................................
		//	Some init
		public override void OnBeforePageDisplayed()
		{
			// Codes and digits are loaded before the macro entries.
			LoadCodes();
			LoadDigits();
			LoadMacro();

			// Added on each display and removed in OnValidateArguments, so the two calls must stay
			// paired.
			m_controllersCombo.SelectedIndexChanged += new System.EventHandler(this.OnControllerComboSelectionChanged);
		
			base.OnBeforePageDisplayed();
		}

		//	..............................................................................
		//	Some cleanup
		public override bool OnValidateArguments(bool exiting)
		{
			// Removing with a new delegate works because delegates compare equal by target and
			// method.
			m_controllersCombo.SelectedIndexChanged -= new System.EventHandler(this.OnControllerComboSelectionChanged);
			
			updateMacro();

			// Always accepts the page, whatever the value of exiting.
			return true;
		}

		//  Rebuild the macro from the list view entries
		private void updateMacro()
		{
			if (null != m_macro)
			{
				// Clearing first means the macro ends up with exactly the list's entries, in
				// on-screen order.
				m_macro.Clear();
				
				foreach (ListViewItem item in listMacro.Items)
				{
					if (item.Tag is CommandCode)
					{
						m_macro.Add(item.Tag as CommandCode);
					}
					else if (item.Tag is Digit)
					{
						m_macro.Add(item.Tag as Digit);
					}
					else if (item.Tag is string)
					{
						m_macro.Add(item.Tag as string);
					}
				}
			}
		}

		//  Initiate drag and drop for the macro entries
		private void listMacro_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
		    if (listMacro.SelectedItems.Count > 0)
		    {
				ListViewItem item = listMacro.SelectedItems[0];

				// Drags the selected entry rather than e.Item; with MultiSelect off these are
				// normally the same.
				DoDragDrop(item, System.Windows.Forms.DragDropEffects.Move);
			}
		}

		//  Overriding the dragover event, so that we can highlight selected items
		private void listMacro_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Get the item being hovered over
			ListViewItem item = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;
			System.Drawing.Point point = listMacro.PointToClient(new System.Drawing.Point(e.X, e.Y));
			ListViewItem hovering = listMacro.GetItemAt(point.X, point.Y);
			
			// Move if valid
			if (null != item && null != hovering)
			{
				listMacro.Focus();

				// Tags are compared by reference, so an entry never accepts itself as a target,
				// and neither do two entries sharing one tag, such as one code added twice. The
				// effect then stays None and no drop happens.
				if (hovering.Tag != item.Tag)	// Don't re-insert the same stuff
				{
					hovering.Selected = true;
					// The effect stays None otherwise, which blocks the drop over empty space or
					// on an entry with the same tag.
					e.Effect = System.Windows.Forms.DragDropEffects.Move;
				}
			}
		}

		//  Overriding the drop event
		private void listMacro_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// Get the item being hovered over
			ListViewItem item = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;
			System.Drawing.Point point = listMacro.PointToClient( new System.Drawing.Point(e.X, e.Y) );

			ListViewItem hovering = listMacro.GetItemAt(point.X, point.Y);
			
			// Move if valid
			if (null != item && null != hovering)
			{
				// The target's index is read after the removal, so the item always lands just
				// before the target. Example: with A,B,C,D, dragging A onto C removes A (C moves
				// to index 1) and gives B,A,C,D, while dragging D onto B gives A,D,B,C.
				listMacro.Items.Remove(item);
				listMacro.Items.Insert( hovering.Index, item );
			}
			else if (null != item)	// Last item
			{
				// The index is saved before removal so the item can go back where it was.
				int index = item.Index;
				listMacro.Items.Remove(item);
				// Dropped on empty space: the last remaining entry marks the end, and the item is
				// appended when the point is below its bottom edge; otherwise it returns to its place.
				hovering = (listMacro.Items.Count > 0) ? listMacro.Items[listMacro.Items.Count-1] : null;
				if (null == hovering || point.Y > hovering.Bounds.Bottom)
				{
                	listMacro.Items.Add(item);
				}
				else
				{
					listMacro.Items.Insert(index, item);
				}
			}

			// Restores the cursor set at the start of the drop.
			Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		
		//  Remove an entry from the code macro
		private void listMacro_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Same effect as buttonRemove_Click, for the selected entry.
			if ((e.KeyCode == Keys.Delete) && (listMacro.SelectedItems.Count > 0))
			{
				ListViewItem item = listMacro.SelectedItems[0];
				listMacro.Items.Remove(item);
			}
		}
		
		private void OnControllerComboSelectionChanged(object sender, System.EventArgs e)
		{
			// Can set null when nothing is selected, which makes the emit button a no-op.
			m_media_controller = (m_controllersCombo.SelectedItem as DriverBase);
		}
	}
}
