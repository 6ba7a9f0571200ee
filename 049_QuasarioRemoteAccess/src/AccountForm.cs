/*
 * Shows a modal dialog that lists remote accounts, authenticates the current dealer login once the
 * form is visible, and then fills in account details in the background until the user picks an
 * account to connect to. AuthenticateAsync runs the service calls on a thread-pool task. On
 * success, PopulateAccountList starts m_bgw, which looks up details only for rows now on screen
 * and reports each updated Account back to the UI thread for redrawing. Selecting a row without a
 * UUID runs selected_bgw for that single account. Connect, remove and a new selection lookup all
 * cancel the workers and poll every 250 ms until they stop, because a BackgroundWorker cannot be
 * restarted while busy. Column layout is restored from settings on load and saved on close.
 */
#region Using Directives

using BrightIdeasSoftware;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Client.Settings;
using Quasario.Designer.Interfaces;
using Quasario.RemoteAccess.Properties;

#endregion

namespace Quasario.RemoteAccess
{
    /// <summary>
    /// The caller reads Account after an OK result. AccountList gives the caller the manually added
    /// entries, and its setter also supplies the list that the editing methods keep in step with
    /// the view.
    /// </summary>
    public class AccountForm : SizeManagedForm
    {
        /// <summary>
        /// Logger resolved by reflection from the declaring type, so it is keyed by this form's
        /// type.
        /// </summary>
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Status bar text shown whenever AuthenticateAsync returns false, both on first show and
        /// after the login is edited.
        /// </summary>
        private const string AUTHENTICATION_FAILURE_MESSAGE = "Authentication failed";

        /// <summary>
        /// Lets GetTopIndex re-invoke itself on the UI thread through Control.Invoke when m_bgw's
        /// worker thread calls it.
        /// </summary>
        public delegate int GetTopIndexDelegate();

        /// <summary>
        /// Same marshalling as GetTopIndexDelegate, carrying the row index as the single Invoke
        /// argument.
        /// </summary>
        public delegate Rectangle GetCurrentItemBoundsDelegate(int index);

        /// <summary>
        /// One busy dialog reused for every authentication; AuthenticateAsync shows it only if it
        /// is not already visible and hides it before any message box.
        /// </summary>
        private readonly ProgressDialog m_pdialog = new ProgressDialog();

