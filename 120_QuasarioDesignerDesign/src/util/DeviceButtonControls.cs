/*
 * Builds the clickable preview images for one device's buttons and owns their disposal. The
 * control array is created lazily on the first read of Controls. Building it also adds missing
 * EngravingChange records to the shared EngravingSettingsChange, so those records exist only after
 * Controls has been read. Each control carries a ButtonData in its Tag and raises the supplied
 * click handler. Images come from the injectable keypad-image factory, which defaults to
 * CreateKeypadImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Design.util
{
	public class DeviceButtonControls : IDisposable
	{
		private readonly EngravingModel _settings;
		private readonly EventHandler _buttonClickHandler;
		private readonly Func<int, EngravedButton, string, EngravingModel, IKeypadButton> _createKeypadImage;
		private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private readonly Lazy<Control[]> _controls;
		public Control[] Controls { get { return _controls.Value; } }

		/// <summary>
		/// When createKeypadImage is null, the static CreateKeypadImage is used; settings is handed
		/// to the factory for every button, supplying finish, alignment and text size.
		/// </summary>
		public DeviceButtonControls(IEngravingDevice device, EngravingSettingsChange engravingChanges, EngravingModel settings, EventHandler buttonClickHandler, Func<int, EngravedButton, string, EngravingModel, IKeypadButton> createKeypadImage = null)
		{
			_settings = settings;
			_buttonClickHandler = buttonClickHandler;
			_createKeypadImage = createKeypadImage ?? CreateKeypadImage;
			_controls = new Lazy<Control[]>(() => CreateButtonControls(device, engravingChanges).ToArray());
		}

		private IEnumerable<Control> CreateButtonControls(IEngravingDevice device, EngravingSettingsChange settingsChange)
		{
			// A null device yields an empty control array.
			if (device == null)
			{
				yield break;
			}

			// only buttons with a size, plus the 'Up' button, ordered by their location
			EngravedButton[] buttons = Enumerable.Range(0, device.EngravingProperties.NumButtons)
				.Select(i => device.EngravingProperties.GetButton(i))
				.Where(b => b.size > 0 || b.name == "Up")
				.OrderBy(b => b.location)
				.ToArray();

			// Counts yielded controls, not device button indices, so it is the position among
			// displayed buttons; new EngravingChange records and keypad images receive it as their
			// index.
			int buttonIndex = 0;
			foreach (var button in buttons)
			{
				// Records are matched by location, not by index; SingleOrDefault throws if two
				// records share a ButtonId.
				var change = settingsChange.EngravingChanges.SingleOrDefault(c => c.ButtonId == button.location);
				// A size-0 'Up' button gets no record, so its control carries a null change and is
				// rendered with a null engraving.
				if (change == null && button.size > 0)
				{
					// for the buttons that don't already have the current engraving set, create that record for reference later
					change = new EngravingChange(buttonIndex, button.location, button.size, button.name,
						button.engraving, button.engraving);
					settingsChange.EngravingChanges.Add(change);
				}

				var isKeypadRocker = button.name.IsKeypadRocker();
				if (isKeypadRocker)
				{
					// adjust the size to 6, as we don't have engravings or buttons for the individual sections of the rocker
					button.size = 6;
				}
				
				var keypadButton = _createKeypadImage.Invoke(buttonIndex, button, change?.NewEngraving, _settings);
				var keypadButtonImage = keypadButton.GetKeypadButtonImage();
				var box = new EngravingImageControl()
				{
					Margin = new Padding(1, 1, 1, 0),
					Padding = new Padding(0),
					Size = keypadButtonImage.Size,
					Image = keypadButtonImage,
					BorderColor = Color.FromArgb(0, 120, 215)
				};
				// The click handler in the view model reads this Tag to find the button's data.
				box.Tag = new ButtonData(device, change, button, keypadButton, box);
				box.Click += _buttonClickHandler;

				yield return box;

				buttonIndex++;

				// Once the rocker has been added, the remaining buttons in location order are not
				// shown.
				if (isKeypadRocker)
				{
					break;
				}
			}
		}

		private static IKeypadButton CreateKeypadImage(int index, EngravedButton button, string engraving, EngravingModel settings)
		{
			return new KeypadButton(index, button.size, button.location, engraving, (Finish)settings.Finish,
				(EngravingAlignment)settings.Alignment, (TextSize)settings.StoredSize);
		}

		public void Dispose()
		{
			// If Controls was never read, nothing was created and there is nothing to dispose.
			if (!_controls.IsValueCreated)
			{
				return;
			}

			foreach (var control in _controls.Value)
			{
				try
				{
					// Each control is disposed separately, so one failure is logged and does not
					// stop the rest.
					control?.Dispose();
				}
				catch (Exception ex)
				{
					_log.ErrorFormat("Failed to dispose of control: {0}", ex);
				}
			}
		}
	}
}
