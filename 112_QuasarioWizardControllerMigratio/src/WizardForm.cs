// The Controller Migration Wizard's form and the steps it runs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.Wizard_ControllerMigration
{
	/// <summary>
	/// Replaces a controller of the project by another model: the old controller is picked from
	/// the project's controllers (MigrationMapper.MigrateableControllers), the new model from the
	/// targets MigrationMapper allows for the old one's rank. The migration keeps the project item
	/// (its name, room, programming and variables), points it at the new model's driver file,
	/// carries its connections over to the new driver's matching ones (BindingMapper), turns the
	/// ZigBee server and access point off when they do not go along, and lists the programming
	/// that uses the controller (ReportGenerator) for checking.
	/// </summary>
	public partial class WizardForm : Form
	{
		private readonly List<MyDevice> m_sources = new List<MyDevice>();
		private MyDevice m_source;
		private Rank m_rank;
		private string m_target;
		private ControllersToBeMigrated m_migration;

		public WizardForm()
		{
			InitializeComponent();
			m_wizard.SelectedPage = m_introPage;
		}

		/// <summary>
		/// The controller the wizard migrates; null before one is picked.
		/// </summary>
		internal ControllersToBeMigrated Migration
		{
			get { return m_migration; }
		}

		#region Old controller

		private void m_sourcePage_BeforeDisplay(object sender, EventArgs e)
		{
			m_sources.Clear();
			m_sourceList.Items.Clear();
			int primaryId = C4System.Instance.DirectorInformation != null ? C4System.Instance.DirectorInformation.DevId : 0;
			foreach (Device device in C4System.Instance.ItemManager.GetAllControllerDevices())
			{
				MyDevice myDevice = new MyDevice(device);
				Rank rank = device.ID == primaryId ? Rank.Primary : Rank.Secondary;
				string file = (device.ConfigDataFile ?? "").ToLowerInvariant();
				if (!MigrationMapper.MigrateableControllers.Contains(file))
				{
					myDevice.Disabled = true;
					myDevice.DisabledReason = "This model cannot be migrated.";
				}
				else if (!MigrationMapper.AllowedMigrationsAsDictionary(rank).ContainsKey(file))
				{
					myDevice.Disabled = true;
					myDevice.DisabledReason = string.Format("This model cannot be migrated as the {0} controller.", rank.ToString().ToLowerInvariant());
				}
				m_sources.Add(myDevice);

				ListViewItem item = new ListViewItem(device.Name);
				item.SubItems.Add(device.Room != null ? device.Room.Name : "");
				item.SubItems.Add(device.ConfigDataFile);
				item.SubItems.Add(myDevice.Disabled ? myDevice.DisabledReason : rank.ToString());
				item.Tag = myDevice;
				if (myDevice.Disabled)
				{
					item.ForeColor = SystemColors.GrayText;
				}
				m_sourceList.Items.Add(item);
				if (m_source != null && m_source.Device.ID == device.ID && !myDevice.Disabled)
				{
					item.Selected = true;
				}
			}
			UpdateSource();
		}

		private void m_sourceList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateSource();
		}

		private void UpdateSource()
		{
			MyDevice selected = m_sourceList.SelectedItems.Count > 0 ? m_sourceList.SelectedItems[0].Tag as MyDevice : null;
			m_source = selected != null && !selected.Disabled ? selected : null;
			if (m_source != null)
			{
				int primaryId = C4System.Instance.DirectorInformation != null ? C4System.Instance.DirectorInformation.DevId : 0;
				m_rank = m_source.Device.ID == primaryId ? Rank.Primary : Rank.Secondary;
			}
			m_sourceNoteLabel.Text = selected != null && selected.Disabled ? selected.DisabledReason : "";
			m_sourcePage.AllowMoveNext = m_source != null;
		}

		#endregion

		#region New controller

		private void m_targetPage_BeforeDisplay(object sender, EventArgs e)
		{
			m_targetPage.Description = string.Format("Select the controller model that replaces {0}.", m_source.Device.Name);
			m_targetList.Items.Clear();
			string sourceFile = m_source.Device.ConfigDataFile.ToLowerInvariant();
			foreach (string file in MigrationMapper.AllowedMigrationsAsDictionary(m_rank)[sourceFile])
			{
				ConfigInfo info = C4System.Instance.ConfigDataManager.GetConfigInfoByFilename(file);
				ListViewItem item = new ListViewItem(info != null ? info.Name : file);
				item.SubItems.Add(file);
				item.SubItems.Add(info != null ? "" : "The driver file is not installed.");
				item.Tag = info != null ? file : null;
				if (info == null)
				{
					item.ForeColor = SystemColors.GrayText;
				}
				m_targetList.Items.Add(item);
				if (file == m_target && info != null)
				{
					item.Selected = true;
				}
			}
			UpdateTarget();
		}

		private void m_targetList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateTarget();
		}

		private void UpdateTarget()
		{
			m_target = m_targetList.SelectedItems.Count > 0 ? m_targetList.SelectedItems[0].Tag as string : null;
			bool zigbee = m_target != null
				&& !MigrationMapper.ZigbeeDisabledSource.Contains(m_source.Device.ConfigDataFile.ToLowerInvariant())
				&& !MigrationMapper.ZigbeeDisabledTarget.Contains(m_target);
			m_zigbeeCheckBox.Enabled = zigbee;
			m_zigbeeCheckBox.Checked = zigbee;
			m_targetPage.AllowMoveNext = m_target != null;
		}

		#endregion

		#region Summary

		private void m_confirmPage_BeforeDisplay(object sender, EventArgs e)
		{
			Device device = m_source.Device;
			ConfigInfo info = C4System.Instance.ConfigDataManager.GetConfigInfoByFilename(m_target);
			m_migration = new ControllersToBeMigrated();
			m_migration.SourceDevice = device.Name;
			m_migration.SourceRoom = device.Room != null ? device.Room.Name : "";
			m_migration.TargetDevice = info != null ? info.Name : m_target;
			m_migration.TargetRoom = m_migration.SourceRoom;
			m_migration.MigrateProject = true;
			m_migration.MigrateZServer = m_zigbeeCheckBox.Checked;
			m_migration.MigrateZAP = m_zigbeeCheckBox.Checked;

			m_summaryBox.Text = string.Format(
				"Old controller: {0} in {1} ({2}, {3})\r\n" +
				"New controller: {4} ({5})\r\n" +
				"ZigBee server and access point: {6}\r\n\r\n" +
				"The project item keeps its name, room, programming and variables. Its connections are " +
				"carried over to the matching connections of the new controller. Click Next to migrate.",
				device.Name, m_migration.SourceRoom, device.ConfigDataFile, m_rank.ToString().ToLowerInvariant(),
				m_migration.TargetDevice, m_target,
				m_migration.MigrateZServer ? "kept on the new controller" : "turned off");
		}

		#endregion

		#region Migration

		private void m_resultPage_BeforeDisplay(object sender, EventArgs e)
		{
			m_resultPage.AllowMovePrevious = false;
			m_resultPage.AllowMoveNext = false;
			m_stepsList.Items.Clear();
			m_bindingsList.Items.Clear();
			m_reportBox.Text = "";
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				Migrate();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				m_resultPage.AllowMoveNext = true;
			}
		}

		/// <summary>
		/// Runs the migration's steps in order; a step that fails is listed with its error and ends
		/// the migration.
		/// </summary>
		private void Migrate()
		{
			Device device = m_source.Device;
			BindingManager bindings = C4System.Instance.BindingManager;
			List<IBinding> oldBindings = new List<IBinding>();
			if (!RunStep(string.Format("Read the connections of {0}", device.Name), delegate()
			{
				foreach (Quasario.Client.Binding binding in bindings.GetVisibleDeviceBindings(device, true))
				{
					oldBindings.Add(binding);
				}
				return string.Format("{0} connections, {1} connected", oldBindings.Count, oldBindings.FindAll(b => b.Bound).Count);
			}))
			{
				return;
			}

			if (!RunStep(string.Format("Change {0} to {1}", device.Name, m_migration.TargetDevice), delegate()
			{
				device.ChangeConfigDataFile(m_target);
				return device.ConfigDataFile;
			}))
			{
				return;
			}

			if (!RunStep("Carry over the connections", delegate()
			{
				List<IBinding> newBindings = new List<IBinding>();
				foreach (Quasario.Client.Binding binding in bindings.GetVisibleDeviceBindings(device, true))
				{
					newBindings.Add(binding);
				}
				List<MatchedBinding> matched = BindingMapper.MatchBindings(oldBindings, newBindings);
				List<int> carried = new List<int>();
				foreach (MatchedBinding match in matched)
				{
					if (carried.Contains(match.OldBinding.ID))
					{
						continue;
					}
					carried.Add(match.OldBinding.ID);
					List<BoundBinding> links = LinksOf(match.OldBinding);
					if (match.OldBinding.ID != match.NewBinding.ID)
					{
						string unbindClass = links.Count > 0 && links[0].BoundClasses.Count > 0 ? links[0].BoundClasses[0] : "";
						bindings.UnBind(match.OldBinding.DeviceID, match.OldBinding.ID, unbindClass);
						foreach (BoundBinding link in links)
						{
							string bindingClass = link.BoundClasses.Count > 0 ? link.BoundClasses[0] : (match.NewBinding.Classes.Count > 0 ? match.NewBinding.Classes[0] : "");
							if (match.NewBinding is IProviderBinding)
							{
								bindings.Bind(match.NewBinding.DeviceID, match.NewBinding.ID, link.DeviceID, link.ID, bindingClass);
							}
							else
							{
								bindings.Bind(link.DeviceID, link.ID, match.NewBinding.DeviceID, match.NewBinding.ID, bindingClass);
							}
						}
					}
					m_migration.BindingsToMigrate[match.OldBinding.ID.ToString()] = string.Format("{0} -> {1} ({2})",
						NameOf(match.OldBinding), NameOf(match.NewBinding), PeersOf(links));
				}
				foreach (IBinding binding in oldBindings)
				{
					if (binding.Bound && !carried.Contains(binding.ID))
					{
						m_migration.BindingsToMigrate[binding.ID.ToString()] = string.Format("{0}: no matching connection on the new controller ({1})",
							NameOf(binding), PeersOf(LinksOf(binding)));
					}
				}
				foreach (MyBindings row in m_migration.GetBindings())
				{
					ListViewItem item = new ListViewItem(row.Index);
					item.SubItems.Add(row.Binding);
					m_bindingsList.Items.Add(item);
				}
				return string.Format("{0} of {1} connected carried over", carried.Count, oldBindings.FindAll(b => b.Bound).Count);
			}))
			{
				return;
			}

			if (!m_migration.MigrateZServer && !m_migration.MigrateZAP)
			{
				if (!RunStep("Turn off the ZigBee server and access point", delegate()
				{
					C4System.Instance.Controller.DisableZserverAndZap(device);
					return "Done";
				}))
				{
					return;
				}
			}

			RunStep(string.Format("Find the programming that uses {0}", device.Name), delegate()
			{
				ReportGenerator report = new ReportGenerator();
				report.FilterItem = device;
				report.GetProgramming();
				foreach (ProgrammingActions action in report.ProgrammingDetails)
				{
					action.Device = device.Name;
				}
				m_reportBox.Text = report.FinalReport.Length > 0 ? report.FinalReport : string.Format("No programming uses {0}.", device.Name);
				return string.Format("{0} events", report.ProgrammingDetails.Count);
			});
		}

		private delegate string Step();

		private bool RunStep(string name, Step step)
		{
			ListViewItem item = new ListViewItem(name);
			m_stepsList.Items.Add(item);
			try
			{
				item.SubItems.Add(step());
				return true;
			}
			catch (Exception ex)
			{
				item.SubItems.Add("Failed: " + ex.Message);
				item.ForeColor = Color.Red;
				return false;
			}
		}

		private static List<BoundBinding> LinksOf(IBinding binding)
		{
			List<BoundBinding> links = new List<BoundBinding>();
			ProviderBinding provider = binding as ProviderBinding;
			ConsumerBinding consumer = binding as ConsumerBinding;
			if (provider != null)
			{
				links.AddRange(provider.Consumers);
			}
			else if (consumer != null && consumer.Provider != null)
			{
				links.Add(consumer.Provider);
			}
			return links;
		}

		private static string NameOf(IBinding binding)
		{
			return binding.Name.Length > 0 ? binding.Name : string.Join("/", binding.Classes.ToArray());
		}

		private static string PeersOf(List<BoundBinding> links)
		{
			List<string> peers = new List<string>();
			foreach (BoundBinding link in links)
			{
				SystemItem item = link.Device;
				peers.Add(string.Format("{0}: {1}", item != null ? item.Name : link.DeviceID.ToString(), link.Name));
			}
			return string.Join(", ", peers.ToArray());
		}

		#endregion
	}
}
