using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Net;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

using BrightIdeasSoftware;

using Ionic.Zip;

using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Client.Settings;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Controls
{ 
    public partial class CloudManagement : SizeManagedForm
    {
        /// <summary>
        /// Class-wide logger, named after the declaring type, found through reflection on the
        /// running method.
        /// </summary>
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set by the load action to the full local path of the project it downloaded, with
        /// DialogResult OK, so the caller can open that file after the dialog closes; it is set to
        /// empty when the load downloads nothing.
        /// </summary>
        public string ProjectFile { get; set; }

        /// <summary>
        /// Maps metadata keys to the labels used in the cell tooltip. Keys not found here are left
        /// out of the tooltip, and two keys share the label "Author".
        /// </summary>
        private Dictionary<string, string> m_metadatatable = new Dictionary<string, string>();

        /// <summary>
        /// Account whose files are listed, uploaded to and queried for history. Calls that take it
        /// by ref may replace it, and the combo handler and the edit button point it at other
        /// accounts.
        /// </summary>
        private CustomerAccount m_custAccount;
        /// <summary>
        /// Account found for the connected controller's common name. When it is null, the
        /// customer-account controls are disabled and the combo is never filled at startup.
        /// </summary>
        CustomerAccount m_controllerAccount;
        /// <summary>
        /// Account of the logged-in user, read after authentication; it becomes the first entry in
        /// the account combo.
        /// </summary>
        CustomerAccount m_DealerAccount;

        /// <summary>
        /// Window caption, restored when the list leaves history mode.
        /// </summary>
        private string m_title = "Quasario Cloud Management";

        string m_ControllerCommonName = string.Empty;
        /// <summary>
        /// Label-only progress window (no cancel, no bar) used while authenticating, listing and
        /// deleting; code that shows it recreates it first if it has been disposed.
        /// </summary>
        ProgressDialog pdialog = new ProgressDialog();

        /// <summary>
        /// Last folder chosen for downloads; it starts empty and falls back to
        /// FileManager.DefaultProjectLocation, so later saves in the same dialog reuse the folder
        /// the user last picked.
        /// </summary>
        string selectedFolder = string.Empty;
        /// <summary>
        /// Cancellable progress window with a bar, used only for file transfers.
        /// </summary>
        ProgressDialog m_progressDialog = new ProgressDialog();
        /// <summary>
        /// FileComplete and FileFailed are written by the transfer event handlers and polled by the
        /// wait loops in DownloadProjects and addButton_Click; each transfer resets them before it
        /// starts.
        /// </summary>
        bool FileComplete;
        bool FileFailed;
        /// <summary>
        /// True while the list shows the history of one file rather than the account's files; it
        /// makes the selection handler disable the history action and label the refresh button
        /// "Reset List".
        /// </summary>
        bool showingHistory;

        /// <summary>
        /// Creates the cloud management dialog and sets up the file list columns.
        /// </summary>
        public CloudManagement()
        {
            InitializeComponent();

            // This dialog only reports status text, so it offers no cancel and hides the progress
            // bar.
            pdialog.AllowCancel = false;
            pdialog.ProgressVisible = false;

            // The has* flags appear in the tooltip only when their value is not "false", so a file
            // with "hasdrivers" = "true" shows the line "Drivers: true".
            m_metadatatable.Add("hasannouncements", "Announcements");
            m_metadatatable.Add("hascoverart", "Cover Art");
            m_metadatatable.Add("hasmediainfo", "Media");
            m_metadatatable.Add("haspersonslinfo", "Personal Information");
            m_metadatatable.Add("hasscreensaver", "Screen Saver Images");
            m_metadatatable.Add("haswallpaper", "Custom Wallpaper");
            m_metadatatable.Add("hasdrivers", "Drivers");
            m_metadatatable.Add("author", "Author");
            m_metadatatable.Add("filename", "File Name");
            m_metadatatable.Add("project", "Project Name");
            m_metadatatable.Add("source", "Source");
            m_metadatatable.Add("buildnumber", "Version");
            m_metadatatable.Add("datecreated", "Date Created");
            // Both "author" and "created-by" map to "Author"; the tooltip drops "created-by" when
            // "author" is present, so the label does not appear twice.
            m_metadatatable.Add("created-by", "Author");

            // Offers expansion only for CustomerFile rows that have at least one history entry;
            // null and any other model type never expand.
            this.treeListView.CanExpandGetter = delegate(object x)
            {
                if (x != null)
                {
                    return (x is CustomerFile) && ((CustomerFile)x).FileHistory.Count > 0;
                }
                return false;
            };

            // Returns the file's FileHistory list as its child rows; a null parent gets an empty
            // list. The cast to CustomerFile assumes the parent is one, which the expand getter
            // above ensures for rows it lets expand.
            this.treeListView.ChildrenGetter = delegate(object x)
            {
                if (x == null) return new System.Collections.ArrayList();
                return ((CustomerFile)x).FileHistory;
            };

            // Backup Name column: the file name with ".c4p" removed. Replace removes every
            // occurrence, not just the suffix, so "Home.c4p" shows as "Home" and "a.c4p.c4p" shows
            // as "a".
            this.filenameColumn.AspectGetter = delegate(object x)
            {
                if (x == null) return string.Empty;
                if (x is Client.CustomerFile)
                {
                    string s = ((Client.CustomerFile)x).FileName;

                    if (s.EndsWith(".c4p")) return s.Replace(".c4p", string.Empty);
                    return s;
                }
                return string.Empty;
            };

            // Picks the row icon by key; the returned names match the keys given to imageList1 in
            // the form layout. An empty string means no image.
            this.filenameColumn.ImageGetter = delegate(object x)
            {
                if (x == null) return string.Empty;
                if (x is Client.CustomerFile)
                {
                    // Scans the metadata for a "source" key, ignoring case; only the two listed
                    // source values, also compared ignoring case, get the archive icon, and every
                    // other file, including one without a source, gets the other icon.
                    foreach (KeyValuePair<string, string> kvpmd in ((Client.CustomerFile)x).MetaData)
                    {
                        if (kvpmd.Key.Equals("source", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (kvpmd.Value.Equals("ComposerPro", StringComparison.InvariantCultureIgnoreCase) || kvpmd.Value.Equals("ComposerHE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                return "Archive.gif";
                            }
                        }
                    }
                    return "Persistant.gif";
                }
                return string.Empty;
            };

            // Created column: a Local-kind DateTime is shown as it is; any other kind goes through
            // ToUniversalTime, which leaves a Utc value unchanged and treats an Unspecified value
            // as local before converting it.
            this.createdColumn.AspectGetter = delegate(object x)
            {
                if (x == null) return string.Empty;
                if (x is Client.CustomerFile)
                {
                    if (((Client.CustomerFile)x).Created.Kind == DateTimeKind.Local)
                        return ((Client.CustomerFile)x).Created;
                    else
                        return ((Client.CustomerFile)x).Created.ToUniversalTime();
                }
                return string.Empty;
            };

            // Build column: the file's BuildVersion, or an empty string for null or non-file rows.
            this.versionColumn.AspectGetter = delegate (object x)
            {
                if (x != null)
                {
                    if (x is Client.CustomerFile y)
                    {
                        return y.BuildVersion;
                    }
                }
                return "";
            };

            // Source column: the raw "source" metadata value; this lookup is an exact key match,
            // unlike the case-insensitive scan in the image getter.
            this.sourceColumn.AspectGetter = delegate (object x)
            {
                if (x != null)
                {
                    if (x is Client.CustomerFile y)
                    {
                        if (y.MetaData.TryGetValue("source", out string source))
                            return source;
                    }
                }
                return "";
            };

            // Size column in binary units. For example, 2,621,440 bytes is more than 1,048,576 and
            // shows "2.5M"; 1,536 bytes shows "1.5K"; exactly 1,024 bytes shows "1024" and exactly
            // 1,048,576 bytes shows "1024K", because both tests use strictly greater than.
            this.filesizeColumn.AspectGetter = delegate(object x)
            {
                if (x == null) return string.Empty;

                if (x is Client.CustomerFile)
                {
                    int size = ((Client.CustomerFile)x).FileSize;
                    // The "0.##" format keeps at most two decimals and drops trailing zeros, so
                    // 1.50 becomes "1.5" and 2.00 becomes "2".
                    if (size > 1048576)
                        return string.Format("{0}M", (size / 1024f / 1024f).ToString("0.##"));
                    else if (size > 1024)
                        return string.Format("{0}K", (size / 1024f).ToString("0.##"));
                    else
                        return string.Format("{0}", size.ToString());
                }
                return string.Empty;
            };
        }

        /// <summary>
        /// Sets the empty-list hint to suit the application target and shows the current login name
        /// in the read-only box.
        /// </summary>
        private void CloudManagment_Load(object sender, EventArgs e)
        {
            if (C4System.Instance.ApplicationTarget() == C4System.appTarget.COMPOSERPRO)
            {
                this.treeListView.EmptyListMsg = "Please select a customer account or select Add to populate files.";
            }
            else
            {
                this.treeListView.EmptyListMsg = "Please select Add to populate files.";
            }
            dealeraccountloginTextBox.Text = C4System.Instance.DealerLogin;
        }

        /// <summary>
        /// Startup sequence that runs once the form is visible: check for a controller,
        /// authenticate, resolve the dealer, controller and customer accounts, optionally start the
        /// account-combo worker, then load the file list. Every failure path resets the cursor,
        /// sets DialogResult Cancel and closes the form before returning.
        /// </summary>
        private void CloudManagment_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Only the COMPOSERPRO target uses the customer-account area; other targets hide it
            // and let the file panel fill the form.
            if (C4System.Instance.ApplicationTarget() != C4System.appTarget.COMPOSERPRO)
            {
                HideDealerOptions();
            }

            // Lets the form paint after the layout change before the blocking web calls below.
            Application.DoEvents();

            // Nothing below can work without a controller, so the dialog closes right away with
            // Cancel.
            if (C4System.Instance.Controller == null)
            {
                C4System.Instance.ShowMessageBox("C4System is not associated with a controller", "No Controller", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.Cancel;
                this.Cursor = Cursors.Default;
                this.Close();
                return;
            }


            // Service locations are fetched first because the authentication call below reads the
            // "AUTHENTICATION" entry of ServiceEndpoints.
            C4System.Instance.DealerAccountServices.GetServiceLocations();
            if (!pdialog.Visible)
                pdialog.Show(this);
            pdialog.LabelText = "Authenticating...";
            // Repeats until a token is stored. An ErrorResponse leads to a message and close, or,
            // on a 401 that the user chooses to retry, to new credentials and another pass. If
            // Authenticate leaves the token empty and sets no ErrorResponse, the loop simply calls
            // it again.
            while (string.IsNullOrEmpty(C4System.Instance.DealerAuthorizationToken))
            {

                C4System.Instance.DealerAccountServices.Authenticate(C4System.Instance.DealerAccountServices.ServiceEndpoints["AUTHENTICATION"]);

                if (C4System.Instance.DealerAccountServices.ErrorResponse != null)
                {
                    string text = string.Empty;

                    switch (C4System.Instance.DealerAccountServices.ErrorResponse.Code)
                    {
                        case 401: // Not authorized
                            text = string.Format("Authorization has failed with the email:\r\r{0}\r\rWould you like to try again?", C4System.Instance.DealerLogin);
                            // On a 401 the user may retry; the target decides which credentials
                            // form is shown, and cancelling that form closes this dialog.
                            if (C4System.Instance.ShowMessageBox(text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                if (C4System.Instance.ApplicationTarget() == C4System.appTarget.COMPOSERPRO)
                                {
                                    DealerAccountForm drf = new DealerAccountForm();
                                    if (drf.ShowDialog(this) != DialogResult.OK)
                                    {
                                        this.DialogResult = DialogResult.Cancel;
                                        this.Cursor = Cursors.Default;
                                        this.Close();
                                        return;
                                    }
                                    // Goes back to the top of the authentication loop to try again
                                    // with the credentials just entered.
                                    continue;
                                }
                                else if (C4System.Instance.ApplicationTarget() == C4System.appTarget.CUSTOMER)
                                {
                                    CustomerAccountForm caf = new CustomerAccountForm();
                                    if (caf.ShowDialog(this) != DialogResult.OK)
                                    {
                                        this.DialogResult = DialogResult.Cancel;
                                        this.Cursor = Cursors.Default;
                                        this.Close();
                                        return;
                                    }
                                    continue;
                                }
                                else
                                {
                                    C4System.Instance.ShowMessageBox("The application appears to have an invalid configuration settings file. Please remove and re-install this application.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                    this.DialogResult = DialogResult.Cancel;
                                    this.Cursor = Cursors.Default;
                                    this.Close();
                                    return;
                                }
                            }
                            else
                            {
                                // The user declined to retry, so the dialog is closed with Cancel.
                                this.DialogResult = DialogResult.Cancel;
                                this.Cursor = Cursors.Default;
                                this.Close();
                                break;
                            }
                        case 403: // Forbidden
                            // For 403 the message holds code, sub code, message and details; 404
                            // and other codes show only the service message.
                            text = string.Format("Error Code: ({0}) Sub Code: ({1})\r{2}\r\r{3}\r\r",
                                    C4System.Instance.DealerAccountServices.ErrorResponse.Code.ToString(),
                                    C4System.Instance.DealerAccountServices.ErrorResponse.SubCode.ToString(),
                                    C4System.Instance.DealerAccountServices.ErrorResponse.Message,
                                    C4System.Instance.DealerAccountServices.ErrorResponse.Details);
                            break;
                        case 404: // Not found
                            text = C4System.Instance.DealerAccountServices.ErrorResponse.Message;
                            break;
                        default:
                            text = C4System.Instance.DealerAccountServices.ErrorResponse.Message;
                            break;
                    }

                    // Every ErrorResponse that does not go back to the loop ends here: the
                    // composed text is shown and the dialog closes with Cancel.
                    C4System.Instance.ShowMessageBox(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    this.DialogResult = DialogResult.Cancel;
                    this.Cursor = Cursors.Default;
                    this.Close();
                    return;
                }
            }

            pdialog.LabelText = "Retrieving current controller account...";
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // The dealer account is read for every target; it is the fallback list source and
                // the first combo entry.
                m_DealerAccount = C4System.Instance.DealerAccountServices.GetCurrentAccount();

                if (C4System.Instance.ApplicationTarget() == C4System.appTarget.COMPOSERPRO)
                {
                    // The controller's common name is looked up first as a customer controller
                    // and, if that returns null, as an account controller; the result becomes both
                    // the controller account and the listed account.
                    m_ControllerCommonName = C4System.Instance.Controller.GetCommonName();

                    if (!string.IsNullOrEmpty(m_ControllerCommonName))
                    {
                        m_controllerAccount = C4System.Instance.DealerAccountServices.GetCustomerControllerStatus(m_ControllerCommonName);
                        if (m_controllerAccount == null)
                        {
                            m_controllerAccount = C4System.Instance.DealerAccountServices.GetAccountControllerStatus(m_ControllerCommonName);
                        }
                        m_custAccount = m_controllerAccount;
                    }
                    else if (C4System.Instance.Controller.Emulated)
                    {
                        // An emulated controller with no common name lists the dealer's own files
                        // instead.
                        m_custAccount = m_DealerAccount;
                    }
                }
                else
                {
                    // Targets other than COMPOSERPRO always list the logged-in account's files.
                    m_custAccount = m_DealerAccount;
                }
            }
            catch (WebException)
            {
                // A WebException from any of the account lookups is reported by ErrorResponse
                // code, 403 meaning no license for the target; with no ErrorResponse the dialog
                // closes without a message.
                if (C4System.Instance.DealerAccountServices.ErrorResponse != null)
                {
                    string text = string.Empty;
                    switch (C4System.Instance.DealerAccountServices.ErrorResponse.Code)
                    {
                        case 403: // Forbidden
                            if (C4System.Instance.ApplicationTarget() == C4System.appTarget.COMPOSERPRO)
                            {
                                text = string.Format("The account credentials that you have provided:\r\r{0}\r\rdoes not have a current 'ComposerPro License' assigned to it.", C4System.Instance.DealerLogin);
                            }
                            else
                            {
                                text = string.Format("The account credentials that you have provided:\r\r{0}\r\rdoes not have a current '4Sight License' assigned to it.", C4System.Instance.DealerLogin);
                            }
                            break;
                        case 404: // Not found
                            text = C4System.Instance.DealerAccountServices.ErrorResponse.Message;
                            break;
                        default:
                            text = C4System.Instance.DealerAccountServices.ErrorResponse.Message;
                            break;
                    }

                    C4System.Instance.ShowMessageBox(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                }

                this.DialogResult = DialogResult.Cancel;
                this.Cursor = Cursors.Default;
                this.Close();
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            // No account could be resolved for this controller and login, so there is nothing to
            // list and the dialog closes.
            if (m_custAccount == null)
            {
                C4System.Instance.ShowMessageBox(string.Format("This controller isn't currently registered with an 4Sight account or the account {0} does not have access to this controllers account.\r\rPlease register this controller or have your dealer grant you access to this controller account and try again.", C4System.Instance.DealerLogin), "Controller Not Registered", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.Cancel;
                this.Cursor = Cursors.Default;
                this.Close();
                return;
            }

            if (C4System.Instance.ApplicationTarget() == C4System.appTarget.COMPOSERPRO)
            {
                // Without a controller account the customer-account combo and Edit button are
                // disabled but stay visible.
                if (m_controllerAccount == null)
                {
                    DisableDealerOptions();
                }

                pdialog.LabelText = "Retrieving dealer accounts...";

                // The combo handler is detached while the worker fills the combo, so that choosing
                // the entry in code does not start a second account load; bkWr_RunWorkerCompleted
                // attaches it again.
                if (!bkWr.IsBusy && m_controllerAccount != null)
                {
                    dealeraccountsComboBox.SelectedIndexChanged -= new EventHandler(dealeraccountsComboBox_SelectedIndexChanged);
                    bkWr.RunWorkerAsync();
                }

            }

            this.Cursor = Cursors.WaitCursor;
            treeListView.Focus();
            this.Update();
            // Loads m_custAccount's files on the UI thread while the worker, if started, is still
            // fetching the account list.
            RefreshAccountFiles();
            this.Cursor = Cursors.Default;
            if (pdialog.Visible) pdialog.Hide();
        }

        /// <summary>
        /// Disables the group and each child control in it, one level deep.
        /// </summary>
        private void DisableDealerOptions()
        {
            dealeronlyGroupBox.Enabled = false;
            foreach (Control control in dealeronlyGroupBox.Controls)
            {
                control.Enabled = false;
            }
        }

        /// <summary>
        /// Hides the customer-account area and docks the file panel to fill the form, replacing its
        /// anchored layout.
        /// </summary>
        private void HideDealerOptions()
        {
            dealeronlyGroupBox.Visible = false;
            filesPanel.Dock = DockStyle.Fill;

            this.Update();
        }

        /// <summary>
        /// Runs on the worker thread: gathers the customer accounts, puts the dealer's own account
        /// first at index 0, and picks the entry whose Name equals the controller account's Name
        /// (case-sensitive, first match). It touches no controls and passes both values back
        /// through e.Result.
        /// </summary>
        private void bkWr_DoWork(object sender, DoWorkEventArgs e)
        {
            List<DealersAccounts> acctLIST = new List<DealersAccounts>();
            acctLIST.AddRange(C4System.Instance.DealerAccountServices.DealerServices.GetCustomerAccounts());

            DealersAccounts dealerAccount = new DealersAccounts();
            dealerAccount.Name = m_DealerAccount.Name;
            dealerAccount.Href = m_DealerAccount.AccountHref;

            // Index 0 is what bkWr_RunWorkerCompleted selects for an emulated controller.
            acctLIST.Insert(0, dealerAccount);

            DealersAccounts selectedAccount = null;
            if (m_controllerAccount != null)
            {
                selectedAccount = acctLIST.Find(delegate(DealersAccounts s) { return s.Name.Equals(m_controllerAccount.Name); });
            }

            // Element 0 is the full account list and element 1 is the entry to select, or null
            // when there is no match.
            e.Result = new object[] { acctLIST, selectedAccount };
        }

        /// <summary>
        /// Runs on the UI thread once the worker ends: fills the combo, selects an entry without
        /// starting a reload, and attaches the selection handler again, even when the worker failed
        /// or was cancelled.
        /// </summary>
        private void bkWr_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An error or a cancel leaves objArr null, so the combo stays empty but the handler is
            // still attached below.
            object[] objArr = (e.Error == null && !e.Cancelled) ? e.Result as object[] : null;
            if (objArr != null)
            {
                List<DealersAccounts> accountLIST = objArr[0] as List<DealersAccounts>;
                dealeraccountsComboBox.Items.AddRange(accountLIST.ToArray());
                // Clears any typed text so that only an explicit selection shows.
                dealeraccountsComboBox.Text = string.Empty;

                // An emulated controller selects the dealer's own entry at index 0; otherwise the
                // matching controller entry is selected if one was found.
                if (C4System.Instance.Controller.Emulated)
                {
                    dealeraccountsComboBox.SelectedIndex = 0;
                }
                else if (objArr[1] != null)
                {
                    dealeraccountsComboBox.SelectedItem = objArr[1] as DealersAccounts;
                }
            }
            // Attached only now, so the choices made in code above do not trigger
            // dealeraccountsComboBox_SelectedIndexChanged.
            dealeraccountsComboBox.SelectedIndexChanged += new EventHandler(dealeraccountsComboBox_SelectedIndexChanged);

            this.Cursor = Cursors.Default;
            if (pdialog.Visible) pdialog.Hide();
        }
        /// <summary>
        /// Refreshes the file list of the current customer account.
        /// </summary>
        private void RefreshAccountFiles()
        {
            // The progress dialog may have been disposed when the form closed or by another path,
            // so a fresh one is made before it is shown.
            if (pdialog == null || pdialog.IsDisposed)
            {
                pdialog = new ProgressDialog();
            }
            if (!pdialog.Visible)
                pdialog.Show(this);

            pdialog.LabelText = "Retrieving account file resources...";

            // BeginUpdate and EndUpdate wrap the clear, add and sort so the list repaints once.
            this.treeListView.BeginUpdate();
            this.treeListView.ClearObjects();
            // getAccountFiles takes the account by ref and may replace it; rows are added only
            // when it returns true, so a failed fetch leaves the list empty.
            if (m_custAccount != null && C4System.Instance.DealerAccountServices.WebStorage.getAccountFiles(ref m_custAccount, "project"))
            {
                this.treeListView.AddObjects(m_custAccount.Files);
            }
            // The primary and secondary sort columns give the order filename ascending, then
            // newest created first among equal names.
            this.treeListView.PrimarySortColumn = filenameColumn;
            this.treeListView.PrimarySortOrder = SortOrder.Ascending;
            this.treeListView.SecondarySortColumn = createdColumn;
            this.treeListView.SecondarySortOrder = SortOrder.Descending;


            this.treeListView.Sort(filenameColumn, SortOrder.Ascending);
            this.treeListView.EndUpdate();
            if (pdialog.Visible) pdialog.Hide();

            // The list has just been cleared and refilled, so the action buttons are recomputed
            // for the current selection, usually none.
            objectListView1_SelectionChanged(null, new EventArgs());
        }

        /// <summary>
        /// Shows the tooltip of whichever button is under the pointer on the options panel, placing
        /// it one button-height above that button; leaving all buttons hides it. Only the delete
        /// button has tooltip text set.
        /// </summary>
        private void flowLayoutPanel_MouseMove(object sender, MouseEventArgs e)
        {
            Control control = flowLayoutPanel1.GetChildAtPoint(e.Location);
            if (control != null)
            {
                string text = deleteTooltip.GetToolTip(control);
                deleteTooltip.ShowAlways = true;
                deleteTooltip.Show(text, flowLayoutPanel1, control.Location.X, control.Location.Y - control.Height);
            }
            else
            {
                deleteTooltip.Hide(flowLayoutPanel1);
            }
        }

        /// <summary>
        /// Loads one project: warns first over a remote connection, downloads the single selected
        /// file to the remembered or default folder, and on success returns its path through
        /// ProjectFile with DialogResult OK and closes.
        /// </summary>
        private void loadButton_Click(object sender, EventArgs e)
        {
            bool cont = true;
            // Loading restarts the system, which would drop a remote link, so the user must
            // confirm with Yes to go on.
            if (C4System.Instance.IsRemoteController)
            {
                string msg = "A local connection is recommended when loading projects. Loading a project causes a system restart which terminates your connection. A manual reconnect is required. If an issue arises, you may not be able to reconnect remotely.\r\rAre you sure you want to continue?";
                if (C4System.Instance.ShowMessageBox(msg, "WARNING: Local Connection Recommended", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    cont = false;
                }
            }

            if (cont)
            {

                // No selection does nothing; more than one selection shows a warning and stops, so
                // exactly one file is loaded.
                if (this.treeListView.SelectedObjects.Count == 0)
                {
                    return;
                }
                else if (this.treeListView.SelectedObjects.Count > 1)
                {
                    AutoClosingMessageBox.Show("Please select a Single project to load.", "Too many Projects selected", 5000, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (string.IsNullOrEmpty(selectedFolder)) selectedFolder = FileManager.DefaultProjectLocation;

                // An empty result means the download failed or the user declined to overwrite; the
                // dialog then stays open.
                List<string> downloadedfilesID = DownloadProjects(selectedFolder);
                if (downloadedfilesID.Count > 0)
                {
                    ProjectFile = downloadedfilesID[0];
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    ProjectFile = String.Empty;
                    return;
                }
                this.Close();
            }
        }

        /// <summary>
        /// Downloads every selected file into projectlocation one at a time and returns the full
        /// paths of those saved, in selection order. Each download is started asynchronously and
        /// then waited on by polling the flags set by the completion handler; the transfer handlers
        /// are attached for the whole batch and detached afterwards.
        /// </summary>
        private List<string> DownloadProjects(string projectlocation)
        {
            List<string> ReturnedFileLocations = new List<string>();
            this.Cursor = Cursors.WaitCursor;
            treeListView.BeginUpdate();

            // Each transfer needs a live window, so a disposed one is replaced.
            if (m_progressDialog.IsDisposed)
            {
                m_progressDialog = new ProgressDialog();
            }

            // Creates the target folder, including missing parents, so that the saves below do not
            // fail on a missing path.
            if (!Directory.Exists(projectlocation))
            {
                Directory.CreateDirectory(projectlocation);
            }

            m_progressDialog.AllowCancel = true;


            // Cancelling the dialog asks the storage service to stop the current transfer.
            m_progressDialog.DialogCancelled += new DialogCancelledHandler(m_progressDialog_DialogCancelled);


            if (this.treeListView.SelectedObjects.Count > 1)
            {
                m_progressDialog.Text = "Receiving File(s)...";
            }
            else
            {
                m_progressDialog.Text = "Receiving File...";
            }
            if (!m_progressDialog.Visible)
                m_progressDialog.Show(this);
            m_progressDialog.Update();
            // These handlers update the bar and set FileComplete and FileFailed, which the wait
            // loop below reads.
            C4System.Instance.DealerAccountServices.FileDownloadProgress += new WebFileDownloadProgressHandler(DealerAccountServices_FileDownloadProgress);
            C4System.Instance.DealerAccountServices.FileDownloadComplete += new WebFileDownloadCompleteHandler(DealerAccountServices_FileDownloadComplete);


            // Every selected object is cast to CustomerFile; history child rows are CustomerFile
            // objects too.
            foreach (CustomerFile resource in this.treeListView.SelectedObjects)
            {
                string filename = resource.FileName;

                // The "filename" metadata value wins when present. A missing key makes the
                // Dictionary-style indexer throw KeyNotFoundException, and the catch then uses
                // FileName with ".c4p" added if it lacks it, e.g. "Home" becomes "Home.c4p".
                try
                {
                    if (resource.MetaData["filename"] != null)
                    {
                        filename = resource.MetaData["filename"];
                    }
                }
                catch (KeyNotFoundException)
                {
                    filename = resource.FileName;
                    if (!filename.EndsWith(".c4p"))
                    {
                        filename += ".c4p";
                    }
                }


                // Keeps only the last path segment, so a stored name like "folder/Home.c4p" is
                // saved as "Home.c4p" inside projectlocation.
                filename = Path.GetFileName(filename);

                // Reset before each file, because the handlers only ever set them.
                FileComplete = false;
                FileFailed = false;
                m_progressDialog.LabelText = string.Format("Receiving '{0}'...", filename);


                string filepathandname = Path.Combine(projectlocation, filename);
                bool doSave = true;
                // An existing file is overwritten only after the user agrees; answering No skips
                // the file and leaves it out of the returned list.
                if (File.Exists(filepathandname))
                {
                    string message = string.Format("{0} already exists.\r\rOverwrite? (Y/N)", filepathandname);
                    if (C4System.Instance.ShowMessageBox(message, "Overwrite existing file?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        doSave = false;
                    }
                }

                if (doSave)
                {
                    try
                    {
                        // Starts the transfer; it returns before the file is finished, which is
                        // why the loop below waits.
                        C4System.Instance.DealerAccountServices.WebStorage.DownloadFile(resource.DownloadLink, filepathandname);

                        // Polls every 10 ms and pumps messages so that the progress window, its
                        // cancel button and the completion event are processed until FileComplete
                        // is set.
                        while (!FileComplete)
                        {
                            System.Threading.Thread.Sleep(10);
                            Application.DoEvents();
                        }
                        // A failed or cancelled file gets no timestamp and is not added to the
                        // result.
                        if (FileFailed) continue;

                        m_progressDialog.ShowProgress(m_progressDialog.MaxValue);
                        try
                        {
                            // The saved file's last-write time is set to the cloud creation time;
                            // failures are only logged.
                            File.SetLastWriteTime(filepathandname, resource.Created);
                        }
                        catch (Exception ex)
                        {
                            log.DebugFormat("Unable to set last modified date/time on: {0}", filepathandname);
                            log.Debug(ex);
                        }

                        ReturnedFileLocations.Add(filepathandname);
                    }
                    catch (WebException wex)
                    {
                        string messages = string.Format("The file resource reference '{0}' received the following error message while attempting to receive the file.\r\r{1}\r\rPlease contact Technical Support to assist with this error.", filepathandname, wex.Message);
                        C4System.Instance.ShowMessageBox(messages, "File Not Found!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    catch (XmlException xex)
                    {
                        string messages = string.Format("The file resource reference '{0}' received the following error message while attempting to receive the file.\r\r{1}\r\rPlease contact Technical Support to assist with this error.", filepathandname, xex.Message);
                        C4System.Instance.ShowMessageBox(messages, "Unknown Xml Exception!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
            }

            // Detached with new delegate instances, which still removes them because delegate
            // equality compares target and method.
            C4System.Instance.DealerAccountServices.FileDownloadProgress -= new WebFileDownloadProgressHandler(DealerAccountServices_FileDownloadProgress);
            C4System.Instance.DealerAccountServices.FileDownloadComplete -= new WebFileDownloadCompleteHandler(DealerAccountServices_FileDownloadComplete);
            System.Threading.Thread.Sleep(100);
            m_progressDialog.LabelText = string.Empty;
            m_progressDialog.Hide();

            treeListView.EndUpdate();
            this.Cursor = Cursors.Default;

            return ReturnedFileLocations;
        }

        /// <summary>
        /// Marks the current download as done and records whether it was cancelled or ended in
        /// error.
        /// </summary>
        private void DealerAccountServices_FileDownloadComplete(AsyncCompletedEventArgs e)
        {
            FileFailed = e.Cancelled || e.Error != null;
            FileComplete = true;
        }

        /// <summary>
        /// Scales the bar to the byte counts; Convert.ToInt32 throws OverflowException for counts
        /// above 2,147,483,647 bytes.
        /// </summary>
        private void DealerAccountServices_FileDownloadProgress(DownloadProgressChangedEventArgs e)
        {
            m_progressDialog.MaxValue = System.Convert.ToInt32(e.TotalBytesToReceive);
            m_progressDialog.ShowProgress(System.Convert.ToInt32(e.BytesReceived));
        }

        /// <summary>
        /// Lets the user pick a folder, starting from the last one used, remembers it, and
        /// downloads all selected files there without closing the dialog.
        /// </summary>
        private void downloadButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(selectedFolder)) selectedFolder = FileManager.DefaultProjectLocation;
            folderBrowserDialog1.SelectedPath = selectedFolder;
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                selectedFolder = folderBrowserDialog1.SelectedPath;
                DownloadProjects(selectedFolder);
            }
        }

        /// <summary>
        /// Closes with DialogResult Cancel, leaving ProjectFile as it was.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Builds the row tooltip from the file's metadata: one "Label: value" line for each key
        /// that has a label, sorted alphabetically and joined with carriage returns, with the file
        /// name as title and a 10-second display.
        /// </summary>
        private void treeListView1_CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
        {
            e.AutoPopDelay = 10000;
            e.Title = ((CustomerFile)e.Model).FileName;
            List<string> tooltipList = new List<string>();

            foreach (KeyValuePair<string, string> kvp in ((CustomerFile)e.Model).MetaData)
            {
                // Keys that start with an underscore are never shown.
                if (kvp.Key.StartsWith("_")) continue;
                // StartsWith also matches longer keys that begin with "created-by".
                if (kvp.Key.StartsWith("created-by") && ((CustomerFile)e.Model).MetaData.ContainsKey("author")) continue;
                // Flags whose value is "false", ignoring case, are left out, so only the content a
                // file has is listed.
                if (kvp.Value.Equals("false", StringComparison.InvariantCultureIgnoreCase)) continue;

                string kvpKey = string.Empty;
                string kvpValue = string.Empty;
                
                // A key missing from m_metadatatable, or a "datecreated" value that
                // Convert.ToDateTime cannot parse, throws here and that entry is skipped by the
                // catch.
                try
                {
                    kvpKey = m_metadatatable[kvp.Key];
                    switch (kvp.Key)
                    {
                        // The creation date is parsed and written back in the current culture's
                        // default format.
                        case "datecreated":
                            kvpValue = Convert.ToDateTime(kvp.Value).ToString();
                            break;
                        default:
                            kvpValue = kvp.Value;
                            break;
                    }
                }
                catch
                {
                    continue;
                }
                tooltipList.Add(string.Format("{0}: {1}", kvpKey, kvpValue));
            }

            // Sorting the formatted lines orders them by label, e.g. "Author: ..." before
            // "Drivers: true".
            tooltipList.Sort();

            e.Text = string.Join("\r", tooltipList);
        }

        /// <summary>
        /// Upper-cases only the first character, e.g. "drivers" becomes "Drivers"; null or empty
        /// input gives an empty string.
        /// </summary>
        private string UppercaseFirst(string w)
        {
            if (string.IsNullOrEmpty(w)) return string.Empty;
            char[] chars = w.ToCharArray();
            chars[0] = char.ToUpper(chars[0]);
            return new string(chars);
        }

        /// <summary>
        /// Called by the zip reader for errors in an archive read with
        /// ZipErrorAction.InvokeErrorEvent: logs the archive name and exception, then tells the
        /// user the file is not a project.
        /// </summary>
        public void c4p_ZipError(object sender, ZipErrorEventArgs e)
        {
            log.DebugFormat("{0}\r{1}", e.ArchiveName, e.Exception.ToString());
            AutoClosingMessageBox.Show(string.Format("File: '{0}' is not a Quasario Project file.", Path.GetFileName(e.ArchiveName)), "Invalid File", 10000, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Uploads the chosen project files one by one to m_custAccount. Each file is checked for
        /// extension and upload permission, scanned to build ProjectBackupRestoreOptions, sent, and
        /// waited on until the upload-complete handler sets FileComplete; the list is refreshed at
        /// the end.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = FileManager.DefaultProjectLocation;

            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;

                if (m_progressDialog.IsDisposed)
                {
                    m_progressDialog = new ProgressDialog();
                }

                m_progressDialog.AllowCancel = true;


                m_progressDialog.DialogCancelled += new DialogCancelledHandler(m_progressDialog_DialogCancelled);


                // The dialog allows more than one file, so the window title follows the count.
                if (openFileDialog1.FileNames.Count() > 1)
                {
                    m_progressDialog.Text = "Sending File(s)...";
                }
                else
                {
                    m_progressDialog.Text = "Sending File...";
                }
                if (!m_progressDialog.Visible)
                    m_progressDialog.Show(this);
                m_progressDialog.Update();

                Application.DoEvents();

                // Attached for the whole batch and detached after the loop.
                C4System.Instance.DealerAccountServices.FileUploadProgress += new WebFileUploadProgressHandler(DealerAccountServices_FileUploadProgress);
                C4System.Instance.DealerAccountServices.FileUploadComplete += new WebFileUploadCompleteHandler(DealerAccountServices_FileUploadComplete);

                foreach (string fileName in openFileDialog1.FileNames)
                {
                    // The extension comparison is ordinal and case-sensitive, so "x.c4p" passes
                    // but "x.C4P" is rejected.
                    if (!Path.GetExtension(fileName).Equals(".c4p"))
                    {
                        AutoClosingMessageBox.Show(string.Format("File: '{0}' is not a Quasario Project file.", Path.GetFileName(fileName)), "Invalid File", 10000, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        continue;
                    }

                    // A refused upload permission ends the whole batch with break, not just this
                    // file, after showing the service error if there is one.
                    if (!C4System.Instance.DealerAccountServices.WebStorage.CanUploadFile(ref m_custAccount))
                    {
                        string s = string.Empty;
                        if (C4System.Instance.DealerAccountServices.ErrorResponse != null)
                        {
                            s = string.Format("Error Code: ({0}) Sub Code: ({1})\r{2}\r\r{3}\r\r",
                                    C4System.Instance.DealerAccountServices.ErrorResponse.Code.ToString(),
                                    C4System.Instance.DealerAccountServices.ErrorResponse.SubCode.ToString(),
                                    C4System.Instance.DealerAccountServices.ErrorResponse.Message,
                                    C4System.Instance.DealerAccountServices.ErrorResponse.Details);
                        }
                        else
                        {
                            s = string.Format("Unknown error from Web Services");
                        }

                        C4System.Instance.ShowMessageBox(s, "Cloud Management", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        break;
                    }

                    m_progressDialog.LabelText = string.Format("Analyzing '{0}'...", Path.GetFileName(fileName));
                    m_progressDialog.ShowProgress(0);
                    // read in the contents of the c4p file looking for any relevant information to calculate resource flag options
                    bool containsDrivers = false;
                    bool containsAnnouncements = false;
                    bool containsImages = false;
                    bool containsPictures = false;
                    bool containsPersonalInfo = false;
                    bool containsWallpapers = false;
                    // Only entry names are inspected, plus the contents of project.xml. Directory
                    // entries are matched by exact name with a trailing slash, so only top-level
                    // folders count.
                    try
                    {
                        using (ZipFile zipFile = ZipFile.Read(fileName))
                        {
                            // Entry names are read as UTF-8 so that non-ASCII file names match
                            // correctly.
                            zipFile.AlternateEncoding = Encoding.UTF8;
                            zipFile.AlternateEncodingUsage = ZipOption.Always;
                            // Read errors go to c4p_ZipError instead of being thrown from the
                            // entry loop.
                            zipFile.ZipErrorAction = ZipErrorAction.InvokeErrorEvent;
                            zipFile.ZipError += new EventHandler<ZipErrorEventArgs>(c4p_ZipError);
                            foreach (ZipEntry zipEntry in zipFile)
                            {
                                if (zipEntry.IsDirectory)
                                {
                                    switch (zipEntry.FileName)
                                    {
                                        case "drivers/":
                                            containsDrivers = true;
                                            break;
                                        case "announcements/":
                                            containsAnnouncements = true;
                                            break;
                                        case "images/":
                                            containsImages = true;
                                            break;
                                        case "quasario_pictures/":
                                            containsPictures = true;
                                            break;
                                        case "wallpaper/":
                                            containsWallpapers = true;
                                            break;
                                    }
                                }
                                else
                                {
                                    // The project description is parsed for stored credentials; an
                                    // "mm.db" entry counts as image content, the same flag the
                                    // "images/" folder sets.
                                    if (zipEntry.FileName.Equals("project.xml", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (ProjectContainsPersonalData(zipEntry)) containsPersonalInfo = true;
                                    }
                                    else if (zipEntry.FileName.Equals("mm.db", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        containsImages = true;
                                    }
                                }
                            }
                        }

                    }
                    catch (ZipException)
                    {
                        // An archive that cannot be read as a zip is reported and skipped; the
                        // batch goes on.
                        AutoClosingMessageBox.Show(string.Format("File: '{0}' is not a Quasario Project file.", Path.GetFileName(fileName)), "Invalid File", 10000, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        continue;
                    }

                    // Starts from the enum's zero value and ORs in one flag per content type
                    // found; e.g. a project with only "drivers/" and "wallpaper/" gets
                    // RESTORE_DRIVERS | RESTORE_WALLPAPERS.
                    ProjectBackupRestoreOptions options = new ProjectBackupRestoreOptions();
                    if (containsPersonalInfo) options = options | ProjectBackupRestoreOptions.RESTORE_PERSONAL_INFO;
                    if (containsDrivers) options = options | ProjectBackupRestoreOptions.RESTORE_DRIVERS;
                    if (containsImages) options = options | ProjectBackupRestoreOptions.RESTORE_MM_DB;
                    if (containsAnnouncements) options = options | ProjectBackupRestoreOptions.RESTORE_ANNOUNCEMENTS;
                    if (containsPictures) options = options | ProjectBackupRestoreOptions.RESTORE_SCREENSAVER;
                    if (containsWallpapers) options = options | ProjectBackupRestoreOptions.RESTORE_WALLPAPERS;

                    // now upload the project.
                    FileComplete = false;
                    m_progressDialog.LabelText = string.Format("Sending '{0}'...", Path.GetFileName(fileName));
                    m_progressDialog.ShowProgress(0);
                    // A false return means the upload was not started. A 400 code is shown as a
                    // likely bad character in the file name, other codes in full, and the batch
                    // moves to the next file.
                    if (!C4System.Instance.DealerAccountServices.WebStorage.UploadFile(ref m_custAccount, fileName, options))
                    {
                        string errorMessage = string.Empty;
                        switch (C4System.Instance.DealerAccountServices.ErrorResponse.Code)
                        {
                            case 400:
                                errorMessage = string.Format("Error code: (400) Possible invalid characters in filename.\r\r{0}", Path.GetFileName(fileName));
                                break;
                            default:
                                errorMessage = string.Format("Error Code: ({0}) Sub Code: ({1})\r{2}\r\r{3}\r\r",
                                               C4System.Instance.DealerAccountServices.ErrorResponse.Code.ToString(),
                                               C4System.Instance.DealerAccountServices.ErrorResponse.SubCode.ToString(),
                                               C4System.Instance.DealerAccountServices.ErrorResponse.Message,
                                               C4System.Instance.DealerAccountServices.ErrorResponse.Details);
                                break;
                        }
                        C4System.Instance.ShowMessageBox(errorMessage, "Error backing up to Cloud", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        continue;
                    }

                    // Polls every 100 ms, pumping messages, until the upload-complete handler sets
                    // FileComplete; uploads have no failure flag, so completion is all that is
                    // waited for.
                    while (!FileComplete)
                    {
                        System.Threading.Thread.Sleep(100);
                        Application.DoEvents();
                    }
                    m_progressDialog.ShowProgress(m_progressDialog.MaxValue);

                    // a brief pause to update the progress dialog
                    Application.DoEvents();
                    // Holds the full bar on screen for a second before the next file.
                    System.Threading.Thread.Sleep(1000);
                }

                // Detached with new delegate instances, which still removes them because delegate
                // equality compares target and method.
                C4System.Instance.DealerAccountServices.FileUploadProgress -= new WebFileUploadProgressHandler(DealerAccountServices_FileUploadProgress);
                C4System.Instance.DealerAccountServices.FileUploadComplete -= new WebFileUploadCompleteHandler(DealerAccountServices_FileUploadComplete);
                System.Threading.Thread.Sleep(100);

                m_progressDialog.LabelText = string.Empty;
                m_progressDialog.Hide();

                // The list is reloaded only when FileComplete is true at this point, which depends
                // on the last file that reached the sending step.
                if (FileComplete) RefreshAccountFiles();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks the storage service to stop the transfer in progress; the wait loops keep running
        /// until the service reports completion.
        /// </summary>
        private void m_progressDialog_DialogCancelled()
        {
            C4System.Instance.DealerAccountServices.WebStorage.CancelFileTransaction();
        }

        /// <summary>
        /// Returns true when the project XML stores any account credential: in "remote access" or
        /// other matching system items of type 9 or 2, or in basic-auth properties of camera items
        /// (type 7). The first value found returns at once; otherwise the result is false.
        /// </summary>
        private bool ProjectContainsPersonalData(ZipEntry entry)
        {
            bool Result = false;

            // The buffer is exactly UncompressedSize bytes and the MemoryStream over it cannot
            // grow, so extraction fills it completely.
            byte[] dataArray = new byte[entry.UncompressedSize];

            MemoryStream ms = new MemoryStream(dataArray);

            entry.Extract(ms);

            try
            {
                // The whole entry is decoded as UTF-8 and parsed as one XML element.
                XElement projectDocument = XElement.Parse(UTF8Encoding.UTF8.GetString(dataArray));

                // First check for remote access accounts
                // xml nodes: systemitems -> 1st item -> subitems -> item(s).type =[9 for RA or 2 for melreVo] and .state and state -> accounts -> ...NetworkType.username and password elements
                if (projectDocument != null)
                {
                    // Follows systemitems, then the first item, then subitems, and takes every
                    // descendant item whose type is 9 or 2. Any missing element on this path, or
                    // an item without a type, throws NullReferenceException, which ends the scan
                    // with false.
                    foreach (XElement systemItem in projectDocument.Element("systemitems").Element("item").Element("subitems").Descendants("item").Where(i => i.Element("type").Value == "9" || i.Element("type").Value == "2"))
                    {
                        XElement stateElement = new XElement("xroot");

                        // Item names are lower-cased so that the case labels match regardless of
                        // capitalisation.
                        switch (systemItem.Element("name").Value.ToLower())
                        {
                            case "remote access":
                                // The state element holds XML as text and is parsed a second time;
                                // an item with no state or an empty state is skipped.
                                if ((systemItem.Element("state") == null) || string.IsNullOrEmpty(systemItem.Element("state").Value)) continue;
                                stateElement = XElement.Parse(systemItem.Element("state").Value);
                                // Remote access counts only when both username and password
                                // elements exist and at least one is non-empty; e.g. username ""
                                // with password "x" returns true.
                                if ((stateElement == null) || (stateElement.Element("username") == null) || (stateElement.Element("password") == null) || (string.IsNullOrEmpty(stateElement.Element("username").Value) && string.IsNullOrEmpty(stateElement.Element("password").Value)))
                                {
                                    continue;
                                }
                                return true;

                            case "rhapsody":
                                if ((systemItem.Element("state") == null) || string.IsNullOrEmpty(systemItem.Element("state").Value)) continue;
                                // Any RAAccount anywhere in this state with a non-empty name,
                                // password or ID counts as personal data.
                                XElement xml = XElement.Parse(systemItem.Element("state").Value);
                                // The anonymous wrapper only carries each element; the loop visits
                                // the same descendants in document order.
                                foreach (var queryResult in from a in xml.Descendants("RAAccount")
                                                            select new
                                                            {
                                                                a
                                                            })
                                {
                                    XElement raAccount = queryResult.a;
                                    if (raAccount.Element("AccountName") != null && !string.IsNullOrEmpty(raAccount.Element("AccountName").Value))
                                    {
                                        return true;
                                    }
                                    if (raAccount.Element("AccountPassword") != null && !string.IsNullOrEmpty(raAccount.Element("AccountPassword").Value))
                                    {
                                        return true;
                                    }
                                    if (raAccount.Element("AccountID") != null && !string.IsNullOrEmpty(raAccount.Element("AccountID").Value))
                                    {
                                        return true;
                                    }
                                }
                                continue;
                            case "melrevo":
                                if ((systemItem.Element("state") == null) || string.IsNullOrEmpty(systemItem.Element("state").Value)) continue;
                                stateElement = XElement.Parse(systemItem.Element("state").Value);
                                if (stateElement == null) continue;
                                // A non-empty logged-in user, token or password returns true;
                                // failing that, every descendant of the accounts element is
                                // checked for username or password children, and a missing
                                // accounts element throws and ends the scan with false.
                                if (stateElement.Element("loggedInUser") != null && !string.IsNullOrEmpty(stateElement.Element("loggedInUser").Value))
                                {
                                    return true;
                                }
                                if (stateElement.Element("loggedInToken") != null && !string.IsNullOrEmpty(stateElement.Element("loggedInToken").Value))
                                {
                                    return true;
                                }
                                if (stateElement.Element("loggedInPassword") != null && !string.IsNullOrEmpty(stateElement.Element("loggedInPassword").Value))
                                {
                                    return true;
                                }
                                foreach (var queryResult in from a in stateElement.Element("accounts").Descendants()
                                                            select new
                                                            {
                                                                a
                                                            })
                                {
                                    XElement loggedInAccounts = queryResult.a;
                                    if (loggedInAccounts.Element("username") != null && !string.IsNullOrEmpty(loggedInAccounts.Element("username").Value))
                                    {
                                        return true;
                                    }
                                    if (loggedInAccounts.Element("password") != null && !string.IsNullOrEmpty(loggedInAccounts.Element("password").Value))
                                    {
                                        return true;
                                    }
                                }
                                continue;
                            default:
                                continue;
                        }
                    }

                    // Next check for Security Camera accounts.
                    // xml nodes: item(s).type = 7 and .c4i contains "camera"
                    foreach (XElement item in projectDocument.Descendants("item").Where(c => c.Element("type").Value == "7" && c.Element("c4i").Value.Contains("camera")))
                    {
                        // A camera item counts when its parsed state has a properties element with
                        // a non-empty basic-auth username or password; items without state are
                        // skipped.
                        if (item.Element("state") != null && !string.IsNullOrEmpty(item.Element("state").Value))
                        {
                            XElement itemState = XElement.Parse(item.Element("state").Value);
                            if (itemState != null && itemState.Element("properties") != null)
                            {
                                if (itemState.Element("properties").Element("basic_auth_username") != null && !string.IsNullOrEmpty(itemState.Element("properties").Element("basic_auth_username").Value))
                                {
                                    return true;
                                }
                                if (itemState.Element("properties").Element("basic_auth_password") != null && !string.IsNullOrEmpty(itemState.Element("properties").Element("basic_auth_password").Value))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

            }
            catch (NullReferenceException)
            {
                // A missing element anywhere in the scan ends it here with false, so the checks
                // after the failing point are not run.
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// Uploads signal only completion; the event's error is not recorded.
        /// </summary>
        private void DealerAccountServices_FileUploadComplete(System.Net.UploadFileCompletedEventArgs e)
        {
            FileComplete = true;
        }

        /// <summary>
        /// Scales the bar to the byte counts; Convert.ToInt32 throws OverflowException for counts
        /// above 2,147,483,647 bytes.
        /// </summary>
        private void DealerAccountServices_FileUploadProgress(UploadProgressChangedEventArgs e)
        {
            m_progressDialog.MaxValue = System.Convert.ToInt32(e.TotalBytesToSend);
            m_progressDialog.ShowProgress(System.Convert.ToInt32(e.BytesSent));
        }

        /// <summary>
        /// Replaces the list with the history of the one selected file and enters history mode,
        /// which lasts until the refresh button, now labelled "Reset List", or another account
        /// reload ends it.
        /// </summary>
        private void showhistoryButton_Click(object sender, EventArgs e)
        {
            // Nothing happens with no selection; more than one selection gets a short notice.
            if (this.treeListView.SelectedObjects.Count == 0)
            {
                return;
            }
            else if (this.treeListView.SelectedObjects.Count > 1)
            {
                AutoClosingMessageBox.Show("Select only one backup project to display history", "Show History of Backup", 3000, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            showhistoryButton.Enabled = false;
            CustomerFile customerFile = this.treeListView.SelectedObjects[0] as CustomerFile;
            if (customerFile != null)
            {
                // The current files are dropped from both the view and m_custAccount before the
                // history is fetched, so the account's Files list then holds history entries.
                treeListView.ClearObjects();
                m_custAccount.Files.Clear();
                showingHistory = true;
                refreshlistButton.Text = "Reset List";
                // Both the account and the file are passed by ref and may be replaced by the call.
                C4System.Instance.DealerAccountServices.WebStorage.GetHistoryOfFile(ref m_custAccount, ref customerFile);

            }
            this.Text = string.Format("{0} - Showing history of '{1}'", m_title, customerFile.FileName);

            treeListView.UpdateObjects(m_custAccount.Files);
            objectListView1_SelectionChanged(sender, e);
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Removes the selected files from the cloud after a Yes answer, one request per file.
        /// Success removes the file from m_custAccount.Files and from the view, failure is only
        /// shown in the progress label, and a WebException shows a message and goes on to the next
        /// file; the full list is reloaded at the end.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (this.treeListView.SelectedObjects.Count == 0)
            {
                return;
            }

            string text = string.Empty;
            // One selection names the file, without ".c4p", in the prompt; several selections get
            // a general prompt.
            if (this.treeListView.SelectedObjects.Count == 1)
            {
                text = string.Format("Remove the resource '{0}'?", ((CustomerFile)this.treeListView.SelectedObjects[0]).FileName.Replace(".c4p", ""));
            }
            else
            {
                text = string.Format("Remove the selected resource(s)?");
            }

            if (C4System.Instance.ShowMessageBox(text, "Remove from Cloud?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }

            if (pdialog == null || pdialog.IsDisposed)
            {
                pdialog = new ProgressDialog();
            }
            if (!pdialog.Visible)
                pdialog.Show(this);

            this.Cursor = Cursors.WaitCursor;

            foreach (CustomerFile r in this.treeListView.SelectedObjects)
            {
                try
                {
                    pdialog.LabelText = string.Format("Removing '{0}'...\r", r.FileName.Replace(".c4p", string.Empty));
                    // RemoveFile is called with the file's Href; the file's rows are removed
                    // locally only when it returns true.
                    if (C4System.Instance.DealerAccountServices.WebStorage.RemoveFile(r.FileHref))
                    {
                        // Iterates over a copy because removing from the list being enumerated
                        // would throw InvalidOperationException; every entry with the same
                        // FileHref is removed.
                        foreach (CustomerFile file in new List<CustomerFile>(m_custAccount.Files))
                        {
                            if (r.FileHref.Equals(file.FileHref))
                            {
                                m_custAccount.Files.Remove(file);
                            }
                        }
                        treeListView.RemoveObject(r);
                        treeListView.Update();
                        pdialog.LabelText = string.Format("Removing '{0}' successful.", r.FileName.Replace(".c4p", string.Empty));
                        Application.DoEvents();
                    }
                    else
                    {
                        pdialog.LabelText = string.Format("Removing '{0}' failed.", r.FileName.Replace(".c4p", string.Empty));
                        Application.DoEvents();
                    }
                }
                catch (WebException wex)
                {
                    text = string.Format("The file resource reference '{0}' received the following error message while attempting to delete the file.\r\r{1}\r\rPlease contact Technical Support to assist with this error.", r.FileName, wex.Message);
                    C4System.Instance.ShowMessageBox(text, "File Not Found!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            this.Cursor = Cursors.Default;

            if (pdialog.Visible) pdialog.Hide();

            // Reloads the account's files and leaves history mode, so the list matches the server
            // after the deletions.
            refreshlistButton_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// Leaves history mode, restores the button label and caption, and reloads m_custAccount's
        /// files.
        /// </summary>
        private void refreshlistButton_Click(object sender, EventArgs e)
        {
            showhistoryButton.Enabled = true;
            showingHistory = false;
            this.Text = m_title;
            refreshlistButton.Text = "Refresh List";
            RefreshAccountFiles();
        }

        /// <summary>
        /// Lets the user change the login, then authenticates again, reads the dealer account,
        /// refills the account combo on the worker and reloads the files for m_controllerAccount.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            DealerAccountForm daf = new DealerAccountForm();
            if (daf.ShowDialog(this) == DialogResult.OK)
            {
                if (!pdialog.Visible) pdialog.Show(this);

                pdialog.ProgressVisible = false;
                pdialog.LabelText = "Authenticating...";
                // The result of authentication is judged by ErrorResponse and the token below.
                C4System.Instance.DealerAccountServices.Authenticate(C4System.Instance.DealerAccountServices.ServiceEndpoints["AUTHENTICATION"]);

                // Only an error together with an empty token counts as failure; the combo and list
                // are then cleared and nothing is reloaded.
                if ((C4System.Instance.DealerAccountServices.ErrorResponse != null) && string.IsNullOrEmpty(C4System.Instance.DealerAuthorizationToken))
                {
                    string text = string.Format("Error Code: ({0}) Sub Code: ({1})\r{2}\r\r{3}\r\r",
                               C4System.Instance.DealerAccountServices.ErrorResponse.Code.ToString(),
                               C4System.Instance.DealerAccountServices.ErrorResponse.SubCode.ToString(),
                               C4System.Instance.DealerAccountServices.ErrorResponse.Message,
                               C4System.Instance.DealerAccountServices.ErrorResponse.Details);

                    C4System.Instance.ShowMessageBox(text, "Web Service Authentication Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    this.dealeraccountsComboBox.Items.Clear();
                    this.treeListView.ClearObjects();
                    this.Update();
                    if (pdialog.Visible) pdialog.Hide();
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                pdialog.LabelText = "Retrieving dealer account...";
                // The dealer account is read again for the new login before the combo is refilled,
                // because bkWr_DoWork puts its name and Href first.
                m_DealerAccount = C4System.Instance.DealerAccountServices.GetCurrentAccount();

                dealeraccountloginTextBox.Text = C4System.Instance.DealerLogin;
                dealeraccountloginTextBox.Update();
                dealeraccountsComboBox.Items.Clear();
                dealeraccountsComboBox.Text = string.Empty;
                dealeraccountsComboBox.SelectedItem = null;

                pdialog.LabelText = "Retrieving dealers customers...";
                // The selection handler is detached while the worker refills the combo;
                // bkWr_RunWorkerCompleted attaches it again. A worker already busy is not
                // restarted.
                if (!bkWr.IsBusy)
                {
                    dealeraccountsComboBox.SelectedIndexChanged -= new EventHandler(dealeraccountsComboBox_SelectedIndexChanged);
                    bkWr.RunWorkerAsync();
                }
                // The list goes back to the controller account found at startup; this runs on the
                // UI thread before the worker finishes, since the completed event can only run
                // after this handler returns.
                m_custAccount = m_controllerAccount;
                RefreshAccountFiles();
            }
        }

        /// <summary>
        /// Recomputes which actions are enabled from the current selection and history mode. It is
        /// also called directly after the list is rebuilt, with whatever sender and args are at
        /// hand.
        /// </summary>
        private void objectListView1_SelectionChanged(object sender, EventArgs e)
        {
            // With nothing selected, load, save and history are disabled and the method stops.
            if (this.treeListView.SelectedObjects.Count == 0)
            {
                saveLocalToolStripMenuItem.Enabled = showHistoryToolStripMenuItem.Enabled = loadProjectToolStripMenuItem.Enabled = false;
                downloadButton.Enabled = showhistoryButton.Enabled = loadButton.Enabled = false;
                return;
            }
            // Delete is enabled here too but is set again at the end from the source check.
            deleteToolStripMenuItem.Enabled = saveLocalToolStripMenuItem.Enabled = loadProjectToolStripMenuItem.Enabled = true;
            deleteButton.Enabled = downloadButton.Enabled = loadButton.Enabled = true;

            // In history mode the history action is disabled, because the rows are already history
            // entries.
            if (showingHistory)
            {
                showhistoryButton.Enabled = showHistoryToolStripMenuItem.Enabled = false;
                refreshlistButton.Text = "Reset List";
            }
            else
            {
                showhistoryButton.Enabled = showHistoryToolStripMenuItem.Enabled = true;
                refreshlistButton.Text = "Refresh List";
            }

            // Can not delete backup/synced Projects from cloud (only locally)
            bool canDelete = true;
            // Delete is allowed only when every selected file has a "source" value other than
            // "Backup Agent - Scheduled"; a file with no source blocks it as well, matching the
            // delete button's tooltip.
            foreach (var selectedObject in this.treeListView.SelectedObjects)
            {
                ( selectedObject as CustomerFile ).MetaData.TryGetValue("source", out var source);
                if (source == null || source == "Backup Agent - Scheduled")
                {
                    canDelete = false;
                    break;
                }
            }

            deleteToolStripMenuItem.Enabled = deleteButton.Enabled = canDelete;
        }

        /// <summary>
        /// Switches the listed account to the combo's chosen entry and reloads the files, leaving
        /// history mode.
        /// </summary>
        private void dealeraccountsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // The old rows are cleared first so that a failed lookup leaves an empty list rather
            // than another account's files.
            this.treeListView.ClearObjects();

            if (!pdialog.Visible)
                pdialog.Show(this);
            pdialog.LabelText = "Retrieving selected account...";
            // An entry whose Name starts with "<" maps back to the dealer's own account object;
            // any other entry is fetched by its Href.
            if (((DealersAccounts)dealeraccountsComboBox.SelectedItem).Name.StartsWith("<"))
            {
                m_custAccount = m_DealerAccount;
            }
            else
            {
                m_custAccount = C4System.Instance.DealerAccountServices.DealerServices.GetCustomerAccount(((DealersAccounts)dealeraccountsComboBox.SelectedItem).Href);
            }

            showingHistory = false;
            refreshlistButton.Text = "Refresh List";

            // A null lookup result skips the reload, leaving the cleared list empty.
            if (m_custAccount != null)
            {
                RefreshAccountFiles();
            }

            if (pdialog.Visible) pdialog.Hide();
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Closes and disposes the label progress dialog if it is still showing; later code that
        /// shows it recreates it first because it checks IsDisposed.
        /// </summary>
        private void CloudManagement_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (pdialog.Visible && !pdialog.IsDisposed)
            {
                pdialog.Close();
                pdialog.Dispose();
            }

        }
    }
}
