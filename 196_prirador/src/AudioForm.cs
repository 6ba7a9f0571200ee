/*
 * A dialog for picking the audio source of an announcement: either a file stored in the
 * controller's media\announcements share or an http/https URL typed by the user. The constructor
 * fills the file list from the controller and sets the two radio buttons from the announcement's
 * current AudioFile. The radio state decides which control the AudioFile and IsURL properties
 * read. The add and delete buttons copy files to or remove files from the controller, and both
 * rebuild the combo box through PopulateAudioFiles. The combo box and URL handlers clear
 * selections that do not match the active mode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Quasario.Client;

namespace prirador
{
    /// <summary>
    /// Summary description for AudioForm.
    /// </summary>
    public class AudioForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Acceptable audio filter for the audio directory browser.
        /// </summary>
        public const string GET_AUDIO_FILES_FILTER = "*.wav|*.mp3|*.aac|*.m4a|*.flac|*.ogg|*.wma|*.aiff|*.aif";
        /// <summary>
        /// Uses the OpenFileDialog format of alternating description|pattern pairs, with semicolons
        /// joining several patterns under one description; the first pair is the default and covers
        /// every extension listed in GET_AUDIO_FILES_FILTER.
        /// </summary>
        public const string OPEN_FILES_FILTER = "All Audio Files|*.wav;*.aac;*.m4a;*.mp3;*.flac;*.ogg;*.wma;*.aiff;*.aif|Wave files|*.wav|AAC Files|*.aac|M4A files|*.m4a|MP3 files|*.mp3|FLAC files|*.flac|Ogg Vorbis files|*.ogg|WMA files|*.wma|AIFF files|*.aiff;*.aif";
        /// <summary>
        /// Indicates whether the URL is used, or the file is used.
        /// </summary>
        public bool IsURL
        {
            get
            {
                // Reflects the radio button at the time of reading, so it can differ from the
                // IsUrl value the constructor wrote onto the announcement if the user switches
                // modes.
                return radioButtonUrl.Checked;

            }
        }
        /// <summary>
        /// Constructor for the audio dialog.
        /// </summary>
        /// <param name="announcement">Announcement containing the audio data.</param>
        public AudioForm(Announcement announcement)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The list is filled before any selection is made, because the local-file branch below
            // looks up the saved name among these items; passing false leaves no item selected,
            // and the branches below set the selection.
            PopulateAudioFiles(false, announcement.AudioFile);

            if (!String.IsNullOrEmpty(announcement.AudioFile))
            {
                // Only these two prefixes mark a URL; any other non-empty value, including a bare
                // host name, is treated as a file name on the controller.
                if (announcement.AudioFile.StartsWith("http://") || (announcement.AudioFile.StartsWith("https://")))
                {
                    // The constructor writes the detected mode back onto the caller's announcement
                    // object as well as onto the radio buttons.
                    announcement.IsUrl = true;
                    radioButtonUrl.Checked = announcement.IsUrl;
                    radioButtonFile.Checked = !announcement.IsUrl;
                    comboBoxAudioFiles.Text = "";
                    comboBoxAudioFiles.SelectedIndex = -1;
                    textBoxUrl.Text = announcement.AudioFile;
                }
                else
                {
                    // Stays -1 when the saved file is no longer on the controller, so no list item
                    // is selected while the name is still assigned to the combo box text.
                    int selectedidx = -1;

                    announcement.IsUrl = false;
                    radioButtonUrl.Checked = announcement.IsUrl;
                    radioButtonFile.Checked = !announcement.IsUrl;

                    if (comboBoxAudioFiles.Items.Contains(announcement.AudioFile))
                    {
                        selectedidx = comboBoxAudioFiles.Items.IndexOf(announcement.AudioFile);
                    }

                    comboBoxAudioFiles.Text = announcement.AudioFile;
                    comboBoxAudioFiles.SelectedIndex = selectedidx;
                    textBoxUrl.Text = "";
                }

            }
        }

        /// <summary>
        /// Gets the audio file the commands are based on.
        /// </summary>
        public string AudioFile
        {
            // Returns the text box contents in URL mode and the combo box text in file mode; the
            // value is not checked here, so it can be empty.
            get
            {
                if (radioButtonUrl.Checked)
                {
                    return textBoxUrl.Text;
                }
                else
                {
                    return comboBoxAudioFiles.Text;
                }
            }
        }

        /// <summary>
        /// Disable the action combo box if the check box is not checked.
        /// </summary>
        /// <param name="sender">Object that sends the event.</param>
        /// <param name="e">Empty arguments parameter.</param>
        private void radioButtonFile_CheckedChanged(object sender, EventArgs e)
        {
            //enable the check box if url is checked
            comboBoxAudioFiles.Enabled = radioButtonFile.Checked;
            // Add and delete only apply to controller files, so they are enabled together with the
            // file list.
            buttonAudioAdd.Enabled = radioButtonFile.Checked;
            buttonAudioDelete.Enabled = radioButtonFile.Checked;
            textBoxUrl.Enabled = radioButtonUrl.Checked;
            buttonLoadUrl.Enabled = radioButtonUrl.Checked;

            //clear the controls that dont apply
            if (radioButtonUrl.Checked)
            {
                // Clearing the inactive control keeps AudioFile and the other mode from carrying
                // over a stale value when the user switches back.
                comboBoxAudioFiles.Text = "";
                comboBoxAudioFiles.SelectedIndex = -1;
            }
            else
            {
                textBoxUrl.Text = "";
            }
        }

        /// <summary>
        /// Disable the action combo box if the check box is not checked.
        /// </summary>
        /// <param name="sender">Object that sends the event.</param>
        /// <param name="e">Empty arguments parameter.</param>
        private void radioButtonUrl_CheckedChanged(object sender, EventArgs e)
        {
            //enable the check box if url is checked
            comboBoxAudioFiles.Enabled = radioButtonFile.Checked;
            // The designer wires radioButtonFile's CheckedChanged to this handler; because both
            // radio buttons share groupBox1, checking either one changes radioButtonFile and so
            // runs this code in both directions.
            buttonAudioAdd.Enabled = radioButtonFile.Checked;
            buttonAudioDelete.Enabled = radioButtonFile.Checked;
            textBoxUrl.Enabled = radioButtonUrl.Checked;
            buttonLoadUrl.Enabled = radioButtonUrl.Checked;

            //clear the controls that dont apply
            if (radioButtonUrl.Checked)
            {
                comboBoxAudioFiles.Text = "";
                comboBoxAudioFiles.SelectedIndex = -1;
            }
            else
            {
                textBoxUrl.Text = "";
            }
        }

        /// <summary>
        /// Attempts to copy an audio file to the controller.  The current
        /// array of audio files is then repopulated if it is succesful.
        /// </summary>
        /// <param name="sender">Object that sends the event.</param>
        /// <param name="e">Empty arguments parameter.</param>
        private void buttonAudioAdd_Click(object sender, EventArgs e)
        {
            // Multiselect lets several files be copied in one pass; each is size-checked on its
            // own before copying.
            OpenFileDialog dia = new OpenFileDialog();
            dia.Title = "Select New Audio File";
            dia.Filter = OPEN_FILES_FILTER;
            dia.Multiselect = true;

            if (dia.ShowDialog() == DialogResult.OK)
            {
                // Relative path handed to CopyFileToController, while mediaDir below is the UNC
                // form of the same folder used for measuring its size.
                string controllerDir = Path.Combine("media", "announcements");

                foreach (string fileName in dia.FileNames)
                {
                    // src is only the folder and dst only the bare file name, so the copy keeps
                    // the original name on the controller and overwrites nothing but a same-named
                    // file there.
                    string src = Path.GetDirectoryName(fileName);
                    string dst = Path.GetFileName(fileName);

                    FileInfo fInfo = new FileInfo(fileName);
                    long proposedSize = fInfo.Length;
                    if (VerifyAudioFile(fInfo))
                    {
                        // The size is measured again for every file, so files copied earlier in
                        // the same loop count toward the limit.
                        string mediaDir = String.Format(@"\\{0}\{1}", C4System.Instance.Controller.IPAddress, Path.Combine("media", "announcements"));
                        // Decimal megabytes: the limit is 100,000,000 bytes, not 100 × 1,048,576.
                        const long MB = 1000000;
                        const long ANNOUNCEMENTS_LIMIT = 100 * MB;
                        //Check the current size limit
                        long bytesUsed = C4System.Instance.FileManager.GetDirectorySize(mediaDir, GET_AUDIO_FILES_FILTER);
                        // Example: with 99,500,000 bytes already used and a 600,000 byte file, the
                        // sum is 100,100,000, over the limit, so the message shows 99.50 MB out of
                        // 100.00 MB and the file is not copied.
                        if (bytesUsed + proposedSize <= ANNOUNCEMENTS_LIMIT)
                        {
                            //copy the file to controller
                            C4System.Instance.FileManager.CopyFileToController(controllerDir, src, dst);

                            //populate the current audio file list
                            PopulateAudioFiles(true, dst);
                        }
                        else
                        {
                            // Casting the divisor to float keeps the fraction; integer division
                            // would turn 99,500,000 / 1,000,000 into 99.
                            float MBytesUsed = bytesUsed / (float)MB;
                            float MBytesAllowed = (ANNOUNCEMENTS_LIMIT) / (float)MB;
                            string message = "There is not enough space to add the audio file(s).";
                            message += "\nAnnouncement audio files currently take up " + MBytesUsed.ToString("n2") + " MB out of " + MBytesAllowed.ToString("n2") + " MB allowed.\n";
                            message += "Try deleting files that are not in use.";
                            MessageBox.Show(message, "Audio file limit reached", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Files later in the selection are skipped, but files already copied
                            // in this loop stay on the controller.
                            return; //break early due to limit being reached
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Verifies that the provided audio file meets requirements.
        /// </summary>
        /// <param name="fileInfo">File to be checked.</param>
        /// <returns>True if the file meets requirements, false otherwise.</returns>
        private bool VerifyAudioFile(FileInfo fileInfo)
        {
            // Returns true for any input, so in buttonAudioAdd_Click the size limit is the only
            // check a file must pass before it is copied.
            return true;
        }

        /// <summary>
        /// Attempts to delete the selected audio file.  The current array of
        /// audio files is repopulated on sucess.
        /// </summary>
        /// <param name="sender">Object that sends the event.</param>
        /// <param name="e">Empty arguments parameter.</param>
        private void buttonAudioDelete_Click(object sender, EventArgs e)
        {
            // Lists the same share that PopulateAudioFiles reads, so the delete dialog offers the
            // same names as the combo box.
            string dir = String.Format(@"\\{0}\{1}", C4System.Instance.Controller.IPAddress, Path.Combine("media", "announcements"));
            ArrayList al = C4System.Instance.FileManager.GetAllFilesInDirectory(dir, GET_AUDIO_FILES_FILTER, true);

            if (al.Count != 0)
            {
                SelectMediaForm form = new SelectMediaForm(al, "Delete Announcement Audio");

                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (string file in form.SelectedFiles)
                    {
                        // Empty entries in SelectedFiles are skipped rather than passed to the
                        // controller as a file name.
                        if (file != "")
                        {
                            string upCasedFile = file;
                            string extension = Path.GetExtension(file);
                            // A name with no extension is taken to be a wave file, so for example
                            // "chime" is deleted as "chime.wav".
                            if ((extension == null) || (extension == string.Empty))
                            {
                                upCasedFile = file + ".wav";
                            }
                            // Uses the relative media\announcements path, matching the folder form
                            // that CopyFileToController receives in buttonAudioAdd_Click.
                            C4System.Instance.FileManager.DeleteFileOnController(Path.Combine("media", "announcements"), upCasedFile);
                        }
                    }

                    //Repopulate the combo box.
                    PopulateAudioFiles(false, String.Empty);
                }

                // Disposed whether the user confirmed or cancelled, since the dialog was shown
                // modally and is not reused.
                form.Dispose();
            }
            else
            {
                MessageBox.Show("Could not locate any audio files on the controller.",
                    "Delete Audio File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Populates the audio file combo box with the audio files on the controller.
        /// </summary>
        /// <param name="selectFile">Whether the current file should be selected.</param>
        /// <param name="currentFile">File to select.</param>
        private void PopulateAudioFiles(bool selectFile, string currentFile)
        {
            // Existing items are cleared first so repeated calls after add and delete do not
            // duplicate names.
            comboBoxAudioFiles.Items.Clear();
            string dir = String.Format(@"\\{0}\{1}", C4System.Instance.Controller.IPAddress, Path.Combine("media", "announcements"));
            ArrayList audio = C4System.Instance.FileManager.GetAllFilesInDirectory(dir, GET_AUDIO_FILES_FILTER, true);

            if (audio.Count == 0)
            {
                // With no files on the controller the emptied list is left with nothing selected
                // and any currentFile is ignored.
                return;
            }

            //add each audio file to the combo box.
            foreach (string name in audio)
            {
                comboBoxAudioFiles.Items.Add(name);
            }

            // Example: after adding "chime.wav", the new name is found in the list and selected;
            // if a name is not found, index 0 is used, so the first listed file becomes the
            // selection.
            if (selectFile && !string.IsNullOrEmpty(currentFile))
            {
                int selectedidx = 0;

                if (comboBoxAudioFiles.Items.Contains(currentFile))
                {
                    selectedidx = comboBoxAudioFiles.Items.IndexOf(currentFile);
                }

                comboBoxAudioFiles.Text = currentFile;
                comboBoxAudioFiles.SelectedIndex = selectedidx;
            }
            else
            {
                // Without a file to select, the list shows no choice until the user picks one.
                comboBoxAudioFiles.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Check to see if it is a valid URL.
        /// </summary>
        /// <param name="strURL">URL for the audio.</param>
        /// <returns>True if the URL is valid.</returns>
        private bool IsValidAudioUrl(string strURL)
        {
            // Only absolute web addresses pass; relative or other schemes fail here before the URI
            // checks are reached.
            if ((strURL.StartsWith("http://") == false) && (strURL.StartsWith("https://") == false))
            {
                return false;
            }
            
            // Both the well-formedness check and TryCreate must succeed; the prefix test above
            // means RelativeOrAbsolute in practice only ever accepts absolute URLs.
            if (Uri.IsWellFormedUriString(strURL, System.UriKind.RelativeOrAbsolute))
            {
                Uri request;
                if (!Uri.TryCreate(strURL, System.UriKind.RelativeOrAbsolute, out request))
                    return false;

                return true;

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Check to see if it is a valid audio file.
        /// </summary>
        /// <param name="strURL">Local filename for the audio.</param>
        /// <returns>True if it is a local audio file.</returns>
        private bool IsValidAudioFile(string strURL)
        {
            // A local file is any non-empty value without an http or https prefix; whether the
            // file exists is not checked.
            if (!String.IsNullOrEmpty(strURL))
            {
                if ((strURL.StartsWith("http://") == false) && (strURL.StartsWith("https://") == false))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Called when the user click the load Audio File from a URL button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLoadUrl_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads through AudioFile, which returns the URL text box contents because this
                // button is enabled only in URL mode.
                if (!IsValidAudioUrl(AudioFile))
                {
                    // A bad URL only shows a warning and returns; a valid one leaves the dialog
                    // unchanged, and the value is read later through AudioFile.
                    MessageBox.Show("Invalid Audio Stream URL", "Unable to load the specified URL. Reason: Not a valid URL Error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(this, "Unable to load the specified URL. Reason: " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Unable to load the specified URL. Reason: " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        /// <summary>
        /// Keeps the combo box consistent with file mode: a value that is empty or looks like a
        /// URL, which includes the URL text returned by AudioFile in URL mode, clears the
        /// selection.
        /// </summary>
        private void comboBoxAudioFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsValidAudioFile(AudioFile))
            {
                comboBoxAudioFiles.Text = "";
                comboBoxAudioFiles.SelectedIndex = -1;
            }
            else
            {
                // Falls back to index 0 when the current text is not among the items, the same
                // rule PopulateAudioFiles uses.
                int selectedidx = 0;

                if (comboBoxAudioFiles.Items.Contains(AudioFile))
                {
                    selectedidx = comboBoxAudioFiles.Items.IndexOf(AudioFile);
                }

                // Text and index are re-applied from AudioFile so the visible text and the
                // selected item agree.
                comboBoxAudioFiles.Text = AudioFile;
                comboBoxAudioFiles.SelectedIndex = selectedidx;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components is not assigned in InitializeComponent, so this check stops Dispose
                // from calling through a null reference.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form disposes the child controls created in InitializeComponent.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioForm));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAudioDelete = new System.Windows.Forms.Button();
            this.buttonAudioAdd = new System.Windows.Forms.Button();
            this.comboBoxAudioFiles = new System.Windows.Forms.ComboBox();
            this.radioButtonFile = new System.Windows.Forms.RadioButton();
            this.radioButtonUrl = new System.Windows.Forms.RadioButton();
            this.textBoxUrl = new System.Windows.Forms.TextBox();
            this.buttonLoadUrl = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonAudioDelete
            // 
            resources.ApplyResources(this.buttonAudioDelete, "buttonAudioDelete");
            this.buttonAudioDelete.Name = "buttonAudioDelete";
            this.buttonAudioDelete.UseVisualStyleBackColor = true;
            this.buttonAudioDelete.Click += new System.EventHandler(this.buttonAudioDelete_Click);
            // 
            // buttonAudioAdd
            // 
            resources.ApplyResources(this.buttonAudioAdd, "buttonAudioAdd");
            this.buttonAudioAdd.Name = "buttonAudioAdd";
            this.buttonAudioAdd.UseVisualStyleBackColor = true;
            this.buttonAudioAdd.Click += new System.EventHandler(this.buttonAudioAdd_Click);
            // 
            // comboBoxAudioFiles
            // 
            this.comboBoxAudioFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioFiles.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAudioFiles, "comboBoxAudioFiles");
            this.comboBoxAudioFiles.Name = "comboBoxAudioFiles";
            this.comboBoxAudioFiles.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioFiles_SelectedIndexChanged);
            // 
            // radioButtonFile
            // 
            resources.ApplyResources(this.radioButtonFile, "radioButtonFile");
            this.radioButtonFile.Checked = true;
            this.radioButtonFile.Name = "radioButtonFile";
            this.radioButtonFile.TabStop = true;
            this.radioButtonFile.UseVisualStyleBackColor = true;
            this.radioButtonFile.CheckedChanged += new System.EventHandler(this.radioButtonUrl_CheckedChanged);
            // 
            // radioButtonUrl
            // 
            resources.ApplyResources(this.radioButtonUrl, "radioButtonUrl");
            this.radioButtonUrl.Name = "radioButtonUrl";
            this.radioButtonUrl.TabStop = true;
            this.radioButtonUrl.UseVisualStyleBackColor = true;
            // 
            // textBoxUrl
            // 
            resources.ApplyResources(this.textBoxUrl, "textBoxUrl");
            this.textBoxUrl.Name = "textBoxUrl";
            // 
            // buttonLoadUrl
            // 
            resources.ApplyResources(this.buttonLoadUrl, "buttonLoadUrl");
            this.buttonLoadUrl.Name = "buttonLoadUrl";
            this.buttonLoadUrl.TabStop = false;
            this.buttonLoadUrl.UseVisualStyleBackColor = true;
            this.buttonLoadUrl.Click += new System.EventHandler(this.buttonLoadUrl_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonFile);
            this.groupBox1.Controls.Add(this.radioButtonUrl);
            this.groupBox1.Controls.Add(this.comboBoxAudioFiles);
            this.groupBox1.Controls.Add(this.textBoxUrl);
            this.groupBox1.Controls.Add(this.buttonLoadUrl);
            this.groupBox1.Controls.Add(this.buttonAudioAdd);
            this.groupBox1.Controls.Add(this.buttonAudioDelete);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // AudioForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AudioForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Windows Form Generated Code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAudioDelete;
        private System.Windows.Forms.Button buttonAudioAdd;
        private ComboBox comboBoxAudioFiles;
        private RadioButton radioButtonFile;
        private RadioButton radioButtonUrl;
        private TextBox textBoxUrl;
        private Button buttonLoadUrl;
        private GroupBox groupBox1;

        #endregion
    }
}
