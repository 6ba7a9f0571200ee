/*
 * Tab control that catches exceptions thrown while its handle is created or its selection changes,
 * logs them and puts an ErrorControl into the selected tab's first Panel instead of letting the
 * error escape. Parent drawing is suspended and a wait cursor shown during recovery, and both are
 * restored in a finally block.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Controls
{
  // The Windows Forms tab control: Quasario.Designer.Controls.TabControl is the views' own strip.
  public class C4TabControl : System.Windows.Forms.TabControl
  {
    private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Set while HandleException changes SelectedIndex itself; that change raises
    /// OnSelectedIndexChanged again, and a second failure must not trigger another reselection.
    /// </summary>
    private bool _reselecting;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SystemItem SystemItem { get; set; }

    protected override void OnHandleCreated(EventArgs e)
    {
      try
      {
        base.OnHandleCreated(e);
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      try
      {
        base.OnSelectedIndexChanged(e);
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
    }

    private void HandleException(Exception ex)
    {
      try
      {
        ListViewAPI.StopDrawing(Parent);
        Cursor = Cursors.WaitCursor;

        _log.Error(ex);
        Panel panel = SelectedTab.Controls.OfType<Panel>().FirstOrDefault();
        if (panel != null)
        {
          Quasario.Client.Utilities.DumpControls(panel);
          ErrorControl cont = new ErrorControl(SystemItem?.DisplayItem.Name) { Dock = DockStyle.Fill };
          panel.Controls.Add(cont);
        }
        // Requires an index above zero so index - 1 is a valid tab: index 2 moves to 1 and back to
        // 2, rerunning selection with the error control now in place.
        if (SelectedIndex > 0 && !_reselecting)
        {
          _reselecting = true;
          try
          {
            int idx = SelectedIndex;
            C4TabControl ctrl = (C4TabControl)SelectedTab.Parent;
            ctrl.SelectedIndex = idx - 1;
            ctrl.SelectedIndex = idx;
          }
          finally
          {
            _reselecting = false;
          }
        }
      }
      finally
      {
        Cursor = Cursors.Default;

        ListViewAPI.StartDrawing(Parent);
      }
    }
  }
}
