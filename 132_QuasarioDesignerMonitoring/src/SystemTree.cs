/*
 * A docked control that places a "System" header panel above a device tree search list and
 * re-raises the list's selection changes as its own SelectedItemChanged event. The constructors
 * build both child controls, set the list's view name and turn on double-buffered painting, and
 * the list's own Initialize runs only when Load fires.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Monitoring
{
    public class SystemTree : UserControl
    {
      private GradientPanel m_subHeader;
      private DeviceTreeSearch m_deviceTreeSearch;

      public event SelectedItemChangedEventHandler SelectedItemChanged;

      protected override void Dispose(bool disposing)
      {
        base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
        this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
        this.m_deviceTreeSearch = new Quasario.Designer.Controls.DeviceTreeSearch();
        this.SuspendLayout();

        this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_subHeader.HasBottomBorder = true;
        this.m_subHeader.HasTopBorder = false;
        this.m_subHeader.Location = new System.Drawing.Point( 0, 0 );
        this.m_subHeader.Name = "m_subHeader";
        this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
        this.m_subHeader.Size = new System.Drawing.Size( 208, 23 );
        this.m_subHeader.TabIndex = 1;
        this.m_subHeader.Text = "System";

        // m_deviceTreeSearch
        // 
        this.m_deviceTreeSearch.AutoEdit = false;
        this.m_deviceTreeSearch.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_deviceTreeSearch.FullRowSelect = true;
        this.m_deviceTreeSearch.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.m_deviceTreeSearch.HideSelection = false;
        this.m_deviceTreeSearch.LabelWrap = false;
        this.m_deviceTreeSearch.Location = new System.Drawing.Point( 0, 23 );
        this.m_deviceTreeSearch.MultiSelect = false;
        this.m_deviceTreeSearch.Name = "m_deviceTreeSearch";
        this.m_deviceTreeSearch.OwnerDraw = true;
        this.m_deviceTreeSearch.ReadOnly = false;
        this.m_deviceTreeSearch.ShowGroups = false;
        this.m_deviceTreeSearch.Size = new System.Drawing.Size( 208, 289 );
        this.m_deviceTreeSearch.TabIndex = 2;
        this.m_deviceTreeSearch.UseCellFormatEvents = true;
        this.m_deviceTreeSearch.UseHotItem = true;
        this.m_deviceTreeSearch.View = System.Windows.Forms.View.Details;
        this.m_deviceTreeSearch.ViewName = null;
        this.m_deviceTreeSearch.UsePersistView = false;  // have to explicitly set these to false otherwise the view won't apear
        this.m_deviceTreeSearch.SelectedItemChanged += new Quasario.Designer.Controls.SelectedItemChangedEventHandler( this.m_deviceTreeSearch_SelectedItemChanged );

        this.Controls.Add( this.m_deviceTreeSearch );
        this.Controls.Add( this.m_subHeader );
        this.Name = "SystemTree";
        this.Size = new System.Drawing.Size( 208, 312 );
        this.Load += new System.EventHandler(this.OnLoad);
        this.ResumeLayout( false );
      }

      public SystemTree() : base()
      {
        Initialize();
        // Replaces the null view name set during component setup with an empty string.
        this.m_deviceTreeSearch.ViewName = "";
      }

      public SystemTree( string viewName ) : base()
      {
        Initialize();
        this.m_deviceTreeSearch.ViewName = viewName;
      }

      private void Initialize()
      {
        this.InitializeComponent();

        // the default windows paint causes a lot of flicker so we filck things up a bit
        this.SetStyle( ControlStyles.ResizeRedraw, true );
        this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );
      }
      private void OnLoad(object sender, EventArgs e)
      {
        // Runs after the constructor has already set ViewName.
        this.m_deviceTreeSearch.Initialize();
      }

      private void m_deviceTreeSearch_SelectedItemChanged( SystemItem item )
      {
        // With no subscribers, the selection change is dropped.
        if( this.SelectedItemChanged != null )
          SelectedItemChanged(  item );
      }
    }

 }
