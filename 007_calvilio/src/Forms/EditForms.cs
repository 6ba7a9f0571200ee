// The intercom agent's dialogs (NewGroupForm, DeviceOrderForm, EditRouteForm, EditDomainForm,
// EditAclForm, EditServiceForm), opened from NavigationControl and ViewControl.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace calvilio
{
	/// <summary>
	/// Lays out the edit dialogs: one labelled field a row, then OK and Cancel.
	/// </summary>
	internal static class EditFormLayout
	{
		private const int LabelWidth = 90;
		private const int FieldWidth = 220;
		private const int RowHeight = 28;

		public static void AddRow(Form form, string label, Control field, int row)
		{
			Label text = new Label();
			text.Text = label;
			text.Location = new Point(12, 15 + row * RowHeight);
			text.Size = new Size(LabelWidth, 16);
			field.Location = new Point(12 + LabelWidth, 12 + row * RowHeight);
			field.Width = FieldWidth;
			field.TabIndex = row;
			form.Controls.Add(text);
			form.Controls.Add(field);
		}

		/// <summary>
		/// Adds OK and Cancel under the rows and sets the dialog's frame; the OK button is
		/// returned so callers can check the fields before closing.
		/// </summary>
		public static Button Finish(Form form, string title, int rows)
		{
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.FlatStyle = FlatStyle.System;
			ok.Size = new Size(75, 23);
			ok.Location = new Point(12 + LabelWidth + FieldWidth - 156, 20 + rows * RowHeight);
			ok.TabIndex = rows;

			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.FlatStyle = FlatStyle.System;
			cancel.Size = new Size(75, 23);
			cancel.Location = new Point(12 + LabelWidth + FieldWidth - 75, 20 + rows * RowHeight);
			cancel.TabIndex = rows + 1;

			form.Controls.Add(ok);
			form.Controls.Add(cancel);
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			form.Text = title;
			form.ClientSize = new Size(24 + LabelWidth + FieldWidth, 55 + rows * RowHeight);
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			return ok;
		}
	}

	/// <summary>
	/// Asks for the name of a new intercom group (also the name of a copy).
	/// </summary>
	public class NewGroupForm : Form
	{
		public Button buttonAdd;
		private TextBox textBoxGroupName;

		public NewGroupForm(Agent agent)
		{
			textBoxGroupName = new TextBox();
			textBoxGroupName.MaxLength = 30;
			EditFormLayout.AddRow(this, "Name", textBoxGroupName, 0);
			buttonAdd = EditFormLayout.Finish(this, "Group Name", 1);
			buttonAdd.Enabled = false;
			textBoxGroupName.TextChanged += delegate { buttonAdd.Enabled = GroupName.Length > 0; };
		}

		/// <summary>
		/// The name typed, trimmed.
		/// </summary>
		public string GroupName
		{
			get { return textBoxGroupName.Text.Trim(); }
		}
	}

	/// <summary>
	/// Puts the intercom devices in the order the touch screens list them.
	/// </summary>
	public class DeviceOrderForm : Form
	{
		private ListBox m_list;
		private Button m_up;
		private Button m_down;

		public DeviceOrderForm(ArrayList devices)
		{
			m_list = new ListBox();
			m_list.Location = new Point(12, 12);
			m_list.Size = new Size(260, 200);
			if (devices != null)
			{
				foreach (object device in devices)
				{
					m_list.Items.Add(device);
				}
			}
			m_list.SelectedIndexChanged += delegate { UpdateButtons(); };

			m_up = new Button();
			m_up.Text = "Up";
			m_up.FlatStyle = FlatStyle.System;
			m_up.Location = new Point(280, 12);
			m_up.Size = new Size(75, 23);
			m_up.Click += delegate { Move(-1); };

			m_down = new Button();
			m_down.Text = "Down";
			m_down.FlatStyle = FlatStyle.System;
			m_down.Location = new Point(280, 41);
			m_down.Size = new Size(75, 23);
			m_down.Click += delegate { Move(1); };

			Controls.Add(m_list);
			Controls.Add(m_up);
			Controls.Add(m_down);

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.FlatStyle = FlatStyle.System;
			ok.Location = new Point(199, 222);
			ok.Size = new Size(75, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.FlatStyle = FlatStyle.System;
			cancel.Location = new Point(280, 222);
			cancel.Size = new Size(75, 23);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;

			Text = "Device Order";
			ClientSize = new Size(367, 257);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			UpdateButtons();
		}

		/// <summary>
		/// The devices in the order shown.
		/// </summary>
		public ArrayList OrderedDevices
		{
			get { return new ArrayList(m_list.Items); }
		}

		private void Move(int offset)
		{
			int index = m_list.SelectedIndex;
			int target = index + offset;
			if (index < 0 || target < 0 || target >= m_list.Items.Count)
			{
				return;
			}
			object device = m_list.Items[index];
			m_list.Items.RemoveAt(index);
			m_list.Items.Insert(target, device);
			m_list.SelectedIndex = target;
		}

		private void UpdateButtons()
		{
			int index = m_list.SelectedIndex;
			m_up.Enabled = index > 0;
			m_down.Enabled = index >= 0 && index < m_list.Items.Count - 1;
		}
	}

	/// <summary>
	/// Adds (null route) or edits a route of the SIP proxy.
	/// </summary>
	public class EditRouteForm : Form
	{
		private readonly ReproRoute m_original;
		private TextBox m_uri;
		private TextBox m_method;
		private TextBox m_event;
		private TextBox m_destination;
		private NumericUpDown m_order;

		public EditRouteForm(ReproRoute route)
		{
			m_original = route;
			m_uri = new TextBox();
			m_method = new TextBox();
			m_event = new TextBox();
			m_destination = new TextBox();
			m_order = new NumericUpDown();
			m_order.Maximum = 1000;
			if (route != null)
			{
				m_uri.Text = route.URI;
				m_method.Text = route.Method;
				m_event.Text = route.Event;
				m_destination.Text = route.Destination;
				m_order.Value = Math.Max(0, Math.Min(1000, route.Order));
			}
			EditFormLayout.AddRow(this, "URI", m_uri, 0);
			EditFormLayout.AddRow(this, "Method", m_method, 1);
			EditFormLayout.AddRow(this, "Event", m_event, 2);
			EditFormLayout.AddRow(this, "Destination", m_destination, 3);
			EditFormLayout.AddRow(this, "Order", m_order, 4);
			Button ok = EditFormLayout.Finish(this, route == null ? "Add Route" : "Edit Route", 5);
			m_uri.TextChanged += delegate { ok.Enabled = m_uri.Text.Trim().Length > 0; };
			ok.Enabled = m_uri.Text.Trim().Length > 0;
		}

		public ReproRoute Route
		{
			get { return new ReproRoute(m_uri.Text.Trim(), m_method.Text.Trim(), m_event.Text.Trim(), m_destination.Text.Trim(), (int)m_order.Value); }
		}

		/// <summary>
		/// True for a new route, or when a field differs from the route edited.
		/// </summary>
		public bool RouteChanged
		{
			get
			{
				if (m_original == null)
				{
					return true;
				}
				ReproRoute route = Route;
				return route.URI != m_original.URI || route.Method != m_original.Method || route.Event != m_original.Event
					|| route.Destination != m_original.Destination || route.Order != m_original.Order;
			}
		}
	}

	/// <summary>
	/// Adds (null domain) or edits a domain of the SIP proxy and its TLS port.
	/// </summary>
	public class EditDomainForm : Form
	{
		private readonly ReproConfig m_original;
		private TextBox m_domain;
		private NumericUpDown m_port;

		public EditDomainForm(ReproConfig domain)
		{
			m_original = domain;
			m_domain = new TextBox();
			m_port = new NumericUpDown();
			m_port.Maximum = 65535;
			if (domain != null)
			{
				m_domain.Text = domain.Domain;
				m_port.Value = Math.Max(0, Math.Min(65535, domain.TLSPort));
			}
			EditFormLayout.AddRow(this, "Domain", m_domain, 0);
			EditFormLayout.AddRow(this, "TLS Port", m_port, 1);
			Button ok = EditFormLayout.Finish(this, domain == null ? "Add Domain" : "Edit Domain", 2);
			m_domain.TextChanged += delegate { ok.Enabled = m_domain.Text.Trim().Length > 0; };
			ok.Enabled = m_domain.Text.Trim().Length > 0;
		}

		public ReproConfig Domain
		{
			get { return new ReproConfig(m_domain.Text.Trim(), (int)m_port.Value); }
		}

		public bool DomainChanged
		{
			get
			{
				return m_original == null || m_original.Domain != m_domain.Text.Trim() || m_original.TLSPort != (int)m_port.Value;
			}
		}
	}

	/// <summary>
	/// Adds an access control entry of the SIP proxy: a host (address or peer name), its port and
	/// transport.
	/// </summary>
	public class EditAclForm : Form
	{
		private TextBox m_host;
		private NumericUpDown m_port;
		private ComboBox m_transport;

		public EditAclForm()
		{
			m_host = new TextBox();
			m_port = new NumericUpDown();
			m_port.Maximum = 65535;
			m_port.Value = 5060;
			m_transport = new ComboBox();
			m_transport.DropDownStyle = ComboBoxStyle.DropDownList;
			m_transport.Items.Add(ReproAcl.TransportType.UDP);
			m_transport.Items.Add(ReproAcl.TransportType.TCP);
			m_transport.Items.Add(ReproAcl.TransportType.TLS);
			m_transport.Format += delegate(object sender, ListControlConvertEventArgs e)
			{
				e.Value = ReproAcl.TransportTypeToString((ReproAcl.TransportType)e.ListItem);
			};
			m_transport.SelectedIndex = 0;
			EditFormLayout.AddRow(this, "Host", m_host, 0);
			EditFormLayout.AddRow(this, "Port", m_port, 1);
			EditFormLayout.AddRow(this, "Transport", m_transport, 2);
			Button ok = EditFormLayout.Finish(this, "Add ACL", 3);
			m_host.TextChanged += delegate { ok.Enabled = m_host.Text.Trim().Length > 0; };
			ok.Enabled = false;
		}

		/// <summary>
		/// The entry typed; null without a host.
		/// </summary>
		public ReproAcl ACL
		{
			get
			{
				string host = m_host.Text.Trim();
				if (host.Length == 0)
				{
					return null;
				}
				return new ReproAcl(host, (int)m_port.Value, (ReproAcl.TransportType)m_transport.SelectedItem);
			}
		}
	}

	/// <summary>
	/// Adds (null service) or edits a network service the intercom signs in to.
	/// </summary>
	public class EditServiceForm : Form
	{
		private readonly ServiceInfo m_original;
		private TextBox m_name;
		private TextBox m_host;
		private TextBox m_username;
		private TextBox m_password;

		public EditServiceForm(ServiceInfo service)
		{
			m_original = service;
			m_name = new TextBox();
			m_host = new TextBox();
			m_username = new TextBox();
			m_password = new TextBox();
			m_password.UseSystemPasswordChar = true;
			if (service != null)
			{
				m_name.Text = service.Name;
				m_host.Text = service.Host;
				m_username.Text = service.Username;
				m_password.Text = service.Password;
				// The name is the service's key.
				m_name.ReadOnly = true;
			}
			EditFormLayout.AddRow(this, "Name", m_name, 0);
			EditFormLayout.AddRow(this, "Host", m_host, 1);
			EditFormLayout.AddRow(this, "User Name", m_username, 2);
			EditFormLayout.AddRow(this, "Password", m_password, 3);
			Button ok = EditFormLayout.Finish(this, service == null ? "Add Service" : "Edit Service", 4);
			EventHandler check = delegate { ok.Enabled = m_name.Text.Trim().Length > 0 && m_host.Text.Trim().Length > 0; };
			m_name.TextChanged += check;
			m_host.TextChanged += check;
			check(null, EventArgs.Empty);
		}

		/// <summary>
		/// The service typed; null without a name.
		/// </summary>
		public ServiceInfo Service
		{
			get
			{
				string name = m_name.Text.Trim();
				return name.Length > 0 ? new ServiceInfo(name, m_host.Text.Trim(), m_username.Text, m_password.Text) : null;
			}
		}

		public bool ServiceChanged
		{
			get
			{
				return m_original == null || m_original.Name != m_name.Text.Trim() || m_original.Host != m_host.Text.Trim()
					|| m_original.Username != m_username.Text || m_original.Password != m_password.Text;
			}
		}
	}
}
