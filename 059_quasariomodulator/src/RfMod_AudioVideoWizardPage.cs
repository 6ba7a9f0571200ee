/*
 * Shows a wizard page that offers a fixed list of audio/video signal types in a combo box. The
 * first entry is selected during construction. The title and the page name both come from the name
 * argument, and the description text is fixed.
 */
namespace quasario_modulator
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Quasario.Common;
    using Quasario.Common.Driver;
    using Quasario.Common.Driver.WizardPages;

    public class RfMod_AudioVideoWizardPage : Quasario.Common.Driver.WizardPages.WizardPageControl
    {
        /// <summary>
        /// Held from construction; the members shown here do not read it.
        /// </summary>
        private readonly quasario_modulator.Driver m_driver;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelDisplay;
        private System.Windows.Forms.Label label2;

        public RfMod_AudioVideoWizardPage(Driver driver, string name)
            : base()
        {
            InitializeComponent();
            m_driver = driver;

            Title = name;
            PageName = name;
            // Selecting an index needs the items that InitializeComponent adds, so this must come
            // after it; on an empty list index 0 would throw.
            comboBoxType.SelectedIndex = 0; //default to stereo

            Description =
            "This screen allows the user to define what type of audio/video signal to consume";
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, while base.Dispose runs in
            // both cases.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDisplay = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelDisplay
            // 
            this.labelDisplay.Location = new System.Drawing.Point(72, 8);
            this.labelDisplay.Name = "labelDisplay";
            this.labelDisplay.Size = new System.Drawing.Size(208, 32);
            this.labelDisplay.TabIndex = 0;
            this.labelDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Type of Audio/Video Signal";
            // 
            // comboBoxType
            // 
            this.comboBoxType.Items.AddRange(new object[] {
            "STEREO",
            "DIGITAL_7_1",
            "COMPOSITE",
            "COMPONENT",
            "RGB",
            "SVIDEO",
			"4CAST_CLIENT",
			"4CAST_SERVER"});
            this.comboBoxType.Location = new System.Drawing.Point(8, 72);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(160, 21);
            this.comboBoxType.TabIndex = 2;
            this.comboBoxType.Text = "SELECT ";
            this.comboBoxType.SelectedIndexChanged += comboBoxType_SelectedIndexChanged;
            // 
            // RfMod_AudioVideoWizardPage
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelDisplay);
            this.Name = "RfMod_AudioVideoWizardPage";
            this.Size = new System.Drawing.Size(400, 150);
            this.ResumeLayout(false);

        }
        #endregion

        #region Wizard Page Overriden Methods
        public override void OnBeforeShow()
        {

        }

        /// <summary>
        /// The body is empty, so saving copies nothing from the combo box.
        /// </summary>
        public override void OnSaveData()
        {

        }
        #endregion

        /// <summary>
        /// The body is empty, so changing the selection updates neither the label nor the driver.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
    }
}
