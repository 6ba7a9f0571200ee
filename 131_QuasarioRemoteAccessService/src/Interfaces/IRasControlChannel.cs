/*
 * Declares a channel holding an InviteInfo that requests or cancels a RasService, with timeouts
 * defaulting to 15000.
 */
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccessService.Interfaces
{
    public interface IRasControlChannel
    {
        InviteInfo Invite { get; }

        ServiceResponse RequestService(RasService rasService, int timeout = 15000);

        CancelServiceResponse CancelService(RasService rasService, int timeout = 15000);
    }
}
