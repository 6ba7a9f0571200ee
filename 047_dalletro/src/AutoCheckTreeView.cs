using System.ComponentModel;
using System.Windows.Forms;

namespace dalletro
{
    /// <summary>
    /// works the same as a regular tree view, but will check any nodes that are children of checked nodes!
    /// </summary>
    public class AutoCheckTreeView : TreeView
    {
        public AutoCheckTreeView()
        {
            InitializeComponent();
        }
        #region member variables
        //to disable onaftercheck internally
        private bool m_bDisableOnAfterCheck;
        private System.ComponentModel.IContainer components;
        #endregion
        // automagically checks/unchecks any child nodes
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            // The base call comes before the guard. Handlers attached to this tree still get
            // AfterCheck for every node changed by the cascade below.
            base.OnAfterCheck(e);
            if (m_bDisableOnAfterCheck)
            {
                return;
            }

            // Setting Checked on other nodes raises AfterCheck again. This flag stops those nested
            // events from starting another cascade.
            m_bDisableOnAfterCheck = true;

            bool bChecked = e.Node.Checked;

            CheckChildNodes(e.Node, bChecked);

            AdjustParentCheckedState(e.Node);

            m_bDisableOnAfterCheck = false;
        }
        private void CheckChildNodes(TreeNode node, bool bChecked)
        {
            //checks all of the child nodes of a node passed in.
            //used internally ONLY.
            if (node == null)
            {
                return;
            }
            foreach (TreeNode tn in node.Nodes)
            {
                // Every descendant takes the state of the clicked node, at any depth.
                tn.Checked = bChecked;
                CheckChildNodes(tn, bChecked);
            }
        }

        private void AdjustParentCheckedState(TreeNode node)
        {
            if (node == null || node.Parent == null)
            {
                return;
            }

            //well, there's a parent node.
            bool bCheckParent = true;
            // A parent is checked only when all of its children are checked. Unchecking one child
            // unchecks every ancestor up to the root.
            foreach (TreeNode tnSibling in node.Parent.Nodes)
            {
                if (!tnSibling.Checked)
                {
                    bCheckParent = false;
                    break;
                }
            }
            node.Parent.Checked = bCheckParent;
            // Walks up one level at a time and stops at a root node.
            AdjustParentCheckedState(node.Parent);
        }

        #region IDE-generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
