/*
 * Builds an "If" or "While" test on a media variable, either against one media item picked in a
 * browse dialog or against one of six media types chosen from a list. Every change to a radio
 * button, an operator or the type list, and every successful browse, calls UpdateCodeItem. That
 * method formats a readable description and a "deviceconditional" XML fragment and raises
 * CodeItemChanged with both. The chosen media item is kept in the media label's Tag between the
 * browse and later rebuilds. The CodeItemType given at construction picks the "If" or "While"
 * wording.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using Quasario.Client;
using Quasario.Designer;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using MediaInfo = Quasario.Designer.Controls.MediaInfo;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Summary description for MediaConditionalsControl.
	/// </summary>
	public class MediaConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		/// <summary>
		/// Pairs the name shown in the type list, which ToString returns, with the value written
		/// into the XML mediatype element.
		/// </summary>
		public class MediaType
		{
			public string Name;
			public string Value;
			public MediaType(string name, string value)
			{
				this.Name = name;
				this.Value = value;
			}

			public override string ToString()
			{
				return Name;
			}
		}

		private System.ComponentModel.Container components;
		private Variable m_variable;
		private System.Windows.Forms.Label m_mediaLabel;
		private System.Windows.Forms.Button m_browseButton;
		private System.Windows.Forms.RadioButton m_valueButton;
		private System.Windows.Forms.ComboBox m_valueOperatorsCombo;
		private System.Windows.Forms.RadioButton m_typeButton;
		private System.Windows.Forms.ComboBox m_typeOperatorsCombo;
		private System.Windows.Forms.ComboBox m_typeCombo;
		private CodeItemType m_type;

		public event CodeItemChangedEventHandler CodeItemChanged;

        public MediaConditionalsControl(Variable variable, CodeItemType type)
		{
			m_variable = variable;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Index 0 is "=", so each operator combo has text before any rebuild. Setting it fires
			// OnOperatorChanged, but no radio is checked yet, so UpdateCodeItem builds nothing.
			m_typeOperatorsCombo.SelectedIndex = 0;
			m_valueOperatorsCombo.SelectedIndex = 0;

			m_typeCombo.Items.Add( new MediaType("Album", "ALBUM") ); 
			m_typeCombo.Items.Add( new MediaType("Song", "SONG") );
			m_typeCombo.Items.Add( new MediaType("Playlist", "PLAYLIST") );
			m_typeCombo.Items.Add( new MediaType("Movie", "MOVIE") );
			m_typeCombo.Items.Add( new MediaType("Broadcast Audio", "BROADCAST_AUDIO") );
			m_typeCombo.Items.Add( new MediaType("Broadcast Video", "BROADCAST_VIDEO") );

			// Checking this radio fires OnRadioCheckChanged before m_type is assigned below; no
			// media has been browsed yet, so the label's Tag is null and no event is raised.
			m_valueButton.Checked = true;

			m_type = type;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_valueButton = new System.Windows.Forms.RadioButton();
			this.m_valueOperatorsCombo = new System.Windows.Forms.ComboBox();
			this.m_mediaLabel = new System.Windows.Forms.Label();
			this.m_browseButton = new System.Windows.Forms.Button();
			this.m_typeButton = new System.Windows.Forms.RadioButton();
			this.m_typeOperatorsCombo = new System.Windows.Forms.ComboBox();
			this.m_typeCombo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// m_valueButton
			// 
			this.m_valueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_valueButton.Location = new System.Drawing.Point(16, 16);
			this.m_valueButton.Name = "m_valueButton";
			this.m_valueButton.Size = new System.Drawing.Size(64, 24);
			this.m_valueButton.TabIndex = 8;
			this.m_valueButton.Text = "Value is";
			this.m_valueButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_valueOperatorsCombo
			// 
			this.m_valueOperatorsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_valueOperatorsCombo.Items.AddRange(new object[] {
																	   "=",
																	   "!="});
			this.m_valueOperatorsCombo.Location = new System.Drawing.Point(80, 16);
			this.m_valueOperatorsCombo.Name = "m_valueOperatorsCombo";
			this.m_valueOperatorsCombo.Size = new System.Drawing.Size(48, 21);
			this.m_valueOperatorsCombo.TabIndex = 9;
			this.m_valueOperatorsCombo.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
			// 
			// m_mediaLabel
			// 
			this.m_mediaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_mediaLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_mediaLabel.Location = new System.Drawing.Point(136, 15);
			this.m_mediaLabel.Name = "m_mediaLabel";
			this.m_mediaLabel.Size = new System.Drawing.Size(152, 23);
			this.m_mediaLabel.TabIndex = 11;
			this.m_mediaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_browseButton
			// 
			this.m_browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_browseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_browseButton.Location = new System.Drawing.Point(296, 16);
			this.m_browseButton.Name = "m_browseButton";
			this.m_browseButton.Size = new System.Drawing.Size(24, 23);
			this.m_browseButton.TabIndex = 10;
			this.m_browseButton.Text = "...";
			this.m_browseButton.Click += new System.EventHandler(this.OnClickBrowse);
			// 
			// m_typeButton
			// 
			this.m_typeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_typeButton.Location = new System.Drawing.Point(16, 56);
			this.m_typeButton.Name = "m_typeButton";
			this.m_typeButton.Size = new System.Drawing.Size(64, 24);
			this.m_typeButton.TabIndex = 12;
			this.m_typeButton.Text = "Type is";
			this.m_typeButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_typeOperatorsCombo
			// 
			this.m_typeOperatorsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_typeOperatorsCombo.Items.AddRange(new object[] {
																	  "=",
																	  "!="});
			this.m_typeOperatorsCombo.Location = new System.Drawing.Point(80, 56);
			this.m_typeOperatorsCombo.Name = "m_typeOperatorsCombo";
			this.m_typeOperatorsCombo.Size = new System.Drawing.Size(48, 21);
			this.m_typeOperatorsCombo.TabIndex = 13;
			this.m_typeOperatorsCombo.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
			// 
			// m_typeCombo
			// 
			this.m_typeCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_typeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_typeCombo.Location = new System.Drawing.Point(136, 56);
			this.m_typeCombo.Name = "m_typeCombo";
			this.m_typeCombo.Size = new System.Drawing.Size(184, 21);
			this.m_typeCombo.TabIndex = 14;
			this.m_typeCombo.SelectedIndexChanged += new System.EventHandler(this.OnTypeChanged);
			// 
			// MediaConditionalsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.m_typeCombo);
			this.Controls.Add(this.m_typeOperatorsCombo);
			this.Controls.Add(this.m_typeButton);
			this.Controls.Add(this.m_mediaLabel);
			this.Controls.Add(this.m_browseButton);
			this.Controls.Add(this.m_valueOperatorsCombo);
			this.Controls.Add(this.m_valueButton);
			this.Name = "MediaConditionalsControl";
			this.Size = new System.Drawing.Size(328, 96);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds only for the checked radio and only when that mode has input: no browsed media in
		/// value mode, or no selected type in type mode, means no event at all. For example, type
		/// mode with "=" and "Movie" gives a deviceconditional named "==" whose "value" param of
		/// type "xml" holds a mediainfo element with mediatype MOVIE.
		/// </summary>
		private void UpdateCodeItem()
		{
			string description = "";
			string code = "";

			if (m_valueButton.Checked)
			{
				MediaInfo info = m_mediaLabel.Tag as MediaInfo;
				if (info != null)
				{
					description = string.Format("{0} NAME->{1} {2} {3}",
						m_type == CodeItemType.Conditional ? "If" : "While",
						m_variable.Name,
						m_valueOperatorsCombo.Text,
						m_mediaLabel.Text);

					StringWriter stringWriter = new StringWriter();
					XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
					xmlWriter.WriteStartElement("deviceconditional");
					// The "=" shown to the user is written as "==", and "!=" passes through
					// unchanged.
					xmlWriter.WriteAttributeString("name", m_valueOperatorsCombo.Text == "=" ? "==" : m_valueOperatorsCombo.Text);
					xmlWriter.WriteAttributeString("owneridtype", "variable");
					// Ties the condition to the variable through its VariableID.
					xmlWriter.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());
					xmlWriter.WriteStartElement("param");
					xmlWriter.WriteAttributeString("name", "value");
					xmlWriter.WriteAttributeString("type", "xml");
					xmlWriter.WriteStartElement("mediainfo");
					xmlWriter.WriteElementString("mediaid", info.MediaID.ToString());
					xmlWriter.WriteElementString("mediatype", info.MediaType);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
					xmlWriter.Close();

					code = stringWriter.ToString();

					if (CodeItemChanged != null)
						CodeItemChanged(m_type, description, code);
				}
			}
			else if (m_typeButton.Checked)
			{
				// The type combo starts with no selection, so SelectedItem is null until the user
				// picks a type.
				MediaType type = m_typeCombo.SelectedItem as MediaType;
				if (type != null)
				{
					description = string.Format("{0} NAME->{1} {2} {3}",
						m_type == CodeItemType.Conditional ? "If" : "While",
						m_variable.Name,
						m_typeOperatorsCombo.Text,
						type.Name);

					// Same XML shape as the value branch, except that mediainfo carries only
					// mediatype and no mediaid.
					StringWriter stringWriter = new StringWriter();
					XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
					xmlWriter.WriteStartElement("deviceconditional");
					xmlWriter.WriteAttributeString("name", m_typeOperatorsCombo.Text == "=" ? "==" : m_typeOperatorsCombo.Text);
					xmlWriter.WriteAttributeString("owneridtype", "variable");
					xmlWriter.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());
					xmlWriter.WriteStartElement("param");
					xmlWriter.WriteAttributeString("name", "value");
					xmlWriter.WriteAttributeString("type", "xml");
					xmlWriter.WriteStartElement("mediainfo");
					xmlWriter.WriteElementString("mediatype", type.Value);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
					xmlWriter.Close();

					code = stringWriter.ToString();

					if (CodeItemChanged != null)
						CodeItemChanged(m_type, description, code);
				}
			}

		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			UpdateCodeItem();
		}

		private void OnRadioCheckChanged(object sender, System.EventArgs e)
		{
			UpdateCodeItem();	
		}

		private void OnOperatorChanged(object sender, System.EventArgs e)
		{
			UpdateCodeItem();
		}

		private void OnTypeChanged(object sender, System.EventArgs e)
		{
			UpdateCodeItem();
		}

		private void OnClickBrowse(object sender, System.EventArgs e)
		{
			using (BrowseMediaForm form = new BrowseMediaForm())
			{
				// Cancelling the dialog, or getting a null MediaInfo back, leaves the previous
				// media choice and label unchanged.
				if ( form.ShowDialog(this) == DialogResult.OK)
				{
					MediaInfo mediaInfo = form.MediaInfo;
					if (mediaInfo != null)
					{
						// The Tag carries the MediaInfo that UpdateCodeItem reads for mediaid and
						// mediatype; the Text feeds the description.
						m_mediaLabel.Tag = mediaInfo;
						m_mediaLabel.Text = mediaInfo.ToString();
						UpdateCodeItem();
					}
				}
			}
		}
	}
}
