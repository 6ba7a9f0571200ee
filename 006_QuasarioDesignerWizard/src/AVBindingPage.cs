/*
 * Builds two checkbox trees, audio and video, that list each consumer binding of the consumer
 * device sharing a class with the provider's audio or video binding, each class as a child node,
 * and turns user checks into BindingManager Bind and UnBind calls. OnBeforePageDisplayed detaches
 * the AfterCheck handler and clears both trees. OnAfterAnimationComplete then fills the trees
 * through AddBinding, which pre-checks the current bindings, and only afterwards reattaches
 * AfterCheck, so filling the trees does not call Bind. The Before* handlers block selection, gate
 * expand and collapse on the checked state, and refuse checks on consumers bound to another
 * device.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	public class AVBindingPage : WizardPage
	{
		private Device m_providerDevice;
		private Device m_consumerDevice;
		AVBinding m_avBinding;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TreeView m_audioTree;
		private System.Windows.Forms.TreeView m_videoTree;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// One image list is shared by both trees; class nodes pick their image by class name
		/// through GetIndexByType.
		/// </summary>
		private Quasario.Designer.Controls.ConnectionImages m_connectionImages = new ConnectionImages();

		private System.ComponentModel.IContainer components = null;

		public AVBindingPage(Device providerDevice, Device consumerDevice, AVBinding binding)
		{
			InitializeComponent();
			m_providerDevice = providerDevice;
			m_consumerDevice = consumerDevice;
			m_avBinding = binding;

			m_audioTree.ImageList = m_connectionImages.ImageList;
			m_videoTree.ImageList = m_connectionImages.ImageList;

			// Audio is preferred for the heading; the video name is used only when there is no
			// audio binding.
			string name = binding.Audio != null ? binding.Audio.Name : binding.Video.Name;
			// Example: a binding named "Stereo" reads "Stereo output", while "Audio Output" is
			// left as is so the word is not doubled.
			bool suffix = !name.EndsWith("Output") && !name.EndsWith("output");
			Heading = string.Format("How does the {0} {1} {2}{3} connect to the {4}?", providerDevice.Room.Name, providerDevice.Name, name, suffix ? " output" : "", consumerDevice.Name);
		}

		/// <summary>
		/// Tag object for class nodes, holding everything Bind and UnBind need, so the check
		/// handlers never have to look up the parent node.
		/// </summary>
		private class BindingInfo
		{
			public ProviderBinding provider;
			public ConsumerBinding consumer;
			public string bindingClass;
		}

		private void AddBinding(ConsumerBinding consumer, ProviderBinding provider, string bindingClass, TreeView tree)
		{
			BindingInfo info = new BindingInfo();
			info.consumer = consumer;
			info.provider = provider;
			info.bindingClass = bindingClass;

			TreeNode consumerNode = null;

			// Consumer nodes are matched by reference on Tag, so several classes of the same
			// ConsumerBinding object end up under one root node.
			foreach (TreeNode node in tree.Nodes)
			{
				if (node.Tag == consumer)
				{
					consumerNode = node;
					break;
				}
			}

			if (consumerNode == null)
			{
				// Image index 3 is the fixed icon for consumer root nodes.
				consumerNode = new TreeNode(consumer.Name, 3, 3);
				consumerNode.Tag = consumer;

				tree.Nodes.Add(consumerNode);

				// A consumer already fed by a different device is grayed and labelled "name ->
				// device". OnBeforeItemChecked treats that gray colour as the lock.
				if (consumer.Provider != null && consumer.Provider.DeviceID != provider.DeviceID)
				{
					consumerNode.ForeColor = SystemColors.GrayText;
					consumerNode.Text = string.Format("{0} -> {1}", consumer.Name, consumer.Provider.Device.Name);
				}
			}

			int imageIdx = m_connectionImages.GetIndexByType(bindingClass);
			TreeNode classNode = new TreeNode(bindingClass, imageIdx, imageIdx);
			classNode.Tag = info;

			consumerNode.Nodes.Add(classNode);

            // If this provider is bound to this consumer and has this class
            // select the items in the tree appropriately
			if (consumer.Provider != null && 
                consumer.Provider.DeviceID == provider.DeviceID &&
                consumer.Provider.ID == provider.ID)
			{
				// Checked is set before Expand because OnBeforeExpand cancels expansion of
				// unchecked nodes.
				foreach (string lclass in consumer.Provider.BoundClasses)
				{
					if (lclass == bindingClass)
					{
						consumerNode.Checked = true;
						classNode.Checked = true;
						consumerNode.Expand();
					}
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AVBindingPage));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_audioTree = new System.Windows.Forms.TreeView();
			this.m_videoTree = new System.Windows.Forms.TreeView();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(24, 116);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(163, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Audio Connections:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(320, 116);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Video Connections:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_audioTree
			// 
			this.m_audioTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_audioTree.CheckBoxes = true;
			this.m_audioTree.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_audioTree.ImageIndex = -1;
			this.m_audioTree.Location = new System.Drawing.Point(21, 146);
			this.m_audioTree.Name = "m_audioTree";
			this.m_audioTree.SelectedImageIndex = -1;
			this.m_audioTree.ShowLines = false;
			this.m_audioTree.ShowPlusMinus = false;
			this.m_audioTree.ShowRootLines = false;
			this.m_audioTree.Size = new System.Drawing.Size(190, 238);
			this.m_audioTree.TabIndex = 2;
			this.m_audioTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeSelect);
			this.m_audioTree.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeCollapse);
			this.m_audioTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeItemChecked);
			this.m_audioTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeExpand);
			// 
			// m_videoTree
			// 
			this.m_videoTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_videoTree.CheckBoxes = true;
			this.m_videoTree.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_videoTree.ImageIndex = -1;
			this.m_videoTree.Location = new System.Drawing.Point(318, 146);
			this.m_videoTree.Name = "m_videoTree";
			this.m_videoTree.SelectedImageIndex = -1;
			this.m_videoTree.ShowLines = false;
			this.m_videoTree.ShowPlusMinus = false;
			this.m_videoTree.ShowRootLines = false;
			this.m_videoTree.Size = new System.Drawing.Size(190, 238);
			this.m_videoTree.TabIndex = 4;
			this.m_videoTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeSelect);
			this.m_videoTree.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeCollapse);
			this.m_videoTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeItemChecked);
			this.m_videoTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeExpand);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 104);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(497, 285);
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// AVBindingPage
			// 
			this.Controls.Add(this.m_videoTree);
			this.Controls.Add(this.m_audioTree);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "AVBindingPage";
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.m_audioTree, 0);
			this.Controls.SetChildIndex(this.m_videoTree, 0);
			this.ResumeLayout(false);
		}
		#endregion

		public override void OnBeforePageDisplayed()
		{
			// Removing AfterCheck before clearing means neither the clear nor the later
			// pre-checking fires Bind or UnBind.
			m_audioTree.AfterCheck -= new TreeViewEventHandler(this.OnAfterItemChecked);
			m_videoTree.AfterCheck -= new TreeViewEventHandler(this.OnAfterItemChecked);
			m_audioTree.Nodes.Clear();
			m_videoTree.Nodes.Clear();

			// Records the consumer device and binding being edited in the shared wizard state kept
			// for this provider device.
			AVBindingInformation info = WizardState.GetAVBindingInformation(m_providerDevice);
			if (info != null)
			{
				info.CurrentDevice = m_consumerDevice;
				info.CurrentBinding = m_avBinding;
			}

			base.OnBeforePageDisplayed();
		}

		protected override void OnAfterAnimationComplete()
		{
			ArrayList bindings = C4System.Instance.BindingManager.GetAVConsumerBindingsByDevice(m_consumerDevice.ID);

			foreach (ConsumerBinding consuming in bindings)
			{
				// Each consumer class is matched by string against the provider's classes. One
				// class can land in both trees if both audio and video provide it.
				foreach (string consumer in consuming.Classes)
				{
					if (m_avBinding.Audio != null)
					{
						foreach (string provider in m_avBinding.Audio.Classes)
						{
							if (provider == consumer)
							{
								AddBinding(consuming, m_avBinding.Audio, consumer, m_audioTree);
								// The break adds a class at most once per tree, even if the
								// provider lists it twice.
								break;
							}
						}
					}

					if (m_avBinding.Video != null)
					{
						foreach (string provider in m_avBinding.Video.Classes)
						{
							if (provider == consumer)
							{
                                // Add this binding to the Video tree
								AddBinding(consuming, m_avBinding.Video, consumer, m_videoTree);
								break;
							}
						}
					}
				}
			}

			// Reattached only after the trees are built, so from here on only changes made by the
			// user, or cascaded from them, reach BindingManager.
			m_audioTree.AfterCheck += new TreeViewEventHandler(this.OnAfterItemChecked);
			m_videoTree.AfterCheck += new TreeViewEventHandler(this.OnAfterItemChecked);
		}

		/// <summary>
		/// Binds the tagged BindingInfo when a ListView item's new state is Checked and unbinds it
		/// otherwise, showing a wait cursor around the call.
		/// </summary>
		private void OnItemCheck(object sender, ItemCheckEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			ListView list = sender as ListView;

			if (list != null)
			{
				ListViewItem item = list.Items[e.Index];

				if (item != null)
				{
					BindingInfo info = item.Tag as BindingInfo;
					if (info != null)
					{
						ConsumerBinding consumer = info.consumer;
						ProviderBinding provider = info.provider;
						string bindingClass = info.bindingClass;

						if (e.NewValue == CheckState.Checked)
						{
							C4System.Instance.BindingManager.Bind(provider.DeviceID, provider.ID, consumer.DeviceID, consumer.ID, bindingClass);
						}
						else
						{
							C4System.Instance.BindingManager.UnBind(consumer.DeviceID, consumer.ID, bindingClass);
						}
					}
				}
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// A checked consumer node stays expanded, so its bound class stays visible.
		/// </summary>
		private void OnBeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node.Checked) e.Cancel = true;
		}

		/// <summary>
		/// Only checked consumer nodes may open, so the class list shows only for a connected
		/// consumer.
		/// </summary>
		private void OnBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if (!e.Node.Checked) e.Cancel = true;
		}

		/// <summary>
		/// Cancels the check change in two cases: when the user tries to uncheck a class node, and
		/// any change to a grayed consumer node. To disconnect, the user unchecks the consumer
		/// instead.
		/// </summary>
		private void OnBeforeItemChecked(object sender, TreeViewCancelEventArgs e)
		{
			BindingInfo info = e.Node.Tag as BindingInfo;

			if (info != null)
			{
				// Programmatic changes pass this test, because their Action is Unknown. That lets
				// OnAfterItemChecked uncheck sibling and child nodes.
				if ((e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse) && e.Node.Checked)
				{
					e.Cancel = true;
					return;
				}
			}
			else
			{
				if (e.Node.ForeColor == SystemColors.GrayText)
				{
					e.Cancel = true;
					return;
				}
			}
		}

		void OnAfterItemChecked(object sender, TreeViewEventArgs e)
		{
			BindingInfo info = e.Node.Tag as BindingInfo;
			ConsumerBinding consumingBinding = e.Node.Tag as ConsumerBinding;

			if (consumingBinding != null)
			{
				// Checking a consumer checks its first class child. That raises AfterCheck again
				// for the child, which performs the Bind.
				if (e.Node.Checked)
				{
					e.Node.Expand();
					e.Node.Nodes[0].Checked = true;
				}
				else
				{
					e.Node.Collapse();

					// Each child uncheck re-enters this handler and calls UnBind for that class.
					foreach (TreeNode child in e.Node.Nodes)
					{
						if (child.Checked)
							child.Checked = false;
					}
				}
			}

			if (info != null)
			{
				if (e.Node.Checked)
				{
					// Class nodes act like radio buttons. Siblings are unchecked, and so unbound,
					// before the new class is bound.
					foreach (TreeNode node in e.Node.Parent.Nodes)
					{
						if (node != e.Node && node.Checked)
						{
							node.Checked = false;
						}
					}

					C4System.Instance.BindingManager.Bind(info.provider.DeviceID, info.provider.ID, info.consumer.DeviceID, info.consumer.ID, info.bindingClass);
				}
				else
				{
					C4System.Instance.BindingManager.UnBind(info.consumer.DeviceID, info.consumer.ID, info.bindingClass);
				}
			}
		}

		/// <summary>
		/// Selection is always cancelled, so the checkboxes are the only interaction.
		/// </summary>
		private void OnBeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			e.Cancel = true;
		}
	}
}
