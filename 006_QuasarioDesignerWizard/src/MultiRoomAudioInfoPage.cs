/*
 * Asks how multi-room audio is done, using three radio buttons that each carry a picture in their
 * Tag. The picture of the button under the mouse is painted as the page background. The choice is
 * preset from the wizard's switched-audio flag. On validate, it is copied back as three separate
 * flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	public class MultiRoomAudioInfoPage : Quasario.Designer.Controls.WizardPage
	{

		public MultiRoomAudioInfoPage()
		{
			InitializeComponent();

			// Images are loaded once from embedded resources and stored on each button, so the
			// mouse handler can get a button's picture from the button alone.
			m_digitalButton.Tag = Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.tab_audio_digital.png"));
			m_switchButton.Tag  = Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.tab_audio_switch.png"));
            m_receiverButton.Tag = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.tab_audio_receivers.png"));
            m_receiverButton.Enabled = false;
		}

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
			this.m_digitalButton = new System.Windows.Forms.RadioButton();
			this.m_switchButton = new System.Windows.Forms.RadioButton();
			this.m_receiverButton = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_digitalButton
			// 
			this.m_digitalButton.BackColor = System.Drawing.Color.Transparent;
			this.m_digitalButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_digitalButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_digitalButton.Location = new System.Drawing.Point(336, 168);
			this.m_digitalButton.Name = "m_digitalButton";
			this.m_digitalButton.Size = new System.Drawing.Size(192, 48);
			this.m_digitalButton.TabIndex = 1;
			this.m_digitalButton.Text = "Digitally";
			this.m_digitalButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			// 
			// m_switchButton
			// 
			this.m_switchButton.BackColor = System.Drawing.Color.Transparent;
			this.m_switchButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_switchButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_switchButton.Location = new System.Drawing.Point(336, 224);
			this.m_switchButton.Name = "m_switchButton";
			this.m_switchButton.Size = new System.Drawing.Size(192, 40);
			this.m_switchButton.TabIndex = 2;
			this.m_switchButton.Text = "With an Audio Switch";
			this.m_switchButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			// 
			// m_receiverButton
			// 
			this.m_receiverButton.BackColor = System.Drawing.Color.Transparent;
			this.m_receiverButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_receiverButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_receiverButton.Location = new System.Drawing.Point(336, 272);
			this.m_receiverButton.Name = "m_receiverButton";
			this.m_receiverButton.Size = new System.Drawing.Size(192, 40);
			this.m_receiverButton.TabIndex = 3;
			this.m_receiverButton.Text = "With Receivers";
			this.m_receiverButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			// 
			// MultiRoomAudioInfoPage
			// 
			this.Controls.Add(this.m_receiverButton);
			this.Controls.Add(this.m_switchButton);
			this.Controls.Add(this.m_digitalButton);
			this.Heading = "How are you doing multi-room audio in your home?";
			this.Name = "MultiRoomAudioInfoPage";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.Controls.SetChildIndex(this.m_digitalButton, 0);
			this.Controls.SetChildIndex(this.m_switchButton, 0);
			this.Controls.SetChildIndex(this.m_receiverButton, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.RadioButton m_digitalButton;
		private System.Windows.Forms.RadioButton m_switchButton;
		private System.Windows.Forms.RadioButton m_receiverButton;

		private System.ComponentModel.IContainer components;

		public override void OnBeforePageDisplayed()
		{
			// Only the switch or digital button is preset; whenever the switched flag is false,
			// digital is shown as checked.
			if ( WizardState.SystemInformation.SwitchedMultiRoomAudio  )
			{
				m_switchButton.Checked = true;
			}
			else
			{
				m_digitalButton.Checked = true;
			}
			base.OnBeforePageDisplayed ();
		}

		
		public override bool OnValidateArguments(bool exiting)
		{
			// All three flags are written each time, so the flags of unchecked buttons are
			// cleared.
			WizardState.SystemInformation.DigitalMultiRoomAudio  = m_digitalButton.Checked ;
			WizardState.SystemInformation.SwitchedMultiRoomAudio = m_switchButton.Checked;
			WizardState.SystemInformation.ReceiverMultiRoomAudio = m_receiverButton.Checked;

			return true;
		}
		protected override void OnAfterAnimationComplete()
		{
			// The background starts on the digital picture once the page has finished animating
			// in.
			m_background = m_digitalButton.Tag as System.Drawing.Image;
			base.OnAfterAnimationComplete ();
		}

		private Image m_background = null;

		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if( m_background != null )
			{
				e.Graphics.DrawImage(m_background, 0, 96);
			}
		}

		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			if( rb == null )
			{
				// Moves over the page itself arrive with the page as sender. The point is shifted
				// 50 pixels right before the hit test, so a pointer up to 50 pixels left of a
				// button still picks that button's picture.
				rb = this.GetChildAtPoint(new Point(e.X + 50, e.Y)) as RadioButton;
			}
			if( rb != null )
			{
				Image bg = rb.Tag as Image;
				// Repainting only when the picture actually changes avoids redrawing the page on
				// every mouse move.
				if( bg != null && m_background != bg )
				{
					m_background = bg;
					Invalidate();
				}
			}
		}
	}
}
