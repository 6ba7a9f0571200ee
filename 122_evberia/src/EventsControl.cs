/*
 * Lets the user pick a guest service and whether to react to it being requested or canceled. It
 * reports the choice as a numeric event id with a readable name. The combo holds only GuestService
 * entries and is rebuilt from the agent's cache whenever services are added or removed.
 */
using System;
using System.Windows.Forms;

using Quasario.Designer.Interfaces;

namespace evberia {
    public partial class EventsControl : UserControl, IEventControl {
        private readonly Agent m_agent;

        /// <summary>
        /// Offsets added to a service Id to form event ids. The requested id is the Id itself, and
        /// the canceled id is shifted by 10000.
        /// </summary>
        private const int RequestedOffset = 0;
        private const int CanceledOffset = 10000;
        private const int PressedOffset = 20000;

        public event EventItemChangedEventHandler EventItemChanged;

        /// <summary>
        /// These subscriptions are undone in Dispose, so the agent stops calling into the control
        /// once it is disposed.
        /// </summary>
        public EventsControl(Agent agent) {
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
            // Checking Canceled raises CheckedChanged, so the first report is the canceled event
            // of the selected service.
            m_canceledButton.Checked = true;
        }

        private void PopulateComboBox() {
            m_servicesCombo.DataSource = null;
            GuestServiceBase[] services = m_agent.GetAllServices();
            m_servicesCombo.DataSource = Array.FindAll(services, s => s is GuestService);

            if (m_servicesCombo.Items.Count > 0) {
                m_servicesCombo.SelectedIndex = 0;
            }
        }

        private void OnServiceAdded(GuestServiceBase service) {
            if (InvokeRequired) {
                BeginInvoke(new ServiceAddedEventHandler(OnServiceAdded), new object[] { service });
                return;
            }
            PopulateComboBox();
        }

        private void OnServiceRemoved(GuestServiceBase service) {
            // When the event is raised off the control's thread, BeginInvoke reposts the call to
            // the UI thread.
            if (InvokeRequired) {
                BeginInvoke(new ServiceAddedEventHandler(OnServiceAdded), new object[] { service });
                return;
            }
            PopulateComboBox();
        }

        /// <summary>
        /// Service 12 gives event id 12 when requested and 10012 when canceled. With no selection,
        /// it reports id 0 and an empty name. If neither radio button is checked, nothing is
        /// reported.
        /// </summary>
        private void CommandChanged() {
            if (EventItemChanged != null) {
                GuestService service = (GuestService)m_servicesCombo.SelectedItem;
                if (service != null) {
                    if (m_requestedButton.Checked) {
                        string name = string.Format("When {0} is requested.", service.Name);
                        EventItemChanged(service.Id, name);
                    }
                    else if (m_canceledButton.Checked) {
                        string name = string.Format("When {0} is canceled.", service.Name);
                        EventItemChanged(service.Id + CanceledOffset, name);
                    }
                }
                else {
                    EventItemChanged(0, "");
                }
            }
        }

        private void OnCheckChanged(object sender, EventArgs e) {
            CommandChanged();
        }

        private void ComboChanged(object sender, EventArgs e) {
            CommandChanged();
        }

    }
}
