using Quasario.Client;
using Quasario.Designer.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Quasario.Reports
{
  /// <summary>
  /// Report row for one keypad device: header text plus the button list drawn as a single stacked
  /// image.
  /// </summary>
  class Keypad
  {
    private int keypadId_;
    private string name_;
    private string location_;
    private Finish finish_;
    private EngravingAlignment alignment_;
    TextSize textSize_;
    private bool hasUpDownButtons_;

    private List<KeypadButton> buttons_;

    public Keypad(int id)
    {
      keypadId_ = id;
    }

    /// <summary>
    /// Devices whose driver is not IEngravingProperties keep a null name, location and button list,
    /// so Dispose and KeypadImage must tolerate that.
    /// </summary>
    public Keypad(Device device)
    {
      keypadId_ = device.ID;

      IEngravingProperties engravingDriver = device.Driver as IEngravingProperties;
      if (engravingDriver != null)
      {
        // Driver properties are loaded on demand so NumButtons and GetButton reflect the stored
        // configuration.
        if (!engravingDriver.ValidProperties)
        {
          engravingDriver.LoadProperties();
        }

        int count = engravingDriver.NumButtons;

        name_ = device.DisplayItem.Name;
        // Location reads the three ancestors of the device, outermost first, so every keypad needs
        // at least three parents.
        location_ = string.Format("{0} > {1} > {2}", device.Parent.Parent.Parent.Name, device.Parent.Parent.Name, device.Parent.Name);

        finish_ = engravingDriver.Finishing;
        alignment_ = engravingDriver.Alignment;
        textSize_ = engravingDriver.EngravingTextSize;

        /*
            As shown on the spreadsheet requsted for QSD 8225, "Up_Down" buttons need to be in the drop-down
            clocation (6th), based on Type. For manual buttons, drop-down location is 0 instead of size 6.
        */

        buttons_ = new List<KeypadButton>();

        AddButtonsFromDriverToKeypad(engravingDriver);
      }
    }

    public void Dispose()
    {
      if (buttons_ != null)
      {
        buttons_.ForEach((btn) => { btn.Dispose(); });
      }
    }

    /// <summary>
    /// A button with size zero or less is not added on its own; it only sets hasUpDownButtons_, and
    /// all such buttons together add one dummy Up/Down entry at location 6.
    /// </summary>
    private void AddButtonsFromDriverToKeypad(IEngravingProperties engravingDriver)
    {
      for (int i = 0; i < engravingDriver.NumButtons; i++)
      {
        EngravedButton btn = engravingDriver.GetButton(i);
        if (btn == null)
          continue;

        if (btn.size > 0)
        {
          // Rocker detection relies on the exact driver button names, so renaming them in the
          // driver changes how buttons are drawn.
          bool isRockerTop = !string.IsNullOrEmpty(btn.name) && btn.name.Equals("Rocker Top Button"); // Error proofing -- just checking for String.Empty should be sufficient
          bool isRockerBottom = !string.IsNullOrEmpty(btn.name) && btn.name.Equals("Rocker Bottom Button");

          // The rocker bottom is skipped because the top button already draws the whole rocker
          // image.
          if (!isRockerBottom)
          {
            // Driver locations are zero based; adding one makes them one based, so a driver
            // location 5 becomes 6, the same slot as the dummy Up/Down entry.
            btn.location += 1;

            if (isRockerTop)
            {
              // The rocker top is forced to size 6 whatever the driver reports, so that it gets
              // the rocker image and the "Rocker" type.
              buttons_.Add(new KeypadButton(keypadId_, 6, btn.location, btn.engraving, finish_, alignment_, textSize_));
            }
            else
            {
              buttons_.Add(new KeypadButton(keypadId_, btn.size, btn.location, btn.engraving, finish_, alignment_, textSize_));
            }
          }
        }
        else
        {
          hasUpDownButtons_ = true;
        }
      }

      // If keypad has up/down buttons, add a 'fake' (dummy) rocker for report to display as Up/Down button
      if (hasUpDownButtons_)
      {
        // Size 0 maps to the "Up_Down_" image; the empty engraving means no text is drawn on it.
        buttons_.Add(new KeypadButton(keypadId_, 0, 6, String.Empty, finish_, alignment_, textSize_));
      }

      //Display buttons ordered by button location & do not display rocker bottom button, which should just be 'icon' for top
      buttons_ = buttons_.OrderBy(o => o.ButtonLocation).ToList();
    }

    public int KeypadId
    {
      get { return keypadId_; }
      set { keypadId_ = value; }
    }

    public string Name
    {
      get { return name_; }
      set { name_ = value; }
    }

    public string Location
    {
      get { return location_; }
      set { location_ = value; }
    }

    public string KeypadFinish
    {
      // Turns enum names such as black_metal into "black metal" for display.
      get { return finish_.ToString().Replace("_", " "); }
    }

    public string Alignment
    {
      get { return alignment_.ToString(); }
    }

    public List<KeypadButton> Buttons
    {
      get { return buttons_; }
      set { buttons_ = value; }
    }

    /// <summary>
    /// Builds a new JPEG on every read; returns an empty array when there are no buttons. Throws if
    /// buttons_ is null, which happens when the driver had no engraving properties.
    /// </summary>
    public byte[] KeypadImage
    {
      get
      {
        /* This does the equivalent of stacking keypad buttons vertically but without the re-added horizontal space
          from stacking buttons in a table to make them fit width to the report. Set AutoSize Properties and
          draw the stack of buttons as a single image to be displayed by LabelReport.KeypadImage that fills the
          RdlcReportViewer width.
        */
        if (buttons_.Count > 0)
        {
          System.Windows.Forms.DataGridView dgv = new System.Windows.Forms.DataGridView();
          dgv.Columns.Add(new System.Windows.Forms.DataGridViewImageColumn());
          dgv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
          dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
          dgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
          dgv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
          dgv.RowHeadersVisible = false;
          dgv.ColumnHeadersVisible = false;
          dgv.AllowUserToAddRows = false;
          dgv.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;

          // Total height of the buttons within the keypad
          int height = 0;
          // Max width of the button images within the keypad
          int width = 0;

          // Image of the current button we are placing into the keypad
          Bitmap btnImage = null;
          // Every button image must be non-null here; GetKeypadButtonImage returns null when no
          // resource matches the size, finish and style.
          for (int i = 0; i < Buttons.Count; i++)
          {
            //We need to adjust the size of the image, because some App Notes manual buttons will need scaling
            btnImage = Buttons[i].GetKeypadButtonImage();
            dgv.Rows.Add(btnImage);

            height += btnImage.Height;
            width = Math.Max(width, btnImage.Width);
          }

          // MinimumSize keeps the grid large enough to hold every row, so DrawToBitmap captures
          // all the buttons.
          dgv.MinimumSize = new System.Drawing.Size(width, height);

          Bitmap image = new Bitmap(width, height);
          dgv.DrawToBitmap(image, new Rectangle(0, 0, width, height));
          dgv.Dispose();

          byte[] imageBytes;
          using (MemoryStream ms = new MemoryStream())
          {
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            imageBytes = ms.ToArray();
          }

          image.Dispose();
          // Only the last button image is disposed here; the earlier ones are still referenced by
          // the grid rows.
          if (btnImage != null)
          {
            btnImage.Dispose();
          }

          return imageBytes;
        }

        return new byte[0];
      }
    }

  }

  class KeypadIdComparer : IComparer<Keypad>
  {
    public int Compare(Keypad keypad1, Keypad keypad2)
    {
      // Subtraction can overflow when the two ids are far apart in sign, such as int.MaxValue and
      // a negative id.
      return keypad1.KeypadId - keypad2.KeypadId;
    }
  }
}
