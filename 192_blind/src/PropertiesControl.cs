/*
 * A WinForms panel edits a blind driver's type, movement and level presets. On load it asks the
 * driver for setup and state, and the driver's UpdateDisplay event then rebuilds the type and
 * movement lists and the preset combo while keeping the selected preset ID. Picking a preset fills
 * the level, percent and color editors, and edits go back through driver calls such as
 * PresetSetLevel, SetLevelColor, PresetAdd and PresetRemove. While one of the level and percent
 * boxes updates the other, it unhooks the other's ValueChanged handler so the two do not feed each
 * other in a loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace blind
{
	public class PropertiesControl : UserControl
	{
		private readonly Driver m_driver;

		private ComboBox CBBlindType;

		private Label LabelBlindType;

		private Label LabelBlindMovement;

		private ComboBox CBBlindMovement;

		private System.ComponentModel.Container components;

		private PictureBox offColorBox;

		private Label labelInactiveText;
		private Label activeText;
		private ComboBox presetComboBox;
		private PictureBox onColorBox;
		private Label ButtonLinkLabel;
		private Button buttonPresetRemove;

		private Button buttonAdd;
		private NumericUpDown levelBox;
		private TextBox textBoxPresetName;
		private Label labelPresetAdd;
		private Label labelLevel;
		private Label labelPercent;
		private NumericUpDown percentBox;
		private Label label1;
		private Label labelValues;
		private Button buttonLevelSet;
		private Button buttonPercentSet;
		private Label labelPresetAddName;
		private Label label2;
		private Button activatePreset;

		/// <summary>
		/// True while the constructor and Load run; the type, movement and activate handlers check
		/// it and skip writing to the driver during those spans.
		/// </summary>
		private bool m_DoingInitialLoad;

		public PropertiesControl(Driver driver)
		{
			m_DoingInitialLoad = true;
			this.InitializeComponent();
			m_driver = driver;
			m_DoingInitialLoad = false;
			// The subscription is made after m_driver is assigned and removed in Dispose, so the
			// driver stops calling into this control once it is disposed.
			m_driver.UpdateDisplay += UpdatePropertiesControlDisplay;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_driver != null)
			{
				m_driver.UpdateDisplay -= UpdatePropertiesControlDisplay;
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.CBBlindType = new System.Windows.Forms.ComboBox();
			this.LabelBlindType = new System.Windows.Forms.Label();
			this.LabelBlindMovement = new System.Windows.Forms.Label();
			this.CBBlindMovement = new System.Windows.Forms.ComboBox();
			this.offColorBox = new System.Windows.Forms.PictureBox();
			this.labelInactiveText = new System.Windows.Forms.Label();
			this.activeText = new System.Windows.Forms.Label();
			this.presetComboBox = new System.Windows.Forms.ComboBox();
			this.onColorBox = new System.Windows.Forms.PictureBox();
			this.ButtonLinkLabel = new System.Windows.Forms.Label();
			this.buttonPresetRemove = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.levelBox = new System.Windows.Forms.NumericUpDown();
			this.textBoxPresetName = new System.Windows.Forms.TextBox();
			this.labelPresetAdd = new System.Windows.Forms.Label();
			this.labelLevel = new System.Windows.Forms.Label();
			this.labelPercent = new System.Windows.Forms.Label();
			this.percentBox = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.labelValues = new System.Windows.Forms.Label();
			this.buttonLevelSet = new System.Windows.Forms.Button();
			this.buttonPercentSet = new System.Windows.Forms.Button();
			this.labelPresetAddName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.activatePreset = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.offColorBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.onColorBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.levelBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.percentBox)).BeginInit();
			this.SuspendLayout();
			// 
			// CBBlindType
			// 
			this.CBBlindType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CBBlindType.Items.AddRange(new object[] {
            "Generic"});
			this.CBBlindType.Location = new System.Drawing.Point(166, 25);
			this.CBBlindType.Name = "CBBlindType";
			this.CBBlindType.Size = new System.Drawing.Size(162, 21);
			this.CBBlindType.TabIndex = 35;
			this.CBBlindType.SelectionChangeCommitted += new System.EventHandler(this.BlindTypeSelected_ValueChanged);
			// 
			// LabelBlindType
			// 
			this.LabelBlindType.BackColor = System.Drawing.Color.Transparent;
			this.LabelBlindType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelBlindType.Location = new System.Drawing.Point(26, 24);
			this.LabelBlindType.Name = "LabelBlindType";
			this.LabelBlindType.Size = new System.Drawing.Size(88, 20);
			this.LabelBlindType.TabIndex = 36;
			this.LabelBlindType.Text = "Blind Type";
			this.LabelBlindType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelBlindMovement
			// 
			this.LabelBlindMovement.BackColor = System.Drawing.Color.Transparent;
			this.LabelBlindMovement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelBlindMovement.Location = new System.Drawing.Point(25, 65);
			this.LabelBlindMovement.Name = "LabelBlindMovement";
			this.LabelBlindMovement.Size = new System.Drawing.Size(134, 20);
			this.LabelBlindMovement.TabIndex = 38;
			this.LabelBlindMovement.Text = "Blind Movement";
			this.LabelBlindMovement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CBBlindMovement
			// 
			this.CBBlindMovement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CBBlindMovement.Items.AddRange(new object[] {
            "Generic"});
			this.CBBlindMovement.Location = new System.Drawing.Point(165, 66);
			this.CBBlindMovement.Name = "CBBlindMovement";
			this.CBBlindMovement.Size = new System.Drawing.Size(162, 21);
			this.CBBlindMovement.TabIndex = 37;
			this.CBBlindMovement.SelectionChangeCommitted += new System.EventHandler(this.BlindMovement_SelectedValueChanged);
			// 
			// offColorBox
			// 
			this.offColorBox.BackColor = System.Drawing.Color.White;
			this.offColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.offColorBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.offColorBox.Location = new System.Drawing.Point(256, 228);
			this.offColorBox.Name = "offColorBox";
			this.offColorBox.Size = new System.Drawing.Size(57, 16);
			this.offColorBox.TabIndex = 43;
			this.offColorBox.TabStop = false;
			this.offColorBox.Click += new System.EventHandler(this.colorBox_click);
			// 
			// labelInactiveText
			// 
			this.labelInactiveText.Location = new System.Drawing.Point(319, 226);
			this.labelInactiveText.MaximumSize = new System.Drawing.Size(600, 20);
			this.labelInactiveText.Name = "labelInactiveText";
			this.labelInactiveText.Size = new System.Drawing.Size(509, 20);
			this.labelInactiveText.TabIndex = 41;
			this.labelInactiveText.Text = "Inactive Color";
			this.labelInactiveText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// activeText
			// 
			this.activeText.Location = new System.Drawing.Point(319, 199);
			this.activeText.MaximumSize = new System.Drawing.Size(600, 20);
			this.activeText.Name = "activeText";
			this.activeText.Size = new System.Drawing.Size(509, 20);
			this.activeText.TabIndex = 40;
			this.activeText.Text = "Active Color";
			this.activeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// presetComboBox
			// 
			this.presetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.presetComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.presetComboBox.FormattingEnabled = true;
			this.presetComboBox.Location = new System.Drawing.Point(122, 141);
			this.presetComboBox.Name = "presetComboBox";
			this.presetComboBox.Size = new System.Drawing.Size(308, 21);
			this.presetComboBox.TabIndex = 39;
			this.presetComboBox.SelectedIndexChanged += new System.EventHandler(this.ledComboBox_SelectedIndexChanged);
			// 
			// onColorBox
			// 
			this.onColorBox.BackColor = System.Drawing.Color.White;
			this.onColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.onColorBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.onColorBox.Location = new System.Drawing.Point(256, 201);
			this.onColorBox.Name = "onColorBox";
			this.onColorBox.Size = new System.Drawing.Size(57, 16);
			this.onColorBox.TabIndex = 42;
			this.onColorBox.TabStop = false;
			this.onColorBox.Click += new System.EventHandler(this.colorBox_click);
			// 
			// ButtonLinkLabel
			// 
			this.ButtonLinkLabel.BackColor = System.Drawing.Color.Transparent;
			this.ButtonLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ButtonLinkLabel.Location = new System.Drawing.Point(28, 107);
			this.ButtonLinkLabel.Name = "ButtonLinkLabel";
			this.ButtonLinkLabel.Size = new System.Drawing.Size(210, 20);
			this.ButtonLinkLabel.TabIndex = 44;
			this.ButtonLinkLabel.Text = "View/Modify Level Binding";
			this.ButtonLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonPresetRemove
			// 
			this.buttonPresetRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPresetRemove.Location = new System.Drawing.Point(445, 176);
			this.buttonPresetRemove.Name = "buttonPresetRemove";
			this.buttonPresetRemove.Size = new System.Drawing.Size(114, 23);
			this.buttonPresetRemove.TabIndex = 45;
			this.buttonPresetRemove.Text = "Remove";
			this.buttonPresetRemove.Click += new System.EventHandler(this.buttonPresetDelete_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAdd.Location = new System.Drawing.Point(445, 283);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(114, 23);
			this.buttonAdd.TabIndex = 46;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new System.EventHandler(this.presetAdd);
			// 
			// levelBox
			// 
			this.levelBox.Location = new System.Drawing.Point(124, 201);
			this.levelBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.levelBox.Name = "levelBox";
			this.levelBox.Size = new System.Drawing.Size(70, 20);
			this.levelBox.TabIndex = 47;
			this.levelBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.levelBox.ValueChanged += new System.EventHandler(this.levelBox_ValueChanged);
			// 
			// textBoxPresetName
			// 
			this.textBoxPresetName.Location = new System.Drawing.Point(122, 285);
			this.textBoxPresetName.Name = "textBoxPresetName";
			this.textBoxPresetName.Size = new System.Drawing.Size(305, 20);
			this.textBoxPresetName.TabIndex = 49;
			// 
			// labelPresetAdd
			// 
			this.labelPresetAdd.BackColor = System.Drawing.Color.Transparent;
			this.labelPresetAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPresetAdd.Location = new System.Drawing.Point(28, 262);
			this.labelPresetAdd.Name = "labelPresetAdd";
			this.labelPresetAdd.Size = new System.Drawing.Size(188, 20);
			this.labelPresetAdd.TabIndex = 50;
			this.labelPresetAdd.Text = "Add a new Level Binding";
			this.labelPresetAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelLevel
			// 
			this.labelLevel.Location = new System.Drawing.Point(-7, 201);
			this.labelLevel.MaximumSize = new System.Drawing.Size(200, 0);
			this.labelLevel.Name = "labelLevel";
			this.labelLevel.Size = new System.Drawing.Size(114, 24);
			this.labelLevel.TabIndex = 51;
			this.labelLevel.Text = "Level";
			this.labelLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelPercent
			// 
			this.labelPercent.Location = new System.Drawing.Point(-7, 230);
			this.labelPercent.MaximumSize = new System.Drawing.Size(200, 0);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(114, 17);
			this.labelPercent.TabIndex = 52;
			this.labelPercent.Text = "Percent";
			this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// percentBox
			// 
			this.percentBox.Location = new System.Drawing.Point(124, 227);
			this.percentBox.Name = "percentBox";
			this.percentBox.Size = new System.Drawing.Size(70, 20);
			this.percentBox.TabIndex = 53;
			this.percentBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.percentBox.ValueChanged += new System.EventHandler(this.percentBox_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(271, 182);
			this.label1.MaximumSize = new System.Drawing.Size(200, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 13);
			this.label1.TabIndex = 54;
			this.label1.Text = "Button Binding LED";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelValues
			// 
			this.labelValues.AutoSize = true;
			this.labelValues.Location = new System.Drawing.Point(137, 182);
			this.labelValues.MaximumSize = new System.Drawing.Size(200, 0);
			this.labelValues.Name = "labelValues";
			this.labelValues.Size = new System.Drawing.Size(39, 13);
			this.labelValues.TabIndex = 55;
			this.labelValues.Text = "Values";
			this.labelValues.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonLevelSet
			// 
			this.buttonLevelSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonLevelSet.Location = new System.Drawing.Point(200, 199);
			this.buttonLevelSet.Name = "buttonLevelSet";
			this.buttonLevelSet.Size = new System.Drawing.Size(38, 23);
			this.buttonLevelSet.TabIndex = 56;
			this.buttonLevelSet.Text = "Set";
			this.buttonLevelSet.Click += new System.EventHandler(this.buttonLevelSet_Click);
			// 
			// buttonPercentSet
			// 
			this.buttonPercentSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPercentSet.Location = new System.Drawing.Point(200, 226);
			this.buttonPercentSet.Name = "buttonPercentSet";
			this.buttonPercentSet.Size = new System.Drawing.Size(38, 23);
			this.buttonPercentSet.TabIndex = 57;
			this.buttonPercentSet.Text = "Set";
			this.buttonPercentSet.Click += new System.EventHandler(this.buttonPercentSet_Click);
			// 
			// labelPresetAddName
			// 
			this.labelPresetAddName.AutoSize = true;
			this.labelPresetAddName.Location = new System.Drawing.Point(71, 289);
			this.labelPresetAddName.MaximumSize = new System.Drawing.Size(200, 0);
			this.labelPresetAddName.Name = "labelPresetAddName";
			this.labelPresetAddName.Size = new System.Drawing.Size(35, 13);
			this.labelPresetAddName.TabIndex = 58;
			this.labelPresetAddName.Text = "Name";
			this.labelPresetAddName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(72, 144);
			this.label2.MaximumSize = new System.Drawing.Size(200, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 13);
			this.label2.TabIndex = 59;
			this.label2.Text = "Name";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// activatePreset
			// 
			this.activatePreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.activatePreset.Location = new System.Drawing.Point(445, 141);
			this.activatePreset.Name = "activatePreset";
			this.activatePreset.Size = new System.Drawing.Size(114, 23);
			this.activatePreset.TabIndex = 60;
			this.activatePreset.Text = "Activate";
			this.activatePreset.Click += new System.EventHandler(this.activatePreset_Click);
			// 
			// PropertiesControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.activatePreset);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelPresetAddName);
			this.Controls.Add(this.buttonPercentSet);
			this.Controls.Add(this.buttonLevelSet);
			this.Controls.Add(this.labelValues);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.percentBox);
			this.Controls.Add(this.labelPercent);
			this.Controls.Add(this.labelLevel);
			this.Controls.Add(this.labelPresetAdd);
			this.Controls.Add(this.textBoxPresetName);
			this.Controls.Add(this.levelBox);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonPresetRemove);
			this.Controls.Add(this.ButtonLinkLabel);
			this.Controls.Add(this.offColorBox);
			this.Controls.Add(this.labelInactiveText);
			this.Controls.Add(this.activeText);
			this.Controls.Add(this.presetComboBox);
			this.Controls.Add(this.onColorBox);
			this.Controls.Add(this.LabelBlindMovement);
			this.Controls.Add(this.CBBlindMovement);
			this.Controls.Add(this.LabelBlindType);
			this.Controls.Add(this.CBBlindType);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(843, 317);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.offColorBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.onColorBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.levelBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.percentBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			// GetBlindSetup and GetBlindState run with the flag raised, so any selection handler
			// reached during them does not write back to the driver.
			m_DoingInitialLoad = true;
			m_driver.GetBlindSetup();
			m_driver.GetBlindState();
			m_DoingInitialLoad = false;
		}

		private void UpdatePropertiesControlDisplay()
		{
			// Off the UI thread the refresh is marshalled with BeginInvoke and returns at once.
			if (InvokeRequired)
			{
				this.BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay));
			}
			else
			{
				// A locked type disables both the combo and its label, and the list is still
				// refilled so the current value stays visible.
				CBBlindType.Enabled = !m_driver.BlindTypeLocked;
				LabelBlindType.Enabled = !m_driver.BlindTypeLocked;
				CBBlindType.Items.Clear();

				// The SelectedIndex setter throws when the driver's index is past the end of the
				// list; the empty catch keeps the filled list with no selection instead.
				try
				{
					if (m_driver.BlindTypes != null)
					{
						foreach (string type in m_driver.BlindTypes)
						{
							CBBlindType.Items.Add(type);
						}
						CBBlindType.SelectedIndex = m_driver.BlindType;
					}
				}
				catch { }
				CBBlindType.Invalidate();

				CBBlindMovement.Enabled = !m_driver.BlindMovementLocked;
				LabelBlindMovement.Enabled = !m_driver.BlindMovementLocked;
				CBBlindMovement.Items.Clear();

				try
				{
					if (m_driver.BlindMovements != null)
					{
						foreach (string movement in m_driver.BlindMovements)
						{
							CBBlindMovement.Items.Add(movement);
						}
						CBBlindMovement.SelectedIndex = m_driver.BlindMovement;
					}
				}
				catch { }
				CBBlindMovement.Invalidate();

				// Rebinding DataSource below resets the selection, so the selected preset ID is
				// kept here and restored afterwards; with nothing selected it stays 0, and only an
				// entry whose ID is 0 would then be reselected.
				uint myControlId = 0;

				//if a control id exists save it
				if (presetComboBox.SelectedIndex != -1 && presetComboBox.SelectedValue != null)
				{
					myControlId = (uint)presetComboBox.SelectedValue;
				}

				presetComboBox.DisplayMember = "Text";
				presetComboBox.ValueMember = "Value";
				// Each entry is an anonymous object whose Text and Value properties match
				// DisplayMember and ValueMember, so the combo shows level names and SelectedValue
				// yields level IDs.
				List<object> comboSource = new List<object>();
				for (int i = 0; i < m_driver.NumLevels; i++)
				{
					comboSource.Add(new
					{
						Text = m_driver.GetLevelName(i),
						Value = m_driver.GetLevelID(i)
					});
				}


				presetComboBox.DataSource = comboSource;


				//reselect the saved control id
				for (int i = 0; i < m_driver.NumLevels; i++)
				{
					if (m_driver.GetLevelID(i) == myControlId)
					{
						presetComboBox.SelectedIndex = i;
					}
				}
			}
		}

		private void BlindTypeSelected_ValueChanged(object sender, System.EventArgs e)
		{
			if (!m_DoingInitialLoad)
			{
				m_driver.BlindType = CBBlindType.SelectedIndex;
			}
		}

		private void BlindMovement_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if (!m_DoingInitialLoad)
			{
				m_driver.BlindMovement = CBBlindMovement.SelectedIndex;
			}
		}

		/// <summary>
		/// Both color boxes share this handler. The box shows the new color even when no preset is
		/// selected, but the driver only receives it for a selected preset, with true for the
		/// active color and false for the inactive one.
		/// </summary>
		private void colorBox_click(object sender, EventArgs e)
		{
			PictureBox pictureBox = sender as PictureBox;

			if (pictureBox == null)
			{
				return;
			}

			Color color = Utility.getNewColor(pictureBox.BackColor);
			pictureBox.BackColor = color;

			int level = presetComboBox.SelectedIndex;

			if(level != -1)
			{
				if (pictureBox == onColorBox)
				{
					m_driver.SetLevelColor(level, color, true);
				}
				else
				{
					m_driver.SetLevelColor(level, color, false);
				}
			}
		}

		/// <summary>
		/// Returns -1 below level_minimum and -2 above level_maximum, otherwise the distance from
		/// level_closed as a share of the full range. Example: minimum 0, maximum 200, closed 0,
		/// level 50 gives range 200, dE 0.5 and 25 percent.
		/// </summary>
		private int calculatePercent(int level)
		{
			if (level < m_driver.level_minimum)
			{
				return -1;
			}
			if (level > m_driver.level_maximum)
			{
				return -2;
			}

			int range = System.Math.Abs(m_driver.level_maximum - m_driver.level_minimum);
			int position = System.Math.Abs(m_driver.level_closed - level);
			double dE = 100.0 / range;

			return (int)System.Math.Abs(position * dE);
		}

		/// <summary>
		/// Inverse of calculatePercent, truncated to int: minimum 0, maximum 200, closed 0 and 25
		/// percent give 0 + 0.01 * 25 * 200 = 50.
		/// </summary>
		private int calculateLevel(int percent)
		{
			int range = System.Math.Abs(m_driver.level_minimum - m_driver.level_maximum);

			return (int)(m_driver.level_closed + .01 * percent * range);
		}

		/// <summary>
		/// Matching is exact and case-sensitive; presets with these names keep the level editors
		/// disabled and the Remove button hidden.
		/// </summary>
		private bool isProtectedName(string name)
		{
			if (name == "Open" || name == "Closed" || name == "Secondary Closed" || name == "Toggle" || name == "Stop")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Every editor is first reset to hidden or disabled and then unlocked step by step: the
		/// name check first, then HasLevel, then GetLevelSettable, which can hide the value editors
		/// again.
		/// </summary>
		private void ledComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = presetComboBox.SelectedIndex;

			string name = m_driver.GetLevelName(index);

			//reset visibility and disable the editing controls
			labelValues.Visible = true;
			labelLevel.Visible = true;
			labelPercent.Visible = false;
			levelBox.Visible = true;
			levelBox.Enabled = false;
			percentBox.Visible = false;
			percentBox.Enabled = false;
			buttonLevelSet.Visible = false;
			buttonPercentSet.Visible = false;
			
			buttonPresetRemove.Visible = false;

			buttonLevelSet.Enabled = false;
			buttonPercentSet.Enabled = false;			
			buttonPresetRemove.Enabled = false;

			//the name is not protected, there for we can enable/show these things
			if (!isProtectedName(name))
			{
				levelBox.Enabled = true;
				percentBox.Enabled = true;
				buttonPresetRemove.Visible = true;
				buttonPresetRemove.Enabled = true;
				buttonLevelSet.Visible = true;
				buttonLevelSet.Enabled = true;
				buttonPercentSet.Visible = true;
				buttonPercentSet.Enabled = true;

			}

			//set the text and colors
			activeText.Text = m_driver.GetLevelActiveText(index);
			labelInactiveText.Text = m_driver.GetLevelInactiveText(index);
			onColorBox.BackColor = m_driver.GetLevelActiveColor(index);
			offColorBox.BackColor = m_driver.GetLevelInactiveColor(index);
			
			//if blind has a level allow setting of percentage
			if (m_driver.HasLevel)
			{
				labelPercent.Visible = true;
				percentBox.Visible = true;
			}
			else
			{
				buttonPercentSet.Visible = false;
				buttonPercentSet.Enabled = false;
			}

			if (m_driver.GetLevelSettable(index))
			{
				// The bounds are set before Value because NumericUpDown throws when Value falls
				// outside Minimum..Maximum; the catch below then shows the minimum and a warning.
				levelBox.Minimum = m_driver.level_minimum;
				levelBox.Maximum = m_driver.level_maximum;

				//suppress the events, set the value from the driver, then turn the event back on
				levelBox.ValueChanged -= levelBox_ValueChanged;
				try
				{
					levelBox.Value = m_driver.GetLevelRaw(index);
					labelLevel.Text = "Level";
				}
				catch
				{
					levelBox.Value = levelBox.Minimum;
					labelLevel.Text = "Level out of range!";
				}
				levelBox.ValueChanged += levelBox_ValueChanged;

				// percentBox keeps its default range, 0 to 100, so a -1 or -2 from
				// calculatePercent makes this assignment throw and the catch shows the minimum
				// with a warning.
				try
				{
					percentBox.ValueChanged -= percentBox_ValueChanged;
					percentBox.Value = calculatePercent((int)levelBox.Value);
					percentBox.ValueChanged += percentBox_ValueChanged;
					labelPercent.Text = "Percent";
				}
				catch
				{
					percentBox.Value = percentBox.Minimum;
					labelPercent.Text = "Percent out of range!";
				}

				// The spin step follows the driver's resolution, so each arrow click moves the
				// level by one resolution step.
				levelBox.Increment = m_driver.level_resolution;
			}
			else
            {
				//LevelSettable false...
				buttonPercentSet.Visible = false;
				labelPercent.Visible = false;
				percentBox.Visible = false;
				levelBox.Visible = false;
				labelLevel.Visible = false;
				labelValues.Visible = false;
			}
		}

		/// <summary>
		/// A level outside the percent box's range makes the assignment throw, and the percent
		/// editor is then hidden and disabled rather than showing a wrong value.
		/// </summary>
		private void levelBox_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				percentBox.ValueChanged -= percentBox_ValueChanged;
				percentBox.Value = calculatePercent((int)levelBox.Value);
				percentBox.ValueChanged += percentBox_ValueChanged;
			}
			catch
			{
				percentBox.Visible = false;
				percentBox.Enabled = false;
			}
		}

		/// <summary>
		/// An empty name is ignored. The new entry is found by its display text only if the combo
		/// already lists it when PresetAdd returns; otherwise FindStringExact gives -1 and the
		/// selection is cleared.
		/// </summary>
		private void presetAdd(object sender, EventArgs e)
		{
			if (textBoxPresetName.Text != "")
			{
				m_driver.PresetAdd(textBoxPresetName.Text);
				presetComboBox.SelectedIndex = presetComboBox.FindStringExact(textBoxPresetName.Text);
				textBoxPresetName.Text = "";
			}
		}

		private void buttonPresetDelete_Click(object sender, EventArgs e)
		{
			if (presetComboBox.SelectedValue == null)
			{
				return;
			}
			m_driver.PresetRemove((uint)presetComboBox.SelectedValue);
			// After removal the first preset in the list is selected, which refreshes the editors
			// through the SelectedIndexChanged handler.
			presetComboBox.SelectedIndex = 0;
		}

		private void buttonLevelSet_Click(object sender, EventArgs e)
		{
			if (presetComboBox.SelectedValue == null)
			{
				return;
			}
			m_driver.PresetSetLevel((uint)presetComboBox.SelectedValue, (int)levelBox.Value);
		}

		private void buttonPercentSet_Click(object sender, EventArgs e)
		{
			// Sends levelBox.Value rather than the percent, because percentBox_ValueChanged keeps
			// the level box in step with the percent box.
			m_driver.PresetSetLevel((uint)presetComboBox.SelectedValue, (int)levelBox.Value);
		}

		private void percentBox_ValueChanged(object sender, EventArgs e)
		{
			// The level handler is unhooked so this programmatic change does not recompute the
			// percent and move the box the user is editing.
			levelBox.ValueChanged -= levelBox_ValueChanged;
			levelBox.Value = calculateLevel((int)percentBox.Value);
			levelBox.ValueChanged += levelBox_ValueChanged;
		}

		private void activatePreset_Click(object sender, EventArgs e)
		{
			if (!m_DoingInitialLoad && presetComboBox.SelectedValue != null)
			{
				// Activation goes by the selected level ID, not by its index or name.
				m_driver.PresetActivate((uint)presetComboBox.SelectedValue);
			}
		}
	}
}
