using System;

// ReSharper disable once CheckNamespace
namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// Razor attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RazorLayoutAttribute : Attribute
    {
    }
}
