/*
 * Runs the connection part of a driver wizard. A ConnectionsPage first gathers the driver's input
 * and output connections, then the list view is filled with them, and each connection gets an RF
 * or line-level page in list order. While stepping through, it adds command macros to the driver:
 * connect/disconnect macros per output, input-select macros, and per-output audio control macros
 * chosen from driver capabilities. After the last connection it stores provider and consumer
 * counts as capabilities. CurrentConnection and the list selection must stay in step, because the
 * next page is found from the selected item.
 */
using System;
using System.Drawing;
using System.Windows;
using Quasario.Designer.Controls;
using System.Collections;
using Quasario.Common;
using Quasario.Common.Driver;
using System.Windows.Forms;
using System.Xml;

namespace av_gen.Wizard
{
	public class ConnectionsSection : WizardSection
	{
		/// <summary>
		/// Driver that receives every macro and capability this section adds, and whose proxies and
		/// capabilities decide which macros are made.
		/// </summary>
		private Driver Driver;
		/// <summary>
		/// When true, OnGetFirstPage returns no page and the section button is disabled.
		/// </summary>
		private bool m_editingExisting;
		private AudioVideoConnection m_currentConnection;

		public ConnectionsSection(WizardForm wizard, Driver driver, bool editingExisting)
			: base(wizard, true, true)
		{
			Driver = driver;
			m_editingExisting = editingExisting;

			BackgroundImage = "av_gen.Images.background_io.png";
			ButtonNormalImage = "av_gen.Images.mainmenu_io.png";
			ButtonHotImage = "av_gen.Images.mainmenu_io_2.png";
			ButtonPressedImage = "av_gen.Images.mainmenu_io_3.png";
			ButtonCheckedImage = "av_gen.Images.mainmenu_io_4.png";
			ButtonDisabledImage = "av_gen.Images.mainmenu_io_5.png";

			ShowList = false;
			ListHeight = 128;

			// The checkmark is the only image added here, so it sits at index 0, which
			// UpdateChecks uses for connections that have classes.
			List.SmallImageList = new ImageList();
			List.SmallImageList.ImageSize = new Size(16, 16);
			// Ascending sort orders items by their text, not by the order they were added, and
			// that order drives the page sequence.
			List.Sorting = SortOrder.Ascending;
			List.SmallImageList.Images.Add(Image.FromStream(
				this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.icon_checkmark.png")));

			Button.Enabled = !m_editingExisting;
		}

		/// <summary>
		/// The setter selects and scrolls to the list item whose Tag is the same object. If no item
		/// matches, the field still changes but the selection stays where it was.
		/// </summary>
		AudioVideoConnection CurrentConnection
		{
			get { return m_currentConnection; }
			set
			{
				m_currentConnection = value;
				foreach (ListViewItem item in List.Items)
				{
					if (item.Tag == value)
					{
						item.Selected = true;
						List.EnsureVisible(item.Index);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Collects output connections in list order, so in text-sorted order.
		/// </summary>
		private ArrayList GetOutputs()
		{
			ArrayList outputs = new ArrayList();

			foreach (ListViewItem item in List.Items)
			{
				AudioVideoConnection conn = item.Tag as AudioVideoConnection;
				if (conn != null && conn.IsOutput())
				{
					outputs.Add(conn);
				}
			}

			return outputs;
		}

		/// <summary>
		/// Gives an item the checkmark (index 0) when its audio or video side has at least one
		/// class, otherwise index 1. Items whose Tag is not an AudioVideoConnection always get 1.
		/// </summary>
		public void UpdateChecks()
		{
			foreach (ListViewItem item in List.Items)
			{
				AudioVideoConnection conn = item.Tag as AudioVideoConnection;
				
				item.ImageIndex = 1;
				
				if (conn != null)
				{
					if (conn.IsAudio() && conn.AudioConnection.Classes.Count > 0)
					{
						item.ImageIndex = 0;
					}
					if (conn.IsVideo() && conn.VideoConnection.Classes.Count > 0)
					{
						item.ImageIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// The overview page hides the list. Per-connection pages show it and restore
		/// CurrentConnection from the page Tag set in OnGetNextPage.
		/// </summary>
		public override void OnBeforePageDisplayed(WizardPage page)
		{
			UpdateChecks();

			if (page is ConnectionsPage)
			{
				BackgroundImage = "av_gen.Images.background_io.png";
				ShowList = false;
			}
			else
			{
				BackgroundImage = "av_gen.Images.background_io_list.png";
				ShowList = true;

				AudioVideoConnection conn = page.Tag as AudioVideoConnection;
				if (conn != null)
				{
					CurrentConnection = conn;
				}
			}
		}

		protected override WizardPage OnGetFirstPage()
		{
			if (m_editingExisting)
			{
				return null;
			}
			else
			{
				return new ConnectionsPage(Driver);
			}
		}

		/// <summary>
		/// Picks the next page in three steps. From the ConnectionsPage it rebuilds the list and
		/// opens the top item. From a connection page it may add input-select macros or a switch-to
		/// page. If no page was chosen yet, it moves to the item after the selection, or tallies
		/// counts at the end.
		/// </summary>
		protected override WizardPage OnGetNextPage(WizardPage currentPage)
		{
			WizardPage wp = null;

			if (currentPage is ConnectionsPage)
			{
				// Clearing first keeps items from an earlier pass through the ConnectionsPage from
				// being duplicated.
				List.Items.Clear();

				foreach (AudioVideoConnection connection in ((ConnectionsPage)currentPage).InputConnections)
				{
					ListViewItem item = new ListViewItem(new String[] { connection.ToString() });
					item.Tag = connection;
					List.Items.Add(item);
				}

				// Connect/disconnect macros are only made when there are at least two outputs.
				int someOutputs = ((ConnectionsPage)currentPage).OutputConnections.Count;
				foreach (AudioVideoConnection connection in ((ConnectionsPage)currentPage).OutputConnections)
				{
					ListViewItem item = new ListViewItem(new String[] { connection.ToString() });
					item.Tag = connection;
					List.Items.Add(item);

					// add connect and disconnect output macros for receivers, switches and tuners
					// if there are multiple outputs
					if (someOutputs > 1)
					{
						if (Driver.Proxies.Contains("receiver") ||
							Driver.Proxies.Contains("avswitch") ||
							Driver.Proxies.Contains("aswitch") || Driver.Proxies.Contains("tuner"))
						{
							DriverConnection conn = null;
							if (connection.IsVideo())
							{
								conn = connection.VideoConnection;
							}
							else
							{
								conn = connection.AudioConnection;
							}

							if (!conn.Hidden)
							{
								// ID modulo 1000 is the macro number, e.g. ID 2003 gives
								// CONNECT_OUTPUT_3 and DISCONNECT_OUTPUT_3. Hidden connections get
								// none.
								int id = conn.ID % 1000;
								AddOutputMacro(id, "CONNECT_OUTPUT_{0}", conn.Name);
								AddOutputMacro(id, "DISCONNECT_OUTPUT_{0}", conn.Name);
							}
						}
					}
				}

				if (List.Items.Count > 0)
				{
					// TopItem is the first visible item, which after a rebuild is the first in
					// sort order.
					CurrentConnection = List.TopItem.Tag as AudioVideoConnection;
					if (CurrentConnection.IsRF())
					{
						wp = new RFConnectionPage(Driver, CurrentConnection);
					}
					else
					{
						wp = new LineLevelConnectionPage(Driver, CurrentConnection);
					}
				}
			}
			else if (currentPage is RFConnectionPage || currentPage is LineLevelConnectionPage)
			{
				// Add input select for TVs, Projectors, Receivers and VCRs
				if (CurrentConnection.IsAudio() || CurrentConnection.IsVideo())
				{
					// Input-select macros are only for inputs, never for output connections.
					if (!CurrentConnection.IsOutput())
					{
						if (Driver.Proxies.Contains("tv") ||
							Driver.Proxies.Contains("plasma") ||
							Driver.Proxies.Contains("projector") ||
							Driver.Proxies.Contains("receiver") ||
							Driver.Proxies.Contains("vcr") ||
							Driver.Proxies.Contains("tuner") ||
							Driver.Proxies.Contains("avswitch") ||
							Driver.Proxies.Contains("aswitch") ||
							Driver.Proxies.Contains("amplifier"))
						{
							// The capability is stored as a string. Boolean.Parse accepts only
							// "true" or "false" (any case) and throws otherwise.
							if (Driver.HasCapability("has_discrete_input_select") &&
								Boolean.Parse(Driver.GetCapability("has_discrete_input_select")))
							{
								ArrayList outputs = GetOutputs();

								// Only allow receivers, switches and amplifiers to have output-specific input macros
								if (!Driver.Proxies.Contains("receiver") &&
									!Driver.Proxies.Contains("avswitch") &&
									!Driver.Proxies.Contains("aswitch") &&
									!Driver.Proxies.Contains("amplifier"))
								{
									// With the list emptied, SwitchToConnectionPage gets no
									// outputs and the builtin loop below adds nothing.
									outputs.Clear();
								}

								if (Driver.DriverControlMethod == ControlMethod.Serial)
								{
									wp = new SwitchToConnectionPage(Driver, CurrentConnection, outputs);
								}
								else if (Driver.DriverControlMethod == ControlMethod.Builtin)
								{
									if (Driver.Proxies.Contains("tv") ||
										Driver.Proxies.Contains("projector") ||
										Driver.Proxies.Contains("plasma"))
									{
										// Displays get one per-input macro with no output part.
										ForceAddMacro(CurrentConnection, null);
									}
									else
									{
										foreach (AudioVideoConnection output in outputs)
										{
											ForceAddMacro(CurrentConnection, output);
										}
									}
								}
							}
						}
					}
				}
			}

			// Also reached when a connection page produced no follow-up page. Advancing depends on
			// the list selection that the CurrentConnection setter keeps.
			if (wp == null && List.SelectedItems.Count > 0)
			{
				int index = List.SelectedItems[0].Index;
				if (index + 1 < List.Items.Count)
				{
					CurrentConnection = List.Items[index + 1].Tag as AudioVideoConnection;
					if (CurrentConnection.IsRF())
					{
						wp = new RFConnectionPage(Driver, CurrentConnection);
					}
					else
					{
						wp = new LineLevelConnectionPage(Driver, CurrentConnection);
					}
				}
				else
				{
					// we have reached the end, so update our counts
					int audioOutputs = 0;
					int videoOutputs = 0;
					int audioInputs = 0;
					int videoInputs = 0;

					foreach (DriverConnection conn in Driver.Connections.Values)
					{
						if (conn.IsAV())
						{
							if (conn.Consumer)
							{
								if (conn.IsAudio() && conn.Classes.Count > 0)
								{
									audioInputs++;
								}
								else if (conn.IsVideo() && conn.Classes.Count > 0)
								{
									videoInputs++;
								}
							}
							else
							{
								if (conn.IsAudio() && conn.Classes.Count > 0)
								{
									audioOutputs++;

									if (Driver.Proxies.Contains("receiver") ||
										Driver.Proxies.Contains("avswitch") ||
										Driver.Proxies.Contains("aswitch") ||
										Driver.Proxies.Contains("amplifier"))
									{
										// Per-output audio control macros are only added for
										// receivers, switches and amplifiers.
										AddAudioOutputMacros(conn);
									}
								}
								else if (conn.IsVideo() && conn.Classes.Count > 0)
								{
									videoOutputs++;
								}
							}
						}
					}

					// Counts are stored as decimal strings, e.g. two audio inputs give
					// audio_consumer_count "2".
					Driver.AddCapability("audio_consumer_count", audioInputs.ToString());
					Driver.AddCapability("audio_provider_count", audioOutputs.ToString());
					Driver.AddCapability("video_consumer_count", videoInputs.ToString());
					Driver.AddCapability("video_provider_count", videoOutputs.ToString());
				}
			}

			if (wp != null)
			{
				// The Tag lets OnBeforePageDisplayed restore CurrentConnection when this page is
				// shown.
				wp.Tag = CurrentConnection;
			}

			// Only reached after the last page for a receiver. Answering No sends the user back to
			// the ConnectionsPage instead of leaving the section.
			if (wp == null && Driver.Proxies.Contains("receiver"))
			{
				ArrayList webcasters = Driver.GetOutputs(ConnectionType.Webcaster);
				ArrayList rf_audio = Driver.GetOutputs(ConnectionType.AudioRf);
				// if the user has no webcasters or rf defined then they should know what they are 
				// doing, otherwise offer a a warning
				if (webcasters.Count == 0 && rf_audio.Count == 0)
					if (MessageBox.Show("You are creating a Receiver without any outputs.  Are you sure you want to continue?", "Driver Wizard", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
						return new ConnectionsPage(Driver);
			}
			// Null when nothing is left to show for this section.
			return wp;
		}

		/// <summary>
		/// Builds an input-select macro name from connection IDs modulo 100. For example, output ID
		/// 203 and input ID 105 give SET_OUTPUT_INPUT_3_5. With no output, receivers, switches and
		/// amplifiers get SET_OUTPUT_INPUT_0_n and other drivers get SET_INPUT_n.
		/// </summary>
		private void ForceAddMacro(AudioVideoConnection input, AudioVideoConnection output)
		{
			int outId = 0;
			int inId = 0;
			String MacroName = "";
			String DisplayName = "";

			// SET_OUTPUT_INPUT_#_#
			if (input.IsAudio())
			{
				inId = input.AudioConnection.ID % 100;
			}
			else if (input.IsVideo())
			{
				inId = input.VideoConnection.ID % 100;
			}

			if (output != null)
			{
				if (output.IsAudio())
				{
					outId = output.AudioConnection.ID % 100;
				}
				else if (output.IsVideo())
				{
					outId = output.VideoConnection.ID % 100;
				}

				MacroName = String.Format("SET_OUTPUT_INPUT_{0}_{1}", outId, inId);
				DisplayName = MacroNames.GetDisplayName(MacroName, output.Name, input.Name);
			}
			else
			{
				if (output == null)
				{
					if (Driver.Proxies.Contains("receiver") || Driver.Proxies.Contains("avswitch") ||
						Driver.Proxies.Contains("aswitch") || Driver.Proxies.Contains("amplifier"))
					{
						MacroName = String.Format("SET_OUTPUT_INPUT_0_{0}", inId);
						DisplayName = MacroNames.GetDisplayName(MacroName, input.Name);
					}
					else
					{
						MacroName = String.Format("SET_INPUT_{0}", inId);
						DisplayName = MacroNames.GetDisplayName(MacroName, input.Name);
					}
				}
			}

			// Adds the macro only if no macro of that name exists, so revisiting a page adds no
			// duplicates.
			if (!Driver.CommandCodeMacros.Contains(MacroName))
			{
				CommandCodeMacro macro = new CommandCodeMacro(MacroName);
				macro.DisplayName = DisplayName;
				Driver.CommandCodeMacros.Add(macro);
			}
		}

		/// <summary>
		/// MacroName is a format pattern, and its {0} is replaced by the output id.
		/// </summary>
		private void AddOutputMacro(int id, String MacroName, String OutputName)
		{
			CommandCodeMacro macro = new CommandCodeMacro(String.Format(MacroName, id));
			macro.DisplayName = MacroNames.GetDisplayName(macro.Name, OutputName);
			Driver.AddCommandMacro(macro, false);
		}

		/// <summary>
		/// Two-slot overload for names that carry a second id, used for surround modes.
		/// </summary>
		private void AddOutputMacro(int id, String MacroName, String OutputName, int Param2id, String Param2)
		{
			CommandCodeMacro macro = new CommandCodeMacro(String.Format(MacroName, id, Param2id));
			macro.DisplayName = MacroNames.GetDisplayName(macro.Name, OutputName, Param2);
			Driver.AddCommandMacro(macro, false);
		}

		// add macros for this output based on this capabilties
		private void AddAudioOutputMacros(DriverConnection conn)
		{
			// Modulo 1000 here, unlike the modulo 100 in ForceAddMacro. ID 2003 gives 3.
			int outId = conn.ID % 1000;

			// Each capability flag is checked on its own, so one output can get many macros.
			if (Driver.HasCapability("has_up_down_volume_control") &&
				Boolean.Parse(Driver.GetCapability("has_up_down_volume_control")))
			{
				AddOutputMacro(outId, "OUTPUT_VOLUME_DOWN_{0}", conn.Name);
				AddOutputMacro(outId, "OUTPUT_VOLUME_UP_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_discrete_volume_control") &&
				Boolean.Parse(Driver.GetCapability("has_discrete_volume_control")))
			{
				AddOutputMacro(outId, "SET_OUTPUT_VOLUME_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_discrete_balance_control") &&
				Boolean.Parse(Driver.GetCapability("has_discrete_balance_control")))
			{
				AddOutputMacro(outId, "SET_OUTPUT_BALANCE_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_up_down_balance_control") &&
				Boolean.Parse(Driver.GetCapability("has_up_down_balance_control")))
			{
				AddOutputMacro(outId, "OUTPUT_BALANCE_UP_{0}", conn.Name);
				AddOutputMacro(outId, "OUTPUT_BALANCE_DOWN_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_discrete_treble_control") &&
				Boolean.Parse(Driver.GetCapability("has_discrete_treble_control")))
			{
				AddOutputMacro(outId, "SET_OUTPUT_TREBLE_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_up_down_treble_control") &&
				Boolean.Parse(Driver.GetCapability("has_up_down_treble_control")))
			{
				AddOutputMacro(outId, "OUTPUT_TREBLE_UP_{0}", conn.Name);
				AddOutputMacro(outId, "OUTPUT_TREBLE_DOWN_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_discrete_bass_control") &&
				Boolean.Parse(Driver.GetCapability("has_discrete_bass_control")))
			{
				AddOutputMacro(outId, "SET_OUTPUT_BASS_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_up_down_bass_control") &&
				Boolean.Parse(Driver.GetCapability("has_up_down_bass_control")))
			{
				AddOutputMacro(outId, "OUTPUT_BASS_UP_{0}", conn.Name);
				AddOutputMacro(outId, "OUTPUT_BASS_DOWN_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_discrete_loudness_control") &&
				Boolean.Parse(Driver.GetCapability("has_discrete_loudness_control")))
			{
				AddOutputMacro(outId, "OUTPUT_LOUDNESS_OFF_{0}", conn.Name);
				AddOutputMacro(outId, "OUTPUT_LOUDNESS_ON_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_toggle_loudness_control") &&
				Boolean.Parse(Driver.GetCapability("has_toggle_loudness_control")))
			{
				AddOutputMacro(outId, "OUTPUT_LOUDNESS_TOGGLE_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_discrete_mute_control") &&
				Boolean.Parse(Driver.GetCapability("has_discrete_mute_control")))
			{
				AddOutputMacro(outId, "OUTPUT_MUTE_OFF_{0}", conn.Name);
				AddOutputMacro(outId, "OUTPUT_MUTE_ON_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_toggle_mute_control") &&
				Boolean.Parse(Driver.GetCapability("has_toggle_mute_control")))
			{
				AddOutputMacro(outId, "OUTPUT_MUTE_TOGGLE_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_toad_surround_mode_select") &&
				Boolean.Parse(Driver.GetCapability("has_toad_surround_mode_select")))
			{
				AddOutputMacro(outId, "PULSE_SUR_UP_{0}", conn.Name);
			}
			if (Driver.HasCapability("has_discrete_surround_mode_select") &&
				Boolean.Parse(Driver.GetCapability("has_discrete_surround_mode_select")))
			{
				int surroundId = 0;
				String surroundName = "";

				String surroundXml = Driver.GetCapability("surround_modes");

				// The capability holds sibling surround_mode elements. Wrapping them in one root
				// lets LoadXml accept them as a single document.
				surroundXml = "<surround_modes>" + surroundXml + "</surround_modes>";

				XmlDocument doc = new XmlDocument();
				doc.LoadXml(surroundXml);

				// Each surround_mode element yields one SET_OUTPUT_SURROUND_out_id macro. A mode
				// missing a name or id child reuses the value from the previous mode, since both
				// variables live outside the loop. A non-numeric id makes Int32.Parse throw.
				foreach (XmlNode node in doc.DocumentElement.ChildNodes)
				{
					if (node.Name == "surround_mode")
					{
						foreach (XmlNode snode in node.ChildNodes)
						{
							if (snode.Name == "name")
							{
								surroundName = snode.InnerText;
							}
							else if (snode.Name == "id")
							{
								surroundId = Int32.Parse(snode.InnerText);
							}
						}
						AddOutputMacro(outId, "SET_OUTPUT_SURROUND_{0}_{1}", conn.Name, surroundId, surroundName);
					}
				}
			}
		}

		/// <summary>
		/// Opens the page for a clicked list item. Clicking the connection already current returns
		/// no page.
		/// </summary>
		protected override WizardPage OnGetPageForListItem(ListViewItem item)
		{
			WizardPage page = null;

			AudioVideoConnection conn = item.Tag as AudioVideoConnection;
			if (conn != CurrentConnection)
			{
				CurrentConnection = conn;
				if (CurrentConnection.IsRF())
				{
					page = new RFConnectionPage(Driver, CurrentConnection);
				}
				else
				{
					page = new LineLevelConnectionPage(Driver, CurrentConnection);
				}
			}

			if (page != null)
			{
				page.Tag = CurrentConnection;
			}

			return page;
		}
	}
}
