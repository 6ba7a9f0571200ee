/*
 * Lets the user build a Request or Cancel command for one guest service. The service is chosen
 * from a combo that holds only GuestService entries, and the combo is rebuilt from the agent's
 * cache whenever the agent reports a service added or removed. Every change of a radio button or
 * of the selection rebuilds the command and reports it through CodeItemChanged.
 */
using System;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace evberia {
    public partial class CommandsControl : UserControl, ICodeItemControl {
        private readonly Agent m_agent;

        /// <summary>
        /// These subscriptions are undone in Dispose, so the agent stops calling into the control
        /// once it is disposed.
        /// </summary>
        public CommandsControl(Agent agent) {
            InitializeComponent();
            m_agent = agent;
            m_agent.ServiceAgentAdded += OnServiceAdded;
            m_agent.ServiceAgentRemoved += OnServiceRemoved;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
            m_agent.ServiceAgentAdded -= OnServiceAdded;
            m_agent.ServiceAgentRemoved -= OnServiceRemoved;
        }

        private void OnLoad(object sender, EventArgs e) {
            PopulateComboBox();
            // Checking Request raises CheckedChanged, which reports the first command for the
            // selected service.
            m_requestButton.Checked = true;
        }

        private void PopulateComboBox() {
            m_serviceCombo.DataSource = null;
            GuestServiceBase[] services = m_agent.GetAllServices();
            // Shortcut services are filtered out, which is what lets CommandChanged cast the
            // selected item to GuestService.
            m_serviceCombo.DataSource = Array.FindAll(services, s => s is GuestService);

            // An empty list leaves no selection, and CommandChanged reports that as a cleared
            // command.
            if (m_serviceCombo.Items.Count > 0) {
                m_serviceCombo.SelectedIndex = 0;
            }
        }

        private void OnServiceAdded(GuestServiceBase service) {
            // When the event is raised off the control's thread, BeginInvoke reposts the call to
            // the UI thread without blocking the caller.
            if (InvokeRequired) {
                BeginInvoke(new ServiceAddedEventHandler(OnServiceAdded), new object[] { service });
                return;
            }
            PopulateComboBox();
        }

        private void OnServiceRemoved(GuestServiceBase service) {
            if (InvokeRequired) {
                BeginInvoke(new ServiceAddedEventHandler(OnServiceAdded), new object[] { service });
                return;
            }
            PopulateComboBox();
        }

        #region ICodeItemControl Members

        public event CodeItemChangedEventHandler CodeItemChanged;

        #endregion

        /// <summary>
        /// Does nothing when no listener is attached. For a service named Towels with Id 4 and
        /// Request checked, it reports "Request Towels" with a SEND_REQUEST_EVENT whose owner and
        /// id parameter are both 4. With no selection, it reports nulls.
        /// </summary>
        private void CommandChanged() {
            if (CodeItemChanged != null) {
                GuestService service = (GuestService)m_serviceCombo.SelectedItem;
                if (service != null) {
                    DriverCommand cmd = new DriverCommand(0, m_requestButton.Checked ? "SEND_REQUEST_EVENT" : "SEND_CANCEL_EVENT", "");
                    cmd.OwnerType = "agent";
                    cmd.OwnerId = service.Id;
                    cmd.AddStaticParameter("id", "INTEGER", service.Id.ToString());
                    cmd.AddStaticParameter("operarequest", "STRING", service.OperaRequest);
                    string display = string.Format("{0} {1}", (m_requestButton.Checked ? "Request" : "Cancel"), service.Name);
                    CodeItemChanged(CodeItemType.Command, display, cmd.Data);
                }
                else {
                    CodeItemChanged(CodeItemType.Command, null, null);
                }
            }
        }

        private void OnRadioButtonCheckChanged(object sender, EventArgs e) {
            CommandChanged();
        }
        private void OnComboSelectionChanged(object sender, EventArgs e) {
            CommandChanged();
        }

    }
}
