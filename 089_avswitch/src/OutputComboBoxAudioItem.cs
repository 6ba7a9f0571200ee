using Quasario;

namespace avswitch
{
    /// <summary>
    /// This is used for each item in the Output drop list
    /// </summary>
    class OutputComboBoxAudioItem
    {
        public int outputIndex;
        public string outputName;

        /// <summary>
        /// Hidden so every item is built with both an index and a display name.
        /// </summary>
        private OutputComboBoxAudioItem() { }

        public OutputComboBoxAudioItem(int outputIndexIn, string outputNameIn)
        {
            outputIndex = outputIndexIn;
            outputName = outputNameIn;
        }

        /// <summary>
        /// Windows Forms combo boxes show each item's ToString, so the drop list displays the name.
        /// </summary>
        public override string ToString()
        {
            return outputName;
        }
    }
}
