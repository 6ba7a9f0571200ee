/*
 * Runs a multi-step wizard in a borderless 800x600 window. Pages are pushed onto a stack as the
 * user moves forward and popped as they move back, and the page on top is the one shown. Pages
 * belong to sections kept in an ordered list; when a section has no further page, navigation falls
 * through to the next section's first page and, after the last section, to a finish page. Changing
 * the current section lets the old section validate and then lays out every section's button, list
 * and extra control down the left side. OnLoad builds the window shape and the drag region that
 * OnMouseDown relies on, then starts the first section.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls
{
	public class WizardForm : SizeManagedForm
	{
		[DllImport("User32.dll")]
		public static extern bool ReleaseCapture();

		[DllImport("User32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		/// <summary>
		/// OnMouseDown sends this with HTCAPTION so that Windows treats a press inside the drag
		/// region as a press on a title bar and moves the borderless form.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xA1;
		protected const int HTCAPTION = 2;
		protected const int WM_SETREDRAW = 0xb;

		private NextButton m_nextButton;
		private BackButton m_backButton;

		private SystemCloseButton m_closeButton;
		private Region m_dragRegion;
		private AnimatedImage m_logoAnimation;

		private Image m_backgroundImage;
		/// <summary>
		/// Navigation history: each forward step pushes a page and each back step pops and disposes
		/// one. The top entry is CurrentPage, and an empty stack means no page has been shown yet.
		/// </summary>
		private Stack m_pageStack = new Stack();

		/// <summary>
		/// Sections in display order. GoNext and StartSection fall through to the next entry when a
		/// section yields no page, and the CurrentSection setter stacks their buttons in this
		/// order.
		/// </summary>
		private ArrayList m_sectionsList = new ArrayList();
		private WizardSection m_currentSection = null;
		/// <summary>
		/// Text handed to the FinishPage that is built once the last section runs out of pages. It
		/// stays null unless FinishText was set before that point.
		/// </summary>
		private string m_finishText;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WizardForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// User painting with double buffering lets OnPaint draw the title over the background
			// image without flicker.
			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			// load the image resources
			Stream imageStream = typeof(WizardForm).Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.background.png");
			m_backgroundImage = Image.FromStream(imageStream);
			Stream imageStream2 = typeof(WizardForm).Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.c4logo.gif");
			m_logoAnimation = new AnimatedImage(Image.FromStream(imageStream2), this, 21, 20);

			// Default background, shown until a section supplies its own and restored whenever
			// CurrentSection is set to null.
			this.BackgroundImage = m_backgroundImage;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
			this.m_nextButton = new Quasario.Designer.Controls.NextButton();
			this.m_backButton = new Quasario.Designer.Controls.BackButton();
			this.m_closeButton = new Quasario.Designer.Controls.SystemCloseButton();
			this.SuspendLayout();
			// 
			// m_nextButton
			// 
			this.m_nextButton.BackColor = System.Drawing.Color.Transparent;
			this.m_nextButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_nextButton.DisabledImage")));
			this.m_nextButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_nextButton.HotImage")));
			this.m_nextButton.Location = new System.Drawing.Point(674, 533);
			this.m_nextButton.Name = "m_nextButton";
			this.m_nextButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_nextButton.NormalImage")));
			this.m_nextButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_nextButton.PressedImage")));
			this.m_nextButton.Size = new System.Drawing.Size(88, 34);
			this.m_nextButton.TabIndex = 1;
			this.m_nextButton.Text = "&Next >";
			this.m_nextButton.UseVisualStyleBackColor = false;
			this.m_nextButton.Click += new System.EventHandler(this.OnClickNext);
			// 
			// m_backButton
			// 
			this.m_backButton.BackColor = System.Drawing.Color.Transparent;
			this.m_backButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_backButton.DisabledImage")));
			this.m_backButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_backButton.HotImage")));
			this.m_backButton.Location = new System.Drawing.Point(584, 533);
			this.m_backButton.Name = "m_backButton";
			this.m_backButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_backButton.NormalImage")));
			this.m_backButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_backButton.PressedImage")));
			this.m_backButton.Size = new System.Drawing.Size(88, 34);
			this.m_backButton.TabIndex = 0;
			this.m_backButton.Text = "< &Previous";
			this.m_backButton.UseVisualStyleBackColor = false;
			this.m_backButton.Click += new System.EventHandler(this.OnClickBack);
			// 
			// m_closeButton
			// 
			this.m_closeButton.BackColor = System.Drawing.Color.Transparent;
			this.m_closeButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_closeButton.DisabledImage")));
			this.m_closeButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_closeButton.HotImage")));
			this.m_closeButton.Location = new System.Drawing.Point(760, 16);
			this.m_closeButton.Name = "m_closeButton";
			this.m_closeButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_closeButton.NormalImage")));
			this.m_closeButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_closeButton.PressedImage")));
			this.m_closeButton.Size = new System.Drawing.Size(23, 23);
			this.m_closeButton.TabIndex = 2;
			this.m_closeButton.TabStop = false;
			this.m_closeButton.Text = "closeButton";
			this.m_closeButton.UseVisualStyleBackColor = false;
			this.m_closeButton.Click += new System.EventHandler(this.OnClickClose);
			// 
			// WizardForm
			// 
			this.AcceptButton = this.m_nextButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.ControlBox = false;
			this.Controls.Add(this.m_closeButton);
			this.Controls.Add(this.m_nextButton);
			this.Controls.Add(this.m_backButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "WizardForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WizardForm";
			this.Load += new System.EventHandler(this.OnLoad);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs once the form is loaded and shapes the window. Sections must be added before this
		/// point, because only Sections[0] is started here; with no sections, no page is ever
		/// shown.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			// Closed polygon tracing the 800x600 client area with stepped corners; assigning it to
			// Region cuts off every pixel outside it.
			Point [] outline = new Point[37];
			outline[0]  = new Point(15,0);
			outline[2]  = new Point(785,0);  outline[3]  = new Point(789,0);
			outline[4]  = new Point(792,2);  outline[5]  = new Point(794,3);
			outline[6]  = new Point(796,4);  outline[7]  = new Point(797,6);
			outline[8]  = new Point(799,9);  outline[9]  = new Point(799,11);
			outline[10] = new Point(800,15);
			outline[11] = new Point(800,585);outline[12] = new Point(800,588);
			outline[13] = new Point(799,590);outline[14] = new Point(798,593);
			outline[15] = new Point(796,595);outline[16] = new Point(794,597);
			outline[17] = new Point(791,599);outline[18] = new Point(789,600);
			outline[19] = new Point(785,600);outline[20] = new Point(15,600);
			outline[21] = new Point(11,599);outline[22] = new Point(8,598);
			outline[23] = new Point(6,597);outline[24] = new Point(4,595);
			outline[25] = new Point(3,594);outline[26] = new Point(1,592);
			outline[27] = new Point(1,589);outline[28] = new Point(0,585);
			outline[29] = new Point(0,15);outline[30] = new Point(0,11);
			outline[31] = new Point(1,9);outline[32] = new Point(3,6);
			outline[33] = new Point(4,4);outline[34] = new Point(6,3);
			outline[35] = new Point(9,1);outline[36] = new Point(11,0);
			System.Drawing.Drawing2D.GraphicsPath path = new GraphicsPath();
			path.AddLines(outline);
			path.CloseFigure();
			this.Region = new Region(path);

			Point [] dragArea = new Point[30];
			dragArea[0] = new Point(747,62);
			dragArea[1] = new Point(735,57);
			dragArea[2] = new Point(726,52);
			dragArea[3] = new Point(713,37);
			dragArea[4] = new Point(705,30);
			dragArea[5] = new Point(696,25);
			dragArea[6] = new Point(683,21);
			dragArea[7] = new Point(665,19);
			dragArea[8] = new Point(212,19);
			dragArea[9] = new Point(204,19);
			dragArea[10] = new Point(33,19);
			dragArea[11] = new Point(28,20);
			dragArea[12] = new Point(24,23);
			dragArea[13] = new Point(21,27);
			dragArea[14] = new Point(20,32);
			dragArea[15] = new Point(20,568);
			dragArea[16] = new Point(21,572);
			dragArea[17] = new Point(24,576);
			dragArea[18] = new Point(28,579);
			dragArea[19] = new Point(33,580);
			dragArea[20] = new Point(768,580);
			dragArea[21] = new Point(772,579);
			dragArea[22] = new Point(776,576);
			dragArea[23] = new Point(779,572);
			dragArea[24] = new Point(780,568);
			dragArea[25] = new Point(780,74);
			dragArea[26] = new Point(779,69);
			dragArea[27] = new Point(776,65);
			dragArea[28] = new Point(772,62);
			dragArea[29] = new Point(768,62);
			System.Drawing.Drawing2D.GraphicsPath dragPath = new GraphicsPath();
			dragPath.AddLines(dragArea);
			dragPath.CloseFigure();
			// The drag region is the whole window shape minus the inner polygon, so only the band
			// between the two outlines starts a window move.
			m_dragRegion = new Region(path);
			m_dragRegion.Exclude(dragPath);
			if( this.Sections.Count > 0)
			{
				this.StartSection(this.Sections[0] as WizardSection);
			}
		}

		/// <summary>
		/// Write-only. Its value is read only when GoNext or StartSection builds a FinishPage.
		/// </summary>
		public string FinishText
		{
			set 
			{
				m_finishText = value;
			}
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			// only activate move operation if left button was clicked
			if(e.Button == MouseButtons.Left)
			{
				Point p = new Point();
				p.X = e.X;
				p.Y = e.Y;
				if (m_dragRegion.IsVisible(p))
				{
					// Releasing the capture and sending a caption press hands the drag to Windows,
					// which moves the form while the button stays down.
					ReleaseCapture();
					SendMessage(this.Handle,WM_NCLBUTTONDOWN,HTCAPTION,0);
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Font f = new System.Drawing.Font("Arial", 14.0f);
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Alignment = StringAlignment.Near;
			format.FormatFlags = StringFormatFlags.NoWrap;
			format.Trimming = StringTrimming.EllipsisCharacter;
			// Draws the form's Text in white as a single line in the title strip, ending it with
			// an ellipsis when it is wider than 390 pixels.
			e.Graphics.DrawString(this.Text, f, Brushes.White, new Rectangle(280, 24, 390, 32), format); 
			f.Dispose();
		}

		private void OnClickClose(object sender, EventArgs e)
		{
			this.OnClickClose();
		}

		/// <summary>
		/// Closing is refused when the current page fails validation with the exiting flag set.
		/// Otherwise, clearing CurrentSection makes the section validate as exiting, and the dialog
		/// then ends with Cancel.
		/// </summary>
		protected virtual void OnClickClose()
		{
			if (CurrentPage != null && !CurrentPage.OnValidateArguments(true))
			{
				return;
			}
			CurrentSection = null;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void OnClickBack(object sender, EventArgs e)
		{
			// UpdatePage enables Back only while more than one page is stacked, so popping here
			// still leaves a page to show. The popped page is disposed and is not reused.
			if (!this.CurrentPage.OnValidateArguments(false))
			{
				return;
			}
			(m_pageStack.Pop() as WizardPage).Dispose();
			UpdatePage();
		}
		/// <summary>
		/// The current page must not be null and must pass validation. Example: with sections A, B,
		/// C and A's last page showing, A returns null, so B's first page is tried, then C's. If C
		/// also returns null, a FinishPage is pushed. With no current section, the wizard ends with
		/// OK.
		/// </summary>
		public void GoNext()
		{
			if( !this.CurrentPage.OnValidateArguments(false))
			{
				return;
			}
			if( CurrentSection != null)
			{
				WizardPage page = CurrentSection.GetNextPage(CurrentPage);
				int index = m_sectionsList.IndexOf(CurrentSection);
				while( page == null )
				{
					if( index + 1 < m_sectionsList.Count)
					{
						page = (m_sectionsList[index+1] as WizardSection).GetFirstPage();
						index += 1;
					}
					else
					{
						page = new FinishPage(m_finishText);
						break;
					}
				}
				if( page != null)
				{
					this.AddNextPage(page);
				}
				else
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			else
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void OnClickNext(object sender, EventArgs e)
		{
			this.GoNext();
		}

		/// <summary>
		/// Order here sets both the layout order and the order in which navigation falls through
		/// sections.
		/// </summary>
		protected ArrayList Sections
		{
			get
			{
				return m_sectionsList;
			}
		}

		protected WizardSection CurrentSection
		{
			get
			{
				return m_currentSection;
			}
			set
			{
				// notify the old section that it's being switched
				if( m_currentSection != value)
				{
					if( m_currentSection != null)
					{
						bool bExitingWizard = (value == null);
						m_currentSection.OnValidatingSection(bExitingWizard);
					}
				}

				m_currentSection = value;
				// Running top edge for the next button. It starts at 126; each section adds 50,
				// and the current section also adds its list height plus 7 and its extra control
				// height plus 7. Example: a current first section with a 100-pixel list puts the
				// next button at 126 + 107 + 50 = 283.
				int nWizframeY = 126;
				if( m_currentSection == null)
				{
					this.BackgroundImage = m_backgroundImage;
				}

				foreach(WizardSection section in m_sectionsList)
				{
					if( section == m_currentSection)
					{
						// The section's display hook runs only when the page on top belongs to it.
						if( this.CurrentPage.WizardSection == m_currentSection )
						{
							section.OnBeforePageDisplayed(this.CurrentPage);
						}
						this.BackgroundImage = section.Background;
						if( section.Button != null)
						{
							section.Button.Checked = true;
							section.Button.Location = new Point(33, nWizframeY);
						}
						if(section.List != null && section.ShowList)
						{
							if( section.Button != null)
							{
								// The list sits directly under the checked button, so it is shown
								// only when the section has a button.
								section.List.Location = new Point(34, section.Button.Bottom);
								section.List.Width = 158;
								section.List.Height = section.ListHeight;
								section.List.Show();
								nWizframeY += section.ListHeight + 7;
							}
						}
						else if( section.List != null && !section.ShowList )
						{
							section.List.Hide();
						}
						if( section.ExtraControl != null && section.ShowExtraControl )
						{
							if( section.List != null)
							{
								// The extra control goes 12 pixels below the list and is shown
								// only when a list exists.
								section.ExtraControl.Location = new Point(34, section.List.Bottom + 12);
								nWizframeY += section.ExtraControl.Height + 7;
								section.ExtraControl.Show();
							}
						}
						else if( section.ExtraControl != null && !section.ShowExtraControl )
						{
							// With PlaceExtraControl set, the control is still positioned and its
							// height reserved, but its visibility is left as it was.
							if( section.PlaceExtraControl )
							{
								section.ExtraControl.Location = new Point(34, section.List.Bottom + 12);
								nWizframeY += section.ExtraControl.Height + 7;
							}
							else
							{
								section.ExtraControl.Hide();
							}
						}
					}
					else
					{
						// Every other section collapses to its button alone, with its list and
						// extra control hidden.
						if( section.Button != null)
						{
							section.Button.Checked = false;
							section.Button.Location = new Point(33, nWizframeY);
						}
						if(section.List != null )
						{
							section.List.Hide();
						}
						if( section.ExtraControl != null)
						{
							section.ExtraControl.Hide();
						}
					}
					if( section.Button != null)
					{
						section.Button.TabStop = false;
					}
					nWizframeY += 50;
				}
			}
		}

		/// <summary>
		/// Does nothing if the section is already current. Otherwise, after the current page
		/// validates, it pushes the first page found from this section onward, or a finish page, on
		/// top of the history rather than replacing it.
		/// </summary>
		internal void StartSection(WizardSection section)
		{
			if( this.CurrentSection != section )
			{
				bool bCanExit = true;
				if( this.CurrentPage != null && !this.CurrentPage.OnValidateArguments(false))
				{
					bCanExit = false;
				}

				if( bCanExit )
				{
					WizardPage page = section.GetFirstPage();
					int index = m_sectionsList.IndexOf(section);
					while( page == null)
					{
						if( index + 1 < m_sectionsList.Count)
						{
							page = (m_sectionsList[index+1] as WizardSection).GetFirstPage();
							index += 1;
						}
						else
						{
							page = new FinishPage(m_finishText);
							break;
						}
					}
					if( page != null)
					{
						this.AddNextPage(page);
					}
				}
				else
				{
					// The page refused to leave, so re-applying its own section puts the layout
					// and the checked button back where the user still is.
					this.CurrentSection = CurrentPage.WizardSection;
				}
			}
		}

		/// <summary>
		/// Top of the page stack, or null before the first page is pushed.
		/// </summary>
		internal WizardPage CurrentPage
		{
			get
			{
				if( m_pageStack.Count > 0)
				{
					return m_pageStack.Peek() as WizardPage;
				}
				return null;
			}
		}

		public void AddNextPage(WizardPage page)
		{
			// Every page fills the same content rectangle to the right of the section column. It
			// starts hidden, and UpdatePage shows it.
			page.Location = new Point(230, 101);
			page.Size = new Size(530, 423);
			page.Visible = false;
			// A page already among the form's controls is not added again, but it is still pushed,
			// so it can appear more than once in the history.
			if( ! this.Controls.Contains(page) )
			{
				this.Controls.Add(page);
			}
			m_pageStack.Push(page);
			UpdatePage();
		}

		/// <summary>
		/// Needs a non-empty stack. It hides every stacked page, switches to the top page's
		/// section, and repaints so the old page is gone. It then raises the page's before and
		/// after hooks around making the page visible.
		/// </summary>
		private void UpdatePage()
		{
			Cursor.Current = Cursors.WaitCursor;
			// Hide all our pages
			foreach(WizardPage page in m_pageStack)
			{
				page.Visible = false;
			}
			CurrentSection = CurrentPage.WizardSection;

			// called refresh to make sure the last page is hidden before
			//  this page displayed.
			this.Refresh();
			CurrentPage.OnBeforePageDisplayed();
			CurrentPage.Visible = true;
			CurrentPage.OnAfterPageDisplayed();
			// Back is available only when a page lies below the current one.
			m_backButton.Enabled = (m_pageStack.Count != 1);
			Cursor.Current = Cursors.Default;
		}
	}
}
