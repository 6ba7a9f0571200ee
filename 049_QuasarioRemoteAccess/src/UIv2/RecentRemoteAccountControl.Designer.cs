using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Quasario.RemoteAccess.UIv2
{
    partial class RecentRemoteAccountControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._recentTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this._recentList = new Quasario.RemoteAccess.UIv2.RemoteAccountsListControl();
            this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._addToFavoritesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this._recentTableLayout.SuspendLayout();
            this._contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // _recentTableLayout
            // 
            this._recentTableLayout.ColumnCount = 2;
            this._recentTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._recentTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._recentTableLayout.Controls.Add(this._recentList, 0, 0);
            this._recentTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._recentTableLayout.Location = new System.Drawing.Point(0, 0);
            this._recentTableLayout.Name = "_recentTableLayout";
            this._recentTableLayout.RowCount = 2;
            this._recentTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._recentTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._recentTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._recentTableLayout.Size = new System.Drawing.Size(771, 400);
            this._recentTableLayout.TabIndex = 2;
            // 
            // _recentList
            // 
            this._recentTableLayout.SetColumnSpan(this._recentList, 2);
            this._recentList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._recentList.Location = new System.Drawing.Point(3, 3);
            this._recentList.Name = "_recentList";
            this._recentList.Size = new System.Drawing.Size(765, 394);
            this._recentList.TabIndex = 1;
            // 
            // _contextMenu
            // 
            this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._addToFavoritesMenu});
            this._contextMenu.Name = "_contextMenu";
            this._contextMenu.ShowImageMargin = false;
            this._contextMenu.Size = new System.Drawing.Size(156, 48);
            this._contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleContextMenuOpening);
            // 
            // _addToFavoritesMenu
            // 
            this._addToFavoritesMenu.Name = "_addToFavoritesMenu";
            this._addToFavoritesMenu.Size = new System.Drawing.Size(155, 22);
            this._addToFavoritesMenu.Text = "Add to Favorites";
            this._addToFavoritesMenu.Click += new System.EventHandler(this.AddToFavoritesHandler);
            // 
            // RecentRemoteAccountControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._recentTableLayout);
            this.Name = "RecentRemoteAccountControl";
            this.Size = new System.Drawing.Size(771, 400);
            this._recentTableLayout.ResumeLayout(false);
            this._contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        #endregion

        private System.Windows.Forms.TableLayoutPanel _recentTableLayout;
        private RemoteAccountsListControl _recentList;
        private System.Windows.Forms.ContextMenuStrip _contextMenu;
        private System.Windows.Forms.ToolStripMenuItem _addToFavoritesMenu;
    }
}
