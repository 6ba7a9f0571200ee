/*
 * Holds one panel partition's name, enabled flag and state, and batches edits: while InEditor is
 * true, changes to IsEnabled or CurrentState mark it dirty, and setting InEditor back to false
 * sends the partition to the driver once.
 */
namespace securitypanel
{
    public class PanelPartitionInfo
    {
        private Driver m_driver;
        private readonly int m_Id;
        private bool m_IsEnabled;
        private bool m_InEditor;
        private bool m_IsDirty;
        private string m_CurrentState = "Unknown";
        private string m_Name = "";
        private string m_StateType = "";

        public PanelPartitionInfo(Driver InDriver, int Id, string Name)
        {
            m_driver = InDriver;
            m_Id = Id;
            m_Name = Name;
        }

        public int Id
        {
            get { return this.m_Id; }
        }

        public string Name
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

        public bool IsEnabled
        {
            get { return this.m_IsEnabled; }
            set
            {
                // Only a real change during an edit session counts; setting the same value leaves
                // the partition clean, and changes made outside the editor are never sent.
                if (InEditor && m_IsEnabled != value)
                    m_IsDirty = true;
                m_IsEnabled = value;
            }
        }

        public string CurrentState
        {
            get
            {
                // A disabled partition reports "-" while its stored state is kept for when it is
                // enabled again.
                if (!IsEnabled)
                {
                    return "-";
                }
                return this.m_CurrentState;
            }
            set
            {
                if (InEditor && this.m_CurrentState != value)
                    m_IsDirty = true;

                this.m_CurrentState = value;
            }
        }

        public string StateType
        {
            get { return this.m_StateType; }
            set { this.m_StateType = value; }
        }

        public bool InEditor
        {
            get { return this.m_InEditor; }
            set
            {
                this.m_InEditor = value;

                // Clearing InEditor with pending changes sends the partition once and resets the
                // dirty flag; Name and StateType changes never mark it dirty.
                if (!m_InEditor && m_IsDirty)
                {
                    m_driver.SendPartition(this, "");
                    m_IsDirty = false;
                }
            }
        }

    }
}
