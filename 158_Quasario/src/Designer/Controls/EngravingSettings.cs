/*
 * A WinForms user control that edits an engraving model through four drop-down lists for style,
 * alignment, size and finish. ConfigureModel attaches a model: it fills the lists from the model's
 * option arrays and subscribes to its property changes. User selections write list indices into
 * the model. Model property changes move the selections and then raise EngravingModelChanged. An
 * ErrorProvider flags out-of-range indices, finishes that have disappeared, and engraving text
 * altered by a size or style change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Quasario.Designer.Interfaces;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
    public class EngravingSettings : UserControl
    {
        public EngravingModel Model { get; private set; }

        public event EventHandler<EngravingModel> EngravingModelChanged;

        /// <summary>
        /// Write-only. Shows or hides the finish label and list together and leaves the model
        /// untouched.
        /// </summary>
        public bool AllowFinishes
        {
            set
            {
                if (value)
                {
                    _finishLabel.Show();
                    EngravingFinish.Show();
                }
                else
                {
                    _finishLabel.Hide();
                    EngravingFinish.Hide();
                }
            }
        }

        /// <summary>
        /// Toggles the size, alignment and style rows as one group. The finish row is controlled
        /// separately by AllowFinishes.
        /// </summary>
        public bool AllowEngraving
        {
            set
            {
                if (value)
                {
                    _sizeLabel.Show();
                    EngravingSize.Show();
                    _alignmentLabel.Show();
                    EngravingAlignment.Show();
                    _styleLabel.Show();
                    EngravingStyle.Show();
                }
                else
                {
                    _sizeLabel.Hide();
                    EngravingSize.Hide();
                    _alignmentLabel.Hide();
                    EngravingAlignment.Hide();
                    _styleLabel.Hide();
                    EngravingStyle.Hide();
                }
            }
        }

        public EngravingSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unsubscribes from the previous model first, so its events no longer reach this control.
        /// The size binding is the only data binding added, so it is the only one cleared. Passing
        /// null stops here, and the lists keep their previous data sources.
        /// </summary>
        public void ConfigureModel(EngravingModel model)
        {
            if (Model != null)
            {
                Model.PropertyChanged -= HandleModelPropertyChanged;
                EngravingSize.DataBindings.Clear();
            }

            Model = model;

            if (Model == null)
            {
                return;
            }

            Model.PropertyChanged += HandleModelPropertyChanged;
            EngravingAlignment.DataSource = Model.Alignments;
            EngravingSize.DataSource = Model.Sizes;
            EngravingStyle.DataSource = Model.Styles;
            EngravingFinish.DataSource = Model.Finishes;

            // Enables the size list only while the model's AllowSizeChange is true. The binding is
            // removed on the next ConfigureModel call before rebinding.
            EngravingSize.DataBindings.Add("Enabled", Model, "AllowSizeChange");

            // With no style support, the style row stays visible but is disabled. An information
            // icon on it explains why.
            if (!model.HasStyleSupport)
            {
                _styleLabel.Enabled = false;
                EngravingStyle.Enabled = false;

                // Created once and reused by later calls. It is not in the components container,
                // so it is disposed through the control's Disposed event.
                if (_styleInfo == null)
                {
                    ErrorProvider info = new ErrorProvider
                    {
                        BlinkStyle = ErrorBlinkStyle.NeverBlink,
                        Icon = CreateSmallIcon(SystemIcons.Information)
                    };

                    Disposed += (sender, args) => info.Dispose();
                    _styleInfo = info;
                }
                _styleInfo.SetError(EngravingStyle, "Controller OS version does not support engraving style");
            }
            else
            {
                _styleLabel.Enabled = true;
                EngravingStyle.Enabled = true;
                // An empty message removes the icon. The null check is needed because the provider
                // exists only if an earlier model lacked style support.
                _styleInfo?.SetError(EngravingStyle, string.Empty);
            }
        }

        /// <summary>
        /// Kept apart from ErrorProvider so its non-blinking small information icon survives the
        /// ErrorProvider.Clear call in ClearErrorForControl.
        /// </summary>
        private ErrorProvider _styleInfo;

        /// <summary>
        /// Warns on the style list about buttons to check. A null list is shown as "other buttons".
        /// </summary>
        public void NotifyChangeOnNonVisibleButtons(string buttonList)
        {
            ErrorProvider.SetError(EngravingStyle,
                "Verify engraving text on button(s): " + (buttonList ?? "other buttons"));
        }

        /// <summary>
        /// Redraws the system icon at the small-icon size with bicubic interpolation, then wraps
        /// the bitmap's icon handle.
        /// </summary>
        private Icon CreateSmallIcon(Icon icon)
        {
            Size size = SystemInformation.SmallIconSize;
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(icon.ToBitmap(), new Rectangle(Point.Empty, size));
            }
            return Icon.FromHandle(bitmap.GetHicon());
        }

        /// <summary>
        /// Model-to-view direction. Setting SelectedIndex here fires the list's
        /// SelectedIndexChanged handler, which writes that index back to the model.
        /// </summary>
        private void HandleModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case "Finish":
                    SetComboIndex(EngravingFinish, Model.Finish);
                    break;
                case "Alignment":
                    SetComboIndex(EngravingAlignment, Model.Alignment);
                    break;
                case "Style":
                    SetComboIndex(EngravingStyle, Model.Style);
                    break;
                case "Size":
                    SetComboIndex(EngravingSize, Model.Size);
                    break;
                // Rebinding resets the selection, so the old index and text are captured first.
                // Example: with index 3 selected and a new array of 3 finishes, 3 < 3 fails and
                // the message names the old finish.
                case "Finishes":
                    ClearErrorForControl(EngravingFinish);
                    int selectedIndex = EngravingFinish.SelectedIndex;
                    var style = EngravingFinish.SelectedItem as string ?? "Unknown Finish";

                    EngravingFinish.DataSource = Model.Finishes;
                    if (selectedIndex < Model.Finishes.Length)
                    {
                        EngravingFinish.SelectedIndex = selectedIndex;
                    }
                    else
                    {
                        ErrorProvider.SetError(EngravingFinish, style + " is no longer valid.");
                    }
                    break;
                default:
                    break;
            }

            // Raised for every property change, including names the switch ignores.
            EngravingModelChanged?.Invoke(this, Model);
        }

        /// <summary>
        /// Out-of-range indices, including -1, fall back to the first item when one exists, and an
        /// error is shown. Example: index 5 with 3 items selects 0 and shows "Unexpected value 5".
        /// </summary>
        private void SetComboIndex(ComboBox combo, int index)
        {
            if (index >= 0 && index < combo.Items.Count)
            {
                ClearErrorForControl(combo);
                combo.SelectedIndex = index;
            }
            else
            {
                if (combo.Items.Count > 0)
                {
                    combo.SelectedIndex = 0;
                }
                ErrorProvider.SetError(combo, string.Format("Unexpected value {0}", index));
            }
        }

        /// <summary>
        /// If this control has an error, every error on the provider is cleared, not just this
        /// control's.
        /// </summary>
        private void ClearErrorForControl(Control control)
        {
            if (!string.IsNullOrWhiteSpace(ErrorProvider.GetError(control)))
            {
                ErrorProvider.Clear();
            }
        }

        /// <summary>
        /// View-to-model direction. ConfigureModel sets Model before assigning DataSource, so
        /// selection changes raised by that assignment also reach the model.
        /// </summary>
        private void EngravingAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Model == null)
            {
                return;
            }

            Model.Alignment = EngravingAlignment.SelectedIndex;
        }

        /// <summary>
        /// A size change can alter the engraving text, so both lines are re-applied afterwards.
        /// </summary>
        private void EngravingSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Model == null)
            {
                return;
            }

            Model.Size = EngravingSize.SelectedIndex;
            RefreshEngravings(sender as Control);
        }

        /// <summary>
        /// Style changes re-apply the engraving text in the same way as size changes.
        /// </summary>
        private void EngravingStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Model == null)
            {
                return;
            }

            Model.Style = EngravingStyle.SelectedIndex;
            RefreshEngravings(sender as Control);
        }

        private void EngravingFinish_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Model == null)
            {
                return;
            }

            Model.Finish = EngravingFinish.SelectedIndex;
        }

        private void RefreshEngravings(Control control)
        {
            // call set on engraving text in case any styles actually made changes
            if(Model.SetLineText(1, Model.EngravingLine1, 0) | Model.SetLineText(2, Model.EngravingLine2, 0))
                ErrorProvider.SetError(control, "Change caused engraving text to change");
        }

        /// <summary>
        /// The components container owns ErrorProvider, so disposing it releases that provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this._alignmentPanel = new System.Windows.Forms.Panel();
            this.EngravingAlignment = new System.Windows.Forms.ComboBox();
            this._alignmentLabel = new System.Windows.Forms.Label();
            this._sizePanel = new System.Windows.Forms.Panel();
            this.EngravingSize = new System.Windows.Forms.ComboBox();
            this._sizeLabel = new System.Windows.Forms.Label();
            this._finishPanel = new System.Windows.Forms.Panel();
            this.EngravingFinish = new System.Windows.Forms.ComboBox();
            this._finishLabel = new System.Windows.Forms.Label();
            this._styleLabel = new System.Windows.Forms.Label();
            this.EngravingStyle = new System.Windows.Forms.ComboBox();
            this._stylePanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this._alignmentPanel.SuspendLayout();
            this._sizePanel.SuspendLayout();
            this._finishPanel.SuspendLayout();
            this._stylePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // _alignmentPanel
            // 
            this._alignmentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._alignmentPanel.Controls.Add(this.EngravingAlignment);
            this._alignmentPanel.Controls.Add(this._alignmentLabel);
            this._alignmentPanel.Location = new System.Drawing.Point(0, 24);
            this._alignmentPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this._alignmentPanel.Name = "_alignmentPanel";
            this._alignmentPanel.Size = new System.Drawing.Size(221, 24);
            this._alignmentPanel.TabIndex = 7;
            // 
            // EngravingAlignment
            // 
            this.EngravingAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.EngravingAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EngravingAlignment.FormattingEnabled = true;
            this.EngravingAlignment.Location = new System.Drawing.Point(127, 2);
            this.EngravingAlignment.Name = "EngravingAlignment";
            this.EngravingAlignment.Size = new System.Drawing.Size(61, 21);
            this.EngravingAlignment.TabIndex = 1;
            this.EngravingAlignment.SelectedIndexChanged += new System.EventHandler(this.EngravingAlignment_SelectedIndexChanged);
            // 
            // _alignmentLabel
            // 
            this._alignmentLabel.AutoSize = true;
            this._alignmentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._alignmentLabel.Location = new System.Drawing.Point(0, 5);
            this._alignmentLabel.Name = "_alignmentLabel";
            this._alignmentLabel.Size = new System.Drawing.Size(123, 13);
            this._alignmentLabel.TabIndex = 7;
            this._alignmentLabel.Text = "Engraving Alignment";
            this._alignmentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _sizePanel
            // 
            this._sizePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._sizePanel.Controls.Add(this.EngravingSize);
            this._sizePanel.Controls.Add(this._sizeLabel);
            this._sizePanel.Location = new System.Drawing.Point(0, 48);
            this._sizePanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this._sizePanel.Name = "_sizePanel";
            this._sizePanel.Size = new System.Drawing.Size(221, 24);
            this._sizePanel.TabIndex = 7;
            // 
            // EngravingSize
            // 
            this.EngravingSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.EngravingSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EngravingSize.FormattingEnabled = true;
            this.EngravingSize.Location = new System.Drawing.Point(127, 2);
            this.EngravingSize.Name = "EngravingSize";
            this.EngravingSize.Size = new System.Drawing.Size(61, 21);
            this.EngravingSize.TabIndex = 2;
            this.EngravingSize.SelectedIndexChanged += new System.EventHandler(this.EngravingSize_SelectedIndexChanged);
            // 
            // _sizeLabel
            // 
            this._sizeLabel.AutoSize = true;
            this._sizeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._sizeLabel.Location = new System.Drawing.Point(31, 5);
            this._sizeLabel.Name = "_sizeLabel";
            this._sizeLabel.Size = new System.Drawing.Size(92, 13);
            this._sizeLabel.TabIndex = 6;
            this._sizeLabel.Text = "Engraving Size";
            this._sizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _finishPanel
            // 
            this._finishPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._finishPanel.Controls.Add(this.EngravingFinish);
            this._finishPanel.Controls.Add(this._finishLabel);
            this._finishPanel.Location = new System.Drawing.Point(0, 72);
            this._finishPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this._finishPanel.Name = "_finishPanel";
            this._finishPanel.Size = new System.Drawing.Size(221, 24);
            this._finishPanel.TabIndex = 6;
            // 
            // EngravingFinish
            // 
            this.EngravingFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.EngravingFinish.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EngravingFinish.FormattingEnabled = true;
            this.EngravingFinish.Location = new System.Drawing.Point(127, 2);
            this.EngravingFinish.Name = "EngravingFinish";
            this.EngravingFinish.Size = new System.Drawing.Size(61, 21);
            this.EngravingFinish.TabIndex = 3;
            this.EngravingFinish.SelectedIndexChanged += new System.EventHandler(this.EngravingFinish_SelectedIndexChanged);
            // 
            // _finishLabel
            // 
            this._finishLabel.AutoSize = true;
            this._finishLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._finishLabel.Location = new System.Drawing.Point(42, 5);
            this._finishLabel.Name = "_finishLabel";
            this._finishLabel.Size = new System.Drawing.Size(81, 13);
            this._finishLabel.TabIndex = 9;
            this._finishLabel.Text = "Button Finish";
            this._finishLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _styleLabel
            // 
            this._styleLabel.AutoSize = true;
            this._styleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._styleLabel.Location = new System.Drawing.Point(47, 4);
            this._styleLabel.Name = "_styleLabel";
            this._styleLabel.Size = new System.Drawing.Size(76, 13);
            this._styleLabel.TabIndex = 5;
            this._styleLabel.Text = "Button Style";
            this._styleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EngravingStyle
            // 
            this.EngravingStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.EngravingStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EngravingStyle.FormattingEnabled = true;
            this.EngravingStyle.Location = new System.Drawing.Point(127, 1);
            this.EngravingStyle.Name = "EngravingStyle";
            this.EngravingStyle.Size = new System.Drawing.Size(61, 21);
            this.EngravingStyle.TabIndex = 0;
            this.EngravingStyle.SelectedIndexChanged += new System.EventHandler(this.EngravingStyle_SelectedIndexChanged);
            // 
            // _stylePanel
            // 
            this._stylePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._stylePanel.Controls.Add(this.EngravingStyle);
            this._stylePanel.Controls.Add(this._styleLabel);
            this._stylePanel.Location = new System.Drawing.Point(0, 0);
            this._stylePanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this._stylePanel.Name = "_stylePanel";
            this._stylePanel.Size = new System.Drawing.Size(221, 24);
            this._stylePanel.TabIndex = 0;
            // 
            // EngravingSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._alignmentPanel);
            this.Controls.Add(this._sizePanel);
            this.Controls.Add(this._finishPanel);
            this.Controls.Add(this._stylePanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EngravingSettings";
            this.Size = new System.Drawing.Size(226, 100);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this._alignmentPanel.ResumeLayout(false);
            this._alignmentPanel.PerformLayout();
            this._sizePanel.ResumeLayout(false);
            this._sizePanel.PerformLayout();
            this._finishPanel.ResumeLayout(false);
            this._finishPanel.PerformLayout();
            this._stylePanel.ResumeLayout(false);
            this._stylePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private IContainer components;
        /// <summary>
        /// Shares its name with its type, so the ErrorProvider.SetError and GetError calls in this
        /// class use this instance. It and the four lists are protected so derived controls can
        /// reach them.
        /// </summary>
        protected ErrorProvider ErrorProvider;
        private Panel _alignmentPanel;
        protected ComboBox EngravingAlignment;
        private Label _alignmentLabel;
        private Panel _sizePanel;
        protected ComboBox EngravingSize;
        private Label _sizeLabel;
        private Panel _finishPanel;
        protected ComboBox EngravingFinish;
        private Label _finishLabel;
        private Panel _stylePanel;
        protected ComboBox EngravingStyle;
        private Label _styleLabel;

        #endregion
    }
}
