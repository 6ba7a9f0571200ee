/*
 * Handles remote access certificates: fetching one by registration code or removing it, each call
 * returning a string.
 */
namespace Quasario.Designer.Interfaces
{
    public interface IRemoteAccessAgent
    {
        string RemoveCertificate();
        string GetCertificate(string regCode);
    }
}
