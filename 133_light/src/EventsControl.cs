/*
 * Lets the designer pick one of a light driver's events from a panel of radio buttons, and reports
 * each pick through EventItemChanged as an event ID and description. When the control loads, it
 * enables or disables the buttons from the driver's capability strings. The five push, release and
 * level buttons take their event from the driver's Events list by position. The six tap buttons
 * send fixed IDs and texts that match those the Driver constructor registers. Load ends by
 * selecting Level Changes and reporting it as the starting choice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace light
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		/// <summary>
		/// Raised on load and again on every button click, with the chosen event's ID and raw
		/// description.
		/// </summary>
		public event EventItemChangedEventHandler EventItemChanged;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioButton1Pushed;
		private System.Windows.Forms.RadioButton radioButton2Pushed;
		private System.Windows.Forms.RadioButton radioButton1Released;
		private System.Windows.Forms.RadioButton radioButton2Released;
		private System.Windows.Forms.RadioButton radioButtonLevel;
		private System.Windows.Forms.RadioButton radioButtonTopDouble;
		private System.Windows.Forms.RadioButton radioButtonTopTriple;
		private System.Windows.Forms.RadioButton radioButtonBottomDouble;
		private System.Windows.Forms.RadioButton radioButtonBottomTriple;
		private System.Windows.Forms.RadioButton radioButtonTopSingleTap;
		private System.Windows.Forms.RadioButton radioButtonBottomSingleTap;

		/// <summary>
		/// Leaves m_driver unset, while Load reads it; Driver.EventsControl builds the control
		/// through the overload below instead.
		/// </summary>
		public EventsControl()
		{
			InitializeComponent();
		}

		private readonly Driver m_driver;

		public EventsControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
		}

		private void EventsControl_Load(object sender, System.EventArgs e)
		{
			// Capability values go through bool.Parse, which accepts only true or false in any
			// letter case and throws FormatException on anything else. A malformed value therefore
			// stops the rest of Load.
			if (m_driver.HasCapability("hide_proxy_events") && bool.Parse(m_driver.GetCapability("hide_proxy_events")))
			{
				this.Hide();
			}
			// A single-button device never offers the bottom pair. Each top button stays enabled
			// only when its press or release capability is present and true; a missing capability
			// counts as false.
			if (m_driver.HasCapability("single_button") && bool.Parse(m_driver.GetCapability("single_button")))
			{
				this.radioButton2Pushed.Enabled = false;
				this.radioButton2Released.Enabled = false;
				if (m_driver.HasCapability("has_press_events"))
				{
					if (!bool.Parse(m_driver.GetCapability("has_press_events")))
					{
						this.radioButton1Pushed.Enabled = false;
					}
				}
				else
				{
					this.radioButton1Pushed.Enabled = false;
				}
				if (m_driver.HasCapability("has_release_events"))
				{
					if (!bool.Parse(m_driver.GetCapability("has_release_events")))
					{
						this.radioButton1Released.Enabled = false;
					}
				}
				else
				{
					this.radioButton1Released.Enabled = false;
				}
			}
			else if (m_driver.HasCapability("double_button") && bool.Parse(m_driver.GetCapability("double_button")))
			{
				// With two buttons, a false or missing capability disables both buttons of that
				// kind together. With neither layout flag, all four are disabled.
				if (!m_driver.HasCapability("has_press_events") || !bool.Parse(m_driver.GetCapability("has_press_events")))
				{
					this.radioButton1Pushed.Enabled = false;
					this.radioButton2Pushed.Enabled = false;
				}
				if (!m_driver.HasCapability("has_release_events") || !bool.Parse(m_driver.GetCapability("has_release_events")))
				{
					this.radioButton1Released.Enabled = false;
					this.radioButton2Released.Enabled = false;
				}
			}
			else
			{
				this.radioButton1Pushed.Enabled = false;
				this.radioButton1Released.Enabled = false;
				this.radioButton2Pushed.Enabled = false;
				this.radioButton2Released.Enabled = false;
			}
			// Each double or triple tap button is enabled only when its own capability is true.
			// The single-tap and Level buttons are not touched here and keep their default state.
			if (m_driver.HasCapability("double_tap_top") && bool.Parse(m_driver.GetCapability("double_tap_top")))
			{
				this.radioButtonTopDouble.Enabled = true;
			}
			else
			{
				this.radioButtonTopDouble.Enabled = false;
			}
			if (m_driver.HasCapability("double_tap_bottom") && bool.Parse(m_driver.GetCapability("double_tap_bottom")))
			{
				this.radioButtonBottomDouble.Enabled = true;
			}
			else
			{
				this.radioButtonBottomDouble.Enabled = false;
			}
			if (m_driver.HasCapability("triple_tap_top") && bool.Parse(m_driver.GetCapability("triple_tap_top")))
			{
				this.radioButtonTopTriple.Enabled = true;
			}
			else
			{
				this.radioButtonTopTriple.Enabled = false;
			}
			if (m_driver.HasCapability("triple_tap_bottom") && bool.Parse(m_driver.GetCapability("triple_tap_bottom")))
			{
				this.radioButtonBottomTriple.Enabled = true;
			}
			else
			{
				this.radioButtonBottomTriple.Enabled = false;
			}

			// Setting Checked does not raise Click, so the handler is called directly to report
			// the default selection.
			radioButtonLevel.Checked = true;
			radioButtonLevel_Click(this, null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
					if(components != null) 
					{
						components.Dispose();
					}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioButton1Pushed = new System.Windows.Forms.RadioButton();
			this.radioButton2Pushed = new System.Windows.Forms.RadioButton();
			this.radioButton1Released = new System.Windows.Forms.RadioButton();
			this.radioButton2Released = new System.Windows.Forms.RadioButton();
			this.radioButtonLevel = new System.Windows.Forms.RadioButton();
			this.radioButtonTopDouble = new System.Windows.Forms.RadioButton();
			this.radioButtonTopTriple = new System.Windows.Forms.RadioButton();
			this.radioButtonBottomDouble = new System.Windows.Forms.RadioButton();
			this.radioButtonBottomTriple = new System.Windows.Forms.RadioButton();
			this.radioButtonTopSingleTap = new System.Windows.Forms.RadioButton();
			this.radioButtonBottomSingleTap = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// radioButton1Pushed
			// 
			this.radioButton1Pushed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton1Pushed.Location = new System.Drawing.Point(23, 8);
			this.radioButton1Pushed.Name = "radioButton1Pushed";
			this.radioButton1Pushed.Size = new System.Drawing.Size(128, 24);
			this.radioButton1Pushed.TabIndex = 0;
			this.radioButton1Pushed.Text = "Top Button Pushed";
			this.radioButton1Pushed.Click += new System.EventHandler(this.radioButton1Pushed_Click);
			// 
			// radioButton2Pushed
			// 
			this.radioButton2Pushed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton2Pushed.Location = new System.Drawing.Point(23, 56);
			this.radioButton2Pushed.Name = "radioButton2Pushed";
			this.radioButton2Pushed.Size = new System.Drawing.Size(128, 24);
			this.radioButton2Pushed.TabIndex = 2;
			this.radioButton2Pushed.Text = "Bottom Button Pushed";
			this.radioButton2Pushed.Click += new System.EventHandler(this.radioButton2Pushed_Click);
			// 
			// radioButton1Released
			// 
			this.radioButton1Released.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton1Released.Location = new System.Drawing.Point(23, 32);
			this.radioButton1Released.Name = "radioButton1Released";
			this.radioButton1Released.Size = new System.Drawing.Size(128, 24);
			this.radioButton1Released.TabIndex = 1;
			this.radioButton1Released.Text = "Top Button Released";
			this.radioButton1Released.Click += new System.EventHandler(this.radioButton1Released_Click);
			// 
			// radioButton2Released
			// 
			this.radioButton2Released.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton2Released.Location = new System.Drawing.Point(23, 80);
			this.radioButton2Released.Name = "radioButton2Released";
			this.radioButton2Released.Size = new System.Drawing.Size(144, 24);
			this.radioButton2Released.TabIndex = 3;
			this.radioButton2Released.Text = "Bottom Button Released";
			this.radioButton2Released.Click += new System.EventHandler(this.radioButton2Released_Click);
			// 
			// radioButtonLevel
			// 
			this.radioButtonLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonLevel.Location = new System.Drawing.Point(23, 104);
			this.radioButtonLevel.Name = "radioButtonLevel";
			this.radioButtonLevel.Size = new System.Drawing.Size(104, 24);
			this.radioButtonLevel.TabIndex = 4;
			this.radioButtonLevel.Text = "Level Changes";
			this.radioButtonLevel.Click += new System.EventHandler(this.radioButtonLevel_Click);
			// 
			// radioButtonTopDouble
			// 
			this.radioButtonTopDouble.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTopDouble.Location = new System.Drawing.Point(23, 152);
			this.radioButtonTopDouble.Name = "radioButtonTopDouble";
			this.radioButtonTopDouble.Size = new System.Drawing.Size(104, 24);
			this.radioButtonTopDouble.TabIndex = 5;
			this.radioButtonTopDouble.Text = "Top Double Tap";
			this.radioButtonTopDouble.Click += new System.EventHandler(this.radioButtonTopDouble_Click);
			// 
			// radioButtonTopTriple
			// 
			this.radioButtonTopTriple.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTopTriple.Location = new System.Drawing.Point(23, 176);
			this.radioButtonTopTriple.Name = "radioButtonTopTriple";
			this.radioButtonTopTriple.Size = new System.Drawing.Size(104, 24);
			this.radioButtonTopTriple.TabIndex = 6;
			this.radioButtonTopTriple.Text = "Top Triple Tap";
			this.radioButtonTopTriple.Click += new System.EventHandler(this.radioButtonTopTriple_Click);
			// 
			// radioButtonBottomDouble
			// 
			this.radioButtonBottomDouble.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBottomDouble.Location = new System.Drawing.Point(23, 224);
			this.radioButtonBottomDouble.Name = "radioButtonBottomDouble";
			this.radioButtonBottomDouble.Size = new System.Drawing.Size(128, 24);
			this.radioButtonBottomDouble.TabIndex = 7;
			this.radioButtonBottomDouble.Text = "Bottom Double Tap";
			this.radioButtonBottomDouble.Click += new System.EventHandler(this.radioButtonBottomDouble_Click);
			// 
			// radioButtonBottomTriple
			// 
			this.radioButtonBottomTriple.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBottomTriple.Location = new System.Drawing.Point(23, 248);
			this.radioButtonBottomTriple.Name = "radioButtonBottomTriple";
			this.radioButtonBottomTriple.Size = new System.Drawing.Size(113, 24);
			this.radioButtonBottomTriple.TabIndex = 8;
			this.radioButtonBottomTriple.Text = "Bottom Triple Tap";
			this.radioButtonBottomTriple.Click += new System.EventHandler(this.radioButtonBottomTriple_Click);
			// 
			// radioButtonTopSingleTap
			// 
			this.radioButtonTopSingleTap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTopSingleTap.Location = new System.Drawing.Point(23, 128);
			this.radioButtonTopSingleTap.Name = "radioButtonTopSingleTap";
			this.radioButtonTopSingleTap.Size = new System.Drawing.Size(104, 24);
			this.radioButtonTopSingleTap.TabIndex = 9;
			this.radioButtonTopSingleTap.Text = "Top Single Tap";
			this.radioButtonTopSingleTap.Click += new System.EventHandler(this.radioButtonTopSingleTap_Click);
			// 
			// radioButtonBottomSingleTap
			// 
			this.radioButtonBottomSingleTap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBottomSingleTap.Location = new System.Drawing.Point(23, 200);
			this.radioButtonBottomSingleTap.Name = "radioButtonBottomSingleTap";
			this.radioButtonBottomSingleTap.Size = new System.Drawing.Size(128, 24);
			this.radioButtonBottomSingleTap.TabIndex = 10;
			this.radioButtonBottomSingleTap.Text = "Bottom Single Tap";
			this.radioButtonBottomSingleTap.Click += new System.EventHandler(this.radioButtonBottomSingleTap_Click);
			// 
			// EventsControl
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.radioButtonBottomSingleTap);
			this.Controls.Add(this.radioButtonTopSingleTap);
			this.Controls.Add(this.radioButtonBottomTriple);
			this.Controls.Add(this.radioButtonBottomDouble);
			this.Controls.Add(this.radioButtonTopTriple);
			this.Controls.Add(this.radioButtonTopDouble);
			this.Controls.Add(this.radioButtonLevel);
			this.Controls.Add(this.radioButton2Released);
			this.Controls.Add(this.radioButton1Released);
			this.Controls.Add(this.radioButton2Pushed);
			this.Controls.Add(this.radioButton1Pushed);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(171, 286);
			this.Load += new System.EventHandler(this.EventsControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		// Raise an event that the item changes
		private void FireEventItemChanged(DriverEvent Event)
		{
			// Skips raising when nothing is subscribed, since invoking an empty event would throw
			// NullReferenceException.
			if (EventItemChanged != null)
			{
				EventItemChanged(Event.ID, Event.RawDescription);
			}
		}

		/// <summary>
		/// The five handlers below pass fixed positions in the driver's Events list: 1 top pushed,
		/// 2 top released, 3 bottom pushed, 4 bottom released, 5 level.
		/// </summary>
		private void radioButton1Pushed_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(m_driver.Events[1]);
		}

		private void radioButton2Pushed_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(m_driver.Events[3]);
		}

		private void radioButton1Released_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(m_driver.Events[2]);
		}

		private void radioButton2Released_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(m_driver.Events[4]);
		}

		private void radioButtonLevel_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(m_driver.Events[5]);
		}

		/// <summary>
		/// IDs follow the Driver constructor: 500x is the top button and 510x the bottom, where x
		/// is the tap count, so 5102 is a bottom double tap.
		/// </summary>
		private void radioButtonTopSingleTap_Click(object sender, System.EventArgs e)
		{
			EventItemChanged(5001, "When NAME top button is single tapped");
		}

		private void radioButtonTopDouble_Click(object sender, System.EventArgs e)
		{
			EventItemChanged(5002, "When NAME top button is double tapped");
		}

		private void radioButtonTopTriple_Click(object sender, System.EventArgs e)
		{
			EventItemChanged(5003, "When NAME top button is triple tapped");
		}

		private void radioButtonBottomSingleTap_Click(object sender, System.EventArgs e)
		{
			EventItemChanged(5101, "When NAME bottom button is single tapped");
		}

		private void radioButtonBottomDouble_Click(object sender, System.EventArgs e)
		{
			EventItemChanged(5102, "When NAME bottom button is double tapped");
		}

		private void radioButtonBottomTriple_Click(object sender, System.EventArgs e)
		{
			EventItemChanged(5103, "When NAME bottom button is triple tapped");
		}
	}
}
