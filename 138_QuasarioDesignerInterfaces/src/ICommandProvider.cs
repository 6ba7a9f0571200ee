/*
 * Runs a command that is chosen by its name string.
 */
namespace Quasario.Designer.Interfaces
{
    public interface ICommandProvider
    {
        void ExecuteCommand(string commandName);
    }
}
