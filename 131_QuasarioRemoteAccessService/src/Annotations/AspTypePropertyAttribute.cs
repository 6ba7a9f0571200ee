/*
 * Marks a property with one flag, CreateConstructorReferences, which is fixed by the constructor
 * and read-only afterwards. The attribute may appear only once per property.
 */
using System;

// ReSharper disable CheckNamespace
namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AspTypePropertyAttribute : Attribute
    {
        public bool CreateConstructorReferences { get; }

        public AspTypePropertyAttribute(bool createConstructorReferences)
        {
            CreateConstructorReferences = createConstructorReferences;
        }
    }
}
