/*
 * Edits a keypad's buttons through a Driver. Picking a button loads its name, engraving, colors
 * and behaviors into the settings group, and each edit is written straight back into the driver's
 * ButtonInfo at the selected index. On load the control asks the driver what it supports, hides or
 * shrinks panels to match, and shows either a fixed grid of buttons or a drag-and-drop assembly
 * panel with six slots that takes parts 1, 2, 3 or 6 slots high. A single EngravingModel drives
 * both engraving controls, and its property changes are forwarded into the driver. The driver's
 * selectedButton, where -1 means no selection, is the state every handler reads.
 */
using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace keypad_proxy
{
	public class PropertiesControl : UserControl
	{
		/// <summary>
		/// Logger for this type, found by reflection on the declaring type of the running method.
		/// </summary>
		private static readonly IConfiguredLogger m_log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private readonly Driver m_driver;
		/// <summary>
		/// Holds the name field's text from when it gained focus, so Leave can put it back if the
		/// user empties the field.
		/// </summary>
		private string m_btnNameFldEnterText = "";
		private bool m_loadingEngraving;
		/// <summary>
		/// True while keypadBtn_Click fills the controls. btnBehaviorCB_SelectedIndexChanged still
		/// stores the behavior but skips its follow-load LED rule.
		/// </summary>
		private bool m_loadingButton;
		/// <summary>
		/// Model shared by engravingText and engravingSettings. HandleEngravingChanges is attached
		/// only at the end of PropertiesControl_Load, so values set during load are not written
		/// back to the driver.
		/// </summary>
		private readonly EngravingModel m_engravingModel;
		private System.ComponentModel.IContainer components;
		private Button oneHighBtn;
		private Button upDownBtn;
		private Button threeHighBtn;
		private Button twoHighBtn;
		private GroupBox buttonSettingsGrp;
		private Label offColorLbl;
		private PictureBox offColorBtn;
		private Label onColorLbl;
		private PictureBox onColorBtn;
		private ComboBox ledBehaviorCB;
		private Label label14;
		private ComboBox btnBehaviorCB;
		private TextBox btnNameFld;
		private Label label6;
		private Panel assemblePanel;
		private Label assembleKeypadLbl;
		private Label keypadPartsLbl;
		private FlowLayoutPanel gridBtnPanel;
		private RadioButton trackRB;
		private RadioButton regularRB;
		private Panel ledPanel;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem deleteButtonToolStripMenuItem;
		private Panel namePnl;
		private Panel engravingPnl;
		private Panel behaviorPnl;
		private Label instructionsLbl;
		private ComboBox customOnColorCB;
		private ComboBox customOffColorCB;
		private ToolTip toolTip1;
		private RadioButton controlLoadRB;
		private Button reconfigBtn;
		private Label label1;
		private Button rockerBtn;
		private Button copyNameBtn;
		private CheckBox cb_upDownAutobind;
		private RadioButton controlLoadRB2;
		private EngravingSettings engravingSettings;
		private EngravingText engravingText;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem deleteAllButtonToolStripMenuItem;
		/// <summary>
		/// Subscribes to the driver's button-change event, which Dispose removes again. It builds
		/// the engraving model with null fonts and a null predicate and binds it to both engraving
		/// controls. engravingText.IconView is added directly to this control's Controls rather
		/// than to the engraving panel.
		/// </summary>
		public PropertiesControl(Driver driver)
		{
			this.InitializeComponent();
			this.m_driver = driver;
			this.m_driver.PropertyButtonEvent += new PropertyButtonsChangedEvent(this.ButtonChangedEvent);
			this.m_engravingModel = new EngravingModel((IFonts)null, (Func<bool>)null);
			this.engravingText.ConfigureModel(this.m_engravingModel);
			base.Controls.Add(this.engravingText.IconView);
			this.engravingSettings.ConfigureModel(this.m_engravingModel);
		}
		/// <summary>
		/// Runs after a text-size change. For indices 0 to 5, skipping the selected one, it asks
		/// the model whether the engraving must be adjusted for the new size and, if so, stores the
		/// adjusted text. The changed buttons are named in one notice, for example "Button 1,
		/// Button 3". Errors are logged and not thrown.
		/// </summary>
		private void MeasureAllButtons()
		{
			try
			{
				string newEngraving;
				List<ButtonInfo> list = new List<ButtonInfo>();
				for (int i = 0; i <= 5; i++)
				{
					if (i != this.m_driver.selectedButton)
					{
						ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(i);
						if (buttonInfo != null && this.m_engravingModel.TextNeedsAdjustment(buttonInfo.Engraving, true, out newEngraving))
						{
							buttonInfo.Engraving = newEngraving;
							list.Add(buttonInfo);
						}
					}
				}
				if (list.Count > 0)
				{
					string buttonNames = string.Join(", ", 
						from b in list
						select b.Name);
					this.engravingSettings.NotifyChangeOnNonVisibleButtons(buttonNames);
				}
			}
			catch (Exception ex)
			{
				PropertiesControl.m_log.ErrorFormat("Error checking all buttons for adjustment to engraving text: {0}", new object[]
				{
					ex
				});
			}
		}
		/// <summary>
		/// Maps model property names to driver writes. Size, alignment and finish are checked with
		/// Enum.IsDefined first; an undefined value is logged and the driver keeps its old value.
		/// Property names not listed here are ignored.
		/// </summary>
		private void HandleEngravingChanges(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			string propertyName;
			switch (propertyName = args.PropertyName)
			{
				case "StoredSize":
					if (!Enum.IsDefined(typeof(Quasario.Designer.Interfaces.TextSize), this.m_engravingModel.StoredSize))
					{
						PropertiesControl.m_log.Warn(string.Format("Incorrect engraving size: {0}.  Value was not saved.", this.m_engravingModel.StoredSize));
						return;
					}
					this.m_driver.TextSize = this.m_engravingModel.StoredSize;
					// The size is stored before the other buttons are re-measured, so the check
					// runs against the new size.
					this.MeasureAllButtons();
					return;
				case "StoredEngraving":
				{
					// With no selection GetButtonInfo gives null here and the engraving change
					// goes nowhere. A null engraving is stored as an empty string.
					ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
					if (buttonInfo != null)
					{
						buttonInfo.Engraving = (this.m_engravingModel.StoredEngraving ?? string.Empty);
						return;
					}
					return;
				}
				case "Alignment":
					if (!Enum.IsDefined(typeof(Quasario.Designer.Interfaces.EngravingAlignment), this.m_engravingModel.Alignment))
					{
						PropertiesControl.m_log.Warn(string.Format("Incorrect engraving alignment: {0}.  Value was not saved.", this.m_engravingModel.Alignment));
						return;
					}
					this.m_driver.EngravingAlignment = this.m_engravingModel.Alignment;
					return;
				case "Finish":
					if (!Enum.IsDefined(typeof(Quasario.Designer.Interfaces.Finish), this.m_engravingModel.Finish))
					{
						PropertiesControl.m_log.Warn(string.Format("Incorrect engraving finish: {0}.  Value was not saved.", this.m_engravingModel.Finish));
						return;
					}
					this.m_driver.KeypadFinish = this.m_engravingModel.Finish;
					return;
			}
		}
		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			// Properties are loaded first and the selection reset to -1, so nothing is selected
			// until the user picks a button.
			this.m_driver.GetProperties();
			this.m_driver.selectedButton = -1;
			string buttonToolTip = this.m_driver.ButtonToolTip;
			// A tooltip is set only when the driver supplies non-empty text.
			if (buttonToolTip.Length > 0)
			{
				this.toolTip1.SetToolTip(this.btnBehaviorCB, buttonToolTip);
			}
			buttonToolTip = this.m_driver.LEDToolTip;
			if (buttonToolTip.Length > 0)
			{
				this.toolTip1.SetToolTip(this.ledBehaviorCB, buttonToolTip);
			}
			if (!this.m_driver.IsEngravable())
			{
				this.engravingSettings.AllowEngraving = false;
			}
			else
			{
				this.engravingSettings.AllowEngraving = true;
				// Alignment and size are copied into the model while HandleEngravingChanges is
				// still detached, so this does not echo back into the driver.
				this.m_engravingModel.Alignment = (int)this.m_driver.Alignment;
				this.m_engravingModel.StoredSize = (int)this.m_driver.EngravingTextSize;
			}
			if (this.m_driver.HasCustomFinishes())
			{
				this.engravingSettings.AllowFinishes = true;
				this.m_engravingModel.Finish = (int)this.m_driver.Finishing;
			}
			else
			{
				this.engravingSettings.AllowFinishes = false;
			}
			// Without LEDs the whole LED panel goes and the group box shrinks by its height. With
			// LEDs that have no color, the picture-box pickers are hidden and the fixed-color
			// combos are used instead.
			if (!this.m_driver.HasLEDs())
			{
				this.buttonSettingsGrp.Height -= this.ledPanel.Height;
				this.ledPanel.Hide();
			}
			else if (!this.m_driver.LEDsHaveColor())
			{
				this.onColorBtn.Hide();
				this.offColorBtn.Hide();
				IList<string> fixedColors = this.m_driver.FixedColors;
				if (fixedColors.Count == 0)
				{
					this.customOnColorCB.Hide();
					this.customOffColorCB.Hide();
					// A combo's space is its height plus its top and bottom margins. For example,
					// height 21 with margins of 3 and 3 gives 27 per combo, so both panel and
					// group lose 54.
					int onColorHeight = this.customOnColorCB.Height + this.customOnColorCB.Margin.Vertical;
					int offColorHeight = this.customOffColorCB.Height + this.customOffColorCB.Margin.Vertical;
					this.ledPanel.Height -= offColorHeight + onColorHeight;
					this.buttonSettingsGrp.Height -= offColorHeight + onColorHeight;
				}
				else
				{
					this.customOnColorCB.Show();
					this.customOffColorCB.Show();
					// Both combos get the same list, so on and off colors choose from identical
					// options.
					foreach (string current in fixedColors)
					{
						this.customOnColorCB.Items.Add(current);
						this.customOffColorCB.Items.Add(current);
					}
				}
			}
			// This runs after the LED section, so the group box loses the engraving panel's height
			// on top of any LED shrinkage.
			if (!this.m_driver.IsEngravable())
			{
				this.engravingPnl.Hide();
				this.buttonSettingsGrp.Height -= this.engravingPnl.Height;
			}
			if (this.m_driver.HasButtonBehavior())
			{
				foreach (string current2 in this.m_driver.BtnBehaviors)
				{
					this.btnBehaviorCB.Items.Add(current2);
				}
				// The behavior panel drops from its designer height to 53, and the group box
				// shrinks by 22.
				this.behaviorPnl.Height = 53;
				this.buttonSettingsGrp.Height -= 22;
			}
			else
			{
				this.behaviorPnl.Hide();
				this.buttonSettingsGrp.Height -= this.behaviorPnl.Height;
			}
			if (this.m_driver.HasLEDBehavior())
			{
				foreach (string current3 in this.m_driver.LEDBehaviors)
				{
					this.ledBehaviorCB.Items.Add(current3);
				}
			}
			else
			{
				this.ledBehaviorCB.Enabled = false;
			}
			// A fan-speed controller has no parts palette; rebuildKeypad also leaves its buttons
			// without the delete menu.
			if (this.m_driver.IsFanSpeedController)
			{
				this.hideConfigurableParts();
				this.assembleKeypadLbl.Hide();
			}
			// Fully customizable keypads use the assembly panel. Others show a fixed grid built
			// from the driver's row and column counts, with every editing aid hidden.
			if (this.m_driver.FullyCustomizable())
			{
				this.gridBtnPanel.Hide();
				this.rebuildKeypad();
			}
			else
			{
				this.hideConfigurableParts();
				this.assembleKeypadLbl.Hide();
				this.assemblePanel.Hide();
				this.reconfigBtn.Hide();
				int rowCount = this.m_driver.NumRows();
				int columnCount = this.m_driver.NumColumns();
				// Sizing starts at 2 by 2 for the border. Each column adds PANEL_WIDTH, and the
				// height follows the tallest column, measured as total slots times SLOT_HEIGHT
				// plus 2.
				Size layoutSize = new Size(2, 2);
				if (this.m_driver.FlowTopDown())
				{
					this.gridBtnPanel.FlowDirection = FlowDirection.TopDown;
				}
				for (int i = 0; i < columnCount; i++)
				{
					int columnHeight = 0;
					layoutSize.Width += KeypadButton.PANEL_WIDTH;
					for (int j = 0; j < rowCount; j++)
					{
						// Button indices run down a column first: with 3 rows, column 1 row 0 is
						// index 3.
						ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(i * rowCount + j);
						if (buttonInfo != null)
						{
							KeypadButton keypadButton = new KeypadButton(buttonInfo, i);
							keypadButton.Click += new EventHandler(this.keypadBtn_Click);
							this.gridBtnPanel.Controls.Add(keypadButton);
							columnHeight += (int)buttonInfo.Slots * KeypadButton.SLOT_HEIGHT;
						}
					}
					if (columnHeight + 2 > layoutSize.Height)
					{
						layoutSize.Height = columnHeight + 2;
					}
				}
				this.gridBtnPanel.Size = layoutSize;
			}
			// The engraving handler is attached last, after every model value above has been set.
			this.m_engravingModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.HandleEngravingChanges);
		}
		private void hideConfigurableParts()
		{
			this.keypadPartsLbl.Hide();
			this.oneHighBtn.Hide();
			this.twoHighBtn.Hide();
			this.threeHighBtn.Hide();
			this.upDownBtn.Hide();
			this.rockerBtn.Hide();
			this.instructionsLbl.Hide();
			this.reconfigBtn.Hide();
		}
		/// <summary>
		/// Driver events may arrive on another thread, so the call is re-posted with BeginInvoke
		/// and runs again on the UI thread. Only a change to the selected button refreshes the
		/// editor. If that button no longer exists, the settings are cleared.
		/// </summary>
		private void ButtonChangedEvent(int btnID)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new PropertyButtonsChangedEvent(this.ButtonChangedEvent), new object[]
				{
					btnID
				});
				return;
			}
			if (btnID == this.m_driver.selectedButton)
			{
				ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(btnID);
				if (buttonInfo != null)
				{
					if (this.m_driver.LEDsHaveColor())
					{
						this.onColorBtn.BackColor = Utility.stringToColor(buttonInfo.OnColor);
						this.offColorBtn.BackColor = Utility.stringToColor(buttonInfo.OffColor);
					}
					else
					{
						this.customOnColorCB.SelectedItem = buttonInfo.OnColor;
						this.customOffColorCB.SelectedItem = buttonInfo.OffColor;
					}
					string btnBehaviorName = this.m_driver.GetBtnBehaviorName(buttonInfo.Behavior);
					this.btnBehaviorCB.SelectedItem = btnBehaviorName;
					string lEDBehaviorName = this.m_driver.GetLEDBehaviorName(buttonInfo.LEDBehavior);
					this.ledBehaviorCB.SelectedItem = lEDBehaviorName;
					if (buttonInfo.LockColors)
					{
						this.onColorBtn.Enabled = false;
						this.offColorBtn.Enabled = false;
						this.customOnColorCB.Enabled = false;
						this.customOffColorCB.Enabled = false;
						this.onColorLbl.Enabled = false;
						this.offColorLbl.Enabled = false;
						return;
					}
					this.onColorBtn.Enabled = true;
					this.offColorBtn.Enabled = true;
					this.customOnColorCB.Enabled = true;
					this.customOffColorCB.Enabled = true;
					this.onColorLbl.Enabled = true;
					this.offColorLbl.Enabled = true;
					return;
				}
				else
				{
					this.clearButtonSettings();
				}
			}
		}
		/// <summary>
		/// DoDragDrop starts a drag on every mouse-down and returns when it ends. A double-click,
		/// seen as Clicks == 2, instead places the part in the first slot where it fits and then
		/// selects the new button.
		/// </summary>
		private void assemble_MouseDown(object sender, MouseEventArgs e)
		{
			Button button = sender as Button;
			button.DoDragDrop(button, DragDropEffects.All);
			if (e.Clicks == 2)
			{
				int newButtonIndex = -1;
				if (button == this.upDownBtn)
				{
					// The Down/Up part only ever goes into slot 5.
					if (this.m_driver.IsSlotAvailable(5))
					{
						this.m_driver.CreateUpDownBtn();
						newButtonIndex = 5;
					}
				}
				else
				{
					// 1 is the default, which covers oneHighBtn.
					int partSlots = 1;
					if (button == this.twoHighBtn)
					{
						partSlots = 2;
					}
					else if (button == this.threeHighBtn)
					{
						partSlots = 3;
					}
					else if (button == this.rockerBtn)
					{
						partSlots = 6;
					}
					for (int i = 0; i <= 5; i++)
					{
						bool fits = true;
						// Every slot from i to i+partSlots-1 must be free and no higher than 5. For
						// example, a 3-high part cannot start at slot 4.
						for (int j = 0; j < partSlots && fits; j++)
						{
							if (!this.m_driver.IsSlotAvailable(i + j))
							{
								fits = false;
							}
							else if (i + j > 5)
							{
								fits = false;
							}
						}
						// The first starting slot that fits wins. A rocker needs all six slots, so
						// it can only fit from slot 0, and index 0 is selected afterward.
						if (fits)
						{
							if (button == this.rockerBtn)
							{
								this.m_driver.CreateRockerBtns();
								newButtonIndex = 0;
							}
							else
							{
								this.m_driver.CreateButtonAt(i, partSlots, "Button " + (i + 1).ToString());
								newButtonIndex = i;
							}
							break;
						}
					}
				}
				// -1 means nothing was placed. Otherwise the keypad is rebuilt and the new button
				// selected through a temporary KeypadButton that carries only its index.
				if (newButtonIndex != -1)
				{
					this.rebuildKeypad();
					KeypadButton keypadButton = new KeypadButton(this.m_driver.GetButtonInfo(newButtonIndex), newButtonIndex);
					this.keypadBtn_Click(keypadButton, null);
				}
			}
		}
		/// <summary>
		/// Decides whether a palette part may drop at the pointer. The effect starts at None and
		/// becomes Copy only for a known part when the driver has at least that many free slots and
		/// every slot it would cover is free and below 6.
		/// </summary>
		private void assemblePanel_DragOver(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			e.Effect = DragDropEffects.None;
			Button button = data.GetData("System.Windows.Forms.Button") as Button;
			if (button != null)
			{
				int partSlots = 0;
				if (button == this.oneHighBtn || button == this.upDownBtn)
				{
					partSlots = 1;
				}
				else if (button == this.twoHighBtn)
				{
					partSlots = 2;
				}
				else if (button == this.threeHighBtn)
				{
					partSlots = 3;
				}
				else
				{
					if (button == this.rockerBtn)
					{
						partSlots = 6;
					}
					else
					{
						// Any dragged Button that is not a palette part keeps the None effect.
						return;
					}
				}
				e.Effect = DragDropEffects.Copy;
				if (this.m_driver.FreeSlots() < partSlots)
				{
					e.Effect = DragDropEffects.None;
				}
				if (button == this.upDownBtn)
				{
					if (!this.m_driver.IsSlotAvailable(5))
					{
						e.Effect = DragDropEffects.None;
					}
				}
				else
				{
					// The starting slot is the pointer's Y in the panel divided by SLOT_HEIGHT, by
					// integer division. A point 2.5 slots down starts at slot 2, so a 3-high part
					// covers slots 2, 3 and 4.
					Point point = this.assemblePanel.PointToClient(Control.MousePosition);
					for (int i = 0; i < partSlots; i++)
					{
						if (!this.m_driver.IsSlotAvailable(point.Y / KeypadButton.SLOT_HEIGHT + i))
						{
							e.Effect = DragDropEffects.None;
						}
						else if (point.Y / KeypadButton.SLOT_HEIGHT + i >= 6)
						{
							e.Effect = DragDropEffects.None;
						}
					}
				}
			}
		}
		/// <summary>
		/// WinForms raises DragDrop only when DragOver left an effect other than None, so the
		/// placement is not checked again here.
		/// </summary>
		private void assemblePanel_DragDrop(object sender, DragEventArgs e)
		{
			Button button = e.Data.GetData("System.Windows.Forms.Button") as Button;
			if (button == null)
			{
				return;
			}
			int partSlots = 1;
			if (button == this.twoHighBtn)
			{
				partSlots = 2;
			}
			else if (button == this.threeHighBtn)
			{
				partSlots = 3;
			}
			else if (button == this.rockerBtn)
			{
				partSlots = 6;
			}
			Point point = this.assemblePanel.PointToClient(Control.MousePosition);
			// Down/Up and rocker parts ignore the drop position and use their fixed slots.
			if (button == this.upDownBtn)
			{
				this.m_driver.CreateUpDownBtn();
			}
			else if (button == this.rockerBtn)
			{
				this.m_driver.CreateRockerBtns();
			}
			else
			{
				// Only plain parts use the pointer's slot. The default name counts from 1, so slot
				// 2 becomes "Button 3".
				this.m_driver.CreateButtonAt(point.Y / KeypadButton.SLOT_HEIGHT, partSlots, "Button " + (1 + point.Y / KeypadButton.SLOT_HEIGHT).ToString());
			}
			this.rebuildKeypad();
			// After creation it reloads whichever index the driver reports as selectedButton.
			KeypadButton keypadButton = new KeypadButton(this.m_driver.GetButtonInfo(this.m_driver.selectedButton), this.m_driver.selectedButton);
			this.keypadBtn_Click(keypadButton, null);
		}
		/// <summary>
		/// Draws dashed gray lines at the five inner boundaries between the six slots. It paints
		/// through CreateGraphics rather than e.Graphics and disposes both the pen and the
		/// graphics.
		/// </summary>
		private void assemblePanel_Paint(object sender, PaintEventArgs e)
		{
			float[] dashPattern = new float[]
			{
				3f,
				2f
			};
			Pen pen = new Pen(Color.Gray, 0.5f);
			pen.DashPattern = dashPattern;
			Graphics graphics = this.assemblePanel.CreateGraphics();
			for (int i = 1; i < 6; i++)
			{
				graphics.DrawLine(pen, 0, i * KeypadButton.SLOT_HEIGHT, KeypadButton.PANEL_WIDTH, i * KeypadButton.SLOT_HEIGHT);
			}
			graphics.Dispose();
			pen.Dispose();
		}
		private void rebuildKeypad()
		{
			// The children are copied to a list first because disposing a control removes it from
			// the collection being walked.
			foreach (Control control in this.assemblePanel.Controls.Cast<Control>().ToList())
			{
				control.Dispose();
			}
			this.assemblePanel.Controls.Clear();
			// Indices 0 to 6 are scanned: besides slots 0 to 5, index 6 is the second half of the
			// Down/Up pair.
			for (int i = 0; i < 7; i++)
			{
				ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(i);
				if (buttonInfo != null)
				{
					KeypadButton keypadButton = new KeypadButton(buttonInfo, i);
					keypadButton.Click += new EventHandler(this.keypadBtn_Click);
					if (!this.m_driver.IsFanSpeedController)
					{
						keypadButton.ContextMenuStrip = this.contextMenuStrip1;
					}
					keypadButton.AutoEllipsis = true;
					this.assemblePanel.Controls.Add(keypadButton);
					// SendToBack puts each new button beneath the ones already added.
					keypadButton.SendToBack();
				}
			}
		}
		/// <summary>
		/// Detaches the change handler while loading a button's engraving and slot size, so loading
		/// does not write back into the driver. The finally block reattaches it even if a setter
		/// throws; removing a handler that is not attached does nothing, so only one stays
		/// attached.
		/// </summary>
		private void UpdateModel(ButtonInfo buttonInfo)
		{
			try
			{
				this.m_engravingModel.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.HandleEngravingChanges);
				this.m_engravingModel.StoredEngraving = buttonInfo.Engraving;
				this.m_engravingModel.SlotSize = (int)buttonInfo.Slots;
			}
			finally
			{
				this.m_engravingModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.HandleEngravingChanges);
			}
		}
		/// <summary>
		/// Called for real clicks and from code with a temporary KeypadButton; only its Index is
		/// used. Buttons of at least one slot get the name, engraving, behavior and LED panels.
		/// Smaller ones are the Down/Up part and get the mode radio buttons instead.
		/// </summary>
		private void keypadBtn_Click(object sender, EventArgs e)
		{
			KeypadButton keypadButton = sender as KeypadButton;
			ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(keypadButton.Index);
			if (buttonInfo != null)
			{
				this.m_loadingButton = true;
				this.m_driver.selectedButton = keypadButton.Index;
				if (this.m_driver.LEDsHaveColor())
				{
					this.onColorBtn.BackColor = Utility.stringToColor(buttonInfo.OnColor);
					this.offColorBtn.BackColor = Utility.stringToColor(buttonInfo.OffColor);
				}
				else
				{
					this.customOnColorCB.SelectedItem = buttonInfo.OnColor;
					this.customOffColorCB.SelectedItem = buttonInfo.OffColor;
				}
				if (buttonInfo.LockColors)
				{
					this.onColorBtn.Enabled = false;
					this.offColorBtn.Enabled = false;
					this.customOnColorCB.Enabled = false;
					this.customOffColorCB.Enabled = false;
					this.onColorLbl.Enabled = false;
					this.offColorLbl.Enabled = false;
				}
				else
				{
					this.onColorBtn.Enabled = true;
					this.offColorBtn.Enabled = true;
					this.customOnColorCB.Enabled = true;
					this.customOffColorCB.Enabled = true;
					this.onColorLbl.Enabled = true;
					this.offColorLbl.Enabled = true;
				}
				this.buttonSettingsGrp.Enabled = true;
				this.btnNameFld.Text = buttonInfo.Name;
				this.UpdateModel(buttonInfo);
				if (buttonInfo.Slots >= 1f)
				{
					// The bottom half of a rocker has no engraving, and neither rocker half can be
					// renamed.
					if (buttonInfo.Name == "Rocker Bottom Button")
					{
						this.copyNameBtn.Enabled = false;
						this.engravingPnl.Hide();
					}
					else if (this.m_driver.IsEngravable())
					{
						this.engravingPnl.Show();
						this.copyNameBtn.Enabled = true;
					}
					if (buttonInfo.Name == "Rocker Top Button" || buttonInfo.Name == "Rocker Bottom Button")
					{
						this.btnNameFld.Enabled = false;
					}
					else
					{
						this.btnNameFld.Enabled = true;
					}
					this.regularRB.Visible = false;
					this.trackRB.Visible = false;
					this.cb_upDownAutobind.Visible = false;
					this.controlLoadRB.Visible = false;
					this.controlLoadRB2.Visible = false;
					this.btnBehaviorCB.Visible = true;
					// This undoes the taller layout a Down/Up selection may have left behind.
					this.behaviorPnl.Height = 53;
					if (!this.m_driver.HasButtonBehavior())
					{
						this.behaviorPnl.Hide();
					}
					string btnBehaviorName = this.m_driver.GetBtnBehaviorName(buttonInfo.Behavior);
					this.btnBehaviorCB.SelectedItem = btnBehaviorName;
					string lEDBehaviorName = this.m_driver.GetLEDBehaviorName(buttonInfo.LEDBehavior);
					this.ledBehaviorCB.SelectedItem = lEDBehaviorName;
					if (this.m_driver.HasLEDs())
					{
						this.ledPanel.Show();
					}
					this.cb_upDownAutobind.Enabled = false;
				}
				else
				{
					this.engravingPnl.Hide();
					this.btnNameFld.Enabled = false;
					this.ledPanel.Visible = false;
					// The Down/Up layout needs 115 pixels, plus 27 more when the driver has a
					// load, for the Control Load choices.
					this.behaviorPnl.Height = 115;
					this.behaviorPnl.Show();
					this.btnBehaviorCB.Visible = false;
					this.cb_upDownAutobind.Checked = this.m_driver.UpDownAutobind;
					if (this.m_driver.UpDownBehave == UpDownBehavior.TRACK_PREV)
					{
						this.trackRB.Checked = true;
						this.cb_upDownAutobind.Enabled = true;
					}
					else
					{
						this.cb_upDownAutobind.Enabled = false;
						if (this.m_driver.UpDownBehave == UpDownBehavior.REGULAR)
						{
							this.regularRB.Checked = true;
						}
						else if (this.m_driver.UpDownBehave == UpDownBehavior.CONTROL_LOAD2)
						{
							this.controlLoadRB2.Checked = true;
						}
						else
						{
							this.controlLoadRB.Checked = true;
						}
					}
					this.regularRB.Visible = true;
					this.trackRB.Visible = true;
					this.cb_upDownAutobind.Visible = true;
					if (this.m_driver.HasLoad())
					{
						this.behaviorPnl.Size = new Size(this.behaviorPnl.Width, this.behaviorPnl.Height + 27);
						this.controlLoadRB.Visible = true;
						// The second load choice appears only when the driver offers a "Load 2
						// Toggle" behavior.
						this.controlLoadRB2.Visible = this.m_driver.BtnBehaviors.Contains("Load 2 Toggle");
					}
				}
				this.m_loadingButton = false;
			}
		}
		/// <summary>
		/// Deletes the button the context menu was opened on. Its info is read before deletion so
		/// its slots and name can be checked afterward. Linked parts go together: Down/Up at 5 and
		/// 6, rocker top at 0 with index 3, and rocker bottom at 3 with index 0.
		/// </summary>
		private void deleteButtonToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ContextMenuStrip contextMenuStrip = (sender as ToolStripDropDownItem).Owner as ContextMenuStrip;
			if (contextMenuStrip != null)
			{
				KeypadButton keypadButton = contextMenuStrip.SourceControl as KeypadButton;
				if (keypadButton != null)
				{
					ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(keypadButton.Index);
					this.m_driver.DeleteButtonAt(keypadButton.Index);
					if (this.m_driver.selectedButton == keypadButton.Index)
					{
						this.m_driver.selectedButton = -1;
					}
					// The group is disabled before anything is cleared, so clearing the name field
					// does not rename a button.
					this.buttonSettingsGrp.Enabled = false;
					if (buttonInfo.Slots < 1f)
					{
						if (buttonInfo.Index == 5)
						{
							this.m_driver.DeleteButtonAt(6);
						}
						else
						{
							this.m_driver.DeleteButtonAt(5);
						}
						if (this.m_driver.selectedButton == 5 || this.m_driver.selectedButton == 6)
						{
							this.m_driver.selectedButton = -1;
						}
					}
					if (buttonInfo.Name == "Rocker Top Button")
					{
						this.m_driver.DeleteButtonAt(3);
						this.m_driver.selectedButton = -1;
					}
					if (buttonInfo.Name == "Rocker Bottom Button")
					{
						this.m_driver.DeleteButtonAt(0);
						this.m_driver.selectedButton = -1;
					}
					this.rebuildKeypad();
					// If the selection survived, it is reloaded through keypadBtn_Click. Otherwise
					// the editor is blanked.
					if (this.m_driver.selectedButton == -1)
					{
						this.clearButtonSettings();
						return;
					}
					buttonInfo = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
					if (buttonInfo != null)
					{
						KeypadButton selectedKeypadButton = new KeypadButton(buttonInfo, this.m_driver.selectedButton);
						this.keypadBtn_Click(selectedKeypadButton, null);
					}
				}
			}
		}
		/// <summary>
		/// Nothing is written when there is no selection or no chosen color.
		/// </summary>
		private void customOnColor_SelectedIndexChanged(object sender, EventArgs e)
		{
			ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
			if (buttonInfo != null && this.customOnColorCB.SelectedItem != null)
			{
				string onColor = this.customOnColorCB.SelectedItem.ToString();
				buttonInfo.OnColor = onColor;
			}
		}
		private void customOffColor_SelectedIndexChanged(object sender, EventArgs e)
		{
			ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
			if (buttonInfo != null && this.customOffColorCB.SelectedItem != null)
			{
				string offColor = this.customOffColorCB.SelectedItem.ToString();
				buttonInfo.OffColor = offColor;
			}
		}
		/// <summary>
		/// Opens the color picker at the current color and stores the result as a string on the
		/// selected button.
		/// </summary>
		private void onColor_Click(object sender, EventArgs e)
		{
			ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
			if (buttonInfo != null)
			{
				Color newColor = Utility.getNewColor(this.onColorBtn.BackColor);
				this.onColorBtn.BackColor = newColor;
				buttonInfo.OnColor = Utility.colorToString(newColor);
			}
		}
		private void offColor_Click(object sender, EventArgs e)
		{
			ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
			if (buttonInfo != null)
			{
				Color newColor = Utility.getNewColor(this.offColorBtn.BackColor);
				this.offColorBtn.BackColor = newColor;
				buttonInfo.OffColor = Utility.colorToString(newColor);
			}
		}
		/// <summary>
		/// Stores the chosen behavior ID first, then, unless a button is being loaded, may set a
		/// matching LED behavior. IDs 0, 1 and 2 select "Follow Load 1" and IDs 16, 17 and 18
		/// select "Follow Load 2". Each applies only if the driver knows that LED behavior (its ID
		/// is not -1) and the LED combo has a selection.
		/// </summary>
		private void btnBehaviorCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
			if (buttonInfo == null || this.btnBehaviorCB.SelectedItem == null)
			{
				return;
			}
			buttonInfo.Behavior = this.m_driver.GetBtnBehaviorID(this.btnBehaviorCB.SelectedItem.ToString());
			if (this.m_loadingButton)
			{
				return;
			}
			if (this.m_driver.GetLEDBehaviorID("Follow Load 1") != -1 && (buttonInfo.Behavior == 0 || buttonInfo.Behavior == 1 || buttonInfo.Behavior == 2))
			{
				ButtonInfo buttonInfo2 = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
				if (buttonInfo2 != null && this.ledBehaviorCB.SelectedItem != null)
				{
					buttonInfo2.LEDBehavior = this.m_driver.GetLEDBehaviorID("Follow Load 1");
				}
			}
			if (this.m_driver.GetLEDBehaviorID("Follow Load 2") != -1 && (buttonInfo.Behavior == 16 || buttonInfo.Behavior == 17 || buttonInfo.Behavior == 18))
			{
				ButtonInfo buttonInfo3 = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
				if (buttonInfo3 != null && this.ledBehaviorCB.SelectedItem != null)
				{
					buttonInfo3.LEDBehavior = this.m_driver.GetLEDBehaviorID("Follow Load 2");
				}
			}
		}
		/// <summary>
		/// Saves the LED behavior and renames the color labels to suit it; any other behavior gets
		/// the default on and off labels.
		/// </summary>
		private void ledBehaviorCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
			if (buttonInfo != null && this.ledBehaviorCB.SelectedItem != null)
			{
				string behavior = this.ledBehaviorCB.SelectedItem.ToString();
				buttonInfo.LEDBehavior = this.m_driver.GetLEDBehaviorID(behavior);
				if (behavior == "Follow Fan Speed")
				{
					this.onColorLbl.Text = "True Color";
					this.offColorLbl.Text = "False Color";
					return;
				}
				if (behavior == "Push/Release")
				{
					this.onColorLbl.Text = "Push Color";
					this.offColorLbl.Text = "Release Color";
					return;
				}
				this.onColorLbl.Text = "On Color";
				this.offColorLbl.Text = "Off Color";
			}
		}
		private void btnNameFld_Enter(object sender, EventArgs e)
		{
			this.m_btnNameFldEnterText = this.btnNameFld.Text;
		}
		/// <summary>
		/// An emptied name field gets its text from entry back, so a button is never left nameless
		/// by clearing the field.
		/// </summary>
		private void btnNameFld_Leave(object sender, EventArgs e)
		{
			if (this.btnNameFld.Text.Length == 0)
			{
				this.btnNameFld.Text = this.m_btnNameFldEnterText;
				this.m_btnNameFldEnterText = "";
			}
		}
		/// <summary>
		/// Renames the selected button's face and its ButtonInfo. Assembly-panel buttons are
		/// searched first, then grid buttons. Edits are ignored while nothing is selected or the
		/// settings group is disabled.
		/// </summary>
		private void btnNameFld_TextChanged(object sender, EventArgs e)
		{
			ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(this.m_driver.selectedButton);
			if (buttonInfo == null || !this.buttonSettingsGrp.Enabled)
			{
				return;
			}
			foreach (KeypadButton keypadButton in this.assemblePanel.Controls)
			{
				if (keypadButton.Index == buttonInfo.Index)
				{
					keypadButton.Text = this.btnNameFld.Text;
					buttonInfo.Name = this.btnNameFld.Text;
					return;
				}
			}
			foreach (KeypadButton keypadButton2 in this.gridBtnPanel.Controls)
			{
				if (keypadButton2.Index == buttonInfo.Index)
				{
					keypadButton2.Text = this.btnNameFld.Text;
					buttonInfo.Name = this.btnNameFld.Text;
					break;
				}
			}
		}
		/// <summary>
		/// Blanks the editor and resets the behavior panel to its regular height. Setting
		/// StoredEngraving here raises the model's change event.
		/// </summary>
		private void clearButtonSettings()
		{
			this.btnNameFld.Text = string.Empty;
			this.m_engravingModel.StoredEngraving = string.Empty;
			this.onColorBtn.BackColor = Color.Black;
			this.offColorBtn.BackColor = Color.Black;
			this.btnBehaviorCB.SelectedIndex = -1;
			this.ledBehaviorCB.SelectedIndex = -1;
			this.behaviorPnl.Height = 53;
		}
		/// <summary>
		/// Maps the checked radio button to the driver's Down/Up mode. Auto-connect is only allowed
		/// with TRACK_PREV; every other mode turns it off. The checkbox is synced last, which
		/// raises its CheckedChanged and writes the same value back.
		/// </summary>
		private void trackMode_Click(object sender, EventArgs e)
		{
			if (this.regularRB.Checked)
			{
				this.m_driver.UpDownBehave = UpDownBehavior.REGULAR;
				this.cb_upDownAutobind.Enabled = false;
				this.m_driver.UpDownAutobind = false;
			}
			else if (this.trackRB.Checked)
			{
				this.m_driver.UpDownBehave = UpDownBehavior.TRACK_PREV;
				this.cb_upDownAutobind.Enabled = true;
			}
			else if (this.controlLoadRB.Checked)
			{
				this.m_driver.UpDownBehave = UpDownBehavior.CONTROL_LOAD1;
				this.cb_upDownAutobind.Enabled = false;
				this.m_driver.UpDownAutobind = false;
			}
			else if (this.controlLoadRB2.Checked)
			{
				this.m_driver.UpDownBehave = UpDownBehavior.CONTROL_LOAD2;
				this.cb_upDownAutobind.Enabled = false;
				this.m_driver.UpDownAutobind = false;
			}
			this.cb_upDownAutobind.Checked = this.m_driver.UpDownAutobind;
		}
		/// <summary>
		/// Applies the dialog's result in a fixed order: delete dead buttons, remap, then create
		/// new ones, so new buttons land in slots already freed. Properties are reloaded and the
		/// keypad rebuilt only after OK; the dialog is disposed either way.
		/// </summary>
		private void reconfigBtn_Click(object sender, EventArgs e)
		{
			ReconfigureForm reconfigureForm = new ReconfigureForm(this.m_driver);
			if (reconfigureForm.ShowDialog(this) == DialogResult.OK)
			{
				List<ButtonInfo> newButtons = reconfigureForm.getNewButtons();
				List<ButtonInfo> deadButtons = reconfigureForm.getDeadButtons();
				List<Tuple<int, ButtonInfo>> mappedButtons = reconfigureForm.getMappedButtons();
				foreach (ButtonInfo current in deadButtons)
				{
					this.m_driver.DeleteButtonAt(current.Index);
				}
				if (mappedButtons.Count > 0)
				{
					foreach (Tuple<int, ButtonInfo> current2 in mappedButtons)
					{
						if (current2.Item2.Slots == 1f)
						{
							ButtonInfo buttonInfo = this.m_driver.GetButtonInfo(current2.Item1);
							// Warns when a button over two slots whose engraving has a line break
							// maps to a one-slot button, since the second line would be lost.
							if (buttonInfo.Slots > 2f && buttonInfo.Engraving.Contains("\n"))
							{
								MessageBox.Show(this, "Remapping button " + buttonInfo.Name + " to a smaller button will cause the second line of engraving to be lost.  Please update the engraving after reconfiguring.", "Engraving Being Lost", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
						}
					}
					this.m_driver.RemapButtons(mappedButtons);
				}
				foreach (ButtonInfo current3 in newButtons)
				{
					// New entries under one slot become the Down/Up part, and only if slot 5 is
					// free.
					if (current3.Slots >= 1f)
					{
						this.m_driver.CreateButtonAt(current3.Index, current3.Slots, current3.Name);
					}
					else if (this.m_driver.IsSlotAvailable(5))
					{
						this.m_driver.CreateUpDownBtn();
					}
				}
				this.m_driver.GetProperties();
				this.rebuildKeypad();
			}
			reconfigureForm.Dispose();
		}
		/// <summary>
		/// Writes the button name into the first engraving line, with a null name becoming an empty
		/// string.
		/// </summary>
		private void copyNameBtn_Click(object sender, EventArgs e)
		{
			this.m_engravingModel.EngravingLine1 = (this.btnNameFld.Text ?? string.Empty);
		}
		private void cb_upDownAutobind_CheckedChanged(object sender, EventArgs e)
		{
			this.m_driver.UpDownAutobind = this.cb_upDownAutobind.Checked;
		}
		/// <summary>
		/// Deletes every index from 0 through MaxSlots inclusive; with MaxSlots 6 that is seven
		/// calls. The selection is then cleared and the keypad rebuilt.
		/// </summary>
		private void deleteAllButtonToolStripMenuItem_Click(object sender, EventArgs e)
		{
			for (int i = this.m_driver.MaxSlots, j = 0; j <= i; j++)
			{
				this.m_driver.DeleteButtonAt(j);
			}
			this.m_driver.selectedButton = -1;
			this.clearButtonSettings();
			this.rebuildKeypad();
		}
		/// <summary>
		/// The driver keeps a delegate to this control, so the event is removed before disposal to
		/// stop later calls into a disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			this.m_driver.PropertyButtonEvent -= new PropertyButtonsChangedEvent(this.ButtonChangedEvent);
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the layout and wires events. The name, engraving, behavior and LED panels are
		/// docked Top in that order, so hiding or resizing one moves those below it. The settings
		/// group starts disabled until a button is picked, the fixed-color combos start hidden, and
		/// all four mode radio buttons share trackMode_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.deleteButtonToolStripMenuItem = new ToolStripMenuItem();
			this.oneHighBtn = new Button();
			this.upDownBtn = new Button();
			this.threeHighBtn = new Button();
			this.twoHighBtn = new Button();
			this.buttonSettingsGrp = new GroupBox();
			this.ledPanel = new Panel();
			this.offColorBtn = new PictureBox();
			this.customOffColorCB = new ComboBox();
			this.onColorBtn = new PictureBox();
			this.onColorLbl = new Label();
			this.ledBehaviorCB = new ComboBox();
			this.offColorLbl = new Label();
			this.label14 = new Label();
			this.customOnColorCB = new ComboBox();
			this.behaviorPnl = new Panel();
			this.controlLoadRB2 = new RadioButton();
			this.cb_upDownAutobind = new CheckBox();
			this.label1 = new Label();
			this.controlLoadRB = new RadioButton();
			this.trackRB = new RadioButton();
			this.regularRB = new RadioButton();
			this.btnBehaviorCB = new ComboBox();
			this.engravingPnl = new Panel();
			this.copyNameBtn = new Button();
			this.engravingText = new EngravingText();
			this.namePnl = new Panel();
			this.btnNameFld = new TextBox();
			this.label6 = new Label();
			this.assemblePanel = new Panel();
			this.assembleKeypadLbl = new Label();
			this.keypadPartsLbl = new Label();
			this.gridBtnPanel = new FlowLayoutPanel();
			this.instructionsLbl = new Label();
			this.toolTip1 = new ToolTip(this.components);
			this.reconfigBtn = new Button();
			this.rockerBtn = new Button();
			this.engravingSettings = new EngravingSettings();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.deleteAllButtonToolStripMenuItem = new ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.buttonSettingsGrp.SuspendLayout();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.offColorBtn).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.onColorBtn).BeginInit();
			this.behaviorPnl.SuspendLayout();
			this.engravingPnl.SuspendLayout();
			this.namePnl.SuspendLayout();
			base.SuspendLayout();
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.deleteButtonToolStripMenuItem,
				this.toolStripSeparator1,
				this.deleteAllButtonToolStripMenuItem
			});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new Size(181, 76);
			this.deleteButtonToolStripMenuItem.Name = "deleteButtonToolStripMenuItem";
			this.deleteButtonToolStripMenuItem.Size = new Size(180, 22);
			this.deleteButtonToolStripMenuItem.Text = "Delete Button";
			this.deleteButtonToolStripMenuItem.Click += new EventHandler(this.deleteButtonToolStripMenuItem_Click);
			this.oneHighBtn.Location = new Point(410, 19);
			this.oneHighBtn.Name = "oneHighBtn";
			this.oneHighBtn.Size = new Size(78, 23);
			this.oneHighBtn.TabIndex = 5;
			this.oneHighBtn.Text = "1 Slot High";
			this.oneHighBtn.UseVisualStyleBackColor = true;
			this.oneHighBtn.MouseDown += new MouseEventHandler(this.assemble_MouseDown);
			this.upDownBtn.Location = new Point(410, 151);
			this.upDownBtn.Name = "upDownBtn";
			this.upDownBtn.Size = new Size(78, 23);
			this.upDownBtn.TabIndex = 8;
			this.upDownBtn.Text = "Down / Up";
			this.upDownBtn.UseVisualStyleBackColor = true;
			this.upDownBtn.MouseDown += new MouseEventHandler(this.assemble_MouseDown);
			this.threeHighBtn.Location = new Point(410, 84);
			this.threeHighBtn.Name = "threeHighBtn";
			this.threeHighBtn.Size = new Size(78, 69);
			this.threeHighBtn.TabIndex = 7;
			this.threeHighBtn.Text = "3 Slots High";
			this.threeHighBtn.UseVisualStyleBackColor = true;
			this.threeHighBtn.MouseDown += new MouseEventHandler(this.assemble_MouseDown);
			this.twoHighBtn.Location = new Point(410, 40);
			this.twoHighBtn.Name = "twoHighBtn";
			this.twoHighBtn.Size = new Size(78, 46);
			this.twoHighBtn.TabIndex = 6;
			this.twoHighBtn.Text = "2 Slots High";
			this.twoHighBtn.UseVisualStyleBackColor = true;
			this.twoHighBtn.MouseDown += new MouseEventHandler(this.assemble_MouseDown);
			this.buttonSettingsGrp.Controls.Add(this.ledPanel);
			this.buttonSettingsGrp.Controls.Add(this.behaviorPnl);
			this.buttonSettingsGrp.Controls.Add(this.engravingPnl);
			this.buttonSettingsGrp.Controls.Add(this.namePnl);
			this.buttonSettingsGrp.Enabled = false;
			this.buttonSettingsGrp.Location = new Point(3, 3);
			this.buttonSettingsGrp.MinimumSize = new Size(287, 0);
			this.buttonSettingsGrp.Name = "buttonSettingsGrp";
			this.buttonSettingsGrp.Size = new Size(287, 378);
			this.buttonSettingsGrp.TabIndex = 0;
			this.buttonSettingsGrp.TabStop = false;
			this.buttonSettingsGrp.Text = "Button Settings";
			this.ledPanel.Controls.Add(this.offColorBtn);
			this.ledPanel.Controls.Add(this.customOffColorCB);
			this.ledPanel.Controls.Add(this.onColorBtn);
			this.ledPanel.Controls.Add(this.onColorLbl);
			this.ledPanel.Controls.Add(this.ledBehaviorCB);
			this.ledPanel.Controls.Add(this.offColorLbl);
			this.ledPanel.Controls.Add(this.label14);
			this.ledPanel.Controls.Add(this.customOnColorCB);
			this.ledPanel.Dock = DockStyle.Top;
			this.ledPanel.Location = new Point(3, 280);
			this.ledPanel.Name = "ledPanel";
			this.ledPanel.Size = new Size(281, 90);
			this.ledPanel.TabIndex = 3;
			this.offColorBtn.BackColor = Color.Black;
			this.offColorBtn.BorderStyle = BorderStyle.Fixed3D;
			this.offColorBtn.ErrorImage = null;
			this.offColorBtn.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.offColorBtn.Location = new Point(112, 60);
			this.offColorBtn.Name = "offColorBtn";
			this.offColorBtn.Size = new Size(66, 16);
			this.offColorBtn.TabIndex = 38;
			this.offColorBtn.TabStop = false;
			this.offColorBtn.Click += new EventHandler(this.offColor_Click);
			this.customOffColorCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.customOffColorCB.FormattingEnabled = true;
			this.customOffColorCB.Location = new Point(112, 57);
			this.customOffColorCB.Name = "customOffColorCB";
			this.customOffColorCB.Size = new Size(155, 21);
			this.customOffColorCB.TabIndex = 40;
			this.customOffColorCB.Visible = false;
			this.customOffColorCB.SelectedIndexChanged += new EventHandler(this.customOffColor_SelectedIndexChanged);
			this.onColorBtn.BackColor = Color.White;
			this.onColorBtn.BorderStyle = BorderStyle.Fixed3D;
			this.onColorBtn.ErrorImage = null;
			this.onColorBtn.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.onColorBtn.Location = new Point(112, 32);
			this.onColorBtn.Name = "onColorBtn";
			this.onColorBtn.Size = new Size(66, 16);
			this.onColorBtn.TabIndex = 36;
			this.onColorBtn.TabStop = false;
			this.onColorBtn.Click += new EventHandler(this.onColor_Click);
			this.onColorLbl.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.onColorLbl.Location = new Point(17, 35);
			this.onColorLbl.Name = "onColorLbl";
			this.onColorLbl.Size = new Size(87, 15);
			this.onColorLbl.TabIndex = 2;
			this.onColorLbl.Text = "On Color";
			this.onColorLbl.TextAlign = ContentAlignment.MiddleRight;
			this.ledBehaviorCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ledBehaviorCB.FormattingEnabled = true;
			this.ledBehaviorCB.Location = new Point(112, 3);
			this.ledBehaviorCB.Name = "ledBehaviorCB";
			this.ledBehaviorCB.Size = new Size(155, 21);
			this.ledBehaviorCB.TabIndex = 1;
			this.ledBehaviorCB.SelectedIndexChanged += new EventHandler(this.ledBehaviorCB_SelectedIndexChanged);
			this.offColorLbl.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.offColorLbl.Location = new Point(20, 60);
			this.offColorLbl.Name = "offColorLbl";
			this.offColorLbl.Size = new Size(84, 16);
			this.offColorLbl.TabIndex = 3;
			this.offColorLbl.Text = "Off Color";
			this.offColorLbl.TextAlign = ContentAlignment.MiddleRight;
			this.label14.Location = new Point(19, 8);
			this.label14.Name = "label14";
			this.label14.Size = new Size(85, 13);
			this.label14.TabIndex = 0;
			this.label14.Text = "LED Behavior";
			this.label14.TextAlign = ContentAlignment.MiddleRight;
			this.customOnColorCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.customOnColorCB.FormattingEnabled = true;
			this.customOnColorCB.Location = new Point(112, 30);
			this.customOnColorCB.Name = "customOnColorCB";
			this.customOnColorCB.Size = new Size(155, 21);
			this.customOnColorCB.TabIndex = 39;
			this.customOnColorCB.Visible = false;
			this.customOnColorCB.SelectedIndexChanged += new EventHandler(this.customOnColor_SelectedIndexChanged);
			this.behaviorPnl.Controls.Add(this.controlLoadRB2);
			this.behaviorPnl.Controls.Add(this.cb_upDownAutobind);
			this.behaviorPnl.Controls.Add(this.label1);
			this.behaviorPnl.Controls.Add(this.controlLoadRB);
			this.behaviorPnl.Controls.Add(this.trackRB);
			this.behaviorPnl.Controls.Add(this.regularRB);
			this.behaviorPnl.Controls.Add(this.btnBehaviorCB);
			this.behaviorPnl.Dock = DockStyle.Top;
			this.behaviorPnl.Location = new Point(3, 139);
			this.behaviorPnl.Name = "behaviorPnl";
			this.behaviorPnl.Size = new Size(281, 141);
			this.behaviorPnl.TabIndex = 2;
			this.controlLoadRB2.AutoSize = true;
			this.controlLoadRB2.Location = new Point(112, 111);
			this.controlLoadRB2.Name = "controlLoadRB2";
			this.controlLoadRB2.Size = new Size(108, 17);
			this.controlLoadRB2.TabIndex = 8;
			this.controlLoadRB2.TabStop = true;
			this.controlLoadRB2.Text = "Control Load 2";
			this.controlLoadRB2.UseVisualStyleBackColor = true;
			this.controlLoadRB2.Visible = false;
			this.controlLoadRB2.Click += new EventHandler(this.trackMode_Click);
			this.cb_upDownAutobind.AutoSize = true;
			this.cb_upDownAutobind.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cb_upDownAutobind.Location = new Point(121, 56);
			this.cb_upDownAutobind.Name = "cb_upDownAutobind";
			this.cb_upDownAutobind.Size = new Size(161, 17);
			this.cb_upDownAutobind.TabIndex = 7;
			this.cb_upDownAutobind.Text = "Auto-Connect Down/Up";
			this.toolTip1.SetToolTip(this.cb_upDownAutobind, componentResourceManager.GetString("cb_upDownAutobind.ToolTip"));
			this.cb_upDownAutobind.UseVisualStyleBackColor = true;
			this.cb_upDownAutobind.CheckedChanged += new EventHandler(this.cb_upDownAutobind_CheckedChanged);
			this.label1.Location = new Point(7, 8);
			this.label1.Name = "label1";
			this.label1.Size = new Size(99, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Button Behavior";
			this.label1.TextAlign = ContentAlignment.MiddleRight;
			this.controlLoadRB.AutoSize = true;
			this.controlLoadRB.Location = new Point(112, 85);
			this.controlLoadRB.Name = "controlLoadRB";
			this.controlLoadRB.Size = new Size(97, 17);
			this.controlLoadRB.TabIndex = 4;
			this.controlLoadRB.TabStop = true;
			this.controlLoadRB.Text = "Control Load";
			this.controlLoadRB.UseVisualStyleBackColor = true;
			this.controlLoadRB.Visible = false;
			this.controlLoadRB.Click += new EventHandler(this.trackMode_Click);
			this.trackRB.AutoSize = true;
			this.trackRB.Location = new Point(112, 33);
			this.trackRB.Name = "trackRB";
			this.trackRB.Size = new Size(127, 17);
			this.trackRB.TabIndex = 2;
			this.trackRB.TabStop = true;
			this.trackRB.Text = "Track Last Button";
			this.trackRB.UseVisualStyleBackColor = true;
			this.trackRB.Visible = false;
			this.trackRB.Click += new EventHandler(this.trackMode_Click);
			this.regularRB.AutoSize = true;
			this.regularRB.Location = new Point(112, 6);
			this.regularRB.Name = "regularRB";
			this.regularRB.Size = new Size(110, 17);
			this.regularRB.TabIndex = 1;
			this.regularRB.TabStop = true;
			this.regularRB.Text = "Regular Button";
			this.regularRB.UseVisualStyleBackColor = true;
			this.regularRB.Visible = false;
			this.regularRB.Click += new EventHandler(this.trackMode_Click);
			this.btnBehaviorCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.btnBehaviorCB.FormattingEnabled = true;
			this.btnBehaviorCB.Location = new Point(112, 5);
			this.btnBehaviorCB.Name = "btnBehaviorCB";
			this.btnBehaviorCB.Size = new Size(155, 21);
			this.btnBehaviorCB.TabIndex = 3;
			this.btnBehaviorCB.SelectedIndexChanged += new EventHandler(this.btnBehaviorCB_SelectedIndexChanged);
			this.engravingPnl.Controls.Add(this.copyNameBtn);
			this.engravingPnl.Controls.Add(this.engravingText);
			this.engravingPnl.Dock = DockStyle.Top;
			this.engravingPnl.Location = new Point(3, 43);
			this.engravingPnl.Name = "engravingPnl";
			this.engravingPnl.Size = new Size(281, 96);
			this.engravingPnl.TabIndex = 1;
			this.copyNameBtn.Location = new Point(112, 2);
			this.copyNameBtn.Name = "copyNameBtn";
			this.copyNameBtn.Size = new Size(155, 23);
			this.copyNameBtn.TabIndex = 59;
			this.copyNameBtn.TabStop = false;
			this.copyNameBtn.Text = "Copy Name to Engraving";
			this.copyNameBtn.UseVisualStyleBackColor = true;
			this.copyNameBtn.Click += new EventHandler(this.copyNameBtn_Click);
			this.engravingText.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.engravingText.Location = new Point(44, 25);
			this.engravingText.MaximumSize = new Size(235, 69);
			this.engravingText.MinimumSize = new Size(235, 69);
			this.engravingText.Name = "engravingText";
			this.engravingText.Size = new Size(235, 69);
			this.engravingText.TabIndex = 60;
			this.namePnl.Controls.Add(this.btnNameFld);
			this.namePnl.Controls.Add(this.label6);
			this.namePnl.Dock = DockStyle.Top;
			this.namePnl.Location = new Point(3, 16);
			this.namePnl.Name = "namePnl";
			this.namePnl.Size = new Size(281, 27);
			this.namePnl.TabIndex = 0;
			this.btnNameFld.Location = new Point(112, 3);
			this.btnNameFld.Name = "btnNameFld";
			this.btnNameFld.Size = new Size(155, 20);
			this.btnNameFld.TabIndex = 1;
			this.btnNameFld.TextChanged += new EventHandler(this.btnNameFld_TextChanged);
			this.btnNameFld.Enter += new EventHandler(this.btnNameFld_Enter);
			this.btnNameFld.Leave += new EventHandler(this.btnNameFld_Leave);
			this.label6.Location = new Point(65, 6);
			this.label6.Name = "label6";
			this.label6.Size = new Size(39, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Name";
			this.label6.TextAlign = ContentAlignment.MiddleRight;
			this.assemblePanel.AllowDrop = true;
			this.assemblePanel.BorderStyle = BorderStyle.FixedSingle;
			this.assemblePanel.Location = new Point(306, 19);
			this.assemblePanel.Name = "assemblePanel";
			this.assemblePanel.Size = new Size(90, 140);
			this.assemblePanel.TabIndex = 3;
			this.assemblePanel.DragDrop += new DragEventHandler(this.assemblePanel_DragDrop);
			this.assemblePanel.DragOver += new DragEventHandler(this.assemblePanel_DragOver);
			this.assemblePanel.Paint += new PaintEventHandler(this.assemblePanel_Paint);
			this.assembleKeypadLbl.AutoSize = true;
			this.assembleKeypadLbl.Location = new Point(295, 5);
			this.assembleKeypadLbl.Name = "assembleKeypadLbl";
			this.assembleKeypadLbl.Size = new Size(113, 13);
			this.assembleKeypadLbl.TabIndex = 1;
			this.assembleKeypadLbl.Text = "Assembled Keypad";
			this.keypadPartsLbl.AutoSize = true;
			this.keypadPartsLbl.Location = new Point(445, 6);
			this.keypadPartsLbl.Name = "keypadPartsLbl";
			this.keypadPartsLbl.Size = new Size(87, 13);
			this.keypadPartsLbl.TabIndex = 4;
			this.keypadPartsLbl.Text = "Keypad Parts*";
			this.gridBtnPanel.BorderStyle = BorderStyle.FixedSingle;
			this.gridBtnPanel.Location = new Point(306, 19);
			this.gridBtnPanel.Name = "gridBtnPanel";
			this.gridBtnPanel.Size = new Size(90, 67);
			this.gridBtnPanel.TabIndex = 2;
			this.instructionsLbl.Location = new Point(304, 198);
			this.instructionsLbl.Name = "instructionsLbl";
			this.instructionsLbl.Size = new Size(268, 53);
			this.instructionsLbl.TabIndex = 11;
			this.instructionsLbl.Text = "*Drag the desired buttons to the \"Assembled Keypad\" area to configure your keypad.  Double-click to insert in first available spot.  Right-click to delete a button.";
			this.instructionsLbl.TextAlign = ContentAlignment.MiddleCenter;
			this.reconfigBtn.Location = new Point(305, 165);
			this.reconfigBtn.Name = "reconfigBtn";
			this.reconfigBtn.Size = new Size(91, 23);
			this.reconfigBtn.TabIndex = 58;
			this.reconfigBtn.Text = "Reconfigure";
			this.reconfigBtn.UseVisualStyleBackColor = true;
			this.reconfigBtn.Click += new EventHandler(this.reconfigBtn_Click);
			this.rockerBtn.Location = new Point(494, 20);
			this.rockerBtn.Name = "rockerBtn";
			this.rockerBtn.Size = new Size(78, 154);
			this.rockerBtn.TabIndex = 9;
			this.rockerBtn.Text = "Rocker";
			this.rockerBtn.UseVisualStyleBackColor = true;
			this.rockerBtn.MouseDown += new MouseEventHandler(this.assemble_MouseDown);
			this.engravingSettings.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.engravingSettings.Location = new Point(306, 262);
			this.engravingSettings.MaximumSize = new Size(290, 104);
			this.engravingSettings.MinimumSize = new Size(290, 104);
			this.engravingSettings.Name = "engravingSettings";
			this.engravingSettings.Size = new Size(290, 104);
			this.engravingSettings.TabIndex = 68;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(177, 6);
			this.deleteAllButtonToolStripMenuItem.Name = "deleteAllButtonToolStripMenuItem";
			this.deleteAllButtonToolStripMenuItem.Size = new Size(180, 22);
			this.deleteAllButtonToolStripMenuItem.Text = "Delete All Buttons";
			this.deleteAllButtonToolStripMenuItem.Click += new EventHandler(this.deleteAllButtonToolStripMenuItem_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.engravingSettings);
			base.Controls.Add(this.reconfigBtn);
			base.Controls.Add(this.gridBtnPanel);
			base.Controls.Add(this.instructionsLbl);
			base.Controls.Add(this.oneHighBtn);
			base.Controls.Add(this.rockerBtn);
			base.Controls.Add(this.keypadPartsLbl);
			base.Controls.Add(this.upDownBtn);
			base.Controls.Add(this.threeHighBtn);
			base.Controls.Add(this.twoHighBtn);
			base.Controls.Add(this.assemblePanel);
			base.Controls.Add(this.buttonSettingsGrp);
			base.Controls.Add(this.assembleKeypadLbl);
			base.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			base.Name = "PropertiesControl";
			base.Size = new Size(581, 391);
			base.Load += new EventHandler(this.PropertiesControl_Load);
			this.contextMenuStrip1.ResumeLayout(false);
			this.buttonSettingsGrp.ResumeLayout(false);
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.offColorBtn).EndInit();
			((System.ComponentModel.ISupportInitialize)this.onColorBtn).EndInit();
			this.behaviorPnl.ResumeLayout(false);
			this.behaviorPnl.PerformLayout();
			this.engravingPnl.ResumeLayout(false);
			this.namePnl.ResumeLayout(false);
			this.namePnl.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
