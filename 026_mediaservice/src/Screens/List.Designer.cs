namespace media_service.Screens
{
	partial class List
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(List));
            this.listImages = new System.Windows.Forms.ImageList(this.components);
            this.defaultListImages = new System.Windows.Forms.ImageList(this.components);
            this.titleHeader = new System.Windows.Forms.ColumnHeader();
			this.subTitleHeader = new System.Windows.Forms.ColumnHeader();
			this.listView = new System.Windows.Forms.ListView();
			this.lengthHeader = new System.Windows.Forms.ColumnHeader();
			this.collectionPanel = new System.Windows.Forms.Panel();
			this.collectionsToolStrip = new System.Windows.Forms.ToolStrip();
			this.collectionTitle = new System.Windows.Forms.ToolStripLabel();
			this.collectionActions = new System.Windows.Forms.ToolStripDropDownButton();
			this.collectionSubTitle = new System.Windows.Forms.ToolStripLabel();
			this.itemActionsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.collectionPanel.SuspendLayout();
			this.collectionsToolStrip.SuspendLayout();
			this.SuspendLayout();
            // 
            // listImages
            // 
			this.listImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.listImages.ImageSize = new System.Drawing.Size(16, 16);
			this.listImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // defaultListImages
            // 
            this.defaultListImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("defaultListImages.ImageStream")));
            this.defaultListImages.TransparentColor = System.Drawing.Color.Transparent;
            this.defaultListImages.Images.SetKeyName(0, "FolderClosed.png");
            this.defaultListImages.Images.SetKeyName(1, "More.png");
            // 
            // titleHeader
            // 
            this.titleHeader.Text = "Title";
			this.titleHeader.Width = 200;
			// 
			// subTitleHeader
			// 
			this.subTitleHeader.Text = "Sub title";
			this.subTitleHeader.Width = 200;
			// 
			// listView
			// 
			this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.titleHeader,
            this.subTitleHeader,
            this.lengthHeader});
			this.listView.FullRowSelect = true;
			this.listView.Location = new System.Drawing.Point(3, 31);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(461, 195);
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.ItemActivate += new System.EventHandler(this.listView_ItemActivate);
			// 
			// lengthHeader
			// 
			this.lengthHeader.Text = "Length";
			// 
			// collectionPanel
			// 
			this.collectionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.collectionPanel.Controls.Add(this.collectionsToolStrip);
			this.collectionPanel.Location = new System.Drawing.Point(3, 3);
			this.collectionPanel.Name = "collectionPanel";
			this.collectionPanel.Size = new System.Drawing.Size(461, 26);
			this.collectionPanel.TabIndex = 3;
			// 
			// collectionsToolStrip
			// 
			this.collectionsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.collectionsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.collectionTitle,
            this.collectionActions,
            this.collectionSubTitle});
			this.collectionsToolStrip.Location = new System.Drawing.Point(0, 0);
			this.collectionsToolStrip.Name = "collectionsToolStrip";
			this.collectionsToolStrip.ShowItemToolTips = false;
			this.collectionsToolStrip.Size = new System.Drawing.Size(461, 25);
			this.collectionsToolStrip.TabIndex = 2;
			this.collectionsToolStrip.Text = "collectionActionsToolStrip";
			// 
			// collectionTitle
			// 
			this.collectionTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.collectionTitle.Name = "collectionTitle";
			this.collectionTitle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.collectionTitle.Size = new System.Drawing.Size(98, 22);
			this.collectionTitle.Text = "[Collection Title]";
			this.collectionTitle.Visible = false;
			// 
			// collectionActions
			// 
			this.collectionActions.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.collectionActions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.collectionActions.Image = ((System.Drawing.Image)(resources.GetObject("collectionActions.Image")));
			this.collectionActions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.collectionActions.Name = "collectionActions";
			this.collectionActions.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.collectionActions.Size = new System.Drawing.Size(60, 22);
			this.collectionActions.Text = "Actions";
			// 
			// collectionSubTitle
			// 
			this.collectionSubTitle.Name = "collectionSubTitle";
			this.collectionSubTitle.Size = new System.Drawing.Size(115, 22);
			this.collectionSubTitle.Text = "[Collection SubTitle]";
			this.collectionSubTitle.Visible = false;
			// 
			// itemActionsMenu
			// 
			this.itemActionsMenu.Name = "itemActionsMenu";
			this.itemActionsMenu.Size = new System.Drawing.Size(153, 26);
			// 
			// List
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView);
			this.Controls.Add(this.collectionPanel);
			this.Name = "List";
			this.Size = new System.Drawing.Size(467, 229);
			this.collectionPanel.ResumeLayout(false);
			this.collectionPanel.PerformLayout();
			this.collectionsToolStrip.ResumeLayout(false);
			this.collectionsToolStrip.PerformLayout();
			this.ResumeLayout(false);

		}
        #endregion
        private System.Windows.Forms.ImageList listImages;
        private System.Windows.Forms.ImageList defaultListImages;
        private System.Windows.Forms.ColumnHeader titleHeader;
		private System.Windows.Forms.ColumnHeader subTitleHeader;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.Panel collectionPanel;
        private System.Windows.Forms.ToolStrip collectionsToolStrip;
        private System.Windows.Forms.ToolStripLabel collectionTitle;
        private System.Windows.Forms.ToolStripDropDownButton collectionActions;
        private System.Windows.Forms.ToolStripLabel collectionSubTitle;
		private System.Windows.Forms.ColumnHeader lengthHeader;
		private System.Windows.Forms.ContextMenuStrip itemActionsMenu;
	}
}
