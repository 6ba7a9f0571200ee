/*
 * A dialog for picking a customer from three tabs (Recent, Favorites, Lookup) and confirming it
 * with Connect. Each tab's control raises CustomerSelected into one shared view model, whose
 * SelectedCustomer backs the Customer property and whose CanConnect drives the Connect button
 * through data binding. Load awaits the saved form state and restores the selected tab and each
 * table's state. FormClosed captures that state again and saves it. Pressing Return runs an Action
 * stored in the focused control's Tag in place of the default button.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Quasario.Client.Logger;
using Quasario.Client.Settings;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccess.UIv2
{
   public class RemoteAccountsForm : SizeManagedForm, IBoundControl
   {
      /// <summary>
      /// Shared with the Recent and Favorites controls once Load has run; its SelectedCustomer is
      /// what Customer returns.
      /// </summary>
      private readonly RemoteAccountsViewModel _viewModel;
      private IContainer components;
      private TabControl _remoteTabControl;
      private TabPage _recentTabPage;
      private TabPage _favoritesTabPage;
      private TabPage _lookupTabPage;
      private TableLayoutPanel _mainLayoutTable;
      private TableLayoutPanel _bottomLayoutTable;
      private BrightIdeasSoftware.OLVColumn _commonName;
      private FlowLayoutPanel _buttonLayout;
      private Button _cancelButton;
      private Button _connectButton;
      private LookupRemoteAccountsControl _lookupCustomer;
      private RecentRemoteAccountControl _recentCustomers;
      private FavoritesRemoteAccountsControl _favoritesCustomers;

      private static readonly Quasario.Designer.Interfaces.IConfiguredLogger _log =
          LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

      /// <summary>
      /// Win32 call that returns the handle of the window with keyboard focus on the calling
      /// thread, or zero when there is none.
      /// </summary>
      [DllImport("user32.dll", CharSet = CharSet.Auto)]
      internal static extern IntPtr GetFocus();

      /// <summary>
      /// Null until a tab reports a selection, and reset to null on every tab switch.
      /// </summary>
      public Customer Customer
      {
         get { return _viewModel.SelectedCustomer; }
      }

      public RemoteAccountsForm()
      {
         InitializeComponent();

         _viewModel = new RemoteAccountsViewModel();
         _viewModel.CustomerDataRefreshed += CustomerUpdateHandler;

         _lookupCustomer.CustomerSelected += CustomerSelectedHandler;
         _favoritesCustomers.CustomerSelected += CustomerSelectedHandler;
         _recentCustomers.CustomerSelected += CustomerSelectedHandler;

         // The Connect button's Enabled state follows CanConnect whenever the view model reports
         // that the property changed.
         _connectButton.DataBindings.Add("Enabled", _viewModel, "CanConnect", false,
             DataSourceUpdateMode.OnPropertyChanged);
      }

      /// <summary>
      /// Replaces the first entry in each list that IndexOf matches, so a refreshed instance takes
      /// the place of the stored one; a customer in neither list is ignored.
      /// </summary>
      private void CustomerUpdateHandler(Customer customer)
      {
         int index = _viewModel.Favorites.IndexOf(customer);
         if (index >= 0)
         {
            _viewModel.Favorites[index] = customer;
         }

         index = _viewModel.Recent.IndexOf(customer);
         if (index >= 0)
         {
            _viewModel.Recent[index] = customer;
         }
      }

      /// <summary>
      /// When connectRequested is true, this acts exactly like a Connect click on the newly set
      /// selection.
      /// </summary>
      private void CustomerSelectedHandler(Customer customer, bool connectRequested)
      {
         _viewModel.SelectedCustomer = customer;
         if (connectRequested)
         {
            ConnectButtonClickHandler(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// With no selection, DialogResult stays None and the dialog remains open; otherwise the
      /// customer is recorded as recent before closing with OK.
      /// </summary>
      private void ConnectButtonClickHandler(object sender, EventArgs e)
      {
         if (Customer != null)
         {
            _viewModel.AddRecent(Customer);
            DialogResult = DialogResult.OK;
            Close();
         }
         else
         {
            DialogResult = DialogResult.None;
         }
      }

      private void CancelButtonClickHandler(object sender, EventArgs e)
      {
         DialogResult = DialogResult.Cancel;
         Close();
      }

      /// <summary>
      /// Returning true marks Return as handled, so the AcceptButton (Connect) does not also fire.
      /// On an exception the result is false without calling the base method.
      /// </summary>
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         if (keyData != Keys.Return)
         {
            return base.ProcessCmdKey(ref msg, keyData);
         }

         var focusedControl = this.GetFocusedControl();
         var action = focusedControl?.Tag as Action;
         if (action == null)
         {
            return base.ProcessCmdKey(ref msg, keyData);
         }

         try
         {
            action();
            return true;
         }
         catch (Exception ex)
         {
            _log.ErrorFormat("Unexpected error: {0}", ex);
            return false;
         }
      }

      private Control GetFocusedControl()
      {
         var focus = GetFocus();
         // Control.FromHandle gives null for windows that are not WinForms controls, which sends
         // Return to default processing.
         return focus == IntPtr.Zero ? null : Control.FromHandle(focus);
      }

      private async void RemoteAccountsForm_Load(object sender, EventArgs e)
      {
         try
         {
            Cursor = Cursors.WaitCursor;
            FormState state = null;
            // In the designer, LoadAsync is skipped and state stays null, so nothing is restored.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
               state = await _viewModel.LoadAsync();
            }

            _lookupCustomer.AddToFavorites += customer => { _viewModel.AddFavorite(customer, false); };

            _recentCustomers.ViewModel = _viewModel;
            _favoritesCustomers.ViewModel = _viewModel;
            if (state != null)
            {
               // Changing the index raises SelectedIndexChanged, which clears the selection and
               // calls Selected() on that tab before the table states are restored. If the saved
               // index is already 0, no event fires.
               _remoteTabControl.SelectedIndex = state.SelectedTabIndex;
               _lookupCustomer.RestoreState(state.LookupTable);
               _recentCustomers.RestoreState(state.RecentTable);
               _favoritesCustomers.RestoreState(state.FavoritesTable);
            }
         }
         finally
         {
            // Runs even if LoadAsync throws; the exception still escapes this async void handler.
            Cursor = Cursors.Default;
         }
      }

      private async void RemoteAccountsForm_FormClosed(object sender, FormClosedEventArgs e)
      {
         // Built before the first await, while the child controls are still intact; SaveAsync
         // failures are not caught here.
         var state = new FormState
         {
            SelectedTabIndex = _remoteTabControl.SelectedIndex,
            LookupTable = _lookupCustomer.GetState(),
            RecentTable = _recentCustomers.GetState(),
            FavoritesTable = _favoritesCustomers.GetState()
         };

         await _viewModel.SaveAsync(state);
      }

      private void TabChangingHandler(object sender, EventArgs e)
      {
         var tabControl = sender as TabControl;
         if (tabControl == null)
         {
            return;
         }

         // Clearing the selection disables Connect until something is picked in the newly shown
         // tab.
         _viewModel.SelectedCustomer = null;

         // These indices follow the order in which the tab pages are added in InitializeComponent,
         // so reordering the tabs means updating the cases.
         switch (tabControl.SelectedIndex)
         {
            case 0: //Recent tab
               _recentCustomers.Selected();
               break;

            case 1: //Favorites tab
               _favoritesCustomers.Selected();
               break;

            case 2: //Lookup tab
               _lookupCustomer.Selected();
               break;

            default:
               break;
         }
      }

      /// <summary>
      /// Detaches the handlers before disposing the view model, so no event can reach this form
      /// after disposal.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (_viewModel != null)
            {
               _viewModel.CustomerDataRefreshed -= CustomerUpdateHandler;
               _viewModel.Dispose();
            }

            _lookupCustomer.CustomerSelected -= CustomerSelectedHandler;
            _favoritesCustomers.CustomerSelected -= CustomerSelectedHandler;
            _recentCustomers.CustomerSelected -= CustomerSelectedHandler;

            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// AcceptButton and CancelButton map Return and Escape to Connect and Cancel. KeyPreview lets
      /// ProcessCmdKey see Return first.
      /// </summary>
      private void InitializeComponent()
      {
         _remoteTabControl = new System.Windows.Forms.TabControl();
         _recentTabPage = new System.Windows.Forms.TabPage();
         _recentCustomers = new RecentRemoteAccountControl();
         _favoritesTabPage = new System.Windows.Forms.TabPage();
         _lookupTabPage = new System.Windows.Forms.TabPage();
         _lookupCustomer = new LookupRemoteAccountsControl();
         _commonName = new BrightIdeasSoftware.OLVColumn();
         _mainLayoutTable = new System.Windows.Forms.TableLayoutPanel();
         _bottomLayoutTable = new System.Windows.Forms.TableLayoutPanel();
         _buttonLayout = new System.Windows.Forms.FlowLayoutPanel();
         _cancelButton = new System.Windows.Forms.Button();
         _connectButton = new System.Windows.Forms.Button();
         _favoritesCustomers = new FavoritesRemoteAccountsControl();
         _remoteTabControl.SuspendLayout();
         _recentTabPage.SuspendLayout();
         _favoritesTabPage.SuspendLayout();
         _lookupTabPage.SuspendLayout();
         _mainLayoutTable.SuspendLayout();
         _bottomLayoutTable.SuspendLayout();
         _buttonLayout.SuspendLayout();
         SuspendLayout();
         // 
         // _remoteTabControl
         // 
         _remoteTabControl.Controls.Add(_recentTabPage);
         _remoteTabControl.Controls.Add(_favoritesTabPage);
         _remoteTabControl.Controls.Add(_lookupTabPage);
         _remoteTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
         _remoteTabControl.Location = new System.Drawing.Point(3, 3);
         _remoteTabControl.Name = "_remoteTabControl";
         _remoteTabControl.SelectedIndex = 0;
         _remoteTabControl.Size = new System.Drawing.Size(792, 408);
         _remoteTabControl.TabIndex = 0;
         _remoteTabControl.SelectedIndexChanged += TabChangingHandler;
         // 
         // _recentTabPage
         // 
         _recentTabPage.Controls.Add(_recentCustomers);
         _recentTabPage.Location = new System.Drawing.Point(4, 22);
         _recentTabPage.Name = "_recentTabPage";
         _recentTabPage.Padding = new System.Windows.Forms.Padding(3);
         _recentTabPage.Size = new System.Drawing.Size(784, 382);
         _recentTabPage.TabIndex = 0;
         _recentTabPage.Text = "Recent";
         _recentTabPage.UseVisualStyleBackColor = true;
         // 
         // _recentCustomers
         // 
         _recentCustomers.Dock = System.Windows.Forms.DockStyle.Fill;
         _recentCustomers.Location = new System.Drawing.Point(3, 3);
         _recentCustomers.Name = "_recentCustomers";
         _recentCustomers.Size = new System.Drawing.Size(778, 376);
         _recentCustomers.TabIndex = 0;
         // 
         // _favoritesTabPage
         // 
         _favoritesTabPage.Controls.Add(_favoritesCustomers);
         _favoritesTabPage.Location = new System.Drawing.Point(4, 22);
         _favoritesTabPage.Name = "_favoritesTabPage";
         _favoritesTabPage.Padding = new System.Windows.Forms.Padding(3);
         _favoritesTabPage.Size = new System.Drawing.Size(784, 382);
         _favoritesTabPage.TabIndex = 1;
         _favoritesTabPage.Text = "Favorites";
         _favoritesTabPage.UseVisualStyleBackColor = true;
         // 
         // _lookupTabPage
         // 
         _lookupTabPage.Controls.Add(_lookupCustomer);
         _lookupTabPage.Location = new System.Drawing.Point(4, 22);
         _lookupTabPage.Name = "_lookupTabPage";
         _lookupTabPage.Padding = new System.Windows.Forms.Padding(3);
         _lookupTabPage.Size = new System.Drawing.Size(784, 382);
         _lookupTabPage.TabIndex = 2;
         _lookupTabPage.Text = "Lookup";
         _lookupTabPage.UseVisualStyleBackColor = true;
         // 
         // _lookupCustomer
         // 
         _lookupCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
         _lookupCustomer.Location = new System.Drawing.Point(3, 3);
         _lookupCustomer.Name = "_lookupCustomer";
         _lookupCustomer.Size = new System.Drawing.Size(778, 376);
         _lookupCustomer.TabIndex = 0;
         // 
         // _commonName
         // 
         _commonName.AspectName = "ControllerCommonName";
         _commonName.DisplayIndex = 3;
         _commonName.Groupable = false;
         _commonName.IsEditable = false;
         _commonName.IsVisible = false;
         _commonName.Text = "Controller";
         _commonName.UseFiltering = false;
         _commonName.Width = 128;
         // 
         // _mainLayoutTable
         // 
         _mainLayoutTable.ColumnCount = 1;
         _mainLayoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         _mainLayoutTable.Controls.Add(_bottomLayoutTable, 0, 1);
         _mainLayoutTable.Controls.Add(_remoteTabControl, 0, 0);
         _mainLayoutTable.Dock = System.Windows.Forms.DockStyle.Fill;
         _mainLayoutTable.Location = new System.Drawing.Point(0, 0);
         _mainLayoutTable.Name = "_mainLayoutTable";
         _mainLayoutTable.RowCount = 2;
         _mainLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         _mainLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
         _mainLayoutTable.Size = new System.Drawing.Size(798, 449);
         _mainLayoutTable.TabIndex = 1;
         // 
         // _bottomLayoutTable
         // 
         _bottomLayoutTable.ColumnCount = 2;
         _bottomLayoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
         _bottomLayoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
         _bottomLayoutTable.Controls.Add(_buttonLayout, 1, 0);
         _bottomLayoutTable.Dock = System.Windows.Forms.DockStyle.Fill;
         _bottomLayoutTable.Location = new System.Drawing.Point(3, 417);
         _bottomLayoutTable.Name = "_bottomLayoutTable";
         _bottomLayoutTable.RowCount = 1;
         _bottomLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         _bottomLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
         _bottomLayoutTable.Size = new System.Drawing.Size(792, 29);
         _bottomLayoutTable.TabIndex = 8;
         // 
         // _buttonLayout
         // 
         _buttonLayout.Controls.Add(_cancelButton);
         _buttonLayout.Controls.Add(_connectButton);
         _buttonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
         _buttonLayout.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
         _buttonLayout.Location = new System.Drawing.Point(319, 3);
         _buttonLayout.Name = "_buttonLayout";
         _buttonLayout.Size = new System.Drawing.Size(470, 23);
         _buttonLayout.TabIndex = 9;
         // 
         // _cancelButton
         // 
         _cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         _cancelButton.Location = new System.Drawing.Point(392, 0);
         _cancelButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
         _cancelButton.Name = "_cancelButton";
         _cancelButton.Size = new System.Drawing.Size(75, 23);
         _cancelButton.TabIndex = 0;
         _cancelButton.Text = "Cancel";
         _cancelButton.UseVisualStyleBackColor = true;
         _cancelButton.Click += CancelButtonClickHandler;
         // 
         // _connectButton
         // 
         _connectButton.Location = new System.Drawing.Point(311, 0);
         _connectButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
         _connectButton.Name = "_connectButton";
         _connectButton.Size = new System.Drawing.Size(75, 23);
         _connectButton.TabIndex = 1;
         _connectButton.Text = "Connect";
         _connectButton.UseVisualStyleBackColor = true;
         _connectButton.Click += ConnectButtonClickHandler;
         // 
         // _favoritesCustomers
         // 
         _favoritesCustomers.Dock = System.Windows.Forms.DockStyle.Fill;
         _favoritesCustomers.Location = new System.Drawing.Point(3, 3);
         _favoritesCustomers.Name = "_favoritesCustomers";
         _favoritesCustomers.Size = new System.Drawing.Size(778, 376);
         _favoritesCustomers.TabIndex = 0;
         // 
         // RemoteAccountsForm
         // 
         AcceptButton = _connectButton;
         AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         CancelButton = _cancelButton;
         ClientSize = new System.Drawing.Size(798, 449);
         Controls.Add(_mainLayoutTable);
         KeyPreview = true;
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "RemoteAccountsForm";
         ShowIcon = false;
         Text = "Connect to Remote System";
         FormClosed += RemoteAccountsForm_FormClosed;
         Load += RemoteAccountsForm_Load;
         _remoteTabControl.ResumeLayout(false);
         _recentTabPage.ResumeLayout(false);
         _favoritesTabPage.ResumeLayout(false);
         _lookupTabPage.ResumeLayout(false);
         _mainLayoutTable.ResumeLayout(false);
         _bottomLayoutTable.ResumeLayout(false);
         _buttonLayout.ResumeLayout(false);
         ResumeLayout(false);
      }
      #endregion
   }
}
