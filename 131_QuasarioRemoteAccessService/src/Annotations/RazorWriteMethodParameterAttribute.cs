using System;

// ReSharper disable once CheckNamespace
namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// Razor attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class RazorWriteMethodParameterAttribute : Attribute
    {
    }
}
