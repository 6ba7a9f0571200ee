/*
 * Reads and writes named user-level environment variables through a replaceable interface.
 */
namespace Quasario.Designer.Diagnostics
{
    public interface IEnvironmentWrapper
    {
        string GetUserVariable(string variable);

        void SetUserVariable(string variable, string value);
    }
}
