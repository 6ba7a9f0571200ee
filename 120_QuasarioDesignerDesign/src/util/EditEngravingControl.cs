/*
 * Lets the user edit engraving settings across several devices, one device at a time.
 * InitializeSettings stores the engraving model and hands it to the engraving text editor.
 * UpdateDevices then builds a view model over the device dictionary, binds the labels, the text
 * editor and the navigation buttons to it, and selects the first device. Previous and Next step
 * the view model's selected device index, and the view model is disposed with the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.Designer.Design.util
{
    public class EditEngravingControl : UserControl
    {
        private EngravingModel _settings;
        private EditEngravingViewModel _viewModel;

        public EditEngravingControl()
        {
            InitializeComponent();

            // The text editor's IconView is added to this control directly rather than to the
            // table layout, so it is not placed in any grid cell.
            Controls.Add(_engravingText.IconView);
        }

        public void InitializeSettings(EngravingModel settings)
        {
            _settings = settings;

            _engravingText.ConfigureModel(settings);
        }

        public void UpdateDevices(Dictionary<IEngravingDevice, EngravingSettingsChange> devices)
        {
            // The outgoing view model's button selection is cleared before a new view model
            // replaces it.
            if (_viewModel != null)
            {
                _viewModel.SelectedButton = null;
            }

            _viewModel = new EditEngravingViewModel(_buttonPreview, devices, _settings, null);

            // Each binding collection is cleared first because Windows Forms rejects a second
            // binding on the same control property, which would otherwise happen on any repeated
            // call.
            _engravingText.DataBindings.Clear();
            _engravingText.DataBindings.Add("Enabled", _viewModel, nameof(_viewModel.HasButtonSelected));

            _deviceName.DataBindings.Clear();
            _deviceName.DataBindings.Add("Text", _viewModel, nameof(_viewModel.CurrentDeviceName));

            _deviceLocation.DataBindings.Clear();
            _deviceLocation.DataBindings.Add("Text", _viewModel, nameof(_viewModel.CurrentDeviceLocation));

            _navigationLabel.DataBindings.Clear();
            _navigationLabel.DataBindings.Add("Text", _viewModel, nameof(_viewModel.NavigationText));

            _previousButton.DataBindings.Clear();
            _previousButton.DataBindings.Add("Enabled", _viewModel, nameof(_viewModel.LeftNavEnabled));

            _nextButton.DataBindings.Clear();
            _nextButton.DataBindings.Add("Enabled", _viewModel, nameof(_viewModel.RightNavEnabled));

            // Setting index 0 only after the bindings exist lets the bound controls show the first
            // device.
            _viewModel.SelectedDeviceIndex = 0;
        }

        private void HandleLoad(object sender, EventArgs e)
        {
            // Load can run before InitializeSettings, and then there is nothing to apply. If
            // settings are already stored, they are applied again once the control loads.
            if (_settings == null)
            {
                return;
            }

            _engravingText.ConfigureModel(_settings);
        }

        private void HandlePreviousClick(object sender, EventArgs e)
        {
            // Navigation does nothing until UpdateDevices has created a view model.
            if (_viewModel == null)
            {
                return;
            }

            _viewModel.SelectedDeviceIndex--;
        }

        private void HandleNextClick(object sender, EventArgs e)
        {
            if (_viewModel == null)
            {
                return;
            }

            _viewModel.SelectedDeviceIndex++;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _viewModel?.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components = null;

        private void InitializeComponent()
        {
            _mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            _deviceName = new System.Windows.Forms.Label();
            _navigationLabel = new System.Windows.Forms.Label();
            _buttonPreview = new System.Windows.Forms.FlowLayoutPanel();
            _previousButton = new System.Windows.Forms.Button();
            _nextButton = new System.Windows.Forms.Button();
            _deviceLocation = new System.Windows.Forms.Label();
            _engravingText = new Quasario.Designer.Controls.EngravingText();
            _keypadDescription = new System.Windows.Forms.Label();
            _locationDescription = new System.Windows.Forms.Label();
            _mainTableLayout.SuspendLayout();
            SuspendLayout();
            // 
            // _mainTableLayout
            // 
            _mainTableLayout.ColumnCount = 4;
            _mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            _mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            _mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            _mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            _mainTableLayout.Controls.Add(_engravingText, 2, 3);
            _mainTableLayout.Controls.Add(_deviceName, 2, 0);
            _mainTableLayout.Controls.Add(_navigationLabel, 1, 5);
            _mainTableLayout.Controls.Add(_previousButton, 0, 5);
            _mainTableLayout.Controls.Add(_nextButton, 3, 5);
            _mainTableLayout.Controls.Add(_deviceLocation, 2, 1);
            _mainTableLayout.Controls.Add(_keypadDescription, 0, 0);
            _mainTableLayout.Controls.Add(_locationDescription, 0, 1);
            _mainTableLayout.Controls.Add(_buttonPreview, 0, 3);
            _mainTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _mainTableLayout.Location = new System.Drawing.Point(0, 0);
            _mainTableLayout.Name = "_mainTableLayout";
            _mainTableLayout.RowCount = 6;
            _mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            _mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            _mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            _mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 237F));
            _mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            _mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            _mainTableLayout.Size = new System.Drawing.Size(472, 348);
            _mainTableLayout.TabIndex = 0;
            // 
            // _deviceName
            // 
            _deviceName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _deviceName.AutoSize = true;
            _mainTableLayout.SetColumnSpan(_deviceName, 2);
            _deviceName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _deviceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _deviceName.Location = new System.Drawing.Point(244, 4);
            _deviceName.Margin = new System.Windows.Forms.Padding(8, 4, 0, 4);
            _deviceName.Name = "_deviceName";
            _deviceName.Size = new System.Drawing.Size(72, 13);
            _deviceName.TabIndex = 9;
            _deviceName.Text = "Device Name";
            _deviceName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _navigationLabel
            // 
            _navigationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _navigationLabel.AutoSize = true;
            _mainTableLayout.SetColumnSpan(_navigationLabel, 2);
            _navigationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _navigationLabel.Location = new System.Drawing.Point(121, 329);
            _navigationLabel.Name = "_navigationLabel";
            _navigationLabel.Size = new System.Drawing.Size(230, 13);
            _navigationLabel.TabIndex = 12;
            _navigationLabel.Text = "Device X of Y";
            _navigationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _buttonPreview
            // 
            _buttonPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
            _buttonPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _mainTableLayout.SetColumnSpan(_buttonPreview, 2);
            _buttonPreview.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            _buttonPreview.Location = new System.Drawing.Point(56, 63);
            _buttonPreview.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            _buttonPreview.MaximumSize = new System.Drawing.Size(124, 237);
            _buttonPreview.MinimumSize = new System.Drawing.Size(124, 237);
            _buttonPreview.Name = "_buttonPreview";
            _buttonPreview.Size = new System.Drawing.Size(124, 237);
            _buttonPreview.TabIndex = 0;
            // 
            // _previousButton
            // 
            _previousButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            _previousButton.Location = new System.Drawing.Point(24, 321);
            _previousButton.Margin = new System.Windows.Forms.Padding(0);
            _previousButton.Name = "_previousButton";
            _previousButton.Size = new System.Drawing.Size(69, 29);
            _previousButton.TabIndex = 2;
            _previousButton.Text = "Previous";
            _previousButton.UseVisualStyleBackColor = true;
            _previousButton.Click += HandlePreviousClick;
            // 
            // _nextButton
            // 
            _nextButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            _nextButton.Location = new System.Drawing.Point(378, 321);
            _nextButton.Margin = new System.Windows.Forms.Padding(0);
            _nextButton.Name = "_nextButton";
            _nextButton.Size = new System.Drawing.Size(69, 29);
            _nextButton.TabIndex = 3;
            _nextButton.Text = "Next";
            _nextButton.UseVisualStyleBackColor = true;
            _nextButton.Click += HandleNextClick;
            // 
            // _deviceLocation
            // 
            _deviceLocation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _deviceLocation.AutoSize = true;
            _mainTableLayout.SetColumnSpan(_deviceLocation, 2);
            _deviceLocation.Location = new System.Drawing.Point(244, 25);
            _deviceLocation.Margin = new System.Windows.Forms.Padding(8, 4, 0, 4);
            _deviceLocation.Name = "_deviceLocation";
            _deviceLocation.Size = new System.Drawing.Size(85, 13);
            _deviceLocation.TabIndex = 10;
            _deviceLocation.Text = "Device Location";
            _deviceLocation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _engravingText
            // 
            _engravingText.Anchor = System.Windows.Forms.AnchorStyles.None;
            _mainTableLayout.SetColumnSpan(_engravingText, 2);
            _engravingText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _engravingText.Location = new System.Drawing.Point(239, 147);
            _engravingText.MaximumSize = new System.Drawing.Size(230, 69);
            _engravingText.MinimumSize = new System.Drawing.Size(230, 69);
            _engravingText.Name = "_engravingText";
            _engravingText.Size = new System.Drawing.Size(230, 69);
            _engravingText.TabIndex = 1;
            // 
            // _keypadDescription
            // 
            _keypadDescription.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _keypadDescription.AutoSize = true;
            _mainTableLayout.SetColumnSpan(_keypadDescription, 2);
            _keypadDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _keypadDescription.Location = new System.Drawing.Point(175, 4);
            _keypadDescription.Margin = new System.Windows.Forms.Padding(0, 4, 8, 4);
            _keypadDescription.Name = "_keypadDescription";
            _keypadDescription.Size = new System.Drawing.Size(53, 13);
            _keypadDescription.TabIndex = 13;
            _keypadDescription.Text = "Keypad:";
            // 
            // _locationDescription
            // 
            _locationDescription.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _locationDescription.AutoSize = true;
            _mainTableLayout.SetColumnSpan(_locationDescription, 2);
            _locationDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _locationDescription.Location = new System.Drawing.Point(168, 25);
            _locationDescription.Margin = new System.Windows.Forms.Padding(0, 4, 8, 4);
            _locationDescription.Name = "_locationDescription";
            _locationDescription.Size = new System.Drawing.Size(60, 13);
            _locationDescription.TabIndex = 14;
            _locationDescription.Text = "Location:";
            // 
            // EditEngravingControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_mainTableLayout);
            Name = "EditEngravingControl";
            Size = new System.Drawing.Size(472, 348);
            Load += HandleLoad;
            _mainTableLayout.ResumeLayout(false);
            _mainTableLayout.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel _mainTableLayout;
        private System.Windows.Forms.FlowLayoutPanel _buttonPreview;
        private System.Windows.Forms.Button _nextButton;
        private System.Windows.Forms.Label _navigationLabel;
        private System.Windows.Forms.Button _previousButton;
        private System.Windows.Forms.Label _deviceName;
        private System.Windows.Forms.Label _deviceLocation;
        private Quasario.Designer.Controls.EngravingText _engravingText;
        private System.Windows.Forms.Label _keypadDescription;
        private System.Windows.Forms.Label _locationDescription;

        #endregion
    }
}
