/*
 * Holds a name, executable, working directory and arguments; ToString returns Name, so displaying
 * the object shows that name.
 */
namespace DriverEditor.Classes
{
    public class ExternalApplications
    {
        public override string ToString()
        {
            return Name;
        }

        public string Name { get; set; }

        public string Exe { get; set; }

        public string WorkingDirectory { get; set; }

        public string Arguments { get; set; }
    }
}
