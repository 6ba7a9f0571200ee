/*
 * A wizard page for one room that offers the "Controllers" category, admitting proxy and combo
 * configuration types but not protocol types. All listing, adding, renaming and removing comes
 * from AddDevicesPage; this class only fixes the category and mask and sets the heading.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard {
    public class ControllersPage : AddDevicesPage {
        private System.ComponentModel.IContainer components = null;

        public ControllersPage(Room room)
            : base(room, "Controllers", AddDevicesPage.DeviceType.Proxies | AddDevicesPage.DeviceType.Combos) {
            InitializeComponent();
            // Replaces the placeholder heading set by the base page's InitializeComponent.
            base.Heading = String.Format("{0}: What controllers are in this room?", room.Name);
        }

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if ( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

#region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
#endregion
    }
}
