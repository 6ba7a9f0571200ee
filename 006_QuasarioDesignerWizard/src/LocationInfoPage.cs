/*
 * Shows the project's name, latitude, longitude and country, taken from the system root, and
 * writes edits back when the page is validated. The lookup link opens a location dialog. Its
 * results fill the boxes and are written to the project at once. Its country code has no box of
 * its own and is kept in m_countryCode, so a later validate passes it along with the edited text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	public class LocationInfoPage : Quasario.Designer.Controls.WizardPage
	{
		public LocationInfoPage()
		{
			InitializeComponent();
		}

		public override void OnBeforePageDisplayed()
		{
			// Values are reloaded from the root each time the page is shown, so text left in the
			// boxes from an earlier visit is replaced.
			m_nameBox.Text = C4System.Instance.SystemRoot.Name;
			m_latBox.Text = C4System.Instance.SystemRoot.Latitude;
			m_longBox.Text = C4System.Instance.SystemRoot.Longitude;
			m_countryNameBox.Text = C4System.Instance.SystemRoot.CountryName;
			m_countryCode = C4System.Instance.SystemRoot.CountryCode;

			base.OnBeforePageDisplayed();
		}

		public override bool OnValidateArguments(bool exiting)
		{
			// The rename and the property update run on every validate, whether or not anything
			// changed, and the page always returns true.
			C4System.Instance.ItemManager.RenameItem(C4System.Instance.SystemRoot, m_nameBox.Text);
			// m_countryCode is the stored one unless the lookup dialog set another.
			C4System.Instance.ItemManager.UpdateProjectProperties(m_latBox.Text, m_longBox.Text, m_countryCode, m_countryNameBox.Text);

			return true;
		}


		private class NumericTextBox : TextBox
		{
			private const int ES_NUMBER = 0x2000;

			public NumericTextBox()
			{
			}

			protected override CreateParams CreateParams
			{
				get
				{
					CreateParams p = base.CreateParams;
					p.Style |= ES_NUMBER;
					return p;
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.m_longBox = new System.Windows.Forms.TextBox();
			this.m_latBox = new System.Windows.Forms.TextBox();
			this.m_nameBox = new System.Windows.Forms.TextBox();
			this.m_lookupLinkLabel = new System.Windows.Forms.LinkLabel();
			this.label5 = new System.Windows.Forms.Label();
			this.m_countryNameBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(64, 144);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Project Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(64, 192);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 23);
			this.label3.TabIndex = 5;
			this.label3.Text = "Latitude:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(64, 240);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(98, 23);
			this.label4.TabIndex = 7;
			this.label4.Text = "Longitude:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_longBox
			// 
			this.m_longBox.Location = new System.Drawing.Point(200, 240);
			this.m_longBox.Name = "m_longBox";
			this.m_longBox.Size = new System.Drawing.Size(160, 26);
			this.m_longBox.TabIndex = 8;
			// 
			// m_latBox
			// 
			this.m_latBox.Location = new System.Drawing.Point(200, 192);
			this.m_latBox.Name = "m_latBox";
			this.m_latBox.Size = new System.Drawing.Size(160, 26);
			this.m_latBox.TabIndex = 6;
			// 
			// m_nameBox
			// 
			this.m_nameBox.Location = new System.Drawing.Point(200, 144);
			this.m_nameBox.Name = "m_nameBox";
			this.m_nameBox.Size = new System.Drawing.Size(248, 26);
			this.m_nameBox.TabIndex = 2;
			// 
			// m_lookupLinkLabel
			// 
			this.m_lookupLinkLabel.AutoSize = true;
			this.m_lookupLinkLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_lookupLinkLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lookupLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(20)), ((System.Byte)(98)), ((System.Byte)(184)));
			this.m_lookupLinkLabel.Location = new System.Drawing.Point(196, 330);
			this.m_lookupLinkLabel.Name = "m_lookupLinkLabel";
			this.m_lookupLinkLabel.Size = new System.Drawing.Size(80, 19);
			this.m_lookupLinkLabel.TabIndex = 9;
			this.m_lookupLinkLabel.TabStop = true;
			this.m_lookupLinkLabel.Text = "Lookup...";
			this.m_lookupLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lookupLinkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(20)), ((System.Byte)(98)), ((System.Byte)(184)));
			this.m_lookupLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lookupLinkLabel_LinkClicked);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(65, 288);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 19);
			this.label5.TabIndex = 10;
			this.label5.Text = "Country:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_countryNameBox
			// 
			this.m_countryNameBox.Location = new System.Drawing.Point(200, 288);
			this.m_countryNameBox.Name = "m_countryNameBox";
			this.m_countryNameBox.Size = new System.Drawing.Size(159, 26);
			this.m_countryNameBox.TabIndex = 11;
			// 
			// LocationInfoPage
			// 
			this.Controls.Add(this.m_countryNameBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.m_lookupLinkLabel);
			this.Controls.Add(this.m_nameBox);
			this.Controls.Add(this.m_latBox);
			this.Controls.Add(this.m_longBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Heading = "What is your location information?";
			this.Name = "LocationInfoPage";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.m_longBox, 0);
			this.Controls.SetChildIndex(this.m_latBox, 0);
			this.Controls.SetChildIndex(this.m_nameBox, 0);
			this.Controls.SetChildIndex(this.m_lookupLinkLabel, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			this.Controls.SetChildIndex(this.m_countryNameBox, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox m_longBox;
		private System.Windows.Forms.TextBox m_nameBox;

		private System.ComponentModel.IContainer components;

		private void m_lookupLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LocationLookupDlg dlg = new LocationLookupDlg();
			if (dlg.ShowDialog( this ) == DialogResult.OK)
			{
				if( !string.IsNullOrEmpty(dlg.Latitude) )
				{
					// The dialog's value is parsed as en-US so a dot decimal reads correctly, and
					// shown and stored with a dot decimal in every culture, as the project keeps it.
					// Text that isn't a number makes Parse throw.
					m_latBox.Text = float.Parse( dlg.Latitude, new System.Globalization.CultureInfo("en-US") ).ToString( System.Globalization.CultureInfo.InvariantCulture );
				}
				else
				{
					// An empty value from the dialog clears the box rather than keeping the
					// earlier latitude.
					m_latBox.Text = "";
				}
				if( !string.IsNullOrEmpty( dlg.Longitude ))
				{
					m_longBox.Text = float.Parse( dlg.Longitude, new System.Globalization.CultureInfo("en-US") ).ToString( System.Globalization.CultureInfo.InvariantCulture );
				}
				else
				{
					m_longBox.Text = "";
				}
				
				m_countryNameBox.Text = dlg.CountryName;
				m_countryCode = dlg.CountryCode;

				// Written immediately on OK, so the lookup result is stored in the project even
				// before the page is validated.
				C4System.Instance.ItemManager.UpdateProjectProperties(m_latBox.Text, m_longBox.Text, m_countryCode, m_countryNameBox.Text);
			
			}
            ((IDisposable)dlg).Dispose();		
		}
		/// <summary>
		/// Holds the project's country code. It is loaded from the root on display and replaced
		/// only by a confirmed lookup; no control shows or edits it.
		/// </summary>
		private string m_countryCode;
		private System.Windows.Forms.LinkLabel m_lookupLinkLabel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox m_countryNameBox;
		private System.Windows.Forms.TextBox m_latBox;
	}
}
