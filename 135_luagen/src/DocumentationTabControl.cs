/*
 * Shows a driver's Lua documentation in a tab and lets the user open it in an external viewer.
 * LoadDocumentation reads the file's extension and picks a source. With an emulated controller it
 * reads the file synchronously from the local virtual director folder. Otherwise a
 * BackgroundWorker downloads it over HTTP from the controller, falls back to the driver's zip
 * archive, and hands a [type, content] pair to the completion handler on the UI thread. That
 * handler either fills the RichTextBox or, for htm/html/pdf, swaps in a WebBrowserControl stored
 * in _dochtml, which the open-in-new and arrow buttons then use.
 */
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Common;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Ionic.Zip;
using Rebex.Net;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace lua_gen
{
    public class DocumentationTabControl : UserControl
    {
        /// <summary>
        /// Raised by LoadDocumentationFromLocalDriver only when the driver archive yields non-empty
        /// content; because that runs inside DoWork, subscribers are called on the worker thread,
        /// and the field is null when nobody subscribed.
        /// </summary>
        public TabNameChangedHandler TabNameChanged;

        /// <summary>
        /// Lets HideNavArrows post itself back to the UI thread when called from the worker.
        /// </summary>
        public delegate void HideArrowsDelegate();

        /// <summary>
        /// Supplies every value this control reads: documentation file name, device name and ID,
        /// the driver.xml fallback text and the archive path.
        /// </summary>
        private readonly Driver m_driver;
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Stays null until the completion handler shows an htm, html or pdf document; the back,
        /// forward and open-in-new handlers all depend on it.
        /// </summary>
        private WebBrowserControl _dochtml;

        #region User Controls

        private System.ComponentModel.IContainer components;
        private RichTextBox richTextBoxDocumentation;
        private LinkLabel linkLabelDocumentation;
        private Panel panel1;
        private Button btnOpenInNew;
        private Button btnBack;
        private Button btnForward;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;

        #endregion User Controls

        /// <summary>
        /// Only builds the controls and keeps the driver; nothing is loaded until LoadDocumentation
        /// is called.
        /// </summary>
        public DocumentationTabControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }

        public void LoadDocumentation()
        {
            string documentationType = string.Empty;

            try
            {
                // For "Help.RTF" this gives ".rtf" and then "rtf" once the dot is removed. A name
                // with no extension yields "", so Remove(0, 1) throws ArgumentOutOfRangeException,
                // which the ArgumentException catch also handles.
                documentationType = Path.GetExtension(m_driver.LuaDocumentationFile.ToLower()).Remove(0, 1);
            }
            catch (ArgumentException)
            {
                // With an empty type, no branch below matches in the emulated path, and the worker
                // sets no Result, so only the driver.xml text can fill the box.
                documentationType = string.Empty;
            }

            // Use emulator instead
            if (C4SystemHelper.Instance.IsControllerEmulated)
            {
                // Resolves to VirtualDirectorLocation\etc\c4z\<DeviceName>\<documentation file>,
                // the same path btnOpenInNew_Click launches when emulated.
                string fileName = Path.Combine(FileManager.VirtualDirectorLocation, string.Format(@"etc\c4z\{0}\{1}", m_driver.DeviceName, m_driver.LuaDocumentationFile));

                if (File.Exists(fileName))
                {
                    try
                    {
                        using (FileStream fs = new FileStream(fileName, FileMode.Open))
                        {
                            if (documentationType == "rtf")
                            {
                                // Invalid RTF makes the Rtf setter throw ArgumentException, which
                                // lands in the catch below and shows the "Unable to load" message
                                // instead.
                                richTextBoxDocumentation.Rtf = new StreamReader(fs).ReadToEnd();
                            }
                            else if (documentationType == "txt")
                            {
                                richTextBoxDocumentation.Text = new StreamReader(fs).ReadToEnd();
                            }
                            else if (documentationType == "html" || documentationType == "htm")
                            {
                                // HTML documentation not supported using simulator yet. Issue with WebbrowserControl.
                                richTextBoxDocumentation.Visible = false;
                            }
                        }
                    }
                    catch
                    {
                        // Any failure while opening or reading the file ends here, replacing the
                        // content with a message and hiding the external link.
                        richTextBoxDocumentation.Text = "Unable to load or locate: " + m_driver.LuaDocumentationFile;
                        linkLabelDocumentation.Hide();
                    }
                }
                else
                {
                    // If the file is missing, the raw driver.xml text is shown as is, without the
                    // "\n" conversion the controller path applies.
                    if (!string.IsNullOrEmpty(m_driver.LuaDocumentation))
                    {
                        richTextBoxDocumentation.Text = m_driver.LuaDocumentation;
                    }
                    else
                    {
                        richTextBoxDocumentation.Text = "Unable to load or locate: " + m_driver.LuaDocumentationFile;
                    }
                    linkLabelDocumentation.Hide();
                    return;
                }
            }
            else    // Use controller or fall back to driver
            {
                // DoWork runs off the UI thread, while RunWorkerCompleted is raised back on the
                // thread that called RunWorkerAsync, so only the completion handler touches the
                // controls directly.
                BackgroundWorker docWorker = new BackgroundWorker { WorkerReportsProgress = false, WorkerSupportsCancellation = false };
                docWorker.DoWork += new DoWorkEventHandler((s, e) =>
                {
                    string httpUrl = $"http://{C4SystemHelper.Instance.ControllerIPAddress}/c4z/{m_driver.DeviceName}/{m_driver.LuaDocumentationFile}";
                    string docContent = string.Empty;

                    // Browser-rendered types are not downloaded here; the URL itself becomes the
                    // content and the browser control navigates to it later, so the arrows stay
                    // visible only for these types.
                    if (documentationType.Equals("htm", StringComparison.InvariantCultureIgnoreCase) || documentationType.Equals("html", StringComparison.InvariantCultureIgnoreCase) || documentationType.Equals("pdf", StringComparison.InvariantCultureIgnoreCase))
                    {
                        docContent = httpUrl;
                    }
                    else
                    {
                        if (documentationType.Equals("rtf", StringComparison.InvariantCultureIgnoreCase))
                        {
                            docContent = LoadDocumentationFromUrl(httpUrl);
                        }
                        else
                        {
                            docContent = LoadDocumentationFromUrl(httpUrl);
                        }

                        // Called on the worker thread, so HideNavArrows marshals itself to the UI
                        // thread.
                        HideNavArrows();
                    }

                    // Could not load documentation from controller, attempt to open doc from driver
                    if (string.IsNullOrEmpty(docContent))
                    {
                        // LoadDocumentationFromUrl returns "" on any failure, which triggers this
                        // archive lookup; for htm/html/pdf the content is the URL and never empty,
                        // so the archive is not consulted.
                        docContent = LoadDocumentationFromLocalDriver(m_driver.ConfigDataFilePath);
                    }

                    if (!string.IsNullOrEmpty(documentationType))
                    {
                        // Result is left null when the type is unknown, which makes the completion
                        // handler skip straight to the driver.xml fallback.
                        e.Result = new object[] { documentationType, docContent };
                    }
                });
                docWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, e) =>
                {
                    // The tab may have been closed while the download ran; touching disposed
                    // controls would throw.
                    if (IsDisposed) return;

                    if (richTextBoxDocumentation.IsDisposed) return;

                    if (e.Result != null)
                    {
                        object[] result = e.Result as object[];

                        if (result == null)
                            return;

                        if (richTextBoxDocumentation == null || richTextBoxDocumentation.IsDisposed)
                            return;

                        if (result.Count() == 2)
                        {
                            // These exact lowercase comparisons match because documentationType
                            // was lowercased when it was derived.
                            if (((string)result[0]).Equals("htm") || ((string)result[0]).Equals("html") || ((string)result[0]).Equals("pdf"))
                            {
                                // "Show" or "load" Documentation_richTextBoxPanel, replacing RichTextBox with the requested Document
                                richTextBoxDocumentation.Visible = false;

                                // The panel's controls are cleared, taking the rich text box out
                                // of view, and the early return skips both the driver.xml fallback
                                // and the ReadOnly step below.
                                _dochtml = new WebBrowserControl(m_driver.DeviceID.ToString()) { Url = (string)result[1], Dock = DockStyle.Fill };

                                panel1.Controls.Clear();
                                panel1.Controls.Add(_dochtml);
                                return;
                            }
                            else if (((string)result[0]).Equals("rtf"))
                            {
                                try
                                {
                                    // A download that is not valid RTF throws ArgumentException
                                    // here and is replaced by an explanatory message.
                                    richTextBoxDocumentation.Rtf = result[1] as string;
                                }
                                catch (ArgumentException)
                                {
                                    richTextBoxDocumentation.Text = "Failed to load specified Rich Text Formatted (rtf) document.";
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Covers "txt" and any other extension, which are shown as
                                    // plain text.
                                    richTextBoxDocumentation.Text = result[1] as string;
                                }
                                catch (ArgumentException) { }
                            }
                        }
                    }

                    // Just in case we weren't able to get any documentation, show the lua documentation from driver.xml
                    if (richTextBoxDocumentation.TextLength == 0 && !string.IsNullOrEmpty(m_driver.LuaDocumentation))
                    {
                        linkLabelDocumentation.Hide();
                        // The documentation tag in driver.xml replaces line breaks with '\n'.
                        string formattedDocumentation = m_driver.LuaDocumentation.Replace("\\n", "\n");
                        // For stored text Line1\nLine2 with a literal backslash-n, the replace and
                        // split yield the two lines "Line1" and "Line2".
                        richTextBoxDocumentation.Lines = formattedDocumentation.Split('\n');
                    }
                    // Applied to every non-browser outcome, including when nothing at all could be
                    // loaded.
                    richTextBoxDocumentation.ReadOnly = true;
                });
                // Returns at once; the box is filled later when RunWorkerCompleted fires.
                docWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// BeginInvoke only posts the call, so the worker continues without waiting for the buttons
        /// to hide.
        /// </summary>
        private void HideNavArrows()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new HideArrowsDelegate(HideNavArrows));
                return;
            }

            btnBack.Visible = false;
            btnForward.Visible = false;
        }

        /// <summary>
        /// When the selection is an embedded object inside RTF content, the selection length is
        /// reset to zero so the object does not stay selected.
        /// </summary>
        private void Documentation_richTextBox_SelectionChanged(object sender, EventArgs e)
        {
            if (richTextBoxDocumentation.SelectionType == RichTextBoxSelectionTypes.Object)
                richTextBoxDocumentation.SelectionLength = 0;
        }

        /// <summary>
        /// When emulated, the local file is launched through its shell association. Otherwise the
        /// document is saved into %TEMP%\c4doc as name + DeviceID + extension, for example
        /// "Help.pdf" with DeviceID 42 becomes Help42.pdf, and then launched.
        /// </summary>
        private void btnOpenInNew_Click(object sender, EventArgs e)
        {
            if (C4SystemHelper.Instance.IsControllerEmulated)
            {
                System.Diagnostics.Process.Start(Path.Combine(FileManager.VirtualDirectorLocation, string.Format(@"etc\c4z\{0}\{1}", m_driver.DeviceName, m_driver.LuaDocumentationFile)));
                return;
            }

            string docsDir = Path.Combine(Path.GetTempPath(), "c4doc");
            string docType = Path.GetExtension(m_driver.LuaDocumentationFile.ToLower());
            string docNameWithoutExtension = Path.GetFileNameWithoutExtension(m_driver.LuaDocumentationFile);
            string abstractDocPath = Path.Combine(docsDir, $"{docNameWithoutExtension}{m_driver.DeviceID}{docType}");

            try
            {
                if (!Directory.Exists(docsDir))
                {
                    Directory.CreateDirectory(docsDir);
                }
                // Old copies are deleted first so the launched file always reflects the latest
                // download.
                if (File.Exists(abstractDocPath))
                {
                    File.Delete(abstractDocPath);
                }
                // Check if the locally downloaded documentation still exists
                if (File.Exists(Path.Combine(docsDir, m_driver.LuaDocumentationFile)))
                {
                    File.Delete(Path.Combine(docsDir, m_driver.LuaDocumentationFile));
                }

                HttpWebRequest docRequest = (HttpWebRequest)WebRequest.Create($"http://{C4SystemHelper.Instance.ControllerIPAddress}/c4z/{m_driver.DeviceName}/{m_driver.LuaDocumentationFile}");
                // Timeout covers getting the response (5 s); ReadWriteTimeout covers reading the
                // body (20 s).
                docRequest.Timeout = 5000;
                docRequest.ReadWriteTimeout = 20000;

                Stream fileStream = docRequest.GetResponse().GetResponseStream();

                if (docType.Trim('.').StartsWith("htm"))
                {
                    // HTML is saved from the page already shown rather than from the response; if
                    // no page view exists, the call throws and the catch below handles it.
                    _dochtml.SaveWebPage(abstractDocPath);
                }
                else
                {
                    using (FileStream file = new FileStream(abstractDocPath, FileMode.Create))
                    {
                        fileStream.CopyTo(file);
                    }
                }
                System.Diagnostics.Process.Start(abstractDocPath);
            }
            catch (Exception ex)
            {
                // On any failure, such as the network, the file system or the browser save,
                // current RTF content is written to the temp path and opened instead; otherwise
                // the error is shown.
                if (!string.IsNullOrEmpty(richTextBoxDocumentation.Rtf))
                {
                    try
                    {
                        richTextBoxDocumentation.SaveFile(abstractDocPath, RichTextBoxStreamType.RichText);
                        System.Diagnostics.Process.Start(abstractDocPath);
                    }
                    catch (ArgumentException) { return; }
                    catch (FileNotFoundException) { return; }
                    catch (IOException) { return; }
                    catch (Win32Exception) { return; }
                    catch (ObjectDisposedException) { return; }
                }
                else
                {
                    // Shows the documentation file name together with the exception message.
                    MessageBox.Show(string.Format("Unable to open file/link: {0}\n\n{1}", m_driver.LuaDocumentationFile, ex.Message), "File/Link invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reads the whole response as text and turns every failure into "", which
        /// LoadDocumentation treats as the signal to try the driver archive.
        /// </summary>
        private string LoadDocumentationFromUrl(string httpUrl)
        {
            try
            {
                HttpWebRequest docRequest = (HttpWebRequest)WebRequest.Create(httpUrl);
                docRequest.Timeout = 5000;
                docRequest.ReadWriteTimeout = 20000;
                Stream fileStream = docRequest.GetResponse().GetResponseStream();

                StreamReader fileContent = new StreamReader(fileStream);

                return fileContent.ReadToEnd();
            }
            catch
            {
                return string.Empty;
            }
        }

        private string LoadDocumentationFromController(string documentationFile)
        {
            string docContent = string.Empty;

            if (Path.GetExtension(documentationFile).Equals(".c4i", StringComparison.InvariantCultureIgnoreCase))
                return docContent;

            SshSession sshSession = new SshSession();
            Scp scp = new Scp();

            try
            {
                sshSession.Connect(C4SystemHelper.Instance.ControllerIPAddress);
                sshSession.Authenticate("root", "<ROOT_PASSWORD>");

                if (sshSession.State != SshState.Authenticated && !string.IsNullOrEmpty(C4System.Instance.ProjectPassword))
                {
                    sshSession.Authenticate("root", Crypto.Decrypt(C4System.Instance.ProjectPassword));
                }

                sshSession.Encoding = Encoding.UTF8;

                scp.Bind(sshSession);

                scp.Settings.SshParameters.Compression = true;
                scp.Settings.SshParameters.EncryptionAlgorithms = SshEncryptionAlgorithm.Blowfish;
                scp.Settings.SshParameters.EncryptionModes = SshEncryptionMode.Any;

                scp.Encoding = Encoding.UTF8;
            }
            catch (SshException sshEx)
            {
                // Controller probably is out of factory default
                if (sshEx.Message.Contains("password or username is incorrect") && !string.IsNullOrEmpty(C4System.Instance.ProjectPassword))
                {
                    sshSession.Authenticate("root", Crypto.Decrypt(C4System.Instance.ProjectPassword));
                }
            }
            catch
            {
                scp.Disconnect();
                scp.Dispose();
                sshSession.Disconnect();
                sshSession.Dispose();

                return docContent;
            }

            string documentationPath = $"/mnt/internal/c4z/{m_driver.DeviceName}/{documentationFile}";

            try
            {
                using (MemoryStream MemoryStream = new MemoryStream())
                {
                    if (scp.GetFile(documentationPath, MemoryStream) > 0)
                    {
                        MemoryStream.Position = 0;
                        docContent = new StreamReader(MemoryStream).ReadToEnd();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                scp.Disconnect();
                scp.Dispose();
                sshSession.Disconnect();
                sshSession.Dispose();
            }

            return docContent;
        }

        /// <summary>
        /// Looks up the entry named after LuaDocumentationFile inside the driver archive at
        /// docPath. An empty path returns "" at once, and an unreadable archive or missing entry
        /// ends in the catch and also returns "".
        /// </summary>
        private string LoadDocumentationFromLocalDriver(string docPath)
        {
            string docContent = string.Empty;

            if (string.IsNullOrEmpty(docPath))
                return docContent;

            try
            {
                using (ZipFile driverZipFile = new ZipFile(docPath))
                {
                    using (Stream docStream = driverZipFile[m_driver.LuaDocumentationFile].OpenReader())
                        docContent = new StreamReader(docStream).ReadToEnd();
                }
            }
            catch
            {
                return docContent;
            }

            if (!string.IsNullOrEmpty(docContent) && TabNameChanged != null)
            {
                // Fires only after content was actually read, and never on the early returns
                // above.
                TabNameChanged();
            }

            return docContent;
        }

        /// <summary>
        /// Only absolute http, https and mailto links are handed to the shell; anything else is
        /// ignored, and launch errors are logged rather than shown.
        /// </summary>
        private void richTextBoxDocumentation_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                Uri linkUri;
                if (!Uri.TryCreate(e.LinkText, UriKind.Absolute, out linkUri))
                    return;

                if (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps && linkUri.Scheme != Uri.UriSchemeMailto)
                    return;

                System.Diagnostics.Process.Start(linkUri.AbsoluteUri);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #region Navigation Arrows Click Event

        /// <summary>
        /// Before any browser document is shown _dochtml is null, so the NullReferenceException is
        /// caught and logged as a warning instead of crashing the click.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_dochtml.IsAtTail)
                {
                    _dochtml.Previous();
                }
            }
            catch (NullReferenceException ex)
            {
                log.Warn("Error attempting to navigate to previous", ex);
            }
        }

        /// <summary>
        /// Mirrors btnBack_Click, checking IsAtHead before moving forward through the browser
        /// history.
        /// </summary>
        private void btnForward_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_dochtml.IsAtHead)
                {
                    _dochtml.Next();
                }
            }
            catch (NullReferenceException ex)
            {
                log.Warn("Error attempting to navigate to Next", ex);
            }
        }

        #endregion Navigation Arrows Click Event

        #region Component Designer generated code

        // Linux/Mono will keep the RichTextBox object in scope.
        // Removing the RTF allows the garbage collector to free the RichTextBox handle.
        // https://bugzilla.xamarin.com/show_bug.cgi?id=13631
        protected override void Dispose(bool disposing)
        {
            // Clearing happens whether or not disposing is true, and before base.Dispose, while
            // the box is still alive.
            if (!richTextBoxDocumentation.IsDisposed)
                richTextBoxDocumentation.Clear();

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two rows. The top, auto-sized row holds back and forward, a stretching empty
        /// column and open-in-new on the right. The bottom row fills with panel1 hosting the rich
        /// text box, which LoadDocumentation may later replace with the browser. The link label
        /// sits directly on the control, anchored top-right.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentationTabControl));
            this.richTextBoxDocumentation = new System.Windows.Forms.RichTextBox();
            this.linkLabelDocumentation = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOpenInNew = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBoxDocumentation
            // 
            this.richTextBoxDocumentation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxDocumentation.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxDocumentation.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBoxDocumentation.Name = "richTextBoxDocumentation";
            this.richTextBoxDocumentation.Size = new System.Drawing.Size(551, 501);
            this.richTextBoxDocumentation.TabIndex = 0;
            this.richTextBoxDocumentation.Text = "";
            this.richTextBoxDocumentation.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBoxDocumentation_LinkClicked);
            this.richTextBoxDocumentation.SelectionChanged += new System.EventHandler(this.Documentation_richTextBox_SelectionChanged);
            // 
            // linkLabelDocumentation
            // 
            this.linkLabelDocumentation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelDocumentation.AutoSize = true;
            this.linkLabelDocumentation.Location = new System.Drawing.Point(328, 12);
            this.linkLabelDocumentation.Name = "linkLabelDocumentation";
            this.linkLabelDocumentation.Size = new System.Drawing.Size(186, 13);
            this.linkLabelDocumentation.TabIndex = 1;
            this.linkLabelDocumentation.TabStop = true;
            this.linkLabelDocumentation.Text = "View Externaasdfasdfl Documentation";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.richTextBoxDocumentation);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(5, 37);
            this.panel1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(551, 501);
            this.panel1.TabIndex = 2;
            // 
            // btnOpenInNew
            //
            this.btnOpenInNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenInNew.FlatAppearance.BorderSize = 0;
            this.btnOpenInNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenInNew.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenInNew.Image")));
            this.btnOpenInNew.Location = new System.Drawing.Point(525, 3);
            this.btnOpenInNew.Name = "btnOpenInNew";
            this.btnOpenInNew.Size = new System.Drawing.Size(27, 23);
            this.btnOpenInNew.TabIndex = 3;
            this.btnOpenInNew.UseVisualStyleBackColor = true;
            this.btnOpenInNew.Click += new System.EventHandler(this.btnOpenInNew_Click);
            // 
            // btnBack
            //
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Image = ((System.Drawing.Image)(resources.GetObject("btnBack.Image")));
            this.btnBack.Location = new System.Drawing.Point(3, 3);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(27, 23);
            this.btnBack.TabIndex = 3;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnForward
            //
            this.btnForward.FlatAppearance.BorderSize = 0;
            this.btnForward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnForward.Image = ((System.Drawing.Image)(resources.GetObject("btnForward.Image")));
            this.btnForward.Location = new System.Drawing.Point(36, 3);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(27, 23);
            this.btnForward.TabIndex = 3;
            this.btnForward.UseVisualStyleBackColor = true;
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(561, 541);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btnOpenInNew, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnForward, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnBack, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(555, 28);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // DocumentationTabControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.linkLabelDocumentation);
            this.Name = "DocumentationTabControl";
            this.Size = new System.Drawing.Size(561, 541);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
