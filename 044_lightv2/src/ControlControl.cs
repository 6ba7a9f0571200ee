/*
 * Shows one light driver's brightness, color and button state as a WinForms panel, and turns user
 * actions into driver calls. The constructor and the Load handler subscribe to driver events,
 * request setup and state, and enable widget groups according to the driver's capabilities. Driver
 * events may arrive off the UI thread, so each handler re-posts itself with BeginInvoke before
 * touching widgets. m_InhibitSets blocks outgoing driver calls while the code moves widgets
 * itself. Two static timers are shared by every instance: one tells button clicks from holds, and
 * the other animates the slider during a brightness ramp for the instance stored in its Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using System.Drawing;
using Quasario.Common.Driver;
using System.ComponentModel;

namespace light_v2
{
    public class ControlControl : UserControl
    {
        /// <summary>
        /// Upper bound of the rate box in milliseconds mode; the seconds bound below uses integer
        /// division, so 16777215 / 1000 gives 16777.
        /// </summary>
        const int MAX_RATE_MILLIS = 16777215;
        const int MAX_RATE_SECONDS = (MAX_RATE_MILLIS / 1000);
        /// <summary>
        /// Tick period of the slider animation; each tick subtracts exactly this many milliseconds
        /// from m_RampRemainTime.
        /// </summary>
        const int SLIDER_UPDATE_INTERVAL = 250; //In millis

        /// <summary>
        /// Static, so one timer serves all three buttons of every instance. It runs from a button
        /// press until either the release or its 800 ms tick, and its Enabled state at release
        /// decides between CLICK and RELEASE.
        /// </summary>
        static Timer m_clickTimer = new Timer();
        /// <summary>
        /// Static and shared; SliderTimerHandler finds the instance to animate through Tag, which
        /// OnBrightnessRampEvent sets to the instance that started the latest ramp.
        /// </summary>
        static Timer m_sliderAnimationTimer = new Timer();
        private TextBox BrightnessCurrentTextBox;
        private System.Windows.Forms.Button ToggleButton;
        private System.Windows.Forms.Button BottomButton;
        private System.Windows.Forms.Button TopButton;
        private ComboBox comboBoxTime;
        private Label labelRamp;
        private NumericUpDown numericRate;
        private NumericUpDown brightnessTargetBox;
        private Label CurrentBrightnessLabel;
        private C4Button c4ButtonOff;
        private C4Button c4ButtonOn;
        private TrackBar trackBar;
        private PictureBox ColorTargetBox;
        private Label CurrentColorLabel;
        private PictureBox ColorCurrentBox;
        private Label TargetLabel;
        private Label TargetColorLabel;
        private ComboBox comboBoxColorPreset;
        private Label LinkButtonsLabel;
        private Label colorLabel;
        private Panel VirtDividerLine;
        private Label LightLevelLabel;
        private Label RampLabel;
        private System.Windows.Forms.Button SetLevelButton;
        private System.Windows.Forms.Button RampButton;
        private PictureBox PercentTriangle;
        private Label PresetLabel;
        private Label BrightnessLabel;
        private Panel HorizontalDivider;
        private System.Windows.Forms.Button brightnessStopButton;
        private System.Windows.Forms.Button colorStopButton;

        readonly Driver m_driver = null;

        /// <summary>
        /// Ramp animation state: total and remaining duration in milliseconds, and the distance
        /// Target minus Current when the ramp began. StopSliderAnimation zeroes all three, and a
        /// total of 0 means no ramp is running.
        /// </summary>
        int m_RampTotalTime = 0;
        int m_RampRemainTime = 0;
        int m_RampRange = 0;

        /// <summary>
        /// True while the code itself changes widgets, or while the color dialog is open. Every
        /// handler that would send a set to the driver checks this flag and skips the call.
        /// </summary>
        bool m_InhibitSets = false;

        /// <summary>
        /// Non-null only while the color picker dialog from TargetColor_Click is open; brightness
        /// and color events forward updates to it.
        /// </summary>
        ColorPickerDelegate m_colorDelegate = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Subscribes four driver events here. The ramp, preset and capability events and the
        /// animation tick are attached in ControlControl_Load, and OnClosed detaches all of them.
        /// </summary>
        public ControlControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            // Every instance adds one more handler to the shared timer; each handler only stops
            // it.
            m_clickTimer.Tick += new EventHandler(ClickTimerHandler);
            m_driver.LightBrightness.PropertyIntEvent += new PropertyIntChangedEvent(OnIntEvent);
            m_driver.OnlineEvent += new OnlineChangedEvent(OnlineEvent);
            m_driver.LightColor.PropertyColorEvent += new PropertyColorChangedEvent(OnColorEvent);
            m_driver.LightBrightness.BrightnessChangedEvent += new PropertyBrightnessChangedEvent(OnBrightnessEvent);
            m_clickTimer.Interval = 800; //in ms
        }

        /// <summary>
        /// Hooked to the parent form's FormClosed in Load. Detaching with a new delegate works
        /// because delegates compare equal when their target and method match.
        /// </summary>
        void OnClosed(object sender, FormClosedEventArgs e)
        {
            m_clickTimer.Tick -= new EventHandler(ClickTimerHandler);
            m_driver.LightBrightness.PropertyIntEvent -= new PropertyIntChangedEvent(OnIntEvent);
            m_driver.OnlineEvent -= new OnlineChangedEvent(OnlineEvent);
            m_driver.LightColor.PropertyColorEvent -= new PropertyColorChangedEvent(OnColorEvent);
            m_driver.LightBrightness.BrightnessChangedEvent -= new PropertyBrightnessChangedEvent(OnBrightnessEvent);
            m_driver.LightBrightness.BrightnessRampEvent -= new BrightnessRampEvent(OnBrightnessRampEvent);
 
            m_sliderAnimationTimer.Tick -= new EventHandler(SliderTimerHandler);

            m_driver.LightColor.ActiveColorPresetsEvent -= new ActiveColorPresetsChangedEvent(OnActiveColorPresetsChanged);
            m_driver.CapabilitiesEvent -= new CapabilitiesChangedEvent(OnCapabilitiesChanged);
 
        }

        /// <summary>
        /// ParentForm must be non-null by the time Load fires. The remaining subscriptions come
        /// first so that replies to GetSetup and GetState reach this control. Widget setup then
        /// runs with sets inhibited.
        /// </summary>
        private void ControlControl_Load(object sender, EventArgs e)
        {
            // sign up for form closing because this resource doesn't get disposed when the form closes.
            // you should only have to do this for timers.
            ParentForm.FormClosed += new FormClosedEventHandler(OnClosed);

            // Delegate the handing of the bouncing slider tick to this.
            m_sliderAnimationTimer.Tick += new EventHandler(SliderTimerHandler);
            m_driver.LightBrightness.BrightnessRampEvent += new BrightnessRampEvent(OnBrightnessRampEvent);

            m_driver.LightColor.ActiveColorPresetsEvent += new ActiveColorPresetsChangedEvent(OnActiveColorPresetsChanged);
            m_driver.CapabilitiesEvent += new CapabilitiesChangedEvent(OnCapabilitiesChanged);

            m_driver.GetSetup();
            m_driver.GetState();

            m_InhibitSets = true; //Inhibit setting values during initialization in case they come in async during this function.

            // Selecting index 0 ("Milliseconds") fires comboBoxTime_SelectedIndexChanged, which
            // sets the rate step to 100 and the maximum to MAX_RATE_MILLIS.
            comboBoxTime.SelectedIndex = 0;

            if (!m_driver.HasOnOff())
            {
                c4ButtonOff.Enabled = false;
                c4ButtonOn.Enabled = false;
            }
            // Toggle always stays visible. With no buttons Top and Bottom stay hidden, with one
            // only Bottom shows, and with two or more both show.
            TopButton.Visible = false;
            BottomButton.Visible = false;
            if (m_driver.Buttons.Values.Count == 1) BottomButton.Visible = true;
            else if (m_driver.Buttons.Values.Count >= 2)
            {
                TopButton.Visible = true;
                BottomButton.Visible = true;
            }

            // This call clears m_InhibitSets before it returns, so the lines after it run with
            // sets allowed.
            UpdateDynamicPropertyWidgetState();

            // Online state drives the whole control; OnlineEvent changes it later.
            Enabled = m_driver.Online;
            OnBrightnessEvent();  // forces an update to target brightness currentness to support LOADJSON case
            m_InhibitSets = false;
        }

        /// <summary>
        /// Enables or disables three widget groups from the driver's capabilities: ramp controls
        /// from Ramps, level controls from CanSetLvl, and color controls unless both color and
        /// temperature are unsupported. Called from Load and on each capability change. Sets are
        /// inhibited throughout because setting trackBar.Value and the preset combo's data fires
        /// change handlers that would otherwise send commands.
        /// </summary>
        void UpdateDynamicPropertyWidgetState()
        {
            m_InhibitSets = true;
 
            //set UI DEVICE BRIGHTNESS RELATED CONTROLS
            if (m_driver.LightBrightness.Ramps)
            {
                comboBoxTime.Enabled = true;
                numericRate.Enabled = true;
                RampButton.Enabled = true;

                labelRamp.Enabled = true;
                RampLabel.Enabled = true;

                // Stop is enabled only when the light both ramps and reports stop support.
                brightnessStopButton.Enabled = m_driver.LightBrightness.BrightnessSupportsStop;
            }
            else //This is where the ramp controls are turned OFF (can't send RAMP command)
            {
                comboBoxTime.Enabled = false;
                numericRate.Enabled = false;
                RampButton.Enabled = false;

                labelRamp.Enabled = false;
                RampLabel.Enabled = false;

                brightnessStopButton.Enabled = false;
            }

               
            if (m_driver.CanSetLvl())
            {
                brightnessTargetBox.Enabled = true;
                // Current must fall within the trackBar's 0..100 range from InitializeComponent.
                trackBar.Value = Convert.ToInt32(m_driver.LightBrightness.Current); //Restore current value in case we've been fiddling with it...
                trackBar.Enabled = true;
                SetLevelButton.Enabled = true;

                TargetLabel.Enabled = true;

                BrightnessCurrentTextBox.Enabled = true;
                CurrentBrightnessLabel.Enabled = true;

                BrightnessLabel.Enabled = true;
                LightLevelLabel.Enabled = true;
                PercentTriangle.Enabled = true;

            }
             else //This is where the brightness controls are turned OFF (can't send level)
            {
                SetLevelButton.Enabled = false;
                brightnessTargetBox.Enabled = false;

                trackBar.Value = Convert.ToInt32(m_driver.LightBrightness.Current); //Restore current value in case we've been fiddling with it...
                trackBar.Enabled = false;
 
                TargetLabel.Enabled = false;

                BrightnessCurrentTextBox.Enabled = false;
                CurrentBrightnessLabel.Enabled = false;

                BrightnessLabel.Enabled = false;
                LightLevelLabel.Enabled = false;
                PercentTriangle.Enabled = false;

            }
           //set UI COLOR RELATED CONTROLS
            if ((!m_driver.LightColor.Supported) && (!m_driver.LightColor.SupportsTemperature))
            {
                CurrentColorLabel.Enabled = false;
                TargetColorLabel.Enabled = false;

                ColorCurrentBox.Enabled = false;
                ColorTargetBox.Enabled = false;

                comboBoxColorPreset.Enabled = false;
                colorLabel.Enabled = false;
                PresetLabel.Enabled = false;

                colorStopButton.Enabled = false;

                m_InhibitSets = false;
            }
            else //enable color palettes 
            {
                CurrentColorLabel.Enabled = true;
                TargetColorLabel.Enabled = true;

                ColorCurrentBox.Enabled = true;
                ColorTargetBox.Enabled = true;

                comboBoxColorPreset.Enabled = true;
                colorLabel.Enabled = true;
                PresetLabel.Enabled = true;

                colorStopButton.Enabled = m_driver.LightColor.SupportsStop;

                // With no presets yet, setup and state are requested again. The binding below
                // still uses the list as it is at this moment.
                if (m_driver.LightColor.Presets.Count <= 0)
                {
                    m_driver.GetSetup();
                    m_driver.GetState();
                }

                // Binding a new DataSource can change the selection and fire
                // comboBoxColorPreset_SelectedIndexChanged; the inhibit flag keeps that from
                // activating a preset.
                comboBoxColorPreset.DataSource = m_driver.LightColor.Presets;
                comboBoxColorPreset.DisplayMember = "Name";
                // The combo shows the preset matching the first active preset, or nothing (-1)
                // when none is active.
                if (m_driver.LightColor.ActivePresets.Count > 0)
                {
                    comboBoxColorPreset.SelectedItem = m_driver.LightColor.presetFromActivePreset(m_driver.LightColor.ActivePresets[0]);
                }
                else
                {
                    comboBoxColorPreset.SelectedIndex = -1;
                }

                m_InhibitSets = false;
            }
        }

        /// <summary>
        /// Commits the slider as an immediate target (ramp 0) only on mouse release, so values
        /// passed while dragging are not sent.
        /// </summary>
        private void trackBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (!m_InhibitSets)
            {
                m_driver.LightBrightness.SetTarget(trackBar.Value, 0);
            }
        }


        #region ButtoneryNinjaStuff
        /// <summary>
        /// Fires 800 ms after a press with no release; stopping here makes the later release count
        /// as RELEASE instead of CLICK.
        /// </summary>
        static private void ClickTimerHandler(object myObject, EventArgs myEventArgs)
        {
            m_clickTimer.Stop();
        }
        #endregion

        #region SliderAnimationCode
        private void StopSliderAnimation()
        {
            m_sliderAnimationTimer.Stop();
            m_RampRange = 0;
            m_RampTotalTime = 0;
            m_RampRemainTime = 0;
        }

        // This event handles whenever the slider jedi mind tricking timer pops.
        static private void SliderTimerHandler(Object source, EventArgs e)
        {
            ControlControl control = (ControlControl)((Timer)source).Tag;
            if (control.m_RampTotalTime == 0)
            {
                //This is a Stop Command
                control.StopSliderAnimation();
            }
            else
            {
                //figure out remain time
                if (SLIDER_UPDATE_INTERVAL <= control.m_RampRemainTime)
                {
                    control.m_RampRemainTime -= SLIDER_UPDATE_INTERVAL;
                }
                else
                {
                    control.StopSliderAnimation();
                }
                
                double PercentDone = Convert.ToDouble(control.m_RampRemainTime) / Convert.ToDouble(control.m_RampTotalTime);

                if(PercentDone == double.NaN)
                {
                    control.StopSliderAnimation();
                }
                else
                {
                    if (PercentDone >= 1)
                    {
                        PercentDone = 1;
                        control.StopSliderAnimation();
                    }
                    else if (PercentDone <= 0)
                    {
                        PercentDone = 0;
                        control.StopSliderAnimation();
                    }

                    int t1range;
                    int level;
                    try
                    {
                        // A ramp shorter than one tick reaches this line with 0/0 = NaN.
                        // Convert.ToInt32 of NaN throws OverflowException, so the catch below sets
                        // the slider straight to the target.
                        t1range = Convert.ToInt32( Math.Round( control.m_RampRange * PercentDone ));
                        level = Utility.Constrain(Convert.ToInt32(control.m_driver.LightBrightness.Target) - t1range, 0, 100);
                    }
                    catch (OverflowException)
                    {
                        control.BrightnessCurrentTextBox.Text = control.m_driver.LightBrightness.Target.ToString();
                        control.trackBar.Value = Convert.ToInt32(control.m_driver.LightBrightness.Target);
                        control.StopSliderAnimation();
                        return;
                    }

                    

                    control.BrightnessCurrentTextBox.Text = level.ToString();
                    control.trackBar.Value = level;

                    // Keeps the On/Off buttons in step with the animated level, not only with the
                    // final target.
                    control.ChangeOnOffButtonsByBrightness(level);
                }
            }
        }
        #endregion

        #region OnOffButtonOnBtnClick
        /// <summary>
        /// A level of 0 or less checks Off and unchecks On; any level above 0 does the reverse.
        /// Each Checked property is written only when it has to change.
        /// </summary>
        void ChangeOnOffButtonsByBrightness(int newBrightness)
        {
            //these should never run into each other. Think,
            //If it is dark then button should say it's OFF.
            //If it is bright then button should say it's ON.
            //But, it really can't be both.
            const int MIN_LEVEL_ON = 0;
            if (newBrightness <= MIN_LEVEL_ON)
            {
                if (true == c4ButtonOn.Checked)
                {
                    c4ButtonOn.Checked = false;
                }

                if (false == c4ButtonOff.Checked)
                {
                    c4ButtonOff.Checked = true;
                }
            }
            else
            {
                if (true == c4ButtonOff.Checked)
                {
                    c4ButtonOff.Checked = false;
                }

                if (false == c4ButtonOn.Checked)
                {
                    c4ButtonOn.Checked = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// BeginInvoke re-posts the call to the UI thread without waiting. State is requested again
        /// only when the online flag actually changes.
        /// </summary>
        void OnlineEvent(bool value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new OnlineChangedEvent(OnlineEvent), new object[] { value});
            }
            else
            {
                bool wasEnabled = Enabled;

                if (wasEnabled != value)
                {
                    Enabled = value;
                    m_driver.GetState();
                }
            }
 
        }

        /// <summary>
        /// rate is the ramp duration in milliseconds, the same unit SliderTimerHandler subtracts.
        /// The range is read from the driver now, so the animation is only right if Target already
        /// holds the ramp's destination when this fires. A running animation is reset first, so a
        /// new ramp replaces it.
        /// </summary>
        void OnBrightnessRampEvent(int rate)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new BrightnessRampEvent(OnBrightnessRampEvent), new object[] { rate });
            }
            else
            {
                StopSliderAnimation();
                m_RampRemainTime = m_RampTotalTime = rate;

                m_RampRange = Convert.ToInt32(m_driver.LightBrightness.Target - m_driver.LightBrightness.Current);


                m_sliderAnimationTimer.Interval = SLIDER_UPDATE_INTERVAL;
                // Binds the shared timer to this instance.
                m_sliderAnimationTimer.Tag = this;
                m_sliderAnimationTimer.Start();
            }
        }

        /// <summary>
        /// Shows the target in the numeric box and on the slider and sets the On/Off buttons from
        /// it, while the text box shows Current. The try/catch handles targets outside the numeric
        /// box's range (the 0..100 default, since InitializeComponent sets none): the value is
        /// clamped instead.
        /// </summary>
        void OnBrightnessEvent()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyBrightnessChangedEvent(OnBrightnessEvent));
            }
            else
            {
                try
                {
                    brightnessTargetBox.Value = Convert.ToDecimal(m_driver.LightBrightness.Target);
                }
                catch
                {
                    brightnessTargetBox.Value = Utility.Constrain<decimal>(m_driver.LightBrightness.Target, 0, 100);
                }
                BrightnessCurrentTextBox.Text = m_driver.LightBrightness.Current.ToString();
                trackBar.Value = Convert.ToInt32(Utility.Constrain<decimal>(m_driver.LightBrightness.Target, 0, 100));
                ChangeOnOffButtonsByBrightness(Convert.ToInt32(m_driver.LightBrightness.Target));


                if (m_colorDelegate != null)
                {
                    m_colorDelegate.UpdateBrightness();
                }
            }
        }

        //Opportunity for control heavy internal dialog to rebuild its insides when this happens (doesn't need to be external to the control).
        void OnCapabilitiesChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CapabilitiesChangedEvent(OnCapabilitiesChanged));
            }
            else
                UpdateDynamicPropertyWidgetState(); 
 
        }

        /// <summary>
        /// Shows the first active preset in the combo, or clears the selection when none is active.
        /// </summary>
        void OnActiveColorPresetsChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ActiveColorPresetsChangedEvent(OnActiveColorPresetsChanged));
            }
            else
            {
                if (m_driver.LightColor.ActivePresets.Count > 0)
                {
                    comboBoxColorPreset.SelectedItem = m_driver.LightColor.presetFromActivePreset(m_driver.LightColor.ActivePresets[0]);
                }
                else
                {
                    comboBoxColorPreset.SelectedIndex = -1;
                }
            }
        }

        void OnColorEvent()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyColorChangedEvent(OnColorEvent));
            }
            else
            {
                ColorCurrentBox.BackColor = m_driver.LightColor.Current;
                ColorTargetBox.BackColor = m_driver.LightColor.Current;

                if (m_colorDelegate != null) m_colorDelegate.UpdateColor();
            }
        }

        /// <summary>
        /// Only LIGHT_LVL is handled. The device-reported level goes to the current box and the
        /// slider, so val must be in 0..100.
        /// </summary>
        void OnIntEvent(Gen3Properties prop, int val)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyIntChangedEvent(OnIntEvent), new object[] { prop, val });
            }
            else
            {

                if (prop == Gen3Properties.LIGHT_LVL)
                {
                    BrightnessCurrentTextBox.Text = val.ToString();
                    trackBar.Value = val;

                    if (m_colorDelegate != null)
                    {
                        m_colorDelegate.UpdateBrightness();
                    }
                }
            }
        }

        #region ButtonStuff

        /// <summary>
        /// Press sends PUSH and starts the shared 800 ms timer. Release before it ticks sends
        /// CLICK, and a later release sends RELEASE; for example, 300 ms gives CLICK and 1 s gives
        /// RELEASE. The Bottom and Toggle pairs below follow the same pattern.
        /// </summary>
        private void TopButton_press(object sender, MouseEventArgs e)
        {
            m_driver.Buttons.HandleButtonAction(Buttons.DefaultButton.TOP, ButtonAction.PUSH);
            m_clickTimer.Start();
            
        }

        private void TopButton_release(object sender, MouseEventArgs e)
        {
            if (false == m_clickTimer.Enabled ) m_driver.Buttons.HandleButtonAction(Buttons.DefaultButton.TOP, ButtonAction.RELEASE);
            else m_driver.Buttons.HandleButtonAction(Buttons.DefaultButton.TOP, ButtonAction.CLICK);

            // Stopping here means the next press starts a fresh 800 ms window.
            m_clickTimer.Stop();
        }

        private void BottomButton_press(object sender, MouseEventArgs e)
        {
            m_driver.Buttons.HandleButtonAction(Buttons.DefaultButton.BOTTOM, ButtonAction.PUSH);
            m_clickTimer.Start();
        }

        private void BottomButton_release(object sender, MouseEventArgs e)
        {
            if (false == m_clickTimer.Enabled ) m_driver.Buttons.HandleButtonAction(Buttons.DefaultButton.BOTTOM, ButtonAction.RELEASE);
            else m_driver.Buttons.HandleButtonAction(Buttons.DefaultButton.BOTTOM, ButtonAction.CLICK);

            m_clickTimer.Stop();
        }

        private void ToggleButton_press(object sender, MouseEventArgs e)
        {
            m_driver.Buttons.HandleButtonAction(Buttons.DefaultButton.TOGGLE, ButtonAction.PUSH);
            m_clickTimer.Start();
        }

        private void ToggleButton_release(object sender, MouseEventArgs e)
        {
            if (false == m_clickTimer.Enabled ) m_driver.Buttons.HandleButtonAction(Buttons.DefaultButton.TOGGLE, ButtonAction.RELEASE);
            else m_driver.Buttons.HandleButtonAction(Buttons.DefaultButton.TOGGLE, ButtonAction.CLICK);

            m_clickTimer.Stop();
        }
        #endregion

        #region ButtonActions

        /// <summary>
        /// The animation stops even when the set itself is inhibited.
        /// </summary>
        void onBtn_Click(object sender, EventArgs e)
        {
            StopSliderAnimation();
            if (!m_InhibitSets)
            {
                m_driver.DynamicOn();
            }
        }

        void offBtn_Click(object sender, EventArgs e)
        {
            StopSliderAnimation();
            if (!m_InhibitSets)
            {
                m_driver.DynamicOff();
            }
        }

        /// <summary>
        /// The text compared is the item text from InitializeComponent. The number is kept, not
        /// converted: 5000 in milliseconds becomes 5000 in seconds. In seconds mode the value is
        /// clamped before Maximum is lowered.
        /// </summary>
        private void comboBoxTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxTime.SelectedItem.ToString() == "Milliseconds")
            {
                numericRate.Increment = 100;
                numericRate.Maximum = MAX_RATE_MILLIS;
            }
            else
            {
                numericRate.Increment = 1;
                if (numericRate.Value > MAX_RATE_SECONDS) numericRate.Value = MAX_RATE_SECONDS;
                numericRate.Maximum = MAX_RATE_SECONDS;
            }
        }

        /// <summary>
        /// ShowDialog blocks until the picker closes. During that time m_colorDelegate receives
        /// forwarded events and sets stay inhibited, and both are reset afterwards.
        /// </summary>
        private void TargetColor_Click(object sender, EventArgs e)
        {
            PictureBox pb = sender as PictureBox;
            if (pb == null) return;

            m_colorDelegate = new ColorPickerDelegate(m_driver);
            m_colorDelegate.LiveUpdates = true;
            m_InhibitSets = true;   //Inhibit slider change sets while delegate is running if that course is taken
            m_colorDelegate.ShowDialog();
            m_InhibitSets = false;
            m_colorDelegate = null;
        }

        private void comboBoxColorPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
             // A cleared selection (-1) gives a null item and sends nothing.
             if (comboBoxColorPreset.SelectedItem != null)
            {
                if (!m_InhibitSets)
                {
                    var preset = (LightColor.ColorPreset)comboBoxColorPreset.SelectedItem;
                    m_driver.LightColor.ActivateColorPreset(preset.ID, preset.Origin);
                }
            }
        }

        /// <summary>
        /// Seconds are converted to milliseconds, e.g. 5 → 5000. The seconds maximum of 16777 gives
        /// 16777000, which stays within MAX_RATE_MILLIS. The local animation stops here, and a ramp
        /// event from the driver starts it again.
        /// </summary>
        private void RampButton_Click(object sender, EventArgs e)
        {
            int ramp = (int)numericRate.Value;
            if (comboBoxTime.SelectedItem.ToString() == "Seconds") ramp *= 1000;


            StopSliderAnimation();
            if (!m_InhibitSets)
            {
                m_driver.LightBrightness.SetTarget((int)brightnessTargetBox.Value, ramp);
            }

        }

        private void SetLevelButton_Click(object sender, EventArgs e)
        {
            if (!m_InhibitSets)
            {
                m_driver.LightBrightness.SetTarget(Convert.ToInt32(brightnessTargetBox.Value), 0);
            }

        }
        #endregion

        /// <summary>
        /// Only Up and Down commit; other keys move the slider without sending anything.
        /// </summary>
        private void trackBar_KeyUp(object sender, KeyEventArgs e) //This allows UP/DOWN arrow keys to be tracked and then commit the value at the right time.
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (!m_InhibitSets)
                {
                    m_driver.LightBrightness.SetTarget(trackBar.Value, 0);
                }
            }
        }

        private void brightnessStopButton_Click(object sender, EventArgs e)
        {
            if (!m_InhibitSets)
            {
                m_driver.LightBrightness.SetStop();
            }
        }

        private void colorStopButton_Click(object sender, EventArgs e)
        {
            if (!m_InhibitSets)
            {
                m_driver.LightColor.SetStop();
            }
        }

        #region Weird Quasario Stuff
        /// <summary>
        /// Detaches the level event, then disposes the designer container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_driver.LightBrightness.PropertyIntEvent -= new PropertyIntChangedEvent(OnIntEvent);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Builds the layout and wires widget events to this class's handlers. The slider is
        /// vertical with a range of 0..100, starting at 100. numericRate starts with step 1000 and
        /// maximum 100000 until Load selects a time unit.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlControl));
            this.BrightnessCurrentTextBox = new System.Windows.Forms.TextBox();
            this.ToggleButton = new System.Windows.Forms.Button();
            this.BottomButton = new System.Windows.Forms.Button();
            this.TopButton = new System.Windows.Forms.Button();
            this.comboBoxTime = new System.Windows.Forms.ComboBox();
            this.labelRamp = new System.Windows.Forms.Label();
            this.numericRate = new System.Windows.Forms.NumericUpDown();
            this.brightnessTargetBox = new System.Windows.Forms.NumericUpDown();
            this.CurrentBrightnessLabel = new System.Windows.Forms.Label();
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.CurrentColorLabel = new System.Windows.Forms.Label();
            this.TargetLabel = new System.Windows.Forms.Label();
            this.TargetColorLabel = new System.Windows.Forms.Label();
            this.comboBoxColorPreset = new System.Windows.Forms.ComboBox();
            this.LinkButtonsLabel = new System.Windows.Forms.Label();
            this.colorLabel = new System.Windows.Forms.Label();
            this.VirtDividerLine = new System.Windows.Forms.Panel();
            this.LightLevelLabel = new System.Windows.Forms.Label();
            this.RampLabel = new System.Windows.Forms.Label();
            this.SetLevelButton = new System.Windows.Forms.Button();
            this.RampButton = new System.Windows.Forms.Button();
            this.PresetLabel = new System.Windows.Forms.Label();
            this.PercentTriangle = new System.Windows.Forms.PictureBox();
            this.ColorTargetBox = new System.Windows.Forms.PictureBox();
            this.ColorCurrentBox = new System.Windows.Forms.PictureBox();
            this.c4ButtonOff = new Quasario.Common.Driver.C4Button();
            this.c4ButtonOn = new Quasario.Common.Driver.C4Button();
            this.BrightnessLabel = new System.Windows.Forms.Label();
            this.HorizontalDivider = new System.Windows.Forms.Panel();
            this.brightnessStopButton = new System.Windows.Forms.Button();
            this.colorStopButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessTargetBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercentTriangle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorTargetBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorCurrentBox)).BeginInit();
            this.SuspendLayout();
            // 
            // BrightnessCurrentTextBox
            // 
            this.BrightnessCurrentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BrightnessCurrentTextBox.Location = new System.Drawing.Point(272, 153);
            this.BrightnessCurrentTextBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BrightnessCurrentTextBox.Name = "BrightnessCurrentTextBox";
            this.BrightnessCurrentTextBox.ReadOnly = true;
            this.BrightnessCurrentTextBox.Size = new System.Drawing.Size(40, 21);
            this.BrightnessCurrentTextBox.TabIndex = 33;
            // 
            // ToggleButton
            // 
            this.ToggleButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(239)))), ((int)(((byte)(241)))));
            this.ToggleButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.ToggleButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToggleButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ToggleButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.ToggleButton.Location = new System.Drawing.Point(16, 202);
            this.ToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.ToggleButton.Name = "ToggleButton";
            this.ToggleButton.Size = new System.Drawing.Size(60, 21);
            this.ToggleButton.TabIndex = 37;
            this.ToggleButton.Text = "Toggle";
            this.ToggleButton.UseVisualStyleBackColor = false;
            this.ToggleButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToggleButton_press);
            this.ToggleButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ToggleButton_release);
            // 
            // BottomButton
            // 
            this.BottomButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.BottomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BottomButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.BottomButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.BottomButton.Location = new System.Drawing.Point(16, 246);
            this.BottomButton.Margin = new System.Windows.Forms.Padding(0);
            this.BottomButton.Name = "BottomButton";
            this.BottomButton.Size = new System.Drawing.Size(60, 21);
            this.BottomButton.TabIndex = 36;
            this.BottomButton.Text = "Bottom";
            this.BottomButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BottomButton_press);
            this.BottomButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BottomButton_release);
            // 
            // TopButton
            // 
            this.TopButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.TopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TopButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TopButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.TopButton.Location = new System.Drawing.Point(16, 224);
            this.TopButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.TopButton.Name = "TopButton";
            this.TopButton.Size = new System.Drawing.Size(60, 21);
            this.TopButton.TabIndex = 35;
            this.TopButton.Text = "Top";
            this.TopButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TopButton_press);
            this.TopButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TopButton_release);
            // 
            // comboBoxTime
            // 
            this.comboBoxTime.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTime.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.comboBoxTime.Items.AddRange(new object[] {
            "Milliseconds",
            "Seconds"});
            this.comboBoxTime.Location = new System.Drawing.Point(199, 276);
            this.comboBoxTime.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.comboBoxTime.MaxDropDownItems = 2;
            this.comboBoxTime.Name = "comboBoxTime";
            this.comboBoxTime.Size = new System.Drawing.Size(113, 20);
            this.comboBoxTime.TabIndex = 32;
            this.comboBoxTime.SelectedIndexChanged += new System.EventHandler(this.comboBoxTime_SelectedIndexChanged);
            // 
            // labelRamp
            // 
            this.labelRamp.AutoSize = true;
            this.labelRamp.BackColor = System.Drawing.Color.Transparent;
            this.labelRamp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelRamp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelRamp.Location = new System.Drawing.Point(199, 252);
            this.labelRamp.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelRamp.Name = "labelRamp";
            this.labelRamp.Size = new System.Drawing.Size(30, 15);
            this.labelRamp.TabIndex = 31;
            this.labelRamp.Text = "Rate";
            // 
            // numericRate
            // 
            this.numericRate.BackColor = System.Drawing.SystemColors.Control;
            this.numericRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericRate.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericRate.Location = new System.Drawing.Point(270, 252);
            this.numericRate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.numericRate.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericRate.Name = "numericRate";
            this.numericRate.Size = new System.Drawing.Size(42, 21);
            this.numericRate.TabIndex = 30;
            this.numericRate.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // brightnessTargetBox
            // 
            this.brightnessTargetBox.BackColor = System.Drawing.SystemColors.Control;
            this.brightnessTargetBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.brightnessTargetBox.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.brightnessTargetBox.Location = new System.Drawing.Point(272, 177);
            this.brightnessTargetBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.brightnessTargetBox.Name = "brightnessTargetBox";
            this.brightnessTargetBox.Size = new System.Drawing.Size(40, 21);
            this.brightnessTargetBox.TabIndex = 28;
            // 
            // CurrentBrightnessLabel
            // 
            this.CurrentBrightnessLabel.AutoSize = true;
            this.CurrentBrightnessLabel.BackColor = System.Drawing.Color.Transparent;
            this.CurrentBrightnessLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.CurrentBrightnessLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CurrentBrightnessLabel.Location = new System.Drawing.Point(199, 153);
            this.CurrentBrightnessLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CurrentBrightnessLabel.Name = "CurrentBrightnessLabel";
            this.CurrentBrightnessLabel.Size = new System.Drawing.Size(47, 15);
            this.CurrentBrightnessLabel.TabIndex = 27;
            this.CurrentBrightnessLabel.Text = "Current";
            // 
            // trackBar
            // 
            this.trackBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(239)))), ((int)(((byte)(241)))));
            this.trackBar.LargeChange = 20;
            this.trackBar.Location = new System.Drawing.Point(140, 153);
            this.trackBar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.trackBar.Maximum = 100;
            this.trackBar.Name = "trackBar";
            this.trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trackBar.Size = new System.Drawing.Size(45, 194);
            this.trackBar.TabIndex = 38;
            this.trackBar.TickFrequency = 0;
            this.trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBar.Value = 100;
            this.trackBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBar_KeyUp);
            this.trackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseUp);
            // 
            // CurrentColorLabel
            // 
            this.CurrentColorLabel.AutoSize = true;
            this.CurrentColorLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.CurrentColorLabel.ForeColor = System.Drawing.Color.Black;
            this.CurrentColorLabel.Location = new System.Drawing.Point(110, 55);
            this.CurrentColorLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CurrentColorLabel.Name = "CurrentColorLabel";
            this.CurrentColorLabel.Size = new System.Drawing.Size(47, 15);
            this.CurrentColorLabel.TabIndex = 39;
            this.CurrentColorLabel.Text = "Current";
            this.CurrentColorLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TargetLabel
            // 
            this.TargetLabel.AutoSize = true;
            this.TargetLabel.BackColor = System.Drawing.Color.Transparent;
            this.TargetLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TargetLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TargetLabel.Location = new System.Drawing.Point(199, 177);
            this.TargetLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.TargetLabel.Name = "TargetLabel";
            this.TargetLabel.Size = new System.Drawing.Size(39, 15);
            this.TargetLabel.TabIndex = 43;
            this.TargetLabel.Text = "Target";
            // 
            // TargetColorLabel
            // 
            this.TargetColorLabel.AutoSize = true;
            this.TargetColorLabel.BackColor = System.Drawing.Color.Transparent;
            this.TargetColorLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TargetColorLabel.ForeColor = System.Drawing.Color.Black;
            this.TargetColorLabel.Location = new System.Drawing.Point(219, 55);
            this.TargetColorLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.TargetColorLabel.Name = "TargetColorLabel";
            this.TargetColorLabel.Size = new System.Drawing.Size(39, 15);
            this.TargetColorLabel.TabIndex = 44;
            this.TargetColorLabel.Text = "Target";
            this.TargetColorLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboBoxColorPreset
            // 
            this.comboBoxColorPreset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(239)))), ((int)(((byte)(241)))));
            this.comboBoxColorPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorPreset.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)), true);
            this.comboBoxColorPreset.Location = new System.Drawing.Point(166, 16);
            this.comboBoxColorPreset.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.comboBoxColorPreset.Name = "comboBoxColorPreset";
            this.comboBoxColorPreset.Size = new System.Drawing.Size(146, 20);
            this.comboBoxColorPreset.TabIndex = 51;
            this.comboBoxColorPreset.SelectedIndexChanged += new System.EventHandler(this.comboBoxColorPreset_SelectedIndexChanged);
            // 
            // LinkButtonsLabel
            // 
            this.LinkButtonsLabel.AutoSize = true;
            this.LinkButtonsLabel.BackColor = System.Drawing.Color.Transparent;
            this.LinkButtonsLabel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LinkButtonsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(116)))), ((int)(((byte)(115)))));
            this.LinkButtonsLabel.Location = new System.Drawing.Point(16, 180);
            this.LinkButtonsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.LinkButtonsLabel.Name = "LinkButtonsLabel";
            this.LinkButtonsLabel.Size = new System.Drawing.Size(60, 12);
            this.LinkButtonsLabel.TabIndex = 52;
            this.LinkButtonsLabel.Text = "Link Buttons";
            // 
            // colorLabel
            // 
            this.colorLabel.AutoSize = true;
            this.colorLabel.BackColor = System.Drawing.Color.Transparent;
            this.colorLabel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.colorLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(116)))), ((int)(((byte)(115)))));
            this.colorLabel.Location = new System.Drawing.Point(110, 41);
            this.colorLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Size = new System.Drawing.Size(28, 12);
            this.colorLabel.TabIndex = 53;
            this.colorLabel.Text = "Color";
            // 
            // VirtDividerLine
            // 
            this.VirtDividerLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(116)))), ((int)(((byte)(115)))));
            this.VirtDividerLine.Location = new System.Drawing.Point(92, 16);
            this.VirtDividerLine.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.VirtDividerLine.Name = "VirtDividerLine";
            this.VirtDividerLine.Size = new System.Drawing.Size(1, 333);
            this.VirtDividerLine.TabIndex = 54;
            // 
            // LightLevelLabel
            // 
            this.LightLevelLabel.AutoSize = true;
            this.LightLevelLabel.BackColor = System.Drawing.Color.Transparent;
            this.LightLevelLabel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LightLevelLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(116)))), ((int)(((byte)(115)))));
            this.LightLevelLabel.Location = new System.Drawing.Point(110, 131);
            this.LightLevelLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LightLevelLabel.Name = "LightLevelLabel";
            this.LightLevelLabel.Size = new System.Drawing.Size(52, 12);
            this.LightLevelLabel.TabIndex = 55;
            this.LightLevelLabel.Text = "Light Level";
            // 
            // RampLabel
            // 
            this.RampLabel.AutoSize = true;
            this.RampLabel.BackColor = System.Drawing.Color.Transparent;
            this.RampLabel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.RampLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(116)))), ((int)(((byte)(115)))));
            this.RampLabel.Location = new System.Drawing.Point(199, 230);
            this.RampLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.RampLabel.Name = "RampLabel";
            this.RampLabel.Size = new System.Drawing.Size(31, 12);
            this.RampLabel.TabIndex = 56;
            this.RampLabel.Text = "Ramp";
            // 
            // SetLevelButton
            // 
            this.SetLevelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(239)))), ((int)(((byte)(241)))));
            this.SetLevelButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.SetLevelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SetLevelButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SetLevelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.SetLevelButton.Location = new System.Drawing.Point(252, 201);
            this.SetLevelButton.Margin = new System.Windows.Forms.Padding(0);
            this.SetLevelButton.Name = "SetLevelButton";
            this.SetLevelButton.Size = new System.Drawing.Size(60, 21);
            this.SetLevelButton.TabIndex = 57;
            this.SetLevelButton.Text = "Set";
            this.SetLevelButton.UseVisualStyleBackColor = false;
            this.SetLevelButton.Click += new System.EventHandler(this.SetLevelButton_Click);
            // 
            // RampButton
            // 
            this.RampButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(239)))), ((int)(((byte)(241)))));
            this.RampButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.RampButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RampButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.RampButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.RampButton.Location = new System.Drawing.Point(252, 299);
            this.RampButton.Margin = new System.Windows.Forms.Padding(0);
            this.RampButton.Name = "RampButton";
            this.RampButton.Size = new System.Drawing.Size(60, 21);
            this.RampButton.TabIndex = 58;
            this.RampButton.Text = "Ramp";
            this.RampButton.UseVisualStyleBackColor = false;
            this.RampButton.Click += new System.EventHandler(this.RampButton_Click);
            // 
            // PresetLabel
            // 
            this.PresetLabel.AutoSize = true;
            this.PresetLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.PresetLabel.ForeColor = System.Drawing.Color.Black;
            this.PresetLabel.Location = new System.Drawing.Point(110, 16);
            this.PresetLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PresetLabel.Name = "PresetLabel";
            this.PresetLabel.Size = new System.Drawing.Size(39, 15);
            this.PresetLabel.TabIndex = 60;
            this.PresetLabel.Text = "Preset";
            this.PresetLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PercentTriangle
            // 
            this.PercentTriangle.Image = ((System.Drawing.Image)(resources.GetObject("PercentTriangle.Image")));
            this.PercentTriangle.InitialImage = ((System.Drawing.Image)(resources.GetObject("PercentTriangle.InitialImage")));
            this.PercentTriangle.Location = new System.Drawing.Point(109, 153);
            this.PercentTriangle.Name = "PercentTriangle";
            this.PercentTriangle.Size = new System.Drawing.Size(24, 194);
            this.PercentTriangle.TabIndex = 59;
            this.PercentTriangle.TabStop = false;
            // 
            // ColorTargetBox
            // 
            this.ColorTargetBox.BackColor = System.Drawing.Color.White;
            this.ColorTargetBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColorTargetBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColorTargetBox.Location = new System.Drawing.Point(276, 55);
            this.ColorTargetBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ColorTargetBox.Name = "ColorTargetBox";
            this.ColorTargetBox.Size = new System.Drawing.Size(37, 15);
            this.ColorTargetBox.TabIndex = 42;
            this.ColorTargetBox.TabStop = false;
            this.ColorTargetBox.Click += new System.EventHandler(this.TargetColor_Click);
            // 
            // ColorCurrentBox
            // 
            this.ColorCurrentBox.BackColor = System.Drawing.Color.White;
            this.ColorCurrentBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColorCurrentBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColorCurrentBox.Location = new System.Drawing.Point(166, 55);
            this.ColorCurrentBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ColorCurrentBox.Name = "ColorCurrentBox";
            this.ColorCurrentBox.Size = new System.Drawing.Size(37, 15);
            this.ColorCurrentBox.TabIndex = 41;
            this.ColorCurrentBox.TabStop = false;
            // 
            // c4ButtonOff
            // 
            this.c4ButtonOff.BackColor = System.Drawing.Color.Transparent;
            this.c4ButtonOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c4ButtonOff.Depress = ((System.Drawing.Image)(resources.GetObject("c4ButtonOff.Depress")));
            this.c4ButtonOff.Disabled = ((System.Drawing.Image)(resources.GetObject("c4ButtonOff.Disabled")));
            this.c4ButtonOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c4ButtonOff.Hover = ((System.Drawing.Image)(resources.GetObject("c4ButtonOff.Hover")));
            this.c4ButtonOff.Location = new System.Drawing.Point(16, 52);
            this.c4ButtonOff.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.c4ButtonOff.Name = "c4ButtonOff";
            this.c4ButtonOff.Normal = ((System.Drawing.Image)(resources.GetObject("c4ButtonOff.Normal")));
            this.c4ButtonOff.Selected = ((System.Drawing.Image)(resources.GetObject("c4ButtonOff.Selected")));
            this.c4ButtonOff.Size = new System.Drawing.Size(60, 37);
            this.c4ButtonOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.c4ButtonOff.Style = Quasario.Common.Driver.C4Style.Round;
            this.c4ButtonOff.TabIndex = 25;
            this.c4ButtonOff.UseVisualStyleBackColor = false;
            this.c4ButtonOff.Click += new System.EventHandler(this.offBtn_Click);
            // 
            // c4ButtonOn
            // 
            this.c4ButtonOn.BackColor = System.Drawing.Color.Transparent;
            this.c4ButtonOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c4ButtonOn.Depress = ((System.Drawing.Image)(resources.GetObject("c4ButtonOn.Depress")));
            this.c4ButtonOn.Disabled = ((System.Drawing.Image)(resources.GetObject("c4ButtonOn.Disabled")));
            this.c4ButtonOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c4ButtonOn.Hover = ((System.Drawing.Image)(resources.GetObject("c4ButtonOn.Hover")));
            this.c4ButtonOn.Location = new System.Drawing.Point(16, 16);
            this.c4ButtonOn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.c4ButtonOn.Name = "c4ButtonOn";
            this.c4ButtonOn.Normal = ((System.Drawing.Image)(resources.GetObject("c4ButtonOn.Normal")));
            this.c4ButtonOn.Selected = ((System.Drawing.Image)(resources.GetObject("c4ButtonOn.Selected")));
            this.c4ButtonOn.Size = new System.Drawing.Size(60, 37);
            this.c4ButtonOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.c4ButtonOn.Style = Quasario.Common.Driver.C4Style.Round;
            this.c4ButtonOn.TabIndex = 24;
            this.c4ButtonOn.UseVisualStyleBackColor = false;
            this.c4ButtonOn.Click += new System.EventHandler(this.onBtn_Click);
            // 
            // BrightnessLabel
            // 
            this.BrightnessLabel.AutoSize = true;
            this.BrightnessLabel.BackColor = System.Drawing.Color.Transparent;
            this.BrightnessLabel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.BrightnessLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(116)))), ((int)(((byte)(115)))));
            this.BrightnessLabel.Location = new System.Drawing.Point(200, 131);
            this.BrightnessLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.BrightnessLabel.Name = "BrightnessLabel";
            this.BrightnessLabel.Size = new System.Drawing.Size(50, 12);
            this.BrightnessLabel.TabIndex = 61;
            this.BrightnessLabel.Text = "Brightness";
            // 
            // HorizontalDivider
            // 
            this.HorizontalDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(116)))), ((int)(((byte)(115)))));
            this.HorizontalDivider.Location = new System.Drawing.Point(109, 114);
            this.HorizontalDivider.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.HorizontalDivider.Name = "HorizontalDivider";
            this.HorizontalDivider.Size = new System.Drawing.Size(203, 1);
            this.HorizontalDivider.TabIndex = 62;
            // 
            // brightnessStopButton
            // 
            this.brightnessStopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(239)))), ((int)(((byte)(241)))));
            this.brightnessStopButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.brightnessStopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.brightnessStopButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.brightnessStopButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.brightnessStopButton.Location = new System.Drawing.Point(252, 322);
            this.brightnessStopButton.Margin = new System.Windows.Forms.Padding(0);
            this.brightnessStopButton.Name = "brightnessStopButton";
            this.brightnessStopButton.Size = new System.Drawing.Size(60, 21);
            this.brightnessStopButton.TabIndex = 63;
            this.brightnessStopButton.Text = "Stop";
            this.brightnessStopButton.UseVisualStyleBackColor = false;
            this.brightnessStopButton.Click += new System.EventHandler(this.brightnessStopButton_Click);
            // 
            // colorStopButton
            // 
            this.colorStopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(239)))), ((int)(((byte)(241)))));
            this.colorStopButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.colorStopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colorStopButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.colorStopButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(180)))), ((int)(((byte)(229)))));
            this.colorStopButton.Location = new System.Drawing.Point(252, 80);
            this.colorStopButton.Margin = new System.Windows.Forms.Padding(0);
            this.colorStopButton.Name = "colorStopButton";
            this.colorStopButton.Size = new System.Drawing.Size(60, 21);
            this.colorStopButton.TabIndex = 64;
            this.colorStopButton.Text = "Stop";
            this.colorStopButton.UseVisualStyleBackColor = false;
            this.colorStopButton.Click += new System.EventHandler(this.colorStopButton_Click);
            // 
            // ControlControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(239)))), ((int)(((byte)(241)))));
            this.Controls.Add(this.colorStopButton);
            this.Controls.Add(this.brightnessStopButton);
            this.Controls.Add(this.HorizontalDivider);
            this.Controls.Add(this.BrightnessLabel);
            this.Controls.Add(this.PresetLabel);
            this.Controls.Add(this.PercentTriangle);
            this.Controls.Add(this.RampButton);
            this.Controls.Add(this.SetLevelButton);
            this.Controls.Add(this.RampLabel);
            this.Controls.Add(this.LightLevelLabel);
            this.Controls.Add(this.VirtDividerLine);
            this.Controls.Add(this.colorLabel);
            this.Controls.Add(this.LinkButtonsLabel);
            this.Controls.Add(this.comboBoxColorPreset);
            this.Controls.Add(this.TargetColorLabel);
            this.Controls.Add(this.TargetLabel);
            this.Controls.Add(this.ColorTargetBox);
            this.Controls.Add(this.CurrentColorLabel);
            this.Controls.Add(this.ColorCurrentBox);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.BrightnessCurrentTextBox);
            this.Controls.Add(this.ToggleButton);
            this.Controls.Add(this.BottomButton);
            this.Controls.Add(this.TopButton);
            this.Controls.Add(this.comboBoxTime);
            this.Controls.Add(this.labelRamp);
            this.Controls.Add(this.numericRate);
            this.Controls.Add(this.brightnessTargetBox);
            this.Controls.Add(this.CurrentBrightnessLabel);
            this.Controls.Add(this.c4ButtonOff);
            this.Controls.Add(this.c4ButtonOn);
            this.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(344, 378);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessTargetBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercentTriangle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorTargetBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorCurrentBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
