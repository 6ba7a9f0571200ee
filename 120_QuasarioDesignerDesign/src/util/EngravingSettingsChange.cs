/*
 * Describes the pending changes for one device: optional alignment, finish and text size, where
 * null means unchanged, plus a list of per-button engraving changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Design.util
{
    public class EngravingSettingsChange
    {
        public string Name { get; }
        public EngravingAlignment? AlignmentChange { get; set; }
        public Finish? FinishChange { get; set; }
        public TextSize? SizeChange { get; set; }
        public List<EngravingChange> EngravingChanges { get; }
        public bool WasLoadedForEdit { get; set; }
        /// <summary>
        /// True when there are engraving changes the user has not yet viewed; the edit view sets
        /// WasLoadedForEdit when the device is shown, so one change on a device never shown gives
        /// true.
        /// </summary>
        public bool RequiresReview => EngravingChanges.Any() && !WasLoadedForEdit;

        public EngravingSettingsChange(string name, EngravingAlignment? alignmentChange = null, Finish? finishChange = null,
            TextSize? sizeChange = null, List<EngravingChange> engravingChanges = null)
        {
            Name = name;
            AlignmentChange = alignmentChange;
            FinishChange = finishChange;
            SizeChange = sizeChange;
            // A null list is replaced by an empty one, so EngravingChanges is never null.
            EngravingChanges = engravingChanges ?? new List<EngravingChange>();
            WasLoadedForEdit = false;
        }
    }
}
