/*
 * Lets the designer pick one satellite driver event by clicking one of seven round image buttons.
 * Each click handler clears every button through Reset, checks the clicked one, and passes the
 * matching event from the driver's Events list to Send. Send then raises EventItemChanged with
 * that event's ID and raw description. The On, Off and Channel buttons use events the driver
 * registers itself; Play, Stop, Pause and Record first add their event to the driver when the
 * lookup returns null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace satellite
{
	public class EventsControl : UserControl, IEventControl
	{
		private Container components;

		private PictureBox pictureOff;

		private PictureBox pictureOn;

		private Label label1;

		private C4Button radioOff;

		private C4Button radioChannel;

		private C4Button radioOn;

		private Label lblPwrOn;

		private Label lblpwrOff;

		private Label lblChChnges;

		private Label label9;

		private Label label6;

		private Label label5;

		private Label label4;

		private C4Button radioButtonRecord;

		private C4Button radioPause;

		private C4Button radioStop;

		private C4Button radioPlay;

		/// <summary>
		/// Driver whose Events list is read and, for IDs 3 to 6, extended by the click handlers.
		/// </summary>
		private readonly Driver m_driver;

		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed layout; each button image is loaded from the resource file under the
		/// control's name plus the state, such as radioOff.Hover.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(EventsControl));
			pictureOff = new PictureBox();
			pictureOn = new PictureBox();
			label1 = new Label();
			radioOff = new C4Button();
			radioChannel = new C4Button();
			radioOn = new C4Button();
			lblPwrOn = new Label();
			lblpwrOff = new Label();
			lblChChnges = new Label();
			label9 = new Label();
			label6 = new Label();
			label5 = new Label();
			label4 = new Label();
			radioButtonRecord = new C4Button();
			radioPause = new C4Button();
			radioStop = new C4Button();
			radioPlay = new C4Button();
			SuspendLayout();
			pictureOff.BackColor = Color.White;
			pictureOff.Image = (Image)resources.GetObject("pictureOff.Image");
			pictureOff.Location = new Point(112, 40);
			pictureOff.Name = "pictureOff";
			pictureOff.Size = new Size(16, 16);
			pictureOff.TabIndex = 18;
			pictureOff.TabStop = false;
			pictureOn.BackColor = Color.White;
			pictureOn.Image = (Image)resources.GetObject("pictureOn.Image");
			pictureOn.Location = new Point(112, 16);
			pictureOn.Name = "pictureOn";
			pictureOn.Size = new Size(16, 16);
			pictureOn.TabIndex = 17;
			pictureOn.TabStop = false;
			label1.Location = new Point(32, 64);
			label1.Name = "label1";
			label1.Size = new Size(128, 16);
			label1.TabIndex = 19;
			label1.Text = "-----------------------------";
			radioOff.BackColor = Color.Transparent;
			radioOff.CheckAlign = ContentAlignment.MiddleCenter;
			radioOff.Depress = (Image)resources.GetObject("radioOff.Depress");
			radioOff.Disabled = (Image)resources.GetObject("radioOff.Disabled");
			radioOff.Hover = (Image)resources.GetObject("radioOff.Hover");
			radioOff.Location = new Point(24, 32);
			radioOff.Name = "radioOff";
			radioOff.Normal = (Image)resources.GetObject("radioOff.Normal");
			radioOff.Selected = (Image)resources.GetObject("radioOff.Selected");
			radioOff.Size = new Size(24, 24);
			radioOff.State = C4ButtonState.Normal;
			radioOff.Style = C4Style.Circle;
			radioOff.TabIndex = 149;
			radioOff.Click += radioOff_Click;
			radioChannel.BackColor = Color.Transparent;
			radioChannel.CheckAlign = ContentAlignment.MiddleCenter;
			radioChannel.Depress = (Image)resources.GetObject("radioChannel.Depress");
			radioChannel.Disabled = (Image)resources.GetObject("radioChannel.Disabled");
			radioChannel.Hover = (Image)resources.GetObject("radioChannel.Hover");
			radioChannel.Location = new Point(24, 80);
			radioChannel.Name = "radioChannel";
			radioChannel.Normal = (Image)resources.GetObject("radioChannel.Normal");
			radioChannel.Selected = (Image)resources.GetObject("radioChannel.Selected");
			radioChannel.Size = new Size(24, 24);
			radioChannel.State = C4ButtonState.Normal;
			radioChannel.Style = C4Style.Circle;
			radioChannel.TabIndex = 150;
			radioChannel.Click += radioChannel_Click;
			radioOn.BackColor = Color.Transparent;
			radioOn.CheckAlign = ContentAlignment.MiddleCenter;
			radioOn.Depress = (Image)resources.GetObject("radioOn.Depress");
			radioOn.Disabled = (Image)resources.GetObject("radioOn.Disabled");
			radioOn.Hover = (Image)resources.GetObject("radioOn.Hover");
			radioOn.Location = new Point(24, 8);
			radioOn.Name = "radioOn";
			radioOn.Normal = (Image)resources.GetObject("radioOn.Normal");
			radioOn.Selected = (Image)resources.GetObject("radioOn.Selected");
			radioOn.Size = new Size(24, 24);
			radioOn.State = C4ButtonState.Normal;
			radioOn.Style = C4Style.Circle;
			radioOn.TabIndex = 151;
			radioOn.Click += radioOn_Click;
			lblPwrOn.AutoSize = true;
			lblPwrOn.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblPwrOn.Location = new Point(56, 16);
			lblPwrOn.Name = "lblPwrOn";
			lblPwrOn.Size = new Size(54, 16);
			lblPwrOn.TabIndex = 152;
			lblPwrOn.Text = "Power On";
			lblpwrOff.AutoSize = true;
			lblpwrOff.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblpwrOff.Location = new Point(56, 40);
			lblpwrOff.Name = "lblpwrOff";
			lblpwrOff.Size = new Size(54, 16);
			lblpwrOff.TabIndex = 153;
			lblpwrOff.Text = "Power Off";
			lblChChnges.AutoSize = true;
			lblChChnges.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblChChnges.Location = new Point(56, 88);
			lblChChnges.Name = "lblChChnges";
			lblChChnges.Size = new Size(95, 16);
			lblChChnges.TabIndex = 154;
			lblChChnges.Text = "Channel Changes";
			label9.AutoSize = true;
			label9.Location = new Point(56, 184);
			label9.Name = "label9";
			label9.Size = new Size(41, 16);
			label9.TabIndex = 162;
			label9.Text = "Record";
			label9.TextAlign = ContentAlignment.MiddleLeft;
			label6.AutoSize = true;
			label6.Location = new Point(56, 160);
			label6.Name = "label6";
			label6.Size = new Size(36, 16);
			label6.TabIndex = 161;
			label6.Text = "Pause";
			label6.TextAlign = ContentAlignment.MiddleLeft;
			label5.AutoSize = true;
			label5.Location = new Point(56, 136);
			label5.Name = "label5";
			label5.Size = new Size(27, 16);
			label5.TabIndex = 160;
			label5.Text = "Stop";
			label5.TextAlign = ContentAlignment.MiddleLeft;
			label4.AutoSize = true;
			label4.Location = new Point(56, 112);
			label4.Name = "label4";
			label4.Size = new Size(26, 16);
			label4.TabIndex = 159;
			label4.Text = "Play";
			label4.TextAlign = ContentAlignment.MiddleLeft;
			radioButtonRecord.BackColor = Color.Transparent;
			radioButtonRecord.CheckAlign = ContentAlignment.MiddleCenter;
			radioButtonRecord.Depress = (Image)resources.GetObject("radioButtonRecord.Depress");
			radioButtonRecord.Disabled = (Image)resources.GetObject("radioButtonRecord.Disabled");
			radioButtonRecord.Hover = (Image)resources.GetObject("radioButtonRecord.Hover");
			radioButtonRecord.Location = new Point(24, 176);
			radioButtonRecord.Name = "radioButtonRecord";
			radioButtonRecord.Normal = (Image)resources.GetObject("radioButtonRecord.Normal");
			radioButtonRecord.Selected = (Image)resources.GetObject("radioButtonRecord.Selected");
			radioButtonRecord.Size = new Size(24, 24);
			radioButtonRecord.State = C4ButtonState.Normal;
			radioButtonRecord.Style = C4Style.Circle;
			radioButtonRecord.TabIndex = 158;
			radioButtonRecord.Click += radioButtonRecord_Click;
			radioPause.BackColor = Color.Transparent;
			radioPause.CheckAlign = ContentAlignment.MiddleCenter;
			radioPause.Depress = (Image)resources.GetObject("radioPause.Depress");
			radioPause.Disabled = (Image)resources.GetObject("radioPause.Disabled");
			radioPause.Hover = (Image)resources.GetObject("radioPause.Hover");
			radioPause.Location = new Point(24, 152);
			radioPause.Name = "radioPause";
			radioPause.Normal = (Image)resources.GetObject("radioPause.Normal");
			radioPause.Selected = (Image)resources.GetObject("radioPause.Selected");
			radioPause.Size = new Size(24, 24);
			radioPause.State = C4ButtonState.Normal;
			radioPause.Style = C4Style.Circle;
			radioPause.TabIndex = 157;
			radioPause.Click += radioPause_Click;
			radioStop.BackColor = Color.Transparent;
			radioStop.CheckAlign = ContentAlignment.MiddleCenter;
			radioStop.Depress = (Image)resources.GetObject("radioStop.Depress");
			radioStop.Disabled = (Image)resources.GetObject("radioStop.Disabled");
			radioStop.Hover = (Image)resources.GetObject("radioStop.Hover");
			radioStop.Location = new Point(24, 128);
			radioStop.Name = "radioStop";
			radioStop.Normal = (Image)resources.GetObject("radioStop.Normal");
			radioStop.Selected = (Image)resources.GetObject("radioStop.Selected");
			radioStop.Size = new Size(24, 24);
			radioStop.State = C4ButtonState.Normal;
			radioStop.Style = C4Style.Circle;
			radioStop.TabIndex = 156;
			radioStop.Click += radioStop_Click;
			radioPlay.BackColor = Color.Transparent;
			radioPlay.CheckAlign = ContentAlignment.MiddleCenter;
			radioPlay.Depress = (Image)resources.GetObject("radioPlay.Depress");
			radioPlay.Disabled = (Image)resources.GetObject("radioPlay.Disabled");
			radioPlay.Hover = (Image)resources.GetObject("radioPlay.Hover");
			radioPlay.Location = new Point(24, 104);
			radioPlay.Name = "radioPlay";
			radioPlay.Normal = (Image)resources.GetObject("radioPlay.Normal");
			radioPlay.Selected = (Image)resources.GetObject("radioPlay.Selected");
			radioPlay.Size = new Size(24, 24);
			radioPlay.State = C4ButtonState.Normal;
			radioPlay.Style = C4Style.Circle;
			radioPlay.TabIndex = 155;
			radioPlay.Click += radioPlay_Click;
			BackColor = Color.White;
			Controls.Add(label9);
			Controls.Add(label6);
			Controls.Add(label5);
			Controls.Add(label4);
			Controls.Add(radioButtonRecord);
			Controls.Add(radioPause);
			Controls.Add(radioStop);
			Controls.Add(radioPlay);
			Controls.Add(lblChChnges);
			Controls.Add(lblpwrOff);
			Controls.Add(lblPwrOn);
			Controls.Add(radioOn);
			Controls.Add(radioChannel);
			Controls.Add(radioOff);
			Controls.Add(label1);
			Controls.Add(pictureOff);
			Controls.Add(pictureOn);
			Name = "EventsControl";
			Size = new Size(168, 232);
			ResumeLayout(false);
		}

		private void Send(DriverEvent Event)
		{
			// Nothing is raised when the lookup produced no event or nobody has subscribed.
			if (Event != null && this.EventItemChanged != null)
			{
				this.EventItemChanged(Event.ID, Event.RawDescription);
			}
		}

		private void Reset()
		{
			// Clears all seven buttons so that only the one checked next stays selected.
			radioOn.Checked = false;
			radioOff.Checked = false;
			radioChannel.Checked = false;
			radioButtonRecord.Checked = false;
			radioPause.Checked = false;
			radioStop.Checked = false;
			radioPlay.Checked = false;
		}

		private void radioOn_Click(object sender, EventArgs e)
		{
			Reset();
			radioOn.Checked = true;
			Send(m_driver.Events[1]);
		}

		private void radioOff_Click(object sender, EventArgs e)
		{
			Reset();
			radioOff.Checked = true;
			Send(m_driver.Events[2]);
		}

		private void radioChannel_Click(object sender, EventArgs e)
		{
			Reset();
			radioChannel.Checked = true;
			Send(m_driver.Events[7]);
		}

		private void radioPlay_Click(object sender, EventArgs e)
		{
			Reset();
			radioPlay.Checked = true;
			// The added event stays in the driver's list, so later clicks find it and skip the
			// add.
			if (m_driver.Events[3] == null)
			{
				m_driver.Events.Add(new DriverEvent(3, "PLAY", "When NAME plays"));
			}
			Send(m_driver.Events[3]);
		}

		private void radioStop_Click(object sender, EventArgs e)
		{
			Reset();
			radioStop.Checked = true;
			if (m_driver.Events[4] == null)
			{
				m_driver.Events.Add(new DriverEvent(4, "STOP", "When NAME stops"));
			}
			Send(m_driver.Events[4]);
		}

		private void radioPause_Click(object sender, EventArgs e)
		{
			Reset();
			radioPause.Checked = true;
			if (m_driver.Events[5] == null)
			{
				m_driver.Events.Add(new DriverEvent(5, "PAUSE", "When NAME pauses"));
			}
			Send(m_driver.Events[5]);
		}

		private void radioButtonRecord_Click(object sender, EventArgs e)
		{
			Reset();
			radioButtonRecord.Checked = true;
			if (m_driver.Events[6] == null)
			{
				m_driver.Events.Add(new DriverEvent(6, "RECORD", "When NAME records"));
			}
			Send(m_driver.Events[6]);
		}
	}
}
