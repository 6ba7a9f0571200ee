using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Quasario.Common;
using Quasario.Designer.Interfaces;

namespace light_v2
{
    /// <summary>
    /// Provides common helper functions related to lights
    /// </summary>
    public partial class LightUtility
    {
        /// <summary>
        /// Get the logger that we use.
        /// </summary>
        protected static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Extract the preset id of the selected item of a combo control.
        /// </summary>
        /// <param name="inCombo">the combobox to fetch the data from</param>
        /// <returns>The preset id of the selected item, or 0 if nothing is selected</returns>
        public static uint GetCurrentComboBoxPresetID(ComboBox inCombo)
        {
            // Zero is returned when nothing is selected, so zero cannot also serve as a real
            // preset ID.
            uint inValue = 0;
            if (inCombo.SelectedItem != null)
            {
                // The cast assumes every item was added as a KeyValuePair of string and uint; any
                // other item type throws InvalidCastException here.
                inValue = (uint)((KeyValuePair<string, uint>)(inCombo.SelectedItem)).Value;

            }
            return inValue;
        }

        /// <summary>
        /// Set the combobox selection to the preset id requested.   
        /// </summary>
        /// <param name="inCombo">The conbobox to adjust</param>
        /// <param name="desiredId"></param>
        public static void SetComboBoxToDesiredPresetID(ComboBox inCombo, uint desiredId)
        {
            // Only ArgumentOutOfRangeException is caught, so an item of the wrong type still
            // escapes as InvalidCastException.
            try
            {
                for (int i = 0; i < inCombo.Items.Count; i++)
                {
                    if (((KeyValuePair<string, uint>)(inCombo.Items[i])).Value == desiredId)
                    {
                        // Returning here skips the fallback below, so the first item with a
                        // matching ID wins when IDs repeat.
                        inCombo.SelectedIndex = i;
                        return;
                    }
                }
            }
            catch (ArgumentOutOfRangeException aor)
            {
                log.Warn("Failed to return the combobox to the previously recorded state.   Error: " + aor.Message);
            }
                
            // if we didn't find it, and there are items, select the first item.   Otherwise, no selection.
            if (inCombo.Items.Count >= 1)
                inCombo.SelectedIndex = 0;
            else
                inCombo.SelectedIndex = -1;
        }
    }
}
