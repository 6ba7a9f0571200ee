/*
 * Runs a multi-page wizard dialog. Pages are registered with AddPage, the first registered page
 * shows on load, and each Next asks the current page for its successor. A page with no successor
 * turns Next into Finish. Shown pages are pushed onto a history stack that Back unwinds. Finishing
 * lets every registered page save its data, sets DialogResult to OK and closes the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Quasario.Client.Settings;

namespace Quasario.Common.Driver.WizardPages
{
    public class VirtualDriverWizard : SizeManagedForm
    {
        private Button backButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.PictureBox headerPictureBox;
        private System.Windows.Forms.Label pageTitleLabel;
        private System.Windows.Forms.Label pageDescLabel;
        private System.Windows.Forms.Label buttonDiv; // top border of button panel
        private System.Windows.Forms.Label headerDiv; // bottom border of header panel

        private System.Windows.Forms.Panel pagePanel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds pages in registration order, and AddPage keeps their names unique.
        /// </summary>
        private ArrayList m_pages = new ArrayList();
        private WizardPageControl m_currentPage;

        #region Constructors

        public VirtualDriverWizard()
            : this("")
        {
        }

        /// <summary>
        /// Holds pages in the order shown, with the page on screen at the top. Back needs at least
        /// two entries.
        /// </summary>
        private Stack m_history = new Stack();
        /// <summary>
        /// Stays true until the first Next click, and the header picture stays hidden until then.
        /// </summary>
        private bool m_bShowWelcome = true;

        public VirtualDriverWizard(string name)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // set default button state
            backButton.Enabled = false;
            nextButton.Enabled = true;

            this.Text = string.Format("New Driver Wizard", name);
        }

        public Image HeaderImage
        {
            get { return this.headerPictureBox.Image; }
            set { this.headerPictureBox.Image = value; }
        }

        #endregion

        #region Wizard methods
        /// <summary>
        /// Rejects a name that is already registered with ArgumentException before touching the
        /// list, then links the page back to this wizard.
        /// </summary>
        public void AddPage(WizardPageControl page)
        {
            // check for duplicates
            foreach (WizardPageControl existing in m_pages)
            {
                if (existing.PageName == page.PageName)
                {
                    throw new ArgumentException(
                        string.Format("A WizardPage with '{0}' already exists.", page.PageName),
                        "page.PageName");
                }
            }

            page.WizardSheet = this;
            m_pages.Add(page);
        }

        public WizardPageControl GetPage(string name)
        {
            foreach (WizardPageControl page in m_pages)
            {
                if (page.PageName == name) return page;
            }
            return null;
        }

        /// <summary>
        /// An index past the end gives null instead of throwing.
        /// </summary>
        public WizardPageControl GetPage(int index)
        {
            if (index >= m_pages.Count) return null;
            return m_pages[index] as WizardPageControl;
        }

        public int GetPageIndex(WizardPageControl page)
        {
            return m_pages.IndexOf(page);
        }

        protected WizardPageControl CurrentPage
        {
            get { return m_currentPage; }
        }

        protected string CurrentPageName
        {
            get { return this.CurrentPage.PageName; }
        }

        /// <summary>
        /// Matches by PageName, not by reference. It returns 0 both when no page is current and
        /// when the current page's name is not registered.
        /// </summary>
        protected int CurrentPageIndex
        {
            get
            {
                int currIdx = 0;

                if (this.CurrentPage != null)
                {
                    int idx = 0;
                    foreach (WizardPageControl page in m_pages)
                    {
                        if (page.PageName == this.CurrentPage.PageName) currIdx = idx;
                        idx++;
                    }
                }

                return currIdx;
            }
        }

        #endregion
        #region Standard Form code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualDriverWizard));
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.buttonDiv = new System.Windows.Forms.Label();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.pagePanel = new System.Windows.Forms.Panel();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.headerDiv = new System.Windows.Forms.Label();
            this.pageDescLabel = new System.Windows.Forms.Label();
            this.pageTitleLabel = new System.Windows.Forms.Label();
            this.headerPictureBox = new System.Windows.Forms.PictureBox();
            this.buttonPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.backButton.Location = new System.Drawing.Point(448, 8);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 1;
            this.backButton.Text = "< Back";
            this.backButton.Click += new System.EventHandler(this.OnBackClicked);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nextButton.Location = new System.Drawing.Point(524, 8);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 2;
            this.nextButton.Text = "Next >";
            this.nextButton.Click += new System.EventHandler(this.OnNextClicked);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Location = new System.Drawing.Point(608, 8);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.buttonDiv);
            this.buttonPanel.Controls.Add(this.nextButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.backButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 526);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(692, 40);
            this.buttonPanel.TabIndex = 4;
            // 
            // buttonDiv
            // 
            this.buttonDiv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.buttonDiv.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonDiv.Location = new System.Drawing.Point(0, 0);
            this.buttonDiv.Name = "buttonDiv";
            this.buttonDiv.Size = new System.Drawing.Size(692, 2);
            this.buttonDiv.TabIndex = 4;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.pagePanel);
            this.contentPanel.Controls.Add(this.headerPanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(692, 526);
            this.contentPanel.TabIndex = 5;
            // 
            // pagePanel
            // 
            this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePanel.Location = new System.Drawing.Point(0, 64);
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Size = new System.Drawing.Size(692, 462);
            this.pagePanel.TabIndex = 1;
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.SystemColors.Window;
            this.headerPanel.Controls.Add(this.headerDiv);
            this.headerPanel.Controls.Add(this.pageDescLabel);
            this.headerPanel.Controls.Add(this.pageTitleLabel);
            this.headerPanel.Controls.Add(this.headerPictureBox);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(692, 64);
            this.headerPanel.TabIndex = 0;
            // 
            // headerDiv
            // 
            this.headerDiv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.headerDiv.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.headerDiv.Location = new System.Drawing.Point(0, 62);
            this.headerDiv.Name = "headerDiv";
            this.headerDiv.Size = new System.Drawing.Size(692, 2);
            this.headerDiv.TabIndex = 4;
            // 
            // pageDescLabel
            // 
            this.pageDescLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pageDescLabel.Location = new System.Drawing.Point(40, 24);
            this.pageDescLabel.Name = "pageDescLabel";
            this.pageDescLabel.Size = new System.Drawing.Size(580, 32);
            this.pageDescLabel.TabIndex = 3;
            this.pageDescLabel.Text = "Description";
            // 
            // pageTitleLabel
            // 
            this.pageTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pageTitleLabel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pageTitleLabel.Location = new System.Drawing.Point(16, 8);
            this.pageTitleLabel.Name = "pageTitleLabel";
            this.pageTitleLabel.Size = new System.Drawing.Size(612, 16);
            this.pageTitleLabel.TabIndex = 2;
            this.pageTitleLabel.Text = "Page Description";
            // 
            // headerPictureBox
            // 
            this.headerPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.headerPictureBox.Location = new System.Drawing.Point(636, 8);
            this.headerPictureBox.Name = "headerPictureBox";
            this.headerPictureBox.Size = new System.Drawing.Size(48, 48);
            this.headerPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.headerPictureBox.TabIndex = 1;
            this.headerPictureBox.TabStop = false;
            // 
            // VirtualDriverWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(692, 566);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.buttonPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1600, 1200);
            this.MinimumSize = new System.Drawing.Size(700, 600);
            this.Name = "VirtualDriverWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.WizardSheet_Load);
            this.buttonPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Page stuff

            /// <summary>
            /// Calls OnBeforeShow before the page is put into the panel, so a page can prepare its
            /// contents first. Every call pushes the page onto the history, so Back relies on it
            /// being called exactly once per page change.
            /// </summary>
            protected void ShowPage()
        {
            if (this.CurrentPage != null)
            {
                this.CurrentPage.OnBeforeShow();

                this.pagePanel.Controls.Clear();
                this.pagePanel.Controls.Add(this.CurrentPage);
                this.CurrentPage.Dock = DockStyle.Fill;

                pageTitleLabel.Text = this.CurrentPage.Title;
                pageDescLabel.Text = this.CurrentPage.Description;
				
                this.CurrentPage.Focus();
                m_history.Push(this.CurrentPage);
            }

            // Example: after showing A then B the history holds two pages, so Back is enabled.
            // With only the first page shown it stays disabled.
            this.backButton.Enabled = (m_history.Count > 1);

            this.Refresh();
        }

        protected virtual void OnFinishedClicked()
        {
            // Every registered page saves, including pages the chosen path never visited.
            foreach (WizardPageControl page in m_pages)
            {
                page.OnSaveData();
            }
        }
        #endregion

        #region Events
        private void WizardSheet_Load(object sender, System.EventArgs e)
        {
            if (this.CurrentPage == null)
            {
                // Throws if no page was added, since the list is indexed directly.
                m_currentPage = m_pages[0] as WizardPageControl;
                // A single-page wizard starts with Finish on the button.
                if (this.CurrentPage.OnGetNextPage() == null)
                {
                    ShowFinished(true);
                }

                headerPictureBox.Visible = false;
                ShowPage();
            }
        }

        private void OnNextClicked(object sender, System.EventArgs e)
        {
            if (m_bShowWelcome)
            {
                m_bShowWelcome = false;

                headerPictureBox.Visible = true;
            }

            // The page can refuse to move on, but the header picture is shown even when it
            // refuses.
            if (this.CurrentPage.OnCanContinue())
            {
                OnNext();
            }
        }

        private void OnNext()
        {
            WizardPageControl nextPage = null;
            if (this.CurrentPage != null)
            {
                nextPage = this.CurrentPage.OnGetNextPage();
            }
            if (nextPage == null)
            {
                // finished
                this.OnFinishedClicked();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                // next page
                m_currentPage = nextPage;
                // OnGetNextPage is asked here to label the button and asked again when Next is
                // clicked, so a page may be asked more than once.
                if (this.CurrentPage.OnGetNextPage() == null)
                {
                    ShowFinished(true);
                }
                ShowPage();
            }
        }

        private void OnBackClicked(object sender, System.EventArgs e)
        {
            // throw away current page
            if (m_history.Count > 1)
            {
                // Example: with history A, B, C, popping C then B leaves A, and ShowPage pushes B
                // back, giving A, B.
                m_history.Pop();

                // get new current page
                WizardPageControl prevPage = (WizardPageControl)m_history.Pop();
                m_currentPage = prevPage;
                // The earlier page led somewhere when it was left, so the button goes back to
                // Next.
                ShowFinished(false);
                ShowPage();
            }
        }

        protected void ShowFinished(bool show)
        {
            if (show)
            {
                this.nextButton.Text = "Finish";
            }
            else
            {
                this.nextButton.Text = "Next >";
            }
        }
        #endregion        
    }
}
