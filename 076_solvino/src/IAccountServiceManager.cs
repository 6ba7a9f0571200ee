/*
 * Declares registration operations: change registration status, register or unregister a
 * controller, check in, and list dealer customer accounts.
 */
using Quasario.Client;
using solvino.Interfaces.Entities;

namespace solvino
{
    public interface IAccountServiceManager
    {
        RegistrationResponse ChangeRegistrationStatus();
        RegistrationResponse RegisterController(string registrationCode= null);
        RegistrationResponse UnregisterController();
        void Checkin();
        DealersAccounts[] GetCustomerAccounts();
    }
}
