/*
 * Edits the icon, description, reset delay and request text of the agent's selected guest service.
 * The constructor fills the icon list, subscribes to the agent's selection change and loads the
 * current selection. Each selection change either fills the editors from a GuestService or hides
 * them. Edits return through PersistChanges, which copies differing values onto the service. The
 * icon, checkbox, key-up, Leave and Validating handlers all call it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace evberia
{
	public class ViewControl : UserControl
	{
		private readonly Agent m_agent;

		private bool DontSendChanges;

		private IContainer components;

		private Quasario.Designer.Controls.GradientPanel m_header;

		private Quasario.Designer.Controls.GradientPanel m_subHeader;

		private GroupBox groupBox1;

		private ComboBox m_iconCombo;

		private PictureBox m_iconImage;

		private TextBox m_descriptionBox;

		private Label label_GuestServiceName;

		private Label m_descriptionLabel;

		private CheckBox m_delayEnabled;

		private Label m_minutesLabel;

		private NumericUpDown m_delayMinutes;

		private Label m_operaidLabel;

		private TextBox m_operaIdTextbox;

		public ViewControl(Agent agent)
		{
			InitializeComponent();
			m_agent = agent;
			// LoadService and PersistChanges treat an item's index as its ServiceIcon value, so
			// this order must match those values.
			m_iconCombo.Items.Add(ServiceIconHelper.GetIconText(ServiceIcon.HouseKeeping));
			m_iconCombo.Items.Add(ServiceIconHelper.GetIconText(ServiceIcon.Bellman));
			m_iconCombo.Items.Add(ServiceIconHelper.GetIconText(ServiceIcon.Linens));
			m_iconCombo.Items.Add(ServiceIconHelper.GetIconText(ServiceIcon.Valet));
			m_iconCombo.Items.Add(ServiceIconHelper.GetIconText(ServiceIcon.Turndown));
			m_iconCombo.Items.Add(ServiceIconHelper.GetIconText(ServiceIcon.Rollaway));
			m_iconCombo.Items.Add(ServiceIconHelper.GetIconText(ServiceIcon.Privacy));
			m_iconCombo.Items.Add(ServiceIconHelper.GetIconText(ServiceIcon.ServiceRoom));
			m_agent.SelectedServiceChanged += OnSelectedServiceChanged;
			// Called directly so a service already selected before construction is shown at once.
			OnSelectedServiceChanged(m_agent.SelectedService);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			// Unsubscribing stops the agent from calling into this control after it is disposed.
			m_agent.SelectedServiceChanged -= OnSelectedServiceChanged;
		}

		private void ShowControls(bool visible)
		{
			// Only direct children are toggled; controls inside the group box follow its
			// visibility, and both headers stay shown.
			foreach (Control control in base.Controls)
			{
				if (control != m_header && control != m_subHeader)
				{
					control.Visible = visible;
				}
			}
			if (!visible)
			{
				m_subHeader.Text = "Service Settings";
			}
		}

		private void LoadService(GuestServiceBase service)
		{
			GuestService guestService = service as GuestService;
			// Filling the editors raises their change events; this flag makes PersistChanges
			// ignore them so loading never writes back.
			DontSendChanges = true;
			if (guestService != null)
			{
				// An icon value past the listed items leaves the combo's previous selection as it
				// was.
				if ((int)guestService.Icon < m_iconCombo.Items.Count)
				{
					m_iconCombo.SelectedIndex = (int)guestService.Icon;
				}
				m_descriptionBox.Text = guestService.Description;
				// A ResetDelay of -1 means no delay: the spinner falls back to its minimum of 1
				// and the box is cleared; e.g. 30 shows 30 with the box checked.
				if (guestService.ResetDelay != -1)
				{
					m_delayMinutes.Value = guestService.ResetDelay;
					m_delayEnabled.Checked = true;
				}
				else
				{
					m_delayMinutes.Value = 1m;
					m_delayEnabled.Checked = false;
				}
				m_delayMinutes.Enabled = m_delayEnabled.Checked;
				m_operaIdTextbox.Text = guestService.OperaRequest.ToString();
			}
			DontSendChanges = false;
		}

		private void OnSelectedServiceChanged(GuestServiceBase service)
		{
			Cursor.Current = Cursors.WaitCursor;
			bool visible = false;
			GuestService guestService = service as GuestService;
			if (guestService != null)
			{
				m_subHeader.Text = $"{guestService.Name} Settings";
				LoadService(guestService);
				visible = true;
			}
			ShowControls(visible);
			Cursor.Current = Cursors.Default;
		}

		private void PersistChanges()
		{
			if (DontSendChanges)
			{
				return;
			}
			bool changed = false;
			GuestService guestService = m_agent.SelectedService as GuestService;
			if (guestService == null)
			{
				return;
			}
			ServiceIcon icon = (ServiceIcon)m_iconCombo.SelectedIndex;
			if (guestService.Icon != icon)
			{
				guestService.Icon = icon;
				changed = true;
			}
			if (guestService.Description != m_descriptionBox.Text)
			{
				guestService.Description = m_descriptionBox.Text;
				changed = true;
			}
			// These three checks cover enabling (-1 becomes the spinner value), changing an
			// enabled value, and disabling (back to -1); e.g. stored 15, checked, spinner 20
			// stores 20 in the second check.
			if (guestService.ResetDelay == -1 && m_delayEnabled.Checked)
			{
				guestService.ResetDelay = (int)m_delayMinutes.Value;
				changed = true;
			}
			if (guestService.ResetDelay != -1 && m_delayEnabled.Checked && guestService.ResetDelay != (int)m_delayMinutes.Value)
			{
				guestService.ResetDelay = (int)m_delayMinutes.Value;
				changed = true;
			}
			if (guestService.ResetDelay != -1 && !m_delayEnabled.Checked)
			{
				guestService.ResetDelay = -1;
				changed = true;
			}
			if (guestService.OperaRequest != m_operaIdTextbox.Text)
			{
				guestService.OperaRequest = m_operaIdTextbox.Text;
				changed = true;
			}
			// At most one ModifyService call per pass, however many fields differed.
			if (changed)
			{
				m_agent.ModifyService(guestService);
			}
		}

		private void OnResetCheckChanged(object sender, EventArgs e)
		{
			m_delayMinutes.Enabled = m_delayEnabled.Checked;
			PersistChanges();
		}

		private static void ValidateNumericUpDown(NumericUpDown upDown)
		{
			if (upDown != null)
			{
				// Pulls Value back into Minimum..Maximum; a sender that is not a NumericUpDown
				// arrives as null and is skipped.
				if (upDown.Value > upDown.Maximum)
				{
					upDown.Value = upDown.Maximum;
				}
				else if (upDown.Value < upDown.Minimum)
				{
					upDown.Value = upDown.Minimum;
				}
			}
		}

		private void OnNumericUpDownKeyUp(object sender, KeyEventArgs e)
		{
			ValidateNumericUpDown(sender as NumericUpDown);
			PersistChanges();
		}

		private void OnValidating(object sender, CancelEventArgs e)
		{
			PersistChanges();
		}

		private void OnLeave(object sender, EventArgs e)
		{
			PersistChanges();
		}

		private void OnIconComboIndexChanged(object sender, EventArgs e)
		{
			// The preview image is set before persisting, so it follows the selection even during
			// loading, when PersistChanges returns early.
			ServiceIcon serviceIcon = (ServiceIcon)m_iconCombo.SelectedIndex;
			m_iconImage.Image = ServiceIconHelper.GetIcon(serviceIcon);
			PersistChanges();
		}

		/// <summary>
		/// Sets the spinner's 1–1440 range and wires the handlers that feed PersistChanges; the
		/// description box has no handler and is saved on Leave or Validating.
		/// </summary>
		private void InitializeComponent()
		{
			m_header = new Quasario.Designer.Controls.GradientPanel();
			m_subHeader = new Quasario.Designer.Controls.GradientPanel();
			label_GuestServiceName = new System.Windows.Forms.Label();
			groupBox1 = new System.Windows.Forms.GroupBox();
			m_iconImage = new System.Windows.Forms.PictureBox();
			m_iconCombo = new System.Windows.Forms.ComboBox();
			m_descriptionBox = new System.Windows.Forms.TextBox();
			m_descriptionLabel = new System.Windows.Forms.Label();
			m_delayEnabled = new System.Windows.Forms.CheckBox();
			m_minutesLabel = new System.Windows.Forms.Label();
			m_delayMinutes = new System.Windows.Forms.NumericUpDown();
			m_operaidLabel = new System.Windows.Forms.Label();
			m_operaIdTextbox = new System.Windows.Forms.TextBox();
			m_subHeader.SuspendLayout();
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)m_iconImage).BeginInit();
			((System.ComponentModel.ISupportInitialize)m_delayMinutes).BeginInit();
			SuspendLayout();
			m_header.Dock = System.Windows.Forms.DockStyle.Top;
			m_header.HasBottomBorder = true;
			m_header.HasTopBorder = false;
			m_header.Location = new System.Drawing.Point(0, 0);
			m_header.Margin = new System.Windows.Forms.Padding(2);
			m_header.Name = "m_header";
			m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
			m_header.Size = new System.Drawing.Size(444, 23);
			m_header.TabIndex = 0;
			m_header.Text = "Guest Service";
			m_subHeader.Controls.Add(label_GuestServiceName);
			m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
			m_subHeader.HasBottomBorder = true;
			m_subHeader.HasTopBorder = false;
			m_subHeader.Location = new System.Drawing.Point(0, 23);
			m_subHeader.Margin = new System.Windows.Forms.Padding(2);
			m_subHeader.Name = "m_subHeader";
			m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
			m_subHeader.Size = new System.Drawing.Size(444, 23);
			m_subHeader.TabIndex = 2;
			label_GuestServiceName.AutoSize = true;
			label_GuestServiceName.Location = new System.Drawing.Point(3, 3);
			label_GuestServiceName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			label_GuestServiceName.Name = "label_GuestServiceName";
			label_GuestServiceName.Size = new System.Drawing.Size(0, 13);
			label_GuestServiceName.TabIndex = 0;
			groupBox1.Controls.Add(m_iconImage);
			groupBox1.Controls.Add(m_iconCombo);
			groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			groupBox1.Location = new System.Drawing.Point(10, 51);
			groupBox1.Margin = new System.Windows.Forms.Padding(2);
			groupBox1.Name = "groupBox1";
			groupBox1.Padding = new System.Windows.Forms.Padding(2);
			groupBox1.Size = new System.Drawing.Size(396, 185);
			groupBox1.TabIndex = 2;
			groupBox1.TabStop = false;
			groupBox1.Text = "Image";
			m_iconImage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			m_iconImage.Location = new System.Drawing.Point(206, 27);
			m_iconImage.Margin = new System.Windows.Forms.Padding(2);
			m_iconImage.Name = "m_iconImage";
			m_iconImage.Size = new System.Drawing.Size(148, 139);
			m_iconImage.TabIndex = 2;
			m_iconImage.TabStop = false;
			m_iconCombo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			m_iconCombo.DropDownHeight = 200;
			m_iconCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_iconCombo.FormattingEnabled = true;
			m_iconCombo.IntegralHeight = false;
			m_iconCombo.Location = new System.Drawing.Point(14, 27);
			m_iconCombo.Margin = new System.Windows.Forms.Padding(2);
			m_iconCombo.Name = "m_iconCombo";
			m_iconCombo.Size = new System.Drawing.Size(164, 21);
			m_iconCombo.TabIndex = 0;
			m_iconCombo.SelectedIndexChanged += OnIconComboIndexChanged;
			m_descriptionBox.Location = new System.Drawing.Point(10, 252);
			m_descriptionBox.Margin = new System.Windows.Forms.Padding(2);
			m_descriptionBox.Multiline = true;
			m_descriptionBox.Name = "m_descriptionBox";
			m_descriptionBox.Size = new System.Drawing.Size(396, 98);
			m_descriptionBox.TabIndex = 5;
			m_descriptionLabel.AutoSize = true;
			m_descriptionLabel.Location = new System.Drawing.Point(7, 235);
			m_descriptionLabel.Name = "m_descriptionLabel";
			m_descriptionLabel.Size = new System.Drawing.Size(63, 13);
			m_descriptionLabel.TabIndex = 4;
			m_descriptionLabel.Text = "Description:";
			m_delayEnabled.AutoSize = true;
			m_delayEnabled.Location = new System.Drawing.Point(10, 368);
			m_delayEnabled.Name = "m_delayEnabled";
			m_delayEnabled.Size = new System.Drawing.Size(87, 17);
			m_delayEnabled.TabIndex = 6;
			m_delayEnabled.Text = "Reset Delay:";
			m_delayEnabled.UseVisualStyleBackColor = true;
			m_delayEnabled.CheckedChanged += new System.EventHandler(OnResetCheckChanged);
			m_minutesLabel.AutoSize = true;
			m_minutesLabel.Location = new System.Drawing.Point(163, 369);
			m_minutesLabel.Name = "m_minutesLabel";
			m_minutesLabel.Size = new System.Drawing.Size(43, 13);
			m_minutesLabel.TabIndex = 8;
			m_minutesLabel.Text = "minutes";
			m_delayMinutes.Location = new System.Drawing.Point(103, 367);
			m_delayMinutes.Maximum = new decimal(new int[4]
			{
				1440,
				0,
				0,
				0
			});
			m_delayMinutes.Minimum = new decimal(new int[4]
			{
				1,
				0,
				0,
				0
			});
			m_delayMinutes.Name = "m_delayMinutes";
			m_delayMinutes.Size = new System.Drawing.Size(54, 20);
			m_delayMinutes.TabIndex = 7;
			m_delayMinutes.Value = new decimal(new int[4]
			{
				1,
				0,
				0,
				0
			});
			m_delayMinutes.KeyUp += OnNumericUpDownKeyUp;
			m_operaidLabel.AutoSize = true;
			m_operaidLabel.Location = new System.Drawing.Point(7, 407);
			m_operaidLabel.Name = "m_operaidLabel";
			m_operaidLabel.Size = new System.Drawing.Size(79, 13);
			m_operaidLabel.TabIndex = 9;
			m_operaidLabel.Text = "Opera Request";
			m_operaIdTextbox.Location = new System.Drawing.Point(103, 404);
			m_operaIdTextbox.Name = "m_operaIdTextbox";
			m_operaIdTextbox.Size = new System.Drawing.Size(196, 20);
			m_operaIdTextbox.TabIndex = 10;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			AutoScroll = true;
			AutoScrollMinSize = new System.Drawing.Size(444, 413);
			BackColor = System.Drawing.Color.White;
			base.Controls.Add(m_operaIdTextbox);
			base.Controls.Add(m_operaidLabel);
			base.Controls.Add(m_delayEnabled);
			base.Controls.Add(m_minutesLabel);
			base.Controls.Add(m_delayMinutes);
			base.Controls.Add(m_descriptionLabel);
			base.Controls.Add(m_descriptionBox);
			base.Controls.Add(groupBox1);
			base.Controls.Add(m_subHeader);
			base.Controls.Add(m_header);
			base.Name = "ViewControl";
			base.Size = new System.Drawing.Size(444, 481);
			base.Leave += OnLeave;
			base.Validating += OnValidating;
			m_subHeader.ResumeLayout(false);
			m_subHeader.PerformLayout();
			groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)m_iconImage).EndInit();
			((System.ComponentModel.ISupportInitialize)m_delayMinutes).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
