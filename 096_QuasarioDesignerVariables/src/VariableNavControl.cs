/*
 * Shows the variable system's containers and variables in a three-column list and keeps that list
 * in step with events from the shared C4System instance. The constructor subscribes to eight
 * C4System events and Dispose removes the same eight. Any of these events may arrive on a worker
 * thread, so each handler first re-posts itself to the UI thread with BeginInvoke. The list
 * changes only in those handlers, never directly after an add or delete request. BuildList fills
 * the list on Load and on SystemChanged, and every selection change is passed to the
 * VariableAgent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Collections;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Variables
{
	internal class VariableNavControl : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.Button m_newButton;
        private System.Windows.Forms.ListView m_list;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private GradientPanel gradientPanel1;
        private Button m_deleteButton;
        private ColumnHeader columnHeader3;
        /// <summary>
        /// Receives the Tag of the selected row, or null when nothing is selected, through
        /// OnSelectionChanged.
        /// </summary>
        private VariableAgent m_agent;
        /// <summary>
        /// Index of the column last clicked for sorting. It starts at -1, which matches no real
        /// column, so the first click on any header always counts as a new column.
        /// </summary>
        private int m_sortColumn = -1;

        public VariableNavControl(VariableAgent agent)
        {
            // ResizeRedraw repaints the whole control on every resize. The combined styles
            // double-buffer painting, which reduces flicker.
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                System.Windows.Forms.ControlStyles.DoubleBuffer, true);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            m_agent = agent;

            // Subscribes only after InitializeComponent has created m_list, because any of these
            // handlers may run as soon as it is attached and they all use the list.
            C4System.Instance.SystemChanged += new SystemChangedEventHandler(OnSystemChanged);
            C4System.Instance.VariableAdded += new VariableAddedEventHandler(OnVariableAdded);
            C4System.Instance.VariableRemoved += new VariableRemovedEventHandler(OnVariableRemoved);
            C4System.Instance.VariableRenamed += new VariableRenamedEventHandler(OnVariableRenamed);
            C4System.Instance.VariableModified += new VariableModifiedEventHandler(OnVariableModified);
            C4System.Instance.VariableBindingAdded += new VariableBindingAddedEventHandler(OnBindingAdded);
            C4System.Instance.VariableBindingRemoved += new VariableBindingRemovedEventHandler(OnBindingRemoved);
            C4System.Instance.VariableBindingRenamed += new VariableBindingRenamedEventHandler(OnBindingRenamed);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Event unsubscription only happens when disposing is true. The C4System instance
			// would otherwise keep this control reachable and keep calling handlers on a disposed
			// control.
			if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }

                // Removing with a new delegate instance works because delegates compare equal when
                // target and method match.
                C4System.Instance.SystemChanged -= new SystemChangedEventHandler(OnSystemChanged);
                C4System.Instance.VariableAdded -= new VariableAddedEventHandler(OnVariableAdded);
                C4System.Instance.VariableRemoved -= new VariableRemovedEventHandler(OnVariableRemoved);
                C4System.Instance.VariableRenamed -= new VariableRenamedEventHandler(OnVariableRenamed);
                C4System.Instance.VariableModified -= new VariableModifiedEventHandler(OnVariableModified);
                C4System.Instance.VariableBindingAdded -= new VariableBindingAddedEventHandler(OnBindingAdded);
                C4System.Instance.VariableBindingRemoved -= new VariableBindingRemovedEventHandler(OnBindingRemoved);
                C4System.Instance.VariableBindingRenamed -= new VariableBindingRenamedEventHandler(OnBindingRenamed);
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
            this.m_newButton = new System.Windows.Forms.Button();
            this.m_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.m_deleteButton = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_newButton
            // 
            this.m_newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_newButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_newButton.Location = new System.Drawing.Point(144, 2);
            this.m_newButton.Name = "m_newButton";
            this.m_newButton.Size = new System.Drawing.Size(48, 19);
            this.m_newButton.TabIndex = 0;
            this.m_newButton.Text = "Add...";
            this.m_newButton.Click += new System.EventHandler(this.OnClickNew);
            // 
            // m_list
            // 
            this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_list.FullRowSelect = true;
            this.m_list.HideSelection = false;
            this.m_list.LabelEdit = false;
            this.m_list.Location = new System.Drawing.Point(0, 23);
            this.m_list.MultiSelect = false;
            this.m_list.Name = "m_list";
            this.m_list.Size = new System.Drawing.Size(256, 233);
            this.m_list.TabIndex = 1;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedBindingChanged);
            this.m_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_list_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 104;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.Width = 57;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Class";
            this.columnHeader3.Width = 51;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.m_deleteButton);
            this.gradientPanel1.Controls.Add(this.m_newButton);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.NonActive;
            this.gradientPanel1.Size = new System.Drawing.Size(256, 23);
            this.gradientPanel1.TabIndex = 2;
            this.gradientPanel1.Text = "Variables";
            // 
            // m_deleteButton
            // 
            this.m_deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_deleteButton.Location = new System.Drawing.Point(200, 2);
            this.m_deleteButton.Name = "m_deleteButton";
            this.m_deleteButton.Size = new System.Drawing.Size(48, 19);
            this.m_deleteButton.TabIndex = 1;
            this.m_deleteButton.Text = "Delete";
            this.m_deleteButton.Click += new System.EventHandler(this.OnClickDelete);
            // 
            // VariableNavControl
            // 
            this.Controls.Add(this.m_list);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "VariableNavControl";
            this.Size = new System.Drawing.Size(256, 256);
            this.Load += new System.EventHandler(this.VariableNavControl_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Delete and Insert act like the Delete and Add buttons. Passing null EventArgs is fine
        /// because neither handler reads it.
        /// </summary>
        private void m_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.OnClickDelete(sender, null);
            }
            if (e.KeyCode == Keys.Insert)
            {
                this.OnClickNew(sender, null);
            }
        }


        /// <summary>
        /// Clears the list first so that a rebuild on SystemChanged does not duplicate rows.
        /// Containers are added before variables, so until a header is clicked all containers sit
        /// above all variables.
        /// </summary>
        private void BuildList()
        {
            Cursor.Current = Cursors.WaitCursor;

            m_list.Items.Clear();

            ArrayList bindings = C4System.Instance.VariableManager.GetVariableBindings();

            foreach (VariableBinding binding in bindings)
            {
                this.AddBindingToList(binding);
            }

            ArrayList variables = C4System.Instance.VariableManager.GetVariables(true);

            foreach (Variable variable in variables)
            {
                this.AddVariableToList(variable);
            }

            // Select first item
            if (m_list.Items.Count > 0)
            {
                // Selecting a row raises SelectedIndexChanged, which forwards its Tag to the agent
                // through OnSelectedBindingChanged.
                m_list.Items[0].Selected = true;
            }
            else
            {
                // An empty list raises no selection event, so the agent is told about the empty
                // selection directly.
                m_agent.OnSelectionChanged(null);

            }

            Cursor.Current = Cursors.Default;
        }

        private void VariableNavControl_Load(object sender, System.EventArgs e)
        {
            BuildList();
        }

        private void OnSystemChanged()
        {
            BuildList();
        }


        /// <summary>
        /// The row's cells are the name, the literal kind "container", and the VariableType text.
        /// Tag holds the binding itself, and the other handlers use it to tell containers from
        /// variables with an "as" cast.
        /// </summary>
        private void AddBindingToList(VariableBinding binding)
        {
            ListViewItem item = new ListViewItem(new string[] { 
			string.Format ("{0}", binding.Name),
			"container",
			binding.VariableType.ToString()});

            item.Tag = binding;
            m_list.Items.Add(item);
        }

        /// <summary>
        /// Same layout as AddBindingToList, but the second cell is "variable" and Tag holds the
        /// Variable.
        /// </summary>
        private void AddVariableToList(Variable variable)
        {
            ListViewItem item = new ListViewItem(new string[] { 
			string.Format ("{0}", variable.Name),
			"variable",
			variable.VariableType.ToString()});

            item.Tag = variable;
            m_list.Items.Add(item);
        }

        private void OnClickNew(object sender, System.EventArgs e)
        {
            // Collect the existing variable names to be used later
            StringCollection names = new StringCollection();

            // The names come from the rows currently in the list, not from the VariableManager, so
            // they are only as current as the list.
            foreach (ListViewItem item in m_list.Items)
            {
                Variable variable = item.Tag as Variable;

                if (null != variable)
                {
                    names.Add(variable.Name);
                }
                else
                {
                    VariableBinding bind = item.Tag as VariableBinding;
                    if (null != bind)
                    {
                        names.Add(bind.Name);
                    }
                }
            }

            NewVarBindingForm dlg = new NewVarBindingForm(names);

            if (DialogResult.OK == dlg.ShowDialog(this))
            {                
                // A container is created with only a name and type, and null for the third
                // argument. A plain variable also needs a starting value chosen by type.
                if (dlg.NewContainer)
                {
                    C4System.Instance.VariableManager.AddVariableBinding(dlg.VariableName, dlg.VariableType, null);
                }
                else
                {                    
                    // Default Type Value
                    string value = "";

                    // Maps the chosen type to a starting value string. The String case gives the
                    // empty string, and any type not listed falls to the default "0".
                    switch (dlg.VariableType)
                    {
                        case VariableType.VariableTypeBool:
                            value = "0";
                            break;
                        case VariableType.VariableTypeFixedPoint:
                            value = "0.000000";
                            break;
                        case VariableType.VariableTypeInt:
                            value = "0";
                            break;
                        case VariableType.VariableTypeString:
                            value = "";
                            break;
                        case VariableType.VariableTypeThermostatData:
                            value = "0";
                            break;
                        default:
                            value = "0";
                            break;
                    }

                    // No row is added here. A row appears only when OnVariableAdded or
                    // OnBindingAdded runs.
                    C4System.Instance.VariableManager.AddVariable(dlg.VariableName, value, dlg.VariableType, false);
                }                
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // whichever button closed it.
            dlg.Dispose();
        }

        private void OnVariableAdded(Variable variable)
        {
            // BeginInvoke queues the call on the UI thread and returns at once. The same handler
            // runs again there with the array elements as its arguments, in parameter order, and
            // then takes the other branch.
            if (this.InvokeRequired)
            {
                VariableAddedEventHandler d = new VariableAddedEventHandler(OnVariableAdded);

                object[] p = new object[1];
                p[0] = variable;

                this.BeginInvoke(d, p);

                return;
            }

            AddVariableToList(variable);
        }

        private void OnVariableRemoved(int deviceID, int variableID)
        {
            if (this.InvokeRequired)
            {
                VariableRemovedEventHandler d = new VariableRemovedEventHandler(OnVariableRemoved);

                object[] p = new object[2];
                p[0] = deviceID;
                p[1] = variableID;

                this.BeginInvoke(d, p);

                return;
            }

            // Rows match on variableID alone, and deviceID is not compared. The loop breaks after
            // the first match, which also avoids changing the collection while still enumerating
            // it.
            bool selected = false;

            foreach (ListViewItem item in m_list.Items)
            {
                Variable bind = item.Tag as Variable;
                if (null != bind)
                {
                    if (variableID == bind.VariableID)
                    {
                        if (item.Selected)
                        {
                            selected = true;
                        }

                        item.Remove();
                        break;
                    }
                }
            }

            // Selection moves only if the removed row was the selected one. For example, deleting
            // the selected row from a three-row list selects the new first row, whose Tag then
            // reaches the agent.
            if (selected)
            {
                if (m_list.Items.Count > 0)
                {
                    m_list.Items[0].Selected = true;
                }
                else
                {

                    m_agent.OnSelectionChanged(null);
                }
            }
        }

        private void OnVariableRenamed(int deviceID, int variableID, string name)
        {
            if (this.InvokeRequired)
            {
                VariableRenamedEventHandler d = new VariableRenamedEventHandler(OnVariableRenamed);

                object[] p = new object[3];
                p[0] = deviceID;
                p[1] = variableID;
                p[2] = name;

                this.BeginInvoke(d, p);

                return;
            }

            // Updates both the visible name cell and the Name of the Variable held in Tag, so
            // later reads of the Tag see the new name. There is no break, so every matching row is
            // updated.
            foreach (ListViewItem item in m_list.Items)
            {
                Variable var = item.Tag as Variable;
                if (null != var)
                {
                    if (variableID == var.VariableID)
                    {
                        item.SubItems[0].Text = name;
                        var.Name = name;
                    }
                }
            }
        }

        private void OnVariableModified(Variable variable)
        {
            if (this.InvokeRequired)
            {
                VariableModifiedEventHandler d = new VariableModifiedEventHandler(OnVariableModified);

                object[] p = new object[1];
                p[0] = variable;

                this.BeginInvoke(d, p);

                return;
            }

            // Only the Value of the Variable held in Tag is replaced. No column shows a value, so
            // no cell changes.
            foreach (ListViewItem item in m_list.Items)
            {
                Variable var = item.Tag as Variable;
                if (null != var)
                {
                    if (variable.VariableID == var.VariableID)
                    {
                        var.Value = variable.Value;
                    }
                }
            }
        }

        private void OnBindingAdded(VariableBinding binding)
        {
            if (this.InvokeRequired)
            {
                VariableBindingAddedEventHandler d = new VariableBindingAddedEventHandler(OnBindingAdded);

                object[] p = new object[1];
                p[0] = binding;

                this.BeginInvoke(d, p);

                return;
            }

            AddBindingToList(binding);
        }


        /// <summary>
        /// Follows the same removal and reselection steps as OnVariableRemoved, but matches rows by
        /// the binding's ID.
        /// </summary>
        private void OnBindingRemoved(int bindingID)
        {
            if (this.InvokeRequired)
            {
                VariableBindingRemovedEventHandler d = new VariableBindingRemovedEventHandler (OnBindingRemoved);

                object[] p = new object[1];
                p[0] = bindingID;

                this.BeginInvoke(d, p);

                return;
            }

            bool selected = false;
            
            foreach (ListViewItem item in m_list.Items)
            {
                VariableBinding bind = item.Tag as VariableBinding;
                if (null != bind)
                {
                    if (bindingID == bind.ID)
                    {
                        if (item.Selected)
                        {
                            selected = true;
                        }

                        item.Remove();
                        break;
                    }
                }
            }

            if (selected)
            {
                if (m_list.Items.Count > 0)
                {
                    m_list.Items[0].Selected = true;
                }
                else
                {

                    m_agent.OnSelectionChanged(null);
                }
            }
        }

        private void OnBindingRenamed(int bindingID, string name)
        {
            if (this.InvokeRequired)
            {
                VariableBindingRenamedEventHandler d = new VariableBindingRenamedEventHandler (OnBindingRenamed);

                object[] p = new object[2];
                p[0] = bindingID;
                p[1] = name;

                this.BeginInvoke(d, p);

                return;
            }
            
            // Like OnVariableRenamed, this updates both the name cell and the Name of the binding
            // in Tag.
            foreach (ListViewItem item in m_list.Items)
            {
                VariableBinding bind = item.Tag as VariableBinding;
                if (null != bind)
                {
                    if (bindingID == bind.ID)
                    {
                        item.SubItems[0].Text = name;
                        bind.Name = name;
                    }
                }
            }
        }
        
        /// <summary>
        /// MultiSelect is off, so SelectedItems holds at most one row. The agent receives either
        /// that row's Tag or null.
        /// </summary>
        private void OnSelectedBindingChanged(object sender, System.EventArgs e)
        {
            if (m_list.SelectedItems.Count > 0)
            {
                m_agent.OnSelectionChanged(m_list.SelectedItems[0].Tag);
            }
            else
            {
                m_agent.OnSelectionChanged(null);
            }
        }

        /// <summary>
        /// Each branch asks for confirmation first, and answering No changes nothing. The row is
        /// not removed here. It leaves the list only when OnBindingRemoved or OnVariableRemoved
        /// runs.
        /// </summary>
        private void DeleteSelection()
        {
            if (m_list.SelectedItems.Count > 0)
            {
                // Find the selected item to be deleted
                VariableBinding bind = m_list.SelectedItems[0].Tag as VariableBinding;

                Variable variable = m_list.SelectedItems[0].Tag as Variable;

                if (null != bind)
                {
                    if (DialogResult.Yes == MessageBox.Show(this,
                        string.Format ("Container variables can no longer be created.  They can only be edited or deleted.  Are you sure you want to delete the container '{0}'?", bind.Name),
                        Application.ProductName,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning))
                    {
                        // Delete the variable Binding
                        C4System.Instance.VariableManager.RemoveVariableBinding(bind);
                    }
                }

                if (null != variable)
                {
                    if (DialogResult.Yes == MessageBox.Show(this,
                            string.Format("Are you sure you want to delete the variable '{0}'?", variable.Name),
                            Application.ProductName,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question))
                    {
                        // Delete the variable
                        C4System.Instance.VariableManager.RemoveVariable(variable);
                    }                    
                }                
            }
        }

        private void OnClickDelete(object sender, System.EventArgs e)
        {
            DeleteSelection();
        }

        /// <summary>
        /// For example, clicking Type first sets m_sortColumn to 1 and sorts ascending. Clicking
        /// Type again switches to descending. Clicking Name then resets the order to ascending on
        /// column 0.
        /// </summary>
        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (e.Column != m_sortColumn)
            {
                // Set the sort column to the new column.
                m_sortColumn = e.Column;
                // Set the sort order to ascending by default.
                m_list.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (m_list.Sorting == SortOrder.Ascending)
                {
                    // Any order other than Ascending, including None, becomes Ascending on the
                    // next click of the same column.
                    m_list.Sorting = SortOrder.Descending;
                }
                else
                {
                    m_list.Sorting = SortOrder.Ascending;
                }
            }

            // Assign a comparer for the chosen column and order.
            m_list.ListViewItemSorter = new ListViewItemComparer(e.Column, m_list.Sorting);
            // A new comparer is created on every click so that it carries the current column and
            // order.
            Cursor.Current = Cursors.Default;
        }

	}
}
