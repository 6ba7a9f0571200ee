// Stand-in for the location lookup dialog (an online place-name search giving a latitude,
// longitude and country): the lookup service is online, so this stand-in answers every search as
// unreachable and gives no location.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Asks for a place name and looks it up. OK is offered only once a search has found a place,
	/// which the stand-in never does, so the caller keeps the location typed on its own page.
	/// </summary>
	public class LocationLookupDlg : Form
	{
		private TextBox m_placeBox;
		private Button m_searchButton;
		private Label m_resultLabel;
		private Button m_okButton;
		private Button m_cancelButton;

		public LocationLookupDlg()
		{
			InitializeComponent();
		}

		/// <summary>The found place's latitude ("" when none was found).</summary>
		public string Latitude { get; private set; } = "";

		/// <summary>The found place's longitude ("" when none was found).</summary>
		public string Longitude { get; private set; } = "";

		public string CountryName { get; private set; } = "";

		public string CountryCode { get; private set; } = "";

		private void InitializeComponent()
		{
			this.m_placeBox = new TextBox();
			this.m_searchButton = new Button();
			this.m_resultLabel = new Label();
			this.m_okButton = new Button();
			this.m_cancelButton = new Button();
			this.SuspendLayout();
			this.m_placeBox.Location = new Point(12, 12);
			this.m_placeBox.Size = new Size(260, 20);
			this.m_placeBox.Name = "m_placeBox";
			this.m_searchButton.Location = new Point(280, 10);
			this.m_searchButton.Size = new Size(75, 23);
			this.m_searchButton.Name = "m_searchButton";
			this.m_searchButton.Text = "&Search";
			this.m_searchButton.Click += new EventHandler(this.OnClickSearch);
			this.m_resultLabel.Location = new Point(12, 44);
			this.m_resultLabel.Size = new Size(343, 40);
			this.m_resultLabel.Name = "m_resultLabel";
			this.m_resultLabel.Text = "Enter a city, state or postal code.";
			this.m_okButton.DialogResult = DialogResult.OK;
			this.m_okButton.Enabled = false;
			this.m_okButton.Location = new Point(199, 92);
			this.m_okButton.Size = new Size(75, 23);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Text = "OK";
			this.m_cancelButton.DialogResult = DialogResult.Cancel;
			this.m_cancelButton.Location = new Point(280, 92);
			this.m_cancelButton.Size = new Size(75, 23);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Text = "Cancel";
			this.AcceptButton = this.m_searchButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new Size(367, 127);
			this.Controls.Add(this.m_placeBox);
			this.Controls.Add(this.m_searchButton);
			this.Controls.Add(this.m_resultLabel);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LocationLookupDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Look Up Location";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void OnClickSearch(object sender, EventArgs e)
		{
			// The location service is unreachable, so no place is found.
			m_resultLabel.Text = "The location service could not be reached. Enter the latitude and longitude yourself.";
			m_okButton.Enabled = false;
		}
	}
}
