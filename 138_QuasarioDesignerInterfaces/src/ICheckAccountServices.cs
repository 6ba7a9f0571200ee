/*
 * Answers whether a service, given by its name, is allowed.
 */
namespace Quasario.Designer.Interfaces
{
    public interface ICheckAccountServices
    {
        bool IsAllowed(string service);
    }
}
