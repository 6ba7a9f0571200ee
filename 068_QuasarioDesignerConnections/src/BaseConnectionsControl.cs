using Quasario.Broker;
using Quasario.Client;
using System.Windows.Forms;

namespace Quasario.Designer.Connections
{
    /// <summary>
    /// Base for connection panels. It holds no selection state itself; subclasses react to a new
    /// selection by overriding OnSelectedItem.
    /// </summary>
    public class BaseConnectionsControl : System.Windows.Forms.UserControl

    {
        private System.ComponentModel.IContainer components;

        #region Base Methods

        public BaseConnectionsControl()
        {
            InitializeComponent();
        }

        // Set the control with the selected item, child classes will need to override this
        // to perform the right action for the type of item. e.g Connection, Network, etc.
        public SystemItem SelectedItem
        {
            // Write-only. The setter forwards to OnSelectedItem, which does nothing in this class.
            set { OnSelectedItem(value); }
        }

        /// <summary>
        /// The selected item so the control knows what to query et al etc
        /// Allows the containing control know what the internal control wants to refer to as the 'root' item.
        /// This is because some internal controls may not wish to reference a new root item when a RefreshView on the parent is fired
        /// </summary>
        /// <param name="item">the item in question</param>
        protected virtual void OnSelectedItem(SystemItem item)
        {
        }

        /// <summary>
        /// Plain data holder that pairs a binding with its type, class name and shared-use text.
        /// </summary>
        public class BindingInfo
        {
            #region Data

            public Quasario.Client.Binding Binding = null;
            public BindingType BindingType;
            public string BindingClass = string.Empty;
            public string SharedUse;

            #endregion

            public BindingInfo()
            {
            }

            /// <summary>
            /// Binding must be assigned before this is called, because it starts as null and is
            /// read here. Matching is exact and case-sensitive, and the method returns false when
            /// no class matches, including when the list is empty.
            /// </summary>
            public bool ContainsBindingClass(string bindingClass)
            {
                var result = false;

                foreach (var binding in Binding.Classes)
                {
                    if (binding == bindingClass)
                    {
                        result = true;
                        break;
                    }
                }

                return result;
            }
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
            this.SuspendLayout();
            // 
            // BaseConnectionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseConnectionsControl";
            this.Size = new System.Drawing.Size(772, 674);
            this.ResumeLayout(false);
        }
    }
}
