/*
 * Edits one macro's serial data as free text. Each time the page is shown, the codes list is
 * refilled from the driver's command codes. The text box receives the macro's SerialData entries
 * joined together, and the parameter list is filled from MacroNames. The codes button appends the
 * chosen command's serial text. On validation the text is parsed into a fresh SerialData that
 * replaces the macro's contents; a parse error keeps the user on the page with the bad item
 * highlighted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Quasario.Common.Driver;

namespace av_gen.Wizard
{
	public class SerialMacroPage : DriverWizardPage
	{
		/// <summary>
		/// Indexes into m_imageList; only CODE is assigned in this class.
		/// </summary>
		private enum eImage
		{
			TIME = 0,
			NUMBER = 1,
			CODE   = 2
		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TextBox textBox_MacroCodeData;
		private System.Windows.Forms.ListBox listBox_Parameters;
		private System.Windows.Forms.PictureBox pictureBox1;

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox2;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.ListView listCodes;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ImageList m_imageList;
		private CommandButton buttonCodes;

		private CommandCodeMacro m_macro;

		/// <summary>
		/// With a null macro, Heading stays unset and LoadMacro and OnValidateArguments do nothing.
		/// </summary>
		public SerialMacroPage() : this( null, null )
		{ }

		public SerialMacroPage( Driver driver, CommandCodeMacro macro )
			: base( driver )
		{
			InitializeComponent();

			m_macro = macro;
			if ( null != macro )
				Heading = String.Format( "Define the macro to: {0}?", macro.DisplayName );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Designer Generated Code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SerialMacroPage));
			this.textBox_MacroCodeData = new System.Windows.Forms.TextBox();
			this.listBox_Parameters = new System.Windows.Forms.ListBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.listCodes = new System.Windows.Forms.ListView();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.label5 = new System.Windows.Forms.Label();
			this.buttonCodes = new CommandButton();
			this.SuspendLayout();
			// 
			// textBox_MacroCodeData
			// 
			this.textBox_MacroCodeData.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_MacroCodeData.Location = new System.Drawing.Point(8, 136);
			this.textBox_MacroCodeData.Multiline = true;
			this.textBox_MacroCodeData.Name = "textBox_MacroCodeData";
			this.textBox_MacroCodeData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_MacroCodeData.Size = new System.Drawing.Size(296, 248);
			this.textBox_MacroCodeData.TabIndex = 3;
			this.textBox_MacroCodeData.Text = "";
			// 
			// listBox_Parameters
			// 
			this.listBox_Parameters.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listBox_Parameters.HorizontalScrollbar = true;
			this.listBox_Parameters.ItemHeight = 18;
			this.listBox_Parameters.Location = new System.Drawing.Point(328, 144);
			this.listBox_Parameters.Name = "listBox_Parameters";
			this.listBox_Parameters.Size = new System.Drawing.Size(184, 108);
			this.listBox_Parameters.TabIndex = 5;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 96);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(312, 296);
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(16, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(210, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Serial Code";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(320, 96);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(200, 192);
			this.pictureBox2.TabIndex = 12;
			this.pictureBox2.TabStop = false;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(328, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 13;
			this.label2.Text = "Available Parameters:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listCodes
			// 
			this.listCodes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listCodes.Location = new System.Drawing.Point(320, 328);
			this.listCodes.MultiSelect = false;
			this.listCodes.Name = "listCodes";
			this.listCodes.Size = new System.Drawing.Size(200, 88);
			this.listCodes.SmallImageList = this.m_imageList;
			this.listCodes.TabIndex = 19;
			this.listCodes.View = System.Windows.Forms.View.List;
			// 
			// m_imageList
			// 
			this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(320, 296);
			this.label5.Name = "label5";
			this.label5.TabIndex = 18;
			this.label5.Text = "Codes:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// buttonCodes
			// 
			this.buttonCodes.BackColor = System.Drawing.Color.Transparent;
			this.buttonCodes.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonCodes.DisabledImage")));
			this.buttonCodes.HotImage = ((System.Drawing.Image)(resources.GetObject("buttonCodes.HotImage")));
			this.buttonCodes.Location = new System.Drawing.Point(432, 296);
			this.buttonCodes.Name = "buttonCodes";
			this.buttonCodes.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCodes.NormalImage")));
			this.buttonCodes.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonCodes.PressedImage")));
			this.buttonCodes.Size = new System.Drawing.Size(34, 30);
			this.buttonCodes.TabIndex = 20;
			this.buttonCodes.Text = "commandButton1";
			this.buttonCodes.Click += new System.EventHandler(this.buttonCodes_Click);
			// 
			// SerialMacroPage
			// 
			this.Controls.Add(this.buttonCodes);
			this.Controls.Add(this.listCodes);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.listBox_Parameters);
			this.Controls.Add(this.textBox_MacroCodeData);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.Name = "SerialMacroPage";
			this.Size = new System.Drawing.Size(530, 424);
			this.Controls.SetChildIndex(this.pictureBox2, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.textBox_MacroCodeData, 0);
			this.Controls.SetChildIndex(this.listBox_Parameters, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			this.Controls.SetChildIndex(this.listCodes, 0);
			this.Controls.SetChildIndex(this.buttonCodes, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void LoadCodes()
		{
			listCodes.Items.Clear();
			listCodes.Sorting = System.Windows.Forms.SortOrder.Ascending;

			foreach ( CommandCode commandCode in Driver.CommandCodes.Values )
			{
				ListViewItem item = new ListViewItem( commandCode.Name );
				item.ImageIndex = (int)eImage.CODE;
				item.Tag = commandCode;
				listCodes.Items.Add( item );
			}
		}

		private void LoadMacro()
		{
			if ( null != m_macro )
			{
				textBox_MacroCodeData.Text = "";
				string[] paramNames = MacroNames.GetParamNames( m_macro.Name );

				foreach ( Object obj in m_macro.Codes )
				{
					// Only SerialData entries reach the text, and a successful validation replaces
					// the macro's whole code list with the single parsed SerialData.
					if ( obj is SerialData )
					{
						SerialData serialData = obj as SerialData;
						textBox_MacroCodeData.Text += serialData.ToString();
					}
				}

				listBox_Parameters.Items.Clear();
				if ( null != paramNames )
				{
					listBox_Parameters.Items.AddRange( paramNames );
				}
				else
				{
					// "None" is shown when the macro name has no parameter names.
					listBox_Parameters.Items.Add( "None" );
				}
			}
		}

		/// <summary>
		/// Both lists are rebuilt on every display, so codes added elsewhere in the driver appear
		/// here.
		/// </summary>
		public override void OnBeforePageDisplayed()
		{
			LoadCodes();
			LoadMacro();
			base.OnBeforePageDisplayed();
		}

		/// <summary>
		/// Returning true lets the wizard leave the page and false keeps it open; when exiting,
		/// parse errors are ignored without a dialog and the macro is left unchanged.
		/// </summary>
		public override bool OnValidateArguments( bool exiting )
		{
			if ( null != m_macro )
			{
				string test = textBox_MacroCodeData.Text;
				SerialData newData = new SerialData();

				try
				{
					newData.AddData( test, m_macro.Name );
				}
				catch ( SerialDataException e )
				{
					if ( exiting )
						return true;

					string exceptionItem = e.ExceptionItem;

					// Cancel gives up the edit and leaves the page with the macro unchanged; OK
					// returns to the text for correction.
					if ( DialogResult.Cancel == MessageBox.Show( e.Message, "Invalid Serial Format", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1 ) )
						return true;

					// Highlights from the first occurrence of the offending item onward.
					textBox_MacroCodeData.Select( test.IndexOf( exceptionItem ), test.Length + 1 );
					textBox_MacroCodeData.Focus();
					return false;
				}

				// The macro is emptied only after parsing succeeds, so a parse failure keeps its codes.
				m_macro.Clear();
				m_macro.Add( newData );
			}

			return true;
		}

		private void buttonCodes_Click( object sender, System.EventArgs e )
		{
			if ( 0 < listCodes.SelectedItems.Count )
			{
				ListViewItem item = listCodes.SelectedItems[0];
				if ( null != item )
				{
					CommandCode commandCode = item.Tag as CommandCode;
					if ( null != commandCode )
					{
						// The command's serial text is appended at the end of the text, not at the
						// caret.
						textBox_MacroCodeData.Text += commandCode.SerialDataToString();
					}
				}
			}
		}
	}
}
