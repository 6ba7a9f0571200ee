/*
 * Wraps a fast object list of account rows and offers preset column layouts. Each layout change
 * sets column visibility and then calls RebuildColumns, because the list only shows a change to
 * IsVisible after a rebuild.
 */
using BrightIdeasSoftware;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccess.UIv2
{
    public partial class RemoteAccountsListControl : System.Windows.Forms.UserControl
    {
        public RemoteAccountsListControl()
        {
            InitializeComponent();

            // Shows the support flag as Yes or No text, and rows that are not a Customer also show
            // "No".
            AllowSupportColumn.AspectGetter += 
                rowObject => rowObject is Customer remote ? remote.AllowSupport ? "Yes" : "No" : "No";
        }
        
        public void ShowControllerColumn()
        {
            // Returning early skips a needless rebuild when the column is already shown.
            if (CommonNameColumn.IsVisible) {
                return;
            }

            CommonNameColumn.IsVisible = true;
            AccountsView.RebuildColumns();
        }
        
        public void HideControllerColumn()
        {
            if (!CommonNameColumn.IsVisible) {
                return;
            }

            CommonNameColumn.IsVisible = false;
            AccountsView.RebuildColumns();
        }
        
        public void ShortView()
        {
            // The short layout uses widths of 150, 200 and 135, hides four detail columns, and
            // shows Connect As and Last Connection.
            AccountNameColumn.Width = 150;
            EmailColumn.Width = 200;
            LastConnectionAttemptColumn.Width = 135;
            
            CommonNameColumn.IsVisible = false;
            VersionColumn.IsVisible = false;
            AllowSupportColumn.IsVisible = false;
            ServiceLevelColumn.IsVisible = false;
            ConnectAsColumn.IsVisible = true;
            LastConnectionAttemptColumn.IsVisible = true;
            AccountsView.RebuildColumns();
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing)
            {
                // Turning notification off first stops the list from listening to property changes
                // on its model objects before it is disposed.
                AccountsView.UseNotifyPropertyChanged = false;
            }
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }
    }
}
