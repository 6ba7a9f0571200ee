/*
 * A designer panel for a scene condition: the user picks a scene and Is Activated or Is
 * Deactivated, and each change reports a DriverConditional through CodeItemChanged. The
 * CodeItemType given by the agent is passed on unchanged and decides whether the description
 * starts with While or If. The scene list is built once on Load; this control does not subscribe
 * to the agent's ItemsChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;

namespace fenbenex
{
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{

		public event CodeItemChangedEventHandler CodeItemChanged;

		private enum ConditionChoices
		{
			IS_ACTIVATED = 0,
			IS_DEACTIVATED,
		}
		private System.Windows.Forms.RadioButton IsActivated_radioButton;
		private System.Windows.Forms.RadioButton IsDeactivated_radioButton;
		private System.ComponentModel.Container components = null;

		private readonly Agent m_agent;
		private System.Windows.Forms.ListView m_list;
		private System.Windows.Forms.ColumnHeader columnHeader1;

		private readonly CodeItemType m_type;

		public ConditionalsControl( Agent agent, CodeItemType type )
		{
            InitializeComponent();
			m_agent = agent;
			m_type = type;
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.IsActivated_radioButton = new System.Windows.Forms.RadioButton();
            this.IsDeactivated_radioButton = new System.Windows.Forms.RadioButton();
            this.m_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // IsActivated_radioButton
            // 
            this.IsActivated_radioButton.Location = new System.Drawing.Point( 16, 24 );
            this.IsActivated_radioButton.Name = "IsActivated_radioButton";
            this.IsActivated_radioButton.Size = new System.Drawing.Size( 136, 24 );
            this.IsActivated_radioButton.TabIndex = 0;
            this.IsActivated_radioButton.Tag = "ISACTIVATED";
            this.IsActivated_radioButton.Text = "Is Activated";
            this.IsActivated_radioButton.Click += new System.EventHandler( this.ActionChoice_radioClicked );
            // 
            // IsDeactivated_radioButton
            // 
            this.IsDeactivated_radioButton.Location = new System.Drawing.Point( 16, 64 );
            this.IsDeactivated_radioButton.Name = "IsDeactivated_radioButton";
            this.IsDeactivated_radioButton.Size = new System.Drawing.Size( 136, 24 );
            this.IsDeactivated_radioButton.TabIndex = 1;
            this.IsDeactivated_radioButton.Tag = "ISDEACTIVATED";
            this.IsDeactivated_radioButton.Text = "Is Deactivated";
            this.IsDeactivated_radioButton.Click += new System.EventHandler( this.ActionChoice_radioClicked );
            // 
            // m_list
            // 
            this.m_list.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) );
			this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_list.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1} );
			this.m_list.FullRowSelect = true;
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point( 0, 96 );
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size( 320, 256 );
			this.m_list.TabIndex = 3;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Media Scenes";
            this.columnHeader1.Width = 256;
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add( this.m_list );
            this.Controls.Add( this.IsDeactivated_radioButton );
            this.Controls.Add( this.IsActivated_radioButton );
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size( 328, 376 );
            this.Load += new System.EventHandler( this.ConditionalsControl_Load );
            this.ResumeLayout( false );
        }

        /// <summary>
        /// Selecting the first scene in SetupConditions already raises SelectedIndexChanged and so
        /// UpdateDisplay, which means a non-empty list is reported twice on load.
        /// </summary>
        private void ConditionalsControl_Load(object sender, EventArgs e)
        {
            SetupConditions();
            UpdateDisplay();
        }

        /// <summary>
        /// Uses the enum member name, IS_ACTIVATED or IS_DEACTIVATED, as the condition name and the
        /// scene ID as owner. SCENE_ID is passed as a STRING parameter, unlike the INT that
        /// CommandsControl sends. For scene 'Dinner' the display string is 'Dinner is Activated.';
        /// nothing is reported while no scene is selected.
        /// </summary>
        private void UpdateDisplay()
		{
			if ( m_list.SelectedItems.Count > 0 )
			{
				ListViewItem selectedItem = m_list.SelectedItems[0];
				int id = Convert.ToInt32( selectedItem.Tag );
				string conditionString = m_CurrentActionChoice.ToString();
				string displayString = selectedItem.Text;
				switch ( m_CurrentActionChoice )
				{
					case ConditionChoices.IS_ACTIVATED:
						displayString += " is Activated.";
						break;
					case ConditionChoices.IS_DEACTIVATED:
						displayString += " is Deactivated.";
						break;
				}
				DriverConditional agentCondition = new DriverConditional( 0, conditionString, displayString );
				agentCondition.OwnerId = id;
				agentCondition.OwnerType = "agent";
				agentCondition.AddStaticParameter( "SCENE_ID", "STRING", selectedItem.Tag.ToString() );
				string descriptionString = string.Format( "{0} {1}", ( m_type == CodeItemType.DC_WHILE_CONDITIONAL ? "While" : "If" ),
															agentCondition.RawDescription );
				if ( null != CodeItemChanged )
				{
					CodeItemChanged( m_type, descriptionString, agentCondition.Data );
				}
			}
		}

        private void SetupConditions()
        {
            m_agent.BuildList( m_list );
            if ( m_list.Items.Count > 0 )
            {
                ControlsEnabled = true;
                // Sets both the radio button and the field, because setting Checked in code does
                // not raise Click, and Click is the only other place that changes
                // m_CurrentActionChoice.
                IsActivated_radioButton.Checked = true;
                m_CurrentActionChoice = ConditionChoices.IS_ACTIVATED;
                m_list.Items[ 0 ].Selected = true;
            }
            else
            {
                ControlsEnabled = false;
            }
        }

        /// <summary>
        /// Enable or disable our controls
        /// If we have no items in our list, there are no conditionals we can pick
        /// </summary>
        private bool ControlsEnabled
        {
            set
            {
                IsActivated_radioButton.Enabled = value;
                IsDeactivated_radioButton.Enabled = value;
                m_list.Enabled = value;
             }
        }

        /// <summary>
        /// Defaults to IS_ACTIVATED, the enum's zero value, until SetupConditions sets it
        /// explicitly.
        /// </summary>
        private ConditionChoices m_CurrentActionChoice;

        private void ActionChoice_radioClicked( Object sender, EventArgs e )
        {
            RadioButton rb = sender as RadioButton;
            // An unrecognised tag leaves the choice unchanged, but the condition is still reported
            // again.
            switch ( rb.Tag.ToString() )
            {
                case "ISACTIVATED":
                {
                    m_CurrentActionChoice = ConditionChoices.IS_ACTIVATED;
                    break;
                }
                case "ISDEACTIVATED":
                {
                    m_CurrentActionChoice = ConditionChoices.IS_DEACTIVATED;
                    break;
                }
            }
            UpdateDisplay();
        }

        private void m_list_SelectedIndexChanged( object sender, EventArgs e )
        {
            UpdateDisplay();
        }
    }
}
