namespace DriverEditor
{
    partial class ScintillaControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.scintilla1 = new ScintillaNET.Scintilla();
            this.scintilla2 = new ScintillaNET.Scintilla();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scintilla1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scintilla2)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.scintilla1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.scintilla2);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(760, 640);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.SplitterWidth = 7;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Paint);
            // 
            // scintilla1
            // 
            this.scintilla1.AutoComplete.DropRestOfWord = true;
            this.scintilla1.AutoComplete.IsCaseSensitive = false;
            this.scintilla1.AutoComplete.ListString = "";
            this.scintilla1.AutoComplete.MaxHeight = 6;
            this.scintilla1.AutoComplete.StopCharacters = "{SPACE}{LF}{CR}";
            this.scintilla1.Clipboard.ConvertLineBreaksOnPaste = false;
            this.scintilla1.ConfigurationManager.LoadOrder = ScintillaNET.Configuration.ConfigurationLoadOrder.CustomBuiltInUser;
            this.scintilla1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scintilla1.Folding.MarkerScheme = ScintillaNET.FoldMarkerScheme.CirclePlusMinus;
            this.scintilla1.Folding.UseCompactFolding = true;
            this.scintilla1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scintilla1.Indentation.BackspaceUnindents = true;
            this.scintilla1.Indentation.IndentWidth = 4;
            this.scintilla1.Indentation.ShowGuides = true;
            this.scintilla1.Indentation.SmartIndentType = ScintillaNET.SmartIndent.CPP2;
            this.scintilla1.Indentation.TabWidth = 4;
            this.scintilla1.IsBraceMatching = true;
            this.scintilla1.Lexing.Lexer = ScintillaNET.Lexer.Lua;
            this.scintilla1.Lexing.LexerName = "lua";
            this.scintilla1.Lexing.LineCommentPrefix = "";
            this.scintilla1.Lexing.StreamCommentPrefix = "";
            this.scintilla1.Lexing.StreamCommentSufix = "";
            this.scintilla1.Lexing.WordChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_:.";
            this.scintilla1.Location = new System.Drawing.Point(0, 0);
            this.scintilla1.Margins.FoldMarginColor = System.Drawing.Color.Silver;
            this.scintilla1.Name = "scintilla1";
            this.scintilla1.Size = new System.Drawing.Size(760, 640);
            this.scintilla1.Styles.LineNumber.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.scintilla1.TabIndex = 0;
            this.scintilla1.TextDeleted += new System.EventHandler<ScintillaNET.TextModifiedEventArgs>(this.scintilla1_TextDeleted);
            this.scintilla1.TextInserted += new System.EventHandler<ScintillaNET.TextModifiedEventArgs>(this.scintilla1_TextInserted);
            // 
            // scintilla2
            // 
            this.scintilla2.AutoComplete.DropRestOfWord = true;
            this.scintilla2.AutoComplete.IsCaseSensitive = false;
            this.scintilla2.AutoComplete.ListString = "";
            this.scintilla2.AutoComplete.MaxHeight = 6;
            this.scintilla2.AutoComplete.StopCharacters = "{SPACE}{LF}{CR}";
            this.scintilla2.Clipboard.ConvertLineBreaksOnPaste = false;
            this.scintilla2.ConfigurationManager.LoadOrder = ScintillaNET.Configuration.ConfigurationLoadOrder.CustomBuiltInUser;
            this.scintilla2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scintilla2.Folding.MarkerScheme = ScintillaNET.FoldMarkerScheme.CirclePlusMinus;
            this.scintilla2.Folding.UseCompactFolding = true;
            this.scintilla2.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scintilla2.Indentation.BackspaceUnindents = true;
            this.scintilla2.Indentation.IndentWidth = 4;
            this.scintilla2.Indentation.ShowGuides = true;
            this.scintilla2.Indentation.SmartIndentType = ScintillaNET.SmartIndent.CPP2;
            this.scintilla2.Indentation.TabWidth = 4;
            this.scintilla2.IsBraceMatching = true;
            this.scintilla2.Lexing.Lexer = ScintillaNET.Lexer.Lua;
            this.scintilla2.Lexing.LexerName = "lua";
            this.scintilla2.Lexing.LineCommentPrefix = "";
            this.scintilla2.Lexing.StreamCommentPrefix = "";
            this.scintilla2.Lexing.StreamCommentSufix = "";
            this.scintilla2.Lexing.WordChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_:.";
            this.scintilla2.Location = new System.Drawing.Point(0, 0);
            this.scintilla2.Margins.FoldMarginColor = System.Drawing.Color.Silver;
            this.scintilla2.Name = "scintilla2";
            this.scintilla2.Size = new System.Drawing.Size(150, 46);
            this.scintilla2.Styles.LineNumber.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.scintilla2.TabIndex = 0;
            this.scintilla2.TextDeleted += new System.EventHandler<ScintillaNET.TextModifiedEventArgs>(this.scintilla1_TextDeleted);
            this.scintilla2.TextInserted += new System.EventHandler<ScintillaNET.TextModifiedEventArgs>(this.scintilla1_TextInserted);
            // 
            // ScintillaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ScintillaControl";
            this.Size = new System.Drawing.Size(760, 640);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scintilla1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scintilla2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private ScintillaNET.Scintilla scintilla1;
        private ScintillaNET.Scintilla scintilla2;
    }
}
