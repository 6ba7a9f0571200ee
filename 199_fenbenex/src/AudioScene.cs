/*
 * Reads one scene element into an ID and a name; Agent.GetEvents creates one instance per scene
 * node. The node must have sceneid and name children, and a sceneid that is not an integer leaves
 * ID at -1.
 */
using Quasario.Common.Driver;
using System.Xml;

namespace fenbenex
{
    class AudioScene
    {
		private int m_id = -1;
		/// <summary> ID of audio scene </summary>
		public int ID
		{
			get
			{
				return m_id;
			}
			set
			{
				m_id = value;
			}
		}

		public void FromXMLNode( XmlNode SceneNode )
        {
            int id = 0;
            if ( int.TryParse( SceneNode[ "sceneid" ].InnerText, out id ) )
            {
                ID = id;
            }
            else
            {
                ID = -1;
            }
            Name = SceneNode[ "name" ].InnerText;
        }

        private string m_name = "";
        /// <summary> name of the scene </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        } 
    }
}
