/*
 * Shows the view model's Recent collection in an account list and keeps the list in step with it.
 * Setting ViewModel loads the collection and applies the list's short column layout, and later
 * collection changes are mirrored row by row through CollectionChangeHandler. Cell clicks are
 * passed on through CustomerSelected, and the context menu adds the selected rows to favorites
 * through the view model. GetState and RestoreState move the list's saved state to and from the
 * caller as bytes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccess.UIv2
{
    public partial class RecentRemoteAccountControl : UserControl
    {
        /// <summary>
        /// Raised on each cell click. When exactly one row is selected it carries the clicked
        /// Customer and true for a double click; otherwise it carries null and false.
        /// </summary>
        public event Action<Customer, bool> CustomerSelected;
        
        private RemoteAccountsViewModel _viewModel;
        public RemoteAccountsViewModel ViewModel {
            get => _viewModel;
            set {
                if (_viewModel != null) {
                    // Detaching from the previous collection stops it from pushing its changes
                    // into this list after the model is swapped.
                    _viewModel.Recent.CollectionChanged -= CollectionChangeHandler;
                }
                _viewModel = value;
                _viewModel.Recent.CollectionChanged += CollectionChangeHandler;
                
                _recentList.AccountsView.SetObjects(_viewModel.Recent);
                _recentList.ShortView();
            }
        }
        
        public RecentRemoteAccountControl()
        {
            InitializeComponent();
            
            // Click handling is wired only at run time, not while the control is hosted in the
            // designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime) {
                _recentList.AccountsView.CellClick += CellClickHandler;
            }
            _recentList.AccountsView.ContextMenuStrip = _contextMenu;
        }
        
        public byte[] GetState()
        {
            return _recentList.AccountsView.SaveState();
        }

        public void RestoreState(byte[] state)
        {
            if (state == null) {
                // With no saved state, the list falls back to showing the newest connection
                // attempt first.
                _recentList.AccountsView.Sort(_recentList.LastConnectionAttemptColumn, SortOrder.Descending);
            } else {
                _recentList.AccountsView.RestoreState(state);
            }
        }

        public void Selected()
        {
            // The view model's selection is updated only for a single selected row; with none or
            // several selected it keeps its previous value.
            if (_recentList.AccountsView.SelectedObjects.Count == 1) {
                _viewModel.SelectedCustomer = _recentList.AccountsView.SelectedObject as Customer;
            }
            
            _recentList.AccountsView.Focus();
        }
        
        private void CellClickHandler(object sender, CellClickEventArgs e)
        {
            if (_recentList.AccountsView.SelectedObjects.Count == 1) {
                CustomerSelected?.Invoke(e.Model as Customer, e.ClickCount == 2);
            } else {
                CustomerSelected?.Invoke(null, false);
            }
        }
        
        private void AddToFavoritesHandler(object sender, EventArgs e)
        {
            if (_recentList.AccountsView.SelectedObjects.Count == 0) {
                return;
            }

            foreach (object accountObj in _recentList.AccountsView.SelectedObjects) {
                ViewModel.AddFavorite(accountObj as Customer, false);
            }
        }
        
        private void CollectionChangeHandler(object sender, NotifyCollectionChangedEventArgs args)
        {
            switch (args.Action) {
                case NotifyCollectionChangedAction.Add:
                    foreach (object obj in args.NewItems) {
                        _recentList.AccountsView.AddObject(obj);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (object obj in args.OldItems) {
                        _recentList.AccountsView.RemoveObject(obj);
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // The list is emptied without re-adding anything, so rows appear again only
                    // through later Add events.
                    _recentList.AccountsView.ClearObjects();
                    break;
                // Replaced items are refreshed in place rather than swapped. Move and any other
                // action leave the list unchanged.
                case NotifyCollectionChangedAction.Replace:
                    foreach (object obj in args.NewItems) {
                        _recentList.AccountsView.RefreshObject(obj);
                    }
                    break;
            }
        }
        
        private void HandleContextMenuOpening(object sender, CancelEventArgs e)
        {
            // Cancelling here keeps Add to Favorites from showing when no row is selected.
            if (_recentList.AccountsView.SelectedObjects.Count <= 0) {
                e.Cancel = true;
            }
        }
    }
}
