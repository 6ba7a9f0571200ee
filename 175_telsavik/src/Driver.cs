/*
 * Implements a touchscreen driver that builds selectable buttons, each with a press event ID (enum
 * ordinal plus 100) and a release event ID (ordinal plus 200). The constructor always adds four
 * buttons, and Initialize appends eleven navigation buttons when the has_navigation_buttons
 * capability is set. Initialize then reads the sensor capabilities, registers three sensor events
 * and press/release events for every button, and sends a GET_PROPERTIES command. Whether the
 * device counts as portable comes from the motion sensor, and it decides volume-control support
 * and the identify image and text.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Touchscreen;

namespace telsavik
{

	public class Driver : TouchscreenBase
	{

		private List<ButtonSelectionInfo> m_buttons = new List<ButtonSelectionInfo>();
		public override List<ButtonSelectionInfo> Buttons
		{
			get
			{
				return m_buttons;
			}
		}
		/// <summary>
		/// Maps output 0 to 6200 and output 1 to 6201, and any other number, including negative
		/// ones, to -1.
		/// </summary>
		public override int GetAVBinding(int outputNumber)
		{
			switch (outputNumber)
			{
				case 0: return (int)AV.STEREO_OUT_1;
				case 1: return (int)AV.STEREO_OUT_2;
			}
			return -1;
		}

		public override bool HasAVBindings
		{
			get
			{
				return true;
			}
		}
		public override bool HasVolumeControls
		{
			get
			{
				// Volume controls are reported only for portable units.
				return this.IsPortable;
			}
		}
		public override bool HasLeds
		{
			get
			{
				return true;
			}
		}

		#region C4 Constants
		/// <summary>
		/// Event IDs come from each member's ordinal, so inserting or reordering members shifts
		/// them; for example RIGHT (14) gives press 114 and release 214.
		/// </summary>
		private enum Z7Button
		{
			BUTTON1,
			BUTTON2,
			BUTTON3,
			BUTTON4,
			ROOM_OFF,
			MUTE,
			VOL_UP,
			VOL_DOWN,
			CHAN_UP,
			CHAN_DOWN,
			SELECT,
			UP,
			DOWN,
			LEFT,
			RIGHT
		}
		private enum AV
		{
			STEREO_OUT_BASE = 6200,
			STEREO_OUT_1 = 6200,
			STEREO_OUT_2 = 6201
		}

		#endregion

		public Driver()
			: base("100160", "telsavik")
		{
			// These four buttons exist from construction, before Initialize runs.
			m_buttons.Add(new ButtonSelectionInfo("Button 1", (int)Z7Button.BUTTON1 + 100, (int)Z7Button.BUTTON1 + 200));
			m_buttons.Add(new ButtonSelectionInfo("Button 2", (int)Z7Button.BUTTON2 + 100, (int)Z7Button.BUTTON2 + 200));
			m_buttons.Add(new ButtonSelectionInfo("Button 3", (int)Z7Button.BUTTON3 + 100, (int)Z7Button.BUTTON3 + 200));
			m_buttons.Add(new ButtonSelectionInfo("Button 4", (int)Z7Button.BUTTON4 + 100, (int)Z7Button.BUTTON4 + 200));
		}

		public override void Initialize()
		{
			// Appends to the list the constructor filled; each extra call that sees the capability
			// appends the navigation buttons again.
			if (this.GetBoolCapability("has_navigation_buttons"))
			{
				m_buttons.Add(new ButtonSelectionInfo("Room Off", (int)Z7Button.ROOM_OFF + 100, (int)Z7Button.ROOM_OFF + 200));
				m_buttons.Add(new ButtonSelectionInfo("Mute", (int)Z7Button.MUTE + 100, (int)Z7Button.MUTE + 200));
				m_buttons.Add(new ButtonSelectionInfo("Volume Up", (int)Z7Button.VOL_UP + 100, (int)Z7Button.VOL_UP + 200));
				m_buttons.Add(new ButtonSelectionInfo("Volume Down", (int)Z7Button.VOL_DOWN + 100, (int)Z7Button.VOL_DOWN + 200));
				m_buttons.Add(new ButtonSelectionInfo("Channel Up", (int)Z7Button.CHAN_UP + 100, (int)Z7Button.CHAN_UP + 200));
				m_buttons.Add(new ButtonSelectionInfo("Channel Down", (int)Z7Button.CHAN_DOWN + 100, (int)Z7Button.CHAN_DOWN + 200));
				m_buttons.Add(new ButtonSelectionInfo("Select", (int)Z7Button.SELECT + 100, (int)Z7Button.SELECT + 200));
				m_buttons.Add(new ButtonSelectionInfo("Up", (int)Z7Button.UP + 100, (int)Z7Button.UP + 200));
				m_buttons.Add(new ButtonSelectionInfo("Down", (int)Z7Button.DOWN + 100, (int)Z7Button.DOWN + 200));
				m_buttons.Add(new ButtonSelectionInfo("Left", (int)Z7Button.LEFT + 100, (int)Z7Button.LEFT + 200));
				m_buttons.Add(new ButtonSelectionInfo("Right", (int)Z7Button.RIGHT + 100, (int)Z7Button.RIGHT + 200));
			}
			
			
			m_HasMotionSensor = this.GetBoolCapability("has_motion_sensor");
			m_HasProximitySensor = this.GetBoolCapability("has_proximity_sensor");
			m_HasAmbientLightSensor = this.GetBoolCapability("has_ambient_light_sensor");

			// Sensor events use 300–302, which stays clear of the button IDs 100–114 and 200–214.
			this.Events.Add(new DriverEvent(300, "When proximity sensor is triggered"));
			this.Events.Add(new DriverEvent(301, "When ambient light sensor detects bright light"));
			this.Events.Add(new DriverEvent(302, "When ambient light sensor detects dim light"));
			
			int bevent;
			foreach (ButtonSelectionInfo button in m_buttons)
			{
				bevent = button.PressEvent;
				// The Contains check skips any ID already in Events, so a repeated button adds no
				// duplicate event.
				if (!this.Events.Contains(bevent))
					this.Events.Add(new DriverEvent(bevent, "When NAME " + button + " is pressed"));
				bevent = button.ReleaseEvent;
				if (!this.Events.Contains(bevent))
					this.Events.Add(new DriverEvent(bevent, "When NAME " + button + " is released"));
			}
			// Sent only after all events are registered.
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
			this.DataToDriver(cmd.Data);
		}

		public override Control IdentifyControl
		{
			get
			{
				Image image = null;
				String text;
				// The portable and in-wall units use different embedded images and different
				// instructions for identifying the device.
				if (this.IsPortable)
				{
					image = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("telsavik.res.touchscreen_identify_z7p.gif"));
					text = "Press the select button on the Portable Touch Screen, or type the network address below.";
				}
				else
				{
					image = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("telsavik.res.touchscreen_identify_z7.gif"));
					text = "Press the right-most button on the bottom edge of the In-Wall Touch Screen, or type the network address below.";
				}
				return new IdentifyControl(image, text);
			}
		}
		/// <summary>
		/// Portability is inferred from the motion sensor alone.
		/// </summary>
		public bool IsPortable
		{
			get
			{
				return this.HasMotionSensor;
			}
		}
	}
}
