using System;
// ReSharper disable CheckNamespace

namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// XAML attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XamlItemsControlAttribute : Attribute
    {
    }
}
