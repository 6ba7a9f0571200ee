using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The program's view of the home's system: the connection to the Director (Controller), the
	/// project's item tree (ItemManager, SystemRoot), driver files (ConfigDataManager) and files
	/// (FileManager). One per program: C4System.Instance.
	///
	/// The Director's events are read on a reader thread, which keeps the item tree in step; the
	/// Item* and SystemChanged events, InternalMessage and driver data (IDriver.OnDataToUI) are
	/// then raised on the thread that called Initialize or ConnectToController when that thread
	/// has a SynchronizationContext (the UI thread), else on the reader thread.
	/// </summary>
	public partial class C4System
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Which program this is.
		/// </summary>
		public enum appTarget
		{
			COMPOSERPRO,
			COMPOSER_HE,
			ComposerHomeEdition = COMPOSER_HE,
			CUSTOMER,
			DIRECTORAGENT,
			HOMEENVOY,
			MCEDESIGNER,
			REVIVE_COMPOSER,
			TARGETDLLSRPMANAGETR
		}

		private static readonly C4System s_instance = new C4System();

		private readonly Controller m_controller;
		private readonly ItemManager m_itemManager;
		private readonly ConfigDataManager m_configDataManager;
		private readonly FileManager m_fileManager = new FileManager();
		private SynchronizationContext m_context;
		private int m_contextThreadId;
		private Control m_invoker;
		private ControllerVersion m_controllerVersion = new ControllerVersion("0.0.0.0");
		private ControllerVersion m_applicationVersion = new ControllerVersion("0.0.0.0");
		private DirectorInfo m_directorInfo = new DirectorInfo();
		private string m_applicationSession = Guid.NewGuid().ToString();
		private bool m_preInitialized;

		public static C4System Instance
		{
			get { return s_instance; }
		}

		private C4System()
		{
			m_controller = new Controller(this);
			m_itemManager = new ItemManager(this);
			m_configDataManager = new ConfigDataManager(this);
			m_mediaManager = new MediaManager(this);
			DirectorEvent += OnMediaSessionEvent;
		}

		#region Start

		/// <summary>
		/// The first call of the program: sets the session id and application version, and lets
		/// plug-ins find assemblies in the drivers folder.
		/// </summary>
		public void PreInitialize()
		{
			if (m_preInitialized)
			{
				return;
			}
			m_preInitialized = true;
			m_applicationSession = Guid.NewGuid().ToString();
			Assembly entry = Assembly.GetEntryAssembly();
			if (entry != null)
			{
				m_applicationVersion = new ControllerVersion(entry.GetName().Version.ToString());
			}
			AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
		}

		private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			string name = new AssemblyName(args.Name).Name + ".dll";
			foreach (string folder in new string[] { FileManager.StartupPath, FileManager.DriversLocation })
			{
				string path = System.IO.Path.Combine(folder, name);
				if (System.IO.File.Exists(path))
				{
					return Assembly.LoadFrom(path);
				}
			}
			return null;
		}

		/// <summary>
		/// Readies the system on the UI thread: events are raised on the calling thread from now on.
		/// </summary>
		public void Initialize()
		{
			PreInitialize();
			CaptureContext();
		}

		private void CaptureContext()
		{
			// The events go to the thread that connects: to its message loop when it has one,
			// else they are raised where they arrive.
			SynchronizationContext context = SynchronizationContext.Current;
			// Mono's WindowsFormsSynchronizationContext posts to the first thread that used
			// Windows Forms, not to this one: a control made on this thread posts here.
			if (context is WindowsFormsSynchronizationContext && (m_invoker == null || !m_invoker.IsHandleCreated || m_invoker.InvokeRequired))
			{
				Control invoker = new Control();
				invoker.CreateControl();
				m_invoker = invoker;
			}
			m_context = context;
			m_contextThreadId = Thread.CurrentThread.ManagedThreadId;
		}

		#endregion

		#region Parts

		public Controller Controller
		{
			get { return m_controller; }
		}

		public ItemManager ItemManager
		{
			get { return m_itemManager; }
		}

		public ConfigDataManager ConfigDataManager
		{
			get { return m_configDataManager; }
		}

		public FileManager FileManager
		{
			get { return m_fileManager; }
		}

		/// <summary>
		/// The project item, the root of the item tree; null when not connected.
		/// </summary>
		public SystemRoot SystemRoot
		{
			get { return m_itemManager.Root; }
		}

		#endregion

		#region Application

		/// <summary>
		/// A new id for each run of the program.
		/// </summary>
		public string ApplicationSession
		{
			get { return m_applicationSession; }
		}

		/// <summary>
		/// The program's version: the entry assembly's, unless set.
		/// </summary>
		public ControllerVersion ApplicationVersion
		{
			get { return m_applicationVersion; }
			set { m_applicationVersion = value ?? new ControllerVersion("0.0.0.0"); }
		}

		/// <summary>
		/// Which program this is: COMPOSER_HE when the entry assembly's name holds "ComposerHE",
		/// else COMPOSERPRO.
		/// </summary>
		public appTarget ApplicationTarget()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			string name = entry != null ? entry.GetName().Name : "";
			return name.IndexOf("ComposerHE", StringComparison.OrdinalIgnoreCase) >= 0 ? appTarget.COMPOSER_HE : appTarget.COMPOSERPRO;
		}

		/// <summary>
		/// The program's name, for message box captions.
		/// </summary>
		public string ApplicationTargetName
		{
			get { return Application.ProductName; }
		}

		/// <summary>
		/// The window that dialogs and message boxes belong to (the main form), when set.
		/// </summary>
		public IWin32Window OwnerWindow { get; set; }

		/// <summary>
		/// Whether the online services (accounts, driver downloads) can be reached; false unless set.
		/// </summary>
		public bool OnlineServicesAvailable { get; set; }

		/// <summary>
		/// Gives the name of the remote access method in use; set by the remote access part.
		/// </summary>
		public Func<string> GetRemoteMethodName { get; set; }

		/// <summary>
		/// Shows a message box owned by OwnerWindow, on the UI thread.
		/// </summary>
		public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return ShowMessageBox(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			Control owner = OwnerWindow as Control;
			if (owner != null && !owner.IsDisposed && owner.IsHandleCreated && owner.InvokeRequired)
			{
				return (DialogResult)owner.Invoke(new Func<DialogResult>(delegate()
				{
					return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
				}));
			}
			if (OwnerWindow != null)
			{
				return MessageBox.Show(OwnerWindow, text, caption, buttons, icon, defaultButton);
			}
			return MessageBox.Show(text, caption, buttons, icon, defaultButton);
		}

		#endregion

		#region Director

		/// <summary>
		/// True while connected to a Director.
		/// </summary>
		public bool Connected
		{
			get { return m_controller.Connected; }
		}

		/// <summary>
		/// The Director's version; 0.0.0.0 before connecting.
		/// </summary>
		public ControllerVersion ControllerVersion
		{
			get { return m_controllerVersion; }
		}

		/// <summary>
		/// What the Director said about itself when connecting (or at UpdateDirectorInformation).
		/// </summary>
		public DirectorInfo DirectorInformation
		{
			get { return m_directorInfo; }
		}

		/// <summary>
		/// True when the Director is reached through a remote connection; set by the one connecting.
		/// </summary>
		public bool IsRemoteController { get; set; }

		/// <summary>
		/// The project's system password, encrypted; set by the one connecting or changing it.
		/// </summary>
		public string ProjectPassword { get; set; }

		/// <summary>
		/// Connects to the Director at the address and the port of the settings (DirectorPort).
		/// </summary>
		public bool ConnectToController(string address)
		{
			return ConnectToController(address, Settings.Settings.Instance.DirectorPort, null, false, null);
		}

		/// <summary>
		/// Connects to the Director and reads its version, its information and the project's
		/// item tree, then raises SystemChanged. False (logged) when the Director cannot be
		/// reached or answers wrongly. The Director speaks plain TCP: certificate and secure are
		/// not used. password is the project's system password, kept (as given) in ProjectPassword
		/// when not null.
		/// </summary>
		public bool ConnectToController(string address, int port, string certificate, bool secure, string password)
		{
			PreInitialize();
			CaptureContext();
			Disconnect();
			try
			{
				m_controller.Connect(address, port, OnDirectorEvent, OnConnectionLost);
				if (password != null)
				{
					ProjectPassword = password;
				}
				ReadSystem();
				log.InfoFormat("Connected to the Director at {0}:{1}, version {2}", address, port, m_controllerVersion.Version);
			}
			catch (Exception ex)
			{
				log.Error(string.Format("Unable to connect to the Director at {0}:{1}", address, port), ex);
				m_controller.Close();
				return false;
			}
			Raise(delegate() { if (SystemChanged != null) SystemChanged(); });
			return true;
		}

		private void ReadSystem()
		{
			m_controllerVersion = m_controller.GetVersionInfo();
			m_itemManager.Load(m_controller.Request("GetItems")["systemitems"]);
			m_directorInfo = m_controller.GetDirectorInfo();
			OnSystemRead();
		}

		/// <summary>
		/// Raised on the caller's thread after the item tree was read (connecting, Refresh) and
		/// after it was emptied (Disconnect), before SystemChanged: the managers of bindings,
		/// variables, programming and media read their part of the project again (or drop it).
		/// </summary>
		internal event Action SystemRead;

		private void OnSystemRead()
		{
			Action handler = SystemRead;
			if (handler != null)
			{
				handler();
			}
		}

		/// <summary>
		/// Closes the connection and empties the item tree; raises SystemChanged when connected before.
		/// </summary>
		public void Disconnect()
		{
			bool wasConnected = m_controller.Connected;
			m_controller.Close();
			if (m_itemManager.Root != null)
			{
				m_itemManager.Load(null);
			}
			OnSystemRead();
			if (wasConnected)
			{
				Raise(delegate() { if (SystemChanged != null) SystemChanged(); });
			}
		}

		/// <summary>
		/// Reads the Director's version, information and item tree again and raises SystemChanged.
		/// </summary>
		public void Refresh()
		{
			if (!Connected)
			{
				return;
			}
			try
			{
				ReadSystem();
			}
			catch (C4SoapException ex)
			{
				log.Error("Unable to read the system again", ex);
				return;
			}
			Raise(delegate() { if (SystemChanged != null) SystemChanged(); });
		}

		/// <summary>
		/// Asks the Director about itself again (DirectorInformation). With notify, SystemChanged
		/// is raised afterwards.
		/// </summary>
		public void UpdateDirectorInformation(bool notify)
		{
			if (!Connected)
			{
				return;
			}
			try
			{
				m_directorInfo = m_controller.GetDirectorInfo();
			}
			catch (C4SoapException ex)
			{
				log.Error("Unable to read the Director's information", ex);
				return;
			}
			if (notify)
			{
				Raise(delegate() { if (SystemChanged != null) SystemChanged(); });
			}
		}

		private void OnConnectionLost()
		{
			log.Warn("The connection to the Director was closed");
		}

		/// <summary>
		/// A message from the Director with event="1", on the reader thread.
		/// </summary>
		private void OnDirectorEvent(XmlElement message)
		{
			string name = message.GetAttribute("name");
			switch (name)
			{
				case "ItemAdded":
				{
					SystemItem item = m_itemManager.ApplyAdded(message["item"]);
					if (item != null)
					{
						Raise(delegate() { if (ItemAdded != null) ItemAdded(item); });
					}
					break;
				}
				case "ItemChanged":
				{
					SystemItem item = m_itemManager.ApplyChanged(message["item"]);
					if (item != null)
					{
						OnItemChanged(item);
					}
					break;
				}
				case "ItemMoved":
				{
					SystemItem oldParent;
					SystemItem item = m_itemManager.ApplyMoved(XmlConvert.ToInt(message["id"]), XmlConvert.ToInt(message["parentid"]), out oldParent);
					if (item != null)
					{
						Raise(delegate() { if (ItemMoved != null) ItemMoved(item, oldParent, null); });
					}
					break;
				}
				case "ItemRemoved":
				{
					SystemItem item = m_itemManager.ApplyRemoved(XmlConvert.ToInt(message["id"]));
					if (item != null)
					{
						Raise(delegate() { if (ItemRemoved != null) ItemRemoved(item); });
					}
					break;
				}
				case "DataToUI":
				{
					SystemItem item = m_itemManager.ItemFromID(XmlConvert.ToInt(message["iddevice"]));
					XmlElement data = message["data"];
					if (item != null && data != null)
					{
						string xml = data.InnerXml;
						Raise(delegate() { item.OnDataToUI(xml); });
					}
					break;
				}
				default:
				{
					Action<XmlElement> handler = DirectorEvent;
					if (handler != null)
					{
						handler(message);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Director events other than the item and DataToUI events, on the reader thread, for
		/// the managers of bindings, variables, programming and media.
		/// </summary>
		internal event Action<XmlElement> DirectorEvent;

		internal void OnItemChanged(SystemItem item)
		{
			Raise(delegate() { if (ItemChanged != null) ItemChanged(item); });
		}

		/// <summary>
		/// Runs the action on the UI thread when there is one (without waiting), else here. An
		/// exception from a handler is logged.
		/// </summary>
		internal void Raise(Action action)
		{
			SendOrPostCallback call = delegate(object state)
			{
				try
				{
					action();
				}
				catch (Exception ex)
				{
					log.Error("Error in a system event handler", ex);
				}
			};
			SynchronizationContext context = m_context;
			if (context == null || Thread.CurrentThread.ManagedThreadId == m_contextThreadId)
			{
				call(null);
			}
			else if (context is WindowsFormsSynchronizationContext)
			{
				m_invoker.BeginInvoke(call, new object[] { null });
			}
			else
			{
				context.Post(call, null);
			}
		}

		#endregion

		#region Events

		public event ItemAddedEventHandler ItemAdded;
		public event ItemChangedEventHandler ItemChanged;
		public event ItemRemovedEventHandler ItemRemoved;
		public event ItemMovedEventHandler ItemMoved;
		public event SystemChangedEventHandler SystemChanged;

		/// <summary>
		/// A message between parts of the program (SendInternalMessage).
		/// </summary>
		public event InternalMessageEventHandler InternalMessage;

		/// <summary>
		/// Raises InternalMessage with the message and its state, on the UI thread.
		/// </summary>
		public void SendInternalMessage(string message, object state)
		{
			Raise(delegate() { if (InternalMessage != null) InternalMessage(message, state); });
		}

		#endregion
	}
}
