/*
 * Base control whose virtual members return defaults (a fixed tab name, an initially empty item
 * list, a no-op refresh) for subclasses to override; Status relays to the hosting form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.NetworkTools
{
	public class NetworkToolsControl : UserControl
	{
		private IContainer components;
		protected List<ToolStripItem> m_toolsItems = new List<ToolStripItem>();
		public NetworkToolsControl()
		{
			InitializeComponent();
		}

		#region Properties

		/// <summary>
		/// Reads and writes go to the parent form only when it is a NetworkToolsForm; otherwise
		/// reads return an empty string and writes are dropped.
		/// </summary>
		protected string Status
		{
			get
			{
				NetworkToolsForm form = this.ParentForm as NetworkToolsForm;
				if (form != null)
					return form.Status;
				else
					return "";
			}
			set
			{
				NetworkToolsForm form = this.ParentForm as NetworkToolsForm;
				if (form != null)
					form.Status = value;
			}
		}

		public virtual string TabName
		{
			get
			{
				return "Network Tools";
			}
		}

		/// <summary>
		/// Returns the same list instance every time, so items added to it persist.
		/// </summary>
		public virtual List<ToolStripItem> ToolsItems
		{
			get
			{
				return m_toolsItems;
			}
		}

		#endregion

		#region Functions

		public virtual void RefreshTab()
		{
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
