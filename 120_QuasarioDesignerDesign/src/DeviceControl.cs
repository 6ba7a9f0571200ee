/*
 * Shows one device as a tile: either the device's own icon control, or a picture beside its name,
 * with one-pixel right and bottom borders in the scheme color. It listens to C4System's
 * ItemChanged event to refresh the name, image and tooltip, moving to the UI thread when raised
 * elsewhere, and unsubscribes on dispose. Double-clicking the picture or label opens the device's
 * controls control in a modal tool window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Design
{
	/// <summary>
	/// Summary description for DeviceControl.
	/// </summary>
	public class DeviceControl : System.Windows.Forms.UserControl
	{
		private Device m_device;
		private ToolTip m_tooltip;
		private Label m_label;
		private PictureBox m_picture;

		private System.ComponentModel.IContainer components;

        public DeviceControl(Device device)
		{
			InitializeComponent();

            this.SuspendLayout();
			
            // ResizeRedraw repaints the whole tile on resize so the border follows the new size;
            // the double-buffer styles stop flicker.
            SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);

			m_device = device;
			Control control = device.IconControl;
			if (null != control)
			{
				// The icon control picks its own width in steps from the width it is offered (its
				// Resize handler), so it is offered the tile's width and keeps the one it picks.
				control.Width = Width;
				control.Dock = DockStyle.Left;
				Controls.Add(control);
			}
			else
			{
				m_picture = new PictureBox();
				m_picture.Dock = DockStyle.Left;
				m_picture.Image = device.LargeImage;
                m_picture.SizeMode = PictureBoxSizeMode.CenterImage;
                // The picture is as wide as the tile is tall, giving a square icon area; with the
                // 320×40 size set in InitializeComponent, that is 40×40.
                m_picture.Width = Height;
                m_picture.BackColor = Color.Transparent;

                m_label = new Label();
				m_label.TextAlign = ContentAlignment.MiddleLeft;
				m_label.Dock = DockStyle.Fill;
                // With mnemonics off, an '&' in a device name is shown as written.
                m_label.UseMnemonic = false;
				m_label.Text = device.Name;
                m_label.BackColor = Color.Transparent;

                m_label.DoubleClick += new EventHandler(OnDoubleClick);
                m_picture.DoubleClick += new EventHandler(OnDoubleClick);

				Controls.Add(m_label);
				Controls.Add(m_picture);
			}

            // C4System holds this handler until Dispose removes it.
            C4System.Instance.ItemChanged += new ItemChangedEventHandler(OnItemChanged);

            this.ResumeLayout();
		}

		private void SetTooltipText(string name)
		{
			string text = null;
			// The double-click hint is added only when the device has a controls control.
			if (m_device.HasControlsControl)
			{
				text = string.Format("{0} (Double-Click for Controls)", m_device.Name);
			}
			else
			{
				text = m_device.Name;
			}
			m_tooltip.SetToolTip(m_label, text);
			m_tooltip.SetToolTip(m_picture, text);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // A new delegate removes the handler because delegates compare equal by target and
                // method.
                C4System.Instance.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);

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
            this.components = new System.ComponentModel.Container();
            this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // DeviceControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.DockPadding.All = 1;
            this.Name = "DeviceControl";
            this.Size = new System.Drawing.Size(320, 40);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);

		}
		#endregion

		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            // Only the right and bottom edges are drawn, one pixel each.
            int leftWidth = 0;
            int topWidth = 0;
            int bottomWidth = 1;
            int rightWidth = 1;

            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Scheme.BorderColor, leftWidth, ButtonBorderStyle.Solid, 
                Scheme.BorderColor, topWidth, ButtonBorderStyle.Solid, Scheme.BorderColor, rightWidth,
                ButtonBorderStyle.Solid, Scheme.BorderColor, bottomWidth, ButtonBorderStyle.Solid);
		}

		private void OnItemChanged(SystemItem item)
		{
			if (InvokeRequired)
			{
				// BeginInvoke posts the call to the UI thread without waiting, and the handler
				// runs again there.
				BeginInvoke(new ItemChangedEventHandler(OnItemChanged), new object[]{item});
			}
			else if (item == m_device && m_label != null && m_picture != null)
			{
				m_label.Text = m_device.Name;
				m_picture.Image = m_device.LargeImage;
				SetTooltipText(m_device.Name);
			}
		}

		private void OnDoubleClick(object sender, EventArgs e)
		{
			Control control = m_device.ControlsControl;
			if (null != control)
			{
				// A fixed tool window without minimize or maximize, sized to the controls control
				// and titled with the device name.
				Form form = new Form();
				form.StartPosition = FormStartPosition.CenterParent;
				form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				form.MaximizeBox = false;
				form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.Width = control.Width;
				form.Height = control.Height + 12;
				form.Text = m_device.Name;
				
				control.Dock = DockStyle.Fill;
				form.Controls.Add(control);

				// Modal, owned by this tile; the form is disposed once it closes.
				form.ShowDialog(this);

				form.Dispose();
			}
		}
	}
}
