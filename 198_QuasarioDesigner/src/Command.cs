using System;
using System.Collections;
using System.Windows.Forms;

namespace Quasario.Designer
{
    /// <summary>
    /// A named action of the designer (for example "File.Open") with the handler that runs it and
    /// an optional handler that keeps its state current. The menu items and buttons that invoke it
    /// are its instances; enabling or checking the command enables or checks all of them.
    /// </summary>
    public class Command
    {
        public delegate void ExecuteHandler(Command cmd);
        public delegate void UpdateHandler(Command cmd);

        private string m_name;
        private ExecuteHandler m_executeHandler;
        private UpdateHandler m_updateHandler;
        private CommandInstanceList m_instances;
        private bool m_enabled = true;
        private bool m_checked = false;

        /// <summary>
        /// Either handler may be null. Without an update handler the command keeps the enabled
        /// state its instances were given when they were built.
        /// </summary>
        public Command(string name, ExecuteHandler executeHandler, UpdateHandler updateHandler)
        {
            m_name = name;
            m_executeHandler = executeHandler;
            m_updateHandler = updateHandler;
            m_instances = new CommandInstanceList(this);
        }

        public string Name
        {
            get { return m_name; }
        }

        public CommandInstanceList CommandInstances
        {
            get { return m_instances; }
        }

        /// <summary>
        /// Setting the value passes it on to every instance at once.
        /// </summary>
        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                m_enabled = value;
                foreach (object instance in m_instances)
                {
                    ApplyEnabled(instance, value);
                }
            }
        }

        public bool Checked
        {
            get { return m_checked; }
            set
            {
                m_checked = value;
                foreach (object instance in m_instances)
                {
                    MenuItem menuItem = instance as MenuItem;
                    if (menuItem != null)
                    {
                        if (menuItem.Checked != value)
                            menuItem.Checked = value;
                        continue;
                    }

                    CheckBox checkBox = instance as CheckBox;
                    if (checkBox != null && checkBox.Checked != value)
                        checkBox.Checked = value;
                }
            }
        }

        /// <summary>
        /// Runs the execute handler. A disabled command does nothing, so a shortcut key cannot run
        /// a command whose menu item is greyed out.
        /// </summary>
        public void Execute()
        {
            if (m_executeHandler == null)
                return;

            ProcessUpdates();
            if (!m_enabled)
                return;

            m_executeHandler(this);
        }

        /// <summary>
        /// Asks the update handler for the current state. Commands without one are left alone.
        /// </summary>
        public void ProcessUpdates()
        {
            if (m_updateHandler != null)
                m_updateHandler(this);
        }

        internal void OnInstanceAdded(object instance)
        {
            MenuItem menuItem = instance as MenuItem;
            if (menuItem != null)
            {
                menuItem.Click += new EventHandler(OnInstanceClick);
                // The items are built enabled or disabled by the form; a command without an update
                // handler takes on that state rather than overriding it.
                if (m_updateHandler == null)
                    m_enabled = menuItem.Enabled;
                return;
            }

            ToolStripItem toolItem = instance as ToolStripItem;
            if (toolItem != null)
            {
                toolItem.Click += new EventHandler(OnInstanceClick);
                if (m_updateHandler == null)
                    m_enabled = toolItem.Enabled;
                return;
            }

            Control control = instance as Control;
            if (control != null)
            {
                control.Click += new EventHandler(OnInstanceClick);
                if (m_updateHandler == null)
                    m_enabled = control.Enabled;
            }
        }

        internal void OnInstanceRemoved(object instance)
        {
            MenuItem menuItem = instance as MenuItem;
            if (menuItem != null)
            {
                menuItem.Click -= new EventHandler(OnInstanceClick);
                return;
            }

            ToolStripItem toolItem = instance as ToolStripItem;
            if (toolItem != null)
            {
                toolItem.Click -= new EventHandler(OnInstanceClick);
                return;
            }

            Control control = instance as Control;
            if (control != null)
                control.Click -= new EventHandler(OnInstanceClick);
        }

        private void OnInstanceClick(object sender, EventArgs e)
        {
            Execute();
        }

        private static void ApplyEnabled(object instance, bool value)
        {
            // Only real changes are written, since setting Enabled on a menu item rebuilds the
            // native menu.
            MenuItem menuItem = instance as MenuItem;
            if (menuItem != null)
            {
                if (menuItem.Enabled != value)
                    menuItem.Enabled = value;
                return;
            }

            ToolStripItem toolItem = instance as ToolStripItem;
            if (toolItem != null)
            {
                if (toolItem.Enabled != value)
                    toolItem.Enabled = value;
                return;
            }

            Control control = instance as Control;
            if (control != null && control.Enabled != value)
                control.Enabled = value;
        }
    }

    /// <summary>
    /// The menu items, tool items and controls that invoke one command.
    /// </summary>
    public class CommandInstanceList : CollectionBase
    {
        private Command m_command;

        internal CommandInstanceList(Command command)
        {
            m_command = command;
        }

        public void Add(object instance)
        {
            List.Add(instance);
        }

        /// <summary>
        /// Adds each element of the array as an instance of the command.
        /// </summary>
        public void Add(object[] instances)
        {
            foreach (object instance in instances)
            {
                List.Add(instance);
            }
        }

        public void Remove(object instance)
        {
            List.Remove(instance);
        }

        public object this[int index]
        {
            get { return List[index]; }
        }

        protected override void OnValidate(object value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
        }

        protected override void OnInsertComplete(int index, object value)
        {
            m_command.OnInstanceAdded(value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            m_command.OnInstanceRemoved(value);
        }

        protected override void OnClear()
        {
            foreach (object instance in List)
            {
                m_command.OnInstanceRemoved(instance);
            }
        }
    }
}
