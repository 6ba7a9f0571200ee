/*
 * Tracks, for each device the user checks, the settings change that applying a new engraving model
 * would cause, and derives dialog state from those changes. Add and Remove events from the
 * selection collection build or drop entries in a per-device dictionary and raise notifications
 * for the button text. Turning on ShowEditEngraving passes the devices with engraving changes to
 * the supplied callback. ApplyChangesAsync then applies every stored change in parallel, reporting
 * progress once per device.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Quasario.Client;
using Quasario.Designer.Design.Annotations;
using Quasario.Designer.Design.util;

namespace Quasario.Designer.Design
{
    public class ApplyEngravingViewModel : INotifyPropertyChanged
    {
        private readonly EngravingModel _newSettings;
        private readonly Action<Dictionary<IEngravingDevice, EngravingSettingsChange>> _engravingChangesAction;
        /// <summary>
        /// Keyed by the selected device; holds the engraving wrapper built for it and the change it
        /// computed, so applying reuses the same wrapper. Devices whose CalculateChange returned
        /// null get no entry.
        /// </summary>
        private readonly Dictionary<Device, (IEngravingDevice, EngravingSettingsChange)> _changes;

        private const string NEXT_BUTTON_TEXT = "Next";
        private const string APPLY_BUTTON_TEXT = "Apply";

        private const string SELECT_DEVICE_INSTRUCTIONS =
            "Check the lighting devices to apply button style, engraving alignment, engravings size, and finish.";

        private const string EDIT_ENGRAVINGS_INSTRUCTIONS = "Review engraving changes";

        public ApplyEngravingViewModel(EngravingModel newSettings, Action<Dictionary<IEngravingDevice, EngravingSettingsChange>> engravingChangesAction)
        {
            this._newSettings = newSettings;
            this._engravingChangesAction = engravingChangesAction;
            this._changes = new Dictionary<Device, (IEngravingDevice, EngravingSettingsChange)>();
        }

        public bool HasChangesThatHaveNotBeenViewed
        {
            // True while any stored change still flags RequiresReview.
            get => _changes.Any(c => c.Value.Item2.RequiresReview);
        }

        public bool HasModifiedEngravings
        {
            // Counts only changes loaded for edit in which some engraving differs from its
            // original, compared with != on the engraving values.
            get => _changes.Any(c => c.Value.Item2.WasLoadedForEdit && c.Value.Item2.EngravingChanges.Any(engravingChange => engravingChange.OriginalEngraving != engravingChange.NewEngraving));
        }

        public string ButtonText
        {
            // Reads Next only in the selection stage and only when some engraving change exists;
            // otherwise Apply. For example, two selected devices with no engraving changes give
            // Apply straight away.
            get => !ShowDeviceSelection || !HasEngravingChanges
                ? APPLY_BUTTON_TEXT
                : NEXT_BUTTON_TEXT;
        }

        public string InstructionText
        {
            get => !ShowDeviceSelection
                ? EDIT_ENGRAVINGS_INSTRUCTIONS
                : SELECT_DEVICE_INSTRUCTIONS;
        }

        public bool HasEngravingChanges
        {
            // Flattens the engraving lists of every stored change; true if any entry exists across
            // all devices.
            get => this._changes.Values.Select(t => t.Item2).SelectMany(c => c.EngravingChanges).Any();
        }

        public bool ShowEditEngraving
        {
            get => _showEditEngraving;
            set
            {
                // Equal values return early, so the callback and the notification fire only on a
                // real switch.
                if (_showEditEngraving == value) return;
                _showEditEngraving = value;
                // The callback runs before the notification is raised, so listeners are notified
                // after the review data has been handed over.
                UpdateEngravingChanges();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Computed from ShowEditEngraving, so exactly one of the two stages is active at a time.
        /// </summary>
        public bool ShowDeviceSelection => !ShowEditEngraving;

        public int TotalChanges
        {
            // Counts devices with a non-null change, not every selected device.
            get => this._changes.Count;
        }

        public string CreateDeviceName(Device device)
        {
            // Devices without a stored change, selected or not, keep their plain name.
            if (!_changes.ContainsKey(device)) return device.Name;
   
            if (_changes[device].Item2.EngravingChanges.Count > 0)
            {
                return device.Name + " (REQUIRES ENGRAVING REVIEW)";
            }

            return device.Name;

        }

        public void HandleSelectedDevicesChange(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Only Add and Remove are handled; any other collection action throws.
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (object newItem in args.NewItems)
                    {
                        // Items that are not ProxyDevice are skipped.
                        if (!(newItem is ProxyDevice device)) continue;
                        IEngravingDevice iDevice = new EngravingDevice(device);
                        var change = iDevice.CalculateChange(this._newSettings);
                        if (change == null) continue;
                        // Dictionary.Add throws if the same device arrives twice without a Remove
                        // between.
                        this._changes.Add(device, (iDevice, change));
                        OnPropertyChanged(nameof(this.HasEngravingChanges));
                        OnPropertyChanged(nameof(this.ButtonText));
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (object oldItem in args.OldItems)
                    {
                        // A device with no stored entry is skipped without raising notifications.
                        if (!(oldItem is ProxyDevice device) || !this._changes.ContainsKey(device)) continue;
                        this._changes.Remove(device);
                        OnPropertyChanged(nameof(this.HasEngravingChanges));
                        OnPropertyChanged(nameof(this.ButtonText));
                    }

                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        public Task ApplyChangesAsync(IProgress<int> progress)
        {
            return Task.Run(() =>
            {
                // Task.Run keeps the blocking WaitAll off the caller's thread. Each continuation
                // reports 1 whether its apply succeeded or faulted, so the total reported equals
                // TotalChanges, and a faulted apply faults the returned task.
                Task.WaitAll(_changes.Select(c =>
                        c.Value.Item1.ApplyAsync(c.Value.Item2).ContinueWith(task => { progress.Report(1); task.GetAwaiter().GetResult(); }))
                    .ToArray());
            });
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private bool _showEditEngraving;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void UpdateEngravingChanges()
        {
            // With no callback there is nothing to hand the changes to.
            if (this._engravingChangesAction == null) return;
            // Only devices with at least one engraving change are passed, keyed by their wrapper
            // rather than by the Device.
            Dictionary<IEngravingDevice, EngravingSettingsChange> engravingChanges = this._changes.Where(kv => kv.Value.Item2.EngravingChanges.Any()).ToDictionary(d => d.Value.Item1, d => d.Value.Item2);
            this._engravingChangesAction(engravingChanges);
        }
    }
}