        public AccountForm()
        {
            InitializeComponent();

            // Each AspectGetter turns a row's Account into the cell value and yields an empty
            // string for a null row. Columns are looked up by their header text, so a column's
            // Text and this lookup must match.
            m_accountlistOLV.GetColumn(olvColumn5.Text).AspectGetter = o => { return (o != null) ? ((Account)o).Name : string.Empty; };
            m_accountlistOLV.GetColumn(olvColumn1.Text).AspectGetter = o => { return (o != null) ? ((Account)o).ServiceLevel : string.Empty; };
            m_accountlistOLV.GetColumn(olvColumn2.Text).AspectGetter = o => { return (o != null) ? ((Account)o).OSVersion : string.Empty; };
            // The bool is turned into "Yes"/"No" so that the MappedImageRenderer below can key on
            // it: "Yes" draws the checkmark resource and "No" maps to an empty string instead of
            // an image.
            m_accountlistOLV.GetColumn(olvColumn3.Text).AspectGetter = o => { return (o != null) ? ((Account)o).AllowsSupport ? "Yes" : "No" : string.Empty; };
            olvColumn3.Renderer = new MappedImageRenderer(new object[] {
                "Yes", Resources.checkmark,
                "No", string.Empty,
                });

            // The Online column uses the same Yes/No mapping, but AccountForm_OnLoad hides it
            // after restoring the saved layout.
            m_accountlistOLV.GetColumn(olvColumn4.Text).AspectGetter = o => { return (o != null) ? ((Account)o).Online ? "Yes" : "No" : string.Empty; };
            olvColumn4.Renderer = new MappedImageRenderer(new object[] {
                "Yes", Resources.checkmark,
                "No", string.Empty,
                });

            // set some visual properties of select busy dialog
            m_pdialog.AllowCancel = false;
            // While authenticating, the dialog shows only its label: it has no cancel button and
            // no progress bar.
            m_pdialog.ProgressVisible = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_removeButton = new System.Windows.Forms.Button();
            this.m_addButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_connectButton = new System.Windows.Forms.Button();
            this.m_accountlistOLV = new BrightIdeasSoftware.FastObjectListView();
            this.olvColumn5 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn4 = new BrightIdeasSoftware.OLVColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_usernameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_editloginButton = new System.Windows.Forms.Button();
            this.m_bgw = new System.ComponentModel.BackgroundWorker();
            this.selected_bgw = new System.ComponentModel.BackgroundWorker();
            this.m_editButton = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_accountlistOLV)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_removeButton
            // 
            this.m_removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_removeButton.Enabled = false;
            this.m_removeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_removeButton.Location = new System.Drawing.Point(3, 148);
            this.m_removeButton.Name = "m_removeButton";
            this.m_removeButton.Size = new System.Drawing.Size(75, 23);
            this.m_removeButton.TabIndex = 16;
            this.m_removeButton.Text = "Remove";
            this.m_removeButton.Click += new System.EventHandler(this.OnClickRemove);
            // 
            // m_addButton
            // 
            this.m_addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_addButton.Location = new System.Drawing.Point(3, 90);
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.Size = new System.Drawing.Size(75, 23);
            this.m_addButton.TabIndex = 15;
            this.m_addButton.Text = "Add";
            this.m_addButton.Click += new System.EventHandler(this.OnClickAdd);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(605, 39);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 14;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // m_connectButton
            // 
            this.m_connectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_connectButton.Enabled = false;
            this.m_connectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_connectButton.Location = new System.Drawing.Point(605, 7);
            this.m_connectButton.Name = "m_connectButton";
            this.m_connectButton.Size = new System.Drawing.Size(75, 23);
            this.m_connectButton.TabIndex = 13;
            this.m_connectButton.Text = "Connect";
            this.m_connectButton.Click += new System.EventHandler(this.m_connectButton_Click);
            // 
            // m_accountlistOLV
            // 
            this.m_accountlistOLV.AllColumns.Add(this.olvColumn5);
            this.m_accountlistOLV.AllColumns.Add(this.olvColumn1);
            this.m_accountlistOLV.AllColumns.Add(this.olvColumn2);
            this.m_accountlistOLV.AllColumns.Add(this.olvColumn3);
            this.m_accountlistOLV.AllColumns.Add(this.olvColumn4);
            this.m_accountlistOLV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_accountlistOLV.CellEditUseWholeCell = false;
            this.m_accountlistOLV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn5,
            this.olvColumn1,
            this.olvColumn2,
            this.olvColumn3,
            this.olvColumn4});
            this.m_accountlistOLV.ContextMenuStrip = this.contextMenuStrip1;
            this.m_accountlistOLV.CopySelectionOnControlC = false;
            this.m_accountlistOLV.CopySelectionOnControlCUsesDragSource = false;
            this.m_accountlistOLV.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_accountlistOLV.EmptyListMsg = "";
            this.m_accountlistOLV.FullRowSelect = true;
            this.m_accountlistOLV.HasCollapsibleGroups = false;
            this.m_accountlistOLV.HideSelection = false;
            this.m_accountlistOLV.Location = new System.Drawing.Point(12, 39);
            this.m_accountlistOLV.Name = "m_accountlistOLV";
            this.m_accountlistOLV.ShowGroups = false;
            this.m_accountlistOLV.ShowItemToolTips = true;
            this.m_accountlistOLV.Size = new System.Drawing.Size(587, 317);
            this.m_accountlistOLV.TabIndex = 17;
            this.m_accountlistOLV.UseCompatibleStateImageBehavior = false;
            this.m_accountlistOLV.UseFilterIndicator = true;
            this.m_accountlistOLV.UseFiltering = true;
            this.m_accountlistOLV.View = System.Windows.Forms.View.Details;
            this.m_accountlistOLV.VirtualMode = true;
            this.m_accountlistOLV.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.m_accountlistOLV_CellToolTipShowing);
            this.m_accountlistOLV.FormatRow += new System.EventHandler<BrightIdeasSoftware.FormatRowEventArgs>(this.m_accountlistOLV_FormatRow);
            this.m_accountlistOLV.SelectionChanged += new System.EventHandler(this.m_accountlistOLV_SelectionChanged);
            this.m_accountlistOLV.Scroll += new System.EventHandler<System.Windows.Forms.ScrollEventArgs>(this.m_accountlistOLV_Scroll);
            this.m_accountlistOLV.SelectedIndexChanged += new System.EventHandler(this.m_accountlistOLV_SelectedIndexChanged);
            this.m_accountlistOLV.DoubleClick += new System.EventHandler(this.m_connectButton_Click);
            this.m_accountlistOLV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_accountlistOLV_KeyUp);
            // 
            // olvColumn5
            // 
            this.olvColumn5.AutoCompleteEditor = false;
            this.olvColumn5.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.olvColumn5.FillsFreeSpace = true;
            this.olvColumn5.Groupable = false;
            this.olvColumn5.Hideable = false;
            this.olvColumn5.IsEditable = false;
            this.olvColumn5.Text = "Name";
            this.olvColumn5.UseFiltering = false;
            this.olvColumn5.Width = 198;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AutoCompleteEditor = false;
            this.olvColumn1.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.olvColumn1.Groupable = false;
            this.olvColumn1.IsEditable = false;
            this.olvColumn1.Text = "Service Level";
            this.olvColumn1.Width = 111;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AutoCompleteEditor = false;
            this.olvColumn2.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.olvColumn2.Groupable = false;
            this.olvColumn2.IsEditable = false;
            this.olvColumn2.Text = "OS Version";
            this.olvColumn2.Width = 109;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AutoCompleteEditor = false;
            this.olvColumn3.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.olvColumn3.CellVerticalAlignment = System.Drawing.StringAlignment.Center;
            this.olvColumn3.Groupable = false;
            this.olvColumn3.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn3.IsEditable = false;
            this.olvColumn3.Text = "Allows Support";
            this.olvColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn3.Width = 88;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AutoCompleteEditor = false;
            this.olvColumn4.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.olvColumn4.CellVerticalAlignment = System.Drawing.StringAlignment.Center;
            this.olvColumn4.Groupable = false;
            this.olvColumn4.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn4.IsEditable = false;
            this.olvColumn4.Text = "Online";
            this.olvColumn4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(114, 26);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // m_usernameTextBox
            // 
            this.m_usernameTextBox.Location = new System.Drawing.Point(131, 9);
            this.m_usernameTextBox.Name = "m_usernameTextBox";
            this.m_usernameTextBox.ReadOnly = true;
            this.m_usernameTextBox.Size = new System.Drawing.Size(354, 20);
            this.m_usernameTextBox.TabIndex = 18;
            this.m_usernameTextBox.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Using Account Login: ";
            // 
            // m_editloginButton
            // 
            this.m_editloginButton.Location = new System.Drawing.Point(491, 8);
            this.m_editloginButton.Name = "m_editloginButton";
            this.m_editloginButton.Size = new System.Drawing.Size(75, 23);
            this.m_editloginButton.TabIndex = 20;
            this.m_editloginButton.Text = "Edit";
            this.m_editloginButton.UseVisualStyleBackColor = true;
            this.m_editloginButton.Click += new System.EventHandler(this.m_editloginButton_Click);
            // 
            // m_bgw
            // 
            this.m_bgw.WorkerReportsProgress = true;
            this.m_bgw.WorkerSupportsCancellation = true;
            this.m_bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_bgw_DoWork);
            this.m_bgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.m_bgw_ProgressChanged);
            this.m_bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_bgw_RunWorkerCompleted);
            // 
            // selected_bgw
            // 
            this.selected_bgw.WorkerReportsProgress = true;
            this.selected_bgw.WorkerSupportsCancellation = true;
            this.selected_bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.selected_bgw_DoWork);
            this.selected_bgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.selected_bgw_ProgressChanged);
            this.selected_bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.selected_bgw_RunWorkerCompleted);
            // 
            // m_editButton
            // 
            this.m_editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_editButton.Enabled = false;
            this.m_editButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_editButton.Location = new System.Drawing.Point(3, 119);
            this.m_editButton.Name = "m_editButton";
            this.m_editButton.Size = new System.Drawing.Size(75, 23);
            this.m_editButton.TabIndex = 22;
            this.m_editButton.Text = "Edit";
            this.m_editButton.Click += new System.EventHandler(this.m_editButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 359);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(686, 22);
            this.statusStrip1.TabIndex = 23;
            // 
            // statusLabel
            // 
            this.statusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(671, 17);
            this.statusLabel.Spring = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.m_removeButton);
            this.flowLayoutPanel1.Controls.Add(this.m_editButton);
            this.flowLayoutPanel1.Controls.Add(this.m_addButton);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(603, 182);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(81, 174);
            this.flowLayoutPanel1.TabIndex = 24;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // AccountForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(686, 381);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.m_editloginButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_usernameTextBox);
            this.Controls.Add(this.m_accountlistOLV);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_connectButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccountForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Remote Account";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccountForm_FormClosing);
            this.Load += new System.EventHandler(this.AccountForm_OnLoad);
            this.Shown += new System.EventHandler(this.AccountForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.m_accountlistOLV)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button m_removeButton;
        private System.Windows.Forms.Button m_addButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_connectButton;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Runs in virtual mode. Every row object is treated as an Account by the casts throughout
        /// the form.
        /// </summary>
        private BrightIdeasSoftware.FastObjectListView m_accountlistOLV;
        private System.Windows.Forms.TextBox m_usernameTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_editloginButton;
        /// <summary>
        /// Loads details for the one Account passed as its argument, reading the HRef that m_bgw
        /// stored earlier.
        /// </summary>
        private System.ComponentModel.BackgroundWorker selected_bgw;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn5;
        private System.Windows.Forms.Button m_editButton;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        /// <summary>
        /// Loads details for the rows currently visible in the list. Scrolling, selection, connect
        /// and remove cancel it, and it is restarted after each completed scroll.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_bgw;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        #endregion

        /// <summary>
        /// The saved state is restored first and the Online column is hidden afterwards, so it
        /// stays hidden even if the saved layout showed it. RebuildColumns is needed after each
        /// change for it to take effect.
        /// </summary>
        private void AccountForm_OnLoad(object sender, EventArgs e)
        {
            // On the first run the setting is empty, and the designer layout is kept.
            if(!string.IsNullOrEmpty(Settings.Default.AccountListColumns))
            {
                m_accountlistOLV.RestoreState(Convert.FromBase64String(Settings.Default.AccountListColumns));
                m_accountlistOLV.RebuildColumns();
            }

            olvColumn4.IsVisible = false;
            m_accountlistOLV.RebuildColumns();
            // show tooltip for a longer time
            m_accountlistOLV.CellToolTip.AutoPopDelay = 6000;

            // set default dealer login
            m_usernameTextBox.Text = C4System.Instance.DealerLogin;
        }

        /// <summary>
        /// Shows the busy dialog, then runs service discovery and Authenticate on a thread-pool
        /// task that returns a (success, message) tuple. After the await, control returns to the UI
        /// thread, which hides the dialog and, on failure, shows a message box. The finally block
        /// restores the cursor even if the task throws. The exception still reaches the caller.
        /// </summary>
        private async Task<bool> AuthenticateAsync()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                m_pdialog.LabelText = "Authenticating...";
                if (!m_pdialog.Visible)
                {
                    m_pdialog.Show(this);
                }
                var task = await Task.Run(() =>
                {
                    C4System.Instance.DealerAccountServices.GetServiceLocations();
                    var result = C4System.Instance.DealerAccountServices.Authenticate(C4System.Instance.DealerAccountServices.ServiceEndpoints["AUTHENTICATION"]);
                    var error = C4System.Instance.DealerAccountServices.ErrorResponse;
                    // Success needs both a non-blank result and no ErrorResponse. For example, a
                    // non-empty result while ErrorResponse is set still counts as a failure.
                    if (!string.IsNullOrWhiteSpace(result) && error == null)
                    {
                        return (true, null);
                    }
                    else
                    {
                        log.ErrorFormat("Failed to authenticate " + C4System.Instance.DealerLogin + ": " + CreateErrorLogEntry(error));
                        // A null ErrorResponse produces the message "Unknown error" for the
                        // message box.
                        return (false, error?.Message ?? "Unknown error");
                    }
                });
                // The busy dialog is hidden before the message box so that it is not left on
                // screen behind it.
                if (m_pdialog.Visible)
                {
                    m_pdialog.Hide();
                }
                if (task.Item1)
                {
                    return true;
                }
                string message = "Error authenticating " + C4System.Instance.DealerLogin + Environment.NewLine + task.Item2;
                C4System.Instance.ShowMessageBox(message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The parameter only decides the null case ("Unknown Error"). Otherwise the text is the
        /// message and details read from the service's current ErrorResponse, on two lines.
        /// </summary>
        private string CreateErrorLogEntry(ErrorResponse error)
        {
            return error != null ? $"{C4System.Instance.DealerAccountServices.ErrorResponse.Message}{Environment.NewLine}" +
                                   $"{C4System.Instance.DealerAccountServices.ErrorResponse.Details}" : $"Unknown Error";
        }

        /// <summary>
        /// Buttons are set from the empty selection first. Authentication runs after the form is
        /// visible, so the busy dialog has a shown owner. On failure the list keeps its accounts
        /// without any details filled in.
        /// </summary>
        private async void AccountForm_Shown(object sender, EventArgs e)
        {
            SetButtonsState();
            m_accountlistOLV.Focus();

            if (!await AuthenticateAsync())
            {
                SetErrorStatus(AUTHENTICATION_FAILURE_MESSAGE);
                return;
            }

            PopulateAccountList();
        }

        private void SetErrorStatus(string message)
        {
            statusLabel.Image = Resources.Caution;
            statusLabel.Text = message;
        }

        private void ClearStatus()
        {
            statusLabel.Image = null;
            statusLabel.Text = null;
        }

        /// <summary>
        /// Requests cancellation of both workers without waiting for them, then stores the list's
        /// column state as Base64 text in the user settings and saves them.
        /// </summary>
        private void AccountForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(m_bgw.IsBusy)
            {
                m_bgw.CancelAsync();
            }
            if(selected_bgw.IsBusy)
            {
                selected_bgw.CancelAsync();
            }

            Settings.Default.AccountListColumns = Convert.ToBase64String(m_accountlistOLV.SaveState());
            Settings.Default.Save();
        }
        #region Public Properties

        /// <summary>
        /// The getter builds a new list that holds only ManualAdd accounts from the view. The
        /// setter keeps the reference in m_accountList, which RefreshAccountList, OnClickRemove and
        /// the login edit use later, so it must be set before those run.
        /// </summary>
        public AccountList AccountList
        {
            get
            {
                AccountList accounts = new AccountList();
                foreach(Account account in m_accountlistOLV.Objects)
                {
                    if(account.ManualAdd)
                    {
                        accounts.Accounts.Add(account);
                    }
                }

                return accounts;
            }
            set
            {
                m_accountList = value;
                m_accountlistOLV.AddObjects(m_accountList.Accounts);
            }
        }

        /// <summary>
        /// Set only by m_connectButton_Click, just before DialogResult becomes OK.
        /// </summary>
        public Account Account { get; private set; }

        private AccountList m_accountList;
        #endregion

        #region Private 

        /// <summary>
        /// Returns at once if a cancellation is already pending, which leaves the cancelled run to
        /// finish on its own. Otherwise it cancels a running m_bgw and polls every 250 ms until the
        /// worker is idle, because RunWorkerAsync throws while the worker is busy. Callers do not
        /// wait for this method.
        /// </summary>
        private async void PopulateAccountList()
        {
            if(m_bgw.CancellationPending)
            {
                return;
            }
            if(m_bgw.IsBusy)
            {
                m_bgw.CancelAsync();
                while(m_bgw.IsBusy)
                {
                    await Task.Delay(250);
                }
            }
            m_bgw.RunWorkerAsync();
        }

        /// <summary>
        /// Called from m_bgw's worker thread; it marshals itself onto the UI thread to read
        /// TopItemIndex. Any exception yields -1, which makes m_bgw_DoWork's loop bound 24.
        /// </summary>
        private int GetTopIndex()
        {
            try
            {
                if(m_accountlistOLV.InvokeRequired)
                {
                    GetTopIndexDelegate del = new GetTopIndexDelegate(GetTopIndex);
                    return (int)m_accountlistOLV.Invoke(del);
                }
                else
                {
                    return m_accountlistOLV.TopItemIndex;
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns an empty Rectangle when no row exists at that display index, and m_bgw_DoWork
        /// treats that as the end of the list. A NullReferenceException also yields an empty
        /// Rectangle.
        /// </summary>
        private Rectangle GetCurrentItemBounds(int index)
        {
            try
            {
                if(m_accountlistOLV.InvokeRequired)
                {
                    GetCurrentItemBoundsDelegate del = new GetCurrentItemBoundsDelegate(GetCurrentItemBounds);
                    return (Rectangle)m_accountlistOLV.Invoke(del, new object[] { index });
                }
                else
                {
                    if(m_accountlistOLV.GetNthItemInDisplayOrder(index) != null)
                    {
                        return m_accountlistOLV.GetNthItemInDisplayOrder(index).Bounds;
                    }
                    else
                    {
                        return new Rectangle();
                    }
                }
            }
            catch(System.NullReferenceException)
            {
                return new Rectangle();
            }
        }

        /// <summary>
        /// Runs on the worker thread in two passes. The first collects the row objects whose bounds
        /// intersect the list's client area. The second fetches details for each such account that
        /// has no UUID yet and reports it with progress 0 so the UI thread redraws it. Cancellation
        /// is checked between network calls so that scrolling can stop the run quickly. An
        /// InvalidOperationException ends the run quietly.
        /// </summary>
        private void m_bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Rectangle objectListBounds = m_accountlistOLV.ClientRectangle;
                List<object> visible_accounts = new List<object>();

                try
                {
                    // Scans display indexes from 0 up to topIndex + 24. For example, a top index
                    // of 40 checks indexes 0 to 64, stopping early at the first index with no row.
                    for(int topIndex = GetTopIndex(), cnt = 0; cnt < topIndex + 25; cnt++)
                    {
                        if(m_bgw.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        Rectangle item = GetCurrentItemBounds(cnt);
                        if(item.IsEmpty)
                        {
                            break;
                        }
                        else
                        {
                            // Only rows that overlap the visible client area are queued, so
                            // off-screen rows are fetched later when a scroll brings them into
                            // view.
                            if(objectListBounds.IntersectsWith(item))
                            {

                                visible_accounts.Add(m_accountlistOLV.GetNthItemInDisplayOrder(cnt).RowObject);
                            }
                        }
                    }
                }
                catch(ArgumentOutOfRangeException)
                {
                    // An out-of-range index while reading rows abandons the run without fetching
                    // anything.
                    return;
                }

                foreach(Account account in visible_accounts)
                {
                    if(m_bgw.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Accounts that already have a UUID are skipped. UUID is set only when
                    // ControllerName is non-empty, so accounts without one are fetched again on
                    // every scan.
                    if(string.IsNullOrEmpty(account.UUID))
                    {
                        string accountHRef = C4System.Instance.DealerAccountServices.DealerServices.GetCustomerAccountHref(account.Name);
                        if(!string.IsNullOrEmpty(accountHRef))
                        {
                            if(m_bgw.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            CustomerAccount customer = C4System.Instance.DealerAccountServices.DealerServices.GetCustomerAccount(accountHRef);
                            // Fields are copied only when the service reports no error after
                            // GetCustomerAccount. Otherwise the account is left unchanged and
                            // nothing is reported.
                            if(C4System.Instance.DealerAccountServices.ErrorResponse == null)
                            {
                                if(m_bgw.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }

                                account.HRef = accountHRef;
                                account.AllowsSupport = customer.AllowsSupport;
                                if(customer.ControllerStatus != null)
                                {
                                    account.OSVersion = customer.ControllerStatus.OSVersion;
                                    account.ServiceLevel = customer.ControllerStatus.RegistrationStatus;
                                }

                                // This is the device name.
                                if(!string.IsNullOrEmpty(customer.ControllerName))
                                {
                                    account.UUID = customer.ControllerName;
                                }

                                // A license whose name matches the literal (case-insensitive) and
                                // whose expiration is now or later replaces the service level with
                                // the fixed label. For example, an expiration of tomorrow makes
                                // DateTime.Compare return -1, so the label applies. With no such
                                // license, the registration status is used.
                                if(customer.Licenses.Count > 0)
                                {
                                    bool licensed = false;
                                    foreach(CustomerLicense license in customer.Licenses)
                                    {
                                        if(m_bgw.CancellationPending)
                                        {
                                            e.Cancel = true;
                                            return;
                                        }

                                        if(license.Name.Equals("4Sight Services", StringComparison.InvariantCultureIgnoreCase) &&
                                           DateTime.Compare(DateTime.Now, Convert.ToDateTime(license.Expiration)) <= 0)
                                        {
                                            account.ServiceLevel = "4Sight";
                                            licensed = true;
                                            break;
                                        }
                                    }

                                    if(!licensed)
                                    {
                                        account.ServiceLevel = customer.ControllerStatus.RegistrationStatus;
                                    }
                                }

                                // Progress 0 carries the Account to m_bgw_ProgressChanged, which
                                // redraws that row on the UI thread.
                                m_bgw.ReportProgress(0, account);
                            }
                        }
                    }
                }
            }
            catch(InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread and ignores reports that arrive after cancellation was requested.
        /// A percentage of 1 shows the access notice once per login, tracked by
        /// m_invalidCredentialsShown, and later reports with 1 clear the status. Any other
        /// percentage redraws the reported account.
        /// </summary>
        private void m_bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if(m_bgw.CancellationPending)
            {
                return;
            }
            Account account = e.UserState as Account;
            if(e.ProgressPercentage == 1)
            {
                if(!m_invalidCredentialsShown)
                {
                    try
                    {
                        SetErrorStatus("The account credentials that you have provided do not have access to customer account information");
                        m_invalidCredentialsShown = true;
                    }
                    catch
                    {
                        m_bgw.CancelAsync();
                    }
                }
                else
                {
                    ClearStatus();
                }

                return;
            }
            try
            {
                // An out-of-range error here is ignored. Any other failure cancels the worker so
                // that it stops feeding updates.
                m_accountlistOLV.RefreshObject(account);
            }
            catch(ArgumentOutOfRangeException)
            {
            }
            catch
            {
                m_bgw.CancelAsync();
            }
        }

        /// <summary>
        /// Re-enables Connect, Cancel and Add whether or not a row is selected, and restores the
        /// cursor.
        /// </summary>
        private void m_bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_connectButton.Enabled = m_cancelButton.Enabled = m_addButton.Enabled = true;
            Cursor = this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// After OK, the new account is updated into the list, scrolled into view and selected.
        /// RefreshAccountList then copies the view's objects back into m_accountList. Any exception
        /// is swallowed, and the dialog is disposed on both outcomes.
        /// </summary>
        private void OnClickAdd(object sender, EventArgs e)
        {
            AddAccountForm addAccountForm = new AddAccountForm();
            if(addAccountForm.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    m_accountlistOLV.UpdateObject(addAccountForm.NewAccount);
                    m_accountlistOLV.EnsureModelVisible(addAccountForm.NewAccount);
                    m_accountlistOLV.SelectedObject = addAccountForm.NewAccount;
                    RefreshAccountList();
                }
                catch
                {
                }
            }

            addAccountForm.Dispose();
        }

        /// <summary>
        /// Rejects a multiple selection with a message box and ignores an empty one. The dialog
        /// receives the selected Account instance, and after OK whatever NewAccount then holds is
        /// updated into the list and the shared list is rebuilt.
        /// </summary>
        private void m_editButton_Click(object sender, EventArgs e)
        {
            if(m_accountlistOLV.SelectedObjects.Count > 1)
            {
                MessageBox.Show(this, "You can only Edit one (1) entry at a time.", "Too many selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if(m_accountlistOLV.SelectedObject == null)
            {
                return;
            }

            AddAccountForm addAccountForm = new AddAccountForm();
            addAccountForm.NewAccount = m_accountlistOLV.SelectedObject as Account;
            if(addAccountForm.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    m_accountlistOLV.UpdateObject(addAccountForm.NewAccount);
                    m_accountlistOLV.EnsureModelVisible(addAccountForm.NewAccount);
                    RefreshAccountList();
                }
                catch
                {
                }
            }
            addAccountForm.Dispose();
        }
        /// <summary>
        /// Rebuilds m_accountList from every Account in the view, including ones without ManualAdd,
        /// unlike the AccountList getter, which filters by it. Non-Account objects are skipped.
        /// </summary>
        private void RefreshAccountList()
        {
            m_accountList.Accounts.Clear();
            foreach(var item in m_accountlistOLV.Objects)
            {
                Account account = item as Account;
                if(account != null)
                {
                    m_accountList.Accounts.Add(account);
                }
            }
        }

        /// <summary>
        /// Both workers are cancelled and polled until idle before rows are removed, so no worker
        /// reads rows that are being removed. ManualAdd accounts are taken out of m_accountList and
        /// all selected rows leave the view, then the shared list is rebuilt from what remains.
        /// m_bgw restarts afterwards to fill in details for rows that moved into view.
        /// </summary>
        private async void OnClickRemove(object sender, EventArgs e)
        {
            if(m_accountlistOLV.SelectedObjects.Count > 0)
            {
                while(m_bgw.IsBusy)
                {
                    m_bgw.CancelAsync();
                    await Task.Delay(250);
                }
                while(selected_bgw.IsBusy)
                {
                    selected_bgw.CancelAsync();
                    await Task.Delay(250);
                }
                try
                {
                    m_accountlistOLV.BeginUpdate();
                    foreach(Account account in m_accountlistOLV.SelectedObjects)
                    {
                        if(account.ManualAdd)
                        {
                            m_accountList.Accounts.Remove(account);
                        }
                    }
                    m_accountlistOLV.RemoveObjects(m_accountlistOLV.SelectedObjects);
                    m_accountlistOLV.EndUpdate();
                    RefreshAccountList();
                }
                catch(ArgumentOutOfRangeException)
                {
                }
                if(!m_bgw.IsBusy)
                {
                    m_bgw.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Only an OK from the login dialog goes on. After a new successful authentication, the
        /// view is reloaded from m_accountList, the access notice flag is reset so that it can show
        /// again for the new login, and visible rows are repopulated.
        /// </summary>
        private async void m_editloginButton_Click(object sender, EventArgs e)
        {
            LoginForm loginForm = new LoginForm();
            if(loginForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            ClearStatus();
            if (!await AuthenticateAsync())
            {
                SetErrorStatus(AUTHENTICATION_FAILURE_MESSAGE);
                return;
            }

            m_usernameTextBox.Text = C4System.Instance.DealerLogin;
            m_accountlistOLV.ClearObjects();
            m_accountlistOLV.AddObjects(m_accountList.Accounts);
            m_invalidCredentialsShown = false;
            PopulateAccountList();
        }

        /// <summary>
        /// Also reached by double-clicking a row and by Enter in the list. Both workers must be
        /// idle before Account is set. Setting DialogResult to OK then closes the modal form. The
        /// finally block restores the cursor on every path.
        /// </summary>
        private async void m_connectButton_Click(object sender, EventArgs e)
        {
            if(m_accountlistOLV?.SelectedObject == null)
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                while(m_bgw.IsBusy)
                {
                    m_bgw.CancelAsync();
                    await Task.Delay(250);
                }
                while(selected_bgw.IsBusy)
                {
                    selected_bgw.CancelAsync();
                    await Task.Delay(250);
                }

                Account = m_accountlistOLV.SelectedObject as Account;
                DialogResult = DialogResult.OK;
                return;
            }
            catch(System.Exception exc)
            {
                log.ErrorFormat("Error connecting to remote system: {0}", exc);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rows for accounts with a stored user name or password are drawn bold, and the others are
        /// drawn in regular weight. A null model raises NullReferenceException, which leaves the
        /// row's font unchanged.
        /// </summary>
        private void m_accountlistOLV_FormatRow(object sender, FormatRowEventArgs e)
        {
            try
            {
                if(string.IsNullOrEmpty(((Account)e.Model).User) && string.IsNullOrEmpty(((Account)e.Model).Password))
                {
                    e.Item.Font = new Font(e.Item.Font, FontStyle.Regular);
                }
                else
                {
                    e.Item.Font = new Font(e.Item.Font, FontStyle.Bold);
                }
            }
            catch(NullReferenceException)
            {
            }
        }

        /// <summary>
        /// A selected account without a UUID gets its own lookup. Both workers are stopped first so
        /// that selected_bgw can start. An InvalidOperationException, raised when the worker is
        /// started again while busy, cancels it. Accounts that already have a UUID trigger no
        /// lookup.
        /// </summary>
        private async void m_accountlistOLV_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtonsState();

            Account account = m_accountlistOLV.SelectedObject as Account;
            if(account == null)
            {
                return;
            }
            try
            {
                if(string.IsNullOrEmpty(account.UUID))
                {
                    Cursor = Cursors.AppStarting;
                    while(m_bgw.IsBusy)
                    {
                        m_bgw.CancelAsync();
                        await Task.Delay(250);
                    }
                    while(selected_bgw.IsBusy)
                    {
                        selected_bgw.CancelAsync();
                        await Task.Delay(250);
                    }

                    selected_bgw.RunWorkerAsync(account);
                }
            }
            catch(InvalidOperationException)
            {
                selected_bgw.CancelAsync();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// With one row selected, Connect, Edit and Remove are enabled. With several rows selected,
        /// only Remove is enabled. With no selection, all three stay disabled.
        /// </summary>
        private void SetButtonsState()
        {
            flowLayoutPanel1.SuspendLayout();
            m_connectButton.Enabled = m_editButton.Enabled = m_removeButton.Enabled = false;
            if(m_accountlistOLV.SelectedObjects.Count == 0)
            {
                flowLayoutPanel1.ResumeLayout();
                return;
            }
            if(m_accountlistOLV.SelectedObjects.Count == 1)
            {
                m_connectButton.Enabled = m_editButton.Enabled = m_removeButton.Enabled = true;
            }
            else
            {
                m_removeButton.Enabled = true;
            }
            flowLayoutPanel1.ResumeLayout();
        }

        /// <summary>
        /// Fetches the account by the HRef that m_bgw stored earlier, then has GetAccountLicenses
        /// fill in the customer by reference before copying its fields. Applies the same license
        /// rule as m_bgw_DoWork. Progress 0 is reported even when GetAccountLicenses returns false,
        /// in which case the account is unchanged.
        /// </summary>
        private void selected_bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            if(e.Argument == null)
            {
                return;
            }

            Account account = e.Argument as Account;
            if(account == null)
            {
                return;
            }

            if(selected_bgw.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            CustomerAccount customer = C4System.Instance.DealerAccountServices.DealerServices.GetCustomerAccount(account.HRef);

            // A null customer ends the run without a report, so the row keeps its current values.
            if(customer == null)
            {
                return;
            }

            if(selected_bgw.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            if(C4System.Instance.DealerAccountServices.DealerServices.GetAccountLicenses(ref customer))
            {
                account.AllowsSupport = customer.AllowsSupport;
                account.OSVersion = customer.ControllerStatus.OSVersion;
                account.UUID = customer.ControllerName;
                account.ServiceLevel = customer.ControllerStatus.RegistrationStatus;

                if(customer.Licenses.Count > 0)
                {
                    bool licensed = false;
                    foreach(CustomerLicense license in customer.Licenses)
                    {
                        if(selected_bgw.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        if(license.Name.Equals("4Sight Services", StringComparison.InvariantCultureIgnoreCase) &&
                           DateTime.Compare(DateTime.Now, Convert.ToDateTime(license.Expiration)) <= 0)
                        {
                            account.ServiceLevel = "4Sight";
                            licensed = true;
                            break;
                        }
                    }

                    if(!licensed)
                    {
                        account.ServiceLevel = customer.ControllerStatus.RegistrationStatus;
                    }
                }
            }

            if(selected_bgw.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            selected_bgw.ReportProgress(0, account);
        }

        /// <summary>
        /// Redraws the reported account unless cancellation was requested. Only progress 0 is
        /// handled.
        /// </summary>
        private void selected_bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if(selected_bgw.CancellationPending)
            {
                return;
            }
            if(e.ProgressPercentage == 0)
            {
                m_accountlistOLV.UpdateObject(e.UserState);
            }
        }

        private void selected_bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Starts each worker only if it is idle, without cancelling a running one. The wait cursor
        /// is reset when either worker completes.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(m_accountlistOLV.SelectedItem == null)
            {
                return;
            }

            Account account = m_accountlistOLV.SelectedItem.RowObject as Account;

            Cursor = Cursors.WaitCursor;

            if(!m_bgw.IsBusy)
            {
                m_bgw.RunWorkerAsync();
            }

            if(!selected_bgw.IsBusy)
            {
                selected_bgw.RunWorkerAsync(account);
            }
        }

        /// <summary>
        /// Replaces the default tooltip with the account's fields. The password is shown masked, or
        /// as "(Empty)" when there is none, and null fields format as empty text.
        /// </summary>
        private void m_accountlistOLV_CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
        {
            if(e.Model == null)
            {
                return;
            }
            Account account = e.Model as Account;
            if(account == null)
            {
                return;
            }

            e.Handled = true;
            e.IsBalloon = false;
            e.Title = account.Name;
            e.Text = string.Format(
                        "Username: {0}\r\n" +
                        "Password: {1}\r\n" +
                        "Service Level: {2}\r\n" +
                        "OS Version: {3}\r\n" +
                        "IP Address: {4}\r\n" +
                        "Common Name: {5}\r\n",
                        !string.IsNullOrEmpty(account.User) ? account.User : "(Empty)",
                        !string.IsNullOrEmpty(account.Password) ? "********" : "(Empty)",
                        account.ServiceLevel,
                        account.OSVersion,
                        account.IPAddress,
                        account.UUID);
        }

        /// <summary>
        /// keyData includes modifier keys, so only plain Delete, Insert and Return match. Returning
        /// true stops further processing of the key, which keeps Return from reaching the form's
        /// default button.
        /// </summary>
        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // if the delete key is hit, delete the selected entry 
            if(keyData == Keys.Delete)
            {
                OnClickRemove(null, null);
                return true;
            }

            // if the insert key is hit, add new device 
            if(keyData == Keys.Insert)
            {
                OnClickAdd(null, null);
                return true;
            }

            // hitting return inside the list should do nothing!!! 
            // actually it does and the return will not be processed, but the default button is clicked!!!
            if(keyData == Keys.Return)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the final EndScroll event starts a new scan. Earlier scroll events cancel a running
        /// scan so that it is not working on rows about to move off screen.
        /// </summary>
        private void m_accountlistOLV_Scroll(object sender, ScrollEventArgs e)
        {
            if(e.Type == ScrollEventType.EndScroll)
            {
                PopulateAccountList();
            }
            else
            {
                // We are receiving a huge number of scroll events.  Since 
                // we only need the last one, cancel the worker to let the
                // scroll complete before continuing.
                if(m_bgw.IsBusy)
                {
                    m_bgw.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Enter connects only when a row is selected. Insert and Delete reuse the add and remove
        /// handlers, and each handled key is marked so that it is not processed further.
        /// </summary>
        private void m_accountlistOLV_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return && this.m_accountlistOLV.SelectedObject != null)
            {
                m_connectButton_Click(sender, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if(e.KeyCode == Keys.Insert)
            {
                OnClickAdd(sender, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if(e.KeyCode == Keys.Delete)
            {
                OnClickRemove(sender, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Requests cancellation of both workers without waiting, then closes with Cancel.
        /// </summary>
        private void m_cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                if(selected_bgw.IsBusy)
                {
                    selected_bgw.CancelAsync();
                }
                if(m_bgw.IsBusy)
                {
                    m_bgw.CancelAsync();
                }
            }
            catch(InvalidOperationException)
            {
            }
            DialogResult = DialogResult.Cancel;
            Close();

        }

        /// <summary>
        /// Both SelectionChanged and SelectedIndexChanged refresh the buttons, so their state
        /// follows any change of selection.
        /// </summary>
        private void m_accountlistOLV_SelectionChanged(object sender, EventArgs e)
        {
            SetButtonsState();
        }

        // Indicate whether the AuthenticationError message has been seen
        private bool m_invalidCredentialsShown;

        #endregion
    }
}
