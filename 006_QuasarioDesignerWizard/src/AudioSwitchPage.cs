/*
 * Lets the user pick which room holds the audio switch, and moves the switch item into that room
 * as soon as the selection changes. Before the page is shown, the combo is filled with the rooms
 * under the system root and set to the switch's current room. m_init stays true while this
 * happens, so filling the combo moves nothing. The combo is owner-drawn to show each room's small
 * image beside its name.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	public class AudioSwitchPage : Quasario.Designer.Controls.WizardPage
	{
		#region Constructor
		public AudioSwitchPage()
		{
			InitializeComponent();
		}
		#endregion
		
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.m_roomCombo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(48, 152);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Audio Switch Room:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_roomCombo
			// 
			this.m_roomCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_roomCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_roomCombo.Location = new System.Drawing.Point(232, 152);
			this.m_roomCombo.Name = "m_roomCombo";
			this.m_roomCombo.Size = new System.Drawing.Size(200, 27);
			this.m_roomCombo.TabIndex = 2;
			this.m_roomCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectedRoomChanged);
			this.m_roomCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawRoomCombo);
			// 
			// AudioSwitchPage
			// 
			this.Controls.Add(this.m_roomCombo);
			this.Controls.Add(this.label1);
			this.Heading = "Which room contains the audio switch?";
			this.Name = "AudioSwitchPage";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.m_roomCombo, 0);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Functions
		public override void OnBeforePageDisplayed()
		{
			// Setting DataSource selects the first room and raises SelectedIndexChanged. Without
			// this flag, that event would move the switch into the first room before its own room
			// is selected.
			m_init = true;
			ArrayList rooms = C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot);
			m_roomCombo.DataSource = rooms;
			m_roomCombo.SelectedItem = WizardState.AudioSwitch.Room;
			m_init = false;
			
			base.OnBeforePageDisplayed();
		}
		#endregion
		#region Event Handlers
		private void OnDrawRoomCombo(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawFocusRectangle();
			// DrawItem can arrive with index -1 when nothing is selected, so only real items are
			// drawn.
			if( e.Index > -1 && e.Index < m_roomCombo.Items.Count)
			{
				Room room = m_roomCombo.Items[e.Index] as Room;
				if( room != null )
				{
					e.Graphics.DrawImage(room.SmallImage, e.Bounds.Left + 2, e.Bounds.Top + 1, 16, 16);
					// The text starts 20 pixels in, which clears the 16-pixel image drawn 2 pixels
					// from the left edge.
					e.Graphics.DrawString(room.Name, m_roomCombo.Font, SystemBrushes.WindowText, e.Bounds.Left + 20, e.Bounds.Top);
				}
			}
		}

		private void OnSelectedRoomChanged(object sender, System.EventArgs e)
		{
			if( !m_init )
			{
				Room room = m_roomCombo.SelectedItem as Room;
				if( room != null )
				{
					C4System.Instance.ItemManager.MoveItem(WizardState.AudioSwitch, room, null);
				}
			}
		}
		#endregion
		#region Member Variables
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_roomCombo;

		private System.ComponentModel.IContainer components;
		private bool m_init = false;
		#endregion
	}
}
