using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Common;

namespace talvavio
{
    /// <summary>
    /// Control for the Events tab, made by Agent.CreateControl. It adds no child controls, only a
    /// component container that Dispose releases.
    /// </summary>
    public class EventsControl : System.Windows.Forms.UserControl
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        public EventsControl(Agent agent)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on explicit disposal. When disposing is false,
            // only the base class cleans up.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
