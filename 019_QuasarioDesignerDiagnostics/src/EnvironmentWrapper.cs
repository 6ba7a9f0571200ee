/*
 * Reads and writes user-scope environment variables, which persist across processes.
 * DiagnosticsManager stores its DevelopUrl setting through this class.
 */
using System;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Diagnostics
{
    public class EnvironmentWrapper : IEnvironmentWrapper
    {
        public string GetUserVariable(string variable)
        {
            return Environment.GetEnvironmentVariable(variable, EnvironmentVariableTarget.User);
        }

        public void SetUserVariable(string variable, string value)
        {
            Environment.SetEnvironmentVariable(variable, value, EnvironmentVariableTarget.User);
        }
    }
}
