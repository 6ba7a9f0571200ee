// The page of the wizard framework shown by WizardForm.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// One page of a WizardForm. The page carries a heading drawn across its top; the page's own
	/// controls sit below it. WizardForm calls OnBeforePageDisplayed, shows the page, then calls
	/// OnAfterPageDisplayed, which runs OnAfterAnimationComplete once the page has painted.
	/// </summary>
	public class WizardPage : UserControl
	{
		private const int HeadingHeight = 40;
		private string m_heading = string.Empty;
		private WizardSection m_section;

		public WizardPage()
		{
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
			this.Font = new Font("Arial", 9F, FontStyle.Regular);
			this.Name = "WizardPage";
			this.Size = new Size(530, 423);
		}

		/// <summary>
		/// The question or title shown at the top of the page.
		/// </summary>
		[Category("Appearance"), DefaultValue("")]
		public string Heading
		{
			get { return m_heading; }
			set
			{
				m_heading = value ?? string.Empty;
				Invalidate(new Rectangle(0, 0, Width, HeadingHeight));
			}
		}

		/// <summary>
		/// The section that produced this page; set by the section when it hands the page out.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WizardSection WizardSection
		{
			get { return m_section; }
			set { m_section = value; }
		}

		/// <summary>
		/// Called before the page is shown, each time it becomes the current page.
		/// </summary>
		public virtual void OnBeforePageDisplayed()
		{
		}

		/// <summary>
		/// Called right after the page is shown.
		/// </summary>
		public virtual void OnAfterPageDisplayed()
		{
			if (IsHandleCreated)
			{
				BeginInvoke(new MethodInvoker(OnAfterAnimationComplete));
			}
			else
			{
				OnAfterAnimationComplete();
			}
		}

		/// <summary>
		/// Called once the page has finished appearing.
		/// </summary>
		protected virtual void OnAfterAnimationComplete()
		{
		}

		/// <summary>
		/// Asked before the wizard leaves the page; exiting is true when the whole wizard is being
		/// closed. Returning false keeps the page.
		/// </summary>
		public virtual bool OnValidateArguments(bool exiting)
		{
			return true;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_heading.Length > 0)
			{
				using (var font = new Font("Arial", 12F, FontStyle.Bold))
				using (var format = new StringFormat())
				{
					format.LineAlignment = StringAlignment.Center;
					format.Trimming = StringTrimming.EllipsisWord;
					e.Graphics.DrawString(m_heading, font, Brushes.Black, new RectangleF(0, 0, Width, HeadingHeight), format);
				}
			}
		}
	}
}
