/*
 * Lists installed driver packages in an ObjectListView and lets the user add, update, remove and
 * refresh them. The constructor wires sorting and cell text for the version, last-used and status
 * columns, Load fills the list from C4System's installed applications, and refresh rescans and
 * reloads it. Add and update both go through DownloadAndInstall, which starts a download through
 * the update manager and waits in a message-pumping loop until the completion handler clears a
 * flag. It then installs the file, or moves it to a delayed-install folder. Updating a package
 * that is currently loaded sets a flag that makes closing the form return DialogResult.Yes instead
 * of No.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Client.UpdatesWebService;
using BrightIdeasSoftware;

namespace Quasario.Designer.Controls
{
	public class DriverPackagesForm : SizeManagedForm
	{
		
		
		/// <summary>
		/// Keeps the progress panel (Panel2) collapsed until a download, install or removal shows
		/// it.
		/// </summary>
		public DriverPackagesForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            splitContainer1.Panel2Collapsed = true;
            m_packagesListView.CustomSorter = delegate(OLVColumn column, SortOrder order)
            {
                // When the list sorts by a column, only the version and last-used columns get a
                // custom comparer; for any other column this delegate sets no sorter.
                if (column == m_versionColumn)
                {
                    m_packagesListView.ListViewItemSorter = new VersionComparer(order);
                }
                else if (column == m_lastusedColumn)
                {
                    m_packagesListView.ListViewItemSorter = new DateTimeComparer(order);
                }
            };
            m_versionColumn.AspectGetter = delegate(object x)
            {                
                // Rows whose object is null or not a C4DriversEntry get an empty cell.
                return (x != null && x is C4DriversEntry) ? ((C4DriversEntry)x).DisplayVersion.ToString() : string.Empty;
            };
           
            m_lastusedColumn.AspectGetter = delegate(object x)
            {
                if (x != null && x is C4DriversEntry)
                {
                    // The first branch covers anything after midnight today; the second covers
                    // only the last 24 hours. For example, at 10:00 an entry used yesterday at
                    // 09:00 falls through and shows its long date.
                    if (((C4DriversEntry)x).LastUsed.CompareTo(DateTime.Today) == 1)
                        return "Today";
                    else if (((C4DriversEntry)x).LastUsed.CompareTo(DateTime.Now.AddDays(-1.0)) == 1)
                        return "Yesterday";
                    else
                        return ((C4DriversEntry)x).LastUsed.ToLongDateString();
                }
                return string.Empty;                
            };

            m_statusColumn.AspectGetter = delegate(object x)
            {
                if (x == null || !(x is C4DriversEntry))
                {
                    return string.Empty;
                }
                C4DriversEntry y = x as C4DriversEntry;

                if (y == null)
                    return string.Empty;

                // UpdateAvailable is nullable, and null counts as no update, so such rows read "Up
                // to date".
                if (y.UpdateAvailable.GetValueOrDefault() == true)
                {
                    // The version text is the package file name with ".exe" removed and then its
                    // first eight characters dropped; a loaded package also tells the user a
                    // restart is needed.
                    if (y.CurrentlyLoaded)
                        return string.Format("Update Available ({0}), Restart required to take effect.", y.Package.FileName.Replace(".exe", "").Substring(8));                 
                    else
                        return string.Format("Update Available ({0})", y.Package.FileName.Replace(".exe", "").Substring(8));
                }
                else
                {
                    return "Up to date";
                }
            };
		}

	    /// <summary>
	    /// Orders list rows by LastUsed. Each argument is an OLVListItem whose RowObject is
	    /// expected to be a C4DriversEntry, and descending order just swaps the operands.
	    /// </summary>
	    class DateTimeComparer : IComparer
		{
            private SortOrder _order;

			public DateTimeComparer(SortOrder order) 
            {
                _order = order;
            }
			
			public int Compare(object x, object y)
			{
                C4DriversEntry item1 = ((OLVListItem) x).RowObject as C4DriversEntry;
                C4DriversEntry item2 = ((OLVListItem) y).RowObject as C4DriversEntry;
				// If either row object is not an entry, the cast yields null and the resulting
				// NullReferenceException is caught, so that pair compares as equal.
				try
				{
					return _order == SortOrder.Ascending 
						? item1.LastUsed.CompareTo(item2.LastUsed) 
						: item2.LastUsed.CompareTo(item1.LastUsed);
				}
				catch (NullReferenceException)
				{
					return 0;
				}
				catch (ArgumentException)
				{
					return 0;
				}
			}
		}

        /// <summary>
        /// Same scheme as DateTimeComparer, but ordering by DisplayVersion through
        /// CompareMajorMinorRevisionBuildTo.
        /// </summary>
        class VersionComparer : IComparer
		{
            private SortOrder _order;

			public VersionComparer(SortOrder order) 
            {
                _order = order;
            }
			
			public int Compare(object x, object y)
			{
                C4DriversEntry item1 = ((OLVListItem) x).RowObject as C4DriversEntry;
                C4DriversEntry item2 = ((OLVListItem) y).RowObject as C4DriversEntry;
				try
				{
					return _order == SortOrder.Ascending 
                        ? item1.DisplayVersion.CompareMajorMinorRevisionBuildTo(item2.DisplayVersion) 
                        : item2.DisplayVersion.CompareMajorMinorRevisionBuildTo(item1.DisplayVersion);
				}
				catch (NullReferenceException)
				{
					return 0;
				}
				catch (ArgumentException )
				{
					return 0;
				}
			}
		}

        private static readonly Interfaces.IConfiguredLogger log = Quasario.Client.Logger.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Private Member Variables
	    /// <summary>
	    /// Set when a currently loaded package is updated; FormClosing turns it into
	    /// DialogResult.Yes.
	    /// </summary>
	    private bool m_rebootNeeded;
	    /// <summary>
	    /// True from the start of a download until the completion handler clears it;
	    /// DownloadAndInstall polls it.
	    /// </summary>
	    private bool m_downloadingPackage;
	    /// <summary>
	    /// Set by the completion handler when the download was cancelled or raised an error, so no
	    /// install is attempted.
	    /// </summary>
	    private bool m_downloadFailed;
	    // Required designer variable.
	    private System.ComponentModel.IContainer components = null;
	    private System.Windows.Forms.Button m_addButton;
	    private System.Windows.Forms.Button m_refreshButton;
	    private System.Windows.Forms.ProgressBar progressBar1;
	    private ObjectListView m_packagesListView;
	    private Button m_removeButton;
	    private Button m_updateButton;
	    private OLVColumn m_versionColumn;
	    private OLVColumn m_statusColumn;
	    private Label label1;
	    private OLVColumn m_lastusedColumn;
	    private Label progressLabel;
	    private SplitContainer splitContainer1;
        #endregion // Private Member Variables

        /// <summary>
        /// Clears the list before adding, so repeated calls from refresh replace the rows instead
        /// of appending duplicates.
        /// </summary>
        private void DriverPackagesForm_Load(object sender, EventArgs e)
		{         
            m_packagesListView.ClearObjects();
            m_packagesListView.AddObjects(C4System.Instance.InstalledComposerApplications.DriverPackages);
        }

        private void m_packagesListView_FormatRow(object sender, FormatRowEventArgs e)
        {
            if (e.Model == null)
                return;

            // Green marks an update that can be installed now and red marks one blocked by the
            // package being loaded; other rows keep the default colours.
            if (((C4DriversEntry)e.Model).UpdateAvailable.GetValueOrDefault() == true && ((C4DriversEntry)e.Model).CurrentlyLoaded == false)
            {
                e.Item.ForeColor = Color.Green;
                e.Item.SelectedForeColor = Color.LightGreen;
            }
            else if (((C4DriversEntry)e.Model).UpdateAvailable.GetValueOrDefault() == true && ((C4DriversEntry)e.Model).CurrentlyLoaded == true)
            {
                e.Item.ForeColor = Color.Red;
                e.Item.SelectedForeColor = Color.LightSalmon;
            }
        }

        private void m_packagesListView_CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
        {
            if (e.Model == null)
                return;
            C4DriversEntry entry = e.Model as C4DriversEntry;
            if (entry == null)
                return;

            // The tooltip only changes for loaded packages with an update, matching the red rows.
            if (entry.UpdateAvailable.GetValueOrDefault() == true && entry.CurrentlyLoaded == true)
            {
                e.Title = string.Format("OS Management Package ({0})", entry.DisplayVersion);
                e.Text = "This OS Management Package is currently loaded and cannot be updated.\rComposer needs to be restarted so the libraries can be updated.";
            }
        }

        void D_OnUpdateClicked(object sender, C4DriversEntry e)
        {
            this.Cursor = Cursors.WaitCursor;
            // A loaded package is downloaded for delayed install rather than installed, so a
            // restart is flagged first.
            if (e.CurrentlyLoaded)
                m_rebootNeeded = true;            
            DownloadAndInstall(e.Package, e.CurrentlyLoaded);
            this.Cursor = Cursors.Default;
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Rescans the installed applications before reloading, so the list reflects the new
            // state on disk.
            C4System.Instance.InstalledComposerApplications.RefreshInstalledApplications();
            DriverPackagesForm_Load(sender, e);
            this.Cursor = Cursors.Default;         
        }

        void D_OnRemoveClicked(object sender, C4DriversEntry e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.splitContainer1.Panel2Collapsed = false;
            this.progressLabel.Text = string.Format("Removing {0} ...", e.DisplayVersion.ToString());            
            // Forces a repaint before the synchronous removal so the progress text is visible
            // while the UI thread is busy.
            this.Update(); // make sure we get a UI update, so the user knows whats going on...
            e.RemoveRegistryEntry();            
            C4System.Instance.UpdateManager.RemoveInstalledPackage(e);
            this.splitContainer1.Panel2Collapsed = true;
            refreshButton_Click(this, new EventArgs());
            this.Cursor = Cursors.Default;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            var form = new AvailableDriversVersionsForm();
            form.StartPosition = FormStartPosition.CenterParent;
            // Each checked package is installed immediately (no delayed install), and the list is
            // refreshed after each one.
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                var items = form.CheckedItems;
                foreach (Package i in items)
                {
                    DownloadAndInstall(i, false);
                    refreshButton_Click(sender, e);
                }
            }
        }

        private void DownloadAndInstall(Package package, bool delayedInstall)
        {
            if (package == null)
                return;

            var fileName = Path.GetFileName(package.FileName);
            // The package is downloaded into the temp folder under its own file name, overwriting
            // nothing outside that folder by name choice.
            var path = Path.Combine(Path.GetTempPath(), fileName);
            this.splitContainer1.Panel2Collapsed = false;
            m_downloadingPackage = true;
            m_downloadFailed = false;
            // Handlers are subscribed per download, and the completion handler removes both, so
            // repeated downloads do not stack handlers.
            C4System.Instance.UpdateManager.DriverDownloadProgress += new WebFileDownloadProgressHandler(UpdateManager_DriverDownloadProgress);
            C4System.Instance.UpdateManager.DriverDownloadComplete += new WebFileDownloadCompleteHandler(UpdateManager_DriverDownloadComplete);
            C4System.Instance.UpdateManager.DownloadDriverPackage(package, path);
            this.progressLabel.Text = string.Format("Downloading {0} ...", package.Description);
            // DoEvents keeps the form's message loop running during the wait, and the 250 ms sleep
            // keeps the loop from spinning at full CPU.
            while (m_downloadingPackage) // wait for the dl to complete
            {
                Application.DoEvents();
                Thread.Sleep(250);
            }

            // A failed or cancelled download leaves no whole package to install.
            if (m_downloadFailed)
            {
                this.splitContainer1.Panel2Collapsed = true;
                return;
            }

            // When delayed, the downloaded file is moved into DelayedInstallPath instead of
            // installed; a failed move is logged and shown to the user, and the panel stays open.
            if (delayedInstall)
            {
                if (!Directory.Exists(FileManager.DelayedInstallPath))
                    Directory.CreateDirectory(FileManager.DelayedInstallPath);

                try
                {
                    File.Move(path, Path.Combine(FileManager.DelayedInstallPath, fileName));
                }
                catch(Exception ex)
                {
                    log.Error(ex.Message);
                    C4System.Instance.ShowMessageBox(ex.Message, C4System.Instance.ApplicationTargetName,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                this.progressLabel.Text = string.Format("Installing {0} ...", package.Description);
                C4System.Instance.UpdateManager.InstallPackage(path);
                this.splitContainer1.Panel2Collapsed = true;
            }
        }

        void UpdateManager_DriverDownloadComplete(AsyncCompletedEventArgs e)
        {
            this.progressBar1.Visible = false;
            // Clearing m_downloadingPackage here ends the polling loop in DownloadAndInstall, so
            // m_downloadFailed is set before it.
            m_downloadFailed = e.Cancelled || e.Error != null;
            m_downloadingPackage = false;
            // Removing a new delegate for the same method and target unsubscribes the one added in
            // DownloadAndInstall, because delegates compare equal by target and method.
            C4System.Instance.UpdateManager.DriverDownloadProgress -= new WebFileDownloadProgressHandler(UpdateManager_DriverDownloadProgress);
            C4System.Instance.UpdateManager.DriverDownloadComplete -= new WebFileDownloadCompleteHandler(UpdateManager_DriverDownloadComplete);
        }

        void UpdateManager_DriverDownloadProgress(System.Net.DownloadProgressChangedEventArgs e)
        {
            this.progressBar1.Visible = true;
            // Casting to int caps correct display at 2 GB; while the size is unknown (-1) the bytes
            // received so far stand in for it.
            this.progressBar1.Maximum = (int)Math.Max(e.TotalBytesToReceive, e.BytesReceived);
            // Maximum is set first so Value never exceeds it, since a ProgressBar rejects a Value
            // above Maximum.
            this.progressBar1.Value = (int)e.BytesReceived;
        }

        private void m_updateButton_Click(object sender, EventArgs e)
        {
            foreach (C4DriversEntry item in m_packagesListView.SelectedObjects)
            {
                // Selected rows without an available update are skipped; each updated row is
                // followed by a full refresh.
                if (item.UpdateAvailable.GetValueOrDefault() == true)
                {
                    D_OnUpdateClicked(sender, item);
                    refreshButton_Click(sender, e);
                }
            }
        }

        private void m_removeButton_Click(object sender, EventArgs e)
        {
            foreach (C4DriversEntry item in m_packagesListView.SelectedObjects)
            {
                // Each removal refreshes the list itself, so no refresh follows here.
                D_OnRemoveClicked(sender, item);
            }
        }

        private void DriverPackagesForm_Shown(object sender, EventArgs e)
        {
            // Offline, adding is disabled and the "Unable to check for updates." label is shown
            // instead.
            m_addButton.Enabled = C4System.Instance.OnlineServicesAvailable;
            this.label1.Visible = !C4System.Instance.OnlineServicesAvailable;
        }

        private void DriverPackagesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form's caller reads Yes as a request for restart because a loaded package was
            // updated.
            if (m_rebootNeeded)
                this.DialogResult = DialogResult.Yes;
            else
                this.DialogResult = DialogResult.No;

        }

        private void m_packagesListView_SelectionChanged(object sender, EventArgs e)
        {
            // Both Update and Remove need a selection and online services; with either missing,
            // both stay disabled.
            m_updateButton.Enabled = m_removeButton.Enabled = (m_packagesListView.SelectedObjects.Count > 0) && C4System.Instance.OnlineServicesAvailable;
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's components container is only disposed on an explicit Dispose;
			// base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverPackagesForm));
            this.m_addButton = new System.Windows.Forms.Button();
            this.m_refreshButton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.m_packagesListView = new BrightIdeasSoftware.ObjectListView();
            this.m_versionColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_lastusedColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_statusColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_removeButton = new System.Windows.Forms.Button();
            this.m_updateButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.progressLabel = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.m_packagesListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_addButton
            // 
            this.m_addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_addButton.FlatAppearance.BorderSize = 0;
            this.m_addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_addButton.Location = new System.Drawing.Point(418, 10);
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.Size = new System.Drawing.Size(80, 23);
            this.m_addButton.TabIndex = 1;
            this.m_addButton.Text = "Add";
            this.m_addButton.UseVisualStyleBackColor = true;
            this.m_addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // m_refreshButton
            // 
            this.m_refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_refreshButton.FlatAppearance.BorderSize = 0;
            this.m_refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_refreshButton.Location = new System.Drawing.Point(514, 10);
            this.m_refreshButton.Margin = new System.Windows.Forms.Padding(1);
            this.m_refreshButton.Name = "m_refreshButton";
            this.m_refreshButton.Size = new System.Drawing.Size(80, 23);
            this.m_refreshButton.TabIndex = 2;
            this.m_refreshButton.Text = "Refresh";
            this.m_refreshButton.UseVisualStyleBackColor = true;
            this.m_refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(12, 31);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(582, 21);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.Visible = false;
            // 
            // m_packagesListView
            // 
            this.m_packagesListView.AllColumns.Add(this.m_versionColumn);
            this.m_packagesListView.AllColumns.Add(this.m_lastusedColumn);
            this.m_packagesListView.AllColumns.Add(this.m_statusColumn);
            this.m_packagesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_packagesListView.CellEditUseWholeCell = false;
            this.m_packagesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_versionColumn,
            this.m_lastusedColumn,
            this.m_statusColumn});
            this.m_packagesListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_packagesListView.FullRowSelect = true;
            this.m_packagesListView.HasCollapsibleGroups = false;
            this.m_packagesListView.HideSelection = false;
            this.m_packagesListView.Location = new System.Drawing.Point(12, 45);
            this.m_packagesListView.Name = "m_packagesListView";
            this.m_packagesListView.SelectColumnsMenuStaysOpen = false;
            this.m_packagesListView.SelectColumnsOnRightClick = false;
            this.m_packagesListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.m_packagesListView.ShowGroups = false;
            this.m_packagesListView.ShowItemToolTips = true;
            this.m_packagesListView.Size = new System.Drawing.Size(582, 279);
            this.m_packagesListView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.m_packagesListView.TabIndex = 4;
            this.m_packagesListView.TintSortColumn = true;
            this.m_packagesListView.UseCompatibleStateImageBehavior = false;
            this.m_packagesListView.UseFilterIndicator = true;
            this.m_packagesListView.UseFiltering = true;
            this.m_packagesListView.View = System.Windows.Forms.View.Details;
            this.m_packagesListView.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.m_packagesListView_CellToolTipShowing);
            this.m_packagesListView.FormatRow += new System.EventHandler<BrightIdeasSoftware.FormatRowEventArgs>(this.m_packagesListView_FormatRow);
            this.m_packagesListView.SelectionChanged += new System.EventHandler(this.m_packagesListView_SelectionChanged);
            // 
            // m_versionColumn
            // 
            this.m_versionColumn.AutoCompleteEditor = false;
            this.m_versionColumn.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.m_versionColumn.Groupable = false;
            this.m_versionColumn.Hideable = false;
            this.m_versionColumn.IsEditable = false;
            this.m_versionColumn.Text = "Version";
            this.m_versionColumn.Width = 143;
            // 
            // m_lastusedColumn
            // 
            this.m_lastusedColumn.Text = "Last Used";
            this.m_lastusedColumn.Width = 146;
            // 
            // m_statusColumn
            // 
            this.m_statusColumn.AutoCompleteEditor = false;
            this.m_statusColumn.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.m_statusColumn.FillsFreeSpace = true;
            this.m_statusColumn.Groupable = false;
            this.m_statusColumn.Hideable = false;
            this.m_statusColumn.IsEditable = false;
            this.m_statusColumn.Text = "Status";
            this.m_statusColumn.UseFiltering = false;
            this.m_statusColumn.Width = 383;
            // 
            // m_removeButton
            // 
            this.m_removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_removeButton.Enabled = false;
            this.m_removeButton.FlatAppearance.BorderSize = 0;
            this.m_removeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_removeButton.Location = new System.Drawing.Point(110, 332);
            this.m_removeButton.Margin = new System.Windows.Forms.Padding(1);
            this.m_removeButton.Name = "m_removeButton";
            this.m_removeButton.Size = new System.Drawing.Size(80, 23);
            this.m_removeButton.TabIndex = 6;
            this.m_removeButton.Text = "Remove";
            this.m_removeButton.UseVisualStyleBackColor = true;
            this.m_removeButton.Click += new System.EventHandler(this.m_removeButton_Click);
            // 
            // m_updateButton
            // 
            this.m_updateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_updateButton.Enabled = false;
            this.m_updateButton.FlatAppearance.BorderSize = 0;
            this.m_updateButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_updateButton.Location = new System.Drawing.Point(12, 332);
            this.m_updateButton.Name = "m_updateButton";
            this.m_updateButton.Size = new System.Drawing.Size(80, 23);
            this.m_updateButton.TabIndex = 5;
            this.m_updateButton.Text = "Update";
            this.m_updateButton.UseVisualStyleBackColor = true;
            this.m_updateButton.Click += new System.EventHandler(this.m_updateButton_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(449, 337);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Unable to check for updates.";
            this.label1.Visible = false;
            // 
            // progressLabel
            // 
            this.progressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressLabel.Location = new System.Drawing.Point(12, 4);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(582, 25);
            this.progressLabel.TabIndex = 8;
            this.progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.m_packagesListView);
            this.splitContainer1.Panel1.Controls.Add(this.m_refreshButton);
            this.splitContainer1.Panel1.Controls.Add(this.m_removeButton);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.m_updateButton);
            this.splitContainer1.Panel1.Controls.Add(this.m_addButton);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.progressLabel);
            this.splitContainer1.Panel2.Controls.Add(this.progressBar1);
            this.splitContainer1.Size = new System.Drawing.Size(606, 424);
            this.splitContainer1.SplitterDistance = 368;
            this.splitContainer1.TabIndex = 9;
            // 
            // DriverPackagesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 424);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DriverPackagesForm";
            this.Text = "Installed OS Management Package Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DriverPackagesForm_FormClosing);
            this.Load += new System.EventHandler(this.DriverPackagesForm_Load);
            this.Shown += new System.EventHandler(this.DriverPackagesForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.m_packagesListView)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
