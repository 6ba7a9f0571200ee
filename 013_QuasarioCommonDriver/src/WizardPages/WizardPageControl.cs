// WizardPageControl, one page of a VirtualDriverWizard.
using System.Windows.Forms;

namespace Quasario.Common.Driver.WizardPages
{
	/// <summary>
	/// A page of the driver wizard. The wizard shows pages in the order they were added unless a
	/// page's OnGetNextPage says otherwise; null there ends the wizard, and then every page
	/// saves its data.
	/// </summary>
	public class WizardPageControl : UserControl
	{
		/// <summary>
		/// The driver the wizard edits, when the page was given one.
		/// </summary>
		protected DriverBase m_driver;
		private string m_pageName = "";
		private string m_title = "";
		private string m_description = "";
		private VirtualDriverWizard m_wizardSheet;

		public WizardPageControl()
		{
			BackColor = System.Drawing.Color.White;
		}

		public WizardPageControl(DriverBase driver, string pageName)
			: this()
		{
			m_driver = driver;
			PageName = pageName;
		}

		/// <summary>
		/// Names the page among the wizard's pages; the title too, until one is set.
		/// </summary>
		public string PageName
		{
			get { return m_pageName; }
			set { m_pageName = value ?? ""; }
		}

		public string Title
		{
			get { return m_title.Length > 0 ? m_title : m_pageName; }
			set { m_title = value ?? ""; }
		}

		public string Description
		{
			get { return m_description; }
			set { m_description = value ?? ""; }
		}

		/// <summary>
		/// The wizard the page belongs to, set by VirtualDriverWizard.AddPage.
		/// </summary>
		public VirtualDriverWizard WizardSheet
		{
			get { return m_wizardSheet; }
			set { m_wizardSheet = value; }
		}

		/// <summary>
		/// Called each time before the page is shown.
		/// </summary>
		public virtual void OnBeforeShow()
		{
		}

		/// <summary>
		/// False keeps the wizard on this page.
		/// </summary>
		public virtual bool OnCanContinue()
		{
			return true;
		}

		/// <summary>
		/// The page after this one: by default the next page added to the wizard, null after the
		/// last.
		/// </summary>
		public virtual WizardPageControl OnGetNextPage()
		{
			if (m_wizardSheet == null)
				return null;
			int index = m_wizardSheet.GetPageIndex(this);
			return index < 0 ? null : m_wizardSheet.GetPage(index + 1);
		}

		/// <summary>
		/// Called for every page when the wizard finishes.
		/// </summary>
		public virtual void OnSaveData()
		{
		}
	}
}
