/*
 * Driver for a touchscreen panel that exposes four buttons and several sensors. The constructor
 * fills a default button list, and each button has a name and two event numbers. Initialize can
 * replace that list with a side-button layout, depending on the "has_side_buttons" capability. It
 * then reads the sensor capabilities, registers the sensor events and one press event and one
 * release event per button, and sends a GET_PROPERTIES command. Buttons shows the side-button
 * names only after Initialize has run. IdentifyControl reads the same capability to choose its
 * image and instructions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Touchscreen;

namespace quasario_touchscreen_vellelor7
{
	/// <summary>
	/// Driver for the VELLELOR-7 touch screens
	/// </summary>
	public class Driver : TouchscreenBase
	{
		/// <summary>
		/// Button indexes
		/// </summary>
		enum Vellelor7Buttons { BUTTON1, BUTTON2, BUTTON3, BUTTON4 }

		#region Values configurable by the integrator at runtime
		public override List<ButtonSelectionInfo> Buttons { get { return m_buttons; } }
		/// <summary>
		/// The constructor, Initialize and the Buttons property all share this list, and Initialize
		/// may replace its contents.
		/// </summary>
		private List<ButtonSelectionInfo> m_buttons = new List<ButtonSelectionInfo>();
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public Driver() : base("Vellelor7TouchscreenDriver", "quasario_touchscreen_vellelor7")
		{
			m_buttons.Add(new ButtonSelectionInfo("Button 1", 100, 200));
			m_buttons.Add(new ButtonSelectionInfo("Button 2", 101, 201));
			m_buttons.Add(new ButtonSelectionInfo("Button 3", 102, 202));
			m_buttons.Add(new ButtonSelectionInfo("Button 4", 103, 203));
		}

		/// <summary>
		/// Initialize the driver
		/// </summary>
		public override void Initialize()
		{
			// Update m_buttons names
			if (GetBoolCapability("has_side_buttons"))
			{
				// Clearing first keeps the list at four entries instead of eight. The same event
				// numbers are reused under new names: "Bottom Left" takes 100/200 and "Top Left"
				// takes 101/201.
				m_buttons.Clear();
				m_buttons.Add(new ButtonSelectionInfo("Top Left", 101, 201));
				m_buttons.Add(new ButtonSelectionInfo("Bottom Left", 100, 200));
				m_buttons.Add(new ButtonSelectionInfo("Top Right", 102, 202));
				m_buttons.Add(new ButtonSelectionInfo("Bottom Right", 103, 203));
			}

			// Get panel capabilities
			m_HasMotionSensor = GetBoolCapability("has_motion_sensor");
			m_HasProximitySensor = GetBoolCapability("has_proximity_sensor");
			m_HasAmbientLightSensor = GetBoolCapability("has_ambient_light_sensor");

			// Create events that are not related to buttons
			int nextEventNum;
			// These three sensor events are added whatever the capability flags above report.
			Events.Add(new DriverEvent(300, "When proximity sensor is triggered"));
			Events.Add(new DriverEvent(301, "When ambient light sensor detects bright light"));
			Events.Add(new DriverEvent(302, "When ambient light sensor detects dim light"));

			// Create an event for each button
			foreach (ButtonSelectionInfo buttonInfo in m_buttons)
			{
				// Event numbers already in Events are skipped, so a number shared by two buttons,
				// or a second call to Initialize, adds no duplicate.
				nextEventNum = buttonInfo.PressEvent;
				if (!Events.Contains(nextEventNum))
					Events.Add(new DriverEvent(nextEventNum, "When NAME " + buttonInfo + " is pressed"));
				nextEventNum = buttonInfo.ReleaseEvent;
				if (!Events.Contains(nextEventNum))
					Events.Add(new DriverEvent(nextEventNum, "When NAME " + buttonInfo + " is released"));
			}

			// Request the panel properties
			DriverCommand command = new DriverCommand("GET_PROPERTIES");
			// Only the request is sent here; this method does not handle the reply.
			DataToDriver(command.Data);
		}

		/// <summary>
		/// Grab an identifier control that integrators can use to tell if they have connected to the correct control
		/// </summary>
		public override System.Windows.Forms.Control IdentifyControl
		{
			get
			{
				Image image = null;
				string message;
				// This uses the same capability that Initialize uses to pick the button layout, so
				// the picture matches those button names.
				if (GetBoolCapability("has_side_buttons"))
				{
					image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("quasario_touchscreen_vellelor7.res.touchscreen_identify_vellelor7p.gif"));
					message = "Press the right-side bottom button on the Portable Touch Screen, or type the network address below.";
				}
				else
				{
					image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("quasario_touchscreen_vellelor7.res.touchscreen_identify_vellelor7.gif"));
					message = "Press the right-most button on the bottom edge of the In-Wall Touch Screen, or type the network address below.";
				}
				// Every read of this property builds a new control and loads the image again.
				return new IdentifyControl(image, message);
			}
		}
	}
}
