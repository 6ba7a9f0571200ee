/*
 * A panel of eight check-style buttons, one per driver event, each with a text label beside it.
 * Each click handler casts an Event value to int and uses it to look up an entry in the driver's
 * Events collection. It then passes that entry to Send, which raises EventItemChanged with the
 * entry's ID and raw description. The Driver given to the constructor must be non-null before any
 * button is clicked, since every handler reads from it.
 */
using System.Windows;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace vcr
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.ComponentModel.Container components = null;

		private PictureBox pictureOff;
		private PictureBox pictureOn;
		private Label label1;

		private C4Button radioOn;
		private C4Button radioOff;
		private C4Button radioPlay;
		private C4Button radioStop;
		private C4Button radioPause;
		private C4Button radioButtonInputchanged;

		private C4Button radioButtonChannelchanged;
		private C4Button radioButtonRecord;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;

		/// <summary>
		/// Supplies the event list that the click handlers index into; it is set once, in the
		/// constructor.
		/// </summary>
		private readonly Driver m_driver;

		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl(Driver driver)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_driver = driver;
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			ResourceManager res = new ResourceManager(typeof(EventsControl));
			this.pictureOff = new System.Windows.Forms.PictureBox();
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.radioOn = new Quasario.Common.Driver.C4Button();
			this.radioOff = new Quasario.Common.Driver.C4Button();
			this.radioPlay = new Quasario.Common.Driver.C4Button();
			this.radioStop = new Quasario.Common.Driver.C4Button();
			this.radioPause = new Quasario.Common.Driver.C4Button();
			this.radioButtonInputchanged = new Quasario.Common.Driver.C4Button();
			this.radioButtonChannelchanged = new Quasario.Common.Driver.C4Button();
			this.radioButtonRecord = new Quasario.Common.Driver.C4Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureOff
			// 
			this.pictureOff.BackColor = System.Drawing.Color.White;
			this.pictureOff.Image = ((System.Drawing.Bitmap)(res.GetObject("pictureOff.Image")));
			this.pictureOff.Location = new System.Drawing.Point(112, 32);
			this.pictureOff.Name = "pictureOff";
			this.pictureOff.Size = new System.Drawing.Size(16, 16);
			this.pictureOff.TabIndex = 18;
			this.pictureOff.TabStop = false;
			// 
			// pictureOn
			// 
			this.pictureOn.BackColor = System.Drawing.Color.White;
			this.pictureOn.Image = ((System.Drawing.Bitmap)(res.GetObject("pictureOn.Image")));
			this.pictureOn.Location = new System.Drawing.Point(112, 8);
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size(16, 16);
			this.pictureOn.TabIndex = 17;
			this.pictureOn.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 19;
			this.label1.Text = "-----------------------------";
			// 
			// radioOn
			// 
			this.radioOn.BackColor = System.Drawing.Color.Transparent;
			this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOn.Depress = ((System.Drawing.Bitmap)(res.GetObject("radioOn.Depress")));
			this.radioOn.Disabled = ((System.Drawing.Bitmap)(res.GetObject("radioOn.Disabled")));
			this.radioOn.Hover = ((System.Drawing.Bitmap)(res.GetObject("radioOn.Hover")));
			this.radioOn.Location = new System.Drawing.Point(24, 3);
			this.radioOn.Name = "radioOn";
			this.radioOn.Normal = ((System.Drawing.Bitmap)(res.GetObject("radioOn.Normal")));
			this.radioOn.Selected = ((System.Drawing.Bitmap)(res.GetObject("radioOn.Selected")));
			this.radioOn.Size = new System.Drawing.Size(24, 24);
			this.radioOn.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
			this.radioOn.Style = Quasario.Common.Driver.C4Style.Check;
			this.radioOn.TabIndex = 115;
			this.radioOn.Click += new System.EventHandler(this.radioOn_Click);
			// 
			// radioOff
			// 
			this.radioOff.BackColor = System.Drawing.Color.Transparent;
			this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOff.Depress = ((System.Drawing.Bitmap)(res.GetObject("radioOff.Depress")));
			this.radioOff.Disabled = ((System.Drawing.Bitmap)(res.GetObject("radioOff.Disabled")));
			this.radioOff.Hover = ((System.Drawing.Bitmap)(res.GetObject("radioOff.Hover")));
			this.radioOff.Location = new System.Drawing.Point(24, 27);
			this.radioOff.Name = "radioOff";
			this.radioOff.Normal = ((System.Drawing.Bitmap)(res.GetObject("radioOff.Normal")));
			this.radioOff.Selected = ((System.Drawing.Bitmap)(res.GetObject("radioOff.Selected")));
			this.radioOff.Size = new System.Drawing.Size(24, 24);
			this.radioOff.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
			this.radioOff.Style = Quasario.Common.Driver.C4Style.Check;
			this.radioOff.TabIndex = 116;
			this.radioOff.Click += new System.EventHandler(this.radioOff_Click);
			// 
			// radioPlay
			// 
			this.radioPlay.BackColor = System.Drawing.Color.Transparent;
			this.radioPlay.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioPlay.Depress = ((System.Drawing.Bitmap)(res.GetObject("radioPlay.Depress")));
			this.radioPlay.Disabled = ((System.Drawing.Bitmap)(res.GetObject("radioPlay.Disabled")));
			this.radioPlay.Hover = ((System.Drawing.Bitmap)(res.GetObject("radioPlay.Hover")));
			this.radioPlay.Location = new System.Drawing.Point(24, 67);
			this.radioPlay.Name = "radioPlay";
			this.radioPlay.Normal = ((System.Drawing.Bitmap)(res.GetObject("radioPlay.Normal")));
			this.radioPlay.Selected = ((System.Drawing.Bitmap)(res.GetObject("radioPlay.Selected")));
			this.radioPlay.Size = new System.Drawing.Size(24, 24);
			this.radioPlay.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
			this.radioPlay.Style = Quasario.Common.Driver.C4Style.Check;
			this.radioPlay.TabIndex = 117;
			this.radioPlay.Click += new System.EventHandler(this.radioPlay_Click);
			// 
			// radioStop
			// 
			this.radioStop.BackColor = System.Drawing.Color.Transparent;
			this.radioStop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioStop.Depress = ((System.Drawing.Bitmap)(res.GetObject("radioStop.Depress")));
			this.radioStop.Disabled = ((System.Drawing.Bitmap)(res.GetObject("radioStop.Disabled")));
			this.radioStop.Hover = ((System.Drawing.Bitmap)(res.GetObject("radioStop.Hover")));
			this.radioStop.Location = new System.Drawing.Point(24, 92);
			this.radioStop.Name = "radioStop";
			this.radioStop.Normal = ((System.Drawing.Bitmap)(res.GetObject("radioStop.Normal")));
			this.radioStop.Selected = ((System.Drawing.Bitmap)(res.GetObject("radioStop.Selected")));
			this.radioStop.Size = new System.Drawing.Size(24, 24);
			this.radioStop.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
			this.radioStop.Style = Quasario.Common.Driver.C4Style.Check;
			this.radioStop.TabIndex = 118;
			this.radioStop.Click += new System.EventHandler(this.radioStop_Click);
			// 
			// radioPause
			// 
			this.radioPause.BackColor = System.Drawing.Color.Transparent;
			this.radioPause.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioPause.Depress = ((System.Drawing.Bitmap)(res.GetObject("radioPause.Depress")));
			this.radioPause.Disabled = ((System.Drawing.Bitmap)(res.GetObject("radioPause.Disabled")));
			this.radioPause.Hover = ((System.Drawing.Bitmap)(res.GetObject("radioPause.Hover")));
			this.radioPause.Location = new System.Drawing.Point(24, 117);
			this.radioPause.Name = "radioPause";
			this.radioPause.Normal = ((System.Drawing.Bitmap)(res.GetObject("radioPause.Normal")));
			this.radioPause.Selected = ((System.Drawing.Bitmap)(res.GetObject("radioPause.Selected")));
			this.radioPause.Size = new System.Drawing.Size(24, 24);
			this.radioPause.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
			this.radioPause.Style = Quasario.Common.Driver.C4Style.Check;
			this.radioPause.TabIndex = 119;
			this.radioPause.Click += new System.EventHandler(this.radioPause_Click);
			// 
			// radioButtonInputchanged
			// 
			this.radioButtonInputchanged.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonInputchanged.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioButtonInputchanged.Depress = ((System.Drawing.Bitmap)(res.GetObject("radioButtonInputchanged.Depress")));
			this.radioButtonInputchanged.Disabled = ((System.Drawing.Bitmap)(res.GetObject("radioButtonInputchanged.Disabled")));
			this.radioButtonInputchanged.Hover = ((System.Drawing.Bitmap)(res.GetObject("radioButtonInputchanged.Hover")));
			this.radioButtonInputchanged.Location = new System.Drawing.Point(24, 142);
			this.radioButtonInputchanged.Name = "radioButtonInputchanged";
			this.radioButtonInputchanged.Normal = ((System.Drawing.Bitmap)(res.GetObject("radioButtonInputchanged.Normal")));
			this.radioButtonInputchanged.Selected = ((System.Drawing.Bitmap)(res.GetObject("radioButtonInputchanged.Selected")));
			this.radioButtonInputchanged.Size = new System.Drawing.Size(24, 24);
			this.radioButtonInputchanged.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
			this.radioButtonInputchanged.Style = Quasario.Common.Driver.C4Style.Check;
			this.radioButtonInputchanged.TabIndex = 120;
			this.radioButtonInputchanged.Click += new System.EventHandler(this.radioButtonInputchanged_Click);
			// 
			// radioButtonChannelchanged
			// 
			this.radioButtonChannelchanged.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonChannelchanged.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioButtonChannelchanged.Depress = ((System.Drawing.Bitmap)(res.GetObject("radioButtonChannelchanged.Depress")));
			this.radioButtonChannelchanged.Disabled = ((System.Drawing.Bitmap)(res.GetObject("radioButtonChannelchanged.Disabled")));
			this.radioButtonChannelchanged.Hover = ((System.Drawing.Bitmap)(res.GetObject("radioButtonChannelchanged.Hover")));
			this.radioButtonChannelchanged.Location = new System.Drawing.Point(24, 167);
			this.radioButtonChannelchanged.Name = "radioButtonChannelchanged";
			this.radioButtonChannelchanged.Normal = ((System.Drawing.Bitmap)(res.GetObject("radioButtonChannelchanged.Normal")));
			this.radioButtonChannelchanged.Selected = ((System.Drawing.Bitmap)(res.GetObject("radioButtonChannelchanged.Selected")));
			this.radioButtonChannelchanged.Size = new System.Drawing.Size(24, 24);
			this.radioButtonChannelchanged.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
			this.radioButtonChannelchanged.Style = Quasario.Common.Driver.C4Style.Check;
			this.radioButtonChannelchanged.TabIndex = 121;
			this.radioButtonChannelchanged.Click += new System.EventHandler(this.radioButtonChannelchanged_Click);
			// 
			// radioButtonRecord
			// 
			this.radioButtonRecord.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonRecord.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioButtonRecord.Depress = ((System.Drawing.Bitmap)(res.GetObject("radioButtonRecord.Depress")));
			this.radioButtonRecord.Disabled = ((System.Drawing.Bitmap)(res.GetObject("radioButtonRecord.Disabled")));
			this.radioButtonRecord.Hover = ((System.Drawing.Bitmap)(res.GetObject("radioButtonRecord.Hover")));
			this.radioButtonRecord.Location = new System.Drawing.Point(24, 192);
			this.radioButtonRecord.Name = "radioButtonRecord";
			this.radioButtonRecord.Normal = ((System.Drawing.Bitmap)(res.GetObject("radioButtonRecord.Normal")));
			this.radioButtonRecord.Selected = ((System.Drawing.Bitmap)(res.GetObject("radioButtonRecord.Selected")));
			this.radioButtonRecord.Size = new System.Drawing.Size(24, 24);
			this.radioButtonRecord.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
			this.radioButtonRecord.Style = Quasario.Common.Driver.C4Style.Check;
			this.radioButtonRecord.TabIndex = 122;
			this.radioButtonRecord.Click += new System.EventHandler(this.radioButtonRecord_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(56, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 16);
			this.label2.TabIndex = 123;
			this.label2.Text = "Power On";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(56, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 16);
			this.label3.TabIndex = 124;
			this.label3.Text = "Power Off";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(56, 71);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(26, 16);
			this.label4.TabIndex = 125;
			this.label4.Text = "Play";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(56, 96);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(27, 16);
			this.label5.TabIndex = 126;
			this.label5.Text = "Stop";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(56, 121);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(36, 16);
			this.label6.TabIndex = 127;
			this.label6.Text = "Pause";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(56, 146);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(78, 16);
			this.label7.TabIndex = 128;
			this.label7.Text = "Input Changed";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(56, 171);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(95, 16);
			this.label8.TabIndex = 129;
			this.label8.Text = "Channel Changed";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(56, 196);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(41, 16);
			this.label9.TabIndex = 130;
			this.label9.Text = "Record";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.radioButtonRecord);
			this.Controls.Add(this.radioButtonChannelchanged);
			this.Controls.Add(this.radioButtonInputchanged);
			this.Controls.Add(this.radioPause);
			this.Controls.Add(this.radioStop);
			this.Controls.Add(this.radioPlay);
			this.Controls.Add(this.radioOff);
			this.Controls.Add(this.radioOn);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureOff);
			this.Controls.Add(this.pictureOn);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(160, 224);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Sending Events

		/// <summary>
		/// Does nothing when no handler is attached, so clicks are silently dropped until a
		/// subscriber exists.
		/// </summary>
		private void Send(DriverEvent Event)
		{
			if ( EventItemChanged != null )
				EventItemChanged( Event.ID, Event.RawDescription );
		}

		#endregion


		private void radioOn_Click(object sender, System.EventArgs e)
		{
			// The index is the enum's numeric value, so renumbering Event changes which entry this
			// button sends.
			Send( m_driver.Events[ (int) Event.ON ] );	
		}

		private void radioOff_Click(object sender, System.EventArgs e)
		{
			Send( m_driver.Events[ (int) Event.OFF ] );	
		}

		private void radioPlay_Click(object sender, System.EventArgs e)
		{
			Send( m_driver.Events[ (int) Event.PLAY ] );
		}

		private void radioStop_Click(object sender, System.EventArgs e)
		{
			Send( m_driver.Events[ (int) Event.STOP ] );
		}

		private void radioPause_Click(object sender, System.EventArgs e)
		{
			Send( m_driver.Events[ (int) Event.PAUSE ] );
		}

		private void radioButtonInputchanged_Click(object sender, System.EventArgs e)
		{
			Send( m_driver.Events[ (int) Event.INPUT_CHANGED ] );
		}

		private void radioButtonChannelchanged_Click(object sender, System.EventArgs e)
		{
			Send( m_driver.Events[ (int) Event.CHANNEL_CHANGED ] );
		}

		private void radioButtonRecord_Click(object sender, System.EventArgs e)
		{
			Send( m_driver.Events[ (int) Event.RECORD ] );
		}

	}
}
