/*
 * Carries four strings that describe a service, exposed as plain settable properties.
 */
namespace calvilio
{
    /// <summary>
    /// Wrapper class for passing informaton about a service to add to the netservices - used for PXML.
    /// </summary>
	public class ServiceInfo
	{
        private string name_;
        private string host_;
        private string username_;
        /// <summary>
        /// Held as plain text in memory and returned unchanged by Password.
        /// </summary>
        private string password_;
		/// <summary>
		/// Stores each argument as given, null included, without checks. Every property can be
		/// reassigned after construction.
		/// </summary>
		public ServiceInfo(string name,
						   string host,
						   string username,
						   string password)
		{
            name_ = name;
            host_ = host;
            username_ = username;
            password_ = password;
		}

        public string Name
        {
            get
            {
                return name_;
            }
            set
            {
                name_ = value;
            }
        }

        public string Host
        {
            get
            {
                return host_;
            }
            set
            {
                host_ = value;
            }
        }

        public string Username
        {
            get
            {
                return username_;
            }
            set
            {
                username_ = value;
            }
        }

        public string Password
        {
            get
            {
                return password_;
            }
            set
            {
                password_ = value;
            }
        }
	}
}
