/*
 * Runs an engraving-apply dialog: the user picks devices, can review and edit the label changes,
 * and then applies them behind a progress dialog. The view model holds all the state. Data
 * bindings turn its properties into panel visibility, button text and instruction text, so
 * changing ShowEditEngraving swaps the views. Changes to the picker's device collection go to the
 * view model, which hands engraving changes back to the edit control through the constructor
 * callback. Closing with a Cancel result asks for confirmation when engravings were modified.
 */
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;
using Quasario.Designer.Design.util;
using Quasario.Designer.Interfaces;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#nullable enable
namespace Quasario.Designer.Design;

public class ApplyEngravingForm : SizeManagedForm
{
    private const string ACCEPT_ENGRAVING_CHANGES_COPY = "Not all engraving changes have been reviewed.  Do you want to apply these settings without the review?";
    private const string CANCEL_ENGRAVING_CHANGES_COPY = "If you cancel, all changes to button labels will be lost. Do you want to continue?";
    private const string ENGRAVING_CHANGES_WARNING_CAPTION = "Engraving Changes Warning";
    private const string APPLY_FAILED_COPY = "Not all devices could be updated.";
    private readonly ApplyEngravingViewModel _viewModel;
    private IContainer components = null!;
    private TableLayoutPanel _mainLayout = null!;
    private FlowLayoutPanel _buttonLayout = null!;
    private Button _applyButton = null!;
    private Button _cancelButton = null!;
    private Label _instructionsLabel = null!;
    private Button _backButton = null!;
    private Panel _mainPanel = null!;
    private ProjectEngravingDevicePicker _devicePicker = null!;
    private DeviceTree _projectDeviceTree = null!;
    private TableLayoutPanel _editEngravingTable = null!;
    private EditEngravingControl _editEngravingControl = null!;
    private Panel _editEngravingPanel = null!;

    public ApplyEngravingForm(EngravingModel newSettings)
    {
        this.InitializeComponent();
        // The callback touches _editEngravingControl, so InitializeComponent must run before the
        // view model is built and can raise it.
        this._viewModel = new ApplyEngravingViewModel(newSettings, engravingChanges =>
        {
            this._editEngravingControl.UpdateDevices(engravingChanges);
        });
        this._devicePicker.SetupDisplay(new Func<Device, string>(this._viewModel.CreateDeviceName));
        // This handler is removed again in Dispose, so the picker's collection holds no reference
        // to the view model after disposal.
        this._devicePicker.Devices.CollectionChanged += new NotifyCollectionChangedEventHandler(this._viewModel.HandleSelectedDevicesChange);
        this._devicePicker.DataBindings.Add("Visible", this._viewModel, "ShowDeviceSelection");
        this._applyButton.DataBindings.Add("Text", this._viewModel, "ButtonText");
        // The edit panel and the Back button share one binding source, ShowEditEngraving, so Back
        // is visible only during the review step.
        this._editEngravingPanel.DataBindings.Add("Visible", this._viewModel, "ShowEditEngraving");
        this._editEngravingControl.InitializeSettings(newSettings);
        this._backButton.DataBindings.Add("Visible", this._viewModel, "ShowEditEngraving");
        this._instructionsLabel.DataBindings.Add("Text", this._viewModel, "InstructionText");
    }

