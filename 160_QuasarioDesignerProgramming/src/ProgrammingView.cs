/*
 * Hosts the programming view in the designer. Initialize builds an events panel for navigation and
 * a programming panel for the client area, and loads the view's icons. Events from the events
 * panel are handled here, passed on to the programming panel, or raised again as this view's own
 * events. Setters and methods push selection, expansion, filtering and search state back into the
 * events panel. The most recently constructed view is kept in a static field that other classes in
 * the assembly reach through Instance. Initialize must run before any member that uses the panels.
 */
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Quasario.Designer.Programming
{
    public class ProgrammingView : DesignerView
    {
        /// <summary>
        /// Bit flags, so values combine: 3 hides both variables and loops.
        /// </summary>
        [Flags]
        public enum InitializeFlags
        {
            None = 0,
            HideVariables = 0x00000001,
            HideLoops = 0x00000002,
            HidePersist = 0x00000004,
        }
        
        public ProgrammingView()
        {
            Name = "Programming";
            
            m_this = this;
        }

        public override void Initialize(int flags)
        {
            // A plain cast to an enum keeps every bit, including any that match no named value.
            InitFlags = (InitializeFlags) flags;

            m_eventsPanel = new EventsPanel(Name);
            m_programmingPanel = new ProgrammingPanel();

            // Event-source changes go to the programming panel, selection is applied here, and
            // settings and expansion changes are raised again.
            m_eventsPanel.EventSourceChanged += new EventSourceChangedHandler(OnEventSourceChanged);
            m_eventsPanel.SettingsChanged += new Controls.SettingsChangedEventHandler(m_eventsPanel_SettingsChanged);
            m_eventsPanel.ExpandedObjectsChanged += new Controls.ExpandedObjectsChangedEventHandler(m_eventsPanel_ExpandedObjectsChanged);
            m_eventsPanel.SelectedItemChanged += new Controls.SelectedItemChangedEventHandler(m_eventsPanel_SelectedItemChanged);

            NavControl = m_eventsPanel;
            ClientControl = m_programmingPanel;

            Stream resource = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.icon-programming.png");

            // Each icon is copied into a new Bitmap so it stays valid after the resource stream is
            // closed; a bitmap built from a stream needs that stream open for as long as the
            // bitmap is used.
            using (Bitmap bmp = new Bitmap(resource)) LargeImage = new Bitmap(bmp);
            resource.Close();

            // The same resource is read a second time for the small image.
            resource = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.icon-programming.png");
            using (Bitmap bmp = new Bitmap(resource)) SmallImage = new Bitmap(bmp);
            resource.Close();
        }

        public override void SelectObject(object selectObject)
        {
            m_eventsPanel.SelectedObject = selectObject;
        }

        public override void SetExpandedObjects(ArrayList expandedObjects)
        {
            m_eventsPanel.ExpandedObjects = expandedObjects;
        }

        public void ClearFiltering()
        {
            m_eventsPanel.ClearFiltering();
        }

        public void ClearSearches()
        {
            m_eventsPanel.ClearSearches();
        }

        private void m_eventsPanel_SelectedItemChanged(Quasario.Client.SystemItem item)
        {
            // The events panel's selection becomes this view's SelectedObject.
            SelectedObject = item;
        }

        private void OnEventSourceChanged(Quasario.Client.SystemItem item, int eventID, string description)
        {
            m_programmingPanel.OnEventSourceChanged(item, eventID, description);
        }

        private void m_eventsPanel_SettingsChanged(Dictionary<string, Dictionary<string, string>> settings)
        {
            // Raised again only when something has subscribed.
            if (SettingsChanged != null)
            {
                SettingsChanged(settings);
            }
        }

        private void m_eventsPanel_ExpandedObjectsChanged(ArrayList expandedObjects)
        {
            if (ExpandedObjectsChanged != null)
            {
                ExpandedObjectsChanged(expandedObjects);
            }
        }

        /// <summary>
        /// The panels are not disposed here.
        /// </summary>
        public override void Dispose()
        {
            // Do nothing
        }

        public event SettingsChangedEventHandler SettingsChanged;
        public event ExpandedObjectsChangedEventHandler ExpandedObjectsChanged;

        /// <summary>
        /// Returns the view from the last constructor call, or null if none has been built.
        /// </summary>
        internal static ProgrammingView Instance
        {
            get
            {
                return m_this;
            }
        }

        public Dictionary<string, Dictionary<string, string>> DeviceTreeSearchSettings
        {
            set
            {
                m_eventsPanel.DeviceTreeSearchSettings = value;
            }
        }

        private static ProgrammingView m_this;

        private EventsPanel m_eventsPanel;
        private ProgrammingPanel m_programmingPanel;

        /// <summary>
        /// Set in Initialize from its flags argument.
        /// </summary>
        public InitializeFlags InitFlags;
    }
}
