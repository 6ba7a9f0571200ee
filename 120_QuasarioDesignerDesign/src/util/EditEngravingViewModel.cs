/*
 * Drives an editor that pages through devices one at a time and lets the user pick a button and
 * edit its engraving through the shared EngravingModel. Each device gets a DeviceButtonControls at
 * construction. Setting SelectedDeviceIndex swaps that device's controls into the preview
 * container and auto-selects a button. A click copies the button's engraving and size into the
 * model, and the model's PropertyChanged flows back through HandleModelPropertyChanged into the
 * selected button's EngravingChange and its redrawn image. Dispose unsubscribes from the model and
 * disposes the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Quasario.Client.Annotations;

namespace Quasario.Designer.Design.util
{
	public class EditEngravingViewModel : INotifyPropertyChanged, IDisposable
	{
		public const string NAVIGATION_TEXT_FORMAT = "Device {0} of {1}";

		/// <summary>
		/// Keys run from 0 to n-1 in the order the source dictionary enumerated its devices.
		/// </summary>
		private readonly Dictionary<int, (IEngravingDevice device, EngravingSettingsChange changes, DeviceButtonControls controls)> _devices;
		private readonly Control _buttonPreviewContainer;
		private readonly Client.EngravingModel _settings;

		private string _navigationText;
		private string _currentDeviceName;
		private string _currentDeviceLocation;
		private int _selectedDeviceIndex;
		private ButtonData _selectedButton;

		/// <summary>
		/// With three devices, index 0 disables left and enables right, and index 2 does the
		/// reverse; before any selection the index is -1, which leaves right enabled.
		/// </summary>
		public bool LeftNavEnabled => _devices.Keys.Count > 0 && SelectedDeviceIndex > 0;
		public bool RightNavEnabled => _devices.Keys.Count > 0 && SelectedDeviceIndex < _devices.Keys.Count - 1;

		public string NavigationText
		{
			get { return _navigationText; }
			set
			{
				if (_navigationText == value)
				{
					return;
				}

				_navigationText = value;
				OnPropertyChanged();
			}
		}

		public string CurrentDeviceName
		{
			get { return _currentDeviceName; }
			set
			{
				if (_currentDeviceName == value)
				{
					return;
				}

				_currentDeviceName = value;
				OnPropertyChanged();
			}
		}

		public string CurrentDeviceLocation
		{
			get { return _currentDeviceLocation; }
			set
			{
				if (_currentDeviceLocation == value)
				{
					return;
				}

				_currentDeviceLocation = value;
				OnPropertyChanged();
			}
		}

		public int SelectedDeviceIndex
		{
			get { return _selectedDeviceIndex; }
			set
			{
				// Unknown indices are ignored, and so is reselecting the current device, so
				// nothing reloads.
				if (_selectedDeviceIndex == value || !_devices.ContainsKey(value))
				{
					return;
				}

				_selectedDeviceIndex = value;
				var device = _devices[_selectedDeviceIndex];
				// Marking the device as viewed makes its RequiresReview false.
				device.changes.WasLoadedForEdit = true;
				CurrentDeviceName = device.device.Name;
				CurrentDeviceLocation = device.device.Location;
				// Shown one-based: index 0 of 3 devices reads 'Device 1 of 3'.
				NavigationText = string.Format(NAVIGATION_TEXT_FORMAT, _selectedDeviceIndex + 1, _devices.Keys.Count);
				// load this tiles buttons

				// unselect any current button
				if (SelectedButton != null)
				{
					// This runs before the container is cleared, while the old control still has a
					// Parent for ClearSelection to walk.
					ClearSelection(SelectedButton.Control);
					// The selection is cleared before the model values, so the resulting
					// StoredEngraving change reaches HandleModelPropertyChanged with no selection
					// and leaves the old button's engraving untouched.
					SelectedButton = null;
					
					// clear the engraving and size from the model, so the previous values are cleared from the text box.
					_settings.StoredEngraving = null;
					_settings.SlotSize = 0;
				}

				// The parent's layout is suspended while the controls are swapped and resumed
				// afterwards, so it lays out once.
				_buttonPreviewContainer.Parent?.SuspendLayout();

				_buttonPreviewContainer.Controls.Clear();
				_buttonPreviewContainer.Controls.AddRange(device.controls.Controls);

				// Keypads open on the first button whose engraving differs from its original,
				// other devices on their first control; a keypad with no changes starts with
				// nothing selected.
				var firstModified = device.device.IsKeypad
					? device.controls.Controls.FirstOrDefault(c => c.Tag is ButtonData data && data.EngravingChange?.OriginalEngraving != data.EngravingChange?.NewEngraving)
					: device.controls.Controls.FirstOrDefault();
				if (firstModified != null)
				{
					// click the first button automatically
					HandleButtonClick(firstModified, EventArgs.Empty);
				}

				_buttonPreviewContainer.Parent?.ResumeLayout(true);

				OnPropertyChanged();
			}
		}

		public ButtonData SelectedButton
		{
			get { return _selectedButton; }
			set
			{
				_selectedButton = value;
				OnPropertyChanged();
				OnPropertyChanged(nameof(HasButtonSelected));
			}
		}

		/// <summary>
		/// False for size-0 buttons such as 'Up', so they can be selected but are not treated as
		/// editable.
		/// </summary>
		public bool HasButtonSelected => SelectedButton != null && SelectedButton.EngravedButton.size > 0;

		public EditEngravingViewModel(Control buttonPreviewContainer, Dictionary<IEngravingDevice, EngravingSettingsChange> devices, Client.EngravingModel settings, Func<int, Interfaces.EngravedButton, string, Client.EngravingModel, Client.IKeypadButton> createKeypadImage = null)
		{
			if (devices == null)
			{
				throw new ArgumentNullException(nameof(devices));
			}

			_buttonPreviewContainer = buttonPreviewContainer ?? throw new ArgumentNullException(nameof(buttonPreviewContainer));
			_settings = settings ?? throw new ArgumentNullException(nameof(settings));
			// -1 matches no key, so the first assignment of any valid index loads that device.
			_selectedDeviceIndex = -1;

			// load all the devices
			_devices = new Dictionary<int, (IEngravingDevice device, EngravingSettingsChange changes, DeviceButtonControls controls)>();
			var deviceIndex = 0;
			foreach (var kvp in devices)
			{
				// Control creation is lazy, so no images are rendered until a device is first
				// shown.
				_devices.Add(deviceIndex, (kvp.Key, kvp.Value, new DeviceButtonControls(kvp.Key, kvp.Value, _settings, HandleButtonClick, createKeypadImage)));
				deviceIndex++;
			}
			
			// start with no engraving input
			settings.StoredEngraving = null;
			settings.SlotSize = 0;
			
			// listen for changes to the stored engraving
			settings.PropertyChanged += HandleModelPropertyChanged;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void HandleButtonClick(object sender, EventArgs args)
		{
			// Anything other than an image control carrying ButtonData is ignored.
			if (!(sender is EngravingImageControl box))
			{
				return;
			}

			if (!(box.Tag is ButtonData data))
			{
				return;
			}

			ClearSelection(box);

			box.ShowBorder = true;
			box.Refresh();

			// SelectedButton is set before StoredEngraving, so the model's PropertyChanged updates
			// this button; the value written back equals its own NewEngraving.
			SelectedButton = data;
			_settings.StoredEngraving = data.EngravingChange?.NewEngraving;
			// A missing button description gives a slot size of 0.
			_settings.SlotSize = data.EngravedButton?.size ?? 0;
		}

		private void ClearSelection(EngravingImageControl buttonClicked)
		{
			// Every sibling in the parent must be an EngravingImageControl, otherwise Cast throws
			// InvalidCastException.
			buttonClicked.Parent.Controls.Cast<EngravingImageControl>().ToList().ForEach(box =>
			{
				box.ShowBorder = false;
				box.Refresh();
			});
		}

		private void HandleModelPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			// Model changes with no selected button, such as the resets when switching devices,
			// are ignored.
			if (SelectedButton == null)
			{
				return;
			}

			switch (args.PropertyName)
			{
				// Only StoredEngraving is handled; other model properties are ignored.
				case nameof(_settings.StoredEngraving):
					// update the box
					if (SelectedButton.EngravingChange != null)
					{
						// Update the new engraving value
						SelectedButton.EngravingChange.NewEngraving = _settings.StoredEngraving;
					}
					// The keypad button and image are updated even when the button has no change
					// record, so the preview still shows the typed text.
					SelectedButton.KeypadButton.Engraving = _settings.StoredEngraving;
					SelectedButton.Control.Image = SelectedButton.KeypadButton.GetKeypadButtonImage();
					SelectedButton.Control.Refresh();
					break;
			}
		}

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public void Dispose()
		{
			// Unsubscribing first stops model changes from reaching controls that are about to be
			// disposed.
			_settings.PropertyChanged -= HandleModelPropertyChanged;

			if (_devices == null)
			{
				return;
			}

			foreach (var kvp in _devices.Values)
			{
				kvp.controls?.Dispose();
			}
		}
	}
}
