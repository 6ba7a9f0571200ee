using System.Drawing;
using BrightIdeasSoftware;

namespace Quasario.RemoteAccess.UIv2
{
    partial class RemoteAccountsListControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AccountsView = new BrightIdeasSoftware.FastObjectListView();
            this.AccountNameColumn = new BrightIdeasSoftware.OLVColumn();
            this.CustomerColumn = new BrightIdeasSoftware.OLVColumn();
            this.EmailColumn = new BrightIdeasSoftware.OLVColumn();
            this.CommonNameColumn = new BrightIdeasSoftware.OLVColumn();
            this.VersionColumn = new BrightIdeasSoftware.OLVColumn();
            this.AllowSupportColumn = new BrightIdeasSoftware.OLVColumn();
            this.ServiceLevelColumn = new BrightIdeasSoftware.OLVColumn();
            this.ConnectAsColumn = new BrightIdeasSoftware.OLVColumn();
            this.LastConnectionAttemptColumn = new BrightIdeasSoftware.OLVColumn();
            ((System.ComponentModel.ISupportInitialize)(this.AccountsView)).BeginInit();
            this.SuspendLayout();
            // 
            // AccountsView
            // 
            this.AccountsView.AllColumns.Add(this.AccountNameColumn);
            this.AccountsView.AllColumns.Add(this.CustomerColumn);
            this.AccountsView.AllColumns.Add(this.EmailColumn);
            this.AccountsView.AllColumns.Add(this.CommonNameColumn);
            this.AccountsView.AllColumns.Add(this.VersionColumn);
            this.AccountsView.AllColumns.Add(this.AllowSupportColumn);
            this.AccountsView.AllColumns.Add(this.ServiceLevelColumn);
            this.AccountsView.AllColumns.Add(this.ConnectAsColumn);
            this.AccountsView.AllColumns.Add(this.LastConnectionAttemptColumn);
            this.AccountsView.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.AccountsView.CellEditUseWholeCell = false;
            this.AccountsView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.AccountNameColumn,
            this.CustomerColumn,
            this.EmailColumn,
            this.VersionColumn,
            this.AllowSupportColumn,
            this.ServiceLevelColumn});
            this.AccountsView.Cursor = System.Windows.Forms.Cursors.Default;
            this.AccountsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccountsView.FullRowSelect = true;
            this.AccountsView.HideSelection = false;
            this.AccountsView.Location = new System.Drawing.Point(0, 0);
            this.AccountsView.Name = "AccountsView";
            this.AccountsView.ShowGroups = false;
            this.AccountsView.ShowItemCountOnGroups = true;
            this.AccountsView.Size = new System.Drawing.Size(775, 350);
            this.AccountsView.TabIndex = 0;
            this.AccountsView.UseAlternatingBackColors = true;
            this.AccountsView.UseCompatibleStateImageBehavior = false;
            this.AccountsView.UseFiltering = true;
            this.AccountsView.UseNotifyPropertyChanged = true;
            this.AccountsView.View = System.Windows.Forms.View.Details;
            this.AccountsView.VirtualMode = true;
            // 
            // AccountNameColumn
            // 
            this.AccountNameColumn.AspectName = "Name";
            this.AccountNameColumn.IsEditable = false;
            this.AccountNameColumn.IsTileViewColumn = true;
            this.AccountNameColumn.Text = "Account";
            this.AccountNameColumn.UseInitialLetterForGroup = true;
            this.AccountNameColumn.Width = 105;
            // 
            // CustomerColumn
            // 
            this.CustomerColumn.AspectName = "FullName";
            this.CustomerColumn.Groupable = false;
            this.CustomerColumn.IsEditable = false;
            this.CustomerColumn.IsTileViewColumn = true;
            this.CustomerColumn.Text = "Customer";
            this.CustomerColumn.Width = 160;
            // 
            // EmailColumn
            // 
            this.EmailColumn.AspectName = "Email";
            this.EmailColumn.Groupable = false;
            this.EmailColumn.IsEditable = false;
            this.EmailColumn.IsTileViewColumn = true;
            this.EmailColumn.Text = "Email";
            this.EmailColumn.Width = 170;
            // 
            // CommonNameColumn
            // 
            this.CommonNameColumn.AspectName = "ControllerCommonName";
            this.CommonNameColumn.IsEditable = false;
            this.CommonNameColumn.IsVisible = false;
            this.CommonNameColumn.Text = "Controller";
            this.CommonNameColumn.Width = 130;
            // 
            // VersionColumn
            // 
            this.VersionColumn.AspectName = "Version";
            this.VersionColumn.IsEditable = false;
            this.VersionColumn.Text = "Version";
            this.VersionColumn.Width = 95;
            // 
            // AllowSupportColumn
            // 
            this.AllowSupportColumn.AspectName = "AllowSupport";
            this.AllowSupportColumn.IsEditable = false;
            this.AllowSupportColumn.Searchable = false;
            this.AllowSupportColumn.Text = "Remote Service";
            this.AllowSupportColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.AllowSupportColumn.Width = 100;
            // 
            // ServiceLevelColumn
            // 
            this.ServiceLevelColumn.AspectName = "ServiceLevel";
            this.ServiceLevelColumn.IsEditable = false;
            this.ServiceLevelColumn.Text = "Service Level";
            this.ServiceLevelColumn.Width = 100;
            // 
            // ConnectAsColumn
            // 
            this.ConnectAsColumn.AspectName = "ConnectAs";
            this.ConnectAsColumn.IsVisible = false;
            this.ConnectAsColumn.Searchable = false;
            this.ConnectAsColumn.Text = "Connect As";
            this.ConnectAsColumn.Width = 120;
            // 
            // LastConnectionAttemptColumn
            // 
            this.LastConnectionAttemptColumn.AspectName = "LastConnectionAttempt";
            this.LastConnectionAttemptColumn.Groupable = false;
            this.LastConnectionAttemptColumn.IsVisible = false;
            this.LastConnectionAttemptColumn.Searchable = false;
            this.LastConnectionAttemptColumn.Text = "Last Connection";
            // 
            // RemoteAccountsListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AccountsView);
            this.Name = "RemoteAccountsListControl";
            this.Size = new System.Drawing.Size(775, 350);
            ((System.ComponentModel.ISupportInitialize)(this.AccountsView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public BrightIdeasSoftware.FastObjectListView AccountsView;
        public BrightIdeasSoftware.OLVColumn AccountNameColumn;
        public BrightIdeasSoftware.OLVColumn CustomerColumn;
        public BrightIdeasSoftware.OLVColumn EmailColumn;
        public BrightIdeasSoftware.OLVColumn CommonNameColumn;
        public BrightIdeasSoftware.OLVColumn VersionColumn;
        public BrightIdeasSoftware.OLVColumn AllowSupportColumn;
        public BrightIdeasSoftware.OLVColumn ServiceLevelColumn;
        public BrightIdeasSoftware.OLVColumn ConnectAsColumn;
        public BrightIdeasSoftware.OLVColumn LastConnectionAttemptColumn;
    }
}
