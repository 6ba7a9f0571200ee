namespace light_v2 {
    
    
    /// <summary>
    /// Event fires on color preset list change
    /// </summary>
    public delegate void ColorPresetListChangedEvent();
    
    /// <summary>
    /// Event fires when XML indicates change to active set
    /// </summary>
    public delegate void ActiveColorPresetsChangedEvent();
    
    /// <summary>
    /// Event fires when capability changes
    /// </summary>
    public delegate void CapabilitiesChangedEvent();

    /// <summary>
    /// Commands that the light can receive.
    /// </summary>
    /// <doccategory>Commands</doccategory>
    public enum Command {
        /// <summary>
        /// The order of these members sets their implicit values, starting at 0, so reordering or
        /// inserting entries changes each command's number.
        /// </summary>
        ON,
        
        /// <summary>
        /// OFF takes no rate parameter; its rate comes from SET_BRIGHTNESS_RATE_DEFAULT and
        /// SET_COLOR_RATE_DEFAULT.
        /// </summary>
        OFF,
        
        /// <summary>
        /// SET_LEVEL also takes its rate from the default set by SET_BRIGHTNESS_RATE_DEFAULT.
        /// </summary>
        SET_LEVEL,
        
        /// <summary>
        /// This is the level command that can carry a ramp rate of its own.
        /// </summary>
        RAMP_TO_LEVEL,
        
        /// <summary>
        /// TOGGLE also takes its rate from the defaults set below.
        /// </summary>
        TOGGLE,
        
        /// <summary>
        /// Set buttons to the on state.   These buttons have no button parameter because all buttons are toggled in the same direction (i.e. if 
        /// SET_ALL_LED with ON is received, first button is turned on, second button is turned on, third button is turned on, etc).
        /// 
        /// Buttons set to use OnColors when active.
        /// </summary>
        SET_ALL_LED,
        
        /// <summary>
        /// Set the button presses to use the on property.    Valid for calling an action only.   Only persistes for current action; ie the next button press is reverted to the driver
        /// property for onColor.    This can be attached to a virtual button or a special button to control custom scene behaviour.
        /// </summary>
        SET_BUTTON_ON_COLOR,
        
        /// <summary>
        /// Set the button presses to use the off property.    Valid for calling an action only.   Only persistes for current action; ie the next button press is reverted to the driver
        /// property for onColor.   This can be attached to a virtual button or a special button to control custom scene behaviour.
        /// </summary>
        SET_BUTTON_OFF_COLOR,
        
        /// <summary>
        /// Set the button presses to use the on or off color depending on whether the button is on or off.  Valid for calling an action only.   Only persistes for current action; ie the next button press is reverted to the driver
        /// property for onColor.   This can be attached to a virtual button or a special button to control custom scene behaviour.
        /// </summary>
        SET_BUTTON_CURRENT_COLOR,
        
        /// <summary>
        /// Emulate push and hold for button 'BUTTON'
        /// </summary>
        PUSH_BUTTON,
        
        /// <summary>
        /// Emulator release for a held (or simulated) button.
        /// </summary>
        RELEASE_BUTTON,
        
        /// <summary>
        /// Emulate a single button click for button 'BUTTON'
        /// </summary>
        CLICK_BUTTON,
        
        /// <summary>
        /// Emulate a double button click for button 'BUTTON'
        /// </summary>
        DOUBLE_CLICK_BUTTON,
        
        /// <summary>
        /// Emulate a tripel button click for button 'BUTTON'
        /// </summary>
        TRIPLE_CLICK_BUTTON,
        
        /// <summary>
        /// Ramp to a preset:  This command only supports presets that are brightness only.
        /// </summary>
        RAMP_TO_PRESET,
        
        /// <summary>
        /// Select the active brightness list by name
        /// </summary>
        SET_BRIGHTNESS_TARGET,
        
        /// <summary>
        /// Select the active color list by name
        /// </summary>
        SET_COLOR_TARGET,
        
        /// <summary>
        /// Select the brightness on mode by name.
        /// </summary>
        SET_BRIGHTNESS_ON_MODE,
        
        /// <summary>
        /// Select the color on mode by id.
        /// </summary>
        SET_COLOR_ON_MODE,
        
        /// <summary>
        /// Immediately stop any ongoing brightness animation.
        /// </summary>
        SET_BRIGHTNESS_STOP,
        
        /// <summary>
        /// Immediately stop any ongoing color animation.
        /// </summary>
        SET_COLOR_STOP,
        
        /// <summary>
        /// Set the default brightness rate.      SET_LEVEL, SET_LEVEL_TARGET, ON, TOGGLE and OFF do not accept a rate paramter.    Those rates are taken from this default.
        /// </summary>
        SET_BRIGHTNESS_RATE_DEFAULT,
        
        /// <summary>
        /// Set the default color rate.      SET_LEVEL, SET_LEVEL_TARGET, ON, TOGGLE and OFF do not accept a rate paramter.    Those rates are taken from this default.
        /// </summary>
        SET_COLOR_RATE_DEFAULT,
        
        // The setup commands the properties page and LightBrightness send by name.
        SET_CLICK_RATE_UP,
        SET_CLICK_RATE_DOWN,
        SET_HOLD_RATE_UP,
        SET_HOLD_RATE_DOWN,
        SET_MIN_ON_LEVEL,
        SET_MAX_ON_LEVEL,
        SET_COLD_START_LEVEL,
        SET_COLD_START_TIME,
        // The preset requests LightBrightness sends as the ACTION of a C4TYPE_COMMAND request.
        PRESET_ADD,
        PRESET_MODIFY,
        PRESET_REMOVE,
        PRESET_BINDING_MODIFY,
    }
    
    /// <summary>
    /// Conditional can be one or more of the following events.
    /// </summary>
    internal enum Conditional {
        /// <summary>
        /// This condition is true any time the load is on.
        /// </summary>
        LOAD_ON,
        
        /// <summary>
        /// This condition is true any time the load is off.
        /// </summary>
        LOAD_OFF,
        
        /// <summary>
        /// This condition is true any time that the load is at the active brigtness threshold last reported by it.
        /// </summary>
        IS_BRIGHTNESS_CURRENT,
        
        /// <summary>
        /// This condition is true any time that the load is at the current rate target.
        /// </summary>
        IS_BRIGHTNESS_TARGET,
        
        /// <summary>
        /// This condition is true any time that the button is pressed.   Parameters: BUTTON - button number
        /// </summary>
        BUTTON_PRESSED,
        
        /// <summary>
        /// This condition is true any time that the button is not pressed.   Parameters: BUTTON - button number
        /// </summary>
        BUTTON_RELEASED,
        
        /// <summary>
        /// This condition is true any time button is a given color.       Parameters: BUTTON - button number, COLOR - the color (specified in hexadecimal format)
        /// </summary>
        BUTTON_COLOR,
        
        /// <summary>
        /// This condition is true any time button is not a given color.       Parameters: BUTTON - button number, COLOR - the color (specified in hexadecimal format)
        /// </summary>
        BUTTON_NOT_COLOR,
        
        /// <summary>
        /// This condition is true any time color has been set and the load is at the reported LED level.
        /// </summary>
        IS_COLOR_CURRENT,
        
        /// <summary>
        /// This condition is true any time color has been set and the load is at the target rate.
        /// </summary>
        IS_COLOR_TARGET,
        
        /// <summary>
        /// This condition is true when the driver's current brightness preset is the preset provided.
        /// </summary>
        IS_BRIGHTNESS_ON_MODE,
        
        /// <summary>
        /// This condition is true when the driver's current color preset is the preset provided.
        /// </summary>
        IS_COLOR_ON_MODE,
    }
    
    /// <summary>
    /// Fixed Brightness Preset IDs
    /// </summary>
    public enum FixedPresetIDs {
        /// <summary>
        /// Brightness on Preset (not currently exposed)
        /// </summary>
        ON = 1,
        
        /// <summary>
        /// Brightness off preset (not currently exposed)
        /// </summary>
        OFF = 2,
        
        /// <summary>
        /// provides 'last known brightnes on preset'
        /// </summary>
        PREVIOUS_ON = 10,
    }
    
    /// <summary>
    /// Events provided by the light driver.   On c4, events are provided at the state change threshold.   This is a network optimization.   This is desirable because ON events flood the network and will cause network congestion when, for example, the homepage activates the scenes page and triggers an ON event for each light in the project (50-200 lights).
    /// </summary>
    public enum Gen3Events {
        /// <summary>
        /// Debug event (for hardware) representing brightness change in process
        /// </summary>
        BRIGHTNESS_CHANGING = 3001,
        
        /// <summary>
        /// Debug event (for hardware) representing brightness change completed
        /// </summary>
        BRIGHTNESS_CHANGED = 3002,
        
        /// <summary>
        /// Event provided to parent driver for lighting changes void RecLightDev(unsigned int, unsigned char u8LightID, unsigned char u8LightLevel, unsigned char u8Flags) {
        /// </summary>
        LEVEL_CHANGE = 5000,
        
        /// <summary>
        /// Event provided when a button is released:  Parameters:   1 - BUTTON_NUMBER - Number of button Released
        /// </summary>
        RELEASE = 1, // 0x00000001
        
        /// <summary>
        /// Event provided when a button is pressed:  Parameters:   1 - BUTTON_NUMBER - Number of button pushed
        /// </summary>
        PUSH = 2, // 0x00000002
        
        /// <summary>
        /// Event provided when a button is clicked:  Parameters:   1 - BUTTON_NUMBER - Number of the button clicked
        /// </summary>
        SINGLE_CLICK = 3, // 0x00000003
        
        /// <summary>
        /// Event provided when a button is double clicked:  Parameters:   1 - BUTTON_NUMBER - Number of the button Double clicked
        /// </summary>
        DOUBLE_CLICK = 4, // 0x00000004
        
        /// <summary>
        /// Event provided when a button is triple clicked:  Parameters:   1 - BUTTON_NUMBER - Number of the button Triple clicked
        /// </summary>
        TRIPLE_CLICK = 5, // 0x00000005
        
        /// <summary>
        /// Event provided when load is Toggled on:  Parameterss1 - LOAD_NUMBERS - Reporting load number
        /// </summary>
        LIGHT_ON = 100, // 0x00000064
        
        /// <summary>
        /// Event provided when load is Toggled off:  Parameterss1 - LOAD_NUMBERS - Reporting load number
        /// </summary>
        LIGHT_OFF = 101, // 0x00000065
        
        /// <summary>
        /// Debug event (for hardware) representing color change in process
        /// </summary>
        COLOR_CHANGING = 4001,
        
        /// <summary>
        /// Debug event (for hardware) representing color change completed
        /// </summary>
        COLOR_CHANGED = 4002,
        
        // The names the events page looks the same events up by: the keypad events of a button
        // (push, release, taps) and the load's own events.
        EDGE_RISE = PUSH,
        EDGE_FALL = RELEASE,
        SINGLE_TAP = SINGLE_CLICK,
        DOUBLE_TAP = DOUBLE_CLICK,
        TRIPLE_TAP = TRIPLE_CLICK,
        DEP_BRIGHTNESS_CHANGING = BRIGHTNESS_CHANGING,
        DEP_BRIGHTNESS_CHANGED = BRIGHTNESS_CHANGED,
        DEP_LEVEL_CHANGE = LEVEL_CHANGE,
        DEP_LIGHT_ON = LIGHT_ON,
        DEP_LIGHT_OFF = LIGHT_OFF,
        DEP_COLOR_TEMP_CHANGING = COLOR_CHANGING,
        DEP_COLOR_TEMP_CHANGED = COLOR_CHANGED,
    }
    
    /// <summary>
    /// Properties provided by the driver.
    /// </summary>
    public enum Gen3Properties {
        /// <summary>
        /// Click up rate as percentage/sec:   Must be 126/sec or smaller
        /// </summary>
        CLICK_RATE_UP = 0,
        
        /// <summary>
        /// Click down rate as percentage/sec:  Must be 126/sec or smaller
        /// </summary>
        CLICK_RATE_DOWN = 1,
        
        /// <summary>
        /// Click hold rate up as percentage/sec:  Must be 126/sec or smaller
        /// </summary>
        HOLD_RATE_UP = 2,
        
        /// <summary>
        /// Click hold rate down as percentage/sec:  Must be 126/sec or smaller
        /// </summary>
        HOLD_RATE_DOWN = 3,
        
        /// <summary>
        /// The current brightness level of the light, from 0-100.
        /// </summary>
        LIGHT_LVL = 4,
        
        /// <summary>
        /// The minimum light level the driver can send when an ON event occurs.   used only when ON event occurs. Default is 50%.
        /// 
        /// ON:   Load turns on to the recorded level in PREVIOUS_ON preset if the preset is >= MIN_ON level.   If the PREVIOUS_ON preset should be turned off, MIN_ON will occur.
        /// </summary>
        MIN_ON_LVL = 5,
        
        /// <summary>
        /// The maximum lightlevel the driver can send when an ON event occurs.   higher saved levels are set to max at turn on time.   If MAX_ON is less than MIN_ON, that value will be returned
        /// </summary>
        MAX_ON_LVL = 6,
        
        /// <summary>
        /// 0-255, then load stays off.   minimum value hardware can send 15.   if setting lower than 15 and > 0, 15 will be sent.
        /// </summary>
        COLD_START_TIME = 7,
        
        /// <summary>
        /// The cold start level of the lamp, from 0-100.     Load turns off (no ramping) after 0-255 units set to this level, then ramps on with INC_START and INC_RATE.   here to the recorded level in PREVIOUS_ON preset if the preset is >= MIN_ON level.   If the PREVIOUS_ON preset should be turned off, MIN_ON will occur. Minumum value 10.
        /// </summary>
        COLD_START_LVL = 8,
        
        /// <summary>
        /// The light level to assign to the PREVIOUS_ON Preset (10) for recall using a "ON" event or recall request (PRESET_CALL, SET_LEVEL, etc) using preset 10
        /// </summary>
        PRESET_LVL = 9,
        
        /// <summary>
        /// This property provides the current Onversation state:   False - the device is offline (may occur due to a firmware load), True - the device is online.
        /// </summary>
        ONLINE = 10,
        
        /// <summary>
        /// The number of supported buttons on the device.
        /// </summary>
        NUM_BUTTONS = 11,
    }
    
    /// <summary>
    /// Provides communication state change events
    /// </summary>
    public delegate void OnlineChangedEvent(bool online);
    
    /// <summary>
    /// LIGHT_LVL property has changed event
    /// </summary>
    public delegate void PropertyBrightnessChangedEvent();
    
    /// <summary>
    /// one or more brightness related lists changed.
    /// </summary>
    public delegate void PropertyBrightnessListChangedEvent();
    
    /// <summary>
    /// Button program event:  New button detected
    /// </summary>
    public delegate void PropertyButtonChangedEvent(
                int btnNum, 
                string name, 
                System.Drawing.Color onColor, 
                System.Drawing.Color offColor);
    
    /// <summary>
    /// Color (RGB) change has occured
    /// </summary>
    public delegate void PropertyColorChangedEvent();
    
    /// <summary>
    /// Color on mode changed on device
    /// </summary>
    public delegate void PropertyColorOnModeChangedEvent();
    
    /// <summary>
    /// Default color rate changed
    /// </summary>
    public delegate void PropertyColorRateDefaultChangedEvent(int rate);
    
    /// <summary>
    /// Global default brightness rate changed event
    /// </summary>
    public delegate void PropertyDefaultBrightnessRateChangedEvent(int rate);
    
    /// <summary>
    /// Integer property was updated by the driver.
    /// </summary>
    public delegate void PropertyIntChangedEvent(Gen3Properties prop, int val);
    
    /// <summary>
    /// Light has changed on /light mode
    /// </summary>
    public delegate void PropertyOnModeChangedEvent();
    
    /// <summary>
    /// Units supported by the rate types here.
    /// </summary>
    public enum Units {
        /// <summary>
        /// Rates are described in seconds
        /// </summary>
        SECONDS,
        
        /// <summary>
        /// Rates are described in milliseconds
        /// </summary>
        MILISECONDS,
    }
    
    /// <summary>
    /// Button action options
    /// </summary>
    public enum ButtonAction {
        /// <summary>
        /// Unlike Gen3Events, where RELEASE is 1 and PUSH is 2, these members are numbered
        /// implicitly from 0, so RELEASE is 0 here; the two numberings cannot be cast directly
        /// between each other.
        /// </summary>
        RELEASE,
        
        /// <summary>
        /// PUSH is 1 here but 2 in Gen3Events.
        /// </summary>
        PUSH,
        
        /// <summary>
        /// CLICK is 2 here and matches SINGLE_CLICK, which is 3, in Gen3Events.
        /// </summary>
        CLICK,
        
        /// <summary>
        /// DOUBLE is 3 here and matches DOUBLE_CLICK, which is 4, in Gen3Events.
        /// </summary>
        DOUBLE,
        
        /// <summary>
        /// TRIPLE is 4 here and matches TRIPLE_CLICK, which is 5, in Gen3Events.
        /// </summary>
        TRIPLE,
    }
    
    /// <summary>
    /// Brightness ramp to target event
    /// </summary>
    public delegate void BrightnessRampEvent(int rate);
    
    /// <summary>
    /// Color ramp to target
    /// </summary>
    public delegate void ColorRampEvent(int rate);
}
