/*
 * Marks a class, possibly more than once, with a tag name paired to a control type; the
 * constructor stores both and they are read-only afterwards.
 */
using System;

// ReSharper disable CheckNamespace
namespace Quasario.RemoteAccessService.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AspChildControlTypeAttribute : Attribute
    {
        /// <summary>
        /// Arguments are stored as given: NotNull is only an annotation, and nothing here checks
        /// for null.
        /// </summary>
        public AspChildControlTypeAttribute([NotNull] string tagName, [NotNull] Type controlType)
        {
            TagName = tagName;
            ControlType = controlType;
        }

        [NotNull]
        public string TagName { get; }

        [NotNull]
        public Type ControlType { get; }
    }
}
