/*
 * Provides an abstract base for a designer view. Subclasses implement initialization, disposal,
 * object selection and expansion handling. The base class holds the view's name, its navigation
 * and client controls, its menu item, two images, a string settings map, the selected object and
 * the expanded objects, each as a plain settable property. Setting ActiveView raises
 * ActiveViewChangedEvent with the new value, but only when the value actually changes; the event
 * is protected, so only subclasses can subscribe to it.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Interfaces
{   
   public abstract class DesignerView : IDisposable 
   {
      /// <summary>
      /// The constructor is protected, so only derived classes create instances, and every field
      /// starts from its initializer.
      /// </summary>
      protected DesignerView() {}

      /// <summary>
      /// Where the host places a view among the views already loaded: Bottom adds it after them,
      /// AboveBottom puts it just above the last one.
      /// </summary>
      public enum ViewPosition
      {
         Bottom = 0,
         AboveBottom = 1
      }
      #region Public Interface
      public abstract void Initialize(int flags);
      /// <summary>
      /// Dispose is abstract, so each subclass decides what to release; the base class keeps
      /// controls and images in fields but has no code that disposes them.
      /// </summary>
      public abstract void Dispose();
      public abstract void SelectObject(Object selectObject);
      /// <summary>
      /// SetExpandedObjects is separate from the ExpandedObjects property, and that property's
      /// setter only stores the list without calling it.
      /// </summary>
      public abstract void SetExpandedObjects(ArrayList expandedObjects);

      private string m_name = "";
      public string Name
      {
         get { return m_name; }
         set { m_name = value; }
      }

      private Control m_navControl = null;
      public Control NavControl
      {
         get { return m_navControl; }
         set { m_navControl = value; }
      }

      private Control m_clientControl = null;
      public Control ClientControl 
      {
         get { return m_clientControl; }
         set { m_clientControl = value; }
      }

      private MenuItem m_menu = null;
      public MenuItem MenuItem
      {
         get { return m_menu; }
         set { m_menu = value; }
      }

      private Image m_largeImage = null;
      public Image LargeImage 
      {
         get { return m_largeImage; }
         set { m_largeImage = value; }
      }

      private Image m_smallImage = null;
      public Image SmallImage 
      {
         get { return m_smallImage; }
         set { m_smallImage = value; }
      }

      /// <summary>
      /// Settings starts as an empty dictionary, but its setter stores whatever it is given,
      /// including null.
      /// </summary>
      private Dictionary<string, string> m_settings = new Dictionary<string, string>();
      public Dictionary<string, string> Settings
      {
         get { return m_settings; }
         set { m_settings = value; }
      }

      private Object m_selectedObject = null;
      public Object SelectedObject 
      {
         get { return m_selectedObject; }
         set { m_selectedObject = value; }
      }

      private ArrayList m_expandedObjects = new ArrayList();
      public ArrayList ExpandedObjects
      {
         get { return m_expandedObjects; }
         set { m_expandedObjects = value; }
      }

      private bool m_activeView = false;
      public bool ActiveView
      {
         get
         {
            return m_activeView;
         }
         set
         {
            // changed is computed before the assignment, so false to true raises the event with
            // Active true, while true to true raises nothing.
            bool changed = (m_activeView != value);
            m_activeView = value;

            // With no subclass handler attached, the event is null and raising is skipped.
            if (changed && ActiveViewChangedEvent != null)
            {
               ActiveViewChangedEvent(this, new ActiveViewChangedEventArgs(value));
            }
         }
      }

      #endregion
      #region Events
      protected delegate void ActiveViewChangedEventHandler(object sender, ActiveViewChangedEventArgs e);
      protected event ActiveViewChangedEventHandler ActiveViewChangedEvent;
      #endregion
   }

   public class ActiveViewChangedEventArgs
   {
      public ActiveViewChangedEventArgs(bool active)
      {
         Active = active;
      }

      /// <summary>
      /// Active is get-only and is set once by the constructor to the new ActiveView value.
      /// </summary>
      public bool Active { get; }
   }
}
