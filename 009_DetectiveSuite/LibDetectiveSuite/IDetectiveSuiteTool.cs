// Written for the detective suite from its callers: the contract every detective tool implements.
using System;
using System.Windows.Controls;

namespace LibDetectiveSuite
{
    /// <summary>
    /// A detective tool shown by the suite. The suite hands each tool the Director it connected
    /// to, then activates the tool whose tab is shown and deactivates it when the user leaves it.
    /// </summary>
    public interface IDetectiveSuiteTool
    {
        /// <summary>
        /// Raised with a <see cref="StatusEvent"/> when the tool has progress to show in the
        /// suite's status line.
        /// </summary>
        event EventHandler UpdateStatus;

        /// <summary>
        /// The name the suite shows for the tool.
        /// </summary>
        string DetectiveName { get; }

        /// <summary>
        /// The tool's view, shown by the suite while the tool is active.
        /// </summary>
        UserControl UI { get; }

        /// <summary>
        /// True when the tool's <see cref="Save"/> writes its data to a file.
        /// </summary>
        bool CanSaveFile { get; }

        /// <summary>
        /// Gives the tool the Director to work with. Called again when the user picks another one.
        /// </summary>
        /// <param name="DirectorIP">IP address of the Director</param>
        /// <param name="DirectorName">name of the Director</param>
        /// <param name="SystemPassword">the system password the Director asks for</param>
        void Initialize(string DirectorIP, string DirectorName, string SystemPassword);

        /// <summary>
        /// Called when the tool is shown.
        /// </summary>
        void Activate();

        /// <summary>
        /// Called when the tool is hidden.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Called once before the suite closes.
        /// </summary>
        void Destroy();

        /// <summary>
        /// Saves the tool's data; only called when <see cref="CanSaveFile"/> is true.
        /// </summary>
        void Save();
    }
}
