using System;

// ReSharper disable CheckNamespace
namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AspMethodPropertyAttribute : Attribute
    {
    }
}
