/*
 * Declares the contract for fetching a named configuration section as a NameValueCollection.
 */
using System.Collections.Specialized;

namespace Quasario.Features.Interfaces
{
    public interface IConfigurationManager
    {
        NameValueCollection GetSection(string settings);
    }
}
