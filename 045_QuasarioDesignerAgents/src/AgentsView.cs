/*
 * Provides the designer's Agents view, pairing an AgentsPanel as its navigation control with a
 * bordered ClientPanel as its client control. The constructor stores the instance in a static
 * field read through Instance, so other code can reach the view without holding a reference to it.
 * Initialize must run before SetView, because it creates both panels. SetView docks a control into
 * the client panel, and if adding that control throws, it logs the error and shows an ErrorControl
 * instead.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;


namespace Quasario.Designer.Agents
{
   public class AgentsView : DesignerView
   {
      [Flags]
      public enum InitializeFlags 
      {
         None = 0,
         HideVariables = 1
      }

      private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

      private static AgentsView m_this;
      private AgentsPanel m_agentsPanel;
      private ClientPanel m_clientPanel;

      public InitializeFlags InitFlags;

      public AgentsView()
      {
         this.Name = "Agents";
         // Holds the most recently constructed view, and Instance returns null until a view has
         // been created.
         m_this = this;
      }

      internal static AgentsView Instance { get { return m_this; } }


      public override void Initialize(int flags)
      {
         // The integer passed in is cast directly, so a value of 1 yields HideVariables.
         this.InitFlags = (InitializeFlags)flags;

         m_agentsPanel = new AgentsPanel();
         m_clientPanel = new ClientPanel();
         this.NavControl = m_agentsPanel;
         this.ClientControl = m_clientPanel;

         Stream str = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Agents.icon-agents.png");
         // The bitmap is copied because a Bitmap read from a stream needs that stream for its
         // lifetime, and the stream is closed right after.
         using (Bitmap bmp = new Bitmap(str)) this.LargeImage = new Bitmap(bmp);
         str.Close();
         str = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Agents.icon-agents.png");
         using (Bitmap bmp = new Bitmap(str)) this.SmallImage = new Bitmap(bmp);
         str.Close();
         
      }


      public override void SelectObject(object selectObject)
      {
      }


      public override void SetExpandedObjects(ArrayList expandedObjects)
      {
      }


      internal void SetView(Control control, string agentName)
      {
         m_clientPanel.SuspendLayout();
         Utilities.DumpControls(m_clientPanel);

         // A null control adds nothing to the panel, and only the layout is resumed.
         if (control != null)
         {
            control.Dock = DockStyle.Fill;

            try
            {
               m_clientPanel.Controls.Add(control);						               
            }
            catch (Exception e)
            {
               log.Error(e);
               Utilities.DumpControls(m_clientPanel);
               ErrorControl errorControl = new ErrorControl(String.Format("{0} configuration control", agentName));
               errorControl.Dock = DockStyle.Fill;
               m_clientPanel.Controls.Add(errorControl);
            }                       
         }

         // Passing true performs the layout that was held back since SuspendLayout.
         m_clientPanel.ResumeLayout(true);
         m_clientPanel.Update();
         
         Application.DoEvents();
      }



      public override void Dispose()
      {
      }
   }


   public class ClientPanel : DoubleBufferedPanel
   {
      private System.ComponentModel.Container components = null;

      public ClientPanel()
      {
         InitializeComponent();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void
      InitializeComponent()
      {
         DockPadding.All = 1;
         
         Paint += new PaintEventHandler(OnPaint);
      }

      private void OnPaint(object sender, PaintEventArgs e)
      {
         Color border = Scheme.BorderColor;
         ControlPaint.DrawBorder(e.Graphics, ClientRectangle, border, 1, ButtonBorderStyle.Solid,
                                 border, 1, ButtonBorderStyle.Solid,
                                 border, 1, ButtonBorderStyle.Solid,
                                 border, 1, ButtonBorderStyle.Solid);
      }


   }
}
