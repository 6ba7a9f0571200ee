using System.Windows.Forms;
using Quasario.Common.Driver;

namespace dranetec
{
   /// <summary>
   /// Numbered from 1, with no zero member, so a default value matches no command. The Driver
   /// string constants of the same names are what is sent to the device.
   /// </summary>
   internal enum VolumeCommand
   {
      VolumeCommand_RampUpStart = 1, // Start ramping the volume up
      VolumeCommand_RampUpStop = 2,  // Stop ramping the volume up
      VolumeCommand_RampDownStart = 3, // Start ramping the volume down
      VolumeCommand_RampDownStop = 4, // Stop ramping the volume down
      VolumeCommand_PulseUp = 5, // Pulse the volume up
      VolumeCommand_PulseDown = 6, // Pulse the volume down
      VolumeCommand_SetLevel = 7, // Set the volume to a specific level
      VolumeCommand_MuteToggle = 8, // Toggle mute
      VolumeCommand_MuteOff = 9, // Turn mute off
      VolumeCommand_MuteOn = 10 // Turn mute on
   }

   /// <summary>
   /// Numbered from 0. The values differ from VolumeCommand for the same action, for example
   /// START_VOL_UP is 1 here but VolumeCommand_RampUpStart is also 1 while PULSE_VOL_UP is 3 here
   /// and 5 there, so never cast between the two enums.
   /// </summary>
   internal enum Command
   {
      SET_VOLUME_LEVEL = 0, // Sets the volume level
      START_VOL_UP = 1, // Starts ramping the volume up
      STOP_VOL_UP = 2, // Stops ramping the volume up
      PULSE_VOL_UP = 3, // Pulses the volume up
      START_VOL_DOWN = 4, // Starts ramping the volume down
      STOP_VOL_DOWN = 5, // Stops ramping the volume down
      PULSE_VOL_DOWN = 6, // Pulses the volume down
      SET_BASS_LEVEL = 7, // Sets the bass level
      START_BASS_UP = 8, // Starts ramping the bass up 
      STOP_BASS_UP = 9, // Stops ramping the bass up 
      PULSE_BASS_UP = 10, // Pulses up one increment to the bass value
      START_BASS_DOWN = 11, // Starts ramping the bass down
      STOP_BASS_DOWN = 12, // Stops ramping the bass down
      PULSE_BASS_DOWN = 13, // Pulses down one increment to the bass value
      SET_TREBLE_LEVEL = 14, // Sets the treble level
      START_TREBLE_UP = 15, // Starts ramping the treble up 
      STOP_TREBLE_UP = 16, // Stops ramping the treble up 
      PULSE_TREBLE_UP = 17, // Pulses up one increment to the treble value
      START_TREBLE_DOWN = 18, // Starts ramping the treble down
      STOP_TREBLE_DOWN = 19, // Stops ramping the treble down
      PULSE_TREBLE_DOWN = 20, // Pulses down one increment to the treble value
      SET_BALANCE = 21, // Sets the balance
      START_BALANCE_UP = 22, // Starts ramping the balance up 
      STOP_BALANCE_UP = 23, // Stops ramping the balance up 
      PULSE_BALANCE_UP = 24, // Pulses up one increment to the balance value
      START_BALANCE_DOWN = 25, // Starts ramping the balance down
      STOP_BALANCE_DOWN = 26, // Stops ramping the balance down
      PULSE_BALANCE_DOWN = 27, // Pulses down one increment to the balance value
      LOUDNESS_ON = 28, // Turns on Loudness
      LOUDNESS_OFF = 29, // Turns off Loudness
      LOUDNESS_TOGGLE = 30, // Toggles Loudness
      MUTE_ON = 31, // Turns on mute
      MUTE_OFF = 32, // Turns off mute
      MUTE_TOGGLE = 33, // Toggles mute
      SET_INPUT = 34, // Sets the input for the speaker
      DISCONNECT_OUTPUT = 35 // Removes any input to the speaker
   }
}
