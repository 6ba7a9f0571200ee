/*
 * Runs the update window for a project: it lists each device reported by the Agent passed to the
 * constructor, offers update versions fetched from the chosen URL, and starts or cancels updates
 * through that agent. The constructor loads status images, sets up ObjectListView formatting and
 * sorting, and subscribes to the agent's events; each event handler first re-posts itself to the
 * UI thread with BeginInvoke. OnLoad restores saved settings and queues RefreshAll, which fetches
 * versions and asks the agent for device status. Each DeviceStatusChanged reply adds or updates an
 * UpdateDevice in m_updateDevices and, while the agent is idle, recomputes the headline through
 * the m_curIdleUpdateStatus states. The canUpdate flag, m_currentState and the version combo
 * together decide whether Update is enabled, and settings are saved again on Leave and
 * FormClosing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

using BrightIdeasSoftware;

using Quasario;
using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using AgentState = garvador.Agent.AgentState;

namespace garvador
{
	/// <summary>
	/// Must be built with a live Agent, because the constructor clears its device status map and
	/// subscribes to its events at once.
	/// </summary>
	public class MenuForm : Form
	{
		/// <summary>
		/// One logger shared by all instances, used for debug traces when an update starts and for
		/// exceptions that handlers swallow.
		/// </summary>
		static private IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private Agent m_agent;
		/// <summary>
		/// VersionCategory objects built from the keys of m_versions, sorted and bound as the
		/// DataSource of m_versionCategory.
		/// </summary>
		private ArrayList m_categories = null;
		/// <summary>
		/// Maps each category string from Version.ParseCategory to the Version objects in it.
		/// RefreshVersions replaces it with agent.GetVersions(URL), and OnUSBVersionsChanged
		/// appends to it.
		/// </summary>
		private Dictionary <string, ArrayList> m_versions = null;
		/// <summary>
		/// One row per reported device. RefreshAll hands this same list instance to deviceList_, so
		/// adding to it and calling BuildList shows the new row. Clearing it empties the view until
		/// new status reports arrive.
		/// </summary>
		private List<UpdateDevice> m_updateDevices = null;
		/// <summary>
		/// When true, the Update click shows the discontinued-devices notice before going on.
		/// </summary>
		private bool isDiscontinued = false;
		/// <summary>
		/// Last agent state applied by OnAgentStateChanged. OnDeviceStatusChanged recomputes the
		/// headline only while this is Idle.
		/// </summary>
		private AgentState m_currentState;
		private System.Windows.Forms.PictureBox updateStatusPictureBox_;
		private System.Windows.Forms.Label m_statusLabel;
		private ObjectListView deviceList_;

		/// <summary>
		/// Component location last reported by ComponentStatusChanged. While empty, the component
		/// options dialog is seeded with a built-in default location instead.
		/// </summary>
		private string m_componentUrl;
		
		private OLVColumn olvColumnStatusImage;
		private OLVColumn olvColumnName;
		private OLVColumn olvColumnRoom;
		private OLVColumn olvColumnVersion;
		private OLVColumn olvColumnNewVersion;
		private OLVColumn olvColumnProgress;
		private OLVColumn olvColumnStatus;
		
		/// <summary>
		/// Version the current rows were built for. m_versionCombo_SelectedIndexChanged compares it
		/// with the new selection to choose between rebuilding the rows and updating them in place.
		/// </summary>
		private Quasario.Client.ControllerVersion m_selectedVersion;
		/// <summary>
		/// These 64-pixel headline images are loaded from embedded resources in the constructor and
		/// swapped into updateStatusPictureBox_ as the update state changes.
		/// </summary>
		private System.Drawing.Image m_updateAvailableImage;
		private System.Drawing.Image m_updateAvailableNoLicenseImage;
		private System.Drawing.Image m_upToDateImage;
		private System.Drawing.Image m_updatingImage;
		private System.Drawing.Image m_updateErrorImage;
		private System.Drawing.Image m_updateFailedImage;
		private System.Windows.Forms.Panel emailPanel_;
		private System.Windows.Forms.Label detailLineLabel_;
		private System.Windows.Forms.Button cancelButton_;
		private System.Windows.Forms.Button updateButton_;
		/// <summary>
		/// Arrow images for the Details toggle. SetDetail shows m_expandImage while the message
		/// panel is open and m_collapseImage while it is closed.
		/// </summary>
		private System.Drawing.Image m_expandImage;
		private System.Drawing.Image m_collapseImage;
		private System.Windows.Forms.ComboBox emailAddressComboBox_;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox emailCheckBox_;
		private System.Windows.Forms.ProgressBar overallProgressBar_;
		private System.Windows.Forms.Panel infoMessagePanel_;
		private System.Windows.Forms.Button closeButton_;
		private System.Windows.Forms.PictureBox detailsPictureBox_;
		private System.Windows.Forms.Label detailsLabel_;
		private System.Windows.Forms.ComboBox m_versionCategory;
		private System.Windows.Forms.ComboBox m_versionCombo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel detailPanel_;
		private System.Windows.Forms.CheckBox doNotShowUpdateMessageCheckBox;
		/// <summary>
		/// Category that SelectCategory looks for first; when it matches nothing, the first
		/// category is used.
		/// </summary>
		private string m_defaultCategory;
		/// <summary>
		/// Whether the info message panel is shown. It is saved as the ShowDetail setting and
		/// restored through SetDetail in OnLoad.
		/// </summary>
		private bool m_detailed;
		/// <summary>
		/// Draws the Status column from each row's ProgressBar value. Its MaximumValue of 1000
		/// matches the per-mille value that OnDeviceStatusChanged computes.
		/// </summary>
		BarTextRenderer progressBarRenderer_;
		private System.Windows.Forms.ComboBox m_urlComboBox;
		private System.Windows.Forms.ErrorProvider urlComboErrorProvider_;
		/// <summary>
		/// Becomes false as soon as any device blocks the update (limited primary, unsupported, or
		/// below the minimum version). Only choosing a version with a different ShortVersion sets
		/// it back to true.
		/// </summary>
		private bool canUpdate = true;
		/// <summary>
		/// True while OnLoad fills the URL combo, so that its SelectedIndexChanged and TextUpdate
		/// handlers do nothing during the restore.
		/// </summary>
		private bool loading_ = false;
		/// <summary>
		/// Headline state used while the agent is idle. Each device report may only move it in the
		/// directions OnDeviceStatusChanged allows, so an earlier error or failure is not
		/// overwritten by a later healthy device.
		/// </summary>
		private enum IdleUpdateStatus 
		{
			UpToDate,
			UpdateAvailable,
			HasPrimaryController,
			LastUpdateFailed,
			ErrorInProject
		};
		/// <summary>
		/// Set back to UpToDate by RefreshAll, by the device status timer and by a change of short
		/// version, so that the headline is rebuilt from the next round of reports.
		/// </summary>
		private IdleUpdateStatus m_curIdleUpdateStatus = IdleUpdateStatus.UpToDate;
		/// <summary>
		/// WinForms timer with a 1500 ms interval, set in InitializeComponent; its Tick disables it
		/// before refreshing, so each Enabled = true gives one refresh.
		/// </summary>
		private System.Windows.Forms.Timer urlTimer;
		private System.Windows.Forms.ImageList smallImageList;
		/// <summary>
		/// Fires 2000 ms after Start. It is started only when the agent goes from Updating to Idle,
		/// and its Elapsed runs on a thread-pool thread, not the UI thread.
		/// </summary>
		private System.Timers.Timer m_deviceStatusTimer = new System.Timers.Timer( 2000 );
		private OLVColumn olvColumnAddress;
		private Label label4;
		private ContextMenuStrip contextMenuStripURL_;
		private ToolStripMenuItem url_RemoveCurrentToolStripMenuItem;
		private ToolStripMenuItem url_RemoveAllToolStripMenuItem;
		private LinkLabel usbUpdateStickInstructions;
		private TextBox infoMessageTextBox_;
		private Button setButton_;
		private ContextMenuStrip contextMenuStripDetails_;
		private ToolStripMenuItem copyToolStripMenuItem;
		private ToolStripMenuItem selectAllToolStripMenuItem;
		private Panel progressPanel_;
		private DirectorInfo m_directorInfo;
		private ToolTip urlToolTip_;
		private ToolStripMenuItem url_CutToolStripMenuItem;
		private ToolStripMenuItem url_CopyToolStripMenuItem;
		private ToolStripMenuItem url_PasteToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem url_SelectAllToolStripMenuItem4;
		private ToolStripSeparator toolStripSeparator2;
		private ContextMenuStrip contextMenuStripEmail_;
		private ToolStripMenuItem email_CutToolStripMenuItem;
		private ToolStripMenuItem email_CopyToolStripMenuItem;
		private ToolStripMenuItem email_PasteToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem email_SelectAllToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem email_RemoveCurrentToolStripMenuItem;
		private ToolStripMenuItem email_RemoveAllToolStripMenuItem;
		private Button deleteButton_;
		private Button componentOptionsButton_;

		/// <summary>
		/// The setter stores the flag only; the form's layout changes only through SetDetail.
		/// </summary>
		public bool Detailed
		{
			get { return m_detailed; }
			set { m_detailed = value; }
		}

		public string DefaultCategory
		{
			get { return m_defaultCategory; }
			set { m_defaultCategory = value; }
		}

		/// <summary>
		/// Getter returns the URL combo text with spaces trimmed; the setter adds the value at the
		/// top of the list if it is missing and selects it.
		/// </summary>
		public string URL
		{
			get 
			{ 
				string url = m_urlComboBox.Text.Trim();
				return url;
			}
			set
			{
				string newUrl = value;
				
				// The presence check uses the exact value given, so an entry that differs only in
				// case or spacing is added as a new item.
				if (!m_urlComboBox.Items.Contains(value)){ 
					m_urlComboBox.Items.Insert(0, newUrl);
				}
				// Selecting the item raises SelectedIndexChanged, which calls RefreshAll unless
				// loading_ is set.
				m_urlComboBox.SelectedIndex = m_urlComboBox.Items.IndexOf(newUrl);
			}
		}

		/// <summary>
		/// InitializeComponent has to run first, because the steps below use deviceList_, its image
		/// list and its columns. Dispose removes the agent handlers listed there.
		/// </summary>
		public MenuForm(Agent agent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_componentUrl = string.Empty;

			// A null m_selectedVersion makes the first version selection take the full-rebuild
			// path in m_versionCombo_SelectedIndexChanged.
			m_selectedVersion = null;

			m_updateDevices = new List<UpdateDevice>();

			Icon = Utility.LoadApplicationIcon();

			m_agent = agent;
			
			// To ensure that the correct status is displayed, we want the base to have NoData as the status,
			//  NOT Idle, which the base may erroneously have, if it is still holding status from the last agent/director connection
			m_agent.ClearDeviceStatusMap();
			
			// Each resource name must match the embedded resource name exactly, including the
			// garvador.res prefix, or no stream is returned.
			using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.update_avail_64.png")) 
			{
				m_updateAvailableImage = new Bitmap(myStream);
			}
			using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.update_avail_no-license_64.png")) 
			{
				m_updateAvailableNoLicenseImage = new Bitmap(myStream);
			}
			using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.up-to-date_64.png")) 
			{
				m_upToDateImage = new Bitmap(myStream);
			}
			using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.updating_64.png")) 
			{
				m_updatingImage = new Bitmap(myStream);
			}
			using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.update_error_64.png")) 
			{
				m_updateErrorImage = new Bitmap(myStream);
			}
			using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.update_failed_64.png")) 
			{
				m_updateFailedImage = new Bitmap(myStream);
			}

			// The small images are stored under UpdateState names, because ImageGetter returns
			// Status.UpdateState.ToString() as the image key. The ContainsKey check stops a key
			// from being added twice to smallImageList.
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Canceled.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.canceled_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Canceled.ToString(), new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Complete.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.complete_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Complete.ToString(), new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Connecting.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.connecting_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Connecting.ToString(), new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Downloading.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.downloading_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Downloading.ToString(), new Bitmap(myStream) );
				}
			}
			// "Error" is not an UpdateState; ImageGetter returns it for any device whose CanUpdate
			// is false, whatever its state.
			if( !deviceList_.SmallImageList.Images.ContainsKey( "Error" ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.error_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( "Error", new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Failed.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.failed_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Failed.ToString(), new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Offline.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.offline_16.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Offline.ToString(), new Bitmap(myStream) );
				}
			}
			// Idle uses the same offline picture as Offline, and Rebooting (below) uses the same
			// picture as Updating.
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Idle.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.offline_16.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Idle.ToString(), new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.UpToDate.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.up-to-date_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.UpToDate.ToString(), new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.UpdateAvailable.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.update_avail_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.UpdateAvailable.ToString(), new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Retrying.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.retrying_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Retrying.ToString(), new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Updating.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.updating_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Updating.ToString(), new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Rebooting.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.updating_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Rebooting.ToString(), new Bitmap(myStream) );
				}
			}
			if( !deviceList_.SmallImageList.Images.ContainsKey( UpdateState.Unidentified.ToString() ) )
			{
				using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.warning_18.png")) 
				{
					deviceList_.SmallImageList.Images.Add( UpdateState.Unidentified.ToString(), new Bitmap(myStream) );
				}
			}

			// The collapse bitmap is a copy of the expand bitmap. Only the collapse copy is then
			// rotated 270 degrees, so the two arrows differ only in direction.
			using (var myStream = this.GetType().Assembly.GetManifestResourceStream("garvador.res.details_16.png")) 
			{
				m_expandImage = new Bitmap(myStream);
				m_collapseImage = new Bitmap(m_expandImage);
			}
			m_collapseImage.RotateFlip(RotateFlipType.Rotate270FlipNone);

			// OLV Custom Formatting Below

			// Image
			olvColumnStatusImage.AspectGetter = delegate(Object x) { return (( x != null ) ? (x as UpdateDevice).Status.UpdateState.ToString() : String.Empty); };
			olvColumnStatusImage.AspectToStringConverter = delegate(Object x) { return String.Empty; };
			// Example: a device in Downloading state that can update shows the "Downloading"
			// image, and the same device with CanUpdate false shows "Error". A null row gets an
			// empty key.
			olvColumnStatusImage.ImageGetter = delegate(Object x) { return (( x != null ) ? ( (x as UpdateDevice).CanUpdate ? (x as UpdateDevice).Status.UpdateState.ToString() : "Error" ) : String.Empty); };

			// Sorting
			this.deviceList_.CustomSorter = delegate(OLVColumn column, SortOrder order)
			{
				if (column == olvColumnVersion)
				{
					deviceList_.ListViewItemSorter = new OLVVersionComparer("version", order);
				}
				else if (column == olvColumnNewVersion)
				{
					deviceList_.ListViewItemSorter = new OLVVersionComparer("update_version", order);
				}
				else if (column == olvColumnAddress)
				{
					deviceList_.ListViewItemSorter = new OLVVersionComparer("ip_address", order);
				}
				else if (column == olvColumnStatus)
				{
					deviceList_.ListViewItemSorter = new OLVStatusComparer(order);
				}
				else
				{
					deviceList_.ListViewItemSorter = new ColumnComparer(column, order);
				}
			};

			//
			//  Event handlers
			//
			m_agent.DeviceStatusChanged += new DeviceStatusChangedEventHandler(OnDeviceStatusChanged);
			m_agent.ComponentStatusChanged += new ComponentStatusChangedEventHandler(OnComponentStatusChanged);
			m_agent.DownloadedPackagesChanged += new DownloadedPackagesChangedEventHandler(OnDownloadedPackagesChanged);
			m_agent.UpdatedPackagesChanged += new UpdatedPackagesChangedEventHandler(OnUpdatedPackagesChanged);
			m_agent.AgentStateChanged += new AgentStateChangedEventHandler(OnAgentStateChanged);
			m_agent.ReceivedInfoMessage += new ReceivedInfoMessageEventHandler(OnReceivedInfoMessage);

			m_agent.TotalProgressChanged += new TotalProgressChangedEventHandler(OnTotalProgressChanged);

			// USB VERSIONS
			m_agent.USBVersionsChanged += new USBVersionsChangedHandler(OnUSBVersionsChanged);

			// add event handler for device status timer
			m_deviceStatusTimer.Elapsed += new ElapsedEventHandler( OnDeviceStatusTimerEvent );
			// With AutoReset false, each Start gives exactly one Elapsed.
			m_deviceStatusTimer.AutoReset = false;

		}

		/// <summary>
		/// Keeps the bar within range: Maximum changes only for a positive total, and progress
		/// beyond the total is clamped. Example: total 10, progress 12 gives Maximum 10 and Value
		/// 10; total 0, progress 0 leaves Maximum alone and sets Value 0.
		/// </summary>
		private void OnTotalProgressChanged(int total, int progress)
		{
			if (InvokeRequired)
			{
				// BeginInvoke queues the same call on the UI thread and returns at once; the early
				// return keeps the controls below from being touched on the agent's thread.
				BeginInvoke(new TotalProgressChangedEventHandler(OnTotalProgressChanged), new object[] {total, progress});
				return;
			}

			if (total > 0)
			{
				overallProgressBar_.Maximum = total;
			}
			if (progress <= total)
			{
				overallProgressBar_.Value = progress;
			}
			else
			{
				overallProgressBar_.Value = total;
			}
		}

		/// <summary>
		/// Merges one device report into its row, sets the row's progress and target version,
		/// applies the blocking checks, and, if the agent is Idle, moves the headline state.
		/// Reports arrive one device at a time, so the headline is built from the whole sequence of
		/// reports, not from any single one.
		/// </summary>
		private void OnDeviceStatusChanged(DeviceStatus status)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DeviceStatusChangedEventHandler(OnDeviceStatusChanged), new object[] { status });
				return;
			}
			
			UpdateDevice item = null;
			
			// Finds the row whose current status refers to the same Device, compared with ==; rows
			// that have no status are skipped.
			foreach (UpdateDevice curItem in m_updateDevices)
			{
				DeviceStatus curStatus = curItem.Status;
				if (curStatus != null && curStatus.Device == status.Device)
				{
					item = curItem;
					break;
				}
			}
			
			if (item == null)
			{
				// With a version selected, the new row is built from the restriction lists for
				// that version's ShortVersion: end-of-life, end-of-support, slave-only
				// controllers, minimum version, and the target short version. Without one, it gets
				// an empty end-of-life map and the general end-of-support list.
				if (m_versionCombo.SelectedItem != null)
				{
					Quasario.Client.ControllerVersion curVersion = new Quasario.Client.ControllerVersion(m_versionCombo.SelectedItem.ToString());
					// Recording the version here means a later combo event for the same selection
					// does not trigger another rebuild.
					m_selectedVersion = curVersion;

					item = new UpdateDevice(status, C4System.Instance.SystemRestrictionsManager.EndOfLifeDevicesByVersion(curVersion.ShortVersion),
							C4System.Instance.SystemRestrictionsManager.EndOfSupportDevicesByVersion(curVersion.ShortVersion),
							C4System.Instance.SystemRestrictionsManager.SlaveOnlyControllers(),
							C4System.Instance.SystemRestrictionsManager.MinimumVersionByVersion(curVersion.ShortVersion),
							(new Quasario.Client.ControllerVersion(m_versionCombo.SelectedValue.ToString())).ShortVersion);
				}
				else
				{
					item = new UpdateDevice(status, new Dictionary<string, string>(), C4System.Instance.SystemRestrictionsManager.EndOfSupportDevicesEx(),
							C4System.Instance.SystemRestrictionsManager.SlaveOnlyControllers());
				}
				
				// BuildList(true) redraws from the list that is bound to the view while keeping
				// selection and scroll state, so the new row appears in place.
				m_updateDevices.Add(item);
				deviceList_.BuildList(true);
			}
			else
			{
				// Kluge to overcome the shared DLL problem where versions of standard director will only send "Complete" attempting error(kRebootRequired) because it is unaware of be
				// THE OLD DLL WILL ACCEPT SHARED LIST BUT WON'T OVERWITE THE OLD INFORM STATES IN THE SHARED DLL, SO IGNORE IT AS OLD. 
				string oldState = item.Status.State.Trim();
				
				// this is the "kluge" we mentioned
				item.Status = status;
				if( (oldState == "Complete") && (status.State.Trim() == "Failed") )
				{
					item.Status.State = oldState;
				}
				
			}
			
			// Progress is shown only when a count is non-zero and the device is Updating,
			// Downloading or Rebooting. ProgressBar is in thousandths: 3 of 12 gives 3 / 12 × 1000
			// = 250, which matches the renderer's maximum of 1000.
			if ((status.ProgressTotal != 0 || status.ProgressCurrent != 0) && (status.UpdateState == UpdateState.Updating || status.UpdateState == UpdateState.Downloading || status.UpdateState == UpdateState.Rebooting))
			{
				item.Progress = String.Format("{0} of {1}", status.ProgressCurrent, status.ProgressTotal);

				float prog = (float)status.ProgressCurrent / (float)status.ProgressTotal * 1000.0f;
				item.ProgressBar = (int)prog;
			}
			else
			{
				item.Progress = "";
				item.ProgressBar = 0;
			}

			// Unlike the exact "Failed" checks further down, this comparison is trimmed and
			// ignores case. A failure puts FailedInfo in the progress text, and Complete clears
			// it.
			String statusString = status.State.Trim();
			if (statusString.Equals("Failed", StringComparison.OrdinalIgnoreCase))
			{
				item.Progress = status.FailedInfo;
			}
			else if (statusString.Equals("Complete", StringComparison.OrdinalIgnoreCase))
			{
				item.Progress = "";
			}
			
			// Picks the row's target version. It is null when no versions are loaded, when the
			// device is "Unidentified", or when its category is unknown. A device version with no
			// category takes the first entry of the "res" list; for example, a "res" list of [v1,
			// v2] gives v1. A known category takes the Version selected in the combo.
			if (m_versions != null && m_versions.Count > 0)
			{
				if (status.Version == "Unidentified")
				{
					item.LatestVersion = null;
				}
				else
				{
					String curCategory = Version.ParseCategory(status.Version);
					if (String.IsNullOrEmpty(curCategory) && m_versions.ContainsKey("res") && m_versions["res"].Count > 0)
					{
						item.LatestVersion = (m_versions["res"][0] as Version);
					}
					else if (m_versions.ContainsKey(curCategory) && m_versions[curCategory].Count > 0)
					{
						// To act as SRP controller, using currently selected value in drop-down versus what director reports it's pointed to.
						item.LatestVersion = (m_versionCombo.SelectedItem as Version);
					}
					else
					{
						item.LatestVersion = null;
					}
				}
			}
			else
			{
				item.LatestVersion = null;
			}

			// Called only after both Status and LatestVersion have been set for this report, so
			// CanUpdate, UpdateAvailable and the other row values read below are based on both.
			item.InitUpdateState();
			
			// Only the first matching check applies: limited primary controller, then
			// end-of-support, then below minimum version. Each one clears canUpdate, disables
			// Update and adds a line to the details box.
			if (item.IsSlaveOnlyController)
			{
				canUpdate = false;
				updateButton_.Enabled = false;
				
				string msg = string.Format("Limited primary controller found in project ({0}). You must replace primary controller before updating.\r\n", status.Device.ToString());
				infoMessageTextBox_.AppendText(msg);
			}
			else if (item.IsEndOfSupportDevice)
			{
				canUpdate = false;
				updateButton_.Enabled = false;
				
				string msg = string.Format("Unsupported device found in project ({0}). All unsupported devices must be removed before updating.\r\n", status.Device.ToString());
				infoMessageTextBox_.AppendText(msg);
			}
			else if (!item.MeetsMinimumVersion)
			{
				canUpdate = false;
				updateButton_.Enabled = false;
				
				string msg = 
					string.Format("Device with version older than {0} found in project ({1}). Device must be updated to at least {0} before it can be updated to OS {2} or later.\r\n" ,
								  item.MinimumVersion, status.Device.ToString(), (new Quasario.Client.ControllerVersion(m_versionCombo.SelectedValue.ToString())).ShortVersion);
				infoMessageTextBox_.AppendText(msg);
			}
			// Whatever the checks above found, Update stays disabled while the version combo is
			// empty or has nothing selected.
			if ((m_versionCombo.SelectedItem == null) || ((m_versionCombo.Items.Count == 0)))
			{
				updateButton_.Enabled = false;
			}

			//Check for USB storage prereq
			CheckForUsbUpdateStorageRequirement(status);

			// The headline is changed only while the agent is Idle; during Pending or Updating,
			// OnAgentStateChanged owns it. A locked project returns before the row is redrawn and
			// keeps the locked message.
			if (m_currentState == AgentState.Idle)
			{
				if (C4System.Instance.IsProjectLocked())
				{
					updateButton_.Enabled = false;
					emailPanel_.Enabled = false;
					updateStatusPictureBox_.Image = m_updateErrorImage;
					m_statusLabel.Text = "Unable to Update. Project is Locked.";
					return;
				}
				// An empty version list marks this row "Update Not Available" and shows the
				// no-license image.
				if ((m_versionCombo.Items.Count ) == 0)
				{
					updateButton_.Enabled = false;
					cancelButton_.Enabled = false;
					item.DeviceUpdateState = "Update Not Available";
					m_statusLabel.Text = "No updates available. Check URL and Detail messages below.";
					updateStatusPictureBox_.Image = m_updateAvailableNoLicenseImage;
				}
				else
				{
					updateButton_.Enabled = canUpdate;
					cancelButton_.Enabled = false;
					emailPanel_.Enabled = true;
					overallProgressBar_.Enabled = true;
					label4.Enabled = true;
					// doReset decides whether the headline falls back to "up-to-date", but it is
					// read only in the last branch (UpToDate or UpdateAvailable). ErrorInProject
					// is final until a reset. LastUpdateFailed can only move to ErrorInProject or
					// start a full refresh. HasPrimaryController can only move to ErrorInProject
					// or LastUpdateFailed.
					bool doReset = true;
					if (m_curIdleUpdateStatus == IdleUpdateStatus.ErrorInProject)
					{
						doReset = false;
					}
					else if (m_curIdleUpdateStatus == IdleUpdateStatus.LastUpdateFailed)
					{
						if (!item.CanUpdate)
						{
							m_curIdleUpdateStatus = IdleUpdateStatus.ErrorInProject;
							m_statusLabel.Text = "Unable to update. Issues found in Project. Resolve all issues before updating.";
							updateStatusPictureBox_.Image = m_updateErrorImage;
							doReset = false;
						}
						else
						{
							// The exact comparison with "Failed" finds any row still marked
							// failed; only when there is none does the full refresh below run.
							bool hasErrorDevices = false;
							foreach (UpdateDevice curItem in m_updateDevices)
							{
								DeviceStatus curStatus = curItem.Status;
								if (curStatus != null && curStatus.State == "Failed")
								{
									hasErrorDevices = true;
									break;
								}
							}
							if (!hasErrorDevices)
							{
								// RefreshAll resets the headline state to UpToDate and asks for
								// all device status again, so the headline is rebuilt from new
								// reports once no row shows "Failed".
								RefreshAll();
							}
						}
					}
					else if (m_curIdleUpdateStatus == IdleUpdateStatus.HasPrimaryController)
					{
						if (!item.CanUpdate)
						{
							m_curIdleUpdateStatus = IdleUpdateStatus.ErrorInProject;
							m_statusLabel.Text = "Unable to update. Issues found in Project. Resolve all issues before updating.";
							updateStatusPictureBox_.Image = m_updateErrorImage;
							doReset = false;
						}
						else
						{
							if (item.Status.State == "Failed")
							{
								m_curIdleUpdateStatus = IdleUpdateStatus.LastUpdateFailed;
								m_statusLabel.Text = "Last update completed with errors.";
								updateStatusPictureBox_.Image = m_updateFailedImage;
								doReset = false;
							}
						}
					}
					else
					{
						// Checks run in order of priority: a blocking device wins over a failed
						// update, and a failed update wins over an available one. Example: a row
						// that can update but is in state "Failed" sets LastUpdateFailed, and
						// later reports then take the LastUpdateFailed branch above.
						if (!item.CanUpdate || m_curIdleUpdateStatus == IdleUpdateStatus.ErrorInProject)
						{
							m_curIdleUpdateStatus = IdleUpdateStatus.ErrorInProject;
							m_statusLabel.Text = "Unable to update. Issues found in Project. Resolve all issues before updating.";
							updateStatusPictureBox_.Image = m_updateErrorImage;
							doReset = false;
						}
						else if (item.Status.State == "Failed" || m_curIdleUpdateStatus == IdleUpdateStatus.LastUpdateFailed)
						{
							m_curIdleUpdateStatus = IdleUpdateStatus.LastUpdateFailed;
							m_statusLabel.Text = "Last update completed with errors.";
							updateStatusPictureBox_.Image = m_updateFailedImage;
							doReset = false;
						}
						else if (item.UpdateAvailable)
						{
							if (item.LatestVersion != null)
							{
								//status update handled elsewhere - only update the update button and new system version to be appropriate for primary controller
								doReset = false;
								// A primary controller moves the state to HasPrimaryController,
								// and later reports can then only escalate it. Any other device
								// sets UpdateAvailable, which the branch below keeps against
								// up-to-date devices that report later.
								if (item.IsPrimaryController)
								{
									m_curIdleUpdateStatus = IdleUpdateStatus.HasPrimaryController;
									m_statusLabel.Text = string.Format("An update is available to {0}.", item.LatestVersion.Number);
									updateStatusPictureBox_.Image = m_updateAvailableImage;
								}
								else
								{
									m_statusLabel.Text = string.Format("An update is available to {0}.", item.LatestVersion.Number);
									updateStatusPictureBox_.Image = m_updateAvailableImage;
									m_curIdleUpdateStatus = IdleUpdateStatus.UpdateAvailable;
								}
							}
						}
						else if (m_curIdleUpdateStatus == IdleUpdateStatus.UpdateAvailable)
						{
							doReset = false;
						}
						
						if (doReset)
						{
							// The headline uses the system root's name when it has one; otherwise
							// it uses the generic text.
							string sysName = C4System.Instance.SystemRoot.Name;
							if (string.IsNullOrEmpty(sysName))
							{
								m_statusLabel.Text = "System is up-to-date.";
							}
							else
							{
								m_statusLabel.Text = string.Format("{0} is up-to-date.", sysName);
							}
	
							updateStatusPictureBox_.Image = m_upToDateImage;
						}
					}
				}
			}

			// Redraws only this row; FormatRow and the image getter run again with its new values.
			deviceList_.RefreshObject(item);
		}

		/// <summary>
		/// Only saves the location for componentOptionsButton__Click; nothing on screen changes.
		/// </summary>
		private void OnComponentStatusChanged(string componentUrl)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ComponentStatusChangedEventHandler(OnComponentStatusChanged), new object[] { componentUrl });
				return;
			}

			m_componentUrl = componentUrl;
		}

		private void OnDownloadedPackagesChanged(int total, int downloaded)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DownloadedPackagesChangedEventHandler(OnDownloadedPackagesChanged), new object[] { total, downloaded });
				return;
			}
		}

		private void OnUpdatedPackagesChanged(int total, int updated)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new UpdatedPackagesChangedEventHandler(OnUpdatedPackagesChanged), new object[] { total, updated });
				return;
			}

		}

		/// <summary>
		/// Sets the buttons, labels and headline for the new agent state. m_currentState is updated
		/// only after the switch, so the Idle case can still see the previous state.
		/// </summary>
		private void OnAgentStateChanged(AgentState state)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AgentStateChangedEventHandler(OnAgentStateChanged), new object[] { state });
				return;
			}

			try
			{
				switch (state)
				{
					case AgentState.Idle:
						// Each return to Idle loads the versions from the current URL again before
						// the buttons are enabled.
						RefreshVersions();
						if (C4System.Instance.IsProjectLocked())
						{
							updateButton_.Enabled = false;
							emailPanel_.Enabled = false;
							updateStatusPictureBox_.Image = m_updateErrorImage;
							m_statusLabel.Text = "Unable to Update. Project is Locked.";
						}
						else
						{
							olvColumnNewVersion.Text = "New Version";
							updateButton_.Enabled = canUpdate;
							cancelButton_.Enabled = false;
							emailPanel_.Enabled = true;
							overallProgressBar_.Enabled = true;
							label4.Enabled = true;

							// m_currentState still holds the previous state here. Going from
							// Updating to Idle starts the one-shot 2-second timer, which resets
							// the headline state and asks for fresh device status.
							if (m_currentState == AgentState.Updating)
							{
								m_deviceStatusTimer.Start();
							}
						}
						break;
					case AgentState.UpdatePending:
						olvColumnNewVersion.Text = "New Version";
						m_statusLabel.Text = "Update Pending";
						updateStatusPictureBox_.Image = m_updatingImage;
						updateButton_.Enabled = true;
						cancelButton_.Enabled = true;
						emailPanel_.Enabled = true;
						overallProgressBar_.Enabled = true;
						label4.Enabled = true;
						break;
					case AgentState.Updating:
						// While updating, the column shows the version each device is moving to,
						// and the header changes to match.
						olvColumnNewVersion.Text = "Target Version";
						m_statusLabel.Text = "Updating Now. During the update, progress may appear to hang for up to 10 minutes.";
						updateStatusPictureBox_.Image = m_updatingImage;
						updateButton_.Enabled = false;
						cancelButton_.Enabled = true;
						emailPanel_.Enabled = false;
						overallProgressBar_.Enabled = true;
						label4.Enabled = true;
						break;
					default:
						olvColumnNewVersion.Text = "New Version";
						m_statusLabel.Text = "Unknown";
						updateStatusPictureBox_.Image = m_updateAvailableImage;
						updateButton_.Enabled = true;
						cancelButton_.Enabled = true;
						emailPanel_.Enabled = true;
						overallProgressBar_.Enabled = true;
						label4.Enabled = true;
						break;
				}
				m_currentState = state; 
				
				// This check runs after every state and overrides the switch's Update setting when
				// no version is selected.
				if ((m_versionCombo.SelectedItem == null) || ((m_versionCombo.Items.Count == 0)))
				{
					updateButton_.Enabled = false;
				}
			}
			catch (NullReferenceException ex)
			{
				log.Debug(ex);
			}
		}

		/// <summary>
		/// Shows the USB instructions link at most once: after it is visible, the first test stops
		/// further checks. The device must carry the capability with a value that bool.TryParse
		/// reads as true ("True" passes, "yes" does not) and must be the director itself, by ID.
		/// DirectorInformation is read once and kept for later calls.
		/// </summary>
		private void CheckForUsbUpdateStorageRequirement(DeviceStatus status)
		{
			if (!usbUpdateStickInstructions.Visible && status.Device.HasCapability("requires_usb_update_storage"))
			{
				bool needsUsbStorage;
				if (bool.TryParse(status.Device.GetCapability("requires_usb_update_storage"), out needsUsbStorage) && needsUsbStorage)
				{
					if (m_directorInfo == null)
					{
						m_directorInfo = C4System.Instance.DirectorInformation;
					}

					if (m_directorInfo != null && m_directorInfo.DevId == status.Device.ID)
					{
						usbUpdateStickInstructions.Visible = true;
					}
				}
			}
		}

		/// <summary>
		/// Appends each agent message to the details box with CRLF. A message starting with
		/// "ERROR:" or ending with "Aborted the update." also re-enables Update, which
		/// updateButton__Click disabled when the update started.
		/// </summary>
		private void OnReceivedInfoMessage(String message)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ReceivedInfoMessageEventHandler(OnReceivedInfoMessage), new object[] { message });
				return;
			}

			try
			{
				if (message.StartsWith("ERROR:") || message.EndsWith("Aborted the update."))
				{
					updateButton_.Enabled = true;
				}

				infoMessageTextBox_.AppendText(message + "\r\n");
			}
			catch
			{
			}
		}

		/// <summary>
		/// Groups versions by the category parsed from version.Number, in the order they arrive,
		/// and creates the list on first use. The same Version added twice appears twice.
		/// </summary>
		private void AddVersion(Dictionary<string, ArrayList> versions, Version version)
		{
			String category = Version.ParseCategory(version.Number);
			if (versions.ContainsKey(category))
			{
				versions[category].Add(version);
			}
			else
			{
				ArrayList vals = new ArrayList();
				vals.Add(version);
				versions.Add(category, vals);
			}
		}
		
		/// <summary>
		/// Merges USB-supplied versions into the existing m_versions instead of replacing it, then
		/// rebuilds and rebinds the category list. An empty dictionary changes nothing.
		/// </summary>
		private void OnUSBVersionsChanged(Dictionary<string, ArrayList> versions)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new USBVersionsChangedHandler(OnUSBVersionsChanged), new object[] { versions });
				return;
			}
			
			if (versions.Count > 0)
			{
				Cursor.Current = Cursors.WaitCursor;
				
				foreach (KeyValuePair<String, ArrayList> kvp in versions)
				{
					foreach (Version curVer in kvp.Value)
					{
						AddVersion(m_versions, curVer);
					}
				}
				
				m_categories = new ArrayList();
				foreach (String category in m_versions.Keys)
				{
					m_categories.Add(new VersionCategory(category));
				}
				m_categories.Sort();

				m_versionCategory.DataSource = m_categories;
				if (m_versionCategory.Items.Count > 0)
				{
					SelectCategory(DefaultCategory);
					// Setting DataSource to null first makes the combo rebind even when the
					// category's list is the same ArrayList instance that was just appended to.
					m_versionCombo.DataSource = null;
					m_versionCombo.DataSource = m_versions[(m_versionCategory.SelectedItem as VersionCategory).Category];
					if (m_versionCombo.Items.Count > 0)
					{
						m_versionCombo.SelectedIndex = 0;
					}
				}
				else
				{
					m_versionCombo.DataSource = null;
				}

				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread. It only sets a field and calls the agent; the status
		/// events that follow marshal themselves to the UI thread.
		/// </summary>
		private void OnDeviceStatusTimerEvent( object source, ElapsedEventArgs e )
		{
			m_curIdleUpdateStatus = IdleUpdateStatus.UpToDate;
			m_agent.GetDevicesStatus();
		}

		#region Widgets

		/// <summary>
		/// If the panel's visibility already matches the request, only the flag and arrow change.
		/// Otherwise the form grows or shrinks by the panel height and the other controls move to
		/// fit. Example: with a 126-pixel panel, opening it adds 126 to the form height, takes 126
		/// from the list height, and moves the three panels up 126. The panels are hidden while
		/// they move and shown again afterwards.
		/// </summary>
		private void SetDetail(bool detailed)
		{
			bool needsChange = true;
			if (infoMessagePanel_.Visible && detailed)
			{
				needsChange = false;
				m_detailed = detailed;
				detailsPictureBox_.Image = m_expandImage;
			}
			else if (!infoMessagePanel_.Visible && !detailed)
			{
				needsChange = false;
				m_detailed = detailed;
				detailsPictureBox_.Image = m_collapseImage;
			}

			if (needsChange)
			{
				m_detailed = detailed;
				detailPanel_.Visible = false;
				emailPanel_.Visible = false;
				progressPanel_.Visible = false;
			
				if (m_detailed)
				{
					this.Height += infoMessagePanel_.Height;
					this.deviceList_.Height -= infoMessagePanel_.Height;
					emailPanel_.Top -= infoMessagePanel_.Height;
					progressPanel_.Top -= infoMessagePanel_.Height;
					detailPanel_.Top -= infoMessagePanel_.Height;
					infoMessagePanel_.Visible = true;
					detailsPictureBox_.Image = m_expandImage;
				}
				else
				{
					// Closing reverses each step of opening, so repeated toggles return every
					// control to its original position.
					infoMessagePanel_.Visible = false;
					emailPanel_.Top += infoMessagePanel_.Height;
					progressPanel_.Top += infoMessagePanel_.Height;
					this.deviceList_.Height += infoMessagePanel_.Height;
					detailPanel_.Top += infoMessagePanel_.Height;
					this.Height -= infoMessagePanel_.Height;
					detailsPictureBox_.Image = m_collapseImage;
				}

				detailPanel_.Visible = true;
				emailPanel_.Visible = true;
				progressPanel_.Visible = true;
				infoMessageTextBox_.ScrollToCaret();
			}
		}

		/// <summary>
		/// Clicking the arrow or the "Details" label toggles the panel through SetDetail.
		/// </summary>
		private void detailsPictureBox_Click(object sender, System.EventArgs e)
		{
			SetDetail(!this.m_detailed);
		}

		private void detailsLabel__Click(object sender, System.EventArgs e)
		{
			SetDetail(!this.m_detailed);
		}
		#endregion

		#region MenuForm Event Handling
		/// <summary>
		/// Returns true if the rectangle overlaps the working area of any screen, even partly.
		/// OnLoad uses it to ignore saved bounds that lie entirely off every connected screen.
		/// </summary>
		private bool IsVisibleOnAnyScreen(Rectangle rect)
		{
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.WorkingArea.IntersectsWith(rect))
				{
					return true;
				}
			}
			return false;
		}		
					
	 	/// <summary>
	 	/// Restores saved settings while loading_ blocks the URL combo handlers. It then queues
	 	/// RefreshAll, which runs after Load returns and after loading_ is false again.
	 	/// </summary>
	 	private void OnLoad(object sender, System.EventArgs e)
	 	{
			loading_ = true;

			#region Load from Registry
			if (UpdateManagerSettings.Instance["DeviceListSettings"] != null)
			{
				// Restores the column layout saved by deviceList_.SaveState, which is stored as a
				// byte array.
				deviceList_.RestoreState(( UpdateManagerSettings.Instance["DeviceListSettings"] as byte[] ));
			}

			this.emailCheckBox_.Checked = false;
			if (UpdateManagerSettings.Instance["SendEmail"] != null)
			{
				// UpdateSettings stores the flags as "True"/"False" strings, which
				// Convert.ToBoolean reads back.
				this.emailCheckBox_.Checked = Convert.ToBoolean(UpdateManagerSettings.Instance["SendEmail"] as string);
			}
			this.emailAddressComboBox_.Enabled = this.emailCheckBox_.Checked;

			if (UpdateManagerSettings.Instance["EmailList"] != null)
			{
				emailAddressComboBox_.Items.AddRange((UpdateManagerSettings.Instance["EmailList"] as ArrayList).ToArray());
				if (emailAddressComboBox_.Items.Count > 0)
				{
					emailAddressComboBox_.SelectedItem = emailAddressComboBox_.Items[0];
				}
			}

			if (UpdateManagerSettings.Instance["UpdateURLList30"] != null)
			{
				this.m_urlComboBox.Items.AddRange((UpdateManagerSettings.Instance["UpdateURLList30"] as ArrayList).ToArray());
			}
			// The agent's default URL is put at the top of the list if it is missing, and
			// selected; loading_ stops that selection from triggering a refresh.
			URL = m_agent.DefaultURL;
			
			doNotShowUpdateMessageCheckBox.Checked = false;
			if (UpdateManagerSettings.Instance["DoNotShowBeginUpdate"] != null)
			{
				this.doNotShowUpdateMessageCheckBox.Checked = Convert.ToBoolean(UpdateManagerSettings.Instance["DoNotShowBeginUpdate"] as string);
			}
			if (UpdateManagerSettings.Instance["ShowDetail"] != null)
			{
				// With no saved value, the detail panel opens. Because the panel is visible by
				// default, SetDetail(true) then only sets the flag and arrow.
				SetDetail(Convert.ToBoolean(UpdateManagerSettings.Instance["ShowDetail"] as string));
			}
			else
			{
				SetDetail(true);
			}

			// The saved bounds are used only when all four values exist and the rectangle is on
			// some screen; otherwise the designer size and the CenterParent position apply.
			if (UpdateManagerSettings.Instance["FormSizeWidth"] != null &&
				UpdateManagerSettings.Instance["FormSizeHeight"] != null &&
				UpdateManagerSettings.Instance["FormLocationX"] != null &&
				UpdateManagerSettings.Instance["FormLocationY"] != null)
			{
				Int32 X = Convert.ToInt32(UpdateManagerSettings.Instance["FormLocationX"]);
				Int32 Y = Convert.ToInt32(UpdateManagerSettings.Instance["FormLocationY"]);
				Int32 W = Convert.ToInt32(UpdateManagerSettings.Instance["FormSizeWidth"]);
				Int32 H = Convert.ToInt32(UpdateManagerSettings.Instance["FormSizeHeight"]);
				Rectangle visibleRect = new Rectangle(X, Y, W, H);
				if (IsVisibleOnAnyScreen(visibleRect))
				{
					Size = new Size(W, H);
					this.Location = new Point(X, Y);
				}
			}

			urlComboErrorProvider_.SetIconAlignment(m_urlComboBox, ErrorIconAlignment.MiddleRight);
			#endregion

			// BeginInvoke runs RefreshAll after Load finishes, so the form is created and the
			// agent calls happen with the window already up.
			BeginInvoke(new MethodInvoker(RefreshAll));

			m_agent.GetComponentRepositories();

			loading_ = false;
		}

		/// <summary>
		/// Resets buttons and headline state, then either loads versions and requests state and
		/// device status from the agent, or asks it to sync an update already in progress. The
		/// device reports that come back fill m_updateDevices.
		/// </summary>
		private void RefreshAll()
		{
			Cursor.Current = Cursors.WaitCursor;

			// Repaints right away so the form looks current before the blocking agent calls that
			// follow.
			Refresh();

			// In these two environments the user is told that updates are not possible and the
			// form is closed.
			if (C4System.Instance.ApplicationTarget() == C4System.appTarget.TARGETDLLSRPMANAGETR)
			{
				MessageBox.Show(this, "Updates can only be performed from Composer Pro.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Close();
			}

			if (m_agent.IsWin32())
			{
				MessageBox.Show(this, "Director is running in virtual mode - no updates are possible", "Virtual Director Running",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Close();
			}

			updateButton_.Enabled = false;
			cancelButton_.Enabled = false;
			m_curIdleUpdateStatus = IdleUpdateStatus.UpToDate;

			if (!m_agent.IsNewUpdate)
			{
				RefreshVersions();
				m_agent.GetAgentStatus();
				m_agent.GetAgentState();
				m_agent.GetDevicesStatus();
			}
			else
			{
				m_agent.SyncUpdateState();
			}

			// Binds the view to the m_updateDevices instance itself; later additions appear
			// through BuildList in OnDeviceStatusChanged.
			deviceList_.SetObjects (m_updateDevices);

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Searches the categories in order and falls back to index 0. Example: for [a, b, c], "b"
		/// selects index 1, while "x" or null selects 0. A change of index raises
		/// m_versionCategory_SelectedIndexChanged, which rebinds the version combo.
		/// </summary>
		private void SelectCategory(string category)
		{
			if (m_versionCategory.Items.Count > 0)
			{
				int index = 0;
				for (int i=0;i<m_versionCategory.Items.Count;i++)
				{
					VersionCategory vc = m_versionCategory.Items[i] as VersionCategory;
					if (vc!=null && vc.Category == category)
					{
						index = i;
						break;
					}
				}
				m_versionCategory.SelectedIndex = index;
			}
		}

		// test to see if the update has properer URL
		private bool IsURLValid ()
		{
			// get the agent value you really are trying to update
			int lastMarkA = m_agent.DefaultURL.LastIndexOf('/');
			// The URL is accepted only if its last path segment, after the final '/', matches that
			// of the agent's default URL, ignoring case. Example: a default ending "/feed" accepts
			// "x/y/FEED" but not "x/y/other". Text with no '/', or with '/' only at position 0, is
			// rejected.
			String fileA = m_agent.DefaultURL.Substring(lastMarkA + 1);

			// get URL to update from from UI and see if matches
			int lastMarkU = URL.LastIndexOf('/');
			String fileU;

			if (lastMarkU > 0)
			{
				fileU = URL.Substring(lastMarkU + 1);
			}
			else
				return false;
						
			if (String.Compare(fileA, fileU, true) != 0)
				return false;

			// none of the other tests failed
			return true;
		}


		/// <summary>
		/// Loads the version lists for the current URL and rebinds both combos. Because m_versions
		/// is replaced whole, any USB-added versions are gone until the next USB event.
		/// </summary>
		private void RefreshVersions()
		{	
			setButton_.Enabled = false;
			// Delete is disabled only when the single saved URL is the agent's default.
			if (m_urlComboBox.Items.Count == 1 && m_urlComboBox.Items[0].ToString() == m_agent.DefaultURL)
			{
				deleteButton_.Enabled = false;
			}
			else
			{
				deleteButton_.Enabled = true;
			}
			
			Refresh();

			Cursor.Current = Cursors.WaitCursor;

			m_versions = m_agent.GetVersions(URL);

			m_categories = new ArrayList();
			foreach (String category in m_versions.Keys)
			{
				m_categories.Add(new VersionCategory(category));
			}
			m_categories.Sort();

			// Binding a new category list selects its first item; SelectCategory then moves to the
			// default category if it exists.
			m_versionCategory.DataSource = m_categories;
			if (m_versionCategory.Items.Count > 0)
			{
				SelectCategory(DefaultCategory);
				m_versionCombo.DataSource = m_versions[(m_versionCategory.SelectedItem as VersionCategory).Category];
				if (m_versionCombo.Items.Count > 0)
				{
					// Selecting the newest entry raises m_versionCombo_SelectedIndexChanged, which
					// may rebuild the device rows for that version.
					m_versionCombo.SelectedIndex = 0;
				}
			}
			else
			{
				m_versionCombo.DataSource = null;
			}

			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Settings
		/// <summary>
		/// Writes the form's state to UpdateManagerSettings and saves it. The e-mail and URL lists
		/// are written only when they are not empty, so clearing a combo leaves the last saved list
		/// in place.
		/// </summary>
		private void UpdateSettings()
		{
			UpdateManagerSettings.Instance["DeviceListSettings"] = deviceList_.SaveState();

			UpdateManagerSettings.Instance["SendEmail"] = emailCheckBox_.Checked.ToString();
			if (emailAddressComboBox_.Items.Count > 0)
			{
				ArrayList emailArray = new ArrayList(emailAddressComboBox_.Items);
				UpdateManagerSettings.Instance["EmailList"] = emailArray;
			}
			if (m_urlComboBox.Items.Count > 0)
			{
				ArrayList urlArray = new ArrayList(m_urlComboBox.Items);
				UpdateManagerSettings.Instance["UpdateURLList30"] = urlArray;
			}
			UpdateManagerSettings.Instance["DoNotShowBeginUpdate"] = doNotShowUpdateMessageCheckBox.Checked.ToString();
			UpdateManagerSettings.Instance["ShowDetail"] = m_detailed.ToString();
			UpdateManagerSettings.Instance["FormSizeWidth"] = Size.Width;
			UpdateManagerSettings.Instance["FormSizeHeight"] = Size.Height;
			UpdateManagerSettings.Instance["FormLocationX"] = Location.X;
			UpdateManagerSettings.Instance["FormLocationY"] = Location.Y;
			
			UpdateManagerSettings.Instance.SaveSettings();
		}
		#region Update Management
		/// <summary>
		/// Runs a series of gates before starting: the V1 touch screen warning, the discontinued
		/// notice, the offline-device confirmation, the Begin Update dialog, and the backup prompt.
		/// Any gate the user declines ends the click without starting an update.
		/// </summary>
		private void updateButton__Click(object sender, System.EventArgs e)
		{
			string[] nonV1DataFiles =
			{
				"uidevice_c5.c4i",
				"uidevice_c7.c4i"
			};
			ArrayList devices = C4System.Instance.ItemManager.GetAllDevices();
			log.DebugFormat("Project device count: {0}", devices.Count);
			bool hasTouchScreens = false;
			foreach (Device device in devices)
			{
				// A single device using either data file is enough to count; the search stops at
				// the first match.
				if (nonV1DataFiles.Contains(device.ConfigDataFile))
				{
					hasTouchScreens = true;
					break;
				}
			}
			// Applies only when the controller is older than 2.10.0.0. Answering Yes cancels the
			// update, and No continues.
			if (hasTouchScreens && C4System.Instance.ControllerVersion.CompareMajorMinorRevisionTo(new ControllerVersion("2.10.0.0")) < 0)
			{
				Cursor.Current = Cursors.Default;
				const string prompt =
					"WARNING:\r\r" +
					"Intercom, including door station calling, is NOT supported on 5\" and 7\" V1 In-Wall touch screens" +
					" (InfinityEdge, models C4-TSWMC5 - EG and C4 - TSWMC7 - EG) beginning with Quasario OS 2.10." +
					"Intercom is supported on all V2 and T3 touch screens.\r" +
					"\r" +
					"Do you want to cancel this update, maintaining Intercom support on V1 touch screens?";
				if (C4System.Instance.ShowMessageBox(prompt, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					return;
				}
			}

			if (isDiscontinued)
			{
				MessageBox.Show(this,
					"Attention: This project includes one or more devices which will not be updated to the most current version of" + 
					"\r\n" +
					"the Quasario Operating System software. These devices are supported in compatibility mode and will continue" +
					"\r\n" +
					"to function within the system." + "\r\n" +
					"Please refer to the Release Notes for additional information about discontinued products.", 
					"Discontinued Devices", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			bool hasOff = false;
			
			foreach( UpdateDevice ud in m_updateDevices )
			{
				DeviceStatus status = ud.Status;
				// A row with no status counts as offline too; the first one found is logged and
				// stops the search.
				if( ( status == null ) || !status.Online )
				{
					log.DebugFormat("Device {0} is off-line", ud.Name);
					hasOff = true;
					break;
				}
			}

			bool doUpdate = true;
			if (hasOff)
			{
				OfflineWarningForm f = new OfflineWarningForm();
				if (f.ShowDialog() != DialogResult.OK)
				{
					log.Debug("User canceled update due to off-line device");
					doUpdate = false;
				}
			}

			// The Begin Update dialog is skipped when the checkbox is ticked. If the dialog is
			// accepted, its "do not show again" choice is copied to the checkbox, and
			// UpdateSettings saves it later.
			if (doUpdate && !doNotShowUpdateMessageCheckBox.Checked)
			{
				BeginUpdateForm f = new BeginUpdateForm();
				if (f.ShowDialog() == DialogResult.OK)
				{
					doNotShowUpdateMessageCheckBox.Checked = f.DoNotShowAgain;
				}
				else
				{
					doUpdate = false;
				}
			}

			if (doUpdate)
			{
				if (this.m_versionCombo.SelectedItem != null && !string.IsNullOrEmpty(this.m_versionCombo.SelectedItem.ToString()))
				{
					DialogResult result = MessageBox.Show(this, "Would you like to save a backup of your project before updating your system?", "Backup Project?",
														  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					// Yes sends SaveSystem before the update; No goes on without a backup; Cancel
					// stops at the check on result below.
					if (result == DialogResult.Yes || result == DialogResult.OK)
					{
						log.Debug("Saving backup of project before upgrade");
						C4System.Instance.SendInternalMessage("SaveSystem", true);
					}
					string emailTo = string.Empty;
					// No address is sent unless the box is ticked and the list has entries; the
					// selected entry is used.
					if (emailCheckBox_.Checked && emailAddressComboBox_.Items.Count > 0)
					{
						emailTo = emailAddressComboBox_.SelectedItem.ToString();
						log.DebugFormat("Sending upgrade report to {0}", emailTo);
					}
					if (result != DialogResult.Cancel)
					{
						Version curVersion = this.m_versionCombo.SelectedItem as Version;
						if (curVersion == null)
						{
							MessageBox.Show(this, "Missing upgrade version.  Please select a version from the drop down and try again.", "Missing Version", MessageBoxButtons.OK,
											MessageBoxIcon.Hand);
							return;
						}
						if (C4System.Instance.ControllerVersion.CompareMajorMinorRevisionTo(new ControllerVersion("2.10.0.0")) < 0 && URL.StartsWith("https://"))
						{
							log.DebugFormat("Starting update to {0} on OS < 2.10.0.0", curVersion.Number);
							//replace https:// with http://
							m_agent.StartUpdate(URL.Remove(4,1), curVersion.Number, emailTo);
						}
						else
						{
							log.DebugFormat("Starting update to {0}", curVersion.Number);
							m_agent.StartUpdate(URL, curVersion.Number, emailTo);
						}
						// Update stays disabled until a later agent state or an error message
						// enables it again.
						updateButton_.Enabled = false;
						infoMessageTextBox_.AppendText("Getting update information...\r\n");
					}
				}
			}
		}

		private void emailCheckBox__CheckedChanged(object sender, System.EventArgs e)
		{
			emailAddressComboBox_.Enabled = emailCheckBox_.Checked;
		}

		/// <summary>
		/// When focus leaves, a new address is added at the top and selected. The duplicate test
		/// uses the trimmed text, but the raw text is what gets inserted.
		/// </summary>
		private void emailAddressComboBox__Leave(object sender, System.EventArgs e)
		{
			String emailAddress = emailAddressComboBox_.Text.Trim();
			if (emailAddress != "" && !emailAddressComboBox_.Items.Contains(emailAddress))
			{
				emailAddressComboBox_.Items.Insert(0, emailAddressComboBox_.Text);
				emailAddressComboBox_.SelectedItem = emailAddressComboBox_.Items[0];
			}
		}

		/// <summary>
		/// Handles a change of target version. If the ShortVersion differs from
		/// m_selectedVersion's, the rows are dropped and rebuilt from fresh status with that
		/// version's restrictions, and canUpdate and the headline are reset. If it is the same,
		/// rows in the selected category get the new LatestVersion in place. With no selection, the
		/// rows are dropped and requested again.
		/// </summary>
		private void m_versionCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			updateButton_.Enabled = canUpdate;
			
			if (m_updateDevices.Count > 0 && m_versionCombo.SelectedItem != null)
			{
				Quasario.Client.ControllerVersion curVersion = new Quasario.Client.ControllerVersion(m_versionCombo.SelectedItem.ToString());
				if (m_selectedVersion != curVersion)
				{
					if (m_selectedVersion == null || m_selectedVersion.ShortVersion != curVersion.ShortVersion)
					{
						m_curIdleUpdateStatus = IdleUpdateStatus.UpToDate;

						updateButton_.Enabled = true;
						canUpdate = true;

						m_selectedVersion = curVersion;

						// Clearing empties the list the view is bound to; rows return as status
						// reports come in and BuildList adds them.
						m_updateDevices.Clear();
						m_agent.GetDevicesStatus();
					}
					else
					{
						foreach( UpdateDevice item in m_updateDevices )
						{
							VersionCategory curCategory = m_versionCategory.SelectedItem as VersionCategory;
							if( item.DeviceCategory == curCategory.Category )
							{
								item.LatestVersion = m_versionCombo.SelectedItem as Version;
								item.InitUpdateState();
							}
						}

						m_selectedVersion = curVersion;
						this.deviceList_.RefreshObjects( m_updateDevices );
					}

				}
			}
			else if( m_updateDevices.Count > 0 )
			{
				m_selectedVersion = null;
				m_updateDevices.Clear();
				m_agent.GetDevicesStatus();
			}
		}

		/// <summary>
		/// Rebinding the version combo to the chosen category's list moves its selection, which
		/// raises m_versionCombo_SelectedIndexChanged and may rebuild the device rows.
		/// </summary>
		private void m_versionCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_versions != null && m_categories != null)
			{
				if (m_versionCategory.SelectedItem != null)
				{
					VersionCategory category = m_versionCategory.SelectedItem as VersionCategory;

					m_versionCombo.DataSource = m_versions[category.Category];
				}
				else
				{
					m_versionCombo.DataSource = null;
				}
			}
		}
		#endregion

		#region URL Management
		/// <summary>
		/// Choosing a saved URL reloads versions and device status, except during OnLoad.
		/// </summary>
		private void m_urlComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!loading_)
			{
				RefreshAll();
			}
		}

		/// <summary>
		/// Checks the URL on each edit: a well-formed absolute URI enables Set and clears the error
		/// icon, while anything else disables Set and shows the error. Blank text leaves both as
		/// they were.
		/// </summary>
		private void m_urlComboBox_TextUpdate(object sender, System.EventArgs e)
		{
			if (!loading_)
			{
				string url = m_urlComboBox.Text.Trim();
				if (!String.IsNullOrEmpty(url))
				{
					if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
					{
						setButton_.Enabled = true;
						urlComboErrorProvider_.Clear();
					}
					else
					{
						setButton_.Enabled = false;

						urlComboErrorProvider_.SetError(m_urlComboBox,"Invalid URL: The format of the URL could not be determined.");
					}
				}
			}
		}

		/// <summary>
		/// The timer disables itself before refreshing, so each time it is enabled it gives exactly
		/// one refresh.
		/// </summary>
		private void urlTimer_Tick(object sender, System.EventArgs e)
		{
			urlTimer.Enabled = false;
			RefreshAll();
		}
		#endregion
		#endregion
		#region Object List View Stuff
		/// <summary>
		/// Devices that cannot update are drawn in red, and primary controllers in bold. Because
		/// bold is applied after regular, a primary controller that cannot update is both red and
		/// bold.
		/// </summary>
		private void deviceList__FormatRow(object sender, BrightIdeasSoftware.FormatRowEventArgs e)
		{
			UpdateDevice device = (UpdateDevice)e.Model;
			if (!device.CanUpdate)
			{
				e.Item.ForeColor = Color.Red;
				e.Item.Font = new Font(e.Item.Font, FontStyle.Regular);
			}
			if (device.IsPrimaryController)
			{
				e.Item.Font = new Font(e.Item.Font, FontStyle.Bold);
			}
		}

		/// <summary>
		/// The tooltip stays up for 25 seconds and is at most 400 pixels wide; its title, icon and
		/// text all come from the row's UpdateDevice.
		/// </summary>
		private void deviceList__CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
		{
			UpdateDevice device = e.Model as UpdateDevice;
			e.AutoPopDelay = 25000;
            e.ToolTipControl.SetMaxWidth(400);
			e.Title = device.ToString();
			e.StandardIcon = device.StatusIcon;
			e.Text = device.AdditionalInfo;
        }
		#endregion

		/// <summary>
		/// Settings are saved both when the form loses focus and when it closes.
		/// </summary>
		private void MenuForm_Leave(object sender, System.EventArgs e)
		{
			UpdateSettings();
		}

		private void MenuForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			UpdateSettings();
		}

		/// <summary>
		/// Sorts rows on a string field chosen by the key given to the constructor. Values that
		/// look like versions are compared numerically; other values are compared as text.
		/// </summary>
		private class OLVVersionComparer : IComparer
		{
			private SortOrder _order;
			private string _column;
			
			public OLVVersionComparer( string column, SortOrder order )
			{
				_column = column;
				_order = order;
			}
			
			private bool IsVersion( string version )
			{
				char[] delimiters = { '.', '-' };
				String[] parts = version.Split(delimiters);
				return (parts.Length == 4 || parts.Length > 4);
			}
					
			int IComparer.Compare( Object x, Object y )
			{
				// ObjectListView passes OLVListItem rows; the UpdateDevice sits in RowObject.
				UpdateDevice xDevice = (x as OLVListItem).RowObject as UpdateDevice;
				UpdateDevice yDevice = (y as OLVListItem).RowObject as UpdateDevice;
							
				String xVersion;
				String yVersion;
				if ( _column == "version" )
				{
					xVersion = xDevice.DeviceVersion;
					yVersion = yDevice.DeviceVersion;
				}
				else if ( _column == "update_version" )
				{
					xVersion = xDevice.UpdateVersion;
					yVersion = yDevice.UpdateVersion;
				}
				else if ( _column == "ip_address" )
				{
					xVersion = xDevice.Address;
					yVersion = yDevice.Address;
				}
				else
				{
					xVersion = xDevice.DeviceVersion;
					yVersion = yDevice.DeviceVersion;
				}
				
				//Check if it's a valid version to compare 
				if( !IsVersion( xVersion ) || !IsVersion( yVersion ) )
				{
					if (_order == SortOrder.Ascending)
					{
						return String.Compare( yVersion, xVersion );
					}
					return String.Compare( xVersion, yVersion );
				}
				
				try
				{
					ControllerVersion xVer = new ControllerVersion(xVersion);
					ControllerVersion yVer = new ControllerVersion(yVersion);
					
					if (_order == SortOrder.Ascending)
					{
						return xVer.CompareMajorMinorRevisionBuildTo(yVer);
					}
					
					return yVer.CompareMajorMinorRevisionBuildTo(xVer);
				}
				catch ( ArgumentException )
				{
					return 0;
				}
			}
		}
		
		/// <summary>
		/// Sorts rows by the text of DeviceUpdateState; Ascending returns Compare(y, x) and
		/// Descending returns Compare(x, y).
		/// </summary>
		private class OLVStatusComparer : IComparer
		{
			private SortOrder _order;

			public OLVStatusComparer( SortOrder order )
			{
				_order = order;
			}
			
			int IComparer.Compare( Object x, Object y )
			{
				UpdateDevice xDevice = (x as OLVListItem).RowObject as UpdateDevice;
				UpdateDevice yDevice = (y as OLVListItem).RowObject as UpdateDevice;
				if (_order == SortOrder.Ascending)
				{
					return String.Compare(yDevice.DeviceUpdateState, xDevice.DeviceUpdateState);
				}

				return String.Compare(xDevice.DeviceUpdateState, yDevice.DeviceUpdateState);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// A new delegate with the same target and method equals the one added in the
			// constructor, so each -= here removes that subscription.
			if( disposing )
			{
				//
				// Event handlers
				//
				m_agent.DeviceStatusChanged -= new DeviceStatusChangedEventHandler(OnDeviceStatusChanged);
				m_agent.ComponentStatusChanged -= new ComponentStatusChangedEventHandler(OnComponentStatusChanged);
				m_agent.DownloadedPackagesChanged -= new DownloadedPackagesChangedEventHandler(OnDownloadedPackagesChanged);
				m_agent.UpdatedPackagesChanged -= new UpdatedPackagesChangedEventHandler(OnUpdatedPackagesChanged);
				m_agent.AgentStateChanged -= new AgentStateChangedEventHandler(OnAgentStateChanged);
				m_agent.ReceivedInfoMessage -= new ReceivedInfoMessageEventHandler(OnReceivedInfoMessage);

				// USB VERSIONS
				m_agent.USBVersionsChanged -= new USBVersionsChangedHandler(OnUSBVersionsChanged);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Form UI
		/// <summary>
		/// Designer layout. deviceList_ draws its icons from smallImageList (18×18), which the
		/// constructor adds state images to. The Status column draws ProgressBar with the bar
		/// renderer, and the address and progress-detail columns start hidden. closeButton_ is the
		/// form's CancelButton, so Escape closes the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuForm));
			this.m_statusLabel = new System.Windows.Forms.Label();
			this.emailPanel_ = new System.Windows.Forms.Panel();
			this.deleteButton_ = new System.Windows.Forms.Button();
			this.setButton_ = new System.Windows.Forms.Button();
			this.usbUpdateStickInstructions = new System.Windows.Forms.LinkLabel();
			this.m_urlComboBox = new System.Windows.Forms.ComboBox();
			this.contextMenuStripURL_ = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.url_CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.url_CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.url_PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.url_SelectAllToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.url_RemoveCurrentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.url_RemoveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_versionCategory = new System.Windows.Forms.ComboBox();
			this.m_versionCombo = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.emailAddressComboBox_ = new System.Windows.Forms.ComboBox();
			this.contextMenuStripEmail_ = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.email_CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.email_CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.email_PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.email_SelectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.email_RemoveCurrentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.email_RemoveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.emailCheckBox_ = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.overallProgressBar_ = new System.Windows.Forms.ProgressBar();
			this.detailsLabel_ = new System.Windows.Forms.Label();
			this.detailLineLabel_ = new System.Windows.Forms.Label();
			this.cancelButton_ = new System.Windows.Forms.Button();
			this.updateButton_ = new System.Windows.Forms.Button();
			this.infoMessagePanel_ = new System.Windows.Forms.Panel();
			this.infoMessageTextBox_ = new System.Windows.Forms.TextBox();
			this.contextMenuStripDetails_ = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeButton_ = new System.Windows.Forms.Button();
			this.detailPanel_ = new System.Windows.Forms.Panel();
			this.detailsPictureBox_ = new System.Windows.Forms.PictureBox();
			this.doNotShowUpdateMessageCheckBox = new System.Windows.Forms.CheckBox();
			this.deviceList_ = new BrightIdeasSoftware.ObjectListView();
			this.olvColumnStatusImage = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnName = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnAddress = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnRoom = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnVersion = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnNewVersion = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnStatus = new BrightIdeasSoftware.OLVColumn();
			this.progressBarRenderer_ = new garvador.BarTextRenderer();
			this.olvColumnProgress = new BrightIdeasSoftware.OLVColumn();
			this.smallImageList = new System.Windows.Forms.ImageList(this.components);
			this.urlComboErrorProvider_ = new System.Windows.Forms.ErrorProvider(this.components);
			this.urlTimer = new System.Windows.Forms.Timer(this.components);
			this.progressPanel_ = new System.Windows.Forms.Panel();
			this.urlToolTip_ = new System.Windows.Forms.ToolTip(this.components);
			this.updateStatusPictureBox_ = new System.Windows.Forms.PictureBox();
			this.componentOptionsButton_ = new System.Windows.Forms.Button();
			this.emailPanel_.SuspendLayout();
			this.contextMenuStripURL_.SuspendLayout();
			this.contextMenuStripEmail_.SuspendLayout();
			this.infoMessagePanel_.SuspendLayout();
			this.contextMenuStripDetails_.SuspendLayout();
			this.detailPanel_.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.detailsPictureBox_)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceList_)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.urlComboErrorProvider_)).BeginInit();
			this.progressPanel_.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updateStatusPictureBox_)).BeginInit();
			this.SuspendLayout();
			// 
			// m_statusLabel
			// 
			this.m_statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_statusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_statusLabel.Location = new System.Drawing.Point(82, 33);
			this.m_statusLabel.Name = "m_statusLabel";
			this.m_statusLabel.Size = new System.Drawing.Size(840, 24);
			this.m_statusLabel.TabIndex = 12;
			this.m_statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// emailPanel_
			// 
			this.emailPanel_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.emailPanel_.Controls.Add(this.deleteButton_);
			this.emailPanel_.Controls.Add(this.setButton_);
			this.emailPanel_.Controls.Add(this.usbUpdateStickInstructions);
			this.emailPanel_.Controls.Add(this.m_urlComboBox);
			this.emailPanel_.Controls.Add(this.m_versionCategory);
			this.emailPanel_.Controls.Add(this.m_versionCombo);
			this.emailPanel_.Controls.Add(this.label2);
			this.emailPanel_.Controls.Add(this.label3);
			this.emailPanel_.Controls.Add(this.emailAddressComboBox_);
			this.emailPanel_.Controls.Add(this.label1);
			this.emailPanel_.Controls.Add(this.emailCheckBox_);
			this.emailPanel_.Location = new System.Drawing.Point(0, 336);
			this.emailPanel_.Name = "emailPanel_";
			this.emailPanel_.Size = new System.Drawing.Size(934, 102);
			this.emailPanel_.TabIndex = 13;
			// 
			// deleteButton_
			// 
			this.deleteButton_.Image = ((System.Drawing.Image)(resources.GetObject("deleteButton_.Image")));
			this.deleteButton_.Location = new System.Drawing.Point(643, 51);
			this.deleteButton_.Name = "deleteButton_";
			this.deleteButton_.Size = new System.Drawing.Size(24, 21);
			this.deleteButton_.TabIndex = 26;
			this.deleteButton_.UseVisualStyleBackColor = true;
			this.deleteButton_.Click += new System.EventHandler(this.deleteButton__Click);
			// 
			// setButton_
			// 
			this.setButton_.Image = ((System.Drawing.Image)(resources.GetObject("setButton_.Image")));
			this.setButton_.Location = new System.Drawing.Point(615, 51);
			this.setButton_.Name = "setButton_";
			this.setButton_.Size = new System.Drawing.Size(24, 21);
			this.setButton_.TabIndex = 25;
			this.setButton_.UseVisualStyleBackColor = true;
			this.setButton_.Click += new System.EventHandler(this.setButton__Click);
			// 
			// usbUpdateStickInstructions
			// 
			this.usbUpdateStickInstructions.AutoSize = true;
			this.usbUpdateStickInstructions.Location = new System.Drawing.Point(659, 82);
			this.usbUpdateStickInstructions.Name = "usbUpdateStickInstructions";
			this.usbUpdateStickInstructions.Size = new System.Drawing.Size(271, 17);
			this.usbUpdateStickInstructions.TabIndex = 24;
			this.usbUpdateStickInstructions.TabStop = true;
			this.usbUpdateStickInstructions.Text = "How to use a USB flash drive for updating";
			this.usbUpdateStickInstructions.Visible = false;
			this.usbUpdateStickInstructions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.usbUpdateStickInstructions_LinkClicked);
			// 
			// m_urlComboBox
			// 
			this.m_urlComboBox.ContextMenuStrip = this.contextMenuStripURL_;
			this.m_urlComboBox.FormattingEnabled = true;
			this.m_urlComboBox.Location = new System.Drawing.Point(180, 51);
			this.m_urlComboBox.Name = "m_urlComboBox";
			this.m_urlComboBox.Size = new System.Drawing.Size(431, 24);
			this.m_urlComboBox.TabIndex = 19;
			this.m_urlComboBox.SelectedIndexChanged += new System.EventHandler(this.m_urlComboBox_SelectedIndexChanged);
			this.m_urlComboBox.TextUpdate += new System.EventHandler(this.m_urlComboBox_TextUpdate);
			this.m_urlComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_urlComboBox_KeyDown);
			this.m_urlComboBox.MouseHover += new System.EventHandler(this.m_urlComboBox_MouseHover);
			// 
			// contextMenuStripURL_
			// 
			this.contextMenuStripURL_.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.contextMenuStripURL_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.url_CutToolStripMenuItem,
            this.url_CopyToolStripMenuItem,
            this.url_PasteToolStripMenuItem,
            this.toolStripSeparator1,
            this.url_SelectAllToolStripMenuItem4,
            this.toolStripSeparator2,
            this.url_RemoveCurrentToolStripMenuItem,
            this.url_RemoveAllToolStripMenuItem});
			this.contextMenuStripURL_.Name = "contextMenuStripURL_";
			this.contextMenuStripURL_.Size = new System.Drawing.Size(185, 160);
			this.contextMenuStripURL_.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripURL__Opening);
			// 
			// url_CutToolStripMenuItem
			// 
			this.url_CutToolStripMenuItem.Name = "url_CutToolStripMenuItem";
			this.url_CutToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.url_CutToolStripMenuItem.Text = "Cut";
			this.url_CutToolStripMenuItem.Click += new System.EventHandler(this.url_CutToolStripMenuItem_Click);
			// 
			// url_CopyToolStripMenuItem
			// 
			this.url_CopyToolStripMenuItem.Name = "url_CopyToolStripMenuItem";
			this.url_CopyToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.url_CopyToolStripMenuItem.Text = "Copy";
			this.url_CopyToolStripMenuItem.Click += new System.EventHandler(this.url_CopyToolStripMenuItem_Click);
			// 
			// url_PasteToolStripMenuItem
			// 
			this.url_PasteToolStripMenuItem.Name = "url_PasteToolStripMenuItem";
			this.url_PasteToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.url_PasteToolStripMenuItem.Text = "Paste";
			this.url_PasteToolStripMenuItem.Click += new System.EventHandler(this.url_PasteToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
			// 
			// url_SelectAllToolStripMenuItem4
			// 
			this.url_SelectAllToolStripMenuItem4.Name = "url_SelectAllToolStripMenuItem4";
			this.url_SelectAllToolStripMenuItem4.Size = new System.Drawing.Size(184, 24);
			this.url_SelectAllToolStripMenuItem4.Text = "Select All";
			this.url_SelectAllToolStripMenuItem4.Click += new System.EventHandler(this.url_SelectAllToolStripMenuItem4_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(181, 6);
			// 
			// url_RemoveCurrentToolStripMenuItem
			// 
			this.url_RemoveCurrentToolStripMenuItem.Name = "url_RemoveCurrentToolStripMenuItem";
			this.url_RemoveCurrentToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.url_RemoveCurrentToolStripMenuItem.Text = "Remove Current";
			this.url_RemoveCurrentToolStripMenuItem.Click += new System.EventHandler(this.url_RemoveCurrentToolStripMenuItem_Click);
			// 
			// url_RemoveAllToolStripMenuItem
			// 
			this.url_RemoveAllToolStripMenuItem.Name = "url_RemoveAllToolStripMenuItem";
			this.url_RemoveAllToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.url_RemoveAllToolStripMenuItem.Text = "Remove All";
			this.url_RemoveAllToolStripMenuItem.Click += new System.EventHandler(this.url_RemoveAllToolStripMenuItem_Click);
			// 
			// m_versionCategory
			// 
			this.m_versionCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_versionCategory.Location = new System.Drawing.Point(182, 78);
			this.m_versionCategory.Name = "m_versionCategory";
			this.m_versionCategory.Size = new System.Drawing.Size(79, 24);
			this.m_versionCategory.TabIndex = 15;
			this.m_versionCategory.SelectedIndexChanged += new System.EventHandler(this.m_versionCategory_SelectedIndexChanged);
			// 
			// m_versionCombo
			// 
			this.m_versionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_versionCombo.Location = new System.Drawing.Point(267, 78);
			this.m_versionCombo.Name = "m_versionCombo";
			this.m_versionCombo.Size = new System.Drawing.Size(160, 24);
			this.m_versionCombo.TabIndex = 16;
			this.m_versionCombo.SelectedIndexChanged += new System.EventHandler(this.m_versionCombo_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(107, 82);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 17);
			this.label2.TabIndex = 14;
			this.label2.Text = "Version";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(107, 55);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(86, 17);
			this.label3.TabIndex = 12;
			this.label3.Text = "Update URL";
			// 
			// emailAddressComboBox_
			// 
			this.emailAddressComboBox_.ContextMenuStrip = this.contextMenuStripEmail_;
			this.emailAddressComboBox_.FormattingEnabled = true;
			this.emailAddressComboBox_.Location = new System.Drawing.Point(293, 6);
			this.emailAddressComboBox_.Name = "emailAddressComboBox_";
			this.emailAddressComboBox_.Size = new System.Drawing.Size(318, 24);
			this.emailAddressComboBox_.TabIndex = 5;
			this.emailAddressComboBox_.Leave += new System.EventHandler(this.emailAddressComboBox__Leave);
			// 
			// contextMenuStripEmail_
			// 
			this.contextMenuStripEmail_.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.contextMenuStripEmail_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.email_CutToolStripMenuItem,
            this.email_CopyToolStripMenuItem,
            this.email_PasteToolStripMenuItem,
            this.toolStripSeparator3,
            this.email_SelectAllToolStripMenuItem,
            this.toolStripSeparator4,
            this.email_RemoveCurrentToolStripMenuItem,
            this.email_RemoveAllToolStripMenuItem});
			this.contextMenuStripEmail_.Name = "contextMenuStripURL_";
			this.contextMenuStripEmail_.Size = new System.Drawing.Size(185, 160);
			this.contextMenuStripEmail_.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripEmail__Opening);
			// 
			// email_CutToolStripMenuItem
			// 
			this.email_CutToolStripMenuItem.Name = "email_CutToolStripMenuItem";
			this.email_CutToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.email_CutToolStripMenuItem.Text = "Cut";
			this.email_CutToolStripMenuItem.Click += new System.EventHandler(this.email_CutToolStripMenuItem_Click);
			// 
			// email_CopyToolStripMenuItem
			// 
			this.email_CopyToolStripMenuItem.Name = "email_CopyToolStripMenuItem";
			this.email_CopyToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.email_CopyToolStripMenuItem.Text = "Copy";
			this.email_CopyToolStripMenuItem.Click += new System.EventHandler(this.email_CopyToolStripMenuItem_Click);
			// 
			// email_PasteToolStripMenuItem
			// 
			this.email_PasteToolStripMenuItem.Name = "email_PasteToolStripMenuItem";
			this.email_PasteToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.email_PasteToolStripMenuItem.Text = "Paste";
			this.email_PasteToolStripMenuItem.Click += new System.EventHandler(this.email_PasteToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(181, 6);
			// 
			// email_SelectAllToolStripMenuItem
			// 
			this.email_SelectAllToolStripMenuItem.Name = "email_SelectAllToolStripMenuItem";
			this.email_SelectAllToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.email_SelectAllToolStripMenuItem.Text = "Select All";
			this.email_SelectAllToolStripMenuItem.Click += new System.EventHandler(this.email_SelectAllToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(181, 6);
			// 
			// email_RemoveCurrentToolStripMenuItem
			// 
			this.email_RemoveCurrentToolStripMenuItem.Name = "email_RemoveCurrentToolStripMenuItem";
			this.email_RemoveCurrentToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.email_RemoveCurrentToolStripMenuItem.Text = "Remove Current";
			this.email_RemoveCurrentToolStripMenuItem.Click += new System.EventHandler(this.email_RemoveCurrentToolStripMenuItem_Click);
			// 
			// email_RemoveAllToolStripMenuItem
			// 
			this.email_RemoveAllToolStripMenuItem.Name = "email_RemoveAllToolStripMenuItem";
			this.email_RemoveAllToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
			this.email_RemoveAllToolStripMenuItem.Text = "Remove All";
			this.email_RemoveAllToolStripMenuItem.Click += new System.EventHandler(this.email_RemoveAllToolStripMenuItem_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(127, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(367, 17);
			this.label1.TabIndex = 4;
			this.label1.Text = "E-mail Notifications and Remote Access must be enabled";
			// 
			// emailCheckBox_
			// 
			this.emailCheckBox_.AutoSize = true;
			this.emailCheckBox_.Location = new System.Drawing.Point(110, 8);
			this.emailCheckBox_.Name = "emailCheckBox_";
			this.emailCheckBox_.Size = new System.Drawing.Size(231, 21);
			this.emailCheckBox_.TabIndex = 2;
			this.emailCheckBox_.Text = "Send an e-mail when finished to";
			this.emailCheckBox_.UseVisualStyleBackColor = true;
			this.emailCheckBox_.CheckedChanged += new System.EventHandler(this.emailCheckBox__CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(114, 17);
			this.label4.TabIndex = 20;
			this.label4.Text = "Overall Progress";
			// 
			// overallProgressBar_
			// 
			this.overallProgressBar_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.overallProgressBar_.Location = new System.Drawing.Point(110, 4);
			this.overallProgressBar_.Name = "overallProgressBar_";
			this.overallProgressBar_.Size = new System.Drawing.Size(812, 16);
			this.overallProgressBar_.Step = 1;
			this.overallProgressBar_.TabIndex = 0;
			// 
			// detailsLabel_
			// 
			this.detailsLabel_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.detailsLabel_.AutoSize = true;
			this.detailsLabel_.Location = new System.Drawing.Point(35, 6);
			this.detailsLabel_.Name = "detailsLabel_";
			this.detailsLabel_.Size = new System.Drawing.Size(51, 17);
			this.detailsLabel_.TabIndex = 11;
			this.detailsLabel_.Text = "Details";
			this.detailsLabel_.Click += new System.EventHandler(this.detailsLabel__Click);
			// 
			// detailLineLabel_
			// 
			this.detailLineLabel_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.detailLineLabel_.BackColor = System.Drawing.Color.Transparent;
			this.detailLineLabel_.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.detailLineLabel_.Location = new System.Drawing.Point(12, 26);
			this.detailLineLabel_.Name = "detailLineLabel_";
			this.detailLineLabel_.Size = new System.Drawing.Size(910, 3);
			this.detailLineLabel_.TabIndex = 9;
			// 
			// cancelButton_
			// 
			this.cancelButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton_.Location = new System.Drawing.Point(704, 605);
			this.cancelButton_.Name = "cancelButton_";
			this.cancelButton_.Size = new System.Drawing.Size(108, 23);
			this.cancelButton_.TabIndex = 8;
			this.cancelButton_.Text = "Cancel Update";
			this.cancelButton_.UseVisualStyleBackColor = true;
			this.cancelButton_.Click += new System.EventHandler(this.cancelButton__Click);
			// 
			// updateButton_
			// 
			this.updateButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.updateButton_.Location = new System.Drawing.Point(620, 605);
			this.updateButton_.Name = "updateButton_";
			this.updateButton_.Size = new System.Drawing.Size(75, 23);
			this.updateButton_.TabIndex = 7;
			this.updateButton_.Text = "Update";
			this.updateButton_.UseVisualStyleBackColor = true;
			this.updateButton_.Click += new System.EventHandler(this.updateButton__Click);
			// 
			// infoMessagePanel_
			// 
			this.infoMessagePanel_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.infoMessagePanel_.Controls.Add(this.infoMessageTextBox_);
			this.infoMessagePanel_.Location = new System.Drawing.Point(0, 470);
			this.infoMessagePanel_.Name = "infoMessagePanel_";
			this.infoMessagePanel_.Size = new System.Drawing.Size(934, 126);
			this.infoMessagePanel_.TabIndex = 14;
			// 
			// infoMessageTextBox_
			// 
			this.infoMessageTextBox_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.infoMessageTextBox_.BackColor = System.Drawing.SystemColors.Control;
			this.infoMessageTextBox_.ContextMenuStrip = this.contextMenuStripDetails_;
			this.infoMessageTextBox_.Location = new System.Drawing.Point(12, 4);
			this.infoMessageTextBox_.Multiline = true;
			this.infoMessageTextBox_.Name = "infoMessageTextBox_";
			this.infoMessageTextBox_.ReadOnly = true;
			this.infoMessageTextBox_.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.infoMessageTextBox_.Size = new System.Drawing.Size(910, 116);
			this.infoMessageTextBox_.TabIndex = 0;
			// 
			// contextMenuStripDetails_
			// 
			this.contextMenuStripDetails_.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.contextMenuStripDetails_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.selectAllToolStripMenuItem});
			this.contextMenuStripDetails_.Name = "contextMenuStripDetails_";
			this.contextMenuStripDetails_.Size = new System.Drawing.Size(193, 52);
			this.contextMenuStripDetails_.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDetails__Opening);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(192, 24);
			this.copyToolStripMenuItem.Text = "Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(192, 24);
			this.selectAllToolStripMenuItem.Text = "Select All";
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
			// 
			// closeButton_
			// 
			this.closeButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton_.Location = new System.Drawing.Point(847, 605);
			this.closeButton_.Name = "closeButton_";
			this.closeButton_.Size = new System.Drawing.Size(75, 23);
			this.closeButton_.TabIndex = 12;
			this.closeButton_.Text = "Close";
			this.closeButton_.UseVisualStyleBackColor = true;
			// 
			// detailPanel_
			// 
			this.detailPanel_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.detailPanel_.Controls.Add(this.detailsLabel_);
			this.detailPanel_.Controls.Add(this.detailLineLabel_);
			this.detailPanel_.Controls.Add(this.detailsPictureBox_);
			this.detailPanel_.Location = new System.Drawing.Point(0, 438);
			this.detailPanel_.Name = "detailPanel_";
			this.detailPanel_.Size = new System.Drawing.Size(934, 30);
			this.detailPanel_.TabIndex = 15;
			// 
			// detailsPictureBox_
			// 
			this.detailsPictureBox_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.detailsPictureBox_.Location = new System.Drawing.Point(12, 4);
			this.detailsPictureBox_.Name = "detailsPictureBox_";
			this.detailsPictureBox_.Size = new System.Drawing.Size(16, 16);
			this.detailsPictureBox_.TabIndex = 10;
			this.detailsPictureBox_.TabStop = false;
			this.detailsPictureBox_.Click += new System.EventHandler(this.detailsPictureBox_Click);
			// 
			// doNotShowUpdateMessageCheckBox
			// 
			this.doNotShowUpdateMessageCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.doNotShowUpdateMessageCheckBox.AutoSize = true;
			this.doNotShowUpdateMessageCheckBox.Location = new System.Drawing.Point(13, 604);
			this.doNotShowUpdateMessageCheckBox.Name = "doNotShowUpdateMessageCheckBox";
			this.doNotShowUpdateMessageCheckBox.Size = new System.Drawing.Size(429, 21);
			this.doNotShowUpdateMessageCheckBox.TabIndex = 16;
			this.doNotShowUpdateMessageCheckBox.Text = "Do not show \"Begin Update\" message when starting an update.";
			this.doNotShowUpdateMessageCheckBox.UseVisualStyleBackColor = true;
			// 
			// deviceList_
			// 
			this.deviceList_.AllColumns.Add(this.olvColumnStatusImage);
			this.deviceList_.AllColumns.Add(this.olvColumnName);
			this.deviceList_.AllColumns.Add(this.olvColumnAddress);
			this.deviceList_.AllColumns.Add(this.olvColumnRoom);
			this.deviceList_.AllColumns.Add(this.olvColumnVersion);
			this.deviceList_.AllColumns.Add(this.olvColumnNewVersion);
			this.deviceList_.AllColumns.Add(this.olvColumnStatus);
			this.deviceList_.AllColumns.Add(this.olvColumnProgress);
			this.deviceList_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.deviceList_.CellEditUseWholeCell = false;
			this.deviceList_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnStatusImage,
            this.olvColumnName,
            this.olvColumnRoom,
            this.olvColumnVersion,
            this.olvColumnNewVersion,
            this.olvColumnStatus});
			this.deviceList_.Cursor = System.Windows.Forms.Cursors.Default;
			this.deviceList_.FullRowSelect = true;
			this.deviceList_.HasCollapsibleGroups = false;
			this.deviceList_.HideSelection = false;
			this.deviceList_.Location = new System.Drawing.Point(15, 83);
			this.deviceList_.MultiSelect = false;
			this.deviceList_.Name = "deviceList_";
			this.deviceList_.RowHeight = 22;
			this.deviceList_.ShowCommandMenuOnRightClick = true;
			this.deviceList_.ShowFilterMenuOnRightClick = false;
			this.deviceList_.ShowGroups = false;
			this.deviceList_.ShowImagesOnSubItems = true;
			this.deviceList_.Size = new System.Drawing.Size(910, 221);
			this.deviceList_.SmallImageList = this.smallImageList;
			this.deviceList_.SortGroupItemsByPrimaryColumn = false;
			this.deviceList_.TabIndex = 10;
			this.deviceList_.UseCompatibleStateImageBehavior = false;
			this.deviceList_.UseHotItem = true;
			this.deviceList_.UseTranslucentHotItem = true;
			this.deviceList_.View = System.Windows.Forms.View.Details;
			this.deviceList_.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.deviceList__CellToolTipShowing);
			this.deviceList_.FormatRow += new System.EventHandler<BrightIdeasSoftware.FormatRowEventArgs>(this.deviceList__FormatRow);
			// 
			// olvColumnStatusImage
			// 
			this.olvColumnStatusImage.Groupable = false;
			this.olvColumnStatusImage.Hideable = false;
			this.olvColumnStatusImage.IsEditable = false;
			this.olvColumnStatusImage.MaximumWidth = 25;
			this.olvColumnStatusImage.MinimumWidth = 25;
			this.olvColumnStatusImage.Searchable = false;
			this.olvColumnStatusImage.ShowTextInHeader = false;
			this.olvColumnStatusImage.Text = "";
			this.olvColumnStatusImage.Width = 25;
			// 
			// olvColumnName
			// 
			this.olvColumnName.AspectName = "Name";
			this.olvColumnName.Groupable = false;
			this.olvColumnName.Hideable = false;
			this.olvColumnName.IsEditable = false;
			this.olvColumnName.Text = "Name";
			this.olvColumnName.Width = 210;
			// 
			// olvColumnAddress
			// 
			this.olvColumnAddress.AspectName = "Address";
			this.olvColumnAddress.DisplayIndex = 2;
			this.olvColumnAddress.Groupable = false;
			this.olvColumnAddress.IsEditable = false;
			this.olvColumnAddress.IsVisible = false;
			this.olvColumnAddress.MaximumWidth = 140;
			this.olvColumnAddress.MinimumWidth = 50;
			this.olvColumnAddress.Text = "IP Address";
			this.olvColumnAddress.Width = 100;
			// 
			// olvColumnRoom
			// 
			this.olvColumnRoom.AspectName = "Room";
			this.olvColumnRoom.IsEditable = false;
			this.olvColumnRoom.Text = "Room";
			this.olvColumnRoom.Width = 120;
			// 
			// olvColumnVersion
			// 
			this.olvColumnVersion.AspectName = "DeviceVersion";
			this.olvColumnVersion.Groupable = false;
			this.olvColumnVersion.IsEditable = false;
			this.olvColumnVersion.Text = "Current Version";
			this.olvColumnVersion.Width = 125;
			// 
			// olvColumnNewVersion
			// 
			this.olvColumnNewVersion.AspectName = "UpdateVersion";
			this.olvColumnNewVersion.Groupable = false;
			this.olvColumnNewVersion.IsEditable = false;
			this.olvColumnNewVersion.Text = "New Version";
			this.olvColumnNewVersion.Width = 125;
			// 
			// olvColumnStatus
			// 
			this.olvColumnStatus.AspectName = "ProgressBar";
			this.olvColumnStatus.FillsFreeSpace = true;
			this.olvColumnStatus.Groupable = false;
			this.olvColumnStatus.IsEditable = false;
			this.olvColumnStatus.Renderer = this.progressBarRenderer_;
			this.olvColumnStatus.Text = "Status";
			this.olvColumnStatus.Width = 300;
			// 
			// progressBarRenderer_
			// 
			this.progressBarRenderer_.FillColor = System.Drawing.Color.Black;
			this.progressBarRenderer_.FrameColor = System.Drawing.Color.Transparent;
			this.progressBarRenderer_.GradientEndColor = System.Drawing.Color.LimeGreen;
			this.progressBarRenderer_.GradientStartColor = System.Drawing.Color.PaleGreen;
			this.progressBarRenderer_.MaximumValue = 1000;
			this.progressBarRenderer_.MaximumWidth = 800;
			this.progressBarRenderer_.MinimumValue = 25;
			// 
			// olvColumnProgress
			// 
			this.olvColumnProgress.AspectName = "Progress";
			this.olvColumnProgress.DisplayIndex = 5;
			this.olvColumnProgress.Groupable = false;
			this.olvColumnProgress.IsEditable = false;
			this.olvColumnProgress.IsVisible = false;
			this.olvColumnProgress.Text = "Progress Details";
			this.olvColumnProgress.Width = 90;
			// 
			// smallImageList
			// 
			this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.smallImageList.ImageSize = new System.Drawing.Size(18, 18);
			this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// urlComboErrorProvider_
			// 
			this.urlComboErrorProvider_.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.urlComboErrorProvider_.ContainerControl = this;
			// 
			// urlTimer
			// 
			this.urlTimer.Interval = 1500;
			this.urlTimer.Tick += new System.EventHandler(this.urlTimer_Tick);
			// 
			// progressPanel_
			// 
			this.progressPanel_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressPanel_.Controls.Add(this.overallProgressBar_);
			this.progressPanel_.Controls.Add(this.label4);
			this.progressPanel_.Location = new System.Drawing.Point(0, 311);
			this.progressPanel_.Name = "progressPanel_";
			this.progressPanel_.Size = new System.Drawing.Size(934, 28);
			this.progressPanel_.TabIndex = 17;
			// 
			// urlToolTip_
			// 
			this.urlToolTip_.AutomaticDelay = 1000;
			this.urlToolTip_.AutoPopDelay = 5000;
			this.urlToolTip_.InitialDelay = 1000;
			this.urlToolTip_.ReshowDelay = 200;
			// 
			// updateStatusPictureBox_
			// 
			this.updateStatusPictureBox_.Location = new System.Drawing.Point(12, 13);
			this.updateStatusPictureBox_.Name = "updateStatusPictureBox_";
			this.updateStatusPictureBox_.Size = new System.Drawing.Size(64, 64);
			this.updateStatusPictureBox_.TabIndex = 11;
			this.updateStatusPictureBox_.TabStop = false;
			// 
			// componentOptionsButton_
			// 
			this.componentOptionsButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.componentOptionsButton_.Location = new System.Drawing.Point(371, 605);
			this.componentOptionsButton_.Name = "componentOptionsButton_";
			this.componentOptionsButton_.Size = new System.Drawing.Size(108, 23);
			this.componentOptionsButton_.TabIndex = 18;
			this.componentOptionsButton_.Text = "Component Options";
			this.componentOptionsButton_.UseVisualStyleBackColor = true;
			this.componentOptionsButton_.Visible = false;
			this.componentOptionsButton_.Click += new System.EventHandler(this.componentOptionsButton__Click);
			// 
			// MenuForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoScroll = true;
			this.CancelButton = this.closeButton_;
			this.ClientSize = new System.Drawing.Size(934, 637);
			this.Controls.Add(this.componentOptionsButton_);
			this.Controls.Add(this.doNotShowUpdateMessageCheckBox);
			this.Controls.Add(this.infoMessagePanel_);
			this.Controls.Add(this.detailPanel_);
			this.Controls.Add(this.emailPanel_);
			this.Controls.Add(this.progressPanel_);
			this.Controls.Add(this.updateStatusPictureBox_);
			this.Controls.Add(this.m_statusLabel);
			this.Controls.Add(this.deviceList_);
			this.Controls.Add(this.cancelButton_);
			this.Controls.Add(this.closeButton_);
			this.Controls.Add(this.updateButton_);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(700, 550);
			this.Name = "MenuForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Update Manager";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MenuForm_FormClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Shown += new System.EventHandler(this.MenuForm_Shown);
			this.Leave += new System.EventHandler(this.MenuForm_Leave);
			this.emailPanel_.ResumeLayout(false);
			this.emailPanel_.PerformLayout();
			this.contextMenuStripURL_.ResumeLayout(false);
			this.contextMenuStripEmail_.ResumeLayout(false);
			this.infoMessagePanel_.ResumeLayout(false);
			this.infoMessagePanel_.PerformLayout();
			this.contextMenuStripDetails_.ResumeLayout(false);
			this.detailPanel_.ResumeLayout(false);
			this.detailPanel_.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.detailsPictureBox_)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceList_)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.urlComboErrorProvider_)).EndInit();
			this.progressPanel_.ResumeLayout(false);
			this.progressPanel_.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.updateStatusPictureBox_)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
        #endregion

        /// <summary>
        /// Asks before cancelling and adds a warning when the controller locale is neither "C" nor
        /// "en-us". If reading the locale throws NullReferenceException, the click ends without
        /// asking. Only Yes cancels the pending updates.
        /// </summary>
        private void cancelButton__Click(object sender, System.EventArgs e)
		{
			string promptMessage = "";
			try
			{
				Quasario.Client.Controller.LocaleInfo info = C4System.Instance.Controller.GetLocale();
				if (info.Locale != "C" && info.Locale != "en-us")
				{
					promptMessage += "This system has a non-default locale. If updating from a version prior to 2.10.0, canceling the update will cause the locale to be re-applied, and Director will restart.\n\n";
				}
			}
			catch (NullReferenceException)
			{
				return;
			}

			promptMessage += "Do you want to cancel all downloads and any updates that have not started yet?";
			DialogResult result = MessageBox.Show(this, promptMessage, "Update Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				if (m_agent != null)
				{
					m_agent.CancelPendingUpdates();
				}
			}
		}

		/// <summary>
		/// The selected text is copied to the clipboard and then cleared, so Cut leaves only the
		/// unselected part of the URL.
		/// </summary>
		private void url_CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// Get the currently selected text and copy to the clipboard
			System.Windows.Forms.Clipboard.SetData(System.Windows.Forms.DataFormats.Text, m_urlComboBox.SelectedText);

			// Remove the selected text
			m_urlComboBox.SelectedText = String.Empty;
        }

		private void url_CopyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Get the currently selected text and copy to the clipboard
			System.Windows.Forms.Clipboard.SetData(System.Windows.Forms.DataFormats.Text, m_urlComboBox.SelectedText);
		}

		/// <summary>
		/// Replaces the selection, or inserts at the caret, with the clipboard text.
		/// </summary>
		private void url_PasteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Copies the text currently in the clipboard to the URL at the insertion point.
			m_urlComboBox.SelectedText = System.Windows.Forms.Clipboard.GetText();
		}

        private void url_SelectAllToolStripMenuItem4_Click(object sender, EventArgs e)
        {
			// Select all of the text
			m_urlComboBox.SelectAll();
		}

		/// <summary>
		/// Removes the selected URL from both the project's update manager and the combo. If any
		/// remain, the first is selected, which raises SelectedIndexChanged and refreshes. If none
		/// remain, the default URL is put back and everything is refreshed.
		/// </summary>
		private void RemoveUrl()
		{
			//This is just to be safe..
			if (m_urlComboBox.Items.Count > 0 && m_urlComboBox.SelectedItem != null)
			{
				//Remove the selected url from the project
				C4System.Instance.UpdateManager.RemoveURL(m_urlComboBox.SelectedItem);

				//Remove the item from the combo box
				m_urlComboBox.Items.Remove(m_urlComboBox.SelectedItem);

				//Make sure the combo updates..
				if (m_urlComboBox.Items.Count > 0)
				{
					m_urlComboBox.SelectedItem = m_urlComboBox.Items[0];
				}
				else
				{
					URL = m_agent.DefaultURL;
					RefreshAll();
				}
			}
		}

        private void url_RemoveCurrentToolStripMenuItem_Click(object sender, EventArgs e)
        {
			RemoveUrl();
		}
		/// <summary>
		/// Clears every saved URL, then puts the agent's default back at the top and selects it, so
		/// the combo never stays empty.
		/// </summary>
		private void url_RemoveAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Remove all the urls currently saved
			m_urlComboBox.Items.Clear();
			m_urlComboBox.Text = "";
			C4System.Instance.UpdateManager.RemoveAllURLs();

			// Since that will remove the default URL, put that back in the URL list
			this.URL = m_agent.DefaultURL;
			RefreshAll();
		}
		private void usbUpdateStickInstructions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
			MessageBox.Show("Please follow these steps to use a USB flash drive for update purposes:\n\n" +
							"1. Make sure the USB stick is formatted with the FAT32 file system\n" +
							"2. Create a folder \"quasario_packages\" in the root directory\n" +
							"3. Safely remove the USB flash drive from your computer\n" +
							"4. Plug the USB flash drive into the master controller\n" +
							"5. Start the update\n\n", "Instructions", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		/// <summary>
		/// Set is disabled first. A URL not yet in the list must pass IsURLValid; if it fails, an
		/// error is shown and Set stays disabled until TextUpdate sees a valid URL. Accepted text
		/// is added at the top and selected, then everything is refreshed.
		/// </summary>
		private void AddUrlToCombo()
		{
			// Disable the button so we don't do this twice
			setButton_.Enabled = false;
			
			// Make sure it is not already in the list
			if (!m_urlComboBox.Items.Contains(URL))
			{
				if (!IsURLValid())
				{
					log.ErrorFormat("Error: Invalid URL: {0}.", URL);
					MessageBox.Show(this, "Invalid URL.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			
				// put it into the list
				m_urlComboBox.Items.Insert(0, m_urlComboBox.Text);
				m_urlComboBox.SelectedItem = m_urlComboBox.Items[0];
			}

			//Enable delete button if we have at least 1 saved
			deleteButton_.Enabled = m_urlComboBox.Items.Count > 0;
			RefreshAll();
		}
		private void setButton__Click(object sender, System.EventArgs e)
		{
			AddUrlToCombo();
		}
		/// <summary>
		/// Enter adds the typed URL only if it is a well-formed absolute URI; otherwise the key
		/// does nothing here.
		/// </summary>
		private void m_urlComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Check for the Return key.
			if (e.KeyCode == Keys.Return)
			{
				// If the URL is valid, add it to the dropdown.
				string url = m_urlComboBox.Text.Trim();
				if (!String.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
				{
					AddUrlToCombo();
				}
        	}
		}
		/// <summary>
		/// Remove Current is enabled only when a saved item is selected, and Cut and Copy only when
		/// there is selected text.
		/// </summary>
		private void contextMenuStripURL__Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			String url = m_urlComboBox.Text.Trim();

			// If the URL is selected, Remove will be enabled, otherwise it will be disabled.
			if (m_urlComboBox.SelectedItem != null)
				url_RemoveCurrentToolStripMenuItem.Enabled = true;
			else
				url_RemoveCurrentToolStripMenuItem.Enabled = false;

			// If there is text selected, enable the Cut and Copy menu items, otherwise disable them.
			if (m_urlComboBox.SelectedText.Length > 0)
			{
				url_CutToolStripMenuItem.Enabled = true;
				url_CopyToolStripMenuItem.Enabled = true;
			}
			else
			{
				url_CutToolStripMenuItem.Enabled = false;
				url_CopyToolStripMenuItem.Enabled = false;
			}
		}

		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
			infoMessageTextBox_.Copy();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
			infoMessageTextBox_.SelectAll();
        }

        /// <summary>
        /// Copy is enabled only when text is selected in the details box; Select All is always
        /// available.
        /// </summary>
        private void contextMenuStripDetails__Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// If there is text selected, enable the Copy menu item, otherwise disable it.
			if (infoMessageTextBox_.SelectionLength > 0)
			{
				copyToolStripMenuItem.Enabled = true;
			}
			else
			{
				copyToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// The hint is attached on hover, and urlToolTip_ shows it after its 1000 ms initial delay.
		/// </summary>
		private void m_urlComboBox_MouseHover(object sender, EventArgs e)
		{
			urlToolTip_.SetToolTip(m_urlComboBox, "Right click for more options.");
        }
        /// <summary>
        /// Works the same way as the URL Cut item, but on the e-mail combo.
        /// </summary>
        private void email_CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// Get the currently selected text and copy to the clipboard
			System.Windows.Forms.Clipboard.SetData(System.Windows.Forms.DataFormats.Text, emailAddressComboBox_.SelectedText);

			// Remove the selected text
			emailAddressComboBox_.SelectedText = String.Empty;
		}

		private void email_CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// Get the currently selected text and copy to the clipboard
			System.Windows.Forms.Clipboard.SetData(System.Windows.Forms.DataFormats.Text, emailAddressComboBox_.SelectedText);
		}

		private void email_PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// Copies the text currently in the clipboard to the e-mail address at the insertion point.
			emailAddressComboBox_.SelectedText = System.Windows.Forms.Clipboard.GetText();
		}

		private void email_SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// Select all of the text
			emailAddressComboBox_.SelectAll();
		}

		/// <summary>
		/// Changes only the combo; the saved list changes when UpdateSettings next runs.
		/// </summary>
		private void email_RemoveCurrentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//This is just to be safe..
			if (emailAddressComboBox_.Items.Count > 0 && emailAddressComboBox_.SelectedItem != null)
			{
				//Remove the item from the combo box
				emailAddressComboBox_.Items.Remove(emailAddressComboBox_.SelectedItem);

				//Make sure the combo updates..
				if (emailAddressComboBox_.Items.Count > 0)
				{
					emailAddressComboBox_.SelectedItem = emailAddressComboBox_.Items[0];
				}
			}
		}
		/// <summary>
		/// Empties the combo and its text; because UpdateSettings skips an empty list, the saved
		/// addresses stay as they were.
		/// </summary>
		private void email_RemoveAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Remove all the e-mail addresses currently saved
			emailAddressComboBox_.Items.Clear();
			emailAddressComboBox_.Text = "";
		}

		/// <summary>
		/// Remove Current is enabled only when an address is selected, and Cut and Copy only when
		/// there is selected text.
		/// </summary>
		private void contextMenuStripEmail__Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			String url = emailAddressComboBox_.Text.Trim();

			// If an address is selected, Remove will be enabled, otherwise it will be disabled.
			if (emailAddressComboBox_.SelectedItem != null)
				email_RemoveCurrentToolStripMenuItem.Enabled = true;
			else
				email_RemoveCurrentToolStripMenuItem.Enabled = false;

			// If there is text selected, enable the Cut and Copy menu items, otherwise disable them.
			if (emailAddressComboBox_.SelectedText.Length > 0)
			{
				email_CutToolStripMenuItem.Enabled = true;
				email_CopyToolStripMenuItem.Enabled = true;
			}
			else
			{
				email_CutToolStripMenuItem.Enabled = false;
				email_CopyToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// The delete button does the same as the Remove Current menu item.
		/// </summary>
		private void deleteButton__Click(object sender, EventArgs e)
		{
			RemoveUrl();
		}

		private void MenuForm_Shown(object sender, EventArgs e)
		{

		}
		
		/// <summary>
		/// Opens the component options dialog, seeded with the last reported component location or
		/// the default. On OK it refreshes component status at the chosen location, updates the
		/// components if asked, and queries the repositories again. A NullReferenceException is
		/// logged at debug level.
		/// </summary>
		private void componentOptionsButton__Click(object sender, EventArgs e)
		{
			try
			{
				EditComponentUpdateForm f = new EditComponentUpdateForm();
				if (String.IsNullOrEmpty(m_componentUrl))
				{
					f.ComponentUpdateLocation = "http://update.vendor.example/production/release";
				}
				else
				{
					f.ComponentUpdateLocation = m_componentUrl;
				}
				if (f.ShowDialog() == DialogResult.OK)
				{
					m_agent.RefreshComponentStatus(f.ComponentUpdateLocation);
					if (f.UpdateComponents)
					{
						m_agent.UpdateComponents();
					}
					m_agent.GetComponentRepositories();
				}
			}
			catch (NullReferenceException ex)
			{
				log.Debug(ex);
			}
		}
		/// <summary>
		/// Alt+Shift+C reveals the hidden Component Options button and returns true so the key goes
		/// no further; every other key goes to the base handling.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
		{
			if (keyData == (Keys.C | Keys.Shift | Keys.Alt) )
			{
				// show C4 component options, will open a form will show the currently known URI of C4 components.
				// that URL can be edited and C4 components can then be updated
				this.componentOptionsButton_.Visible = true;
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
