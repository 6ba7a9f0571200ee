/*
 * Assembly-level attribute that may be repeated and pairs a type name with a field name, both as
 * plain strings. The constructor stores them unchecked, and neither can change afterwards.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// Razor attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorInjectionAttribute : Attribute
    {
        public RazorInjectionAttribute([NotNull] string type, [NotNull] string fieldName)
        {
            Type = type;
            FieldName = fieldName;
        }

        [NotNull]
        public string Type { get; }

        [NotNull]
        public string FieldName { get; }
    }
}
