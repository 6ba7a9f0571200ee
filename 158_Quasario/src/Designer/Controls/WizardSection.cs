// The section of the wizard framework.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A group of wizard pages with its own button down the left side of the WizardForm, its own
	/// background, and optionally a list of items under the button and an extra control under
	/// the list. Subclasses hand out pages through OnGetFirstPage, OnGetNextPage and
	/// OnGetPageForListItem. Image properties are names of resources embedded in the subclass's
	/// own assembly.
	/// </summary>
	public class WizardSection
	{
		private readonly WizardForm m_wizard;
		private readonly SectionButton m_button;
		private readonly ListView m_list;
		private Control m_extraControl;
		private Image m_background;

		private string m_backgroundImage;
		private string m_buttonNormalImage;
		private string m_buttonHotImage;
		private string m_buttonPressedImage;
		private string m_buttonCheckedImage;
		private string m_buttonDisabledImage;

		private bool m_showList = true;
		private int m_listHeight = 100;
		private bool m_showExtraControl = true;
		private bool m_placeExtraControl;

		/// <summary>
		/// The button and the list are created only when asked for, and are added to the wizard
		/// form hidden until the section is laid out.
		/// </summary>
		public WizardSection(WizardForm wizard, bool hasButton, bool hasList)
		{
			m_wizard = wizard;

			if (hasButton)
			{
				m_button = new SectionButton();
				m_button.Size = new Size(160, 44);
				m_button.Click += new EventHandler(OnButtonClick);
				m_wizard.Controls.Add(m_button);
			}

			if (hasList)
			{
				m_list = new ListView();
				m_list.View = View.Details;
				m_list.HeaderStyle = ColumnHeaderStyle.None;
				m_list.FullRowSelect = true;
				m_list.MultiSelect = false;
				m_list.HideSelection = false;
				m_list.BorderStyle = BorderStyle.None;
				m_list.Columns.Add(string.Empty, 154);
				m_list.Visible = false;
				m_list.ItemActivate += new EventHandler(OnListItemActivate);
				m_list.Click += new EventHandler(OnListItemActivate);
				m_wizard.Controls.Add(m_list);
			}
		}

		public WizardForm Wizard
		{
			get { return m_wizard; }
		}

		public CheckBox Button
		{
			get { return m_button; }
		}

		public ListView List
		{
			get { return m_list; }
		}

		public bool ShowList
		{
			get { return m_showList; }
			set { m_showList = value; }
		}

		public int ListHeight
		{
			get { return m_listHeight; }
			set { m_listHeight = value; }
		}

		/// <summary>
		/// A control shown under the list, such as an option box that belongs to the section.
		/// </summary>
		public Control ExtraControl
		{
			get { return m_extraControl; }
			set
			{
				if (m_extraControl != null)
				{
					m_wizard.Controls.Remove(m_extraControl);
				}
				m_extraControl = value;
				if (m_extraControl != null)
				{
					m_extraControl.Visible = false;
					m_wizard.Controls.Add(m_extraControl);
				}
			}
		}

		public bool ShowExtraControl
		{
			get { return m_showExtraControl; }
			set { m_showExtraControl = value; }
		}

		/// <summary>
		/// Keeps the space of a hidden extra control in the layout.
		/// </summary>
		public bool PlaceExtraControl
		{
			get { return m_placeExtraControl; }
			set { m_placeExtraControl = value; }
		}

		/// <summary>
		/// The wizard background while this section is current, loaded from BackgroundImage.
		/// </summary>
		public Image Background
		{
			get { return m_background; }
		}

		public string BackgroundImage
		{
			get { return m_backgroundImage; }
			set
			{
				m_backgroundImage = value;
				m_background = LoadImage(value);
			}
		}

		public string ButtonNormalImage
		{
			get { return m_buttonNormalImage; }
			set { m_buttonNormalImage = value; if (m_button != null) m_button.NormalImage = LoadImage(value); }
		}

		public string ButtonHotImage
		{
			get { return m_buttonHotImage; }
			set { m_buttonHotImage = value; if (m_button != null) m_button.HotImage = LoadImage(value); }
		}

		public string ButtonPressedImage
		{
			get { return m_buttonPressedImage; }
			set { m_buttonPressedImage = value; if (m_button != null) m_button.PressedImage = LoadImage(value); }
		}

		public string ButtonCheckedImage
		{
			get { return m_buttonCheckedImage; }
			set { m_buttonCheckedImage = value; if (m_button != null) m_button.CheckedImage = LoadImage(value); }
		}

		public string ButtonDisabledImage
		{
			get { return m_buttonDisabledImage; }
			set { m_buttonDisabledImage = value; if (m_button != null) m_button.DisabledImage = LoadImage(value); }
		}

		/// <summary>
		/// The section's first page, tagged with this section; null when the section has none.
		/// </summary>
		public WizardPage GetFirstPage()
		{
			return Adopt(OnGetFirstPage());
		}

		/// <summary>
		/// The page after currentPage within this section; null at the section's end.
		/// </summary>
		public WizardPage GetNextPage(WizardPage currentPage)
		{
			return Adopt(OnGetNextPage(currentPage));
		}

		protected virtual WizardPage OnGetFirstPage()
		{
			return null;
		}

		protected virtual WizardPage OnGetNextPage(WizardPage currentPage)
		{
			return null;
		}

		protected virtual WizardPage OnGetPageForListItem(ListViewItem item)
		{
			return null;
		}

		/// <summary>
		/// Called each time one of this section's pages is about to be shown.
		/// </summary>
		public virtual void OnBeforePageDisplayed(WizardPage page)
		{
		}

		/// <summary>
		/// Called when the wizard leaves this section; closing is true when the wizard is closing.
		/// </summary>
		public virtual void OnValidatingSection(bool closing)
		{
		}

		private WizardPage Adopt(WizardPage page)
		{
			if (page != null)
			{
				page.WizardSection = this;
			}
			return page;
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			m_wizard.StartSection(this);
		}

		/// <summary>
		/// Activating a list item jumps to the page the section gives for it, if any.
		/// </summary>
		private void OnListItemActivate(object sender, EventArgs e)
		{
			if (m_list.SelectedItems.Count == 0)
				return;
			if (m_wizard.CurrentPage != null && !m_wizard.CurrentPage.OnValidateArguments(false))
				return;
			WizardPage page = Adopt(OnGetPageForListItem(m_list.SelectedItems[0]));
			if (page != null)
			{
				m_wizard.AddNextPage(page);
			}
		}

		private Image LoadImage(string resourceName)
		{
			if (string.IsNullOrEmpty(resourceName))
				return null;
			Stream stream = GetType().Assembly.GetManifestResourceStream(resourceName);
			return stream == null ? null : Image.FromStream(stream);
		}

		/// <summary>
		/// The section's button: a push-like check box drawn with the section's images; the
		/// checked image marks the current section.
		/// </summary>
		private sealed class SectionButton : CheckBox
		{
			private bool m_hot;
			private bool m_pressed;

			public SectionButton()
			{
				Appearance = Appearance.Button;
				AutoCheck = false;
				FlatStyle = FlatStyle.Flat;
				FlatAppearance.BorderSize = 0;
				FlatAppearance.CheckedBackColor = Color.Transparent;
				FlatAppearance.MouseOverBackColor = Color.Transparent;
				FlatAppearance.MouseDownBackColor = Color.Transparent;
				BackColor = Color.Transparent;
				SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			}

			public Image NormalImage { get; set; }
			public Image HotImage { get; set; }
			public Image PressedImage { get; set; }
			public Image CheckedImage { get; set; }
			public Image DisabledImage { get; set; }

			private Image CurrentImage
			{
				get
				{
					if (!Enabled)
						return DisabledImage ?? NormalImage;
					if (m_pressed)
						return PressedImage ?? NormalImage;
					if (Checked)
						return CheckedImage ?? NormalImage;
					if (m_hot)
						return HotImage ?? NormalImage;
					return NormalImage;
				}
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Image image = CurrentImage;
				if (image == null)
				{
					base.OnPaint(e);
					return;
				}
				if (Parent != null && Parent.BackgroundImage != null)
				{
					// Draw the parent's background behind the image so transparent areas match.
					e.Graphics.TranslateTransform(-Left, -Top);
					e.Graphics.DrawImage(Parent.BackgroundImage, 0, 0);
					e.Graphics.ResetTransform();
				}
				e.Graphics.DrawImage(image, 0, 0, image.Width, image.Height);
			}

			protected override void OnMouseEnter(EventArgs e) { m_hot = true; Invalidate(); base.OnMouseEnter(e); }
			protected override void OnMouseLeave(EventArgs e) { m_hot = false; m_pressed = false; Invalidate(); base.OnMouseLeave(e); }
			protected override void OnMouseDown(MouseEventArgs e) { m_pressed = e.Button == MouseButtons.Left; Invalidate(); base.OnMouseDown(e); }
			protected override void OnMouseUp(MouseEventArgs e) { m_pressed = false; Invalidate(); base.OnMouseUp(e); }
			protected override void OnCheckedChanged(EventArgs e) { Invalidate(); base.OnCheckedChanged(e); }
		}
	}
}
