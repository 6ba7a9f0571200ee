/*
 * Runs an updater for a single installed program. When the form loads it starts a background
 * worker that first checks that the program exists in a fixed install folder and kills any running
 * copies, then downloads a matching installer into the user's Downloads folder and launches it.
 * Worker steps send their log lines through ReportProgress, which appends them to the output box
 * on the UI thread. A failing step sets m_lastErrorIndex, which Finished reads after the worker
 * completes: on an error the window stays open with Exit enabled, otherwise the process exits.
 */
using System;
using System.Net;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Cryptography;
using C4_Site_Manager;



namespace UpdateMe
{
	/// <summary>
	/// Main window of the updater.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region Private members

		/// <summary>
		/// Read-only log that receives every progress line, in order.
		/// </summary>
		private RichScrollBox m_outputBox;
		private System.Windows.Forms.Button m_okButton;

		/// <summary>
		/// Program_UpdateNamewithext holds the argument as given, for example
		/// "C4_Device_Image_Updater_V2.exe". Program_UpdateName is the same name without its
		/// extension, used for process matching and for building the installer name.
		/// </summary>
		public string Program_UpdateName = string.Empty; 
		public string Program_UpdateNamewithext = string.Empty;
		private string Start_Path = string.Empty;
		private System.ComponentModel.Container components;
		/// <summary>
		/// 0 means no error so far and 1 means some step failed. It is written on the worker thread
		/// and in RunWorkerCompleted, and Finished reads it after the worker is done.
		/// </summary>
		private int m_lastErrorIndex = 0;

		public int Updateit = 0;

		private System.ComponentModel.BackgroundWorker worker;

		#endregion
		#region framework
		public MainForm(string Prog_UpgradeName)
		{
			
			//
			// Required for Windows Form Designer support
			//
			Program_UpdateNamewithext = Prog_UpgradeName;
			Program_UpdateName = Path.GetFileNameWithoutExtension(Prog_UpgradeName);
			InitializeComponent();
			// Exit stays disabled until Finished finds an error, because a successful run exits by
			// itself.
			m_okButton.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Main entry point

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            var addtag = string.Empty;

			// With no arguments the default program name is used.
			string Prog_UpgradeName = (((args == null) || (args.Length == 0)) ? "C4_Device_Image_Updater_V2.exe": args[0]);
			Application.EnableVisualStyles();
			Application.Run(new MainForm(Prog_UpgradeName));
		}

        #endregion

        #region System Driver Calls

        private void OnLoad(object sender, System.EventArgs e)
        {
			Start(); 
		}

		/// Start()

		private void Start()
		{
			Updateit = 1;
			// start the asynchronous operation 

			if (!worker.IsBusy)
			{
				// If the worker is already running, the whole process ends instead of starting a
				// second run.
				worker.RunWorkerAsync();
			}
			else
			{ 
				Environment.Exit(0);
			}
		}

