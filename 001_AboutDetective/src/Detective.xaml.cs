/*
 * Shows an "About" panel as a detective suite tool. Initialize stores the three director values,
 * removes labels left from an earlier call, then adds one label each for the project name and the
 * controller version read from C4System.Instance. The lifecycle and save members do nothing. A
 * separate static property reports the entry assembly's version.
 */
using System;
using Quasario.Client;
using System.Windows;
using System.Windows.Controls;
using Quasario;
using System.Windows.Threading;
using System.Runtime.Serialization.Json;
using System.Reflection;
using LibDetectiveSuite;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;

namespace AboutDetective
{
    /// <summary>
    /// Interaction logic for Detective.xaml
    /// </summary>
    public partial class Detective : UserControl, IDetectiveSuiteTool
    {
        #region IDetectiveSuiteTool Members

        public event EventHandler UpdateStatus;
        public virtual string DetectiveName { get { return "About"; } }
        public virtual bool CanSaveFile { get { return false; } }
        public virtual UserControl UI { get { return this; } }

        #endregion

        #region Private Variables

        string m_DirectorIP = "";
        string m_DirectorName = "";
        string m_SystemPassword = "";

        #endregion

        #region Routines

        public Detective()
        {
            this.InitializeComponent();
        }

        public virtual void Initialize(string DirectorIP, string DirectorName, string SystemPassword)
        {
            this.m_DirectorIP = DirectorIP;
            this.m_DirectorName = DirectorName;
            this.m_SystemPassword = SystemPassword;
            // Clearing first keeps repeated Initialize calls from stacking duplicate label rows.
            if (this.StackPanelAbout.Children.Count > 0)
            {
                this.StackPanelAbout.Children.Clear();
            }
            this.GetDataAndShowIt();
        }

        public virtual void Destroy()
        {
        }

        public virtual void Activate()
        {
		}

		public virtual void Deactivate()
		{
		}

        public virtual void Save()
        {
        }

        private void GetDataAndShowIt()
        {
            // Labels appear top to bottom in the order of these calls.
            MakeAndAddLabel("Project Name", C4System.Instance.SystemRoot.Name);
            MakeAndAddLabel("Controller Version", C4System.Instance.ControllerVersion.Version);
         }

        private void MakeAndAddLabel(string Name, string Value)
        {
            Label newLabel = new Label();
            // When either part is null, an empty label is still added, so the row is kept but
            // shows no text.
            if (Name == null || Value == null)
            {
                newLabel.Content = "";
            }
            else
            {
                newLabel.Content = string.Format("{0} : {1}", Name, Value);
            }
            // If the resource key is absent, the as-cast gives null and the label falls back to
            // default styling.
            newLabel.Style = Application.Current.Resources["AboutInfoLabelStyle"] as Style;
            this.StackPanelAbout.Children.Add(newLabel);
        }

        #endregion

        #region Properties
        public static string ProductVersion
        {
            get
            {
                string result = "";
                // GetEntryAssembly returns null when there is no managed entry point, and the
                // property then returns an empty string.
                System.Reflection.Assembly oCurrent = System.Reflection.Assembly.GetEntryAssembly();
                if (oCurrent != null)
                {
                    System.Reflection.AssemblyName oAssemblyName = oCurrent.GetName();
                    result = oAssemblyName.Version.ToString();
                    if (String.IsNullOrEmpty(result))
                        result = String.Empty;
                }

                return result;
            }
        }
        #endregion
    }
}
