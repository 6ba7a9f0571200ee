/*
 * Lets the user build one blind or louver condition (open, closed, at a preset, or at a level) and
 * passes it on through the CodeItemChanged event. On Load, the driver's capability flags decide
 * which radio buttons and inputs are shown, and the comparison and preset combo boxes are refilled
 * with the private Comparer and PresetEntry objects. Radio clicks and changes to the combo boxes
 * or numeric boxes all lead to DisplayConditionalChoice, which reads the shared
 * CurrentConditional. That method enables only the inputs of the chosen condition. It then takes a
 * prebuilt conditional from the driver, or builds a comparison conditional in
 * SendCompareConditional, and Send raises the event. Because the combo boxes only hold Comparer
 * objects after Load, selections are only read correctly once Load has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;

namespace blindV2
{
	/// <summary>
	/// Control for choosing blind and louver conditionals
	/// </summary>
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
        #region Private Classes
        /// <summary>
        /// This class is used to represent the comaprisons in the combo boxes
        /// </summary>
        class Comparer
        {
            /// <summary>
            /// The definition string is turned into a ConditionLogic once, when the comparer is
            /// built, and that same logic object is later assigned to each conditional that uses
            /// this comparer.
            /// </summary>
            public Comparer(string DefString, string DispString)
            {
                m_DispString = DispString;
                m_DefString = DefString;
                m_Logic = new ConditionLogic(m_DefString);
            }

            public ConditionLogic Logic
            {
                get { return m_Logic; }
            }

            public string Value
            {
                get { return m_DefString; }
            }

            /// <summary>
            /// The symbol returned here is what the combo box displays, and it is also the text
            /// that SendCompareConditional puts in place of LOGIC, so "&gt;=" shows up in the
            /// generated description.
            /// </summary>
            public override string ToString()
            {
                return m_DispString;
            }

            /// <summary>
            /// Display symbol such as "&lt;=", used only for on-screen text.
            /// </summary>
            private string m_DispString;
            /// <summary>
            /// Definition name such as "LESS_THAN_OR_EQUAL", passed to ConditionLogic and exposed
            /// through Value.
            /// </summary>
            private string m_DefString;
            private ConditionLogic m_Logic;
        }//Comparer

        /// <summary>
        /// A single entry in a preset list, holding the 1-based preset number that is sent as the
        /// compared value.
        /// </summary>
        class PresetEntry
        {
            public PresetEntry(int EntryNumber)
            {
                m_EntryNumber = EntryNumber;
            }

            public int Value
            {
                get { return m_EntryNumber; }
            }

            /// <summary>
            /// For example, entry 3 displays as "Preset 3".
            /// </summary>
            public override string ToString()
            {
                return ("Preset " + m_EntryNumber.ToString());
            }

            private int m_EntryNumber;
        }//PresetEntry
        #endregion //Private Classes

        #region Membership Variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Supplies the capability flags, the preset counts and the list of prebuilt conditionals
        /// indexed by the Conditional value.
        /// </summary>
        private readonly Driver m_driver;

        private System.Windows.Forms.RadioButton radioButton_BlindIsOpen;
        private System.Windows.Forms.RadioButton radioButton_IsBlindClosed;
        private System.Windows.Forms.RadioButton radioButton_BlindLevel;
        private System.Windows.Forms.RadioButton radioButton_BlindPreset;
        private System.Windows.Forms.ComboBox comboBoxBlindsCompare;
        private System.Windows.Forms.NumericUpDown numericUpDown_BlindLevel;
        private System.Windows.Forms.NumericUpDown numericUpDown_LouverLevel;
        private System.Windows.Forms.ComboBox comboBoxLouverCompare;
        private System.Windows.Forms.RadioButton radioButton_LouversPreset;
        private System.Windows.Forms.RadioButton radioButton_LouversLevel;
        private System.Windows.Forms.RadioButton radioButton_LouversAreClosed;
        private System.Windows.Forms.RadioButton radioButton_LouversAreOpen;
        private System.Windows.Forms.ComboBox comboBox_BlindPreset;
        private System.Windows.Forms.ComboBox comboBox_LouverPreset;

        /// <summary>
        /// These six instances are shared: the same objects are added to both level combo boxes,
        /// and the first two also go into both preset combo boxes.
        /// </summary>
        private Comparer m_CompareEqual = new Comparer("EQUAL", "=");
        private Comparer m_CompareNotEqual = new Comparer("NOT_EQUAL", "!=");
        private Comparer m_CompareLessThan = new Comparer("LESS_THAN", "<");
        private Comparer m_CompareLessThanEqual = new Comparer("LESS_THAN_OR_EQUAL", "<=");
        private Comparer m_CompareGreaterThan = new Comparer("GREATER_THAN", ">");
        private Comparer m_CompareGreaterThanEqual = new Comparer("GREATER_THAN_OR_EQUAL", ">=");

        /// <summary>
        /// Decides whether generated text starts with "While " or "If ", and is passed as the first
        /// argument of CodeItemChanged.
        /// </summary>
        private readonly CodeItemType m_type;        // The type of code item
        /// <summary>
        /// The condition chosen through the radio buttons, and the sole input that
        /// DisplayConditionalChoice switches on.
        /// </summary>
        private Conditional m_CurrentConditional;
        private System.Windows.Forms.ComboBox comboBox_BlindPresetList;
        private System.Windows.Forms.ComboBox comboBox_LouverPresetList;
        #endregion //Membership Variables

        #region Events
        public event CodeItemChangedEventHandler CodeItemChanged;
        #endregion

        // Constructor
        public ConditionalsControl(Driver driver, CodeItemType type)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The driver is first read in the Load handler, so it is enough to store it after
			// InitializeComponent has wired the event handlers.
			m_driver = driver;
			m_type = type;	
		}

        #region Private Functions

        private void Send(DriverConditional conditional, string text)
        {
            // This raises the CodeItemChanged event if anybody is subscribed
            if (CodeItemChanged != null)
            {
                // Listeners receive the code item type, the readable text and the conditional's
                // Data payload; if nobody is subscribed, the change is dropped without notice.
                CodeItemChanged(m_type, text, conditional.Data);
            }
        }

        /// <summary>
        /// Only ConditionalExpressionWhile gets "While "; every other type gets "If ". The rest of
        /// the text is the conditional's RawDescription.
        /// </summary>
        private string Prepend(DriverConditional conditional)
        {
            // This adds IF or WHILE to the front of the conditional text
            return ((m_type == CodeItemType.ConditionalExpressionWhile ? "While " : "If ") + conditional.RawDescription);
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.radioButton_BlindIsOpen = new System.Windows.Forms.RadioButton();
            this.radioButton_IsBlindClosed = new System.Windows.Forms.RadioButton();
            this.radioButton_BlindLevel = new System.Windows.Forms.RadioButton();
            this.radioButton_BlindPreset = new System.Windows.Forms.RadioButton();
            this.comboBoxBlindsCompare = new System.Windows.Forms.ComboBox();
            this.numericUpDown_BlindLevel = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_LouverLevel = new System.Windows.Forms.NumericUpDown();
            this.comboBoxLouverCompare = new System.Windows.Forms.ComboBox();
            this.radioButton_LouversPreset = new System.Windows.Forms.RadioButton();
            this.radioButton_LouversLevel = new System.Windows.Forms.RadioButton();
            this.radioButton_LouversAreClosed = new System.Windows.Forms.RadioButton();
            this.radioButton_LouversAreOpen = new System.Windows.Forms.RadioButton();
            this.comboBox_BlindPreset = new System.Windows.Forms.ComboBox();
            this.comboBox_LouverPreset = new System.Windows.Forms.ComboBox();
            this.comboBox_BlindPresetList = new System.Windows.Forms.ComboBox();
            this.comboBox_LouverPresetList = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BlindLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LouverLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButton_BlindIsOpen
            // 
            this.radioButton_BlindIsOpen.AutoSize = true;
            this.radioButton_BlindIsOpen.Location = new System.Drawing.Point(27, 24);
            this.radioButton_BlindIsOpen.Name = "radioButton_BlindIsOpen";
            this.radioButton_BlindIsOpen.Size = new System.Drawing.Size(88, 17);
            this.radioButton_BlindIsOpen.TabIndex = 0;
            this.radioButton_BlindIsOpen.TabStop = true;
            this.radioButton_BlindIsOpen.Tag = "BLINDS_OPEN";
            this.radioButton_BlindIsOpen.Text = "Blind Is Open";
            this.radioButton_BlindIsOpen.UseVisualStyleBackColor = true;
            this.radioButton_BlindIsOpen.Click += new System.EventHandler(this.RadioConditional_Click);
            // 
            // radioButton_IsBlindClosed
            // 
            this.radioButton_IsBlindClosed.AutoSize = true;
            this.radioButton_IsBlindClosed.Location = new System.Drawing.Point(27, 59);
            this.radioButton_IsBlindClosed.Name = "radioButton_IsBlindClosed";
            this.radioButton_IsBlindClosed.Size = new System.Drawing.Size(94, 17);
            this.radioButton_IsBlindClosed.TabIndex = 1;
            this.radioButton_IsBlindClosed.TabStop = true;
            this.radioButton_IsBlindClosed.Tag = "BLINDS_CLOSED";
            this.radioButton_IsBlindClosed.Text = "Blind Is Closed";
            this.radioButton_IsBlindClosed.UseVisualStyleBackColor = true;
            this.radioButton_IsBlindClosed.Click += new System.EventHandler(this.RadioConditional_Click);
            // 
            // radioButton_BlindLevel
            // 
            this.radioButton_BlindLevel.AutoSize = true;
            this.radioButton_BlindLevel.Location = new System.Drawing.Point(27, 129);
            this.radioButton_BlindLevel.Name = "radioButton_BlindLevel";
            this.radioButton_BlindLevel.Size = new System.Drawing.Size(94, 17);
            this.radioButton_BlindLevel.TabIndex = 2;
            this.radioButton_BlindLevel.TabStop = true;
            this.radioButton_BlindLevel.Tag = "BLINDS_LEVEL";
            this.radioButton_BlindLevel.Text = "Blind Level Is: ";
            this.radioButton_BlindLevel.UseVisualStyleBackColor = true;
            this.radioButton_BlindLevel.Click += new System.EventHandler(this.RadioConditional_Click);
            // 
            // radioButton_BlindPreset
            // 
            this.radioButton_BlindPreset.AutoSize = true;
            this.radioButton_BlindPreset.Location = new System.Drawing.Point(27, 94);
            this.radioButton_BlindPreset.Name = "radioButton_BlindPreset";
            this.radioButton_BlindPreset.Size = new System.Drawing.Size(95, 17);
            this.radioButton_BlindPreset.TabIndex = 3;
            this.radioButton_BlindPreset.TabStop = true;
            this.radioButton_BlindPreset.Tag = "BLINDS_AT_PRESET";
            this.radioButton_BlindPreset.Text = "Blind Preset Is:";
            this.radioButton_BlindPreset.UseVisualStyleBackColor = true;
            this.radioButton_BlindPreset.Click += new System.EventHandler(this.RadioConditional_Click);
            // 
            // comboBoxBlindsCompare
            // 
            this.comboBoxBlindsCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBlindsCompare.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            this.comboBoxBlindsCompare.Location = new System.Drawing.Point(146, 125);
            this.comboBoxBlindsCompare.Name = "comboBoxBlindsCompare";
            this.comboBoxBlindsCompare.Size = new System.Drawing.Size(40, 21);
            this.comboBoxBlindsCompare.TabIndex = 4;
            this.comboBoxBlindsCompare.SelectedIndexChanged += new System.EventHandler(this.DisplayValueChanged);
            // 
            // numericUpDown_BlindLevel
            // 
            this.numericUpDown_BlindLevel.Location = new System.Drawing.Point(192, 126);
            this.numericUpDown_BlindLevel.Name = "numericUpDown_BlindLevel";
            this.numericUpDown_BlindLevel.Size = new System.Drawing.Size(86, 20);
            this.numericUpDown_BlindLevel.TabIndex = 5;
            this.numericUpDown_BlindLevel.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_BlindLevel.ValueChanged += new System.EventHandler(this.DisplayValueChanged);
            // 
            // numericUpDown_LouverLevel
            // 
            this.numericUpDown_LouverLevel.Location = new System.Drawing.Point(193, 279);
            this.numericUpDown_LouverLevel.Name = "numericUpDown_LouverLevel";
            this.numericUpDown_LouverLevel.Size = new System.Drawing.Size(84, 20);
            this.numericUpDown_LouverLevel.TabIndex = 11;
            this.numericUpDown_LouverLevel.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_LouverLevel.ValueChanged += new System.EventHandler(this.DisplayValueChanged);
            // 
            // comboBoxLouverCompare
            // 
            this.comboBoxLouverCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLouverCompare.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            this.comboBoxLouverCompare.Location = new System.Drawing.Point(147, 278);
            this.comboBoxLouverCompare.Name = "comboBoxLouverCompare";
            this.comboBoxLouverCompare.Size = new System.Drawing.Size(40, 21);
            this.comboBoxLouverCompare.TabIndex = 10;
            this.comboBoxLouverCompare.SelectedIndexChanged += new System.EventHandler(this.DisplayValueChanged);
            // 
            // radioButton_LouversPreset
            // 
            this.radioButton_LouversPreset.AutoSize = true;
            this.radioButton_LouversPreset.Location = new System.Drawing.Point(28, 247);
            this.radioButton_LouversPreset.Name = "radioButton_LouversPreset";
            this.radioButton_LouversPreset.Size = new System.Drawing.Size(110, 17);
            this.radioButton_LouversPreset.TabIndex = 9;
            this.radioButton_LouversPreset.TabStop = true;
            this.radioButton_LouversPreset.Tag = "LOUVERS_AT_PRESET";
            this.radioButton_LouversPreset.Text = "Louvers Preset Is:";
            this.radioButton_LouversPreset.UseVisualStyleBackColor = true;
            this.radioButton_LouversPreset.Click += new System.EventHandler(this.RadioConditional_Click);
            // 
            // radioButton_LouversLevel
            // 
            this.radioButton_LouversLevel.AutoSize = true;
            this.radioButton_LouversLevel.Location = new System.Drawing.Point(28, 282);
            this.radioButton_LouversLevel.Name = "radioButton_LouversLevel";
            this.radioButton_LouversLevel.Size = new System.Drawing.Size(109, 17);
            this.radioButton_LouversLevel.TabIndex = 8;
            this.radioButton_LouversLevel.TabStop = true;
            this.radioButton_LouversLevel.Tag = "LOUVERS_LEVEL";
            this.radioButton_LouversLevel.Text = "Louvers Level Is: ";
            this.radioButton_LouversLevel.UseVisualStyleBackColor = true;
            this.radioButton_LouversLevel.Click += new System.EventHandler(this.RadioConditional_Click);
            // 
            // radioButton_LouversAreClosed
            // 
            this.radioButton_LouversAreClosed.AutoSize = true;
            this.radioButton_LouversAreClosed.Location = new System.Drawing.Point(28, 212);
            this.radioButton_LouversAreClosed.Name = "radioButton_LouversAreClosed";
            this.radioButton_LouversAreClosed.Size = new System.Drawing.Size(117, 17);
            this.radioButton_LouversAreClosed.TabIndex = 7;
            this.radioButton_LouversAreClosed.TabStop = true;
            this.radioButton_LouversAreClosed.Tag = "LOUVERS_CLOSED";
            this.radioButton_LouversAreClosed.Text = "Louvers Are Closed";
            this.radioButton_LouversAreClosed.UseVisualStyleBackColor = true;
            this.radioButton_LouversAreClosed.Click += new System.EventHandler(this.RadioConditional_Click);
            // 
            // radioButton_LouversAreOpen
            // 
            this.radioButton_LouversAreOpen.AutoSize = true;
            this.radioButton_LouversAreOpen.Location = new System.Drawing.Point(28, 177);
            this.radioButton_LouversAreOpen.Name = "radioButton_LouversAreOpen";
            this.radioButton_LouversAreOpen.Size = new System.Drawing.Size(111, 17);
            this.radioButton_LouversAreOpen.TabIndex = 6;
            this.radioButton_LouversAreOpen.TabStop = true;
            this.radioButton_LouversAreOpen.Tag = "LOUVERS_OPEN";
            this.radioButton_LouversAreOpen.Text = "Louvers Are Open";
            this.radioButton_LouversAreOpen.UseVisualStyleBackColor = true;
            this.radioButton_LouversAreOpen.Click += new System.EventHandler(this.RadioConditional_Click);
            // 
            // comboBox_BlindPreset
            // 
            this.comboBox_BlindPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BlindPreset.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            this.comboBox_BlindPreset.Location = new System.Drawing.Point(146, 90);
            this.comboBox_BlindPreset.Name = "comboBox_BlindPreset";
            this.comboBox_BlindPreset.Size = new System.Drawing.Size(40, 21);
            this.comboBox_BlindPreset.TabIndex = 12;
            this.comboBox_BlindPreset.SelectedIndexChanged += new System.EventHandler(this.DisplayValueChanged);
            // 
            // comboBox_LouverPreset
            // 
            this.comboBox_LouverPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LouverPreset.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            this.comboBox_LouverPreset.Location = new System.Drawing.Point(147, 243);
            this.comboBox_LouverPreset.Name = "comboBox_LouverPreset";
            this.comboBox_LouverPreset.Size = new System.Drawing.Size(40, 21);
            this.comboBox_LouverPreset.TabIndex = 13;
            this.comboBox_LouverPreset.SelectedIndexChanged += new System.EventHandler(this.DisplayValueChanged);
            // 
            // comboBox_BlindPresetList
            // 
            this.comboBox_BlindPresetList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BlindPresetList.FormattingEnabled = true;
            this.comboBox_BlindPresetList.Location = new System.Drawing.Point(193, 90);
            this.comboBox_BlindPresetList.Name = "comboBox_BlindPresetList";
            this.comboBox_BlindPresetList.Size = new System.Drawing.Size(85, 21);
            this.comboBox_BlindPresetList.TabIndex = 14;
            this.comboBox_BlindPresetList.SelectedIndexChanged += new System.EventHandler(this.DisplayValueChanged);
            // 
            // comboBox_LouverPresetList
            // 
            this.comboBox_LouverPresetList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LouverPresetList.FormattingEnabled = true;
            this.comboBox_LouverPresetList.Location = new System.Drawing.Point(192, 243);
            this.comboBox_LouverPresetList.Name = "comboBox_LouverPresetList";
            this.comboBox_LouverPresetList.Size = new System.Drawing.Size(85, 21);
            this.comboBox_LouverPresetList.TabIndex = 15;
            this.comboBox_LouverPresetList.SelectedIndexChanged += new System.EventHandler(this.DisplayValueChanged);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.comboBox_LouverPresetList);
            this.Controls.Add(this.comboBox_BlindPresetList);
            this.Controls.Add(this.comboBox_LouverPreset);
            this.Controls.Add(this.comboBox_BlindPreset);
            this.Controls.Add(this.numericUpDown_LouverLevel);
            this.Controls.Add(this.comboBoxLouverCompare);
            this.Controls.Add(this.radioButton_LouversPreset);
            this.Controls.Add(this.radioButton_LouversLevel);
            this.Controls.Add(this.radioButton_LouversAreClosed);
            this.Controls.Add(this.radioButton_LouversAreOpen);
            this.Controls.Add(this.numericUpDown_BlindLevel);
            this.Controls.Add(this.comboBoxBlindsCompare);
            this.Controls.Add(this.radioButton_BlindPreset);
            this.Controls.Add(this.radioButton_BlindLevel);
            this.Controls.Add(this.radioButton_IsBlindClosed);
            this.Controls.Add(this.radioButton_BlindIsOpen);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(312, 382);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BlindLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LouverLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

        /// <summary>
        /// Handle the Load event of the ConditionalsControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ConditionalsControl_Load(object sender, EventArgs e)
        {
            // add built things to our combos

            // handle Blinds items
            if (m_driver.HasBlinds)
            {
                // Blinds controls:
                // Open/Closed
                radioButton_BlindIsOpen.Visible = true;
                radioButton_IsBlindClosed.Visible = true;

                // Presets
                if (m_driver.HasBlindsPresets)
                {
                    // The preset row is a radio button plus two combo boxes: one holds the
                    // comparison and the other the preset number. The row is shown only when the
                    // driver reports blind presets.
                    radioButton_BlindPreset.Visible = true;
                    comboBox_BlindPreset.Visible = true;
                    comboBox_BlindPresetList.Visible = true;

                    // This replaces the designer's plain string items with Comparer objects.
                    // Setting SelectedIndex raises SelectedIndexChanged, so
                    // DisplayConditionalChoice already runs here with whatever CurrentConditional
                    // holds at that moment.
                    PopulatePresetComboBox(comboBox_BlindPreset);
                    PopulateBlindPresetList();
                }
                else
                {
                    radioButton_BlindPreset.Visible = false;
                    comboBox_BlindPreset.Visible = false;
                    comboBox_BlindPresetList.Visible = false;
                }

                // Levels
                if (m_driver.CanSetBlindsLevels)
                {
                    radioButton_BlindLevel.Visible = true;
                    comboBoxBlindsCompare.Visible = true;
                    numericUpDown_BlindLevel.Visible = true;

                    // Level combo boxes get all six comparers in the order =, !=, <, <=, >, >=,
                    // which differs from the order of the designer's string list that they
                    // replace.
                    PopulateLevelComboBox(comboBoxBlindsCompare);
                }
                else
                {
                    radioButton_BlindLevel.Visible = false;
                    comboBoxBlindsCompare.Visible = false;
                    numericUpDown_BlindLevel.Visible = false;
                }
            }
            else
            {
                // No blinds
                radioButton_BlindIsOpen.Visible = false;
                // When there are no blinds, every blind control is hidden, whatever the preset and
                // level flags say.
                radioButton_IsBlindClosed.Visible = false;
                radioButton_BlindPreset.Visible = false;
                comboBox_BlindPreset.Visible = false;
                comboBox_BlindPresetList.Visible = false;
                radioButton_BlindLevel.Visible = false;
                comboBoxBlindsCompare.Visible = false;
                numericUpDown_BlindLevel.Visible = false;
            }

            //Handle Louvers Items
            if (m_driver.HasLouvers)
            {
                // Louvers open/closed
                radioButton_LouversAreOpen.Visible = true;
                radioButton_LouversAreClosed.Visible = true;

                // presets
                if (m_driver.HasLouversPresets)
                {
                    radioButton_LouversPreset.Visible = true;
                    comboBox_LouverPreset.Visible = true;
                    comboBox_LouverPresetList.Visible = true;

                    PopulatePresetComboBox(comboBox_LouverPreset);
                    PopulateLouverPresetList();
                }
                else
                {
                    radioButton_LouversPreset.Visible = false;
                    comboBox_LouverPreset.Visible = false;
                    comboBox_LouverPresetList.Visible = false;
                }

                // levels
                if (m_driver.CanSetLouversLevels)
                {
                    radioButton_LouversLevel.Visible = true;
                    comboBoxLouverCompare.Visible = true;
                    numericUpDown_LouverLevel.Visible = true;

                    PopulateLevelComboBox(comboBoxLouverCompare);
                }
                else
                {
                    radioButton_LouversLevel.Visible = false;
                    comboBoxLouverCompare.Visible = false;
                    numericUpDown_LouverLevel.Visible = false;
                }
            }
            else
            {
                // The same applies to louvers: with no louvers, the preset and level flags are
                // never consulted.
                radioButton_LouversAreOpen.Visible = false;
                radioButton_LouversAreClosed.Visible = false;
                radioButton_LouversPreset.Visible = false;
                comboBox_LouverPreset.Visible = false;
                comboBox_LouverPresetList.Visible = false;
                radioButton_LouversLevel.Visible = false;
                comboBoxLouverCompare.Visible = false;
                numericUpDown_LouverLevel.Visible = false;
            }

            //set start conditions
            if(m_driver.HasBlinds)
            {
                // Setting Checked from code does not raise Click, so CurrentConditional is
                // assigned here to match the checked button. Blinds take priority over louvers.
                radioButton_BlindIsOpen.Checked = true;
                CurrentConditional = Conditional.BLINDS_OPEN;
            }
            else if(m_driver.HasLouvers)
            {
                radioButton_LouversAreOpen.Checked = true;
                CurrentConditional = Conditional.LOUVERS_OPEN;
            }

            // display current conditions
            DisplayConditionalChoice();
        }

        /// <summary>
        /// Handle the Click event of the RadioConditional control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RadioConditional_Click(object sender, EventArgs e)
        {
            // the tag on the control has our condition
            RadioButton TargButton = (sender as RadioButton);

            // cast it to the proper enum
            CurrentConditional = (Conditional)Enum.Parse(typeof(Conditional), TargButton.Tag.ToString());

            // Every click resends the conditional, even if the same button was already selected.
            DisplayConditionalChoice();
        }

        /// <summary>
        /// Displays the conditional choice.
        /// </summary>
        private void DisplayConditionalChoice()
        {
            // set enable states
            BlindsPresetEnabled = (CurrentConditional == Conditional.BLINDS_AT_PRESET);
            // Each setter disables its inputs unless they belong to the current condition, so at
            // most one pair of inputs is editable at a time.
            BlindsLevelEnabled = (CurrentConditional == Conditional.BLINDS_LEVEL);

            LouverPresetEnabled = (CurrentConditional == Conditional.LOUVERS_AT_PRESET);
            LouverLevelEnabled = (CurrentConditional == Conditional.LOUVERS_LEVEL);

            // display and send appropriate conditioals
            switch(CurrentConditional)
            {
                // These four conditions need no value. The enum value is used directly as an index
                // into the driver's conditional list, so the enum order must match that list.
                case Conditional.BLINDS_OPEN:
                case Conditional.BLINDS_CLOSED:
                case Conditional.LOUVERS_OPEN:
                case Conditional.LOUVERS_CLOSED:
                    {
                        // we have a conditional we can send directly
                        DriverConditional SimpleConditional = m_driver.Conditionals[(int)CurrentConditional];

                        // build the text
                        string conditionalstring = Prepend(SimpleConditional);

                        //send
                        Send(SimpleConditional, conditionalstring);
                        break;
                    }

                // The description template holds LOGIC and INTEGER placeholders that
                // SendCompareConditional fills in. The numeric value is cast to int, which drops
                // any fractional part.
                case Conditional.BLINDS_LEVEL:
                    {
                        // fill in the parameters to send
                        Comparer TargComp = comboBoxBlindsCompare.SelectedItem as Comparer;

                        // and send
                        SendCompareConditional(Conditional.BLINDS_LEVEL, "NAME Blinds Level LOGIC INTEGER", TargComp, (int)numericUpDown_BlindLevel.Value);
                        break;
                    }

                case Conditional.BLINDS_AT_PRESET:
                    {
                        // fill in the parameters to send
                        Comparer TargComp = comboBox_BlindPreset.SelectedItem as Comparer;
                        PresetEntry TargPreset = comboBox_BlindPresetList.SelectedItem as PresetEntry;
                        // With no preset selected, for example when the driver reports zero blind
                        // presets and the list is empty, nothing is sent.
                        if (TargPreset == null)
                            break;

                        // and send
                        SendCompareConditional(Conditional.BLINDS_AT_PRESET, "NAME Blinds Preset LOGIC INTEGER", TargComp, TargPreset.Value);
                        break;
                    }

                case Conditional.LOUVERS_LEVEL:
                    {
                        Comparer TargComp = comboBoxLouverCompare.SelectedItem as Comparer;

                        SendCompareConditional(Conditional.LOUVERS_LEVEL, "NAME Louvers Level LOGIC INTEGER", TargComp, (int)numericUpDown_LouverLevel.Value);
                        break;
                    }

                // The louver preset case reads the same pair of combo boxes as the blind case,
                // using the louver controls.
                case Conditional.LOUVERS_AT_PRESET:
                    {
                        Comparer TargComp = comboBox_LouverPreset.SelectedItem as Comparer;
                        PresetEntry TargPreset = comboBox_LouverPresetList.SelectedItem as PresetEntry;

                        SendCompareConditional(Conditional.LOUVERS_AT_PRESET, "NAME Louvers Preset LOGIC INTEGER", TargComp, TargPreset.Value);
                        break;
                    }
            }//end switch
        }

        /// <summary>
        /// Sends the conditionals
        /// </summary>
        /// <param name="TargCondition">The targ condition.</param>
        /// <param name="CondText">The cond text.</param>
        /// <param name="TargComparer">The targ comparer.</param>
        /// <param name="CompValue">The comp value.</param>
        private void SendCompareConditional(Conditional TargCondition, string CondText, Comparer TargComparer, int CompValue)
        {
            // build text
            DriverConditional SimpleConditional = new DriverConditional(((int)(TargCondition)), TargCondition.ToString(), CondText);

            // A fresh DriverConditional is built on every call. Its id is the enum value and its
            // name is the enum member name.
            string BuiltText = Prepend(SimpleConditional);
            // For example, if the description is "NAME Blinds Level LOGIC INTEGER" with comparer
            // ">=" and value 40, an If item ends up as "If NAME Blinds Level >= 40". NAME is left
            // as it is.
            BuiltText = BuiltText.Replace("LOGIC", TargComparer.ToString());
            BuiltText = BuiltText.Replace("INTEGER", CompValue.ToString());

            //set logic and value
            SimpleConditional.Condition = TargComparer.Logic;
            // The compared number travels as a static INTEGER parameter named VALUE, in text form.
            // The comparison itself is carried by the Condition set on the line above.
            SimpleConditional.AddStaticParameter("VALUE", "INTEGER", CompValue.ToString());

            Send(SimpleConditional, BuiltText);
        }

        /// <summary>
        /// Gets or sets the current conditional.
        /// </summary>
        /// <value>The current conditional.</value>
        private Conditional CurrentConditional
        {
            // Plain backing-field access. Setting it does not refresh the display, so callers
            // invoke DisplayConditionalChoice afterwards.
            get { return m_CurrentConditional; }
            set { m_CurrentConditional = value; }
        }

        /// <summary>
        /// Sets a value indicating whether [blinds preset enabled].
        /// </summary>
        /// <value><c>true</c> if [blinds preset enabled]; otherwise, <c>false</c>.</value>
        private bool BlindsPresetEnabled
        {
            // Write-only: it turns both blind preset combo boxes on or off together.
            set
            {
                if (value == true)
                {
                    comboBox_BlindPreset.Enabled = true;
                    comboBox_BlindPresetList.Enabled = true;
                }
                else
                {
                    comboBox_BlindPreset.Enabled = false;
                    comboBox_BlindPresetList.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Sets a value indicating whether [blinds level enabled].
        /// </summary>
        /// <value><c>true</c> if [blinds level enabled]; otherwise, <c>false</c>.</value>
        private bool BlindsLevelEnabled
        {
            // Write-only: it turns the blind comparison combo box and the level box on or off
            // together.
            set
            {
                if (value == true)
                {
                    comboBoxBlindsCompare.Enabled = true;
                    numericUpDown_BlindLevel.Enabled = true;
                }
                else
                {
                    comboBoxBlindsCompare.Enabled = false;
                    numericUpDown_BlindLevel.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Sets a value indicating whether [louver preset enabled].
        /// </summary>
        /// <value><c>true</c> if [louver preset enabled]; otherwise, <c>false</c>.</value>
        private bool LouverPresetEnabled
        {
            // Write-only: it turns both louver preset combo boxes on or off together.
            set
            {
                if (value == true)
                {
                    comboBox_LouverPreset.Enabled = true;
                    comboBox_LouverPresetList.Enabled = true;
                }
                else
                {
                    comboBox_LouverPreset.Enabled = false;
                    comboBox_LouverPresetList.Enabled = false;
                }
            }//end set
        }

        /// <summary>
        /// Sets a value indicating whether [louver level enabled].
        /// </summary>
        /// <value><c>true</c> if [louver level enabled]; otherwise, <c>false</c>.</value>
        private bool LouverLevelEnabled
        {
            // Write-only: it turns the louver comparison combo box and the level box on or off
            // together.
            set
            {
                if (value == true)
                {
                    comboBoxLouverCompare.Enabled = true;
                    numericUpDown_LouverLevel.Enabled = true;
                }
                else
                {
                    comboBoxLouverCompare.Enabled = false;
                    numericUpDown_LouverLevel.Enabled = false;
                }
            }//end set
        }

        /// <summary>
        /// Populates the level combo box.
        /// </summary>
        /// <param name="TargetBox">The target box.</param>
        private void PopulateLevelComboBox(ComboBox TargetBox)
        {
            // Clearing first keeps the list from growing if Load runs again, and it removes the
            // designer's string items that SelectedItem as Comparer could not use.
            TargetBox.Items.Clear();

            // populate with comaprisons
            TargetBox.Items.Add(m_CompareEqual);
            TargetBox.Items.Add(m_CompareNotEqual);
            TargetBox.Items.Add(m_CompareLessThan);
            TargetBox.Items.Add(m_CompareLessThanEqual);

            TargetBox.Items.Add(m_CompareGreaterThan);
            TargetBox.Items.Add(m_CompareGreaterThanEqual);

            // select first choice
            TargetBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Populates the blind preset list.
        /// </summary>
        private void PopulateBlindPresetList()
        {
            // Clearing first means repeated loads rebuild the list instead of appending to it.
            comboBox_BlindPresetList.Items.Clear();

            // presets are 1 based, so starting at one and continuing to "count" will give us the actual preset list
            if (m_driver.BlindPresetCount > 0)
            {
                // Presets are numbered from 1: a count of 3 gives Preset 1, Preset 2 and Preset 3.
                // A count of zero or less leaves the list empty with nothing selected.
                for (int i = 1; i <= m_driver.BlindPresetCount; ++i)
                    comboBox_BlindPresetList.Items.Add(new PresetEntry(i));

                comboBox_BlindPresetList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Populates the preset combobox.
        /// </summary>
        /// <param name="TargetBox">The target box.</param>
        private void PopulatePresetComboBox(ComboBox TargetBox)
        {
            // Preset comparisons offer only EQUAL and NOT_EQUAL.
            TargetBox.Items.Clear();

            // populate with comaprisons
            TargetBox.Items.Add(m_CompareEqual);
            TargetBox.Items.Add(m_CompareNotEqual);

            // select first choice
            TargetBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Populates the louver preset list.
        /// </summary>
        private void PopulateLouverPresetList()
        {
            comboBox_LouverPresetList.Items.Clear();

            // presets are 1 based, so starting at one and continuing to "count" will give us the actual preset list
            if (m_driver.LouverPresetCount > 0)
            {
                // The loop mirrors the blind list: entries run from 1 to LouverPresetCount, and
                // the first entry is selected only when there is at least one.
                for (int i = 1; i <= m_driver.LouverPresetCount; ++i)
                    comboBox_LouverPresetList.Items.Add(new PresetEntry(i));

                comboBox_LouverPresetList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Handle any change of the displayed values by resending the current conditional
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DisplayValueChanged(Object sender, EventArgs e)
        {
            // This is shared by all comparison and preset combo boxes and both numeric boxes. Any
            // change resends the whole current conditional, even when the changed input belongs to
            // a condition that is not selected.
            DisplayConditionalChoice();
        }
        #endregion //Private Functions
    }//end class
}//end namespace
