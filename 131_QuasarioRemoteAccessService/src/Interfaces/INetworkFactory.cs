/*
 * Declares a factory with one method that returns an ITcpWrapper.
 */
namespace Quasario.RemoteAccessService.Interfaces
{
    public interface INetworkFactory
    {
        ITcpWrapper CreateTcpClient();
    }
}
