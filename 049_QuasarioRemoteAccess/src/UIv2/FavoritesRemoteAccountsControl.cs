using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccess.UIv2
{
    /// <summary>
    /// The Favorites tab: the view model's favourite customers, kept in step with its Favorites
    /// collection, with a menu to remove them again.
    /// </summary>
    public class FavoritesRemoteAccountsControl : UserControl
    {
        /// <summary>
        /// Raised on every cell click: the customer (null unless exactly one row is selected) and
        /// whether it was a double click.
        /// </summary>
        public event Action<Customer, bool> CustomerSelected;

        private RemoteAccountsViewModel _viewModel;

        public RemoteAccountsViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                if (_viewModel != null)
                {
                    _viewModel.Favorites.CollectionChanged -= CollectionChangeHandler;
                }
                _viewModel = value;
                _viewModel.Favorites.CollectionChanged += CollectionChangeHandler;

                _favoritesList.AccountsView.SetObjects(_viewModel.Favorites);
            }
        }

        public FavoritesRemoteAccountsControl()
        {
            InitializeComponent();

            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                _favoritesList.AccountsView.CellClick += CellClickHandler;
            }
            _favoritesList.AccountsView.ContextMenuStrip = _contextMenu;
        }

        public byte[] GetState()
        {
            return _favoritesList.AccountsView.SaveState();
        }

        /// <summary>
        /// With no saved layout the favourites are listed by account name.
        /// </summary>
        public void RestoreState(byte[] state)
        {
            if (state == null)
            {
                _favoritesList.AccountsView.Sort(_favoritesList.AccountNameColumn, SortOrder.Ascending);
            }
            else
            {
                _favoritesList.AccountsView.RestoreState(state);
            }
        }

        public void Selected()
        {
            if (_favoritesList.AccountsView.SelectedObjects.Count == 1)
            {
                _viewModel.SelectedCustomer = _favoritesList.AccountsView.SelectedObject as Customer;
            }

            _favoritesList.AccountsView.Focus();
        }

        private void CellClickHandler(object sender, CellClickEventArgs e)
        {
            if (_favoritesList.AccountsView.SelectedObjects.Count == 1)
            {
                CustomerSelected?.Invoke(e.Model as Customer, e.ClickCount == 2);
            }
            else
            {
                CustomerSelected?.Invoke(null, false);
            }
        }

        private void RemoveFromFavoritesHandler(object sender, EventArgs e)
        {
            // Copied first: removing from the view model removes the rows from the selection.
            List<Customer> selected = _favoritesList.AccountsView.SelectedObjects.OfType<Customer>().ToList();
            foreach (Customer customer in selected)
            {
                ViewModel.RemoveFavorite(customer);
            }
        }

        private void CollectionChangeHandler(object sender, NotifyCollectionChangedEventArgs args)
        {
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (object obj in args.NewItems)
                    {
                        _favoritesList.AccountsView.AddObject(obj);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (object obj in args.OldItems)
                    {
                        _favoritesList.AccountsView.RemoveObject(obj);
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    _favoritesList.AccountsView.ClearObjects();
                    break;
                case NotifyCollectionChangedAction.Replace:
                    foreach (object obj in args.NewItems)
                    {
                        _favoritesList.AccountsView.RefreshObject(obj);
                    }
                    break;
            }
        }

        private void HandleContextMenuOpening(object sender, CancelEventArgs e)
        {
            if (_favoritesList.AccountsView.SelectedObjects.Count <= 0)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_viewModel != null)
                {
                    _viewModel.Favorites.CollectionChanged -= CollectionChangeHandler;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._favoritesList = new Quasario.RemoteAccess.UIv2.RemoteAccountsListControl();
            this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._removeFromFavoritesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this._contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // _favoritesList
            // 
            this._favoritesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._favoritesList.Location = new System.Drawing.Point(0, 0);
            this._favoritesList.Name = "_favoritesList";
            this._favoritesList.Size = new System.Drawing.Size(771, 400);
            this._favoritesList.TabIndex = 0;
            // 
            // _contextMenu
            // 
            this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._removeFromFavoritesMenu});
            this._contextMenu.Name = "_contextMenu";
            this._contextMenu.ShowImageMargin = false;
            this._contextMenu.Size = new System.Drawing.Size(176, 26);
            this._contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleContextMenuOpening);
            // 
            // _removeFromFavoritesMenu
            // 
            this._removeFromFavoritesMenu.Name = "_removeFromFavoritesMenu";
            this._removeFromFavoritesMenu.Size = new System.Drawing.Size(175, 22);
            this._removeFromFavoritesMenu.Text = "Remove from Favorites";
            this._removeFromFavoritesMenu.Click += new System.EventHandler(this.RemoveFromFavoritesHandler);
            // 
            // FavoritesRemoteAccountsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._favoritesList);
            this.Name = "FavoritesRemoteAccountsControl";
            this.Size = new System.Drawing.Size(771, 400);
            this._contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private RemoteAccountsListControl _favoritesList;
        private System.Windows.Forms.ContextMenuStrip _contextMenu;
        private System.Windows.Forms.ToolStripMenuItem _removeFromFavoritesMenu;
    }
}
