/*
 * Shows a small modal progress dialog while image files are scaled on a thread-pool worker. The
 * caller fills FileNames, the paths, the flags and AgentScreenResolutions before showing the form.
 * Loading queues Start, which picks one of two workers: ScaleImages writes every file at the
 * thumbnail size, at each listed resolution and at the original size, while CheckResImages writes
 * files only for resolution folders absent under m_picturePath. Workers report back through
 * UpdateProgressText, IncrementProgressValue and Exit, which re-post themselves to the UI thread.
 * Workers also poll the locked Stop flag that Cancel sets.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.IO;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Client.Settings;
using Quasario.Client;

namespace talvavio
{
	public class ScaleImageForm : SizeManagedForm
	{
		/// <summary>
		/// Static logger shared by all instances, keyed to this class's type.
		/// </summary>
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private Button m_cancelButton;
		private Label m_label;
		private ProgressBar m_progressBar;

		private Container components = null;

		/// <summary>
		/// Input paths; these must be set before the form loads, because Start enumerates them.
		/// </summary>
		public string[] FileNames = null;
		/// <summary>
		/// Backing field of Stop; Cancel writes it and the workers read it under a lock.
		/// </summary>
		public bool m_stop = false;
		public bool m_useGrayLetterbox = false;
		/// <summary>
		/// When true, Start runs CheckResImages instead of ScaleImages.
		/// </summary>
		public bool m_checkResFiles = false;
		/// <summary>
		/// Number of resolution folders to fill in check mode; it multiplies the progress maximum.
		/// </summary>
		public int m_MissingDirectories;
		public string m_tempPath = "";
		public string m_picturePath = "";
		/// <summary>
		/// Filled by the worker thread with the output image name of each file it reaches, and
		/// readable by the caller after the dialog closes.
		/// </summary>
		public ArrayList m_pictureArray = new ArrayList();
		private ScreenResolutions m_agentScreenResolutions;

		public ScaleImageForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		protected override void Dispose( bool disposing ) {
			if ( disposing ) {
				if (components != null) 
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_label = new System.Windows.Forms.Label();
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(302, 57);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.TabIndex = 5;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.Click += new System.EventHandler(this.OnClickCancel);
			// 
			// m_label
			// 
			this.m_label.Location = new System.Drawing.Point(9, 9);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(368, 23);
			this.m_label.TabIndex = 4;
			this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_progressBar
			// 
			this.m_progressBar.Location = new System.Drawing.Point(9, 33);
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Size = new System.Drawing.Size(368, 16);
			this.m_progressBar.TabIndex = 3;
			// 
			// ScaleImageForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(386, 88);
			this.ControlBox = false;
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScaleImageForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scaling Images";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}

		private void OnLoad(object sender, EventArgs e) {
			// kick off scaling process until after we've updated UI
			BeginInvoke(new MethodInvoker(Start));
		}
		/// <summary>
		/// Runs on the UI thread after load; Update paints the dialog before any work is queued.
		/// FileNames is copied into an ArrayList that is handed to the worker as its state. A null
		/// FileNames throws inside the try, so the error is shown and logged and no worker is
		/// queued.
		/// </summary>
		private void Start()
		{
			// update ui
			Update();

			ArrayList fileNames = new ArrayList();
			try
			{
				// count the number of files we will be scaling
				int count = 0;

				foreach (string fileName in FileNames) 
				{
					fileNames.Add(fileName);
					count++;
				}

				if (m_checkResFiles)
				{
					// For example, 10 files with 2 missing folders gives a maximum of 20, one step
					// per file per folder.
					m_progressBar.Maximum = count * m_MissingDirectories; // 1 per file * folders missing
					m_progressBar.Value = 0;

					// queue the scaling of the images on another thread
					ThreadPool.QueueUserWorkItem(new WaitCallback(CheckResImages), fileNames);
				}
				else
				{
				   // update ui
				   m_progressBar.Maximum = count; // 1 per file
				   m_progressBar.Value = 0;

				   // queue the scaling of the images on another thread
				   ThreadPool.QueueUserWorkItem(new WaitCallback(ScaleImages), fileNames);
				}
			}
			catch (Exception ex)
			{
				C4System.Instance.ShowMessageBox("Unable to scale images.",
					"Error scaling images...",
					MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

				log.Error("Error scaling images", ex);
			}
		}

		// helper method to update the progress ui, used with updateprogresstexthandler delegate
	    private void UpdateProgressText(string text) 
		{
			// Called from the worker; BeginInvoke posts the same call to the UI thread without
			// blocking the worker, which then returns.
			if (InvokeRequired ) {
				BeginInvoke(new UpdateProgressTextHandler(UpdateProgressText), new object[] { text });
				return;
			}
			m_label.Text = text;
		}

		// helper method to update the progress ui, used with methodinvoker delegate
		private void IncrementProgressValue() 
		{
			if (InvokeRequired ) {
				BeginInvoke(new MethodInvoker(IncrementProgressValue));
				return;
			}

			// Clamps the value so extra increments never push it past Maximum, which would throw.
			if (m_progressBar.Value < m_progressBar.Maximum)
			{
				m_progressBar.Value++;
			}
		}

		private delegate void UpdateProgressTextHandler(string text);

		// helper method to exit, used with exitdelegate delegate
		private void Exit(DialogResult result) 
		{
			// Exit is reached from the worker thread, but setting DialogResult and closing must
			// happen on the UI thread; this ends ShowDialog with OK or Cancel.
			if (InvokeRequired ) {
				BeginInvoke(new ExitDelegate(Exit), new object[] { result });
				return;
			}
			DialogResult = result;
			Close();
		}

		private delegate void ExitDelegate(DialogResult result);

		public ScreenResolutions AgentScreenResolutions
		{
			get { return m_agentScreenResolutions; }
			set { m_agentScreenResolutions = value; }
		} // AgentScreenResolutions


		// thread-safe bool flag for terminating process
		private bool Stop 
		{
			// Locks the form instance so the UI-thread write and the worker-thread reads of m_stop
			// are synchronized.
			get { lock (this) { return m_stop; } }	
			set { lock (this) { m_stop = value; } }	
		}

		#region Thread methods

		// method used when images need to be scaled
		private void ScaleImages(object o)
		{
			DialogResult result = DialogResult.OK;

			ArrayList fileNames = o as ArrayList;
			if (fileNames != null) 
			{
				foreach (string fileName in fileNames) 
				{
					// For example, "C:\pics\beach.png" gives "beach_C4" plus a new GUID plus
					// ".jpg", so files that share a base name don't collide.
					string imagename = string.Format("{0}_C4{1}.jpg", Path.GetFileNameWithoutExtension(fileName), Guid.NewGuid().ToString());

					m_pictureArray.Add(imagename);

					// Stop is checked before and after each file, so a cancel takes effect only
					// between files and never during a save.
					if (Stop) 
					{
						result = DialogResult.Cancel;
						break;
					}

					UpdateProgressText(string.Format("{0}...", fileName));
					IncrementProgressValue();

					try 
					{
						using(Image img = Image.FromFile(fileName))
						{
							// Each size is written to its own subfolder of m_tempPath, named by
							// the resolution's string form, under the same image name.
							string path = Path.Combine(m_tempPath, AgentScreenResolutions.Thumbnail.ToString());
							C4System.Instance.FileManager.SaveScaleImage(img, AgentScreenResolutions.Thumbnail.ScreenSize, path, imagename, false, false, m_useGrayLetterbox);

							foreach (ScreenResolution resolution in AgentScreenResolutions.Resolutions)
							{
								path = Path.Combine(m_tempPath, resolution.ToString());
								C4System.Instance.FileManager.SaveScaleImage(img, resolution.ScreenSize, path, imagename, true, true, m_useGrayLetterbox);
							}

							path = Path.Combine(m_tempPath, AgentScreenResolutions.Original.ToString());
							C4System.Instance.FileManager.SaveScaleImage(img, AgentScreenResolutions.Original.ScreenSize, path, imagename, true, false, m_useGrayLetterbox);
						}
					} 
					catch (System.Exception ex)
					{
						// A failed file is reported and logged, and then the loop continues with
						// the next file.
						C4System.Instance.ShowMessageBox("Error converting image: " + fileName, "Error converting image...",
							MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						log.Error(string.Format("Error converting image: {0}", fileName), ex);
					}
				
					if (Stop) 
					{
						result = DialogResult.Cancel;
						break;
					}
				}
			}
			// Reached on finish, on cancel, or when the state is not an ArrayList; closes the
			// dialog through the UI thread.
			Exit(result);
		} // ScaleImages


		// method used when resolution files need to be created
		private void CheckResImages(object o)
		{
			DialogResult result = DialogResult.OK;

			ArrayList fileNames = o as ArrayList;
			if (fileNames != null) 
			{
				// Works resolution by resolution: for each resolution whose folder is absent under
				// m_picturePath, every file is scaled into the folder of the same name under
				// m_tempPath. Folders that already exist are skipped and add no progress.
				foreach (ScreenResolution resolution in AgentScreenResolutions.Resolutions)
				{
					string picpath = Path.Combine(m_picturePath, resolution.ToString());
					if (!Directory.Exists(picpath))
					{
						foreach (string fileName in fileNames) 
						{
							// Keeps the source file name with its extension, unlike ScaleImages,
							// which makes a new unique name.
							string imagename = Path.GetFileName(fileName);

							m_pictureArray.Add(imagename);

							if (Stop) 
							{
								result = DialogResult.Cancel;
								// This break leaves only the file loop; the resolution loop then
								// goes on to its next folder.
								break;
							}

							UpdateProgressText(string.Format("{0}...", fileName));
							IncrementProgressValue();

							try 
							{
								using(Image img = Image.FromFile(fileName))
								{
									string path = Path.Combine(m_tempPath, resolution.ToString());
									C4System.Instance.FileManager.SaveScaleImage(img, resolution.ScreenSize, path, imagename, true, true, m_useGrayLetterbox);
								}
							} 
							catch (System.Exception ex)
							{
								C4System.Instance.ShowMessageBox("Error converting image: " + fileName, "Error converting image...",
									MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
								log.Error(string.Format("Error converting image: {0}", fileName), ex);
							}
							if (Stop) 
							{
								result = DialogResult.Cancel;
								break;
							}
						}
					}
				}
			}
			Exit(result);
		} // CheckResImages
		#endregion Thread methods			

		#region Event handlers
		private void OnClickCancel(object sender, System.EventArgs e)
		{
			// Only raises the flag; the worker sees it at its next check and exits with Cancel.
			Stop = true;
		}
		#endregion Event handlers
	}
}
