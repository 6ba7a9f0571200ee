/*
 * Plain holder for one programming entry, with three string properties that start empty;
 * ReportGenerator fills Event and Commands for each top-level report node when a filter item is
 * set.
 */
namespace Quasario.Wizard_ControllerMigration
{
    public class ProgrammingActions
    {
        private string _Device = string.Empty;
        public string Device
        {
            get { return _Device; }
            set { _Device = value; }
        }
        private string _Event = string.Empty;
        public string Event
        {
            get { return _Event; }
            set { _Event = value; }
        }
        private string _commands = string.Empty;
        public string Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }

        public ProgrammingActions()
        {
        }
    }
}
