/*
 * A ComboBox that shows WaterMarkText as grey cue text while it is empty, using the Win32
 * CB_SETCUEBANNER message. The setter turns null into an empty string, does nothing when the value
 * is unchanged, and otherwise sends the message and raises WaterMarkTextChanged. OnHandleCreated
 * sends the banner again, so the text survives when the native control is created or recreated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using solvino.Interfaces.Entities;

namespace solvino
{
  public class WaterMarkComboBox : ComboBox
  {
    // ReSharper disable once InconsistentNaming
    private const uint CB_SETCUEBANNER = 0x1703;

    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    // ReSharper disable once InconsistentNaming
    private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lParam);

    private string _banner = string.Empty;

    [DefaultValue("")]
    [Localizable(true)]
    [Category("Appearance")]
    [Description("The Watermark text")]
    public string WaterMarkText
    {
      get => _banner;
      set
      {
        if (value == null)
          value = string.Empty;
        // The culture-aware comparison means an equal string neither resends the message nor
        // raises the event.
        if (!_banner.Equals(value, StringComparison.CurrentCulture))
        {
          _banner = value;
          UpdateBanner();
          OnWaterMarkTextChanged(EventArgs.Empty);
        }
      }
    }

    public event EventHandler WaterMarkTextChanged;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    protected virtual void OnWaterMarkTextChanged(EventArgs e)
    {
      WaterMarkTextChanged?.Invoke(this, e);
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      // The native window that has just been created has no banner yet, so the stored text is
      // applied before the base handler runs.
      UpdateBanner();
      base.OnHandleCreated(e);
    }

    /// <summary>
    /// Reading Handle creates the native control if it does not exist yet, so setting the text
    /// before the control is shown still takes effect.
    /// </summary>
    private void UpdateBanner()
    {
      // ReSharper disable once IdentifierTypo
      SendMessage(Handle, CB_SETCUEBANNER, 0, _banner);
    }
  }
}