    private void HandleApply(object? sender, EventArgs e)
    {
        // While device selection is showing and there are engraving changes, Apply moves to the
        // review step and does not apply anything.
        if (this._viewModel.HasEngravingChanges && this._viewModel.ShowDeviceSelection)
        {
            this._viewModel.ShowEditEngraving = true;
        }
        else
        {
            // Unreviewed changes prompt first, and answering No keeps the form open with nothing
            // applied.
            if (this._viewModel.HasChangesThatHaveNotBeenViewed && this.UserWantsToStopApply())
                return;
            // With zero or fewer changes the method returns before DialogResult is set, so the
            // form stays open.
            if (this._viewModel.TotalChanges <= 0)
                return;
            // TotalChanges sets the progress dialog's step count, and ApplyChangesAsync does the
            // work inside it.
            using (ProcessingForm processingForm = new("Applying changes", this._viewModel.TotalChanges, new ProcessAsyncDelegate(this._viewModel.ApplyChangesAsync)))
            {
                // A device whose apply failed closes the progress dialog with Abort; the dialog
                // stays open, so the user can apply again or cancel.
                if (processingForm.ShowDialog((IWin32Window)this) == DialogResult.Abort)
                {
                    using (new DialogCenteringService((Form)this))
                        MessageBox.Show((IWin32Window)this, APPLY_FAILED_COPY, ENGRAVING_CHANGES_WARNING_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Setting OK closes the modal form, and FormClosing skips its prompt because the
            // result is not Cancel.
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Returns true only when the user answers No, meaning "do not apply".
    /// </summary>
    private bool UserWantsToStopApply()
    {
        using (new DialogCenteringService((Form)this))
            return MessageBox.Show((IWin32Window)this, ACCEPT_ENGRAVING_CHANGES_COPY, ENGRAVING_CHANGES_WARNING_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No;
    }

    private bool UserWantsToStopCancel()
    {
        using (new DialogCenteringService((Form)this))
            return MessageBox.Show((IWin32Window)this, CANCEL_ENGRAVING_CHANGES_COPY, ENGRAVING_CHANGES_WARNING_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No;
    }

    private void HandleBackButton(object? sender, EventArgs e)
    {
        this._viewModel.ShowEditEngraving = false;
    }

    /// <summary>
    /// The Cancel button and the form's CancelButton both produce a Cancel result. Setting e.Cancel
    /// keeps the form open when the user declines to lose modified labels.
    /// </summary>
    private void ApplyEngravingForm_FormClosing(object? sender, FormClosingEventArgs e)
    {
        if (this.DialogResult != DialogResult.Cancel)
            return;
        e.Cancel = this._viewModel.HasModifiedEngravings && this.UserWantsToStopCancel();
    }

    protected override void Dispose(bool disposing)
    {
        // The null checks let Dispose run safely even if construction failed before the handler
        // was attached.
        if (disposing && this._devicePicker != null && this._viewModel != null)
            this._devicePicker.Devices.CollectionChanged -= new NotifyCollectionChangedEventHandler(this._viewModel.HandleSelectedDevicesChange);
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// The device picker and the edit panel overlap in _mainPanel, and their bound visibility
    /// decides which one shows. The 50% rows and columns around the fixed 472×360 cell center the
    /// edit control.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ApplyEngravingForm));
        this._mainLayout = new TableLayoutPanel();
        this._instructionsLabel = new Label();
        this._buttonLayout = new FlowLayoutPanel();
        this._cancelButton = new Button();
        this._applyButton = new Button();
        this._backButton = new Button();
        this._mainPanel = new Panel();
        this._editEngravingPanel = new Panel();
        this._editEngravingTable = new TableLayoutPanel();
        this._editEngravingControl = new EditEngravingControl();
        this._devicePicker = new ProjectEngravingDevicePicker();
        this._projectDeviceTree = new DeviceTree(this.components);
        this._mainLayout.SuspendLayout();
        this._buttonLayout.SuspendLayout();
        this._mainPanel.SuspendLayout();
        this._editEngravingPanel.SuspendLayout();
        this._editEngravingTable.SuspendLayout();
        this._devicePicker.SuspendLayout();
        ((ISupportInitialize)this._projectDeviceTree).BeginInit();
        this.SuspendLayout();
        // 
        // _mainLayout
        // 
        this._mainLayout.ColumnCount = 1;
        this._mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        this._mainLayout.Controls.Add(this._instructionsLabel, 0, 0);
        this._mainLayout.Controls.Add(this._buttonLayout, 0, 2);
        this._mainLayout.Controls.Add(this._mainPanel, 0, 1);
        this._mainLayout.Dock = DockStyle.Fill;
        this._mainLayout.Location = new Point(0, 0);
        this._mainLayout.Name = "_mainLayout";
        this._mainLayout.RowCount = 3;
        this._mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
        this._mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        this._mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 35f));
        this._mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this._mainLayout.Size = new Size(514, 490);
        this._mainLayout.TabIndex = 1;
        // 
        // _instructionsLabel
        // 
        this._instructionsLabel.AutoSize = true;
        this._instructionsLabel.Dock = DockStyle.Fill;
        this._instructionsLabel.Font = new Font("Microsoft Sans Serif", 9.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this._instructionsLabel.Location = new Point(5, 5);
        this._instructionsLabel.Margin = new Padding(5);
        this._instructionsLabel.Name = "_instructionsLabel";
        this._instructionsLabel.Size = new Size(504, 40);
        this._instructionsLabel.TabIndex = 5;
        this._instructionsLabel.Text = "Instructions";
        this._instructionsLabel.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // _buttonLayout
        // 
        this._buttonLayout.Controls.Add(this._cancelButton);
        this._buttonLayout.Controls.Add(this._applyButton);
        this._buttonLayout.Controls.Add(this._backButton);
        this._buttonLayout.Dock = DockStyle.Fill;
        this._buttonLayout.FlowDirection = FlowDirection.RightToLeft;
        this._buttonLayout.Location = new Point(3, 458);
        this._buttonLayout.Name = "_buttonLayout";
        this._buttonLayout.Size = new Size(508, 29);
        this._buttonLayout.TabIndex = 1;
        // 
        // _cancelButton
        // 
        this._cancelButton.DialogResult = DialogResult.Cancel;
        this._cancelButton.Location = new Point(430, 3);
        this._cancelButton.Name = "_cancelButton";
        this._cancelButton.Size = new Size(75, 23);
        this._cancelButton.TabIndex = 1;
        this._cancelButton.Text = "Cancel";
        this._cancelButton.UseVisualStyleBackColor = true;
        // 
        // _applyButton
        // 
        this._applyButton.Location = new Point(349, 3);
        this._applyButton.Name = "_applyButton";
        this._applyButton.Size = new Size(75, 23);
        this._applyButton.TabIndex = 0;
        this._applyButton.Text = "Apply";
        this._applyButton.UseVisualStyleBackColor = true;
        this._applyButton.Click += new EventHandler(this.HandleApply);
        // 
        // _backButton
        // 
        this._backButton.Location = new Point(268, 3);
        this._backButton.Name = "_backButton";
        this._backButton.Size = new Size(75, 23);
        this._backButton.TabIndex = 3;
        this._backButton.Text = "Back";
        this._backButton.UseVisualStyleBackColor = true;
        this._backButton.Click += new EventHandler(this.HandleBackButton);
        // 
        // _mainPanel
        // 
        this._mainPanel.Controls.Add(this._editEngravingPanel);
        this._mainPanel.Controls.Add(this._devicePicker);
        this._mainPanel.Dock = DockStyle.Fill;
        this._mainPanel.Location = new Point(3, 53);
        this._mainPanel.Name = "_mainPanel";
        this._mainPanel.Size = new Size(508, 399);
        this._mainPanel.TabIndex = 6;
        // 
        // _editEngravingPanel
        // 
        this._editEngravingPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this._editEngravingPanel.BorderStyle = BorderStyle.FixedSingle;
        this._editEngravingPanel.Controls.Add(this._editEngravingTable);
        this._editEngravingPanel.Location = new Point(1, 0);
        this._editEngravingPanel.Name = "_editEngravingPanel";
        this._editEngravingPanel.Size = new Size(505, 393);
        this._editEngravingPanel.TabIndex = 7;
        // 
        // _editEngravingTable
        // 
        this._editEngravingTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this._editEngravingTable.ColumnCount = 3;
        this._editEngravingTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
        this._editEngravingTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 472f));
        this._editEngravingTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
        this._editEngravingTable.Controls.Add(this._editEngravingControl, 1, 1);
        this._editEngravingTable.Location = new Point(1, 0);
        this._editEngravingTable.Name = "_editEngravingTable";
        this._editEngravingTable.RowCount = 3;
        this._editEngravingTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
        this._editEngravingTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 360f));
        this._editEngravingTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
        this._editEngravingTable.Size = new Size(505, 393);
        this._editEngravingTable.TabIndex = 7;
        // 
        // _editEngravingControl
        // 
        this._editEngravingControl.Anchor = AnchorStyles.None;
        this._editEngravingControl.Location = new Point(19, 19);
        this._editEngravingControl.Name = "_editEngravingControl";
        this._editEngravingControl.Size = new Size(466, 354);
        this._editEngravingControl.TabIndex = 0;
        // 
        // _devicePicker
        // 
        this._devicePicker.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this._devicePicker.Controls.Add(this._projectDeviceTree);
        this._devicePicker.Location = new Point(1, 0);
        this._devicePicker.Name = "_devicePicker";
        this._devicePicker.Size = new Size(505, 396);
        this._devicePicker.TabIndex = 4;
        // 
        // _projectDeviceTree
        // 
        this._projectDeviceTree.AutoEdit = false;
        this._projectDeviceTree.CellEditUseWholeCell = false;
        this._projectDeviceTree.CheckBoxes = true;
        this._projectDeviceTree.DelaySelection = false;
        this._projectDeviceTree.DisplayControlControl = false;
        this._projectDeviceTree.Dock = DockStyle.Fill;
        this._projectDeviceTree.FullRowSelect = true;
        this._projectDeviceTree.HeaderStyle = ColumnHeaderStyle.None;
        this._projectDeviceTree.HideSelection = false;
        this._projectDeviceTree.IsSearchOnSortColumn = false;
        this._projectDeviceTree.Location = new Point(0, 0);
        this._projectDeviceTree.Name = "_projectDeviceTree";
        this._projectDeviceTree.ReadOnly = true;
        this._projectDeviceTree.ShowGroups = false;
        this._projectDeviceTree.ShowImagesOnSubItems = true;
        this._projectDeviceTree.Size = new Size(505, 396);
        this._projectDeviceTree.TabIndex = 0;
        this._projectDeviceTree.UseCellFormatEvents = true;
        this._projectDeviceTree.UseCompatibleStateImageBehavior = false;
        this._projectDeviceTree.UseFiltering = true;
        this._projectDeviceTree.UseHotItem = true;
        this._projectDeviceTree.VariableTypeFilter = "";
        this._projectDeviceTree.View = View.Details;
        this._projectDeviceTree.ViewName = "";
        this._projectDeviceTree.VirtualMode = true;
        // 
        // ApplyEngravingForm
        // 
        this.AcceptButton = this._applyButton;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this._cancelButton;
        this.ClientSize = new Size(514, 490);
        this.Controls.Add(this._mainLayout);
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(530, 529);
        this.Name = "ApplyEngravingForm";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Apply Lighting Styles";
        this.FormClosing += new FormClosingEventHandler(this.ApplyEngravingForm_FormClosing);
        this._mainLayout.ResumeLayout(false);
        this._mainLayout.PerformLayout();
        this._buttonLayout.ResumeLayout(false);
        this._mainPanel.ResumeLayout(false);
        this._editEngravingPanel.ResumeLayout(false);
        this._editEngravingTable.ResumeLayout(false);
        this._devicePicker.ResumeLayout(false);
        ((ISupportInitialize)this._projectDeviceTree).EndInit();
        this.ResumeLayout(false);
    }
}
