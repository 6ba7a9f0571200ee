/*
 * Collects the settings for an update run: the update URL, a version picked from categories
 * fetched through the agent, and an optional completion email address. After the form loads,
 * RefreshVersions asks the agent for a category-to-versions map for the current URL, fills the
 * category combo and selects the default category. The version combo is then bound to that
 * category's list. Changing the category rebinds the version list, and editing the URL refetches
 * everything. The caller reads URL, Version, SendEmail and EmailAddress after the dialog closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace garvador
{
    /// <summary>
    /// Dialog for updating a system.
    /// </summary>
    public partial class UpdateForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates the dialog for the given agent.
        /// </summary>
        public UpdateForm( Agent agent )
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Starts collapsed, so the form opens at the shorter height with the advanced group
            // hidden.
            SetAdvanced( false );

            // The agent must be stored before Load, because RefreshVersions calls it.
            m_agent = agent;
            m_emailCheckBox.Checked = false;
            // The address box stays disabled until the checkbox is ticked; OnEmailBoxCheckChanged
            // keeps the two in step.
            m_addressTextBox.Enabled = false;
        }

        private void OnLoad( object sender, System.EventArgs e )
        {
            // BeginInvoke queues the blocking version fetch to run after Load returns, so the
            // dialog can appear before the agent call starts.
            this.BeginInvoke( new MethodInvoker( RefreshVersions ) );
        }

        // Select the specified category, then refresh the versions
        private void SelectCategory( string category )
        {
            if ( m_versionCategory.Items.Count > 0 )
            {
                // Falls back to the first category when the requested one is null or not in the
                // list.
                int selectedIndex = 0;
                for ( int i = 0; i < m_versionCategory.Items.Count; ++i )
                {
                    VersionCategory versionCategory = m_versionCategory.Items[i] as VersionCategory;
                    if ( versionCategory != null && versionCategory.Category == category )
                    {
                        selectedIndex = i;
                        break;
                    }
                }

                // Setting SelectedIndex raises SelectedIndexChanged, and the handler rebinds the
                // version combo to the chosen category.
                m_versionCategory.SelectedIndex = selectedIndex;
            }
        }

        // Refresh method for fetching versions
        private void RefreshVersions()
        {
            // Repaints before the agent call blocks the UI thread.
            this.Refresh();
            
            Cursor.Current = Cursors.WaitCursor;
            m_versions = m_agent.GetVersions( URL );

            // Create VersionCategory objects to add to the combo
            m_categories = new ArrayList();
            // Each key of the map returned by the agent becomes one category entry.
            foreach ( string category in m_versions.Keys )
            {
                m_categories.Add( new VersionCategory( category ) );
            }
            // Sorts with the entries' own comparison, so the combo order does not depend on the
            // dictionary's key order.
            m_categories.Sort();

            // Update UI
            m_versionCategory.DataSource = m_categories;
            if ( m_versionCategory.Items.Count > 0 )
            {
                SelectCategory( m_defaultCategory );
                // Binds the versions of whichever category SelectCategory left selected and
                // preselects the first one.
                m_versionCombo.DataSource = m_versions[(m_versionCategory.SelectedItem as VersionCategory).Category];
                if ( m_versionCombo.Items.Count > 0 )
                {
                    m_versionCombo.SelectedIndex = 0;
                }
            }
            else
            {
                // With no categories, the version list is cleared so Version returns an empty
                // string.
                m_versionCombo.DataSource = null;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Gets or sets the update URL.
        /// </summary>
        public string URL
        {
            get
            {
                // The box is read-only, so the value changes only through this setter or the Edit
                // dialog.
                return m_urlBox.Text;
            }
            set
            {
                m_urlBox.Text = value;
            }
        }

        /// <summary>
        /// Only takes effect on the next RefreshVersions, so set it before the form loads.
        /// </summary>
        public string DefaultVersionCategory
        {
            get
            {
                return m_defaultCategory;
            }
            set
            {
                m_defaultCategory = value;
            }
        }

        /// <summary>
        /// Gets the selected version.
        /// </summary>
        public string Version
        {
            get
            {
                // Stays empty when nothing is selected or the selected item is not a Version.
                string version = "";
                if ( m_versionCombo.SelectedItem != null )
                {
                    Version selectedVersion = m_versionCombo.SelectedItem as Version;
                    if ( selectedVersion != null )
                    {
                        version = selectedVersion.Number;
                    }
                }

                return version;
            }
        }

        /// <summary>
        /// Gets the email address.
        /// </summary>
        public string EmailAddress
        {
            get
            {
                // Returns an empty string while the box is unticked, even if an address was typed.
                return m_emailCheckBox.Checked ? m_addressTextBox.Text : "";
            }
        }

        /// <summary>
        /// Gets the status of the email notification.
        /// </summary>
        public bool SendEmail
        {
            get
            {
                return m_emailCheckBox.Checked;
            }
        }

        // Click handler for advanced button
        private void OnClickAdvanced( object sender, System.EventArgs e )
        {
            SetAdvanced( !m_advanced );
        }

        // Toggle between advanced/non-advanced view
        private void SetAdvanced( bool advanced )
        {
            m_advanced = advanced;

            if ( m_advanced )
            {
                m_advancedButton.Text = "Advanced <<";
                m_advancedGroup.Visible = true;
                // The advanced group and the buttons are anchored to the bottom, so changing
                // Height moves them. Collapsed, the form is 96 pixels shorter (320 versus 224).
                this.Height = 320;
            }
            else
            {
                m_advancedButton.Text = "Advanced >>";
                m_advancedGroup.Visible = false;
                this.Height = 224;
            }
        }

        // Click handler for edit button
        private void OnClickEditURL( object sender, System.EventArgs e )
        {
            EditUrlForm form = new EditUrlForm();
            form.URL = URL;
            // The field is only changed on OK, and only after the new text parses as a Uri.
            if ( form.ShowDialog() == DialogResult.OK )
            {
                try
                {
                    // Verify url
                    new System.Uri( form.URL ); 
                    // Invalid text makes the Uri constructor throw before this assignment, so the
                    // old URL is kept. Exceptions from the version refetch are shown in the same
                    // message box.
                    URL = form.URL;

                    RefreshVersions();
                }
                catch ( System.Exception exception )
                {
                    MessageBox.Show( this, exception.Message , "URL Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            form.Dispose();
        }

        // Click handler for email checkbox
        private void OnEmailBoxCheckChanged( object sender, System.EventArgs e )
        {
            m_addressTextBox.Enabled = m_emailCheckBox.Checked;
        }

        private void m_versionCategory_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Skips events fired before the first fetch, when there is no map to look up yet.
            if ( m_versions != null && m_categories != null )
            {
                if ( m_versionCategory.SelectedItem != null )
                {
                    VersionCategory versionCategory = m_versionCategory.SelectedItem as VersionCategory;
                    m_versionCombo.DataSource = m_versions[versionCategory.Category];
                }
                else
                {
                    m_versionCombo.DataSource = null;
                }
            }
        }
    }
}
