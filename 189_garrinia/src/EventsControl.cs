/*
 * A WinForms user control for choosing one of a driver's buttons and a trigger kind (press,
 * release, or single, double or triple tap), and reporting the matching event id and description
 * through EventItemChanged. The driver passed to the constructor sets the button count (2, 3 or
 * 6), which in turn decides the visible panel and which picture strips stand for which button
 * index. The strips are recolored from the driver's LED hex strings on Load and each time the
 * driver raises UpdateDisplay. A button click changes the current selection and then re-runs the
 * trigger handler, so each change reports a new event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace garrinia
{
  public class EventsControl : System.Windows.Forms.UserControl, IEventControl
  {
    private System.Windows.Forms.RadioButton radioPress;
    private System.Windows.Forms.RadioButton radioRelease;
    private readonly Driver m_driver;
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Indexed by the current button selection (0 to 5). The enum value, cast to int, is the index
    /// into the driver's Events list.
    /// </summary>
    private static Event[] PressEvents = new Event[] { Event.PRESSED_0, Event.PRESSED_1, Event.PRESSED_2, Event.PRESSED_3, Event.PRESSED_4, Event.PRESSED_5 };
    private static Event[] ReleaseEvents = new Event[] { Event.RELEASED_0, Event.RELEASED_1, Event.RELEASED_2, Event.RELEASED_3, Event.RELEASED_4, Event.RELEASED_5 };
    private System.Windows.Forms.Label ButtonNumberLabel;
    /// <summary>
    /// Zero-based button index. In the two-button layout it is only ever 0 or 2, because the button
    /// tags there are "0" and "2".
    /// </summary>
    private int m_CurrentButtonSelection;
    private System.Windows.Forms.PictureBox[] ButtonPictures;
    private const string PressButtonTag = "Press";
    private System.Windows.Forms.Panel panelThree;
    private System.Windows.Forms.PictureBox pictureThree2;
    private System.Windows.Forms.PictureBox pictureThree1;
    private System.Windows.Forms.PictureBox pictureThree0;
    private C4Button buttonThree;
    private C4Button buttonTwo;
    private C4Button buttonOne;
    private System.Windows.Forms.Panel panelSix;
    private System.Windows.Forms.PictureBox pictureSix1;
    private System.Windows.Forms.PictureBox pictureSix5;
    private System.Windows.Forms.PictureBox pictureSix2;
    private System.Windows.Forms.PictureBox pictureSix4;
    private System.Windows.Forms.PictureBox pictureSix3;
    private System.Windows.Forms.PictureBox pictureSix0;
    private C4Button buttonSixOne;
    private C4Button buttonSixFour;
    private C4Button buttonSixTwo;
    private C4Button buttonSixThree;
    private C4Button buttonSixFive;
    private C4Button buttonSixSix;
    private System.Windows.Forms.Panel panelTwo;
    private System.Windows.Forms.PictureBox pictureWave1;
    private System.Windows.Forms.PictureBox pictureWave0;
    private C4Button buttonWave1;
    private C4Button buttonWave2;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.RadioButton radioButtonDoubleTap;
    private System.Windows.Forms.RadioButton radioButtonTripleTap;
    private System.Windows.Forms.RadioButton radioButtonSingleTap;
    
    private const string ReleaseButtonTag = "Release";


      
    public EventsControl()
    {
      this.m_driver = null;
      InitializeComponent();
    }
    
    
    /// <summary>
    /// InitializeComponent must run first, because the radio buttons and picture boxes used below
    /// are null until it creates them. A button count other than 2, 3 or 6 leaves ButtonPictures
    /// null.
    /// </summary>
    public EventsControl(Driver driver)
    {
        this.m_driver = driver;
      InitializeComponent();
      this.radioPress.Tag = PressButtonTag;
      this.radioRelease.Tag = ReleaseButtonTag;
      switch (m_driver.ButtonCount)
      {
          case 2:
              // Slot 1 is null so that button index 2 (tag "2") reaches pictureWave1. SetPicture
              // skips null slots.
              this.ButtonPictures = new System.Windows.Forms.PictureBox[] { this.pictureWave0, null, this.pictureWave1 };
              break;
          case 3:
              this.ButtonPictures = new System.Windows.Forms.PictureBox[] { this.pictureThree0, this.pictureThree1, this.pictureThree2 };
              break;
          case 6:
              this.ButtonPictures = new System.Windows.Forms.PictureBox[] { this.pictureSix0, this.pictureSix1, this.pictureSix2, this.pictureSix3, this.pictureSix4, this.pictureSix5 };
              break;
      }

      // Dispose removes this handler again.
      m_driver.UpdateDisplay += RegenerateDisplay;
      m_driver.CheckInitialization();
    }

    /// <summary>
    /// Hides all three panels, then shows only the one that matches the driver's button count.
    /// </summary>
    private void EventsControl_Load(object sender, System.EventArgs e)
    {
        // hide all panels
        this.panelTwo.Visible = false;
        this.panelThree.Visible = false;
        this.panelSix.Visible = false;

        // show the current panel
        int buttonID = m_driver.ButtonCount; 
        switch (buttonID)
        {
            case 2:
                {
                    this.panelTwo.Visible = true;
                    break;
                }
            case 3:
                {
                    this.panelThree.Visible = true;
                    break;
                }
            case 6:
                {
                    this.panelSix.Visible = true;
                    break;
                }
        }

        // set picture colors
         for (int button = 0; button <= m_driver.MaxButtonIndex; button++)
            SetPicture(button);


        // Setting the selection to 0 makes the label read "Button 1". radioPress is already
        // checked by the designer, so assigning true raises no CheckedChanged. The handler is
        // therefore called directly, with a non-radio sender, so the press event for button 0 is
        // reported once.
        this.CurrentButtonSelection = 0;
        this.radioPress.Checked = true;
        this.pressReleaseButton_click(this, null);
    }


      /// <summary>
      /// A managed button shows its On or Off LED color depending on its current state. Otherwise
      /// the driver's current LED color is shown.
      /// </summary>
      private void SetPicture(int button)
    {
        System.Windows.Forms.PictureBox picture = ButtonPictures[button];
        if (picture != null)
        {
           string color;
           if (m_driver.ManagedFlag(button))
           {
               color = m_driver.CurState(button) ? m_driver.OnLed(button) : m_driver.OffLed(button);
            }
           else
           {
               color = m_driver.CurLed(button);
           }

            // Needs at least six characters, and the first six are read as RRGGBB hex pairs. For
            // example, "FF8000" gives r=255, g=128, b=0, and any extra characters are ignored. A
            // null or shorter string leaves the color as it was. Non-hex text makes
            // Convert.ToInt32 throw.
            if (color != null && 5 < color.Length)
            {
                int r = System.Convert.ToInt32(color.Substring(0, 2), 16);
                int g = System.Convert.ToInt32(color.Substring(2, 2), 16);
                int b = System.Convert.ToInt32(color.Substring(4, 2), 16);
                picture.BackColor = System.Drawing.Color.FromArgb(r, g, b);
            }
        }
    }
      


    public event EventItemChangedEventHandler EventItemChanged;


    /// <summary>
    /// Unsubscribing from UpdateDisplay stops the driver from calling back into this control after
    /// it is disposed.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if( m_driver != null )
                m_driver.UpdateDisplay -= RegenerateDisplay;

            if( components != null )
                components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Component Designer generated code

    void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsControl));
            this.radioPress = new System.Windows.Forms.RadioButton();
            this.radioRelease = new System.Windows.Forms.RadioButton();
            this.ButtonNumberLabel = new System.Windows.Forms.Label();
            this.panelThree = new System.Windows.Forms.Panel();
            this.pictureThree2 = new System.Windows.Forms.PictureBox();
            this.pictureThree1 = new System.Windows.Forms.PictureBox();
            this.pictureThree0 = new System.Windows.Forms.PictureBox();
            this.buttonThree = new Quasario.Common.Driver.C4Button();
            this.buttonTwo = new Quasario.Common.Driver.C4Button();
            this.buttonOne = new Quasario.Common.Driver.C4Button();
            this.panelSix = new System.Windows.Forms.Panel();
            this.pictureSix1 = new System.Windows.Forms.PictureBox();
            this.pictureSix5 = new System.Windows.Forms.PictureBox();
            this.pictureSix2 = new System.Windows.Forms.PictureBox();
            this.pictureSix4 = new System.Windows.Forms.PictureBox();
            this.pictureSix3 = new System.Windows.Forms.PictureBox();
            this.pictureSix0 = new System.Windows.Forms.PictureBox();
            this.buttonSixOne = new Quasario.Common.Driver.C4Button();
            this.buttonSixFour = new Quasario.Common.Driver.C4Button();
            this.buttonSixTwo = new Quasario.Common.Driver.C4Button();
            this.buttonSixThree = new Quasario.Common.Driver.C4Button();
            this.buttonSixFive = new Quasario.Common.Driver.C4Button();
            this.buttonSixSix = new Quasario.Common.Driver.C4Button();
            this.panelTwo = new System.Windows.Forms.Panel();
            this.pictureWave1 = new System.Windows.Forms.PictureBox();
            this.pictureWave0 = new System.Windows.Forms.PictureBox();
            this.buttonWave1 = new Quasario.Common.Driver.C4Button();
            this.buttonWave2 = new Quasario.Common.Driver.C4Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radioButtonDoubleTap = new System.Windows.Forms.RadioButton();
            this.radioButtonTripleTap = new System.Windows.Forms.RadioButton();
            this.radioButtonSingleTap = new System.Windows.Forms.RadioButton();
            this.panelThree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree0)).BeginInit();
            this.panelSix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix0)).BeginInit();
            this.panelTwo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWave1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWave0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // radioPress
            // 
            this.radioPress.Checked = true;
            this.radioPress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioPress.Location = new System.Drawing.Point(120, 32);
            this.radioPress.Name = "radioPress";
            this.radioPress.Size = new System.Drawing.Size(64, 24);
            this.radioPress.TabIndex = 0;
            this.radioPress.TabStop = true;
            this.radioPress.Text = "Press";
            this.radioPress.CheckedChanged += new System.EventHandler(this.pressReleaseButton_click);
            // 
            // radioRelease
            // 
            this.radioRelease.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioRelease.Location = new System.Drawing.Point(120, 56);
            this.radioRelease.Name = "radioRelease";
            this.radioRelease.Size = new System.Drawing.Size(64, 24);
            this.radioRelease.TabIndex = 1;
            this.radioRelease.Text = "Release";
            this.radioRelease.CheckedChanged += new System.EventHandler(this.pressReleaseButton_click);
            // 
            // ButtonNumberLabel
            // 
            this.ButtonNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonNumberLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ButtonNumberLabel.Location = new System.Drawing.Point(112, 8);
            this.ButtonNumberLabel.Name = "ButtonNumberLabel";
            this.ButtonNumberLabel.Size = new System.Drawing.Size(72, 24);
            this.ButtonNumberLabel.TabIndex = 48;
            this.ButtonNumberLabel.Text = "Button ";
            // 
            // panelThree
            // 
            this.panelThree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelThree.BackgroundImage")));
            this.panelThree.Controls.Add(this.pictureThree2);
            this.panelThree.Controls.Add(this.pictureThree1);
            this.panelThree.Controls.Add(this.pictureThree0);
            this.panelThree.Controls.Add(this.buttonThree);
            this.panelThree.Controls.Add(this.buttonTwo);
            this.panelThree.Controls.Add(this.buttonOne);
            this.panelThree.Location = new System.Drawing.Point(8, 9);
            this.panelThree.Name = "panelThree";
            this.panelThree.Size = new System.Drawing.Size(86, 174);
            this.panelThree.TabIndex = 49;
            // 
            // pictureThree2
            // 
            this.pictureThree2.Location = new System.Drawing.Point(30, 123);
            this.pictureThree2.Name = "pictureThree2";
            this.pictureThree2.Size = new System.Drawing.Size(25, 4);
            this.pictureThree2.TabIndex = 35;
            this.pictureThree2.TabStop = false;
            // 
            // pictureThree1
            // 
            this.pictureThree1.Location = new System.Drawing.Point(30, 67);
            this.pictureThree1.Name = "pictureThree1";
            this.pictureThree1.Size = new System.Drawing.Size(25, 4);
            this.pictureThree1.TabIndex = 34;
            this.pictureThree1.TabStop = false;
            // 
            // pictureThree0
            // 
            this.pictureThree0.Location = new System.Drawing.Point(30, 11);
            this.pictureThree0.Name = "pictureThree0";
            this.pictureThree0.Size = new System.Drawing.Size(25, 4);
            this.pictureThree0.TabIndex = 33;
            this.pictureThree0.TabStop = false;
            // 
            // buttonThree
            // 
            this.buttonThree.BackColor = System.Drawing.Color.Transparent;
            this.buttonThree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonThree.BackgroundImage")));
            this.buttonThree.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonThree.Depress = ((System.Drawing.Image)(resources.GetObject("buttonThree.Depress")));
            this.buttonThree.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonThree.Disabled")));
            this.buttonThree.Hover = ((System.Drawing.Image)(resources.GetObject("buttonThree.Hover")));
            this.buttonThree.Location = new System.Drawing.Point(6, 118);
            this.buttonThree.Name = "buttonThree";
            this.buttonThree.Normal = ((System.Drawing.Image)(resources.GetObject("buttonThree.Normal")));
            this.buttonThree.Selected = ((System.Drawing.Image)(resources.GetObject("buttonThree.Selected")));
            this.buttonThree.Size = new System.Drawing.Size(73, 51);
            this.buttonThree.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonThree.Style = Quasario.Common.Driver.C4Style.Rectangle;
            this.buttonThree.TabIndex = 31;
            this.buttonThree.Tag = "2";
            this.buttonThree.UseVisualStyleBackColor = false;
            this.buttonThree.Click += new System.EventHandler(this.Button_click);
            // 
            // buttonTwo
            // 
            this.buttonTwo.BackColor = System.Drawing.Color.Transparent;
            this.buttonTwo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTwo.BackgroundImage")));
            this.buttonTwo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonTwo.Depress = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Depress")));
            this.buttonTwo.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Disabled")));
            this.buttonTwo.Hover = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Hover")));
            this.buttonTwo.Location = new System.Drawing.Point(6, 62);
            this.buttonTwo.Name = "buttonTwo";
            this.buttonTwo.Normal = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Normal")));
            this.buttonTwo.Selected = ((System.Drawing.Image)(resources.GetObject("buttonTwo.Selected")));
            this.buttonTwo.Size = new System.Drawing.Size(73, 51);
            this.buttonTwo.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonTwo.Style = Quasario.Common.Driver.C4Style.Rectangle;
            this.buttonTwo.TabIndex = 30;
            this.buttonTwo.Tag = "1";
            this.buttonTwo.UseVisualStyleBackColor = false;
            this.buttonTwo.Click += new System.EventHandler(this.Button_click);
            // 
            // buttonOne
            // 
            this.buttonOne.BackColor = System.Drawing.Color.Transparent;
            this.buttonOne.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOne.BackgroundImage")));
            this.buttonOne.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOne.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOne.Depress")));
            this.buttonOne.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOne.Disabled")));
            this.buttonOne.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOne.Hover")));
            this.buttonOne.Location = new System.Drawing.Point(6, 6);
            this.buttonOne.Name = "buttonOne";
            this.buttonOne.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOne.Normal")));
            this.buttonOne.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOne.Selected")));
            this.buttonOne.Size = new System.Drawing.Size(73, 51);
            this.buttonOne.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonOne.Style = Quasario.Common.Driver.C4Style.Rectangle;
            this.buttonOne.TabIndex = 29;
            this.buttonOne.Tag = "0";
            this.buttonOne.UseVisualStyleBackColor = false;
            this.buttonOne.Click += new System.EventHandler(this.Button_click);
            // 
            // panelSix
            // 
            this.panelSix.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSix.BackgroundImage")));
            this.panelSix.Controls.Add(this.pictureSix1);
            this.panelSix.Controls.Add(this.pictureSix5);
            this.panelSix.Controls.Add(this.pictureSix2);
            this.panelSix.Controls.Add(this.pictureSix4);
            this.panelSix.Controls.Add(this.pictureSix3);
            this.panelSix.Controls.Add(this.pictureSix0);
            this.panelSix.Controls.Add(this.buttonSixOne);
            this.panelSix.Controls.Add(this.buttonSixFour);
            this.panelSix.Controls.Add(this.buttonSixTwo);
            this.panelSix.Controls.Add(this.buttonSixThree);
            this.panelSix.Controls.Add(this.buttonSixFive);
            this.panelSix.Controls.Add(this.buttonSixSix);
            this.panelSix.Location = new System.Drawing.Point(8, 8);
            this.panelSix.Name = "panelSix";
            this.panelSix.Size = new System.Drawing.Size(86, 174);
            this.panelSix.TabIndex = 50;
            // 
            // pictureSix1
            // 
            this.pictureSix1.Location = new System.Drawing.Point(12, 68);
            this.pictureSix1.Name = "pictureSix1";
            this.pictureSix1.Size = new System.Drawing.Size(22, 4);
            this.pictureSix1.TabIndex = 37;
            this.pictureSix1.TabStop = false;
            // 
            // pictureSix5
            // 
            this.pictureSix5.Location = new System.Drawing.Point(50, 124);
            this.pictureSix5.Name = "pictureSix5";
            this.pictureSix5.Size = new System.Drawing.Size(22, 4);
            this.pictureSix5.TabIndex = 41;
            this.pictureSix5.TabStop = false;
            // 
            // pictureSix2
            // 
            this.pictureSix2.Location = new System.Drawing.Point(12, 124);
            this.pictureSix2.Name = "pictureSix2";
            this.pictureSix2.Size = new System.Drawing.Size(22, 4);
            this.pictureSix2.TabIndex = 38;
            this.pictureSix2.TabStop = false;
            // 
            // pictureSix4
            // 
            this.pictureSix4.Location = new System.Drawing.Point(50, 68);
            this.pictureSix4.Name = "pictureSix4";
            this.pictureSix4.Size = new System.Drawing.Size(22, 4);
            this.pictureSix4.TabIndex = 40;
            this.pictureSix4.TabStop = false;
            // 
            // pictureSix3
            // 
            this.pictureSix3.Location = new System.Drawing.Point(50, 12);
            this.pictureSix3.Name = "pictureSix3";
            this.pictureSix3.Size = new System.Drawing.Size(22, 4);
            this.pictureSix3.TabIndex = 39;
            this.pictureSix3.TabStop = false;
            // 
            // pictureSix0
            // 
            this.pictureSix0.Location = new System.Drawing.Point(12, 12);
            this.pictureSix0.Name = "pictureSix0";
            this.pictureSix0.Size = new System.Drawing.Size(22, 4);
            this.pictureSix0.TabIndex = 36;
            this.pictureSix0.TabStop = false;
            // 
            // buttonSixOne
            // 
            this.buttonSixOne.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixOne.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.BackgroundImage")));
            this.buttonSixOne.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixOne.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Depress")));
            this.buttonSixOne.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Disabled")));
            this.buttonSixOne.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Hover")));
            this.buttonSixOne.Location = new System.Drawing.Point(6, 7);
            this.buttonSixOne.Name = "buttonSixOne";
            this.buttonSixOne.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Normal")));
            this.buttonSixOne.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixOne.Selected")));
            this.buttonSixOne.Size = new System.Drawing.Size(35, 51);
            this.buttonSixOne.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSixOne.Style = Quasario.Common.Driver.C4Style.Rectangle;
            this.buttonSixOne.TabIndex = 29;
            this.buttonSixOne.Tag = "0";
            this.buttonSixOne.UseVisualStyleBackColor = false;
            this.buttonSixOne.Click += new System.EventHandler(this.Button_click);
            // 
            // buttonSixFour
            // 
            this.buttonSixFour.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixFour.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.BackgroundImage")));
            this.buttonSixFour.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixFour.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Depress")));
            this.buttonSixFour.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Disabled")));
            this.buttonSixFour.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Hover")));
            this.buttonSixFour.Location = new System.Drawing.Point(44, 8);
            this.buttonSixFour.Name = "buttonSixFour";
            this.buttonSixFour.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Normal")));
            this.buttonSixFour.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixFour.Selected")));
            this.buttonSixFour.Size = new System.Drawing.Size(35, 51);
            this.buttonSixFour.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSixFour.Style = Quasario.Common.Driver.C4Style.Rectangle;
            this.buttonSixFour.TabIndex = 32;
            this.buttonSixFour.Tag = "3";
            this.buttonSixFour.UseVisualStyleBackColor = false;
            this.buttonSixFour.Click += new System.EventHandler(this.Button_click);
            // 
            // buttonSixTwo
            // 
            this.buttonSixTwo.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixTwo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.BackgroundImage")));
            this.buttonSixTwo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixTwo.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Depress")));
            this.buttonSixTwo.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Disabled")));
            this.buttonSixTwo.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Hover")));
            this.buttonSixTwo.Location = new System.Drawing.Point(6, 64);
            this.buttonSixTwo.Name = "buttonSixTwo";
            this.buttonSixTwo.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Normal")));
            this.buttonSixTwo.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixTwo.Selected")));
            this.buttonSixTwo.Size = new System.Drawing.Size(35, 51);
            this.buttonSixTwo.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSixTwo.Style = Quasario.Common.Driver.C4Style.Rectangle;
            this.buttonSixTwo.TabIndex = 30;
            this.buttonSixTwo.Tag = "1";
            this.buttonSixTwo.UseVisualStyleBackColor = false;
            this.buttonSixTwo.Click += new System.EventHandler(this.Button_click);
            // 
            // buttonSixThree
            // 
            this.buttonSixThree.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixThree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.BackgroundImage")));
            this.buttonSixThree.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixThree.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Depress")));
            this.buttonSixThree.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Disabled")));
            this.buttonSixThree.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Hover")));
            this.buttonSixThree.Location = new System.Drawing.Point(6, 120);
            this.buttonSixThree.Name = "buttonSixThree";
            this.buttonSixThree.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Normal")));
            this.buttonSixThree.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixThree.Selected")));
            this.buttonSixThree.Size = new System.Drawing.Size(35, 51);
            this.buttonSixThree.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSixThree.Style = Quasario.Common.Driver.C4Style.Rectangle;
            this.buttonSixThree.TabIndex = 31;
            this.buttonSixThree.Tag = "2";
            this.buttonSixThree.UseVisualStyleBackColor = false;
            this.buttonSixThree.Click += new System.EventHandler(this.Button_click);
            // 
            // buttonSixFive
            // 
            this.buttonSixFive.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixFive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.BackgroundImage")));
            this.buttonSixFive.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixFive.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Depress")));
            this.buttonSixFive.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Disabled")));
            this.buttonSixFive.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Hover")));
            this.buttonSixFive.Location = new System.Drawing.Point(44, 64);
            this.buttonSixFive.Name = "buttonSixFive";
            this.buttonSixFive.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Normal")));
            this.buttonSixFive.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixFive.Selected")));
            this.buttonSixFive.Size = new System.Drawing.Size(35, 51);
            this.buttonSixFive.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSixFive.Style = Quasario.Common.Driver.C4Style.Rectangle;
            this.buttonSixFive.TabIndex = 33;
            this.buttonSixFive.Tag = "4";
            this.buttonSixFive.UseVisualStyleBackColor = false;
            this.buttonSixFive.Click += new System.EventHandler(this.Button_click);
            // 
            // buttonSixSix
            // 
            this.buttonSixSix.BackColor = System.Drawing.Color.Transparent;
            this.buttonSixSix.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.BackgroundImage")));
            this.buttonSixSix.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSixSix.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Depress")));
            this.buttonSixSix.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Disabled")));
            this.buttonSixSix.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Hover")));
            this.buttonSixSix.Location = new System.Drawing.Point(44, 120);
            this.buttonSixSix.Name = "buttonSixSix";
            this.buttonSixSix.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Normal")));
            this.buttonSixSix.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSixSix.Selected")));
            this.buttonSixSix.Size = new System.Drawing.Size(35, 51);
            this.buttonSixSix.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSixSix.Style = Quasario.Common.Driver.C4Style.Rectangle;
            this.buttonSixSix.TabIndex = 34;
            this.buttonSixSix.Tag = "5";
            this.buttonSixSix.UseVisualStyleBackColor = false;
            this.buttonSixSix.Click += new System.EventHandler(this.Button_click);
            // 
            // panelTwo
            // 
            this.panelTwo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTwo.BackgroundImage")));
            this.panelTwo.Controls.Add(this.pictureWave1);
            this.panelTwo.Controls.Add(this.pictureWave0);
            this.panelTwo.Controls.Add(this.buttonWave1);
            this.panelTwo.Controls.Add(this.buttonWave2);
            this.panelTwo.Location = new System.Drawing.Point(8, 8);
            this.panelTwo.Name = "panelTwo";
            this.panelTwo.Size = new System.Drawing.Size(86, 174);
            this.panelTwo.TabIndex = 51;
            // 
            // pictureWave1
            // 
            this.pictureWave1.Location = new System.Drawing.Point(31, 160);
            this.pictureWave1.Name = "pictureWave1";
            this.pictureWave1.Size = new System.Drawing.Size(25, 4);
            this.pictureWave1.TabIndex = 32;
            this.pictureWave1.TabStop = false;
            // 
            // pictureWave0
            // 
            this.pictureWave0.Location = new System.Drawing.Point(32, 11);
            this.pictureWave0.Name = "pictureWave0";
            this.pictureWave0.Size = new System.Drawing.Size(25, 4);
            this.pictureWave0.TabIndex = 31;
            this.pictureWave0.TabStop = false;
            // 
            // buttonWave1
            // 
            this.buttonWave1.BackColor = System.Drawing.Color.Transparent;
            this.buttonWave1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonWave1.BackgroundImage")));
            this.buttonWave1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonWave1.Depress = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Depress")));
            this.buttonWave1.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Disabled")));
            this.buttonWave1.Hover = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Hover")));
            this.buttonWave1.Location = new System.Drawing.Point(5, 7);
            this.buttonWave1.Name = "buttonWave1";
            this.buttonWave1.Normal = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Normal")));
            this.buttonWave1.Selected = ((System.Drawing.Image)(resources.GetObject("buttonWave1.Selected")));
            this.buttonWave1.Size = new System.Drawing.Size(77, 82);
            this.buttonWave1.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonWave1.Style = Quasario.Common.Driver.C4Style.Rectangle;
            this.buttonWave1.TabIndex = 29;
            this.buttonWave1.Tag = "0";
            this.buttonWave1.UseVisualStyleBackColor = false;
            this.buttonWave1.Click += new System.EventHandler(this.Button_click);
            // 
            // buttonWave2
            // 
            this.buttonWave2.BackColor = System.Drawing.Color.Transparent;
            this.buttonWave2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonWave2.Depress = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Depress")));
            this.buttonWave2.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Disabled")));
            this.buttonWave2.Hover = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Hover")));
            this.buttonWave2.Location = new System.Drawing.Point(5, 88);
            this.buttonWave2.Name = "buttonWave2";
            this.buttonWave2.Normal = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Normal")));
            this.buttonWave2.Selected = ((System.Drawing.Image)(resources.GetObject("buttonWave2.Selected")));
            this.buttonWave2.Size = new System.Drawing.Size(87, 82);
            this.buttonWave2.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonWave2.Style = Quasario.Common.Driver.C4Style.Oval;
            this.buttonWave2.TabIndex = 0;
            this.buttonWave2.Tag = "2";
            this.buttonWave2.UseVisualStyleBackColor = false;
            this.buttonWave2.Click += new System.EventHandler(this.Button_click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(31, 160);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 4);
            this.pictureBox1.TabIndex = 34;
            this.pictureBox1.TabStop = false;
            // 
            // radioButtonDoubleTap
            // 
            this.radioButtonDoubleTap.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonDoubleTap.Location = new System.Drawing.Point(120, 104);
            this.radioButtonDoubleTap.Name = "radioButtonDoubleTap";
            this.radioButtonDoubleTap.Size = new System.Drawing.Size(85, 24);
            this.radioButtonDoubleTap.TabIndex = 2;
            this.radioButtonDoubleTap.Text = "Double Tap";
            this.radioButtonDoubleTap.CheckedChanged += new System.EventHandler(this.pressReleaseButton_click);
            // 
            // radioButtonTripleTap
            // 
            this.radioButtonTripleTap.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonTripleTap.Location = new System.Drawing.Point(120, 128);
            this.radioButtonTripleTap.Name = "radioButtonTripleTap";
            this.radioButtonTripleTap.Size = new System.Drawing.Size(85, 24);
            this.radioButtonTripleTap.TabIndex = 3;
            this.radioButtonTripleTap.Text = "Triple Tap";
            this.radioButtonTripleTap.CheckedChanged += new System.EventHandler(this.pressReleaseButton_click);
            // 
            // radioButtonSingleTap
            // 
            this.radioButtonSingleTap.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonSingleTap.Location = new System.Drawing.Point(120, 80);
            this.radioButtonSingleTap.Name = "radioButtonSingleTap";
            this.radioButtonSingleTap.Size = new System.Drawing.Size(85, 24);
            this.radioButtonSingleTap.TabIndex = 52;
            this.radioButtonSingleTap.Text = "Single Tap";
            this.radioButtonSingleTap.CheckedChanged += new System.EventHandler(this.pressReleaseButton_click);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radioButtonSingleTap);
            this.Controls.Add(this.radioButtonTripleTap);
            this.Controls.Add(this.radioButtonDoubleTap);
            this.Controls.Add(this.panelTwo);
            this.Controls.Add(this.panelSix);
            this.Controls.Add(this.panelThree);
            this.Controls.Add(this.ButtonNumberLabel);
            this.Controls.Add(this.radioRelease);
            this.Controls.Add(this.radioPress);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(234, 192);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.panelThree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThree0)).EndInit();
            this.panelSix.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSix0)).EndInit();
            this.panelTwo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureWave1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWave0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    #endregion

    
    /// <summary>
    /// Forwards only the event's ID and RawDescription, and does nothing when no one is subscribed.
    /// </summary>
    private void FireEventItemChanged( DriverEvent Event, int button)
    {
        if( EventItemChanged != null )
            EventItemChanged( Event.ID, Event.RawDescription );
    }


    #region Event Handlers

    /// <summary>
    /// The clicked button's Tag string is parsed to get its index. Clicking the button that is
    /// already selected reports nothing.
    /// </summary>
    private void Button_click(object sender, System.EventArgs e)
    {
        if(sender is C4Button)
        {
            C4Button button = sender as C4Button;
            if(CurrentButtonSelection != int.Parse((string)button.Tag))
            {
                this.CurrentButtonSelection = int.Parse((string)button.Tag);
                this.pressReleaseButton_click(this,null);
            }
        }
    }

    private void pressReleaseButton_click(object sender, System.EventArgs e)
    {
        if (sender is System.Windows.Forms.RadioButton)
        {
            System.Windows.Forms.RadioButton radioButton = sender as System.Windows.Forms.RadioButton;
            // CheckedChanged fires on both the radio that loses its check and the one that gains
            // it. This return ignores the first, so each switch reports one event.
            if (!radioButton.Checked) return;
        }

        if (radioPress.Checked)
        {
            FireEventItemChanged(m_driver.Events[(int)PressEvents[this.CurrentButtonSelection]], 0);
        }
        else if( radioRelease.Checked )
        {
            FireEventItemChanged(m_driver.Events[(int)ReleaseEvents[this.CurrentButtonSelection]], 0);
        }
        else if (radioButtonSingleTap.Checked)
        {
            // Tap ids are built as 5000 + selection*100 + kind, where kind is 1 for single, 2 for
            // double and 3 for triple. For example, selection 2 with a double tap gives 5202.
            int ev = 5000;
            int c = ev + this.CurrentButtonSelection * 100 + 1;
            this.EventItemChanged(c, "When NAME button " + ButtonSelectionVisible.ToString() + " is single-clicked");
        }
        else if (radioButtonDoubleTap.Checked)
        {
            int ev = 5000;
            int c = ev + this.CurrentButtonSelection * 100 + 2;
            this.EventItemChanged(c, "When NAME button " + ButtonSelectionVisible.ToString() + " is double-clicked");
        }
        else if (radioButtonTripleTap.Checked)
        {
            int ev = 5000;
            int c = ev + this.CurrentButtonSelection * 100 + 3;
            this.EventItemChanged(c, "When NAME button " + ButtonSelectionVisible.ToString() + " is triple-clicked");
        } 
        
    }

    /// <summary>
    /// The setter also refreshes the label, so the label always matches the selection.
    /// </summary>
    private int CurrentButtonSelection
    {
        get { return this.m_CurrentButtonSelection; }
        set {
            this.m_CurrentButtonSelection = value;
            this.ButtonNumberLabel.Text = string.Format("Button {0}", ButtonSelectionVisible);
        }
    }


    /// <summary>
    /// Gives the one-based button number shown to the user. In the two-button layout, index 2 shows
    /// as 2, so the two buttons read 1 and 2. Otherwise it is index+1; for example, index 3 on the
    /// six-button panel shows "4".
    /// </summary>
    private int ButtonSelectionVisible
    {
        get { 
            if(m_driver.ButtonCount == 2 && this.m_CurrentButtonSelection == 2)
            {
                return 2;
            }
            else
            {
                return this.m_CurrentButtonSelection + 1; 
            }
        }
    }

    #endregion

    /// <summary>
    /// UpdateDisplay may be raised off the UI thread. Invoke runs this method again on the UI
    /// thread and waits for it, and the return afterwards keeps the recoloring from running a
    /// second time here.
    /// </summary>
    private void RegenerateDisplay()
    {
        if (this.InvokeRequired)
        {
            // re-invoke on the UI thread
            this.Invoke(new EventHandlerDisplayUpdate(RegenerateDisplay));
            return;
        }

        for (int button = 0; button <= m_driver.MaxButtonIndex; button++)
            SetPicture(button);
    }

  }
}
