using System;

// ReSharper disable CheckNamespace
namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class AspDataFieldAttribute : Attribute
    {
    }
}
