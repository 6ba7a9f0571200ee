/*
 * Maps the buttons of a recognized old keypad model onto buttons of the driver's keypad, and
 * offers two options for what else to convert. The constructor adds one grid row per old button
 * and gives every row a dropdown of driver button names, headed by an unassigned entry. Whenever a
 * cell value changes, the dropdowns are rebuilt so that a driver button chosen in one row is not
 * offered in another. GetButtonMapping turns the selections into pairs of old row position and
 * driver button index.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Client.Settings;

namespace valnelia
{
   public class ReplaceKeypadForm : SizeManagedForm
   {
      private Driver m_driver;
      private List<string> oldNames = new List<string>();
      private BindingList<string> btnNames = new BindingList<string>();

      private const string UNASSIGNED = "-- Unassigned --";
      private System.ComponentModel.IContainer components;
      private CheckBox bindingdCB;
      private CheckBox programmingCB;
      private Label label1;
      private Button convertBtn;
      private Button cancelBtn;
      private DataGridView keypadGrid;
      private Label label2;
      private DataGridViewTextBoxColumn oldBtn;
      private DataGridViewComboBoxColumn newBtn;

      public ReplaceKeypadForm(string c4iFile, Driver driver)
      {
         InitializeComponent();

         m_driver = driver;

         // Only three file names are recognized. Any other name leaves oldNames empty and the grid
         // without rows.
         if (c4iFile == "garrinia_kpz-11-w.c4i")
         {
            oldNames.Add("Top");
            oldNames.Add("Bottom");
         }
         else if (c4iFile == "garrinia_kpz-31-w.c4i")
         {
            oldNames.Add("Top");
            oldNames.Add("Middle");
            oldNames.Add("Bottom");
         }
         else if (c4iFile == "garrinia_kpz-61-w.c4i")
         {
            oldNames.Add("Top Left");
            oldNames.Add("Middle Left");
            oldNames.Add("Bottom Left");
            oldNames.Add("Top Right");
            oldNames.Add("Middle Right");
            oldNames.Add("Bottom Right");
         }

         foreach (string name in oldNames)
         {
            keypadGrid.Rows.Add(new DataGridViewRow());
            keypadGrid.Rows[keypadGrid.RowCount - 1].Cells[0].Value = name;
         }

         btnNames.Add(UNASSIGNED);

         // Asks the driver for button slots 0 through 6 and lists the name of each one that is not
         // null, after the unassigned entry.
         for (int i = 0; i < 7; ++i)
         {
            ButtonInfo info = m_driver.GetKeypadBtn(i);
            if (info != null)
            {
               btnNames.Add(info.name);
            }
         }

         // Every row's data source is set before any value is assigned, so UNASSIGNED is already
         // among a cell's items when it is chosen.
         foreach (DataGridViewRow row in keypadGrid.Rows)
         {
            (row.Cells[1] as DataGridViewComboBoxCell).DataSource = btnNames;
         }
         keypadGrid.Refresh();

         foreach (DataGridViewRow row in keypadGrid.Rows)
         {
            (row.Cells[1] as DataGridViewComboBoxCell).Value = UNASSIGNED;
         }
      }

      /// <summary>
      /// For example, index 3 on the two-button keypad returns an empty string.
      /// </summary>
      public string GetOldBtnName(int index)
      {
         if (index >= oldNames.Count)
         {
            return "";
         }

         return oldNames[index];
      }

      public bool ConvertBindings
      {
         get { return bindingdCB.Checked; }
      }

      public bool ConvertProgramming
      {
         get { return programmingCB.Checked; }
      }

      private void convertBtn_Click(object sender, System.EventArgs e)
      {
         // Setting OK before closing distinguishes this close from Cancel, whose button carries
         // DialogResult.Cancel from the designer.
         DialogResult = DialogResult.OK;
         Close();
      }

      private void cancelBtn_Click(object sender, System.EventArgs e)
      {
         Close();
      }

      /// <summary>
      /// Only combo cells trigger the rebuild. unusedNames is btnNames minus every name chosen in
      /// any row, and UNASSIGNED is never removed. Unassigned rows share that list, while each
      /// assigned row gets a copy with its own choice added back so its current value stays valid.
      /// Example: with names [UNASSIGNED, A, B, C], row 0 on A and row 1 unassigned, unusedNames is
      /// [UNASSIGNED, B, C]. Row 0 then offers [UNASSIGNED, B, C, A] and row 1 offers [UNASSIGNED,
      /// B, C].
      /// </summary>
      private void keypadGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
      {
         if (e.ColumnIndex < 0 || e.RowIndex < 0 ||
             !(keypadGrid.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell))
         {
            return;
         }

         BindingList<string> unusedNames = CloneList(btnNames);
         foreach (DataGridViewRow r in keypadGrid.Rows)
         {
            DataGridViewComboBoxCell cell = r.Cells[1] as DataGridViewComboBoxCell;
            if (cell.Value != null && cell.Value.ToString() != UNASSIGNED)
            {
               unusedNames.Remove(cell.Value.ToString());
            }
         }

         foreach (DataGridViewRow r in keypadGrid.Rows)
         {
            DataGridViewComboBoxCell cell = r.Cells[1] as DataGridViewComboBoxCell;
            string str = cell.Value != null ? cell.Value.ToString() : null;

            if (str == null)
            {
               continue;
            }

            if (str == UNASSIGNED)
            {
               cell.DataSource = unusedNames;
            }
            else
            {
               BindingList<string> options = CloneList(unusedNames);
               options.Add(str);
               cell.DataSource = options;
            }
         }
         keypadGrid.Refresh();
      }

      /// <summary>
      /// Builds a new list, so adding to or removing from the copy leaves the source list
      /// unchanged.
      /// </summary>
      private BindingList<string> CloneList(BindingList<string> toClone)
      {
         BindingList<string> ret = new BindingList<string>();
         foreach (string str in toClone)
            ret.Add(str);
         return ret;
      }

      /// <summary>
      /// Each assigned row yields a pair of its row position and the index of the driver button
      /// looked up by the chosen name; unassigned rows are skipped. In a two-row grid the second
      /// row is paired with 2 instead of 1, so Bottom mapped to button 5 gives (2, 5).
      /// </summary>
      public List<KeyValuePair<int, int>> GetButtonMapping()
      {
         List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
         foreach (DataGridViewRow r in keypadGrid.Rows)
         {
            string stringVal = (r.Cells[1] as DataGridViewComboBoxCell).Value.ToString();
            if (stringVal != UNASSIGNED)
            {
               ButtonInfo info = m_driver.GetKeypadBtn(stringVal);
               KeyValuePair<int, int> pair;
               if (keypadGrid.Rows.Count == 2 && r.Index == 1)
               {
                  pair = new KeyValuePair<int, int>(2, info.index);
               }
               else
               {
                  pair = new KeyValuePair<int, int>(r.Index, info.index);
               }
               list.Add(pair);
            }
         }
         return list;
      }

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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceKeypadForm));
         this.bindingdCB = new System.Windows.Forms.CheckBox();
         this.programmingCB = new System.Windows.Forms.CheckBox();
         this.label1 = new System.Windows.Forms.Label();
         this.convertBtn = new System.Windows.Forms.Button();
         this.cancelBtn = new System.Windows.Forms.Button();
         this.keypadGrid = new System.Windows.Forms.DataGridView();
         this.oldBtn = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.newBtn = new System.Windows.Forms.DataGridViewComboBoxColumn();
         this.label2 = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.keypadGrid)).BeginInit();
         this.SuspendLayout();
         // 
         // bindingdCB
         // 
         this.bindingdCB.AutoSize = true;
         this.bindingdCB.Checked = true;
         this.bindingdCB.CheckState = System.Windows.Forms.CheckState.Checked;
         this.bindingdCB.Location = new System.Drawing.Point(12, 215);
         this.bindingdCB.Name = "bindingdCB";
         this.bindingdCB.Size = new System.Drawing.Size(106, 17);
         this.bindingdCB.TabIndex = 0;
         this.bindingdCB.Text = "Convert Bindings";
         this.bindingdCB.UseVisualStyleBackColor = true;
         // 
         // programmingCB
         // 
         this.programmingCB.AutoSize = true;
         this.programmingCB.Checked = true;
         this.programmingCB.CheckState = System.Windows.Forms.CheckState.Checked;
         this.programmingCB.Location = new System.Drawing.Point(12, 238);
         this.programmingCB.Name = "programmingCB";
         this.programmingCB.Size = new System.Drawing.Size(131, 17);
         this.programmingCB.TabIndex = 2;
         this.programmingCB.Text = "Convert Programming*";
         this.programmingCB.UseVisualStyleBackColor = true;
         // 
         // label1
         // 
         this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.label1.Location = new System.Drawing.Point(9, 181);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(338, 31);
         this.label1.TabIndex = 3;
         this.label1.Text = "Please indicate what additional properties of the keypad you wish to convert:";
         // 
         // convertBtn
         // 
         this.convertBtn.Location = new System.Drawing.Point(185, 285);
         this.convertBtn.Name = "convertBtn";
         this.convertBtn.Size = new System.Drawing.Size(98, 23);
         this.convertBtn.TabIndex = 4;
         this.convertBtn.Text = "Convert Keypad";
         this.convertBtn.UseVisualStyleBackColor = true;
         this.convertBtn.Click += new System.EventHandler(this.convertBtn_Click);
         // 
         // cancelBtn
         // 
         this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cancelBtn.Location = new System.Drawing.Point(290, 285);
         this.cancelBtn.Name = "cancelBtn";
         this.cancelBtn.Size = new System.Drawing.Size(57, 23);
         this.cancelBtn.TabIndex = 5;
         this.cancelBtn.Text = "Cancel";
         this.cancelBtn.UseVisualStyleBackColor = true;
         this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
         // 
         // keypadGrid
         // 
         this.keypadGrid.AllowUserToAddRows = false;
         this.keypadGrid.AllowUserToDeleteRows = false;
         this.keypadGrid.AllowUserToResizeRows = false;
         this.keypadGrid.BackgroundColor = System.Drawing.SystemColors.Window;
         this.keypadGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.keypadGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.keypadGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.oldBtn,
            this.newBtn});
         this.keypadGrid.Location = new System.Drawing.Point(13, 12);
         this.keypadGrid.Name = "keypadGrid";
         this.keypadGrid.RowHeadersVisible = false;
         this.keypadGrid.Size = new System.Drawing.Size(334, 155);
         this.keypadGrid.TabIndex = 8;
         this.keypadGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.keypadGrid_CellValueChanged);
         // 
         // oldBtn
         // 
         this.oldBtn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         this.oldBtn.HeaderText = "Old Button";
         this.oldBtn.Name = "oldBtn";
         this.oldBtn.ReadOnly = true;
         // 
         // newBtn
         // 
         this.newBtn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         this.newBtn.HeaderText = "New Button";
         this.newBtn.Name = "newBtn";
         // 
         // label2
         // 
         this.label2.Location = new System.Drawing.Point(28, 258);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(319, 16);
         this.label2.TabIndex = 9;
         this.label2.Text = "*commands and conditionals on variables will not be converted";
         // 
         // ReplaceKeypadForm
         // 
         this.AcceptButton = this.convertBtn;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.cancelBtn;
         this.ClientSize = new System.Drawing.Size(359, 322);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.keypadGrid);
         this.Controls.Add(this.cancelBtn);
         this.Controls.Add(this.convertBtn);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.programmingCB);
         this.Controls.Add(this.bindingdCB);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ReplaceKeypadForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Convert Keypad Properties";
         ((System.ComponentModel.ISupportInitialize)(this.keypadGrid)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
   }
}
