// The closing page WizardForm shows after its last section.
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Last page of a WizardForm: it shows the wizard's finish text, and Next then closes the
	/// wizard with OK, since the page belongs to no section.
	/// </summary>
	public class FinishPage : WizardPage
	{
		private Label m_finishLabel;

		public FinishPage() : this(null)
		{
		}

		public FinishPage(string finishText)
		{
			this.Heading = "Finished";
			m_finishLabel = new Label();
			m_finishLabel.Location = new Point(0, 50);
			m_finishLabel.Size = new Size(this.Width, this.Height - 50);
			m_finishLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			m_finishLabel.BackColor = Color.Transparent;
			m_finishLabel.Name = "m_finishLabel";
			m_finishLabel.Text = string.IsNullOrEmpty(finishText) ? "The wizard is complete. Click Next to close it." : finishText;
			this.Controls.Add(m_finishLabel);
			this.Name = "FinishPage";
		}
	}
}
