using Quasario.RemoteAccessService.Interfaces;

namespace Quasario.RemoteAccessService
{
	public class NetworkFactory : INetworkFactory
	{
		public ITcpWrapper CreateTcpClient()
		{
			return new TcpWrapper();
		}
	}
}
