// The progress dialog that downloads drivers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Downloads the given drivers one after another when shown, with a progress bar, and closes
    /// when done. Drivers then lists the driver files that arrived. Without a folder the drivers
    /// go to the normal driver location; with one they go to that folder.
    /// </summary>
    public class DownloadDriversForm : SizeManagedForm
    {
        private readonly List<DriverItem> m_items;
        private readonly string m_folder;
        private readonly C4DriverType m_type;
        private readonly List<ConfigInfo> m_drivers = new List<ConfigInfo>();
        private readonly BackgroundWorker m_worker = new BackgroundWorker();
        private readonly Label m_statusLabel = new Label();
        private readonly ProgressBar m_progressBar = new ProgressBar();
        private readonly Button m_cancelButton = new Button();

        public DownloadDriversForm(List<DriverItem> items, C4DriverType type) : this(items, null, type)
        {
        }

        public DownloadDriversForm(List<DriverItem> items, string folder, C4DriverType type)
        {
            m_items = new List<DriverItem>(items ?? new List<DriverItem>());
            m_folder = folder;
            m_type = type;
            InitializeComponent();

            m_worker.WorkerReportsProgress = true;
            m_worker.WorkerSupportsCancellation = true;
            m_worker.DoWork += new DoWorkEventHandler(OnDoWork);
            m_worker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkCompleted);
        }

        /// <summary>
        /// The driver files downloaded, read back from where they were saved.
        /// </summary>
        public IEnumerable<ConfigInfo> Drivers
        {
            get { return m_drivers; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_progressBar.Maximum = Math.Max(1, m_items.Count);
            m_worker.RunWorkerAsync();
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            var downloaded = new List<ConfigInfo>();
            for (int i = 0; i < m_items.Count; i++)
            {
                if (m_worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                DriverItem item = m_items[i];
                m_worker.ReportProgress(i, "Downloading " + item.Name + "...");

                ConfigDataManager manager = C4System.Instance.ConfigDataManager;
                if (string.IsNullOrEmpty(m_folder))
                {
                    if (manager.DownloadDriver(item, m_type))
                    {
                        ConfigInfo info = manager.GetConfigInfoByFilename(item.Filename);
                        if (info != null)
                            downloaded.Add(info);
                    }
                }
                else if (manager.DownloadDriver(item, m_type, m_folder))
                {
                    ConfigInfo info = manager.ReloadConfigInfo(Path.Combine(m_folder, item.Filename));
                    if (info != null)
                        downloaded.Add(info);
                }
            }
            e.Result = downloaded;
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            m_progressBar.Value = Math.Min(m_progressBar.Maximum, e.ProgressPercentage);
            m_statusLabel.Text = e.UserState as string;
        }

        private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled && e.Result is List<ConfigInfo>)
            {
                m_drivers.AddRange((List<ConfigInfo>)e.Result);
            }
            m_progressBar.Value = m_progressBar.Maximum;
            DialogResult = e.Error == null && !e.Cancelled ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            m_cancelButton.Enabled = false;
            m_statusLabel.Text = "Cancelling...";
            m_worker.CancelAsync();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The dialog stays until the current download has finished.
            if (m_worker.IsBusy)
            {
                m_worker.CancelAsync();
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            m_statusLabel.AutoEllipsis = true;
            m_statusLabel.Location = new Point(12, 12);
            m_statusLabel.Name = "m_statusLabel";
            m_statusLabel.Size = new Size(356, 20);
            m_statusLabel.Text = "Preparing download...";

            m_progressBar.Location = new Point(12, 38);
            m_progressBar.Name = "m_progressBar";
            m_progressBar.Size = new Size(356, 20);

            m_cancelButton.Location = new Point(293, 68);
            m_cancelButton.Name = "m_cancelButton";
            m_cancelButton.Size = new Size(75, 23);
            m_cancelButton.Text = "Cancel";
            m_cancelButton.Click += new EventHandler(OnCancelClick);

            Controls.Add(m_statusLabel);
            Controls.Add(m_progressBar);
            Controls.Add(m_cancelButton);
            ClientSize = new Size(380, 103);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "DownloadDriversForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Downloading Drivers";
            ResumeLayout(false);
        }
    }
}
