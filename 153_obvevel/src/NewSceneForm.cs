using System;
using System.Drawing;
using System.Windows.Forms;

namespace obvevel
{
	/// <summary>
	/// Asks for the name of a new lighting scene (NavigationControl's Add and Copy).
	/// </summary>
	public class NewSceneForm : Form
	{
		private readonly Agent m_agent;
		private TextBox m_nameBox;
		private Button m_okButton;

		public NewSceneForm(Agent agent)
		{
			m_agent = agent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(296, 88);

			Label label = new Label();
			label.Text = "Scene name:";
			label.Location = new Point(12, 16);
			label.Size = new Size(80, 20);
			m_nameBox = new TextBox();
			m_nameBox.Location = new Point(96, 12);
			m_nameBox.Size = new Size(188, 20);
			m_nameBox.TextChanged += new EventHandler(OnNameChanged);

			m_okButton = new Button();
			m_okButton.Text = "OK";
			m_okButton.DialogResult = DialogResult.OK;
			m_okButton.Location = new Point(128, 52);
			m_okButton.Enabled = false;
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(209, 52);

			Controls.AddRange(new Control[] { label, m_nameBox, m_okButton, cancelButton });
			AcceptButton = m_okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// The name typed, without leading and trailing blanks.
		/// </summary>
		public string SceneName
		{
			get { return m_nameBox.Text.Trim(); }
		}

		private void OnNameChanged(object sender, EventArgs e)
		{
			m_okButton.Enabled = SceneName.Length > 0;
		}
	}
}
