// Replacement for Divelements.WizardFramework (not served on NuGet): only the members this program calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Divelements.WizardFramework
{
	/// <summary>Raised before the wizard leaves a page; setting Cancel keeps the page.</summary>
	public delegate void WizardPageEventHandler(object sender, CancelEventArgs e);

	/// <summary>
	/// A wizard filling its form: the selected page, a header with the page's Text and Description
	/// (interior pages only), and Back, Next/Finish and Cancel buttons. Pages are chained through
	/// NextPage/PreviousPage; a page without a NextPage is the last one and its button finishes.
	/// Finish closes OwnerForm with DialogResult.OK, Cancel with DialogResult.Cancel.
	/// </summary>
	public class Wizard : ContainerControl
	{
		private const int HeaderHeight = 58;
		private const int ButtonBarHeight = 46;

		private readonly Button m_backButton = new Button();
		private readonly Button m_nextButton = new Button();
		private readonly Button m_cancelButton = new Button();
		private WizardPage m_selectedPage;
		private Form m_ownerForm;

		/// <summary>
		/// Product activation of the original library. This replacement has no licence: the call
		/// does nothing, makes no key and unlocks nothing.
		/// </summary>
		public static void ActivateProduct(string activationCode)
		{
		}

		public Wizard()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

			m_backButton.Text = "< &Back";
			m_nextButton.Text = "&Next >";
			m_cancelButton.Text = "Cancel";
			foreach (Button button in new Button[] { m_backButton, m_nextButton, m_cancelButton })
			{
				button.Size = new Size(75, 23);
				button.UseVisualStyleBackColor = true;
				Controls.Add(button);
			}
			m_backButton.Click += delegate { MoveBack(); };
			m_nextButton.Click += delegate { MoveNext(); };
			m_cancelButton.Click += delegate { CloseOwner(DialogResult.Cancel); };
			UpdateButtons();
		}

		/// <summary>The form the wizard closes on Finish or Cancel (defaults to the containing form).</summary>
		[DefaultValue(null)]
		public Form OwnerForm
		{
			get { return m_ownerForm ?? FindForm(); }
			set { m_ownerForm = value; }
		}

		/// <summary>
		/// The shown page. Setting it raises the page's BeforeDisplay first; a handler may select
		/// another page, which then wins.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WizardPage SelectedPage
		{
			get { return m_selectedPage; }
			set
			{
				if (value == m_selectedPage)
					return;
				m_selectedPage = value;
				if (value != null)
					value.RaiseBeforeDisplay();
				if (m_selectedPage != value)
					return;

				foreach (Control control in Controls)
				{
					WizardPage page = control as WizardPage;
					if (page != null)
						page.Visible = page == value;
				}
				PerformLayout();
				UpdateButtons();
				Invalidate();
				if (value != null && IsHandleCreated && ContainsFocus && !value.ContainsFocus)
					m_nextButton.Focus();
			}
		}

		internal void UpdateButtons()
		{
			WizardPage page = m_selectedPage;
			m_backButton.Enabled = page != null && page.AllowMovePrevious && page.PreviousPage != null;
			m_nextButton.Enabled = page != null && page.AllowMoveNext;
			m_nextButton.Text = page != null && page.NextPage == null ? "&Finish" : "&Next >";
			m_cancelButton.Enabled = !(page is FinishPage);
		}

		private void MoveBack()
		{
			WizardPage page = m_selectedPage;
			if (page == null || page.PreviousPage == null || !page.AllowMovePrevious)
				return;
			CancelEventArgs args = new CancelEventArgs();
			page.RaiseBeforeMoveBack(args);
			if (!args.Cancel && m_selectedPage == page)
				SelectedPage = page.PreviousPage;
		}

		private void MoveNext()
		{
			WizardPage page = m_selectedPage;
			if (page == null || !page.AllowMoveNext)
				return;
			if (page.NextPage == null)
				CloseOwner(DialogResult.OK);
			else
				SelectedPage = page.NextPage;
		}

		private void CloseOwner(DialogResult result)
		{
			Form form = OwnerForm;
			if (form == null)
				return;
			form.DialogResult = result;
			if (!form.Modal)
				form.Close();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (m_selectedPage == null)
			{
				foreach (Control control in Controls)
				{
					if (control is WizardPage)
					{
						SelectedPage = (WizardPage)control;
						break;
					}
				}
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			WizardPage page = e.Control as WizardPage;
			if (page != null)
				page.Visible = page == m_selectedPage;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int barTop = Height - ButtonBarHeight;
			int buttonTop = barTop + (ButtonBarHeight - 23) / 2;
			m_cancelButton.Location = new Point(Width - 11 - 75, buttonTop);
			m_nextButton.Location = new Point(m_cancelButton.Left - 11 - 75, buttonTop);
			m_backButton.Location = new Point(m_nextButton.Left - 75, buttonTop);

			if (m_selectedPage != null)
			{
				if (m_selectedPage.IsExterior)
					m_selectedPage.Bounds = new Rectangle(0, 0, Width, Math.Max(0, barTop - 1));
				else
					m_selectedPage.Bounds = new Rectangle(22, HeaderHeight + 10, Math.Max(0, Width - 44), Math.Max(0, barTop - HeaderHeight - 20));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int barTop = Height - ButtonBarHeight;
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, barTop - 1, Width, barTop - 1);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, barTop, Width, barTop);

			WizardPage page = m_selectedPage;
			if (page == null || page.IsExterior)
				return;
			e.Graphics.FillRectangle(SystemBrushes.Window, 0, 0, Width, HeaderHeight);
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, Width, HeaderHeight);
			using (Font titleFont = new Font(Font, FontStyle.Bold))
				TextRenderer.DrawText(e.Graphics, page.Text, titleFont, new Rectangle(20, 10, Width - 40, 18), SystemColors.WindowText, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			TextRenderer.DrawText(e.Graphics, page.Description, Font, new Rectangle(36, 28, Width - 56, HeaderHeight - 30), SystemColors.WindowText, TextFormatFlags.Left | TextFormatFlags.WordBreak);
		}
	}

	/// <summary>
	/// One step of a Wizard. Text is its title and Description its subtitle in the header; the
	/// controls placed on it are its body.
	/// </summary>
	[ToolboxItem(false)]
	public class WizardPage : Panel
	{
		private bool m_allowMoveNext = true;
		private bool m_allowMovePrevious = true;
		private string m_description = "";
		private WizardPage m_nextPage;

		public event EventHandler BeforeDisplay;
		public event WizardPageEventHandler BeforeMoveBack;

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; RefreshWizard(); }
		}

		public string Description
		{
			get { return m_description; }
			set { m_description = value ?? ""; RefreshWizard(); }
		}

		[DefaultValue(null)]
		public WizardPage NextPage
		{
			get { return m_nextPage; }
			set { m_nextPage = value; RefreshWizard(); }
		}

		[DefaultValue(null)]
		public WizardPage PreviousPage { get; set; }

		[DefaultValue(true)]
		public bool AllowMoveNext
		{
			get { return m_allowMoveNext; }
			set { m_allowMoveNext = value; RefreshWizard(); }
		}

		[DefaultValue(true)]
		public bool AllowMovePrevious
		{
			get { return m_allowMovePrevious; }
			set { m_allowMovePrevious = value; RefreshWizard(); }
		}

		/// <summary>Exterior pages (introduction, finish) fill the wizard and draw their own title.</summary>
		internal virtual bool IsExterior
		{
			get { return false; }
		}

		internal void RaiseBeforeDisplay()
		{
			if (BeforeDisplay != null)
				BeforeDisplay(this, EventArgs.Empty);
		}

		internal void RaiseBeforeMoveBack(CancelEventArgs args)
		{
			if (BeforeMoveBack != null)
				BeforeMoveBack(this, args);
		}

		private void RefreshWizard()
		{
			Wizard wizard = Parent as Wizard;
			if (wizard != null && wizard.SelectedPage == this)
			{
				wizard.UpdateButtons();
				wizard.Invalidate();
			}
			if (IsExterior)
				Invalidate();
		}

		/// <summary>Draws an exterior page: its title in large type and the given text below.</summary>
		internal void PaintExterior(Graphics g, string body)
		{
			g.FillRectangle(SystemBrushes.Window, ClientRectangle);
			using (Font titleFont = new Font(Font.FontFamily, 12f, FontStyle.Bold))
				TextRenderer.DrawText(g, Text, titleFont, new Rectangle(20, 20, Width - 40, 48), SystemColors.WindowText, TextFormatFlags.Left | TextFormatFlags.WordBreak);
			TextRenderer.DrawText(g, body, Font, new Rectangle(20, 76, Width - 40, Height - 86), SystemColors.WindowText, TextFormatFlags.Left | TextFormatFlags.WordBreak);
		}
	}

	/// <summary>The welcome page: a title and IntroductionText over the whole wizard.</summary>
	public class IntroductionPage : WizardPage
	{
		private string m_introductionText = "";

		public IntroductionPage()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public string IntroductionText
		{
			get { return m_introductionText; }
			set { m_introductionText = value ?? ""; Invalidate(); }
		}

		internal override bool IsExterior
		{
			get { return true; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintExterior(e.Graphics, m_introductionText);
			base.OnPaint(e);
		}
	}

	/// <summary>The closing page: a title and FinishText over the whole wizard; its button finishes.</summary>
	public class FinishPage : WizardPage
	{
		private string m_finishText = "";

		public FinishPage()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public string FinishText
		{
			get { return m_finishText; }
			set { m_finishText = value ?? ""; Invalidate(); }
		}

		internal override bool IsExterior
		{
			get { return true; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintExterior(e.Graphics, m_finishText);
			base.OnPaint(e);
		}
	}
}
