/*
 * A blank white panel that holds the agent passed in and an error provider, and fills its parent
 * once loaded; the shown code never raises CodeItemChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace belriro
{
	public class CommandsControl : UserControl, ICodeItemControl
	{
		#region Events

		public event CodeItemChangedEventHandler CodeItemChanged;

		#endregion Events

		#region Methods

		public CommandsControl(Agent agent)
		{
			InitializeComponent();

			m_agent = agent;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Methods

		#region Member Components

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			//
			// errorProvider
			//
			this.errorProvider.ContainerControl = this;
			//
			// CommandsControl
			//
			this.BackColor = System.Drawing.Color.White;
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(336, 304);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Member Components

		#region Methods


		/// <summary>
		/// Docking is set on load, after the designer size of 336x304 has been applied, so the
		/// control then takes its container's full area.
		/// </summary>
		private void CommandsControl_Load(object sender, System.EventArgs e)
		{
			this.Dock = DockStyle.Fill;
		}

		#endregion Methods

		#region Member Variables

		private System.ComponentModel.IContainer components;
		private Agent m_agent;
		private System.Windows.Forms.ErrorProvider errorProvider;


		#endregion Member Variables
	}
}
