/*
 * Assembly-level attribute that may be repeated and names a base type and, optionally, a page.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// Razor attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorPageBaseTypeAttribute : Attribute
    {
        public RazorPageBaseTypeAttribute([NotNull] string baseType)
        {
            BaseType = baseType;
        }

        /// <summary>
        /// The one-argument constructor leaves PageName null, which CanBeNull allows. Either
        /// constructor always sets BaseType, and neither checks the values for null.
        /// </summary>
        public RazorPageBaseTypeAttribute([NotNull] string baseType, string pageName)
        {
            BaseType = baseType;
            PageName = pageName;
        }

        [NotNull]
        public string BaseType { get; }

        [CanBeNull]
        public string PageName { get; }
    }
}
