/*
 * A base designer panel that lists every screen in a drop-down and shows up to six button slots.
 * Each slot has a Press and a Release radio button. The slots are filled from the selected
 * screen's buttons keyed "button1" to "button6", and each radio's Tag carries its button. Choosing
 * a radio calls the virtual SelectedButtonChanged with the screen, the button and whether Press
 * was picked, for subclasses to act on. The panel subscribes to the agent's screen events on Load
 * and unsubscribes in Dispose. Every such event rebuilds the whole list on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace garlania
{
	public class CodeItemControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_screenCombo;
		private System.Windows.Forms.Label m_button1Label;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Shared with subclasses. Dispose dereferences it, so the agent passed in must not be
		/// null.
		/// </summary>
		protected Agent m_agent;

		private System.Windows.Forms.RadioButton m_press1Radio;
		private System.Windows.Forms.RadioButton m_release1Radio;
		private System.Windows.Forms.RadioButton m_release2Radio;
		private System.Windows.Forms.RadioButton m_press2Radio;
		private System.Windows.Forms.Label m_button2Label;
		private System.Windows.Forms.RadioButton m_release3Radio;
		private System.Windows.Forms.RadioButton m_press3Radio;
		private System.Windows.Forms.Label m_button3Label;
		private System.Windows.Forms.RadioButton m_release4Radio;
		private System.Windows.Forms.RadioButton m_press4Radio;
		private System.Windows.Forms.Label m_button4Label;
		private System.Windows.Forms.RadioButton m_release5Radio;
		private System.Windows.Forms.RadioButton m_press5Radio;
		private System.Windows.Forms.Label m_button5Label;
		private System.Windows.Forms.RadioButton m_release6Radio;
		private System.Windows.Forms.RadioButton m_press6Radio;
		private System.Windows.Forms.Label m_button6Label;

		public CodeItemControl(Agent agent)
		{
			InitializeComponent();

			m_agent = agent;
		}

		/// <summary>
		/// Removing handlers by building new delegates works because delegate equality compares the
		/// target and the method. Removing handlers that were never added has no effect.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				m_agent.ScreenAdded -= new ScreenAddedEventHandler(OnScreenAdded);
				m_agent.ScreenEdited -= new ScreenEditedEventHandler(OnScreenEdited);
				m_agent.ScreenRemoved -= new ScreenRemovedEventHandler(OnScreenRemoved);

				if (components != null)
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
			this.label1 = new System.Windows.Forms.Label();
			this.m_screenCombo = new System.Windows.Forms.ComboBox();
			this.m_button1Label = new System.Windows.Forms.Label();
			this.m_press1Radio = new System.Windows.Forms.RadioButton();
			this.m_release1Radio = new System.Windows.Forms.RadioButton();
			this.m_release2Radio = new System.Windows.Forms.RadioButton();
			this.m_press2Radio = new System.Windows.Forms.RadioButton();
			this.m_button2Label = new System.Windows.Forms.Label();
			this.m_release3Radio = new System.Windows.Forms.RadioButton();
			this.m_press3Radio = new System.Windows.Forms.RadioButton();
			this.m_button3Label = new System.Windows.Forms.Label();
			this.m_release4Radio = new System.Windows.Forms.RadioButton();
			this.m_press4Radio = new System.Windows.Forms.RadioButton();
			this.m_button4Label = new System.Windows.Forms.Label();
			this.m_release5Radio = new System.Windows.Forms.RadioButton();
			this.m_press5Radio = new System.Windows.Forms.RadioButton();
			this.m_button5Label = new System.Windows.Forms.Label();
			this.m_release6Radio = new System.Windows.Forms.RadioButton();
			this.m_press6Radio = new System.Windows.Forms.RadioButton();
			this.m_button6Label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Menu:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_screenCombo
			// 
			this.m_screenCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_screenCombo.Location = new System.Drawing.Point(8, 32);
			this.m_screenCombo.MaxDropDownItems = 50;
			this.m_screenCombo.Name = "m_screenCombo";
			this.m_screenCombo.Size = new System.Drawing.Size(216, 24);
			this.m_screenCombo.Sorted = true;
			this.m_screenCombo.TabIndex = 1;
			this.m_screenCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectedScreenChanged);
			// 
			// m_button1Label
			// 
			this.m_button1Label.Location = new System.Drawing.Point(8, 64);
			this.m_button1Label.Name = "m_button1Label";
			this.m_button1Label.Size = new System.Drawing.Size(80, 24);
			this.m_button1Label.TabIndex = 2;
			this.m_button1Label.Text = "Button 1";
			this.m_button1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_press1Radio
			// 
			this.m_press1Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_press1Radio.Location = new System.Drawing.Point(96, 64);
			this.m_press1Radio.Name = "m_press1Radio";
			this.m_press1Radio.Size = new System.Drawing.Size(54, 24);
			this.m_press1Radio.TabIndex = 3;
			this.m_press1Radio.Text = "Press";
			this.m_press1Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_release1Radio
			// 
			this.m_release1Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_release1Radio.Location = new System.Drawing.Point(154, 64);
			this.m_release1Radio.Name = "m_release1Radio";
			this.m_release1Radio.Size = new System.Drawing.Size(83, 24);
			this.m_release1Radio.TabIndex = 4;
			this.m_release1Radio.Text = "Release";
			this.m_release1Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_release2Radio
			// 
			this.m_release2Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_release2Radio.Location = new System.Drawing.Point(154, 96);
			this.m_release2Radio.Name = "m_release2Radio";
			this.m_release2Radio.Size = new System.Drawing.Size(83, 24);
			this.m_release2Radio.TabIndex = 7;
			this.m_release2Radio.Text = "Release";
			this.m_release2Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_press2Radio
			// 
			this.m_press2Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_press2Radio.Location = new System.Drawing.Point(96, 96);
			this.m_press2Radio.Name = "m_press2Radio";
			this.m_press2Radio.Size = new System.Drawing.Size(54, 24);
			this.m_press2Radio.TabIndex = 6;
			this.m_press2Radio.Text = "Press";
			this.m_press2Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_button2Label
			// 
			this.m_button2Label.Location = new System.Drawing.Point(8, 96);
			this.m_button2Label.Name = "m_button2Label";
			this.m_button2Label.Size = new System.Drawing.Size(80, 24);
			this.m_button2Label.TabIndex = 5;
			this.m_button2Label.Text = "Button 2";
			this.m_button2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_release3Radio
			// 
			this.m_release3Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_release3Radio.Location = new System.Drawing.Point(154, 128);
			this.m_release3Radio.Name = "m_release3Radio";
			this.m_release3Radio.Size = new System.Drawing.Size(83, 24);
			this.m_release3Radio.TabIndex = 10;
			this.m_release3Radio.Text = "Release";
			this.m_release3Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_press3Radio
			// 
			this.m_press3Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_press3Radio.Location = new System.Drawing.Point(96, 128);
			this.m_press3Radio.Name = "m_press3Radio";
			this.m_press3Radio.Size = new System.Drawing.Size(54, 24);
			this.m_press3Radio.TabIndex = 9;
			this.m_press3Radio.Text = "Press";
			this.m_press3Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_button3Label
			// 
			this.m_button3Label.Location = new System.Drawing.Point(8, 128);
			this.m_button3Label.Name = "m_button3Label";
			this.m_button3Label.Size = new System.Drawing.Size(80, 24);
			this.m_button3Label.TabIndex = 8;
			this.m_button3Label.Text = "Button 3";
			this.m_button3Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_release4Radio
			// 
			this.m_release4Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_release4Radio.Location = new System.Drawing.Point(153, 160);
			this.m_release4Radio.Name = "m_release4Radio";
			this.m_release4Radio.Size = new System.Drawing.Size(84, 24);
			this.m_release4Radio.TabIndex = 13;
			this.m_release4Radio.Text = "Release";
			this.m_release4Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_press4Radio
			// 
			this.m_press4Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_press4Radio.Location = new System.Drawing.Point(96, 160);
			this.m_press4Radio.Name = "m_press4Radio";
			this.m_press4Radio.Size = new System.Drawing.Size(55, 24);
			this.m_press4Radio.TabIndex = 12;
			this.m_press4Radio.Text = "Press";
			this.m_press4Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_button4Label
			// 
			this.m_button4Label.Location = new System.Drawing.Point(7, 160);
			this.m_button4Label.Name = "m_button4Label";
			this.m_button4Label.Size = new System.Drawing.Size(81, 24);
			this.m_button4Label.TabIndex = 11;
			this.m_button4Label.Text = "Button 4";
			this.m_button4Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_release5Radio
			// 
			this.m_release5Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_release5Radio.Location = new System.Drawing.Point(154, 192);
			this.m_release5Radio.Name = "m_release5Radio";
			this.m_release5Radio.Size = new System.Drawing.Size(83, 24);
			this.m_release5Radio.TabIndex = 16;
			this.m_release5Radio.Text = "Release";
			this.m_release5Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_press5Radio
			// 
			this.m_press5Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_press5Radio.Location = new System.Drawing.Point(96, 192);
			this.m_press5Radio.Name = "m_press5Radio";
			this.m_press5Radio.Size = new System.Drawing.Size(54, 24);
			this.m_press5Radio.TabIndex = 15;
			this.m_press5Radio.Text = "Press";
			this.m_press5Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_button5Label
			// 
			this.m_button5Label.Location = new System.Drawing.Point(8, 192);
			this.m_button5Label.Name = "m_button5Label";
			this.m_button5Label.Size = new System.Drawing.Size(80, 24);
			this.m_button5Label.TabIndex = 14;
			this.m_button5Label.Text = "Button 5";
			this.m_button5Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_release6Radio
			// 
			this.m_release6Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_release6Radio.Location = new System.Drawing.Point(154, 224);
			this.m_release6Radio.Name = "m_release6Radio";
			this.m_release6Radio.Size = new System.Drawing.Size(90, 24);
			this.m_release6Radio.TabIndex = 19;
			this.m_release6Radio.Text = "Release";
			this.m_release6Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_press6Radio
			// 
			this.m_press6Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_press6Radio.Location = new System.Drawing.Point(96, 224);
			this.m_press6Radio.Name = "m_press6Radio";
			this.m_press6Radio.Size = new System.Drawing.Size(54, 24);
			this.m_press6Radio.TabIndex = 18;
			this.m_press6Radio.Text = "Press";
			this.m_press6Radio.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// m_button6Label
			// 
			this.m_button6Label.Location = new System.Drawing.Point(8, 224);
			this.m_button6Label.Name = "m_button6Label";
			this.m_button6Label.Size = new System.Drawing.Size(80, 24);
			this.m_button6Label.TabIndex = 17;
			this.m_button6Label.Text = "Button 6";
			this.m_button6Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CodeItemControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.m_release6Radio);
			this.Controls.Add(this.m_press6Radio);
			this.Controls.Add(this.m_button6Label);
			this.Controls.Add(this.m_release5Radio);
			this.Controls.Add(this.m_press5Radio);
			this.Controls.Add(this.m_button5Label);
			this.Controls.Add(this.m_release4Radio);
			this.Controls.Add(this.m_press4Radio);
			this.Controls.Add(this.m_button4Label);
			this.Controls.Add(this.m_release3Radio);
			this.Controls.Add(this.m_press3Radio);
			this.Controls.Add(this.m_button3Label);
			this.Controls.Add(this.m_release2Radio);
			this.Controls.Add(this.m_press2Radio);
			this.Controls.Add(this.m_button2Label);
			this.Controls.Add(this.m_release1Radio);
			this.Controls.Add(this.m_press1Radio);
			this.Controls.Add(this.m_button1Label);
			this.Controls.Add(this.m_screenCombo);
			this.Controls.Add(this.label1);
			this.Name = "CodeItemControl";
			this.Size = new System.Drawing.Size(277, 298);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Subscribes here rather than in the constructor, which pairs with the removal in Dispose.
		/// The first Rebuild is posted with BeginInvoke so it runs once loading has finished.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			m_agent.ScreenAdded += new ScreenAddedEventHandler(OnScreenAdded);
			m_agent.ScreenEdited += new ScreenEditedEventHandler(OnScreenEdited);
			m_agent.ScreenRemoved += new ScreenRemovedEventHandler(OnScreenRemoved);

			this.BeginInvoke(new MethodInvoker(this.Rebuild));
		}

		/// <summary>
		/// The agent may raise this from another thread. In that case the call is re-posted to the
		/// UI thread, where the same handler then runs Rebuild. The argument itself is ignored.
		/// </summary>
		private void OnScreenAdded(Screen screen)
		{
			if (this.InvokeRequired == true)
			{
				this.BeginInvoke(new ScreenAddedEventHandler(OnScreenAdded), new object[] {screen});
			}
			else
			{
				Rebuild();
			}
		}

		private void OnScreenEdited(Screen screen)
		{
			if (this.InvokeRequired == true)
			{
				this.BeginInvoke(new ScreenEditedEventHandler(OnScreenEdited), new object[] {screen});
			}
			else
			{
				Rebuild();
			}
		}

		private void OnScreenRemoved(int roomID, int screenID)
		{
			if (this.InvokeRequired == true)
			{
				this.BeginInvoke(new ScreenRemovedEventHandler(OnScreenRemoved), new object[] {roomID, screenID});
			}
			else
			{
				Rebuild();
			}
		}

		/// <summary>
		/// Update repaints the panel before the blocking driver call. The screen list is fetched
		/// again in full each time.
		/// </summary>
		private void Rebuild()
		{
			this.Update();
			Cursor.Current = Cursors.WaitCursor;

			m_screenCombo.Items.Clear();
			SortedList all = m_agent.GetAllScreens();
			foreach (int key in all.Keys)
			{
				ArrayList room = all[key] as ArrayList;
				if (room != null)
				{
					foreach (Screen screen in room)
					{
						// A screen with RoomID 0 is listed only when it sits under key 0.
						if ((screen.RoomID != 0) ||	(key == 0))
							m_screenCombo.Items.Add(screen);
					}
				}
			}

			// Clearing the items leaves nothing selected, so every slot is blanked until the user
			// picks a screen.
			LoadScreen(null);

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// A missing button key leaves that slot's label empty, disables both of its radios and
		/// sets their Tag to null. OnRadioCheckChanged relies on that Tag.
		/// </summary>
		private void LoadScreen(Screen screen)
		{
			if (screen != null)
			{
				Screen.Button button = null;

				button = screen.Buttons["button1"] as Screen.Button;
				m_button1Label.Text = (button == null) ? "" : button.Name;
				m_press1Radio.Enabled = m_release1Radio.Enabled = (button != null);
				m_press1Radio.Tag = m_release1Radio.Tag = button;

				button = screen.Buttons["button2"] as Screen.Button;
				m_button2Label.Text = (button == null) ? "" : button.Name;
				m_press2Radio.Enabled = m_release2Radio.Enabled = (button != null);
				m_press2Radio.Tag = m_release2Radio.Tag = button;

				button = screen.Buttons["button3"] as Screen.Button;
				m_button3Label.Text = (button == null) ? "" : button.Name;
				m_press3Radio.Enabled = m_release3Radio.Enabled = (button != null);
				m_press3Radio.Tag = m_release3Radio.Tag = button;

				button = screen.Buttons["button4"] as Screen.Button;
				m_button4Label.Text = (button == null) ? "" : button.Name;
				m_press4Radio.Enabled = m_release4Radio.Enabled = (button != null);
				m_press4Radio.Tag = m_release4Radio.Tag = button;

				button = screen.Buttons["button5"] as Screen.Button;
				m_button5Label.Text = (button == null) ? "" : button.Name;
				m_press5Radio.Enabled = m_release5Radio.Enabled = (button != null);
				m_press5Radio.Tag = m_release5Radio.Tag = button;

				button = screen.Buttons["button6"] as Screen.Button;
				m_button6Label.Text = (button == null) ? "" : button.Name;
				m_press6Radio.Enabled = m_release6Radio.Enabled = (button != null);
				m_press6Radio.Tag = m_release6Radio.Tag = button;
			}
			else
			{
				m_button1Label.Text = "";
				m_press1Radio.Enabled = m_release1Radio.Enabled = false;
				m_press1Radio.Tag = m_release1Radio.Tag = null;

				m_button2Label.Text = "";
				m_press2Radio.Enabled = m_release2Radio.Enabled = false;
				m_press2Radio.Tag = m_release2Radio.Tag = null;

				m_button3Label.Text = "";
				m_press3Radio.Enabled = m_release3Radio.Enabled = false;
				m_press3Radio.Tag = m_release3Radio.Tag = null;

				m_button4Label.Text = "";
				m_press4Radio.Enabled = m_release4Radio.Enabled = false;
				m_press4Radio.Tag = m_release4Radio.Tag = null;

				m_button5Label.Text = "";
				m_press5Radio.Enabled = m_release5Radio.Enabled = false;
				m_press5Radio.Tag = m_release5Radio.Tag = null;

				m_button6Label.Text = "";
				m_press6Radio.Enabled = m_release6Radio.Enabled = false;
				m_press6Radio.Tag = m_release6Radio.Tag = null;
			}

			// First tells the subclass that nothing is selected. Then, because radios keep their
			// checked state across screens, it replays the check for any radio that is still
			// checked and enabled, so the subclass sees that slot's button on the new screen.
			SelectedButtonChanged(null, null, false);
			foreach (Control control in Controls)
			{
				RadioButton radio = control as RadioButton;
				if ((radio != null) && (radio.Checked) && (radio.Enabled))
					OnRadioCheckChanged(radio, null);
			}
		}

		private void OnSelectedScreenChanged(object sender, System.EventArgs e)
		{
			Screen screen = m_screenCombo.SelectedItem as Screen;
			LoadScreen(screen);
		}

		/// <summary>
		/// CheckedChanged fires for the radio being unchecked too, so only the newly checked one
		/// acts. All twelve radios share one container and so form a single group. Pressed is
		/// decided by the text "Press", so renaming the caption flips the meaning. Example:
		/// checking m_release3Radio passes button3 with pressed set to false.
		/// </summary>
		private void OnRadioCheckChanged(object sender, System.EventArgs e)
		{
			RadioButton radio = sender as RadioButton;
			if ((radio != null) && (radio.Checked))
			{
				Screen.Button button = radio.Tag as Screen.Button;
				SelectedButtonChanged(m_screenCombo.SelectedItem as Screen, button, (radio.Text == "Press"));
			}
		}

		/// <summary>
		/// Does nothing by default. Screen and button may both be null here.
		/// </summary>
		protected virtual void SelectedButtonChanged(Screen screen, Screen.Button button, bool pressed)
		{
		}

		#endregion
	}
}
