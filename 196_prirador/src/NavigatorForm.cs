/*
 * Modal dialog that edits an announcement's image and display text. The constructor fills the
 * image list from the controller's media\announcements share and the variable list from the
 * variable manager. It then sets the radio buttons and the preview from the passed Announcement.
 * After the dialog closes, the caller reads DisplayText, DisplayVar and ImageFile, which read the
 * live control state, so the checked radio in each group decides what they return. The add and
 * delete buttons copy files to or remove them from the controller share, then rebuild the image
 * list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quasario.Client;

namespace prirador
{
    public class NavigatorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pipe-separated patterns handed to the controller FileManager for listing and sizing
        /// images. This is not an OpenFileDialog filter.
        /// </summary>
        public const string GET_IMAGE_FILES_FILTER = "*.jpg|*.png|*.bmp|*.gif";
        /// <summary>
        /// OpenFileDialog filter made of description|pattern pairs, where the first pair matches
        /// every supported extension at once.
        /// </summary>
        public const string OPEN_FILES_FILTER = "All Image Files|*.jpg;*.png;*.bmp;*.gif|JPG files|*.jpg|PNG Files|*.png|BMP files|*.bmp|GIF files|*.gif";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxDisplay;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonImageDelete;
        private System.Windows.Forms.Button buttonImageAdd;
        private System.Windows.Forms.ComboBox comboBoxImageFiles;
        /// <summary>
        /// radioButtonFile and radioButtonUrl sit in groupBox1, so checking one unchecks only the
        /// other and not the text/variable pair in groupBox2.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonFile;
        private System.Windows.Forms.RadioButton radioButtonUrl;
        private System.Windows.Forms.TextBox textBoxUrl;
        private System.Windows.Forms.Button buttonLoadUrl;
        private System.Windows.Forms.PictureBox pictureBoxImage;
        /// <summary>
        /// radioButtonText and radioButtonVariable sit in groupBox2, so they form their own
        /// exclusive pair.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonText;
        private System.Windows.Forms.ComboBox comboBoxVariables;
        private System.Windows.Forms.RadioButton radioButtonVariable;
        private GroupBox groupBox1;
        private GroupBox groupBox2;

        /// <summary>
        /// Copies the announcement into the controls. ImageFile selects URL or file mode, and
        /// DisplayDeviceID with DisplayVariableID selects text or variable mode.
        /// </summary>
        public NavigatorForm(Announcement announcement)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The list must be filled before the Contains lookup below, or a stored file name
            // could never be matched to an entry.
            this.PopulateImageFiles(true, announcement.ImageFile);
            this.PopulateVariableDropdown(announcement.DisplayDeviceID, announcement.DisplayVariableID);
            if (!string.IsNullOrEmpty(announcement.ImageFile))
            {
                if ((announcement.ImageFile.StartsWith("http://")) || (announcement.ImageFile.StartsWith("https://")))
                {
                    this.radioButtonUrl.Checked = true;
                    this.radioButtonFile.Checked = false;
                    this.comboBoxImageFiles.Text = "";
                    this.comboBoxImageFiles.SelectedIndex = -1;
                    this.textBoxUrl.Text = announcement.ImageFile;
                    try
                    {
                        // LoadAsync reports download failures through
                        // pictureBoxImage_LoadCompleted. This catch only sees exceptions thrown
                        // before the load starts.
                        this.pictureBoxImage.LoadAsync(announcement.ImageFile);
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(this, "Unable to load specified URL: " + announcement.ImageFile + ". Reason: " + exc.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Clears the image on the caller's Announcement object itself, not only in
                        // the dialog.
                        announcement.ImageFile = "";
                        this.textBoxUrl.Text = announcement.ImageFile;
                        this.pictureBoxImage.Image = this.pictureBoxImage.ErrorImage;
                    }
                }
                else
                {
                    // Stays -1 when the stored name is not in the list, so no entry is selected
                    // but the name is still written into the combo text.
                    int selIndex = -1;
                    this.radioButtonUrl.Checked = false;
                    this.radioButtonFile.Checked = true;
                    if (this.comboBoxImageFiles.Items.Contains(announcement.ImageFile))
                    {
                        selIndex = this.comboBoxImageFiles.Items.IndexOf(announcement.ImageFile);
                    }

                    this.comboBoxImageFiles.Text = announcement.ImageFile;
                    this.comboBoxImageFiles.SelectedIndex = selIndex;
                    this.textBoxUrl.Text = "";
                    // Loads the preview straight from the controller. A null result means the file
                    // could not be loaded, and the NoImage error image is shown instead.
                    Image loadImage = C4System.Instance.FileManager.LoadAnnouncementImageOnController(announcement.ImageFile);
                    if (loadImage != null)
                    {
                        this.pictureBoxImage.Image = loadImage;
                    }
                    else
                    {
                        this.pictureBoxImage.Image = this.pictureBoxImage.ErrorImage;
                    }
                }
            }
            else
            {
                this.pictureBoxImage.Image = this.pictureBoxImage.ErrorImage;
            }
            this.textBoxDisplay.Text = announcement.DisplayText;
            // Variable mode is chosen only when both IDs are non-zero. Zero in either one keeps
            // text mode with the stored DisplayText.
            if (announcement.DisplayDeviceID != 0 && announcement.DisplayVariableID != 0)
            {
                // Clears the text that was just set, so a leftover DisplayText is not shown next
                // to a selected variable.
                this.textBoxDisplay.Text = "";
                this.radioButtonVariable.Checked = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigatorForm));
            this.textBoxDisplay = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonImageDelete = new System.Windows.Forms.Button();
            this.buttonImageAdd = new System.Windows.Forms.Button();
            this.comboBoxImageFiles = new System.Windows.Forms.ComboBox();
            this.radioButtonFile = new System.Windows.Forms.RadioButton();
            this.radioButtonUrl = new System.Windows.Forms.RadioButton();
            this.textBoxUrl = new System.Windows.Forms.TextBox();
            this.buttonLoadUrl = new System.Windows.Forms.Button();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.radioButtonText = new System.Windows.Forms.RadioButton();
            this.comboBoxVariables = new System.Windows.Forms.ComboBox();
            this.radioButtonVariable = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxDisplay
            // 
            resources.ApplyResources(this.textBoxDisplay, "textBoxDisplay");
            this.textBoxDisplay.Name = "textBoxDisplay";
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
            // buttonImageDelete
            // 
            resources.ApplyResources(this.buttonImageDelete, "buttonImageDelete");
            this.buttonImageDelete.Name = "buttonImageDelete";
            this.buttonImageDelete.UseVisualStyleBackColor = true;
            this.buttonImageDelete.Click += new System.EventHandler(this.buttonImageDelete_Click);
            // 
            // buttonImageAdd
            // 
            resources.ApplyResources(this.buttonImageAdd, "buttonImageAdd");
            this.buttonImageAdd.Name = "buttonImageAdd";
            this.buttonImageAdd.UseVisualStyleBackColor = true;
            this.buttonImageAdd.Click += new System.EventHandler(this.buttonImageAdd_Click);
            // 
            // comboBoxImageFiles
            // 
            this.comboBoxImageFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageFiles.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxImageFiles, "comboBoxImageFiles");
            this.comboBoxImageFiles.Name = "comboBoxImageFiles";
            this.comboBoxImageFiles.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageFiles_SelectedIndexChanged);
            // 
            // radioButtonFile
            // 
            resources.ApplyResources(this.radioButtonFile, "radioButtonFile");
            this.radioButtonFile.Checked = true;
            this.radioButtonFile.Name = "radioButtonFile";
            this.radioButtonFile.TabStop = true;
            this.radioButtonFile.UseVisualStyleBackColor = true;
            this.radioButtonFile.CheckedChanged += new System.EventHandler(this.radioButtonFile_CheckedChanged);
            // 
            // radioButtonUrl
            // 
            resources.ApplyResources(this.radioButtonUrl, "radioButtonUrl");
            this.radioButtonUrl.Name = "radioButtonUrl";
            this.radioButtonUrl.UseVisualStyleBackColor = true;
            this.radioButtonUrl.CheckedChanged += new System.EventHandler(this.radioButtonUrl_CheckedChanged);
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
            this.buttonLoadUrl.UseVisualStyleBackColor = true;
            this.buttonLoadUrl.Click += new System.EventHandler(this.buttonLoadUrl_Click);
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.BackColor = System.Drawing.Color.White;
            this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxImage.ErrorImage = global::prirador.Properties.Resources.NoImage;
            this.pictureBoxImage.InitialImage = global::prirador.Properties.Resources.NoImage;
            resources.ApplyResources(this.pictureBoxImage, "pictureBoxImage");
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.TabStop = false;
            this.pictureBoxImage.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.pictureBoxImage_LoadCompleted);
            // 
            // radioButtonText
            // 
            resources.ApplyResources(this.radioButtonText, "radioButtonText");
            this.radioButtonText.Checked = true;
            this.radioButtonText.Name = "radioButtonText";
            this.radioButtonText.TabStop = true;
            this.radioButtonText.UseVisualStyleBackColor = true;
            this.radioButtonText.CheckedChanged += new System.EventHandler(this.radioButtonText_CheckedChanged);
            // 
            // comboBoxVariables
            // 
            this.comboBoxVariables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxVariables, "comboBoxVariables");
            this.comboBoxVariables.FormattingEnabled = true;
            this.comboBoxVariables.Name = "comboBoxVariables";
            this.comboBoxVariables.Sorted = true;
            this.comboBoxVariables.SelectedIndexChanged += new System.EventHandler(this.comboBoxVariables_SelectedIndexChanged);
            // 
            // radioButtonVariable
            // 
            resources.ApplyResources(this.radioButtonVariable, "radioButtonVariable");
            this.radioButtonVariable.Name = "radioButtonVariable";
            this.radioButtonVariable.UseVisualStyleBackColor = true;
            this.radioButtonVariable.CheckedChanged += new System.EventHandler(this.radioButtonVariable_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBoxImage);
            this.groupBox1.Controls.Add(this.radioButtonFile);
            this.groupBox1.Controls.Add(this.radioButtonUrl);
            this.groupBox1.Controls.Add(this.comboBoxImageFiles);
            this.groupBox1.Controls.Add(this.textBoxUrl);
            this.groupBox1.Controls.Add(this.buttonLoadUrl);
            this.groupBox1.Controls.Add(this.buttonImageAdd);
            this.groupBox1.Controls.Add(this.buttonImageDelete);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonVariable);
            this.groupBox2.Controls.Add(this.textBoxDisplay);
            this.groupBox2.Controls.Add(this.comboBoxVariables);
            this.groupBox2.Controls.Add(this.radioButtonText);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // NavigatorForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NavigatorForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion		
        #region Public Methods.
        public string DisplayText
        {
            get
            {
                // Returns null in variable mode, so the caller can tell which mode was chosen by
                // checking this against DisplayVar.
                return !this.radioButtonText.Checked ? null : this.textBoxDisplay.Text;
            }
        }

        public Variable DisplayVar
        {
            get
            {
                // Returns null unless variable mode is checked and the selected item is a
                // Variable. An empty selection in variable mode therefore also gives null.
                if (this.radioButtonVariable.Checked && this.comboBoxVariables.SelectedItem != null) 
                {
                    var selectedVariable = this.comboBoxVariables.SelectedItem as Variable;
                    if (selectedVariable != null) 
                    {
                        return selectedVariable;
                    }
                }
                return null;
            }
        }

        public string ImageFile
        { 
            get
            {
                // Returns the URL text in URL mode and the combo text otherwise. Either can be an
                // empty string, because the mode handlers clear the inactive source.
                if (this.radioButtonUrl.Checked)
                {
                    return this.textBoxUrl.Text;
                }
                else
                {
                    return this.comboBoxImageFiles.Text;
                }
            }
        }
        #endregion
        #region Private Methods.
        /// <summary>
        /// This body matches radioButtonUrl_CheckedChanged. A switch fires both handlers, and each
        /// reads both radios' Checked state, so the controls end up in the same state whichever
        /// runs.
        /// </summary>
        private void radioButtonFile_CheckedChanged(object sender, System.EventArgs e)
        {
            this.comboBoxImageFiles.Enabled = this.radioButtonFile.Checked;
            this.buttonImageAdd.Enabled = this.radioButtonFile.Checked;
            this.buttonImageDelete.Enabled = this.radioButtonFile.Checked;
            this.textBoxUrl.Enabled = this.radioButtonUrl.Checked;
            this.buttonLoadUrl.Enabled = this.radioButtonUrl.Checked;
            // Clears the inactive source's value, so ImageFile never returns a stale entry from
            // the other mode.
            if (this.radioButtonUrl.Checked)
            {
                this.comboBoxImageFiles.Text = "";
                this.comboBoxImageFiles.SelectedIndex = -1;
            }
            else
            {
                this.textBoxUrl.Text = "";
            }
        }

        private void radioButtonUrl_CheckedChanged(object sender, System.EventArgs e)
        {
            this.comboBoxImageFiles.Enabled = this.radioButtonFile.Checked;
            this.buttonImageAdd.Enabled = this.radioButtonFile.Checked;
            this.buttonImageDelete.Enabled = this.radioButtonFile.Checked;
            this.textBoxUrl.Enabled = this.radioButtonUrl.Checked;
            this.buttonLoadUrl.Enabled = this.radioButtonUrl.Checked;
            if (this.radioButtonUrl.Checked)
            {
                this.comboBoxImageFiles.Text = "";
                this.comboBoxImageFiles.SelectedIndex = -1;
            }
            else
            {
                this.textBoxUrl.Text = "";
            }
        }

        /// <summary>
        /// Copies each selected file to the controller while the announcement images on the share
        /// stay within 100,000,000 bytes. Each successful copy rebuilds the list and selects the
        /// new file.
        /// </summary>
        private void buttonImageAdd_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Select New Image File";
            dlg.Filter = OPEN_FILES_FILTER;
            dlg.Multiselect = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Relative destination folder that CopyFileToController takes together with the
                // source directory and file name.
                string path = System.IO.Path.Combine("media", "announcements");

                foreach (string singleFile in dlg.FileNames)
                {
                    string filePath = System.IO.Path.GetDirectoryName(singleFile);
                    string fileName = System.IO.Path.GetFileName(singleFile);
                    FileInfo info = new FileInfo(singleFile);
                    long incomingSize = info.Length;
                    if (VerifyImageFile(info))
                    {
                        // The share size is read again for every file, so files copied earlier in
                        // the same batch count toward the limit.
                        string controllerFolderPath = string.Format(@"\\{0}\{1}", C4System.Instance.Controller.IPAddress, System.IO.Path.Combine("media", "announcements"));
                        long currentSize = C4System.Instance.FileManager.GetDirectorySize(controllerFolderPath, GET_IMAGE_FILES_FILTER);
                        // Example: 99,500,000 current plus 600,000 incoming gives 100,100,000,
                        // which is over the limit. The dialog then shows "99.50 MB out of 100.00
                        // MB".
                        if (currentSize + incomingSize <= 100000000L) 
                        {
                            C4System.Instance.FileManager.CopyFileToController(path, filePath, fileName);
                            this.PopulateImageFiles(true, fileName);
                        }
                        else
                        {
                            float currentSizeInMB = currentSize / 1000000.0f;
                            float maxSizeInMB = 100.0f;
                            MessageBox.Show(
                                "There is not enough space to add the image file(s).\n" +
                                "Announcement images currently take up " + currentSizeInMB.ToString("n2") + " MB out of " + maxSizeInMB.ToString("n2") + " MB allowed.\n" +
                                "Try deleting files that are not in use.",
                                "Image file limit reached",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            // Stops the loop, so the remaining selected files are skipped while
                            // files already copied stay on the controller.
                            return;
                        }
                    }
                }
            }
        }

        private bool VerifyImageFile(FileInfo fileInfo)
        {
            return true;
        }

        /// <summary>
        /// Lists every image on the controller and lets the user pick files to delete in
        /// SelectMediaForm. It then deletes each selection and rebuilds the list with nothing
        /// selected.
        /// </summary>
        private void buttonImageDelete_Click(object sender, System.EventArgs e)
        {
            string controllerFolderPath = string.Format(@"\\{0}\{1}", C4System.Instance.Controller.IPAddress, System.IO.Path.Combine("media", "announcements"));
            // Each extension is queried separately and merged, so the list holds jpg, then png,
            // bmp and gif files.
            ArrayList imageList = C4System.Instance.FileManager.GetAllFilesInDirectory(controllerFolderPath, "*.jpg", true);
            imageList.AddRange(C4System.Instance.FileManager.GetAllFilesInDirectory(controllerFolderPath, "*.png", true));
            imageList.AddRange(C4System.Instance.FileManager.GetAllFilesInDirectory(controllerFolderPath, "*.bmp", true));
            imageList.AddRange(C4System.Instance.FileManager.GetAllFilesInDirectory(controllerFolderPath, "*.gif", true));
            if (imageList.Count > 0)
            {
                SelectMediaForm dialog = new SelectMediaForm(imageList, "Delete Announcement Image");
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string delFile in dialog.SelectedFiles)
                    {
                        // Empty entries returned by the selection dialog are skipped, so no delete
                        // is issued without a file name.
                        if (!string.Empty.Equals(delFile))
                        {
                            C4System.Instance.FileManager.DeleteFileOnController(System.IO.Path.Combine("media", "announcements"), delFile);
                        }
                    }

                    // Passing false leaves the combo with no selection, because the previously
                    // chosen file may just have been deleted.
                    this.PopulateImageFiles(false, string.Empty);
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here explicitly.
                dialog.Dispose();
            }
            else
            {
                MessageBox.Show("Could not locate any image files on controller.", "Delete Image File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds every variable to the combo and selects the one whose DeviceID and VariableID both
        /// match. If several match, the last one wins, and with no match the selection stays empty.
        /// </summary>
        private void PopulateVariableDropdown(int devID, int varID)
        {
            ArrayList variables = C4System.Instance.VariableManager.GetVariables(true);
            Variable selectedVar = null;
            if (variables.Count > 0)
            {
                foreach (Variable var in variables)
                {
                    this.comboBoxVariables.Items.Add(var);
                    if (var.DeviceID == devID && var.VariableID == varID)
                    {
                        selectedVar = var;
                    }
                }
            }

            // The combo is Sorted, so items appear in display order rather than manager order.
            // Selection is by reference, so that does not matter here.
            this.comboBoxVariables.SelectedItem = selectedVar;
        }

        /// <summary>
        /// Rebuilds the image list from the controller share. It returns with an empty list if the
        /// share is missing or holds no images.
        /// </summary>
        private void PopulateImageFiles(bool selectFile, string currentFile)
        {
            this.comboBoxImageFiles.Items.Clear();
            string controllerFolderPath = string.Format(@"\\{0}\{1}", C4System.Instance.Controller.IPAddress, System.IO.Path.Combine("media", "announcements"));
            if (!Directory.Exists(controllerFolderPath))
            {
                return;
            }

            ArrayList imageList = C4System.Instance.FileManager.GetAllFilesInDirectory(controllerFolderPath, GET_IMAGE_FILES_FILTER, true);
            if (imageList.Count == 0)
            {
                return;
            }

            foreach (string nextFile in imageList)
            {
                this.comboBoxImageFiles.Items.Add(nextFile);
            }

            if (selectFile && !string.IsNullOrEmpty(currentFile))
            {
                // Unlike the constructor this defaults to 0. For example, currentFile "a.png" with
                // items ["b.jpg","c.gif"] selects "b.jpg" instead of leaving nothing selected.
                int selIndex = 0;
                if (this.comboBoxImageFiles.Items.Contains(currentFile))
                {
                    selIndex = this.comboBoxImageFiles.Items.IndexOf(currentFile);
                }

                this.comboBoxImageFiles.Text = currentFile;
                this.comboBoxImageFiles.SelectedIndex = selIndex;
            }
            else
            {
                // Changing SelectedIndex raises comboBoxImageFiles_SelectedIndexChanged, which
                // swaps the preview to the error image.
                this.comboBoxImageFiles.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Starts an asynchronous preview of the typed URL. Failures during the download arrive in
        /// pictureBoxImage_LoadCompleted, not here.
        /// </summary>
        private void buttonLoadUrl_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.pictureBoxImage.LoadAsync(this.textBoxUrl.Text);
            }
            catch (InvalidOperationException ioe) 
            {
                MessageBox.Show(this, "Unable to load the specified URL. Reason: " + ioe.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, "Unable to load the specified URL. Reason: " + exc.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports only download errors; a successful load needs no action because the PictureBox
        /// shows the image itself.
        /// </summary>
        private void pictureBoxImage_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // The load can finish after the dialog has closed. In that case the message box is
                // shown without this form as its owner.
                if (this.IsDisposed)
                {
                    MessageBox.Show("Unable to load the specified URL. Reason: " + e.Error.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, "Unable to load the specified URL. Reason: " + e.Error.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Shows the selected controller file in the preview. With no selection, or when loading
        /// returns null, it shows the NoImage error image.
        /// </summary>
        private void comboBoxImageFiles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBoxImageFiles.SelectedIndex != -1)
            {
                Image loadImage = C4System.Instance.FileManager.LoadAnnouncementImageOnController(this.comboBoxImageFiles.SelectedItem.ToString());
                if (loadImage != null)
                {
                    this.pictureBoxImage.Image = loadImage;
                }
                else
                {
                    this.pictureBoxImage.Image = this.pictureBoxImage.ErrorImage;
                }
            }
            else
            {
                this.pictureBoxImage.Image = this.pictureBoxImage.ErrorImage;
            }
        }

        /// <summary>
        /// Sets the controls for variable mode without reading Checked.
        /// radioButtonText_CheckedChanged sets the opposite state.
        /// </summary>
        private void radioButtonVariable_CheckedChanged(object sender, System.EventArgs e)
        {
            this.textBoxDisplay.Enabled = false;
            this.comboBoxVariables.Enabled = true;
        }

        private void comboBoxVariables_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Enables free text and disables the variable list, again without reading Checked.
        /// </summary>
        private void radioButtonText_CheckedChanged(object sender, System.EventArgs e)
        {
            this.textBoxDisplay.Enabled = true;
            this.comboBoxVariables.Enabled = false;
        }
        #endregion
    }
}
