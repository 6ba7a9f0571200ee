/*
 * Immutable pair of an integer id and a display name. Both are set once by the internal
 * constructor and exposed read-only.
 */
namespace roomdevice
{
    class NamedId
    {
        internal NamedId(int id, string name)
        {
            m_id = id;
            m_name = name;
        }

        int m_id;
        string m_name;

        public int Id
        {
            get
            {
                return m_id;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        } 
    }
}
