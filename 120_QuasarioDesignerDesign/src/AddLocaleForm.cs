/*
 * A dialog that turns a folder of PO translation files into locale content and sends it to the
 * controller under a locale code. The user fills the read-only location box through a folder
 * picker and types the code. OK checks both inputs and that Director.po and Flash.po exist. It
 * then compiles Director.po with msgfmt.exe into a temporary LC_MESSAGES folder and parses
 * Flash.po into id/text pairs written as XML to Flash.lxf. Finally it copies that folder to the
 * controller and deletes the temporary one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Diagnostics;

using Quasario.Client;

namespace Quasario.Designer.Design
{
    public class AddLocaleForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_findPOFilesButton;
        private System.Windows.Forms.TextBox m_locationBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox m_localeCode;
        private System.Windows.Forms.Label label1;

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
        {
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_findPOFilesButton = new System.Windows.Forms.Button();
            this.m_locationBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_localeCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(278, 128);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 3;
            this.m_cancelButton.Text = "Cancel";
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_okButton.Location = new System.Drawing.Point(198, 128);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 2;
            this.m_okButton.Text = "OK";
            this.m_okButton.Click += new System.EventHandler(this.OnClickOK);
            // 
            // m_findPOFilesButton
            // 
            this.m_findPOFilesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_findPOFilesButton.Location = new System.Drawing.Point(250, 39);
            this.m_findPOFilesButton.Name = "m_findPOFilesButton";
            this.m_findPOFilesButton.Size = new System.Drawing.Size(105, 23);
            this.m_findPOFilesButton.TabIndex = 40;
            this.m_findPOFilesButton.Text = "Find PO Files...";
            this.m_findPOFilesButton.Click += new System.EventHandler(this.m_findPOFilesButton_Click);
            // 
            // m_locationBox
            // 
            this.m_locationBox.Location = new System.Drawing.Point(19, 40);
            this.m_locationBox.MaxLength = 250;
            this.m_locationBox.Name = "m_locationBox";
            this.m_locationBox.ReadOnly = true;
            this.m_locationBox.Size = new System.Drawing.Size(225, 20);
            this.m_locationBox.TabIndex = 42;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(19, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(206, 23);
            this.label10.TabIndex = 41;
            this.label10.Text = "Location of PO Files to Convert:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_localeCode
            // 
            this.m_localeCode.Location = new System.Drawing.Point(19, 95);
            this.m_localeCode.MaxLength = 250;
            this.m_localeCode.Name = "m_localeCode";
            this.m_localeCode.Size = new System.Drawing.Size(100, 20);
            this.m_localeCode.TabIndex = 44;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(19, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 43;
            this.label1.Text = "Locale Code:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // AddLocaleForm
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(365, 163);
            this.Controls.Add(this.m_localeCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_locationBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.m_findPOFilesButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddLocaleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Locale";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion	



        public AddLocaleForm()
		{
			InitializeComponent();
		}
	
		/// <summary>
		/// Cancelling the folder picker leaves the previous location text unchanged.
		/// </summary>
		private void m_findPOFilesButton_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "Select Translation file";
			dialog.ShowNewFolderButton = false;
			dialog.RootFolder = Environment.SpecialFolder.MyComputer;

			if (DialogResult.OK == dialog.ShowDialog(this))
			{
				m_locationBox.Text = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Consumes lines up to the first msgid line plus one more. With a usual PO header (an
		/// empty msgid followed by a single msgstr line), this passes over the header. Any quoted
		/// continuation lines left behind are skipped later, because getKey only stops on msgid
		/// lines.
		/// </summary>
		private void getFirstMessage(StringReader reader)
		{
			string line = "";
			while ((line = reader.ReadLine()) != null)
			{
				if (line.StartsWith("msgid"))
				{
					line = reader.ReadLine();
					break;
				}
			}
		}

		/// <summary>
		/// Reads ahead to the next msgid line and returns the text between its first and last
		/// quote. For example, msgid "Play" gives first=6, last=11, length=5 and
		/// Substring(7,4)="Play". Escapes such as \n stay as written. At end of input it returns
		/// "", which makePairs treats as the end.
		/// </summary>
		private string getKey(StringReader reader)
		{
			string line = "";
			string key = "";
			while ((line = reader.ReadLine()) != null)
			{
				if (line.StartsWith("msgid"))
				{
					int first = line.IndexOf('\"');
					int last = line.LastIndexOf('\"');
					int length = last - first;

					// in the case of multiline strings
					if (length == 1)
					{
						// Peek looks only at the next character, so reading stops at the first
						// line that does not begin with a quote.
						while (reader.Peek() == '\"')
						{
							if ((line = reader.ReadLine()) != null)
							{
								if (line.StartsWith("\""))
								{
									first = line.IndexOf('\"');
									last = line.LastIndexOf('\"');
									length = last - first;
									// Continuation pieces are joined directly, with nothing
									// inserted between them.
									key += line.Substring(first + 1, length - 1);
									continue;
								}
							}
							break;
						}
					}
					else
					{
						key = line.Substring(first + 1, length - 1);
					}
					break;
				}
			}
			return key;
		}

		/// <summary>
		/// Mirrors getKey for msgstr lines. It must be called right after getKey so the value read
		/// is the one belonging to that key; it returns "" if no msgstr follows.
		/// </summary>
		private string getValue(StringReader reader)
		{
			string line = "";
			string value = "";
			while ((line = reader.ReadLine()) != null)
			{
				if (line.StartsWith("msgstr"))
				{
					int first = line.IndexOf('\"');
					int last = line.LastIndexOf('\"');
					int length = last - first;

					// in the case of multiline strings
					if (length == 1)
					{
						while (reader.Peek() == '\"')
						{
							if ((line = reader.ReadLine()) != null)
							{
								if (line.StartsWith("\""))
								{
									first = line.IndexOf('\"');
									last = line.LastIndexOf('\"');
									length = last - first;
									value += line.Substring(first + 1, length - 1);
									continue;
								}
							}
							break;
						}
					}
					else
					{
						value = line.Substring(first + 1, length - 1);
					}
					break;
				}
			}
			return value;
		}

		/// <summary>
		/// A key of "" ends the loop, so an entry with an empty msgid also stops parsing there. A
		/// repeated msgid makes Dictionary.Add throw, and OnClickOK catches this and reports it as
		/// a Flash.po parsing problem.
		/// </summary>
		private Dictionary<string, string> makePairs(string pairs)
		{
			Dictionary<string, string> returnValue = new Dictionary<string,string>();
			using (StringReader reader = new StringReader(pairs))
			{
				getFirstMessage(reader);

				string key = "";
				string value = "";
				while ((key = getKey(reader)) != "")
				{
					value = getValue(reader);
					returnValue.Add(key, value);
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Builds a translation root with one string element per pair, id attribute = key and
		/// element text = value. XmlTextWriter escapes markup characters. No XML declaration is
		/// written here.
		/// </summary>
		private string ToXml(Dictionary<string, string> pairs)
		{
			StringWriter stringWriter = new StringWriter();
			XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
			xmlWriter.WriteStartElement("translation");
			foreach (KeyValuePair<string, string> pair in pairs)
			{
				xmlWriter.WriteStartElement("string");
				xmlWriter.WriteAttributeString("id", pair.Key);
				xmlWriter.WriteValue(pair.Value);
				xmlWriter.WriteEndElement();
				
			}
			xmlWriter.WriteEndElement();
			xmlWriter.Close();
			return stringWriter.ToString();
		}

		/// <summary>
		/// Reads the whole file into memory before parsing it, since the parsers work on a
		/// StringReader.
		/// </summary>
		private string createNavigatorXML(string filename)
		{
			StreamReader sr = File.OpenText(filename);
			string input = sr.ReadToEnd();
			sr.Close();
			Dictionary<string, string> pairs = makePairs(input);
			return ToXml(pairs);
		}
		
		/// <summary>
		/// Every failed check sets DialogResult to None, overriding the OK button's DialogResult.OK
		/// so the dialog stays open for correction.
		/// </summary>
		private void OnClickOK(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			string location = m_locationBox.Text;
			if (location.Length == 0)
			{
				this.DialogResult = DialogResult.None;
				MessageBox.Show(this, "Enter a valid location.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

            if (m_localeCode.Text.Length == 0)
            {
                this.DialogResult = DialogResult.None;
                MessageBox.Show(this, "Enter a valid locale code.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

			if (!File.Exists(Path.Combine(location, "Director.po")))
			{
				this.DialogResult = DialogResult.None;
				MessageBox.Show(this, "Folder does not contain Director.po file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			if (!File.Exists(Path.Combine(location, "Flash.po")))
			{
				this.DialogResult = DialogResult.None;
				MessageBox.Show(this, "Folder does not contain Flash.po file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// create the temp directory to create our contents
			string localeDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			// Only this subfolder's contents are sent to the controller.
			string messagesDir = Path.Combine(localeDir, "LC_MESSAGES");
			Directory.CreateDirectory(messagesDir);

			// now use msgfmt.exe to create the director .mo file
			string poFile = Path.Combine(this.m_locationBox.Text, "Director.po");
			string moFile = Path.Combine(messagesDir, "Director.mo");
			// -c asks msgfmt to check the file, -v makes it verbose and -o names the output .mo
			// path.
			string args = string.Format("-c -v -o \"{0}\" \"{1}\"", moFile, poFile);
			// msgfmt.exe has to be in FileManager.StartupPath, otherwise Process.Start throws and
			// the catch below reports it.
			ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(FileManager.StartupPath, "msgfmt.exe"));
			startInfo.Arguments = args;
			startInfo.WorkingDirectory = messagesDir;
			startInfo.WindowStyle = ProcessWindowStyle.Hidden;
			// turn off shell execution so standard command prompt isn't used
			startInfo.UseShellExecute = false;
			Process execution;
			try
			{
				// launch msgfmt
				execution = Process.Start(startInfo);
				// and wait for it to exit, since we need the .mo file next
				execution.WaitForExit();
			}
			catch (Exception exception)
			{
				string error = string.Format("There was a problem launching msgfmt.\n\nArguments:{0}\nError:{1}", args, exception.ToString());
				this.DialogResult = DialogResult.None;
				MessageBox.Show(this, error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// The process exit code is not read; a missing .mo file is the only sign used that
			// compilation failed.
			if(!File.Exists(moFile))
			{
				string error = "There was a problem parsing director.po.\n\nPlease fix the error and test with msgfmt.exe before continuing.";
				this.DialogResult = DialogResult.None;
				MessageBox.Show(this, error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// then create the Flash.lxf file (xml version, not binary version)
			string navigatorXML;
			try
			{
				navigatorXML = createNavigatorXML(Path.Combine(this.m_locationBox.Text, "Flash.po"));
			}
			catch (Exception exception)
			{
				string error = string.Format("There was a problem parsing Flash.po.\n\nError:{0}", exception.Message);
				this.DialogResult = DialogResult.None;
				MessageBox.Show(this, error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			using (StreamWriter fs = File.CreateText(Path.Combine(messagesDir, "Flash.lxf")))
			{
				// The declaration is written here because ToXml writes only the root element.
				fs.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
				fs.Write(navigatorXML);
				fs.Close();
			}

			// then, send the result to the Controller
			// remember, directory structure must be LC_MESSAGES/*
			string controllerDir = Path.Combine("locale", this.m_localeCode.Text);
			C4System.Instance.FileManager.CopyDirectoryToController(messagesDir, controllerDir, true);

			// finally clean up and go home
			Directory.Delete(localeDir, true);

			Cursor.Current = Cursors.Default;
		}
	}
}
