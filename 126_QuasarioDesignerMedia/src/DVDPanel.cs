// The details panel the media views show for the selected movie.
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Shows a movie's details, one captioned row each. The panel keeps its own height, so the
	/// client panel it sits in scrolls it when the description runs long.
	/// </summary>
	public class DVDPanel : System.Windows.Forms.UserControl
	{
		private const int CAPTION_WIDTH = 100;
		private const int ROW_HEIGHT = 20;

		private System.Windows.Forms.Label m_genre;
		private System.Windows.Forms.Label m_rating;
		private System.Windows.Forms.Label m_length;
		private System.Windows.Forms.Label m_directors;
		private System.Windows.Forms.Label m_cast;
		private System.Windows.Forms.Label m_releaseCompany;
		private System.Windows.Forms.Label m_releaseDate;
		private System.Windows.Forms.Label m_location;
		private System.Windows.Forms.Label m_description;

		private int m_rows = 0;

		public DVDPanel()
		{
			BackColor = SystemColors.Window;
			Size = new System.Drawing.Size(576, 224);

			m_genre = AddRow("Genre:");
			m_rating = AddRow("Rating:");
			m_length = AddRow("Length:");
			m_directors = AddRow("Directors:");
			m_cast = AddRow("Cast:");
			m_releaseCompany = AddRow("Studio:");
			m_releaseDate = AddRow("Released:");
			m_location = AddRow("Location:");
			m_description = AddRow("Description:");
		}

		private Label AddRow(string caption)
		{
			int top = 8 + m_rows * ROW_HEIGHT;
			++m_rows;

			Label captionLabel = new Label();
			captionLabel.Text = caption;
			captionLabel.Font = new Font(Font, FontStyle.Bold);
			captionLabel.Location = new Point(8, top);
			captionLabel.Size = new Size(CAPTION_WIDTH - 8, ROW_HEIGHT);
			captionLabel.UseMnemonic = false;

			Label value = new Label();
			value.Location = new Point(CAPTION_WIDTH, top);
			value.Size = new Size(Width - CAPTION_WIDTH - 8, ROW_HEIGHT);
			value.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			value.UseMnemonic = false;

			Controls.Add(captionLabel);
			Controls.Add(value);
			return value;
		}

		/// <summary>
		/// Fills the rows from the movie. The description row grows to hold all of its text, and
		/// the panel's height follows it.
		/// </summary>
		public void SetInfo(MovieInfo info)
		{
			m_genre.Text = info.Genre;
			m_rating.Text = info.Rating;
			m_length.Text = info.Length;
			m_directors.Text = info.Directors;
			m_cast.Text = info.Cast;
			m_releaseCompany.Text = info.ReleaseCompany;
			m_releaseDate.Text = info.ReleaseDate;
			m_location.Text = info.Location;
			m_description.Text = info.Description;

			Size needed = TextRenderer.MeasureText(info.Description, m_description.Font,
				new Size(m_description.Width, int.MaxValue), TextFormatFlags.WordBreak);
			m_description.Height = System.Math.Max(ROW_HEIGHT, needed.Height + 4);
			Height = m_description.Bottom + 8;
		}
	}
}
