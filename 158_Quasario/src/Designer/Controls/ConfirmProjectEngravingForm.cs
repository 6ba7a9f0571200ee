/*
 * Lets the user confirm the finish, text alignment and text size that serve as project-wide
 * engraving defaults. On load, the project root's current values are copied into a local
 * EngravingModel. The settings control edits that model, and each property change is written back
 * to the project root and stored at once. Whenever the settings control reports a model change,
 * the keypad preview is redrawn from it. Finish runs ApplyProjectEngravingDefaults on a background
 * task only when the model reports changes, then closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls {
    public class ConfirmProjectEngravingForm : SizeManagedForm {
        readonly EngravingModel _engravingModel;

        public ConfirmProjectEngravingForm() {
            InitializeComponent();
            _engravingModel = new EngravingModel(null, null);
            _engravingSettings.ConfigureModel(_engravingModel);
            // The handler is attached after ConfigureModel, so any values set while the settings
            // control configures the model are not written to the project.
            _engravingModel.PropertyChanged += EngravingModelChangeHandler;
        }

        /// <summary>
        /// Each case compares with the project root before writing, so a value that is already
        /// stored causes no extra StoreProjectProperties call.
        /// </summary>
        void EngravingModelChangeHandler(object sender, PropertyChangedEventArgs args) {
            switch (args.PropertyName) {
                case nameof(_engravingModel.Finish):
                    if (C4System.Instance.SystemRoot.KeycapFinish != _engravingModel.Finish) {
                        C4System.Instance.SystemRoot.KeycapFinish = _engravingModel.Finish;
                        C4System.Instance.ItemManager.StoreProjectProperties();
                    }
                    break;
                case nameof(_engravingModel.Alignment):
                    if (C4System.Instance.SystemRoot.TextAlignment != _engravingModel.Alignment) {
                        C4System.Instance.SystemRoot.TextAlignment = _engravingModel.Alignment;
                        C4System.Instance.ItemManager.StoreProjectProperties();
                    }
                    break;
                case nameof(_engravingModel.StoredSize):
                    if (C4System.Instance.SystemRoot.TextSize != _engravingModel.StoredSize) {
                        C4System.Instance.SystemRoot.TextSize = _engravingModel.StoredSize;
                        C4System.Instance.ItemManager.StoreProjectProperties();
                    }
                    break;
            }
        }

        void ConfirmProjectEngravingForm_Load(object sender, EventArgs e) {
            // Assigning the project's own values here can raise PropertyChanged, but the handler
            // sees equal values and stores nothing.
            _engravingModel.StoredSize = C4System.Instance.SystemRoot.TextSize;
            _engravingModel.Alignment = C4System.Instance.SystemRoot.TextAlignment;
            _engravingModel.Finish = C4System.Instance.SystemRoot.KeycapFinish;
        }

        /// <summary>
        /// The button's DialogResult is None, so the dialog closes only after the background work
        /// finishes. The finally block restores the cursor even if that work throws.
        /// </summary>
        async void FinishButton_Click(object sender, EventArgs e) {
            try {
                Cursor.Current = Cursors.WaitCursor;
                if (_engravingModel.HasChanges) {
                    await Task.Run(() => C4System.Instance.ItemManager.ApplyProjectEngravingDefaults());
                }
                DialogResult = DialogResult.OK;
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        private void _engravingSettings_EngravingModelChanged(object sender, EngravingModel e) {
            keypadPreview1.UpdateModel(e);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
                _engravingModel.PropertyChanged -= EngravingModelChangeHandler;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        void InitializeComponent() {
            _finishButton = new Button();
            _instructionLabel = new Label();
            keypadPreview1 = new KeypadPreview();
            _engravingSettings = new EngravingSettings();
            SuspendLayout();
            // 
            // _finishButton
            // 
            _finishButton.DialogResult = DialogResult.None;
            _finishButton.Location = new Point(223, 320);
            _finishButton.Name = "_finishButton";
            _finishButton.Size = new Size(75, 22);
            _finishButton.TabIndex = 0;
            _finishButton.Text = "Finish";
            _finishButton.UseVisualStyleBackColor = true;
            _finishButton.Click += FinishButton_Click;
            // 
            // _instructionLabel
            // 
            _instructionLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _instructionLabel.Location = new Point(12, 9);
            _instructionLabel.Name = "_instructionLabel";
            _instructionLabel.Size = new Size(290, 44);
            _instructionLabel.TabIndex = 1;
            _instructionLabel.Text = "Please confirm the style, engraving options, and finish for lighting devices that will be added to this project.";
            _instructionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // keypadPreview1
            // 
            keypadPreview1.Location = new Point(133, 60);
            keypadPreview1.Name = "keypadPreview1";
            keypadPreview1.Size = new Size(164, 152);
            keypadPreview1.TabIndex = 3;
            // 
            // _engravingSettings
            // 
            _engravingSettings.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _engravingSettings.Location = new Point(6, 213);
            _engravingSettings.Name = "_engravingSettings";
            _engravingSettings.Size = new Size(326, 100);
            _engravingSettings.TabIndex = 2;
            _engravingSettings.EngravingModelChanged += _engravingSettings_EngravingModelChanged;
            // 
            // ConfirmProjectEngravingForm
            // 
            AcceptButton = _finishButton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = _finishButton;
            _finishButton.DialogResult = DialogResult.None;
            ClientSize = new Size(331, 359);
            ControlBox = false;
            Controls.Add(keypadPreview1);
            Controls.Add(_engravingSettings);
            Controls.Add(_instructionLabel);
            Controls.Add(_finishButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "ConfirmProjectEngravingForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Set Button Style";
            Load += ConfirmProjectEngravingForm_Load;
            ResumeLayout(false);
        }

        #endregion

        private IContainer components;
        private Button _finishButton;
        private Label _instructionLabel;
        private EngravingSettings _engravingSettings;
        private KeypadPreview keypadPreview1;
    }
}
