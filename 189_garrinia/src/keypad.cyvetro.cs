/*
 * Wizard page that lets the user choose a protocol and a button count, and copies that choice to
 * and from the shared Driver object. OnBeforeShow loads the driver's values into the radio buttons
 * before the page appears, and OnSaveData writes the selection back. For the protocol, only the
 * Zigbee radio is read or written.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver.WizardPages;
using Quasario;
using Quasario.Common;

namespace garrinia
{
  public class ModelPage : WizardPageControl
  {
    public ModelPage(Driver driver, string name)
    {
      this.InitializeComponent();
      base.PageName = name;
      this.m_driver = driver;
    }

    public override void OnBeforeShow()
    {
      this.radioZigbee.Checked = this.m_driver.IsZigbee;
      // Counts of 4, 5 or any unlisted value check no radio, so the choice set in
      // InitializeComponent or left by an earlier showing stays. For example, a count of 4 leaves
      // Two checked on the first showing.
      switch (this.m_driver.ButtonCount)
      {
        case 2:
          this.radioTwo.Checked = true;
          return;
        case 3:
          this.radioThree.Checked = true;
          return;
        case 4:
        case 5:
          break;
        case 6:
          this.radioSix.Checked = true;
          break;
        default:
          return;
      }
    }

    public override bool OnCanContinue() { return true; }

    public override void OnSaveData()
    {
      this.m_driver.IsZigbee = this.radioZigbee.Checked;
      if (this.radioTwo.Checked)
      {
        this.m_driver.ButtonCount = 2;
        return;
      }
      if (this.radioSix.Checked)
      {
        this.m_driver.ButtonCount = 6;
        return;
      }
      // Any selection other than Two or Six, Three included, saves a count of 3.
      this.m_driver.ButtonCount = 3;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null) this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.groupBox3 = new GroupBox();
      this.radioWifi = new RadioButton();
      this.radioEthernet = new RadioButton();
      this.radioZigbee = new RadioButton();
      this.groupBox1 = new GroupBox();
      this.radioSix = new RadioButton();
      this.radioThree = new RadioButton();
      this.radioTwo = new RadioButton();


      this.groupBox3.SuspendLayout();
      this.groupBox1.SuspendLayout();
      base.SuspendLayout();

      this.groupBox3.Controls.Add(this.radioWifi);
      this.groupBox3.Controls.Add(this.radioEthernet);
      this.groupBox3.Controls.Add(this.radioZigbee);
      this.groupBox3.Location = new Point(8, 8);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new Size(200, 104);
      this.groupBox3.TabIndex = 3;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Protocol";

      this.radioWifi.Location = new Point(16, 72);
      this.radioWifi.Name = "radioWifi";
      this.radioWifi.TabIndex = 2;
      this.radioWifi.Text = "Wi-fi";

      this.radioEthernet.Location = new Point(16, 48);
      this.radioEthernet.Name = "radioEthernet";
      this.radioEthernet.TabIndex = 1;
      this.radioEthernet.Text = "Ethernet";

      this.radioZigbee.Checked = true;
      this.radioZigbee.Location = new Point(16, 24);
      this.radioZigbee.Name = "radioZigbee";
      this.radioZigbee.TabIndex = 0;
      this.radioZigbee.TabStop = true;
      this.radioZigbee.Text = "Zigbee";

      this.groupBox1.Controls.Add(this.radioSix);
      this.groupBox1.Controls.Add(this.radioThree);
      this.groupBox1.Controls.Add(this.radioTwo);
      this.groupBox1.Location = new Point(8, 128);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(200, 104);
      this.groupBox1.TabIndex = 4;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Buttons";

      this.radioSix.Location = new Point(16, 72);
      this.radioSix.Name = "radioSix";
      this.radioSix.TabIndex = 2;
      this.radioSix.Text = "Six";

      this.radioThree.Location = new Point(16, 48);
      this.radioThree.Name = "radioThree";
      this.radioThree.TabIndex = 1;
      this.radioThree.Text = "Three";

      this.radioTwo.Checked = true;
      this.radioTwo.Location = new Point(16, 24);
      this.radioTwo.Name = "radioTwo";
      this.radioTwo.TabIndex = 0;
      this.radioTwo.TabStop = true;
      this.radioTwo.Text = "Two";

      this.BackColor = Color.White;

      base.Controls.Add(this.groupBox3);
      base.Controls.Add(this.groupBox1);
      base.Name = "ModelPage";
      base.Size = new Size(304, 392);
      
      this.groupBox3.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      base.ResumeLayout(false);
    }

    private Container components;

    private GroupBox groupBox3;

    private RadioButton radioWifi;

    private RadioButton radioEthernet;

    public RadioButton radioZigbee;

    private GroupBox groupBox1;

    private RadioButton radioSix;

    private RadioButton radioThree;

    public RadioButton radioTwo;

    private readonly Driver m_driver;
  }
}
