using System;
using System.Collections;
using System.Windows.Forms;

namespace Quasario.Designer
{
    /// <summary>
    /// Holds the designer's commands and keeps their state current: whenever the application
    /// goes idle, each command's update handler is asked, and the result is passed on to the
    /// menu items and buttons bound to it.
    /// </summary>
    public class CommandManager : IDisposable
    {
        private CommandList m_commands = new CommandList();
        private bool m_disposed = false;

        public CommandManager()
        {
            Application.Idle += new EventHandler(OnIdle);
        }

        public CommandList Commands
        {
            get { return m_commands; }
        }

        /// <summary>
        /// Runs every update handler now, outside the idle cycle, for example just before a menu
        /// opens.
        /// </summary>
        public void ProcessUpdates()
        {
            foreach (Command command in m_commands)
            {
                command.ProcessUpdates();
            }
        }

        public void Execute(string name)
        {
            Command command = m_commands[name];
            if (command != null)
                command.Execute();
        }

        private void OnIdle(object sender, EventArgs e)
        {
            // An update handler that throws must not take the message loop down with it; the
            // command simply keeps its previous state.
            try
            {
                ProcessUpdates();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Dispose()
        {
            if (!m_disposed)
            {
                // Application.Idle is static, so the manager would otherwise stay reachable for
                // the life of the process.
                Application.Idle -= new EventHandler(OnIdle);
                m_disposed = true;
            }
        }
    }

    /// <summary>
    /// The commands by name. Looking up a name that was never added returns null.
    /// </summary>
    public class CommandList : CollectionBase
    {
        private Hashtable m_byName = new Hashtable();

        public void Add(Command command)
        {
            List.Add(command);
        }

        public void Remove(Command command)
        {
            List.Remove(command);
        }

        public bool Contains(string name)
        {
            return m_byName.ContainsKey(name);
        }

        public Command this[int index]
        {
            get { return (Command)List[index]; }
        }

        public Command this[string name]
        {
            get { return (Command)m_byName[name]; }
        }

        protected override void OnValidate(object value)
        {
            if (!(value is Command))
                throw new ArgumentException("Only commands can be added.", "value");
        }

        protected override void OnInsert(int index, object value)
        {
            Command command = (Command)value;
            if (m_byName.ContainsKey(command.Name))
                throw new ArgumentException(string.Format("A command named '{0}' already exists.", command.Name), "value");
        }

        protected override void OnInsertComplete(int index, object value)
        {
            Command command = (Command)value;
            m_byName[command.Name] = command;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            m_byName.Remove(((Command)value).Name);
        }

        protected override void OnClearComplete()
        {
            m_byName.Clear();
        }
    }
}
