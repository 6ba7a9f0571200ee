/*
 * Builds the setup wizard window from five sections in a fixed order and relays change
 * notifications from the shared C4System instance to those sections. The form subscribes to four
 * system events when it loads and unsubscribes from them in Dispose. Each handler first moves
 * itself onto the form's thread with BeginInvoke when needed. It then forwards the call to every
 * section that is a DesignerWizardSection, visiting them in the order they were added.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Designer.Controls;
using Quasario.Client;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Summary description for DesignerWizardForm.
	/// </summary>
	public class DesignerWizardForm : WizardForm
	{
		private System.ComponentModel.Container components = null;

		public DesignerWizardForm()
		{
			// The wait cursor covers the building of all sections and is restored once the finish
			// text is set.
			Cursor.Current = Cursors.WaitCursor;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This order is the order of the wizard's sections, and also the order in which every
			// relay handler below visits them.
			Sections.Add(new SystemSection(this));
			Sections.Add(new RoomsSection(this));
			Sections.Add(new NetworkSection(this));	
			Sections.Add(new AudioVideoSection(this));
			Sections.Add(new ControlSection(this));

			FinishText = "Congratulations! You have completed the setup of your system.";

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removes the handlers added in OnLoad. Delegates compare equal by target and
				// method, so these new instances remove the earlier subscriptions and the
				// singleton stops holding a reference to the disposed form.
				C4System.Instance.SystemChanged -= new SystemChangedEventHandler(OnSystemChanged);
				C4System.Instance.ItemAdded -= new ItemAddedEventHandler(OnItemAdded);
				C4System.Instance.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);
				C4System.Instance.ItemRemoved -= new ItemRemovedEventHandler(OnItemRemoved);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Name = "DesignerWizardForm";
			this.Text = "Home Automation Interviewer";
            this.Load += new System.EventHandler(this.OnLoad);
		}
		#endregion

		#region Events
		private void OnLoad(object sender, EventArgs e)
		{
            C4System.Instance.SystemChanged += new SystemChangedEventHandler(OnSystemChanged);
            C4System.Instance.ItemAdded += new ItemAddedEventHandler(OnItemAdded);
            C4System.Instance.ItemChanged += new ItemChangedEventHandler(OnItemChanged);
            C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(OnItemRemoved);
			// Called once directly so every section fills itself from the current system state
			// before any event arrives.
			OnSystemChanged();
		}
		#endregion

		#region SystemModel Event Handlers
		private void OnSystemChanged()
		{
			// Events may be raised on another thread. BeginInvoke queues the same method on the
			// form's thread and returns at once, so the loop below only runs on the UI thread.
			if (InvokeRequired)
			{
				BeginInvoke(new SystemChangedEventHandler(OnSystemChanged));
				return;
			}

			foreach (WizardSection section in Sections)
			{
				// Sections that are not DesignerWizardSection are skipped.
				DesignerWizardSection designerSection = section as DesignerWizardSection;
				if (designerSection != null)
				{
					designerSection.OnSystemChanged();
				}
			}
		}

		private void OnItemAdded(SystemItem item)
		{
			if (InvokeRequired)
			{
				// Uses the same marshalling pattern, with the item passed through an object array
				// so the queued call receives it.
				BeginInvoke(new ItemAddedEventHandler(OnItemAdded), new object[]{item});
				return;
			}

			foreach (WizardSection section in Sections)
			{
				DesignerWizardSection designerSection = section as DesignerWizardSection;
				if (designerSection != null)
				{
					designerSection.OnItemAdded(item);
				}
			}
		}

		private void OnItemChanged(SystemItem item)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ItemChangedEventHandler(OnItemChanged), new object[]{item});
				return;
			}

			foreach (WizardSection section in Sections)
			{
				DesignerWizardSection designerSection = section as DesignerWizardSection;
				if (designerSection != null)
				{
					designerSection.OnItemChanged(item);
				}
			}
		}

		private void OnItemRemoved(SystemItem item)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ItemRemovedEventHandler(OnItemRemoved), new object[]{item});
				return;
			}

			foreach (WizardSection section in Sections)
			{
				DesignerWizardSection designerSection = section as DesignerWizardSection;
				if (designerSection != null)
				{
					designerSection.OnItemRemoved(item);
				}
			}
		}
		#endregion
	}
}
