/*
 * For one room, lists the audio switch's AUDIO_SELECTION provider bindings as "Output 1", "Output
 * 2" and so on, and preselects one. On validate, it binds the room to the chosen output.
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
	public class SwitchedAudioPage : Quasario.Designer.Controls.WizardPage
	{
		/// <summary>
		/// Pairs a binding with its display label; ToString supplies the text the combo shows.
		/// </summary>
		class BindingObject
		{
			public string Text;
			public ProviderBinding Binding;
			public BindingObject(string text, ProviderBinding binding)
			{
				Binding = binding;
				Text = text;
			}
			public override string ToString()
			{
				return Text;
			}
		}
		private System.ComponentModel.IContainer components;

		public SwitchedAudioPage(Room room)
		{
			InitializeComponent();

			m_room = room;
			// Set after InitializeComponent, which assigns a generic heading, so the room-specific
			// heading replaces it.
			Heading = string.Format("{0}: How is the switched audio received in this room?", room.Name);
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_comboBox;
		private Room m_room = null;


		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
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
			this.m_comboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(48, 152);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Audio Switch Output:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_comboBox
			// 
			this.m_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBox.Location = new System.Drawing.Point(240, 149);
			this.m_comboBox.Name = "m_comboBox";
			this.m_comboBox.Size = new System.Drawing.Size(224, 26);
			this.m_comboBox.TabIndex = 3;
			// 
			// SwitchedAudioPage
			// 
			this.Controls.Add(this.m_comboBox);
			this.Controls.Add(this.label1);
			this.Heading = "How is the switched audio received in this room?";
			this.Name = "SwitchedAudioPage";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.m_comboBox, 0);
			this.ResumeLayout(false);

		}
		#endregion

		public override void OnBeforePageDisplayed()
		{
			ArrayList options = C4System.Instance.BindingManager.GetProviderBindingsByClass( WizardState.AudioSwitch.ID, "AUDIO_SELECTION" );
			m_comboBox.Items.Clear();
			m_comboBox.SelectedIndex = -1;

			int i = 1;
			foreach( ProviderBinding binding in options )
			{
				string name = string.Format("Output {0}", i++ );
				m_comboBox.Items.Add(new BindingObject(name, binding));

				// i has already been incremented for the name, so i - 2 is the index of the item
				// just added. The first output with no consumers becomes the default, and any
				// later output consumed by this room overrides it. Example: output 1 is used
				// elsewhere, output 2 has no consumers and is selected at index 1, and output 3
				// lists this room and ends selected at index 2.
				if( binding.Consumers == null && m_comboBox.SelectedIndex == -1 )
				{
					m_comboBox.SelectedIndex = i - 2;
				}
				else if( binding.Consumers != null )
				{
					foreach( BoundBinding cons in binding.Consumers )
					{
						if( cons.DeviceID == m_room.ID )
						{
							m_comboBox.SelectedIndex = i - 2;
							break;
						}
					}
				}
			}
			base.OnBeforePageDisplayed();
		}

		public override bool OnValidateArguments(bool exiting)
		{
			BindingObject bo = m_comboBox.SelectedItem as BindingObject;
			if( bo != null && m_room != null )
			{
				foreach( string s in bo.Binding.Classes )
				{
					if( s == "AUDIO_SELECTION" )
					{
						// Each class on the chosen binding is bound separately: selection is
						// passed 2 and volume is passed 5, and other classes are skipped. With no
						// selected item or no room, nothing is written and the page still
						// proceeds.
						C4System.Instance.BindingManager.SetRoomDeviceBinding(m_room.ID, 2, bo.Binding, s);
					}
					else if( s == "AUDIO_VOLUME" )
					{
						C4System.Instance.BindingManager.SetRoomDeviceBinding(m_room.ID, 5, bo.Binding, s);
					}
				}
			}
			return true;
		}
	}
}
