// The agent's menu form (Agent.MenuForm). Shows the controller's account
// (AccountServiceModel.CurrentAccount, the agent's GetState replies and the web check's status
// lines) and the dealer's customer accounts, with the picked account's details (SelectedAccount)
// and its Register/Unregister button (AccountServiceManager). The web check restarts on a timer
// after each run (Agent.TimerStart).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using solvino.Interfaces.Entities;
using solvino.Properties;

namespace solvino
{
  public class AccountServicesForm : Form
  {
    private readonly Agent m_agent;
    private readonly AccountServiceModel m_model;
    private readonly AccountServiceManager m_manager;
    private readonly Timer m_timer = new Timer { Interval = 30000 };

    private TabControl m_tabs;
    private TextBox m_statusBox;
    private WaterMarkComboBox m_accountCombo;
    private Button m_assignButton;
    private PictureBox m_cautionImage;
    private Label m_notificationLabel;
    private Button m_closeButton;
    private Label m_serviceLevel, m_vpnStatus, m_customerAccount, m_customerEmail, m_accountStatus;
    private Label m_accountName, m_enabled, m_allowSupport, m_created, m_lastCheckIn, m_modified,
      m_registered, m_controllerName, m_osVersion;

    public AccountServicesForm(Agent agent)
    {
      InitializeComponent();
      m_agent = agent;
      m_model = new AccountServiceModel(agent, this);
      m_manager = new AccountServiceManager(m_model, agent);
      m_model.PropertyChanged += OnModelChanged;
      m_model.CurrentAccount.PropertyChanged += OnModelChanged;
      m_model.SelectedAccount.PropertyChanged += OnModelChanged;
      m_agent.TimerStart += OnTimerStart;
      m_timer.Tick += OnTimerTick;
      ShowModel();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      m_agent.GetState();
      m_accountCombo.Items.AddRange(m_manager.GetCustomerAccounts());
      m_agent.StartWebCheck(m_model.m_currentAccount);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      m_timer.Stop();
      m_agent.TimerStart -= OnTimerStart;
      m_model.PropertyChanged -= OnModelChanged;
      m_model.CurrentAccount.PropertyChanged -= OnModelChanged;
      m_model.SelectedAccount.PropertyChanged -= OnModelChanged;
      base.OnFormClosed(e);
    }

    private void OnTimerStart()
    {
      m_timer.Start();
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
      m_timer.Stop();
      m_agent.GetState();
      m_agent.StartWebCheck(m_model.m_currentAccount);
    }

    private void OnModelChanged(object sender, PropertyChangedEventArgs e)
    {
      ShowModel();
    }

    private void ShowModel()
    {
      CurrentAccount current = m_model.CurrentAccount;
      m_serviceLevel.Text = current.ServiceLevel;
      m_vpnStatus.Text = current.VpnStatus;
      m_customerAccount.Text = current.CustomerAccount;
      m_customerEmail.Text = current.CustomerEmail;
      m_accountStatus.Text = current.AccountStatus;
      m_statusBox.Text = m_model.ServiceCallStatus;

      SelectedAccount selected = m_model.SelectedAccount;
      m_accountName.Text = selected.AccountName;
      m_enabled.Text = selected.Enabled;
      m_allowSupport.Text = selected.AllowSupport;
      m_created.Text = selected.Created;
      m_lastCheckIn.Text = selected.LastCheckIn;
      m_modified.Text = selected.Modified;
      m_registered.Text = selected.Registered;
      m_controllerName.Text = selected.ControllerName;
      m_osVersion.Text = selected.OSVersion;
      m_assignButton.Text = selected.AssignAccountButton;
      m_assignButton.Enabled = selected.EnableAssignAccountButton;

      m_notificationLabel.Text = m_model.MessageNotification;
      m_cautionImage.Visible = m_notificationLabel.Visible = !string.IsNullOrEmpty(m_model.MessageNotification);
      if (m_tabs.SelectedIndex != m_model.TabSelection && m_model.TabSelection < m_tabs.TabCount)
      {
        m_tabs.SelectedIndex = m_model.TabSelection;
      }
    }

    private void OnAccountSelected(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      m_model.SelectedDealersAccount = m_accountCombo.SelectedItem as DealersAccounts;
      m_model.MessageNotification = m_model.RefreshAccountInfo() ? "" : "Unable to retrieve the selected account.";
      ShowModel();
      Cursor.Current = Cursors.Default;
    }

