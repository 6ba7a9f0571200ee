/*
 * Reads a named section of the application's configuration file as key-value string pairs.
 */
using Quasario.Features.Interfaces;
using System.Collections.Specialized;
using System.Configuration;

namespace Quasario.Features
{
    public class AppConfigurationManager : IConfigurationManager
    {
        /// <summary>
        /// A missing section comes back as null, and a section of another type throws
        /// InvalidCastException.
        /// </summary>
        public NameValueCollection GetSection(string settings) =>
            (NameValueCollection)ConfigurationManager.GetSection(settings);
    }
}
