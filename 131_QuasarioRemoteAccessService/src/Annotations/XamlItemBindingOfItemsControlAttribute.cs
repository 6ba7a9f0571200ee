using System;
// ReSharper disable CheckNamespace

namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// XAML attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class XamlItemBindingOfItemsControlAttribute : Attribute
    {
    }
}