    private void OnAssignClick(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      RegistrationResponse response = m_manager.ChangeRegistrationStatus();
      Cursor.Current = Cursors.Default;
      if (!response.IsSucceed)
      {
        MessageBox.Show(this, response.ErrorMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      m_model.RefreshAccountInfo();
      ShowModel();
    }

    private void OnTabChanged(object sender, EventArgs e)
    {
      m_model.TabSelection = m_tabs.SelectedIndex;
    }

    /// <summary>
    /// A caption and a value label below it, at the given row of a page.
    /// </summary>
    private static Label AddRow(Control page, string caption, int row)
    {
      page.Controls.Add(new Label { Text = caption, Location = new Point(12, 16 + row * 26), Size = new Size(130, 18) });
      Label value = new Label { Location = new Point(148, 16 + row * 26), Size = new Size(380, 18), AutoEllipsis = true };
      page.Controls.Add(value);
      return value;
    }

    private void InitializeComponent()
    {
      m_tabs = new TabControl();
      TabPage controllerPage = new TabPage("Controller");
      TabPage accountsPage = new TabPage("Customer Accounts");
      SuspendLayout();

      m_serviceLevel = AddRow(controllerPage, "Service level:", 0);
      m_vpnStatus = AddRow(controllerPage, "Connection status:", 1);
      m_customerAccount = AddRow(controllerPage, "Customer account:", 2);
      m_customerEmail = AddRow(controllerPage, "Customer email:", 3);
      m_accountStatus = AddRow(controllerPage, "Account status:", 4);
      m_statusBox = new TextBox
      {
        Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
        Location = new Point(12, 152), Size = new Size(516, 170),
        Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Name = "m_statusBox"
      };
      controllerPage.Controls.Add(m_statusBox);

      m_accountCombo = new WaterMarkComboBox
      {
        DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Size = new Size(380, 21),
        Name = "m_accountCombo", WaterMarkText = "Select a customer account"
      };
      m_accountCombo.SelectedIndexChanged += OnAccountSelected;
      m_assignButton = new Button { Location = new Point(404, 11), Size = new Size(124, 23), Name = "m_assignButton" };
      m_assignButton.Click += OnAssignClick;
      accountsPage.Controls.Add(m_accountCombo);
      accountsPage.Controls.Add(m_assignButton);
      Panel details = new Panel { Location = new Point(0, 36), Size = new Size(540, 240) };
      m_accountName = AddRow(details, "Account name:", 0);
      m_enabled = AddRow(details, "Enabled:", 1);
      m_allowSupport = AddRow(details, "Allows support:", 2);
      m_created = AddRow(details, "Created:", 3);
      m_lastCheckIn = AddRow(details, "Last check-in:", 4);
      m_modified = AddRow(details, "Modified:", 5);
      m_registered = AddRow(details, "Registration:", 6);
      m_controllerName = AddRow(details, "Controller name:", 7);
      m_osVersion = AddRow(details, "OS version:", 8);
      accountsPage.Controls.Add(details);
      m_cautionImage = new PictureBox
      {
        Image = Resources.Caution, Location = new Point(12, 292), Size = new Size(20, 20),
        SizeMode = PictureBoxSizeMode.Zoom, Visible = false
      };
      m_notificationLabel = new Label { Location = new Point(38, 295), Size = new Size(490, 18), Visible = false, Name = "m_notificationLabel" };
      accountsPage.Controls.Add(m_cautionImage);
      accountsPage.Controls.Add(m_notificationLabel);

      m_tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      m_tabs.Location = new Point(8, 8);
      m_tabs.Size = new Size(552, 356);
      m_tabs.Name = "m_tabs";
      m_tabs.TabPages.Add(controllerPage);
      m_tabs.TabPages.Add(accountsPage);
      m_tabs.SelectedIndexChanged += OnTabChanged;

      m_closeButton = new Button
      {
        Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel,
        Location = new Point(485, 372), Size = new Size(75, 23), Text = "Close", Name = "m_closeButton"
      };

      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = m_closeButton;
      ClientSize = new Size(568, 404);
      Controls.Add(m_tabs);
      Controls.Add(m_closeButton);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "AccountServicesForm";
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Account Services";
      ResumeLayout(false);
    }
  }
}
