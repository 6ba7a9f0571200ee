namespace Quasario.Designer
{
    /// <summary>
    /// A Director the user connected to before, as older versions kept it in the user's settings
    /// file (the "UserControllers" entry). ApplicationSettings moves these into the newer list
    /// kept by Quasario.Designer.Controls.ControllerList.
    /// </summary>
    public class ControllerLocation
    {
        private string m_name = string.Empty;
        private string m_address = string.Empty;

        /// <summary>
        /// The XML serializer needs a constructor without parameters.
        /// </summary>
        public ControllerLocation()
        {
        }

        public ControllerLocation(string name, string address)
        {
            m_name = name;
            m_address = address;
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Address
        {
            get { return m_address; }
            set { m_address = value; }
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
