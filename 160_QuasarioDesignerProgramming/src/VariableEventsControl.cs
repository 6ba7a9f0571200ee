/*
 * Offers a single event choice for a variable, that it changes, and reports this choice as soon as
 * the control loads.
 */
namespace Quasario.Designer.Programming
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Quasario.Client;
    using Quasario.Designer.Interfaces;

    public class VariableEventsControl : System.Windows.Forms.UserControl, IEventControl
    {
        private System.Windows.Forms.RadioButton m_changesRadio;
        private System.ComponentModel.Container components = null;

        public event EventItemChangedEventHandler EventItemChanged;


        private Variable m_variable;

        /// <summary>
        /// The radio text is set after InitializeComponent, which replaces the designer's default
        /// label with one built from the variable's name.
        /// </summary>
        public VariableEventsControl( Variable variable )
        {
            InitializeComponent();
            m_variable = variable;
            m_changesRadio.Text = string.Format( "When {0} changes", variable.Name );
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_changesRadio = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // m_changesRadio
            // 
            this.m_changesRadio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.m_changesRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_changesRadio.Location = new System.Drawing.Point(16, 8);
            this.m_changesRadio.Name = "m_changesRadio";
            this.m_changesRadio.Size = new System.Drawing.Size(208, 48);
            this.m_changesRadio.TabIndex = 0;
            this.m_changesRadio.Text = "When Variable Changes";
            this.m_changesRadio.CheckedChanged += new System.EventHandler(OnVariableChangesChecked);
            // 
            // VariableEventsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_changesRadio);
            this.Name = "VariableEventsControl";
            this.Size = new System.Drawing.Size(224, 56);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Checks the only option and raises EventItemChanged once, with the variable's ID and a
        /// text in which NAME-&gt; comes before the variable's name; with no subscriber nothing is
        /// reported.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            m_changesRadio.Checked = true;
            if( EventItemChanged != null )
            {
                EventItemChanged( m_variable.VariableID,
                                 string.Format("When the variable NAME->{0} changes", m_variable.Name ) );
            }
        }

        private void OnVariableChangesChecked(object sender, System.EventArgs e)
        {
        
        }
    }
}
