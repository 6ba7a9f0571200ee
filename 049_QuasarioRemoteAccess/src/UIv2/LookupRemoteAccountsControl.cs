using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Quasario.Client;
using Quasario.RemoteAccess.Properties;
using Quasario.RemoteAccessService;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccess.UIv2
{
    /// <summary>
    /// Search panel for remote accounts; all display state comes from bindings on the view model,
    /// and this class only reacts to a few of its property changes.
    /// </summary>
    public class LookupRemoteAccountsControl : UserControl, IBoundControl
    {
        private readonly LookupRemoteAccountsViewModel _viewModel;
        /// <summary>
        /// Set by RestoreState and run once, after the next customer list arrives, because sorting
        /// or restoring an empty view would have nothing to act on.
        /// </summary>
        private Action _restoreState;
        // SendMessage sets the editbox hint text for the filter textbox
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);
        public event Action<Customer, bool> CustomerSelected;
        public event Action<Customer> AddToFavorites;

        private const int EM_SETCUEBANNER = 0x1501;

        public LookupRemoteAccountsControl()
        {
            InitializeComponent();
            _searchText.AutoSize = false;
            // Must exist before any binding below, since every binding reads from it.
            _viewModel = new LookupRemoteAccountsViewModel(this, null);
            // Event wiring is skipped in the designer so no service traffic or list updates happen
            // there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                _viewModel.PropertyChanged += PropertyChangesHandler;
                _lookupResults.AccountsView.CellClick += CellClickHandler;
            }
            _errorMessage.DataBindings.Add(nameof(Label.Text), _viewModel, nameof(LookupRemoteAccountsViewModel.ErrorMessage));
            _errorPanel.DataBindings.Add(nameof(FlowLayoutPanel.Visible), _viewModel, nameof(LookupRemoteAccountsViewModel.HasError));
            _loadingPanel.DataBindings.Add(nameof(FlowLayoutPanel.Visible), _viewModel, nameof(LookupRemoteAccountsViewModel.IsBusy));
            _loadingMessage.DataBindings.Add(nameof(Label.Text), _viewModel, nameof(LookupRemoteAccountsViewModel.BusyMessage));
            _authenticatedUser.DataBindings.Add(nameof(Label.Text), _viewModel, nameof(LookupRemoteAccountsViewModel.UserName));
            _editUser.DataBindings.Add(nameof(Button.Enabled), _viewModel, nameof(LookupRemoteAccountsViewModel.IsIdle));
            _searchButton.DataBindings.Add(nameof(Button.Enabled), _viewModel, nameof(LookupRemoteAccountsViewModel.IsSearchEnabled));
            _lookupResults.DataBindings.Add(nameof(Control.Enabled), _viewModel, nameof(LookupRemoteAccountsViewModel.IsIdle));
            _searchText.DataBindings.Add(nameof(Control.Enabled), _viewModel, nameof(LookupRemoteAccountsViewModel.IsIdle));
            _searchText.DataBindings.Add(nameof(Control.Text), _viewModel, nameof(LookupRemoteAccountsViewModel.SearchText), false, DataSourceUpdateMode.OnPropertyChanged);
            // SelectedValue is bound before BindToEnum fills the items, so the binding picks up a
            // value once the DataSource is set.
            _searchField.DataBindings.Add(nameof(ComboBox.SelectedValue), _viewModel, nameof(LookupRemoteAccountsViewModel.SearchField), false, DataSourceUpdateMode.OnPropertyChanged);
            _searchField.BindToEnum<CustomerSearchField>();
            _searchField.DataBindings.Add(nameof(ComboBox.Visible), _viewModel, nameof(LookupRemoteAccountsViewModel.ShowSearch));
            _searchButton.DataBindings.Add(nameof(Button.Visible), _viewModel, nameof(LookupRemoteAccountsViewModel.ShowSearch));
            // Stored in Tag on the text box and combo box so Enter can start a search, but only
            // while a search is allowed.
            Action enterKeyAction = () =>
            {
                if (_viewModel.IsSearchEnabled)
                {
                    _viewModel.Process(false);
                }
            };
            _searchText.Tag = enterKeyAction;
            _searchField.Tag = enterKeyAction;
            _lookupResults.AccountsView.ContextMenuStrip = _contextMenu;
        }

        public byte[] GetState()
        {
            return _lookupResults.AccountsView.SaveState();
        }

        /// <summary>
        /// Only queued here; with no saved state the list falls back to ascending account-name
        /// order.
        /// </summary>
        public void RestoreState(byte[] state)
        {
            _restoreState = () =>
            {
                if (state == null)
                {
                    _lookupResults.AccountsView.Sort(_lookupResults.AccountNameColumn, SortOrder.Ascending);
                }
                else
                {
                    _lookupResults.AccountsView.RestoreState(state);
                }
            };
        }

        /// <summary>
        /// Re-announces a single selection when the panel becomes active again, never as a double
        /// click.
        /// </summary>
        public void Selected()
        {
            if (_lookupResults.AccountsView.SelectedObjects.Count == 1)
            {
                CustomerSelected?.Invoke(_lookupResults.AccountsView.SelectedObject as Customer, false);
            }
            _lookupResults.AccountsView.Focus();
        }

        private void PropertyChangesHandler(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(LookupRemoteAccountsViewModel.Customers):
                    _lookupResults.AccountsView.SetObjects(_viewModel.Customers);
                    // Applied once, then cleared, so later searches keep whatever sort the user
                    // chose.
                    if (_restoreState != null)
                    {
                        _restoreState();
                        _restoreState = null;
                    }
                    break;
                case nameof(LookupRemoteAccountsViewModel.ShowSearch):
                    // The cue banner is re-sent on each ShowSearch change so the text box carries
                    // the hint in both modes.
                    SendMessage(_searchText.Handle, EM_SETCUEBANNER, 0, "Search Name, Email, Account");
                    if (_viewModel.ShowSearch)
                    {
                        // In search mode the server does the filtering, so typing must not also
                        // filter locally; in the other mode typing filters the loaded list at
                        // once.
                        _searchText.TextChanged -= FilterTextHandler;
                        _lookupResults.AccountsView.ModelFilter = null;
                        _lookupResults.ShowControllerColumn();
                    }
                    else
                    {
                        _searchText.TextChanged += FilterTextHandler;
                        _lookupResults.HideControllerColumn();
                    }
                    break;
                case nameof(LookupRemoteAccountsViewModel.AuthenticationFailed):
                    if (_viewModel.AuthenticationFailed)
                    {
                        // A failed sign-in opens the login dialog straight away rather than
                        // leaving only the error label.
                        EditLogin();
                    }
                    break;
            }
        }

        private void FilterTextHandler(object sender, EventArgs e)
        {
            if (sender is TextBox tb)
            {
                _lookupResults.AccountsView.ModelFilter = new TextMatchFilter(_lookupResults.AccountsView, tb.Text);
                _lookupResults.AccountsView.Refresh();
            }
        }

        private void SearchHandler(object sender, EventArgs e)
        {
            _viewModel.Process(false);
        }

        private void CellClickHandler(object sender, CellClickEventArgs e)
        {
            // Zero or several selected rows report null so listeners clear their choice; a double
            // click passes true.
            if (_lookupResults.AccountsView.SelectedObjects.Count == 1 && e.Model is Customer customer)
            {
                // The credentials used for this lookup go with the customer so a later connection
                // uses the same login.
                customer.OverrideAccountUserName = _viewModel.UserName;
                customer.OverrideAccountPassword = _viewModel.Password;
                CustomerSelected?.Invoke(customer, e.ClickCount == 2);
            }
            else
            {
                CustomerSelected?.Invoke(null, false);
            }
        }

        private void EditLogin()
        {
            using (var editForm = new EditLoginForm { UserName = _viewModel.UserName, Password = _viewModel.Password, ShowError = _viewModel.AuthenticationFailed })
            {
                if (editForm.ShowDialog(this) == DialogResult.OK)
                {
                    // Error state is cleared before the new login is set so a stale failure does
                    // not reopen the dialog while the retry runs.
                    _viewModel.AuthenticationFailed = false;
                    _viewModel.ErrorMessage = null;
                    _viewModel.UserName = editForm.UserName;
                    _viewModel.Password = editForm.Password;
                    // True forces a fresh load with the new login instead of just a search.
                    _viewModel.Process(true);
                }
            }
        }

        private void LoadHandler(object sender, EventArgs e)
        {
            // Load also fires in the designer, where the account service must not be touched.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            // Picks the first search field before the first load so SearchField never starts
            // unset.
            _searchField.SelectedIndex = 0;
            _viewModel.UserName = DealerAccountService.DealerAccountInfo.Username;
            _viewModel.Password = DealerAccountService.DealerAccountInfo.Password;
            _viewModel.Process(true);
        }

        private void ChangeUserHandler(object sender, EventArgs e)
        {
            EditLogin();
        }

        private void AddToFavoritesHandler(object sender, EventArgs e)
        {
            if (AddToFavorites == null || _lookupResults.AccountsView.SelectedObjects.Count == 0)
            {
                return;
            }

            // Only Customer rows are passed on; each one gets the current login, as for a click.
            foreach (var selectedObject in _lookupResults.AccountsView.SelectedObjects)
            {
                if (selectedObject is Customer customer)
                {
                    customer.OverrideAccountUserName = _viewModel.UserName;
                    customer.OverrideAccountPassword = _viewModel.Password;
                    AddToFavorites?.Invoke(customer);
                }
            }
        }

        private void HandleContextMenuOpening(object sender, CancelEventArgs e)
        {
            // With nothing selected the menu would have nothing to act on, so it does not open.
            if (_lookupResults.AccountsView.SelectedObjects.Count == 0)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the view model is disposed so no change event reaches a
            // disposed control.
            if (disposing && (components != null))
            {
                _viewModel.PropertyChanged -= PropertyChangesHandler;
                _lookupResults.AccountsView.CellClick -= CellClickHandler;
                _viewModel.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this._mainLayoutTable = new System.Windows.Forms.TableLayoutPanel();
            this._lookupResults = new Quasario.RemoteAccess.UIv2.RemoteAccountsListControl();
            this._upperLeftPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._searchText = new Quasario.RemoteAccess.UIv2.ClearButtonTextBox();
            this._searchField = new System.Windows.Forms.ComboBox();
            this._searchButton = new System.Windows.Forms.Button();
            this._upperRightPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._loadingPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._loadingMessage = new System.Windows.Forms.Label();
            this._loadingProgress = new System.Windows.Forms.ProgressBar();
            this._errorMessage = new System.Windows.Forms.Label();
            this._errorPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._errorPicture = new System.Windows.Forms.PictureBox();
            this._lowerPanelLeft = new System.Windows.Forms.FlowLayoutPanel();
            this._authenticatedUser = new System.Windows.Forms.Label();
            this._editUser = new System.Windows.Forms.Button();
            this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._toolStripMenuAddToFavorites = new System.Windows.Forms.ToolStripMenuItem();
            this._mainLayoutTable.SuspendLayout();
            this._upperLeftPanel.SuspendLayout();
            this._upperRightPanel.SuspendLayout();
            this._loadingPanel.SuspendLayout();
            this._errorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._errorPicture)).BeginInit();
            this._lowerPanelLeft.SuspendLayout();
            this._contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainLayoutTable
            // 
            this._mainLayoutTable.ColumnCount = 2;
            this._mainLayoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._mainLayoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._mainLayoutTable.Controls.Add(this._lookupResults, 0, 1);
            this._mainLayoutTable.Controls.Add(this._upperLeftPanel, 0, 0);
            this._mainLayoutTable.Controls.Add(this._upperRightPanel, 1, 0);
            this._mainLayoutTable.Controls.Add(this._lowerPanelLeft, 0, 2);
            this._mainLayoutTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainLayoutTable.Location = new System.Drawing.Point(0, 0);
            this._mainLayoutTable.Name = "_mainLayoutTable";
            this._mainLayoutTable.RowCount = 3;
            this._mainLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this._mainLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._mainLayoutTable.Size = new System.Drawing.Size(814, 524);
            this._mainLayoutTable.TabIndex = 0;
            // 
            // _lookupResults
            // 
            this._mainLayoutTable.SetColumnSpan(this._lookupResults, 2);
            this._lookupResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lookupResults.Location = new System.Drawing.Point(8, 42);
            this._lookupResults.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this._lookupResults.Name = "_lookupResults";
            this._lookupResults.Size = new System.Drawing.Size(798, 445);
            this._lookupResults.TabIndex = 0;
            // 
            // _upperLeftPanel
            // 
            this._upperLeftPanel.Controls.Add(this._searchText);
            this._upperLeftPanel.Controls.Add(this._searchField);
            this._upperLeftPanel.Controls.Add(this._searchButton);
            this._upperLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._upperLeftPanel.Location = new System.Drawing.Point(3, 3);
            this._upperLeftPanel.Name = "_upperLeftPanel";
            this._upperLeftPanel.Size = new System.Drawing.Size(401, 29);
            this._upperLeftPanel.TabIndex = 1;
            // 
            // _searchText
            // 
            this._searchText.ButtonTextClear = true;
            this._searchText.Location = new System.Drawing.Point(3, 4);
            this._searchText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this._searchText.Name = "_searchText";
            this._searchText.Size = new System.Drawing.Size(175, 20);
            this._searchText.TabIndex = 0;
            // 
            // _searchField
            // 
            this._searchField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._searchField.FormattingEnabled = true;
            this._searchField.Location = new System.Drawing.Point(184, 3);
            this._searchField.Name = "_searchField";
            this._searchField.Size = new System.Drawing.Size(103, 21);
            this._searchField.TabIndex = 1;
            // 
            // _searchButton
            // 
            this._searchButton.Location = new System.Drawing.Point(293, 3);
            this._searchButton.Name = "_searchButton";
            this._searchButton.Size = new System.Drawing.Size(58, 23);
            this._searchButton.TabIndex = 2;
            this._searchButton.Text = "Find";
            this._searchButton.UseVisualStyleBackColor = true;
            this._searchButton.Click += new System.EventHandler(this.SearchHandler);
            // 
            // _upperRightPanel
            // 
            this._upperRightPanel.Controls.Add(this._loadingPanel);
            this._upperRightPanel.Controls.Add(this._errorMessage);
            this._upperRightPanel.Controls.Add(this._errorPanel);
            this._upperRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._upperRightPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._upperRightPanel.Location = new System.Drawing.Point(410, 3);
            this._upperRightPanel.Name = "_upperRightPanel";
            this._upperRightPanel.Size = new System.Drawing.Size(401, 29);
            this._upperRightPanel.TabIndex = 2;
            // 
            // _loadingPanel
            // 
            this._loadingPanel.AutoSize = true;
            this._loadingPanel.Controls.Add(this._loadingMessage);
            this._loadingPanel.Controls.Add(this._loadingProgress);
            this._loadingPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._loadingPanel.Location = new System.Drawing.Point(239, 3);
            this._loadingPanel.Name = "_loadingPanel";
            this._loadingPanel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._loadingPanel.Size = new System.Drawing.Size(159, 26);
            this._loadingPanel.TabIndex = 0;
            // 
            // _loadingMessage
            // 
            this._loadingMessage.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._loadingMessage.AutoSize = true;
            this._loadingMessage.Location = new System.Drawing.Point(3, 6);
            this._loadingMessage.Name = "_loadingMessage";
            this._loadingMessage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._loadingMessage.Size = new System.Drawing.Size(54, 13);
            this._loadingMessage.TabIndex = 2;
            this._loadingMessage.Text = "Loading...";
            this._loadingMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _loadingProgress
            // 
            this._loadingProgress.Location = new System.Drawing.Point(63, 3);
            this._loadingProgress.MarqueeAnimationSpeed = 30;
            this._loadingProgress.Name = "_loadingProgress";
            this._loadingProgress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._loadingProgress.Size = new System.Drawing.Size(93, 20);
            this._loadingProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this._loadingProgress.TabIndex = 1;
            // 
            // _errorMessage
            // 
            this._errorMessage.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._errorMessage.AutoSize = true;
            this._errorMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._errorMessage.ForeColor = System.Drawing.Color.Red;
            this._errorMessage.Location = new System.Drawing.Point(199, 10);
            this._errorMessage.Name = "_errorMessage";
            this._errorMessage.Size = new System.Drawing.Size(34, 13);
            this._errorMessage.TabIndex = 3;
            this._errorMessage.Text = "Error";
            // 
            // _errorPanel
            // 
            this._errorPanel.AutoSize = true;
            this._errorPanel.BackColor = System.Drawing.Color.Transparent;
            this._errorPanel.Controls.Add(this._errorPicture);
            this._errorPanel.Location = new System.Drawing.Point(165, 3);
            this._errorPanel.Name = "_errorPanel";
            this._errorPanel.Size = new System.Drawing.Size(28, 28);
            this._errorPanel.TabIndex = 1;
            // 
            // _errorPicture
            // 
            this._errorPicture.Image = Resources.Caution;
            this._errorPicture.Location = new System.Drawing.Point(3, 3);
            this._errorPicture.Name = "_errorPicture";
            this._errorPicture.Size = new System.Drawing.Size(22, 22);
            this._errorPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._errorPicture.TabIndex = 2;
            this._errorPicture.TabStop = false;
            // 
            // _lowerPanelLeft
            // 
            this._lowerPanelLeft.Controls.Add(this._authenticatedUser);
            this._lowerPanelLeft.Controls.Add(this._editUser);
            this._lowerPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lowerPanelLeft.Location = new System.Drawing.Point(3, 497);
            this._lowerPanelLeft.Name = "_lowerPanelLeft";
            this._lowerPanelLeft.Size = new System.Drawing.Size(401, 24);
            this._lowerPanelLeft.TabIndex = 3;
            // 
            // _authenticatedUser
            // 
            this._authenticatedUser.AutoSize = true;
            this._authenticatedUser.Location = new System.Drawing.Point(3, 5);
            this._authenticatedUser.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this._authenticatedUser.Name = "_authenticatedUser";
            this._authenticatedUser.Size = new System.Drawing.Size(108, 13);
            this._authenticatedUser.TabIndex = 0;
            this._authenticatedUser.TabStop = true;
            this._authenticatedUser.Text = "dealer@vendor.example";
            // 
            // _editUser
            // 
            this._editUser.Location = new System.Drawing.Point(114, 0);
            this._editUser.Margin = new System.Windows.Forms.Padding(0);
            this._editUser.Name = "_editUser";
            this._editUser.Size = new System.Drawing.Size(49, 25);
            this._editUser.TabIndex = 1;
            this._editUser.Text = "Edit";
            this._editUser.UseVisualStyleBackColor = true;
            this._editUser.Click += new System.EventHandler(this.ChangeUserHandler);
            // 
            // _contextMenu
            // 
            this._contextMenu.ImageScalingSize = new System.Drawing.Size(40, 40);
            this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripMenuAddToFavorites});
            this._contextMenu.Name = "_contextMenu";
            this._contextMenu.ShowImageMargin = false;
            this._contextMenu.Size = new System.Drawing.Size(156, 48);
            this._contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleContextMenuOpening);
            // 
            // _toolStripMenuAddToFavorites
            // 
            this._toolStripMenuAddToFavorites.Name = "_toolStripMenuAddToFavorites";
            this._toolStripMenuAddToFavorites.Size = new System.Drawing.Size(155, 22);
            this._toolStripMenuAddToFavorites.Text = "Add to Favorites";
            this._toolStripMenuAddToFavorites.Click += new System.EventHandler(this.AddToFavoritesHandler);
            // 
            // LookupRemoteAccountsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainLayoutTable);
            this.Name = "LookupRemoteAccountsControl";
            this.Size = new System.Drawing.Size(814, 524);
            this.Load += new System.EventHandler(this.LoadHandler);
            this._mainLayoutTable.ResumeLayout(false);
            this._upperLeftPanel.ResumeLayout(false);
            this._upperLeftPanel.PerformLayout();
            this._upperRightPanel.ResumeLayout(false);
            this._upperRightPanel.PerformLayout();
            this._loadingPanel.ResumeLayout(false);
            this._loadingPanel.PerformLayout();
            this._errorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._errorPicture)).EndInit();
            this._lowerPanelLeft.ResumeLayout(false);
            this._lowerPanelLeft.PerformLayout();
            this._contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private TableLayoutPanel _mainLayoutTable;
        private RemoteAccountsListControl _lookupResults;
        private FlowLayoutPanel _upperLeftPanel;
        private FlowLayoutPanel _upperRightPanel;
        private FlowLayoutPanel _lowerPanelLeft;
        private ClearButtonTextBox _searchText;
        private ComboBox _searchField;
        private Button _searchButton;
        private FlowLayoutPanel _loadingPanel;
        private System.Windows.Forms.ProgressBar _loadingProgress;
        private System.Windows.Forms.Label _loadingMessage;
        private FlowLayoutPanel _errorPanel;
        private PictureBox _errorPicture;
        private Label _errorMessage;
        private Label _authenticatedUser;
        private ContextMenuStrip _contextMenu;
        private ToolStripMenuItem _toolStripMenuAddToFavorites;
        private Button _editUser;
    }
}