		/// worker

		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{

			int return_code = 0;

			// The steps do not short-circuit: FindProgramName still runs even if the program was
			// not found here.
			return_code = GetRunningLocation();
			if (return_code >= 1)
			{
				worker.ReportProgress(1, "Error: We had an issue with finding the current program to upgrade.\n");
				m_lastErrorIndex = 1;
			}
			 
			return_code = FindProgramName();
			// FindProgramName returns 3 when the download throws, as it does for every failed download.
			if (return_code >= 1)
			{
				worker.ReportProgress(1, "Error: We had an issue dowloading the new update.\n");
				m_lastErrorIndex = 1;
				// DoWork runs off the UI thread, so the message box is shown through Invoke. The
				// worker waits until the box is dismissed.
				this.Invoke((MethodInvoker)(() => MessageBox.Show(this, "Error: We had download or internet connection issues during the upgradge process.\n" +
					"\n" +
					"Please manually download the file from https://update.vendor.example/patches/C4_Device_Image_Updater_V2/C4_Device_Image_Updater_V2_Installer.exe ", "Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk)));
			}

        }

		private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// This runs on the form's thread, so it can write to the output box directly.
			AppendText(e.UserState as string);
		}

		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// e.Error is set only when DoWork throws without catching, for example from the Kill
			// calls in GetRunningLocation, since FindProgramName catches its own exceptions.
			if (e.Error != null)
			{
				AppendText("Error: " + e.Error.Message + "\n");
				m_lastErrorIndex = 1;
			}
			Finished();
		}

		/// Worker Process
		public bool IsProcessOpen(string name)
		{
			// The match is a case-insensitive substring, so it is broader than the exact-name
			// lookup used by GetRunningLocation.
			foreach (Process clsProcess in Process.GetProcesses())
			{
				if (clsProcess.ProcessName.ToLower().Contains(name.ToLower()))
				{
					return true;
				}
			}

			return false;
		}

		void KillProcess(string _process)
		{
				// Matches the exact process name and waits for each killed process to exit.
				foreach (Process proc in Process.GetProcesses())
					if (proc.ProcessName == _process)
					{
					proc.Kill();
					proc.WaitForExit();
					}
		}

		private int GetRunningLocation()
		{
			int return_code = 0;

			worker.ReportProgress(1, "Info: Starting the program update process.\n");
			Process current_process = Process.GetCurrentProcess();

			worker.ReportProgress(1, "Info: Checking if the current program is still running.\n");


			// The program is always looked for in this fixed folder, whatever folder the updater
			// runs from.
			Start_Path = @"C:\Program Files (x86)\Quasario\DeviceImageUpdater" ;
			var filePath = Path.Combine(Start_Path,Program_UpdateNamewithext);

			worker.ReportProgress(1, "Info: Locating the current program to upgrade.\n");

			// Returns 1 here, before any process is checked or killed.
			if (!File.Exists(filePath))
			{
				worker.ReportProgress(1, "Error: Couldn't find the following program = " + Program_UpdateName + ".\n");
				return 1;
			}

			if (!IsProcessOpen(Program_UpdateName))
			{
				worker.ReportProgress(1, "Info: The current program is not running = " + Program_UpdateName + ".\n");
				
			}
			else
			{
				// Exact-name lookup. Processes are killed without waiting for them to exit.
				if (Process.GetProcessesByName(Program_UpdateName).Length >= 1)
				{
					foreach (Process clsProcess in Process.GetProcessesByName(Program_UpdateName))
					{
						clsProcess.Kill();
					}
				}
			}
			
			return return_code;
		}

		public static string GetApplicationPath()
		{
			return System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		}





		/// Remove the complete directory

		private int Removedirectory(string SPath)
		{
			int return_code = 0;
			// delete the directory
			try
			{

				DirectoryInfo fileInfo = new DirectoryInfo(SPath);
				// Only the directory's own ReadOnly flag is cleared before the recursive delete.
				// An IOException shows its message and returns 4, and other exception types
				// propagate.
				fileInfo.Attributes = fileInfo.Attributes & ~FileAttributes.ReadOnly;
				fileInfo.Delete(true);

			}
			catch (System.IO.IOException i)
			{
				MessageBox.Show(i.Message);
				Cursor.Current = Cursors.Default;
				return_code = 4;
			}
			return return_code;
		}






		private int FindProgramName()
		{
			// check the installation path.
			string filePath = string.Empty;
			int return_code = 0;
			string UpAppName_woext = Program_UpdateName;
			string UpAppName_woext2 = Path.GetFileNameWithoutExtension(UpAppName_woext);
			// For example, "C4_Device_Image_Updater_V2" becomes
			// "C4_Device_Image_Updater_V2_Installer.exe". The second extension strip leaves this
			// name unchanged.
			string FileNameNoext = UpAppName_woext2 + "_Installer.exe";


			string fileName = string.Empty;

			// Create a new WebClient instance.

			// this is the download file section.

			WebClient myWebClient = new WebClient();

			// Download the Web resource and save it into the current filesystem folder.



			string downSpecial = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			string downLocation = Path.Combine(downSpecial, @"Downloads");


			fileName = Path.Combine(downLocation, FileNameNoext);
			worker.ReportProgress(1, "INFO: Getting download locations " + fileName + ".\n");

			filePath = Path.Combine(downLocation, FileNameNoext);

			worker.ReportProgress(1, "INFO: Building download file path " + filePath + ".\n");

			try
			{
				// CreateDirectory does nothing if the folder already exists. Deleting the old
				// installer first means a file found afterwards comes from this download.
				Directory.CreateDirectory(downLocation);
				if (File.Exists(filePath))
				{
					worker.ReportProgress(1, "INFO: Removing old file.\n");
					File.Delete(filePath);
				}

				if (return_code == 0)
				{
					worker.ReportProgress(1, "INFO: starting  download to the following locations " + fileName + ".\n");
					// The server path is built from the program name as a folder plus the
					// installer file name.
					string uri = "https://update.vendor.example/patches/" + UpAppName_woext2 + "/" + FileNameNoext;
					worker.ReportProgress(1, "INFO: starting  download from the following locations " + uri + ".\n");
					Uri NewUri = new Uri(uri);
					worker.ReportProgress(1, "INFO: Setting up the URI info. " + NewUri + " \n");
					myWebClient.Headers["User-Agent"] = "Mozilla/5.0 (Windows NT 6.3; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/45.0.2454.85 Safari/537.36";
					worker.ReportProgress(1, "INFO: Starting the download to " + filePath + ".\n");

					// Blocks the worker until the download is done. Any failure throws and reaches
					// the catch below, which returns 3.
					myWebClient.DownloadFile(NewUri, filePath);
					worker.ReportProgress(1, "INFO: Completed the download to " + filePath + ".\n");


					if (!File.Exists(filePath))
					{
						worker.ReportProgress(1, "Error: Couldn't find the following program = " + Program_UpdateName + ".\n");
						return_code = 1;
					}
					worker.ReportProgress(1, "INFO: Starting the New intallation program file.\n");
					// Starts the installer without waiting for it; the updater does not track it
					// further.
					System.Diagnostics.Process NewProc = System.Diagnostics.Process.Start(filePath);
				}
				else
				{
					worker.ReportProgress(1, "Error: Couldn't find the following program = " + Program_UpdateName + " or failed to download this program.\n");
					return_code = 1;
				}
				if (return_code > 0)
				{
					worker.ReportProgress(1, "Error: Couldn't find the following program = " + Program_UpdateName + " or failed to download this program.\n");
				}
			}
			catch (Exception NewEx)
			{
				// The exception's full text, including its stack trace, goes into the log.
				worker.ReportProgress(1, "Error: Exception found  = " + NewEx + ".\n");
				return_code = 3;
			}

			return return_code;
		}
		#endregion

		#region UI functions

		/// AppendText()

		private void AppendText(string text)
		{
			m_outputBox.AppendText(text);
		}

		/// EnableExit()

		private void EnableExit()
		{
			m_okButton.Enabled = true;
			m_okButton.Focus();
		}

		/// Finished()

		private void Finished()
		{
			// check for error
			if (m_lastErrorIndex != 0)
			{
				// On an error the window stays open after this box, so the log can be read before
				// pressing Exit.
				MessageBox.Show(this, "The CALDAREX Update Me Program received and Error during the upgrade process.  Please review the message box for the Error.\n" +
					"\n" +
					"" +
					"", "Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				EnableExit();
			}
			else
			{
				// On success the process ends right away, closing the window and its log.
				Exit_This_Program();
			}
		}
		#endregion

		private void m_okButton_Click(object sender, EventArgs e)
		{
			Exit_This_Program();
		}


		#region UI functions

		private void Exit_This_Program()
		{
			// The exit code is always 0, whether or not an error occurred.
			Environment.Exit(0);
		}



		/// <summary>
		/// Wires up the worker's events with progress reporting enabled, and hooks Load to OnLoad.
		/// ControlBox is false, so the title bar has no close box and the Exit button is the
		/// visible way out.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.m_okButton = new System.Windows.Forms.Button();
			this.worker = new System.ComponentModel.BackgroundWorker();
			this.m_outputBox = new UpdateMe.RichScrollBox();
			this.SuspendLayout();
			// 
			// m_okButton
			// 
			this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_okButton.Location = new System.Drawing.Point(924, 343);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(72, 29);
			this.m_okButton.TabIndex = 4;
			this.m_okButton.Text = "Exit";
			this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
			// 
			// worker
			// 
			this.worker.WorkerReportsProgress = true;
			this.worker.WorkerSupportsCancellation = true;
			this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
			this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);
			this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
			// 
			// m_outputBox
			// 
			this.m_outputBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_outputBox.BackColor = System.Drawing.SystemColors.Window;
			this.m_outputBox.Location = new System.Drawing.Point(11, 15);
			this.m_outputBox.Name = "m_outputBox";
			this.m_outputBox.ReadOnly = true;
			this.m_outputBox.Size = new System.Drawing.Size(985, 309);
			this.m_outputBox.TabIndex = 2;
			this.m_outputBox.Text = "";
			
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(1009, 386);
			this.ControlBox = false;
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_outputBox);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CALDAREX Update Me";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
