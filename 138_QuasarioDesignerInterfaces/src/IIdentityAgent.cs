/*
 * Offers an identity agent's single operation, restoring its database.
 */
namespace Quasario.Designer.Interfaces
{
    public interface IIdentityAgent
    {
        void RestoreDatabase();
    }
}
