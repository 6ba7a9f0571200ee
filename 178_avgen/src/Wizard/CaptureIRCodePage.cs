/*
 * Lets the user capture the IR code for one driver command from an IR learning device, or view,
 * edit and emit it. OnBeforePageDisplayed loads the code, fills the device combo from the section
 * and subscribes to the section's controller events. OnCommandFromController then runs a learn
 * state machine: two matching presses accept a code, and a mismatch leads to two more presses that
 * accept it together with an alternate pattern. On success the page advances the wizard itself.
 * OnValidateArguments removes both subscriptions and writes m_irCode into the driver.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Designer.Controls;


namespace av_gen.Wizard
{
	/// <summary>
	/// Summary description for CaptureIRCodePage.
	/// </summary>
	public class CaptureIRCodePage : DriverWizardPage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label m_instructionsLabel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label m_repeatLabel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private EditButton m_editButton;
		/// <summary>
		/// The code shown, edited and finally saved by OnValidateArguments; it is replaced only
		/// when a capture is accepted.
		/// </summary>
		private CommandCode m_irCode;
		/// <summary>
		/// ID used to look the code up in Driver.CommandCodes and copied into every captured code.
		/// </summary>
		private int m_irCodeId;
		/// <summary>
		/// The first capture of a learn cycle, which later presses are compared against; the second
		/// capture's pattern is stored on it as AltPattern when the two differ.
		/// </summary>
		private CommandCode m_tempCode;
		private ImageButton emitButton;
		/// <summary>
		/// Only WAIT_1 to WAIT_4 are assigned in this class; in any other state, including the
		/// initial UNKNOWN, the switch ignores learned codes.
		/// </summary>
		private enum LearnState { UNKNOWN, WAIT_1, WAIT_2, WAIT_3, WAIT_4, DONE };
		private LearnState currState; 
		private RichTextBox m_codeTextBox;
		private Label label4;
		private ComboBox m_controllersCombo;


		/// <summary>
		/// Supplies the IR device list, the selected device shared with the emit button, the
		/// controller event and the wizard to advance.
		/// </summary>
		private CodesSection section;

		/// <summary>
		/// Leaves section and Driver null and the code ID 0, so the display, learn and emit paths
		/// cannot run on a page built this way.
		/// </summary>
		public CaptureIRCodePage() : this(null,null,0)
		{
		}
		
		public CaptureIRCodePage(CodesSection section,Driver driver, int codeId) 
			: base(driver)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// The code is loaded by SetIRCode each time the page is shown, not here.
			m_irCode = null;
			m_tempCode = null;			
			m_irCodeId = codeId;
			this.section = section;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CaptureIRCodePage));
			this.label1 = new System.Windows.Forms.Label();
			this.m_instructionsLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_repeatLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_editButton = new Quasario.Designer.Controls.EditButton();
			this.emitButton = new Quasario.Designer.Controls.ImageButton();
			this.m_codeTextBox = new System.Windows.Forms.RichTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.m_controllersCombo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Capture Instructions:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_instructionsLabel
			// 
			this.m_instructionsLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_instructionsLabel.Location = new System.Drawing.Point(24, 104);
			this.m_instructionsLabel.Name = "m_instructionsLabel";
			this.m_instructionsLabel.Size = new System.Drawing.Size(504, 56);
			this.m_instructionsLabel.TabIndex = 3;
			this.m_instructionsLabel.Text = "Step 2. Press and hold the \'Number 0\' button again for 1 second.";
			this.m_instructionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label2.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(8, 210);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(210, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "IR Code";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label3.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(224, 210);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 7;
			this.label3.Text = "Repeat Count:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_repeatLabel
			// 
			this.m_repeatLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.m_repeatLabel.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_repeatLabel.ForeColor = System.Drawing.Color.White;
			this.m_repeatLabel.Location = new System.Drawing.Point(320, 210);
			this.m_repeatLabel.Name = "m_repeatLabel";
			this.m_repeatLabel.Size = new System.Drawing.Size(32, 16);
			this.m_repeatLabel.TabIndex = 8;
			this.m_repeatLabel.Text = "5";
			this.m_repeatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(3, 200);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(525, 215);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// m_editButton
			// 
			this.m_editButton.BackColor = System.Drawing.Color.Transparent;
			this.m_editButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.DisabledImage")));
			this.m_editButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.HotImage")));
			this.m_editButton.Location = new System.Drawing.Point(456, 166);
			this.m_editButton.Name = "m_editButton";
			this.m_editButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.NormalImage")));
			this.m_editButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_editButton.PressedImage")));
			this.m_editButton.Size = new System.Drawing.Size(68, 33);
			this.m_editButton.TabIndex = 9;
			this.m_editButton.Text = "Edit";
			this.m_editButton.Click += new System.EventHandler(this.OnClickEdit);
			// 
			// emitButton
			// 
			this.emitButton.BackColor = System.Drawing.Color.Transparent;
			this.emitButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("emitButton.DisabledImage")));
			this.emitButton.HotImage = ((System.Drawing.Image)(resources.GetObject("emitButton.HotImage")));
			this.emitButton.Location = new System.Drawing.Point(384, 166);
			this.emitButton.Name = "emitButton";
			this.emitButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("emitButton.NormalImage")));
			this.emitButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("emitButton.PressedImage")));
			this.emitButton.Size = new System.Drawing.Size(68, 33);
			this.emitButton.TabIndex = 11;
			this.emitButton.Text = "Emit";
			this.emitButton.Click += new System.EventHandler(this.emitButton_Click);
			// 
			// m_codeTextBox
			// 
			this.m_codeTextBox.BackColor = System.Drawing.Color.White;
			this.m_codeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_codeTextBox.Location = new System.Drawing.Point(6, 240);
			this.m_codeTextBox.Name = "m_codeTextBox";
			this.m_codeTextBox.ReadOnly = true;
			this.m_codeTextBox.Size = new System.Drawing.Size(518, 172);
			this.m_codeTextBox.TabIndex = 12;
			this.m_codeTextBox.Text = "";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(3, 168);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(136, 23);
			this.label4.TabIndex = 13;
			this.label4.Text = "IR Device:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_controllersCombo
			// 
			this.m_controllersCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_controllersCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_controllersCombo.Location = new System.Drawing.Point(106, 168);
			this.m_controllersCombo.Name = "m_controllersCombo";
			this.m_controllersCombo.Size = new System.Drawing.Size(254, 27);
			this.m_controllersCombo.TabIndex = 14;
			this.m_controllersCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawControllerComboItem);
			// 
			// CaptureIRCodePage
			// 
			this.Controls.Add(this.m_controllersCombo);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.m_codeTextBox);
			this.Controls.Add(this.emitButton);
			this.Controls.Add(this.m_editButton);
			this.Controls.Add(this.m_repeatLabel);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.m_instructionsLabel);
			this.Controls.Add(this.label1);
			this.Heading = "What is the IR code for ...?";
			this.Name = "CaptureIRCodePage";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.m_instructionsLabel, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.m_repeatLabel, 0);
			this.Controls.SetChildIndex(this.m_editButton, 0);
			this.Controls.SetChildIndex(this.emitButton, 0);
			this.Controls.SetChildIndex(this.m_codeTextBox, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.m_controllersCombo, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Requires m_irCode and its AltPattern to be non-null; the alternate pattern is appended
		/// under a separator only when it is not empty.
		/// </summary>
		private void SetIRCodeText()
		{
			Heading = String.Format("What is the IR code for {0}?",m_irCode.Name);
			m_codeTextBox.Text = m_irCode.Pattern;
			if (m_irCode.AltPattern.Length > 0)
				m_codeTextBox.Text += "\r\n--- Alternate Pattern ---\r\n" + m_irCode.AltPattern;
			m_repeatLabel.Text = m_irCode.DefaultRepeat.ToString();
		}

		/// <summary>
		/// Clearing m_tempCode drops any half-finished capture from an earlier visit, so learning
		/// restarts from the stored code.
		/// </summary>
		private void SetIRCode()
		{
			m_tempCode = null;
			m_irCode = null;

			if (Driver.CommandCodes.Contains(m_irCodeId))
			{
				m_irCode = Driver.CommandCodes[m_irCodeId];
			}
			else
			{
				// A command the driver has no code for yet starts as a blank code with this ID and
				// an empty name.
				m_irCode = new CommandCode(m_irCodeId,"");				
			}
			SetIRCodeText();
		}

		public override void OnBeforePageDisplayed()
		{
			SetIRCode();
			
			// Subscribed on every display and removed in OnValidateArguments; without that pairing
			// one learned code would be handled once per earlier visit.
			section.CommandFromController += new CommandFromControllerEventHandler(OnCommandFromController);
			m_controllersCombo.DataSource = section.IrDevices;

			// Picks the first device when none is selected yet, so learning can start without a
			// user choice.
			if (section.IrDevice == null && section.IrDevices.Count > 0)
				section.IrDevice = section.IrDevices[0] as DriverBase;

			// With no device, currState keeps its previous value, so learned codes are still
			// ignored while it is UNKNOWN.
			if (section.IrDevice != null)
			{
				m_controllersCombo.SelectedItem = section.IrDevice;
				currState = LearnState.WAIT_1;
				m_instructionsLabel.Text = "Step 1: Press and hold the '" + m_irCode.Name + "' button for 2 seconds";
			}
			else
				m_instructionsLabel.Text = "IR learning is disabled. A controller must be in the project to enable IR learning.";


			// Hooked after DataSource and SelectedItem are set, so that the combo's own setup does
			// not trigger a state reset.
			m_controllersCombo.SelectedIndexChanged += new EventHandler(OnControllerComboSelectionChanged);
			base.OnBeforePageDisplayed();
		}

		public override bool OnValidateArguments(bool exiting)
		{
			m_controllersCombo.SelectedIndexChanged -= new EventHandler(OnControllerComboSelectionChanged);
			section.CommandFromController -= new CommandFromControllerEventHandler(OnCommandFromController);
			// The page never blocks leaving; it always returns true after storing m_irCode,
			// whether it was captured, edited or left unchanged.
			Driver.AddCommandCode(m_irCode,true);
			return true;
		}

		private void OnClickEdit(object sender, System.EventArgs e)
		{
			EditIRCodeForm editForm = new EditIRCodeForm(m_irCode);
			editForm.ShowDialog(this);
			// Refreshes the display after the dialog closes, whatever the dialog result.
			SetIRCodeText();
		}

		private void OnCommandFromController(DriverCommand command)
		{
			// The event can arrive on another thread, so the call is re-posted to the UI thread
			// and this invocation returns.
			if(InvokeRequired)
			{
				BeginInvoke(new CommandFromControllerEventHandler(OnCommandFromController),new object[]{command});
				return;
			}
			if (command.Name == "IRCODE_LEARNED")
			{
				// Get the code that was learned and create a new code
				CommandCode newCode = new CommandCode(m_irCode.ID,m_irCode.Name);
				newCode.Pattern = command.GetParameter("IRCODE").Value;
				try
				{
					// REPEAT is capped at 5, and a value that fails to parse also gives 5: "8"
					// becomes 5, "3" stays 3, "x" becomes 5.
					newCode.DefaultRepeat = Int32.Parse(command.GetParameter("REPEAT").Value);
					if (newCode.DefaultRepeat > 5)
						newCode.DefaultRepeat = 5;
				}
				catch
				{
					newCode.DefaultRepeat = 5;
				}
				// A capture without a pattern is dropped without changing the state.
				if (newCode.Pattern == null)
					return;
				switch (currState)
				{
					case LearnState.WAIT_1:
						// The first press only stores the capture and waits for a confirming
						// second press.
						m_tempCode = newCode;
						currState = LearnState.WAIT_2;
						m_instructionsLabel.Text = "Step 2: Press and hold the the '" + m_irCode.Name + "' button again for 2 seconds for validation";
						break;
					case LearnState.WAIT_2:
						// Two matching presses accept the code at once, with any alternate pattern
						// cleared.
						if (m_tempCode.IsEqual(newCode))
						{
							m_tempCode.AltPattern = "";
							m_irCode = m_tempCode;
							SetIRCodeText();
							m_instructionsLabel.Text = "Code Captured Successfully";
							section.Wizard.GoNext();
						}
						else
						{
							// Codes don't match - keep the second capture as the alternate pattern
							m_tempCode.AltPattern = newCode.Pattern;
							m_instructionsLabel.Text = "Alternate code detected. Repeat code capture steps for validation.\n";
							m_instructionsLabel.Text += "Step 3: Press and hold the the '" + m_irCode.Name + "' button for 2 seconds for validation";

							currState = LearnState.WAIT_3;
						}
						break;
					case LearnState.WAIT_3:
						// The third press must match the first capture again; otherwise the whole
						// cycle restarts at step 1.
						if (m_tempCode.IsEqual(newCode))
						{
							// command codes match
							m_instructionsLabel.Text = "Step 4: Press and hold the the '" + m_irCode.Name + "' button again for 2 seconds for validation";
							currState = LearnState.WAIT_4;
						}
						else
						{
							// try again
							m_instructionsLabel.Text = "Error capturing code. Repeat steps to capture the code.\n";
							m_instructionsLabel.Text += "Step 1: Press and hold the the '" + m_irCode.Name + "' button for 2 seconds";
							currState = LearnState.WAIT_1;
						}
						break;
					case LearnState.WAIT_4:
						// The fourth press is first checked against the stored alternate, keeping
						// both patterns when it matches; a match with the first capture instead
						// clears the alternate.
						if(m_tempCode.IsAltCodeEqual(newCode))
						{
							m_irCode = m_tempCode;
							SetIRCodeText();
							m_instructionsLabel.Text = "Code Captured Successfully";
							section.Wizard.GoNext();
						}
						else if (m_tempCode.IsEqual(newCode))
						{
							m_tempCode.AltPattern = "";
							m_irCode = m_tempCode;
							SetIRCodeText();
							m_instructionsLabel.Text = "Code Captured Successfully";
							section.Wizard.GoNext();
						}
						else
						{
							// error - codes do not match
							m_instructionsLabel.Text = "Error capturing code. Repeat steps to capture the code.\n";
							m_instructionsLabel.Text += "Step 1: Press and hold the the '" + m_irCode.Name + "' button for 2 seconds";
							currState = LearnState.WAIT_1;
						}
						break;										
				}
			}
			else if (command.Name == "IRCODE_FREQCHANGED")
			{
					// A frequency change restarts at step 1 from any state; the next WAIT_1
					// capture overwrites m_tempCode.
					m_instructionsLabel.Text = "An alternate frequency has been captured. Repeat steps to capture the code.\n";
					m_instructionsLabel.Text += "Step 1: Press and hold the the '" + m_irCode.Name + "' button for 2 seconds";
					currState = LearnState.WAIT_1;
			}
		}

		private void emitButton_Click(object sender, System.EventArgs e)
		{
			// Emitting does nothing unless a device is selected.
			if (section.IrDevice != null)
			{
				StringWriter strWriter = new StringWriter();
				XmlTextWriter xmlWriter = new XmlTextWriter(strWriter);
				DriverCommand cmd = new DriverCommand("EMIT_CODE");
				// The current code is written as IR XML into the string writer and sent as the
				// CODE parameter of an EMIT_CODE command.
				m_irCode.ToXml(xmlWriter,ControlMethod.IR);
				cmd.AddStaticParameter("CODE","XML",strWriter.ToString());
				section.IrDevice.DataToDriver(cmd.ToCommandXml());
			}
		}

		private void m_codeTextBox_DoubleClick(object sender, System.EventArgs e)
		{
			OnClickEdit(this,new EventArgs());
		}

		/// <summary>
		/// The combo is owner-drawn, so this draws every item; background and focus are drawn even
		/// for index -1, and text only for a valid index.
		/// </summary>
		private void OnDrawControllerComboItem(object sender, DrawItemEventArgs e)
		{
			ComboBox cb = sender as ComboBox;
			if ( cb == null)
				return;

			e.DrawBackground();
			e.DrawFocusRectangle();

			if (e.Index > -1 && e.Index < cb.Items.Count)
			{
				DriverBase driver = cb.Items[e.Index] as DriverBase;
				if ( driver != null )
				{	
					// Shows the system item's display name for the device when one is found, and
					// otherwise falls back to the driver's own name.
					SystemItem item = C4System.Instance.ItemManager.ItemFromID(driver.DeviceID);
					if ( item != null )
					{
						// If we found the controller, use the "roomName description" string for the display names.
						e.Graphics.DrawString(item.DisplayItem.Name ,cb.Font,SystemBrushes.WindowText,e.Bounds.Left,e.Bounds.Top);
					}
					else
					{
						// If we didn't find the controller. This shouldn't happen but 
						// in the case that it does, just use the driverbase's name.
						e.Graphics.DrawString(driver.Name ,cb.Font,SystemBrushes.WindowText,e.Bounds.Left,e.Bounds.Top);
					}
				}
			}
		}

		private void OnControllerComboSelectionChanged(object sender, EventArgs e)
		{
			// A new selection becomes the section's device for both learning and emitting, and any
			// capture in progress is dropped by returning to step 1.
			section.IrDevice = m_controllersCombo.SelectedItem as DriverBase;
			currState = LearnState.WAIT_1;
			m_instructionsLabel.Text = "Step 1: Press and hold the the '" + m_irCode.Name + "' button for 2 seconds";
}
	}
}
