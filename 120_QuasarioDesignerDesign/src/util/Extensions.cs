/*
 * Extension methods that compare a device's engraving settings with a requested EngravingModel,
 * build driver command strings and apply a computed change set. CalculateChange produces an
 * EngravingSettingsChange, or null when alignment, finish and text size already match. ApplyAsync
 * then sends one command per changed setting and per changed engraving on a pool thread, and
 * reloads the device properties. LoadEngravingDevicesAsync walks the system tree to count the
 * engraving devices and how many of them differ from the requested settings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Design.util
{
	public static class Extensions
	{
		public static EngravingSettingsChange CalculateChange(this IEngravingDevice device, Client.EngravingModel newSettings)
		{
			// Matching alignment, finish and text size returns null before any engraving is
			// examined.
			if (device.EngravingProperties.SettingsMatchModel(newSettings))
			{
				// keep it simple: if it matches some settings, there are no changes
				return null;
			}

			var numButtons = device.EngravingProperties.NumButtons;
			var engravingChanges = new List<EngravingChange>();

			var newCopy = newSettings.Clone(null); // to keep from messing with the original values
			for (var index = 0; index < numButtons; index++)
			{
				var button = device.EngravingProperties.GetButton(index);
				// A null button, or one whose engraving is null, empty or whitespace, is skipped.
				if (string.IsNullOrWhiteSpace(button?.engraving))
				{
					continue;
				}

				newCopy.StoredEngraving = button.engraving;
				// A change is recorded only when the engraving read back from the copy differs
				// from the button's own engraving.
				if (!newCopy.StoredEngraving.Equals(button.engraving))
				{
					engravingChanges.Add(new EngravingChange(index, button.location, button.size, button.name, button.engraving, newCopy.StoredEngraving));
				}
			}

			// This checks the copy again; if alignment, finish and size still match, the result is
			// null even when engraving changes were collected.
			if (device.EngravingProperties.SettingsMatchModel(newCopy))
			{
				// No difference
				return null;
			}

			// Each setting is null when it equals the device's current value. For example, device
			// alignment 1 and model alignment 2 give a change to 2, while equal values give null,
			// so ApplyAsync skips that command.
			var newAlignment = (int)device.EngravingProperties.Alignment == newCopy.Alignment
				? default(EngravingAlignment?)
				: (EngravingAlignment)newCopy.Alignment;
			var newFinish = (int)device.EngravingProperties.Finishing == newCopy.Finish
				? default(Finish?)
				: (Finish)newCopy.Finish;
			var textSize = (int)device.EngravingProperties.EngravingTextSize == newCopy.StoredSize
				? default(TextSize?)
				: (TextSize)newCopy.StoredSize;

			return new EngravingSettingsChange(device.Name, newAlignment, newFinish, textSize, engravingChanges);
		}

		public static bool SettingsMatchModel(this IEngravingProperties device, Client.EngravingModel model)
		{
			// Properties are loaded on demand so the comparison uses current values; only the
			// three enum settings are compared, as integers.
			if (!device.ValidProperties)
			{
				device.LoadProperties();
			}

			return (int) device.Alignment == model.Alignment &&
			       (int) device.Finishing == model.Finish &&
			       (int) device.EngravingTextSize == model.StoredSize;
		}

		/// <summary>
		/// Each builder wraps one value in a DriverCommand and returns its Data string, ready for
		/// SendCommandToDriver.
		/// </summary>
		public static string CreateDriverUpdateCommand(this EngravingAlignment alignment)
		{
			var command = new DriverCommand("ENGRAVING_ALIGNMENT");
			command.AddStaticParameter("ID", ((int)alignment).ToString());
			return command.Data;
		}

		public static string CreateTextSizeCommand(this TextSize size)
		{
			var command = new DriverCommand("TEXT_SIZE");

			// build the message
			command.AddStaticParameter("ID", ((int)size).ToString());
			return command.Data;
		}

		/// <summary>
		/// Keypads use FINISH with an ID parameter; other devices use BUTTON_FINISH with a FINISH
		/// parameter, and UpdateFinish chooses between them.
		/// </summary>
		public static string CreateKeypadFinishCommand(this Finish finish)
		{
			var command = new DriverCommand("FINISH");
			// build the message
			command.AddStaticParameter("ID", ((int)finish).ToString());
			return command.Data;
		}

		public static string CreateFinishCommand(this Finish finish)
		{
			var command = new DriverCommand("BUTTON_FINISH");
			// build the message
			command.AddStaticParameter("FINISH", ((int)finish).ToString());
			return command.Data;
		}

		/// <summary>
		/// The non-keypad engraving command carries no button id.
		/// </summary>
		public static string CreateEngravingCommand(this string value)
		{
			var command = new DriverCommand("ENGRAVING");
			command.AddStaticParameter("NAME", value);
			return command.Data;
		}

		/// <summary>
		/// Keypad engraving is addressed by button id; ApplyAsync passes the change's ButtonId,
		/// which holds the button location.
		/// </summary>
		public static string CreateKeypadEngravingCommand(this string engraving, int button)
		{
			var command = new DriverCommand("KEYPAD_BUTTON_INFO");
			command.AddStaticParameter("ENGRAVING", engraving);
			command.AddStaticParameter("BUTTON_ID", button.ToString());
			return command.Data;
		}

		public static Task ApplyAsync(this IEngravingDevice device, EngravingSettingsChange settingsChange)
		{
			return Task.Run(() =>
			{
				// Settings are sent in a fixed order (alignment, finish, text size) before any
				// engravings, and a null setting sends nothing.
				UpdateAlignment(device, settingsChange.AlignmentChange);
				UpdateFinish(device, settingsChange.FinishChange, device.IsKeypad);
				UpdateTextSize(device, settingsChange.SizeChange);

				
				var engravingChanges = settingsChange.EngravingChanges;
				// Only buttons whose new engraving differs from the original are sent, so
				// unchanged records created for reference produce no command.
				foreach (var change in engravingChanges.Where(change => change.NewEngraving != change.OriginalEngraving))
				{
					UpdateEngraving(device, change.NewEngraving, change.ButtonId, device.IsKeypad);
				}

				// reload to verify nothing goes wrong.
				device.EngravingProperties.LoadProperties();
			});
		}

		/// <summary>
		/// Each Update helper does nothing when its value is null.
		/// </summary>
		private static void UpdateAlignment(IEngravingDevice device, EngravingAlignment? newAlignment)
		{
			if (!newAlignment.HasValue)
			{
				return;
			}

			// update driver
			var packet = newAlignment.Value.CreateDriverUpdateCommand();
			device.SendCommandToDriver(packet);
		}

		private static void UpdateFinish(IEngravingDevice device, Finish? newFinish, bool isKeypad)
		{
			if (!newFinish.HasValue)
			{
				return;
			}

			var packet = isKeypad ? newFinish.Value.CreateKeypadFinishCommand() : newFinish.Value.CreateFinishCommand();
			device.SendCommandToDriver(packet);
		}

		private static void UpdateTextSize(IEngravingDevice device, TextSize? newTextSize)
		{
			if (!newTextSize.HasValue)
			{
				return;
			}

			var packet = newTextSize.Value.CreateTextSizeCommand();
			device.SendCommandToDriver(packet);
		}

		private static void UpdateEngraving(IEngravingDevice device, string newEngraving, int buttonIndex, bool isKeypad)
		{
			var packet = isKeypad
				? newEngraving.CreateKeypadEngravingCommand(buttonIndex)
				: newEngraving.CreateEngravingCommand();
			device.SendCommandToDriver(packet);
		}

		public static Task<ScanResults> LoadEngravingDevicesAsync(this SystemItem root, Client.EngravingModel newSettings)
		{
			return Task.Run(() =>
			{
				var results = default(ScanResults);
				var stack = new Stack<SystemItem>();
				stack.Push(root);

				while (stack.Count > 0)
				{
					var item = stack.Pop();

					if (item is ProxyDevice device)
					{
						var engravingProperties = ItemManager.GetEngravingDevice(device);
						if (engravingProperties != null)
						{
							// The continue also skips pushing this device's children, so anything
							// beneath a device without engraving support is not counted.
							if (!engravingProperties.SupportsEngraving)
							{
								continue;
							}
							
							// Counts engraving devices; the second counter counts those whose
							// settings differ from newSettings.
							results.TotalEngravingDevices++;
							
							if (!engravingProperties.ValidProperties)
							{
								engravingProperties.LoadProperties();
							}
							
							if (!engravingProperties.SettingsMatchModel(newSettings))
							{
								results.TotalEngravingDevicesNotMatchingSettings++;
							}
						}
					}

					if (item.Children != null)
					{
						foreach (var child in item.Children)
						{
							if (child is SystemItem systemItem)
							{
								stack.Push(systemItem);
							}
						}
					}
				}
				return results;
			});
		}

		/// <summary>
		/// Indicates whether the <paramref name="buttonName"/> is a known keypad rocker name.
		/// </summary>
		/// <param name="buttonName">Name of the key.</param>
		/// <returns><b>True</b> if the name is a keypad rocker; otherwise <b>False.</b></returns>
		public static bool IsKeypadRocker(this string buttonName) {
			// Only an exact, case-sensitive match on 'Rocker Top Button' is true; null or empty
			// gives false.
			return !string.IsNullOrEmpty(buttonName) && buttonName.Equals("Rocker Top Button"); 
		}
	}
}
